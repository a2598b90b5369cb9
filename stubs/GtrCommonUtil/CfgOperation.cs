// Stand-in for the maker's GtrCommonUtil library (not served anywhere): written from the program's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GtrCommonUtil.FileOperation
{
    /// <summary>
    /// Settings kept as "[section]" and "key=value" lines in Config.ini in the program folder.
    /// </summary>
    public static class CfgOperation
    {
        private static readonly object FileLock = new object();

        private static string FileName => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.ini");

        /// <summary>
        /// The value, or empty when the section or key was never written.
        /// </summary>
        public static string ReadSetting(string section, string key)
        {
            lock (FileLock)
            {
                var lines = ReadLines();
                var index = FindKey(lines, section, key);
                return index < 0 ? string.Empty : lines[index].Substring(lines[index].IndexOf('=') + 1);
            }
        }

        public static void WriteSetting(string section, string key, string value)
        {
            lock (FileLock)
            {
                var lines = ReadLines();
                var index = FindKey(lines, section, key);
                if (index >= 0)
                    lines[index] = key + "=" + value;
                else
                {
                    var sectionIndex = lines.IndexOf("[" + section + "]");
                    if (sectionIndex < 0)
                    {
                        lines.Add("[" + section + "]");
                        sectionIndex = lines.Count - 1;
                    }
                    lines.Insert(sectionIndex + 1, key + "=" + value);
                }
                File.WriteAllLines(FileName, lines);
            }
        }

        private static List<string> ReadLines()
        {
            return File.Exists(FileName) ? File.ReadAllLines(FileName).ToList() : new List<string>();
        }

        /// <summary>
        /// Index of the key's line inside the section, or -1.
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key)
        {
            var inSection = false;
            for (var i = 0; i < lines.Count; i++)
            {
                var line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    inSection = line == "[" + section + "]";
                else if (inSection && line.StartsWith(key + "="))
                    return i;
            }
            return -1;
        }
    }
}
