/*
 * Builds a template object from its name by exact, case-sensitive comparison against seven known
 * names. Any other name, including a differently cased one, yields null.
 */
using System;

namespace Artech.TemplateEngine
{
	[Serializable]
	public class TemplatesClassesFactory
	{
		/// <summary>
		/// Private so the class is used only through its static method.
		/// </summary>
		private TemplatesClassesFactory()
		{
		}

		public static Template GetTemplateInstance(string templateName)
		{
			if (templateName == "TabGridConditions")
				return new TabGridConditions();
			if (templateName == "GridConditions")
				return new GridConditions();
			if (templateName == "AttributesLink")
				return new AttributesLink();
			if (templateName == "SecurityBlock")
				return new SecurityBlock();
			if (templateName == "ReferenceBlock")
				return new ReferenceBlock();
			if (templateName == "RecentLinkBlock")
				return new RecentLinkBlock();
			if (templateName == "PrepareTransactionBlock")
				return new PrepareTransactionBlock();
			else 
				return null;
		}

	}
}
