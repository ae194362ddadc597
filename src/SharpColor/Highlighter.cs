/*
 * Each Highlight call creates a new ColorEngine and returns its Parse result.
 */
namespace SharpColor
{   
	public class Highlighter
	{
		public static string Highlight(string strText)
		{
			ColorEngine ce = new ColorEngine();
			return ce.Parse(strText);
		}
	}
}
