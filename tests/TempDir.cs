/*
 * A GUID-named folder under the system temp path, created on construction and deleted with its
 * contents on disposal.
 */
using System;
using System.IO;

namespace Tests
{
    /// <summary>A temp folder for one test, removed afterwards.</summary>
    public sealed class TempDir : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pmstest_" + Guid.NewGuid().ToString("N"));

        public TempDir() { Directory.CreateDirectory(Path); }

        public string File(string name) => System.IO.Path.Combine(Path, name);

        public void Dispose()
        {
            // Only IOException is swallowed, so a folder still in use is left behind without
            // failing the test.
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
