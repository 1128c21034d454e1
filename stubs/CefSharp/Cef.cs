// Stand-in for CefSharp's Cef (the global Chromium engine): there is no engine; it only tracks
// whether a browser has started it and whether it was shut down.
namespace CefSharp
{
    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        internal static void EnsureInitialized()
        {
            IsInitialized = true;
        }

        public static void Shutdown()
        {
            IsInitialized = false;
        }
    }
}
