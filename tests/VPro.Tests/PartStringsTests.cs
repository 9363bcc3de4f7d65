/*
 * Checks the Strings resources of the UI (004) and console (003) projects against their C#
 * sources, using regular expressions and a small argument splitter instead of a compiler. Every
 * key literal read through GetString, Format, a Result constructor or StringTable.Keys must exist
 * in the right .resx file. For each Format or Result call whose first argument is a key, the
 * number of filled arguments is compared with the key's highest placeholder index plus one.
 */
namespace VPro.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml;
    using Xunit;

    /// <summary>
    /// The Strings resources: every key the code reads (Strings*.Designer.cs properties, StringTable
    /// calls and keys, Result keys) has an entry, and each key passed to Format holds exactly the
    /// placeholders its callers fill.
    /// </summary>
    public class PartStringsTests
    {
        /// <summary>
        /// Group 1 takes a quoted key passed first to GetString, Format or a Result constructor;
        /// group 2 takes a member name after StringTable.Keys. A key must start with a letter, so a
        /// format literal such as "{0} of {1}" is never taken as a key.
        /// </summary>
        private static readonly Regex KeyRead = new Regex(
            @"(?:(?:StringTable|RM|VProUtils|ResourceManager)\.(?:GetString|Format)|new\s+[\w.]*Result)\(\s*""([A-Za-z][A-Za-z0-9_]*)""\s*[,)]|StringTable\.Keys\.([A-Za-z0-9_]+)");
        /// <summary>
        /// The match ends just after the '(', so its end is where the argument list starts;
        /// string.Format calls are matched too and filtered later.
        /// </summary>
        private static readonly Regex FormatCall = new Regex(
            @"(?:StringTable|RM|[Ss]tring)\.Format\(|new\s+[\w.]*Result\(");
        /// <summary>
        /// The first argument counts as a key only when it is a bare quoted key or a
        /// GetString("KEY") call; any other expression makes the call be skipped.
        /// </summary>
        private static readonly Regex FormatKey = new Regex(
            @"^\s*(?:[\w.]*GetString\(\s*)?""([A-Za-z][A-Za-z0-9_]*)""\s*\)?\s*$");

        [Fact]
        public void EveryKeyTheCodeReadsHasAnEntryWithItsPlaceholders()
        {
            string root = Path.GetDirectoryName(typeof(PartStringsTests).Assembly.Location);
            // Walks up from the test assembly's folder until it reaches the folder that holds
            // VPro.sln.
            while (!File.Exists(Path.Combine(root, "VPro.sln")))
                root = Path.GetDirectoryName(root);
            Dictionary<string, string> ui = ReadResx(Path.Combine(root, "004_AlvovioVProVProUI/src/Strings.resx"));
            Dictionary<string, string> console = ReadResx(Path.Combine(root, "003_AlvovioVProVProConsole/src/Strings.resx"));

            List<string> missing = new List<string>();
            Dictionary<string, int> argCounts = new Dictionary<string, int>();
            foreach (string project in new string[] { "004_AlvovioVProVProUI", "003_AlvovioVProVProConsole" })
            {
                foreach (string file in Directory.GetFiles(Path.Combine(root, project, "src"), "*.cs", SearchOption.AllDirectories))
                {
                    string text = File.ReadAllText(file);
                    // Matches Strings.Designer.cs and culture forms such as
                    // Strings.de.designer.cs.
                    bool designer = Regex.IsMatch(Path.GetFileName(file), @"^Strings(\.\w+)?\.[Dd]esigner\.cs$");
                    foreach (Match m in KeyRead.Matches(text))
                    {
                        // Group 1 holds the key when the call alternative matched, group 2 when
                        // the StringTable.Keys alternative did.
                        string key = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                        // A console Strings property reads the console's resources; StringTable reads both.
                        bool found = (designer && project.StartsWith("003")) ? console.ContainsKey(key)
                            : (ui.ContainsKey(key) || (project.StartsWith("003") && console.ContainsKey(key)));
                        if (!found)
                            missing.Add(Path.GetFileName(file) + ": " + key);
                    }
                    foreach (Match m in FormatCall.Matches(text))
                    {
                        List<string> args = SplitArguments(text, m.Index + m.Length);
                        Match key = args.Count > 0 ? FormatKey.Match(args[0]) : Match.Empty;
                        // For string.Format the first argument is usually a format literal, so it
                        // is counted only when it fetches a key through GetString.
                        if (!key.Success || (m.Value.ToLower().StartsWith("string.") && !args[0].Contains("GetString")))
                            continue;
                        int count = args.Count - 1;
                        // A single new object[...] argument stands for its elements: "new object[]
                        // { a, b }" counts 2 by splitting the braces' contents with an added ")"
                        // as terminator, and "new object[3]" counts 3.
                        Match array = count == 1 ? Regex.Match(args[1], @"^\s*new\s+object\s*\[\s*(\d*)\s*\]\s*(\{([\s\S]*)\})?\s*$") : Match.Empty;
                        if (array.Success)
                            count = array.Groups[3].Success ? SplitArguments(array.Groups[3].Value + ")", 0).Count : int.Parse(array.Groups[1].Value);
                        int known;
                        // Across all callers of a key the smallest argument count is kept: callers
                        // passing 1 and 2 record 1.
                        argCounts[key.Groups[1].Value] = argCounts.TryGetValue(key.Groups[1].Value, out known) ? Math.Min(known, count) : count;
                    }
                }
            }
            Assert.Empty(missing);

            List<string> wrong = new List<string>();
            foreach (KeyValuePair<string, int> pair in argCounts)
            {
                // The UI resources win when both files hold the key.
                string value = ui.ContainsKey(pair.Key) ? ui[pair.Key] : console[pair.Key];
                // Placeholder count is the highest {n} index plus one: "{0} of {1}" gives 2, and
                // text without placeholders gives 0.
                int placeholders = Regex.Matches(value, @"\{(\d+)\}").Cast<Match>().Select(p => int.Parse(p.Groups[1].Value) + 1).DefaultIfEmpty(0).Max();
                if (placeholders != pair.Value)
                    wrong.Add(pair.Key + ": " + placeholders + " placeholders, callers fill " + pair.Value);
            }
            Assert.Empty(wrong);
        }

        private static Dictionary<string, string> ReadResx(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            Dictionary<string, string> entries = new Dictionary<string, string>();
            foreach (XmlElement data in doc.SelectNodes("/root/data"))
                entries[data.GetAttribute("name")] = data.SelectSingleNode("value").InnerText;
            return entries;
        }

        /// <summary>Splits the arguments of the call whose '(' ends just before start.</summary>
        private static List<string> SplitArguments(string text, int start)
        {
            List<string> args = new List<string>();
            int depth = 0, from = start;
            for (int i = start; i < text.Length; i++)
            {
                char c = text[i];
                // Quoted strings and chars are skipped whole so brackets and commas inside them
                // are ignored; a backslash skips the next character except in verbatim strings.
                if (c == '"' || c == '\'')
                {
                    bool verbatim = c == '"' && i > 0 && text[i - 1] == '@';
                    for (i++; i < text.Length && text[i] != c; i++)
                        if (text[i] == '\\' && !verbatim) i++;
                }
                else if (c == '(' || c == '[' || c == '{') depth++;
                else if ((c == ',' && depth == 0) || ((c == ')' || c == ']' || c == '}') && depth-- == 0))
                {
                    // An empty call such as "f()" gives an empty list rather than one blank
                    // argument.
                    if (c == ')' && args.Count == 0 && text.Substring(from, i - from).Trim().Length == 0)
                        return args;
                    args.Add(text.Substring(from, i - from));
                    from = i + 1;
                    // A comma starts the next argument; a closing bracket ends the list, so
                    // "\"K\", f(a, b))" gives two arguments.
                    if (c != ',')
                        return args;
                }
            }
            return args;
        }
    }
}
