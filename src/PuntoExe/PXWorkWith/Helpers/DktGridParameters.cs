/*
 * Collects what a grid node's attributes say: the trnAsBC flag (true for any casing of true), the
 * parsed parameters list and, through GridTemplateHelper, the raw conditions text. Absent
 * attributes give false, an empty list and an empty string.
 */
using System;
using System.Xml;
using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	public class DktGridParameters
	{
		public DktGridParameters(PXWorkWithInstance instance, UGridElement gridElement, XmlNode gridNode)
		{
			MainNode = gridNode;
			TrnAsBC = Global.AttributeValue(gridNode, "trnAsBC").ToLower() == "true";
			ParameterList = new ParameterList(Global.AttributeValue(gridNode, "parameters"));
			TemplateHelper = new GridTemplateHelper(gridNode);
		}

		public XmlNode MainNode { get; }

		public bool TrnAsBC { get; }

		public ParameterList ParameterList { get; }

		public GridTemplateHelper TemplateHelper { get; }
	}

	public class GridTemplateHelper
	{
		private readonly XmlNode m_GridNode;

		public GridTemplateHelper(XmlNode gridNode)
		{
			m_GridNode = gridNode;
		}

		public string GetObjectConditions()
		{
			return Global.AttributeValue(m_GridNode, "conditions");
		}
	}
}
