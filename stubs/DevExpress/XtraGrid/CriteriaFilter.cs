// Part of the stand-in for the DevExpress grid (not the maker's code; written from the project's callers): reads
// the filter and format-condition expressions the project writes, such as "[BidStatus] == '已达目标'",
// "( [price] > 1 ) and ( [price] < 5 )" or "Contains([Name], 'x')", and evaluates them against a row.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.XtraGrid
{
    internal sealed class CriteriaFilter
    {
        private delegate object Node(Func<string, object> field);

        private readonly Node root;
        private readonly List<string> tokens = new List<string>();
        private int pos;

        private CriteriaFilter(string text)
        {
            Tokenize(text);
            root = ParseOr();
            if (pos < tokens.Count) throw new FormatException("Unexpected '" + tokens[pos] + "' in filter: " + text);
        }

        /// <summary>The parsed filter, or null for an empty text.</summary>
        public static CriteriaFilter Parse(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? null : new CriteriaFilter(text);
        }

        public bool Fit(Func<string, object> field)
        {
            return Truth(root(field));
        }

        private void Tokenize(string s)
        {
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                int start = i;
                if (c == '\'')
                {
                    StringBuilder sb = new StringBuilder("'");
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == '\'' && i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                        if (s[i] == '\'') break;
                        sb.Append(s[i++]);
                    }
                    // A string literal whose closing quote is missing is still taken, running to
                    // the end of the text, with no error; the DevExpress criteria parser rejects
                    // such text instead.
                    i++;
                    tokens.Add(sb.ToString());
                    continue;
                }
                if (c == '[')
                {
                    int end = s.IndexOf(']', i);
                    // An unclosed bracket or date (the # case below works the same way) also runs
                    // to the end of the text without an error, whereas the DevExpress parser
                    // reports malformed filter text.
                    if (end < 0) end = s.Length;
                    tokens.Add("[" + s.Substring(i + 1, end - i - 1));
                    i = end + 1;
                    continue;
                }
                if (c == '#')
                {
                    int end = s.IndexOf('#', i + 1);
                    if (end < 0) end = s.Length;
                    tokens.Add("#" + s.Substring(i + 1, end - i - 1));
                    i = end + 1;
                    continue;
                }
                if (char.IsLetterOrDigit(c) || c == '_' || c == '.' || c > 127)
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.' || s[i] > 127)) i++;
                    tokens.Add(s.Substring(start, i - start));
                    continue;
                }
                string two = i + 1 < s.Length ? s.Substring(i, 2) : null;
                if (two == "==" || two == "!=" || two == "<>" || two == "<=" || two == ">=" || two == "&&" || two == "||")
                {
                    tokens.Add(two);
                    i += 2;
                    continue;
                }
                tokens.Add(c.ToString());
                i++;
            }
        }

        private string Peek { get { return pos < tokens.Count ? tokens[pos] : null; } }

        private bool Accept(params string[] words)
        {
            string t = Peek;
            if (t == null || t.StartsWith("'", StringComparison.Ordinal)) return false;
            foreach (string w in words)
                if (string.Equals(t, w, StringComparison.OrdinalIgnoreCase)) { pos++; return true; }
            return false;
        }

        private void Expect(string word)
        {
            if (!Accept(word)) throw new FormatException("Expected '" + word + "' in filter");
        }

        private Node ParseOr()
        {
            Node left = ParseAnd();
            while (Accept("or", "||"))
            {
                Node a = left, b = ParseAnd();
                left = f => Truth(a(f)) || Truth(b(f));
            }
            return left;
        }

        private Node ParseAnd()
        {
            Node left = ParseNot();
            while (Accept("and", "&&"))
            {
                Node a = left, b = ParseNot();
                left = f => Truth(a(f)) && Truth(b(f));
            }
            return left;
        }

        private Node ParseNot()
        {
            if (Accept("not", "!"))
            {
                Node a = ParseNot();
                return f => !Truth(a(f));
            }
            return ParseComparison();
        }

        private Node ParseComparison()
        {
            Node left = ParsePrimary();
            if (Accept("is"))
            {
                bool not = Accept("not");
                Expect("null");
                return f => IsNull(left(f)) != not;
            }
            bool negate = Accept("not");
            if (Accept("like"))
            {
                Node pattern = ParsePrimary();
                return f => Like(left(f), pattern(f)) != negate;
            }
            if (Accept("in"))
            {
                Expect("(");
                List<Node> items = new List<Node>();
                do items.Add(ParsePrimary()); while (Accept(","));
                Expect(")");
                return f =>
                {
                    object v = left(f);
                    foreach (Node n in items) if (Compare(v, n(f)) == 0) return !negate;
                    return negate;
                };
            }
            if (Accept("between"))
            {
                Expect("(");
                Node low = ParsePrimary();
                Expect(",");
                Node high = ParsePrimary();
                Expect(")");
                return f => { object v = left(f); return (Compare(v, low(f)) >= 0 && Compare(v, high(f)) <= 0) != negate; };
            }
            string op = Peek;
            if (op == "=" || op == "==" || op == "!=" || op == "<>" || op == "<" || op == ">" || op == "<=" || op == ">=")
            {
                pos++;
                Node right = ParsePrimary();
                switch (op)
                {
                    case "=":
                    case "==": return f => Compare(left(f), right(f)) == 0;
                    case "!=":
                    case "<>": return f => Compare(left(f), right(f)) != 0;
                    case "<": return f => Ordered(left(f), right(f), c => c < 0);
                    case ">": return f => Ordered(left(f), right(f), c => c > 0);
                    case "<=": return f => Ordered(left(f), right(f), c => c <= 0);
                    default: return f => Ordered(left(f), right(f), c => c >= 0);
                }
            }
            return left;
        }

        private Node ParsePrimary()
        {
            string t = Peek;
            if (t == null) throw new FormatException("Filter ends too early");
            pos++;
            if (t == "(")
            {
                Node inner = ParseOr();
                Expect(")");
                return inner;
            }
            if (t == "-")
            {
                Node inner = ParsePrimary();
                return f => -ToDecimal(inner(f));
            }
            if (t.StartsWith("'", StringComparison.Ordinal)) { string s = t.Substring(1); return f => s; }
            if (t.StartsWith("[", StringComparison.Ordinal)) { string name = t.Substring(1); return f => f(name); }
            if (t.StartsWith("#", StringComparison.Ordinal))
            {
                DateTime d = DateTime.Parse(t.Substring(1), CultureInfo.InvariantCulture);
                return f => d;
            }
            decimal number;
            if (char.IsDigit(t[0]) && decimal.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return f => number;
            if (string.Equals(t, "true", StringComparison.OrdinalIgnoreCase)) return f => true;
            if (string.Equals(t, "false", StringComparison.OrdinalIgnoreCase)) return f => false;
            if (string.Equals(t, "null", StringComparison.OrdinalIgnoreCase)) return f => null;
            if (Peek == "(")
            {
                pos++;
                List<Node> args = new List<Node>();
                if (!Accept(")"))
                {
                    do args.Add(ParseOr()); while (Accept(","));
                    Expect(")");
                }
                return Function(t, args);
            }
            return f => f(t);
        }

        private static Node Function(string name, List<Node> args)
        {
            Func<Func<string, object>, int, string> text = (f, i) => Convert.ToString(args[i](f), CultureInfo.CurrentCulture) ?? string.Empty;
            switch (name.ToLowerInvariant())
            {
                case "contains": return f => text(f, 0).IndexOf(text(f, 1), StringComparison.CurrentCultureIgnoreCase) >= 0;
                case "startswith": return f => text(f, 0).StartsWith(text(f, 1), StringComparison.CurrentCultureIgnoreCase);
                case "endswith": return f => text(f, 0).EndsWith(text(f, 1), StringComparison.CurrentCultureIgnoreCase);
                case "isnullorempty": return f => text(f, 0).Length == 0;
                case "isnull": return args.Count == 1 ? (Node)(f => IsNull(args[0](f))) : f => IsNull(args[0](f)) ? args[1](f) : args[0](f);
                case "len": return f => (decimal)text(f, 0).Length;
                case "lower": return f => text(f, 0).ToLower();
                case "upper": return f => text(f, 0).ToUpper();
                case "trim": return f => text(f, 0).Trim();
                case "tostr": return f => text(f, 0);
                case "iif": return f => Truth(args[0](f)) ? args[1](f) : args[2](f);
            }
            throw new FormatException("Unknown function in filter: " + name);
        }

        private static bool IsNull(object v) { return v == null || v is DBNull; }

        private static bool Truth(object v)
        {
            if (IsNull(v)) return false;
            if (v is bool) return (bool)v;
            return Convert.ToBoolean(v, CultureInfo.InvariantCulture);
        }

        private static bool IsNumber(object v)
        {
            return v is sbyte || v is byte || v is short || v is ushort || v is int || v is uint || v is long
                || v is ulong || v is float || v is double || v is decimal;
        }

        private static decimal ToDecimal(object v)
        {
            if (IsNull(v)) return 0m;
            if (v is bool) return (bool)v ? 1m : 0m;
            if (v is string) return decimal.Parse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture);
            return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
        }

        private static bool Ordered(object a, object b, Func<int, bool> test)
        {
            if (IsNull(a) || IsNull(b)) return false;
            return test(Compare(a, b));
        }

        /// <summary>Compares two values the way a filter does: numbers as numbers, dates as dates, else as text.</summary>
        internal static int Compare(object a, object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) == IsNull(b) ? 0 : (IsNull(a) ? -1 : 1);
            if (a is bool || b is bool)
                return Truth(a).CompareTo(Truth(b));
            if (IsNumber(a) || IsNumber(b))
            {
                decimal x, y;
                if (TryDecimal(a, out x) && TryDecimal(b, out y)) return x.CompareTo(y);
            }
            if (a is DateTime || b is DateTime)
            {
                DateTime x, y;
                if (TryDate(a, out x) && TryDate(b, out y)) return x.CompareTo(y);
            }
            IComparable ca = a as IComparable;
            if (ca != null && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }

        private static bool TryDecimal(object v, out decimal d)
        {
            if (IsNumber(v)) { d = Convert.ToDecimal(v, CultureInfo.InvariantCulture); return true; }
            return decimal.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        private static bool TryDate(object v, out DateTime d)
        {
            if (v is DateTime) { d = (DateTime)v; return true; }
            return DateTime.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        private static bool Like(object value, object pattern)
        {
            if (IsNull(value) || IsNull(pattern)) return false;
            string re = "^" + Regex.Escape(pattern.ToString()).Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(value.ToString(), re, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }
}
