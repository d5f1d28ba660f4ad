// Part of the replacements in stubs/: reads and writes the plain "name=value" files that the
// configuration store and the string tables are kept in.
using System;
using System.Collections.Generic;
using System.IO;

namespace Stubs
{
    internal static class KeyValueFile
    {
        /// <summary>
        /// The values in the file, split at each line's first '='; none when the file is missing.
        /// </summary>
        public static Dictionary<String, String> Read(String path)
        {
            Dictionary<String, String> values = new Dictionary<String, String>();
            if (File.Exists(path))
            {
                foreach (String line in File.ReadAllLines(path))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                    {
                        values[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                }
            }
            return values;
        }

        public static void Write(String path, Dictionary<String, String> values)
        {
            List<String> lines = new List<String>();
            foreach (KeyValuePair<String, String> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(path, lines.ToArray());
        }
    }
}
