// The project's syntax highlighter behind Highlighter.Highlight: turns code text into HTML,
// HTML-encoded, with keywords, comments and string literals coloured and line breaks kept.
using System.Text;
using System.Web;

namespace SharpColor
{
	public class ColorEngine
	{
		private const string CommentColor = "green";
		private const string StringColor = "maroon";

		private static readonly string[] Words = {
			"abstract", "as", "base", "bool", "break", "byte", "case", "catch", "char", "class",
			"const", "continue", "decimal", "default", "delegate", "do", "double", "else", "enum",
			"event", "false", "finally", "fixed", "float", "for", "foreach", "if", "in", "int",
			"interface", "internal", "is", "long", "namespace", "new", "null", "object", "out",
			"override", "private", "protected", "public", "readonly", "ref", "return", "sealed",
			"short", "static", "string", "struct", "switch", "this", "throw", "true", "try",
			"typeof", "uint", "ulong", "using", "virtual", "void", "while"
		};

		/// <summary>
		/// Built once per engine from Words, with every entry given the same colour. ColorOf
		/// searches it in this order.
		/// </summary>
		private readonly KeyWord[] keyWords;

		public ColorEngine()
		{
			keyWords = new KeyWord[Words.Length];
			for (int i = 0; i < Words.Length; i++)
			{
				keyWords[i].word = Words[i];
				keyWords[i].color = "blue";
			}
		}

		public string Parse(string text)
		{
			StringBuilder html = new StringBuilder();
			if (text == null)
				return "";
			int i = 0;
			while (i < text.Length)
			{
				char c = text[i];
				int end;
				if (c == '/' && i + 1 < text.Length && text[i + 1] == '/')
				{
					// A line comment stops before its newline, so the last branch emits the
					// newline and it still becomes a break. With no newline, the comment runs to
					// the end of the text.
					end = text.IndexOf('\n', i);
					if (end < 0)
						end = text.Length;
					Append(html, text.Substring(i, end - i), CommentColor);
				}
				else if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
				{
					end = text.IndexOf("*/", i + 2);
					end = end < 0 ? text.Length : end + 2;
					Append(html, text.Substring(i, end - i), CommentColor);
				}
				else if (c == '"')
				{
					end = i + 1;
					// A backslash skips the next character, so an escaped quote does not close the
					// literal. A newline ends an unclosed literal before the newline itself.
					while (end < text.Length && text[end] != '"' && text[end] != '\n')
						end += text[end] == '\\' ? 2 : 1;
					end = end < text.Length && text[end] == '"' ? end + 1 : end;
					// A trailing backslash can push end one past the text. For the three
					// characters quote, a, backslash: end goes 1, 2, then 4, and is clamped to 3.
					if (end > text.Length)
						end = text.Length;
					Append(html, text.Substring(i, end - i), StringColor);
				}
				else if (char.IsLetter(c) || c == '_')
				{
					end = i + 1;
					// The whole identifier is taken before the lookup, so "classic" is not
					// coloured. The match is exact and case-sensitive, so "Class" stays plain.
					while (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
						end++;
					string word = text.Substring(i, end - i);
					Append(html, word, ColorOf(word));
				}
				else
				{
					end = i + 1;
					// Every other character, including each \r and \n on its own, is written
					// uncoloured.
					Append(html, c.ToString(), null);
				}
				i = end;
			}
			return html.ToString();
		}

		private string ColorOf(string word)
		{
			foreach (KeyWord keyWord in keyWords)
				if (keyWord.word == word)
					return keyWord.color;
			return null;
		}

		private static void Append(StringBuilder html, string text, string color)
		{
			// Encoding comes before the breaks are inserted, so the added tags are not escaped.
			// Outside comments and strings, \r and \n arrive separately, so the \r stays and only
			// the \n becomes a break.
			string encoded = HttpUtility.HtmlEncode(text).Replace("\r\n", "\n").Replace("\n", "<br>\n");
			if (color == null)
				html.Append(encoded);
			else
				html.Append("<span style=\"color:").Append(color).Append("\">").Append(encoded).Append("</span>");
		}
	}
}
