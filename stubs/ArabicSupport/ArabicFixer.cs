// Stand-in for the ArabicSupport plugin: joins Arabic letters into their presentation forms and puts them in visual (right-to-left) order for display.
using System;
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public class ArabicFixer
	{
		// Number of Presentation Forms-B glyphs for each letter U+0621..U+064A, in block order from U+FE80
		// (1 = isolated only, 2 = isolated/final (joins on the right only), 4 = isolated/final/initial/medial; 0 = not in the block).
		const string Counts = "1222242424444422224444444400000" + "0" + "4444444224";
		static readonly Dictionary<char, (int first, int count)> Forms = BuildForms();

		static Dictionary<char, (int, int)> BuildForms()
		{
			var d = new Dictionary<char, (int, int)>();
			int code = 0xFE80;
			for (int i = 0; i < Counts.Length; i++)
			{
				int n = Counts[i] - '0';
				if (n == 0) continue;
				d[(char)(0x0621 + i)] = (code, n);
				code += n;
			}
			return d;
		}

		static bool IsArabicLetter(char c) => (c >= 0x0621 && c <= 0x064A) || c == 0x0640;
		static bool IsTransparent(char c) => (c >= 0x064B && c <= 0x065F) || c == 0x0670;
		static bool JoinsLeft(char c) => c == 0x0640 || (Forms.TryGetValue(c, out var f) && f.count == 4);
		static bool JoinsRight(char c) => c == 0x0640 || (Forms.TryGetValue(c, out var f) && f.count >= 2);
		static bool IsLtr(char c) => char.IsDigit(c) || (char.IsLetter(c) && c < 0x0590);

		public static string Fix(string str)
		{
			if (string.IsNullOrEmpty(str)) return str;
			bool any = false;
			foreach (char c in str) if (IsArabicLetter(c)) { any = true; break; }
			if (!any) return str;
			string[] lines = str.Split('\n');
			for (int i = 0; i < lines.Length; i++) lines[i] = Visual(Shape(lines[i]));
			return string.Join("\n", lines);
		}

		static int Neighbour(string s, int i, int step)
		{
			for (int j = i + step; j >= 0 && j < s.Length; j += step) if (!IsTransparent(s[j])) return j;
			return -1;
		}

		static string Shape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (!Forms.TryGetValue(c, out var f)) { sb.Append(c); continue; }
				int p = Neighbour(s, i, -1), n = Neighbour(s, i, 1);
				bool prev = p >= 0 && JoinsLeft(s[p]);
				if (c == 0x0644 && n >= 0)
				{
					int lig = s[n] switch { '\u0622' => 0xFEF5, '\u0623' => 0xFEF7, '\u0625' => 0xFEF9, '\u0627' => 0xFEFB, _ => 0 };
					if (lig != 0)
					{
						sb.Append((char)(lig + (prev ? 1 : 0)));
						for (int k = i + 1; k < n; k++) sb.Append(s[k]);
						i = n;
						continue;
					}
				}
				bool next = f.count == 4 && n >= 0 && JoinsRight(s[n]);
				int form = prev && next ? 3 : prev ? 1 : next ? 2 : 0;
				if (form >= f.count) form = prev ? 1 : 0;
				sb.Append((char)(f.first + form));
			}
			return sb.ToString();
		}

		// Right-to-left display order; runs of Latin letters and digits (with the spaces/punctuation between them) keep their order.
		static string Visual(string s)
		{
			var tokens = new List<string>();
			for (int i = 0; i < s.Length;)
			{
				if (IsLtr(s[i]))
				{
					int end = i, j = i + 1;
					while (j < s.Length && !(s[j] >= 0x0590 && s[j] <= 0x08FF) && !(s[j] >= 0xFB50 && s[j] <= 0xFEFF))
					{
						if (IsLtr(s[j])) end = j;
						j++;
					}
					tokens.Add(s.Substring(i, end - i + 1));
					i = end + 1;
				}
				else
				{
					char c = s[i++];
					tokens.Add(c switch { '(' => ")", ')' => "(", '[' => "]", ']' => "[", '{' => "}", '}' => "{", '<' => ">", '>' => "<", _ => c.ToString() });
				}
			}
			tokens.Reverse();
			return string.Concat(tokens);
		}
	}
}
