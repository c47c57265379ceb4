using System;
using System.IO;
using System.Linq;

namespace MelvoLin
{
    /// <summary>
    /// Reads reference values from ReferenceCodes.csv beside the program. Its header names the
    /// columns: category, code, then one column per value kept for that code.
    /// </summary>
    public static class CodeLookup
    {
        /// <summary>
        /// Returns the named column of the row with this category and code, or null when there is
        /// no such row.
        /// </summary>
        public static string GetReferenceValue(string category, string code, string column)
        {
            string[] lines = System.IO.File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReferenceCodes.csv"));
            int index = Array.IndexOf(lines[0].Split(','), column);
            foreach (var line in lines.Skip(1))
            {
                string[] fields = line.Split(',');
                if (fields[0] == category && fields[1] == code)
                {
                    return fields[index];
                }
            }
            return null;
        }
    }
}
