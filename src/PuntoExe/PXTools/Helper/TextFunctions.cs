/*
 * Indent puts n tabs before the text and after each CRLF, so line breaks made of LF alone stay
 * unindented. ObjectVar prefixes &.
 */
using System;

namespace PuntoExe.Patterns.PXTools.Helper
{
	public static class TextFunctions
	{
		public static string Indent(string text, int n)
		{
			string tabs = new string('\t', n);
			return tabs + text.Replace("\r\n", "\r\n" + tabs);
		}
	}

	public static class Variables
	{
		public static string ObjectVar(string name)
		{
			return "&" + name;
		}
	}
}
