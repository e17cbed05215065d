using System;
using System.Collections.Generic;
using System.IO;

namespace syvebex.s050.common.util
{
    /// <summary>
    /// S050 之系統設定及訊息: the property file S050.properties in the install folder (key=value lines,
    /// # comments, UTF-8), read once. It holds the message texts (Message keys), the folders (TempFolder,
    /// AcroPath) and the server URLs "S050.URL.&lt;system&gt;".
    /// </summary>
    public class ConstantLoader
    {
        public static readonly string TempFolder = "S050.System.TempFolder";
        public static readonly string AcroPath = "S050.System.AcroPath";

        private static readonly string propertyFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "S050.properties");
        private static Dictionary<string, string> properties;

        private static Dictionary<string, string> load()
        {
            if (properties == null)
            {
                var p = new Dictionary<string, string>();
                if (File.Exists(propertyFile))
                    foreach (string line in File.ReadAllLines(propertyFile))
                        if (!line.TrimStart().StartsWith("#") && line.IndexOf('=') > 0)
                            p[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
                properties = p;
            }
            return properties;
        }

        /// <summary>The value of key; null when the file has none.</summary>
        public static string getProperty(string key)
        {
            string value;
            return load().TryGetValue(key, out value) ? value : null;
        }

        /// <summary>Sets key and writes it into the property file (its line replaced, or added at the end).</summary>
        public static void updateProperty(string key, string value)
        {
            load()[key] = value;
            var lines = new List<string>(File.Exists(propertyFile) ? File.ReadAllLines(propertyFile) : new string[0]);
            int i = lines.FindIndex(l => l.IndexOf('=') > 0 && l.Substring(0, l.IndexOf('=')).Trim() == key);
            if (i < 0) lines.Add(key + "=" + value); else lines[i] = key + "=" + value;
            File.WriteAllLines(propertyFile, lines);
        }

        /// <summary>The server URL of system ("050", "060") with path appended.</summary>
        public static Uri getURL(string system, string path)
        {
            return new Uri(getProperty("S050.URL." + system) + path);
        }
    }
}
