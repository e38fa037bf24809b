// Stand-in for the GeneXus SDK (pattern instances and settings): not the real SDK, only the members the project calls.
using System.Xml;
using Artech.Architecture.Common.Objects;

namespace Artech.Packages.Patterns.Objects
{
	public class PatternPart
	{
		private readonly XmlDocument m_Document;

		public PatternPart(XmlDocument document)
		{
			m_Document = document;
		}

		public XmlDocument ToXmlDocument()
		{
			return m_Document;
		}
	}

	public class PatternInstance : KBObject
	{
		public PatternInstance(KBModel model, string name, XmlDocument document) : base(model, name)
		{
			PatternPart = new PatternPart(document);
		}

		public PatternPart PatternPart { get; }
	}

	public class PatternInstanceElement
	{
		public PatternInstanceElement(string internalPath)
		{
			InternalPath = internalPath;
		}

		public string InternalPath { get; }
	}

	public class PatternSettings : KBObject
	{
		private readonly XmlDocument m_Document;

		public PatternSettings(KBModel model, string patternName, XmlDocument document) : base(model, patternName)
		{
			m_Document = document;
		}

		public XmlDocument ToXmlDocument()
		{
			return m_Document;
		}
	}
}
