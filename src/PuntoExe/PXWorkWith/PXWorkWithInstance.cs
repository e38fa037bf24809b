/*
 * Wraps a pattern instance, exposing its model and resolving element XPaths in its document.
 * GetElement builds a UGridElement when the selected node is named grid and a plain SectionElement
 * otherwise, then casts it to T, so asking for UGridElement on any other node throws
 * InvalidCastException.
 */
using System;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;

namespace PuntoExe.Patterns.PXWorkWith
{
	public class PXWorkWithInstance
	{
		private readonly PatternInstance m_Instance;

		private PXWorkWithInstance(PatternInstance instance)
		{
			m_Instance = instance;
		}

		public static PXWorkWithInstance Load(PatternInstance instance)
		{
			return new PXWorkWithInstance(instance);
		}

		public KBModel Model
		{
			get
			{
				return m_Instance.Model;
			}
		}

		public T GetElement<T>(PatternInstanceElement element) where T : SectionElement
		{
			XmlNode node = m_Instance.PatternPart.ToXmlDocument().SelectSingleNode(element.InternalPath);
			SectionElement section = node.Name == "grid" ? new UGridElement() : new SectionElement();
			return (T)section;
		}
	}

	public class SectionElement
	{
	}

	public class UGridElement : SectionElement
	{
	}
}
