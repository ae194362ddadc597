namespace SharpColor
{
	/// <summary>
	/// KeyWord 的摘要说明。
	/// </summary>
	public struct KeyWord
	{
		/// <summary>
		/// Pairs a word with a color string; both start null.
		/// </summary>
		public string word;
		public string color;
	}


}
