using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using Xunit;

namespace Magic.Tests
{
    public class ResourcesTests
    {
        /// <summary>
        /// Every literal key that src reads from SYRETEC.Properties.Resources exists, and where a
        /// string.Format fills the message, the arguments given cover all its placeholders.
        /// </summary>
        [Fact]
        public void EveryMessageKeyExistsAndItsPlaceholdersAreFilled()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "SYRETEC", "src"))) dir = Path.GetDirectoryName(dir);
            var call = new Regex(@"(?<fmt>[Ss]tring\.Format\(\s*(\(string\)\s*)?)?[\w.]*GetString\(\s*""(?<key>\w+)""\s*\)");
            var faults = (from file in Directory.GetFiles(Path.Combine(dir, "SYRETEC", "src"), "*.cs", SearchOption.AllDirectories)
                          let text = File.ReadAllText(file)
                          from Match m in call.Matches(text)
                          let key = m.Groups["key"].Value
                          let msg = ZALVALIXExceptionManager.GetMessage(key)
                          let args = m.Groups["fmt"].Success ? CountArgs(text, m.Index + m.Length) : -1
                          where msg == null || (args >= 0 && !Formats(msg, args))
                          select Path.GetFileName(file) + ": " + key).ToList();
            Assert.Empty(faults);
        }

        private static bool Formats(string msg, int args)
        {
            try { string.Format(msg, new object[args]); return true; }
            catch (FormatException) { return false; }
        }

        /// <summary>Counts the arguments after the format string, up to the Format call's ')'.</summary>
        private static int CountArgs(string text, int i)
        {
            int depth = 0, commas = 0, start = -1;
            for (; depth >= 0; i++)
            {
                char c = text[i];
                if (c == '"') { while (text[++i] != '"' || text[i - 1] == '\\') { } }
                else if (c == '(' || c == '{' || c == '[') depth++;
                else if (c == ')' || c == '}' || c == ']') depth--;
                else if (c == ',' && depth == 0 && ++commas == 1) start = i + 1;
            }
            string rest = start < 0 ? "" : text.Substring(start, i - start - 1).Trim();
            // A single array argument, as in string.Format(msg, new string[] { ... }), holds the arguments.
            return commas == 1 && Regex.IsMatch(rest, @"^new \w+\[\]\s*\{") ? rest.Count(ch => ch == ',') + 1 : commas;
        }
    }
}
