using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace SelveMex
{
    /// <summary>
    /// The assembly's hidden strings, looked up by number. The table ships as the embedded resource
    /// "SelveMex.StringTable" (lines "number=text"); this build carries none, so no number resolves
    /// and Get throws KeyNotFoundException.
    /// </summary>
    internal static class StringTable
    {
        private static Dictionary<int, string> table;

        public static string Get(int number)
        {
            if (table == null)
            {
                table = Load();
            }
            return table[number];
        }

        private static Dictionary<int, string> Load()
        {
            var result = new Dictionary<int, string>();
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SelveMex.StringTable"))
            {
                if (stream == null)
                {
                    return result;
                }
                using (var reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        int pos = line.IndexOf('=');
                        if (pos > 0 && int.TryParse(line.Substring(0, pos), out int number))
                        {
                            result[number] = line.Substring(pos + 1);
                        }
                    }
                }
            }
            return result;
        }
    }
}
