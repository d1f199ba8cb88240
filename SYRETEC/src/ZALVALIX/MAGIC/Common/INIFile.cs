using System;
using System.IO;

namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    /// <summary>
    /// Reads values from a Windows-style .ini file ([section] headers, key=value lines, ';' or '#'
    /// comments). Section and key names are matched without regard to case; the file is read on
    /// every call, so changes on disk are seen at once.
    /// </summary>
    public class INIFile
    {
        private string _fileName;

        public INIFile(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// Returns the value of key in section, or defaultValue when the file, the section or the
        /// key is missing. Surrounding spaces and a pair of enclosing quotes are removed.
        /// </summary>
        public string GetString(string section, string key, string defaultValue)
        {
            bool inSection = false;
            if (!File.Exists(_fileName))
            {
                return defaultValue;
            }
            foreach (string rawLine in File.ReadAllLines(_fileName))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int pos = line.IndexOf('=');
                if (inSection && pos > 0 && string.Equals(line.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    string value = line.Substring(pos + 1).Trim();
                    if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
                    {
                        value = value.Substring(1, value.Length - 2);
                    }
                    return value;
                }
            }
            return defaultValue;
        }
    }
}
