/*
 * Reports whether role exactly matches an untrimmed entry of a comma-separated list, so " b" never
 * equals "b".
 */
namespace WebHelp
{
	using System;

	public class Stringhelp
	{
		public static bool IsIn(string userrole, string role)
		{
			string[] arr= userrole.Split(',');
			foreach(string U in arr)
			{
				if(role==U)
					return true;

			}
			return false;

		}
		public Stringhelp()
		{
     	}
	}
}
