using System;
using System.IO;
using System.Text;

namespace PMSFramework.Utils
{
    /// <summary>
    /// A Windows INI file: [section] lines followed by key=value lines. Section and key names are
    /// compared ignoring case, as Windows does.
    /// </summary>
    public class Ini
    {
        private readonly string _path;

        public Ini(string path)
        {
            _path = path;
        }

        /// <summary>
        /// The value of key in section, trimmed; "" when the file, the section or the key is missing.
        /// </summary>
        public string ReadValue(string key, string section)
        {
            if (!File.Exists(_path))
            {
                return "";
            }
            bool inSection = false;
            using (StreamReader reader = new StreamReader(_path, Encoding.Default, true))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string text = line.Trim();
                    if (text.StartsWith("[") && text.EndsWith("]"))
                    {
                        inSection = string.Equals(text.Substring(1, text.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                        continue;
                    }
                    if (!inSection || text.StartsWith(";"))
                    {
                        continue;
                    }
                    int eq = text.IndexOf('=');
                    if (eq > 0 && string.Equals(text.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return text.Substring(eq + 1).Trim();
                    }
                }
            }
            return "";
        }
    }
}
