/*
 * Keeps the Settings/General node in a static Config that each FromXml call replaces, so readers
 * see the latest load. Text gives the matched node's inner text, or an empty string when the XPath
 * matches nothing.
 */
using System;
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
	public class GlobalConfigGeneral
	{
		private readonly XmlNode m_General;

		private GlobalConfigGeneral(XmlNode general)
		{
			m_General = general;
		}

		public static GlobalConfigGeneral Config { get; private set; }

		public static void FromXml(XmlDocument settings)
		{
			Config = new GlobalConfigGeneral(settings.SelectSingleNode("Settings/General"));
		}

		public XmlNodeList ContextVariables()
		{
			return m_General.SelectNodes("ContextVariables/ContextVariable");
		}

		public string Template(string name)
		{
			return Text("Templates/" + name);
		}

		internal string Text(string xpath)
		{
			XmlNode node = m_General.SelectSingleNode(xpath);
			return node != null ? node.InnerText : "";
		}
	}
}
