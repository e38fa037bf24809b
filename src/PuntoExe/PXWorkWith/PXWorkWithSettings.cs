/*
 * PXWorkWithSettings looks up the PatternSettings object named PXWorkWith in the model and hands
 * out its XML document. GlobalWorkWithConfig keeps the Settings/WorkWith node in a static Config,
 * and each FromXml call replaces it, so the last loaded settings win.
 */
using System;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;

namespace PuntoExe.Patterns.PXWorkWith
{
	public class PXWorkWithSettings
	{
		private readonly PatternSettings m_Settings;

		private PXWorkWithSettings(PatternSettings settings)
		{
			m_Settings = settings;
		}

		public static PXWorkWithSettings Get(KBModel model)
		{
			return new PXWorkWithSettings(model.Get<PatternSettings>("PXWorkWith"));
		}

		public XmlDocument ToXmlDocument()
		{
			return m_Settings.ToXmlDocument();
		}
	}

	public class GlobalWorkWithConfig
	{
		private readonly XmlNode m_WorkWith;

		private GlobalWorkWithConfig(XmlNode workWith)
		{
			m_WorkWith = workWith;
		}

		public static GlobalWorkWithConfig Config { get; private set; }

		public static void FromXml(XmlDocument settings)
		{
			Config = new GlobalWorkWithConfig(settings.SelectSingleNode("Settings/WorkWith"));
		}
	}
}
