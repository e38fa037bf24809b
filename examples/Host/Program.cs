/*
 * Renders the TabGridConditions template to standard output for one grid of a pattern instance.
 * Its three arguments are the instance XML file, the settings XML file and the grid's XPath.
 */
using System;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;

namespace Host
{
	// The host's part: Host <instance.xml> <settings.xml> <grid element's XPath>
	public static class Program
	{
		public static void Main(string[] args)
		{
			XmlDocument instanceDocument = new XmlDocument();
			instanceDocument.Load(args[0]);
			XmlDocument settingsDocument = new XmlDocument();
			settingsDocument.Load(args[1]);

			KBModel model = new KBModel();
			// The object is kept only through the model, where it registers itself under
			// PXWorkWith so PXWorkWithSettings.Get can find it.
			new PatternSettings(model, "PXWorkWith", settingsDocument);
			PatternInstance instance = new PatternInstance(model, instanceDocument.DocumentElement.GetAttribute("name"), instanceDocument);

			Template template = TemplatesClassesFactory.GetTemplateInstance("TabGridConditions");
			template.SetProperty("Instance", instance);
			template.SetProperty("Element", new PatternInstanceElement(args[2]));
			bool newLinePending = false;
			template.Render(Console.Out, ref newLinePending);
		}
	}
}
