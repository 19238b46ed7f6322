// Stand-in chat service: computes each reply from the request's instruction and text. A table
// request gets a Markdown table of the text lines that fit the requested columns; a JSON-schema
// response format gets the outline of the text's numbered heading lines in that schema; an abstract
// request gets the two best sentences; anything else a summary, one best sentence per top-level
// section.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace ChatService
{
    internal static class Replies
    {
        // A numbered heading: "2 Results", "2.1. Data"; the level is the count of numbers.
        private static readonly Regex HeadingRe = new Regex(@"^(\d+(?:\.\d+)*)\.?\s+\p{Lu}[^\t]*$");

        private class Heading
        {
            public string Title;
            public int Level;
            public readonly List<Heading> Children = new List<Heading>();
        }

        public static string Answer(string instruction, string text, JsonNode schema)
        {
            var lines = text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None).Select(l_ => l_.Trim()).ToList();
            if (Regex.IsMatch(instruction, @"\btable\b", RegexOptions.IgnoreCase))
            {
                return Table(instruction, lines);
            }

            if (schema != null)
            {
                return Outline(schema, lines);
            }

            return Regex.IsMatch(instruction, @"\babstract\b", RegexOptions.IgnoreCase) ? Abstract(lines) : Summary(lines);
        }

        private static string[] Cells(string line)
        {
            return Regex.Split(line, @"\t|\s{2,}").Select(c_ => c_.Trim()).Where(c_ => c_.Length > 0).ToArray();
        }

        /// <summary>
        /// Returns the heading title that starts at lines[i], or null. A next line that starts with a
        /// small letter continues a wrapped heading.
        /// </summary>
        private static string HeadingAt(List<string> lines, int i, out int level, out int used)
        {
            level = 0;
            used = 1;
            var m = HeadingRe.Match(lines[i]);
            if (!m.Success || lines[i].Length > 80 || lines[i].EndsWith(".") || Cells(lines[i]).Length > 2)
            {
                return null;
            }

            level = m.Groups[1].Value.Split('.').Length;
            string title = Regex.Replace(lines[i], @"\s+", " ");
            if (i + 1 < lines.Count && Regex.IsMatch(lines[i + 1], @"^\p{Ll}[^\t]*[^.]$"))
            {
                title += " " + lines[i + 1];
                used = 2;
            }

            return title;
        }

        private static string Outline(JsonNode schema, List<string> lines)
        {
            var root = new Heading { Title = lines.FirstOrDefault(l_ => l_.Length > 0) ?? string.Empty };
            var stack = new List<Heading> { root };
            for (int i = 0; i < lines.Count; i++)
            {
                string title = HeadingAt(lines, i, out int level, out int used);
                if (title == null)
                {
                    continue;
                }

                var h = new Heading { Title = title, Level = level };
                while (stack.Count > 1 && stack[stack.Count - 1].Level >= level)
                {
                    stack.RemoveAt(stack.Count - 1);
                }

                stack[stack.Count - 1].Children.Add(h);
                stack.Add(h);
                i += used - 1;
            }

            return Fill(schema, schema, root).ToJsonString();
        }

        /// <summary>
        /// The heading as an object of the schema: its string property takes the title, its array
        /// property the children, each in the schema of the array's items ("#" is the root schema).
        /// </summary>
        private static JsonObject Fill(JsonNode schema, JsonNode root, Heading h)
        {
            if ((string)schema["$ref"] == "#")
            {
                schema = root;
            }

            var obj = new JsonObject();
            var props = schema["properties"] as JsonObject;
            if (props == null)
            {
                return obj;
            }

            foreach (var p in props)
            {
                string type = (string)p.Value?["type"];
                if (type == "string")
                {
                    obj[p.Key] = h.Title;
                }
                else if (type == "array" && h.Children.Count > 0 && p.Value["items"] != null)
                {
                    obj[p.Key] = new JsonArray(h.Children.Select(c_ => (JsonNode)Fill(p.Value["items"], root, c_)).ToArray());
                }
            }

            return obj;
        }

        /// <summary>
        /// The columns are the quoted names in the request, else its "N-column" count, else those of
        /// the first line with two or more cells. The table is the header line with those names (or
        /// the first line that fits) and the lines after it that fit, up to the first that does not.
        /// </summary>
        private static string Table(string instruction, List<string> lines)
        {
            var names = Regex.Matches(instruction, "['\"\u2018\u201C]([^'\"\u2019\u201D]+)['\"\u2019\u201D]")
                .Select(m_ => m_.Groups[1].Value.Trim()).ToList();
            var count = Regex.Match(instruction, @"(\d+)[- ]column");
            int n = names.Count > 0 ? names.Count : count.Success ? int.Parse(count.Groups[1].Value) : 0;

            int start = -1;
            for (int i = 0; i < lines.Count && start < 0; i++)
            {
                var c = Cells(lines[i]);
                if (names.Count > 0 ? c.Length == n && c.Zip(names, (a_, b_) => string.Equals(a_, b_, StringComparison.OrdinalIgnoreCase)).All(x_ => x_)
                    : n > 0 ? c.Length == n : c.Length > 1)
                {
                    start = i;
                }
            }

            if (start < 0 && names.Count > 0)
            {
                // No header line: the first line that fits starts the rows.
                start = lines.FindIndex(l_ => Cells(l_).Length == n);
            }

            if (start < 0)
            {
                return "The text holds no table with " + (names.Count > 0 ? "the columns " + string.Join(", ", names)
                    : n > 0 ? n + " columns" : "columns") + ".";
            }

            var header = Cells(lines[start]);
            var rows = new List<string[]>();
            if (names.Count > 0 && !header.Zip(names, (a_, b_) => string.Equals(a_, b_, StringComparison.OrdinalIgnoreCase)).All(x_ => x_))
            {
                rows.Add(header);
                header = names.ToArray();
            }

            for (int i = start + 1; i < lines.Count; i++)
            {
                var c = Cells(lines[i]);
                if (c.Length == 0)
                {
                    continue;
                }

                if (c.Length != header.Length)
                {
                    break;
                }

                rows.Add(c);
            }

            var sb = new StringBuilder();
            sb.Append('|').Append(string.Join("|", header)).Append("|\n");
            sb.Append('|').Append(string.Join("|", header.Select(_ => "---"))).Append("|\n");
            foreach (var r in rows)
            {
                sb.Append('|').Append(string.Join("|", r)).Append("|\n");
            }

            return sb.ToString();
        }

        private class Sentence
        {
            public string Text;
            public int Section;
            public double Score;
        }

        /// <summary>
        /// The sentences of the body text, with the index of the top-level section each stands in,
        /// scored by how often their words occur in the whole text.
        /// </summary>
        private static List<Sentence> Sentences(List<string> lines)
        {
            var result = new List<Sentence>();
            var para = new StringBuilder();
            int section = 0;

            void flush()
            {
                foreach (var t in Regex.Split(para.ToString().Trim(), @"(?<=[.!?])\s+"))
                {
                    if (Regex.IsMatch(t, @"\p{L}.*[.!?]$"))
                    {
                        result.Add(new Sentence { Text = t, Section = section });
                    }
                }

                para.Clear();
            }

            for (int i = 0; i < lines.Count; i++)
            {
                string title = HeadingAt(lines, i, out int level, out int used);
                if (title != null || lines[i].Length == 0 || Cells(lines[i]).Length > 1)
                {
                    flush();
                    if (title != null && level == 1)
                    {
                        section++;
                    }

                    i += used - 1;
                    continue;
                }

                para.Append(lines[i]).Append(' ');
            }

            flush();
            var freq = new Dictionary<string, int>();
            foreach (var s in result)
            {
                foreach (var w in Words(s.Text))
                {
                    freq[w] = freq.TryGetValue(w, out int f) ? f + 1 : 1;
                }
            }

            foreach (var s in result)
            {
                var words = Words(s.Text).ToList();
                s.Score = words.Count == 0 ? 0 : words.Sum(w_ => freq[w_]) / Math.Sqrt(words.Count);
            }

            return result;
        }

        // Words of four or more letters, lower case, as a crude way to leave out short function words.
        private static IEnumerable<string> Words(string s)
        {
            return Regex.Matches(s.ToLowerInvariant(), @"\p{L}{4,}").Select(m_ => m_.Value);
        }

        private static string Summary(List<string> lines)
        {
            var best = Sentences(lines).GroupBy(s_ => s_.Section)
                .Select(g_ => g_.OrderByDescending(s_ => s_.Score).First().Text).ToList();
            return best.Count > 0 ? string.Join("\n\n", best) : "The text holds no sentences to summarize.";
        }

        private static string Abstract(List<string> lines)
        {
            var all = Sentences(lines);
            var best = all.OrderByDescending(s_ => s_.Score).Take(2).ToList();
            return best.Count > 0 ? string.Join(" ", all.Where(best.Contains).Select(s_ => s_.Text))
                : "The text holds no sentences to abstract.";
        }
    }
}
