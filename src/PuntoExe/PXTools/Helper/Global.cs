/*
 * Static helpers that read XML attributes, build link code and query security settings. An absent
 * attribute reads as an empty string, which the link builders take as no link. The security
 * helpers read GlobalConfigGeneral.Config, so GlobalConfigGeneral.FromXml must run before them.
 */
using System;
using System.Xml;
using Artech.Architecture.Common.Objects;

namespace PuntoExe.Patterns.PXTools.Helper
{
	public static class Global
	{
		public enum ObjType
		{
			Transaction,
			Web,
			WorkPanel,
			Procedure
		}

		#region Nodes
		public static string AttributeValue(XmlNode node, string name)
		{
			XmlAttribute attribute = node.Attributes[name];
			return attribute != null ? attribute.Value : "";
		}

		public static string NodeName(XmlNode node)
		{
			return AttributeValue(node, "name");
		}

		public static bool IsVariable(string name)
		{
			return name.StartsWith("&");
		}
		#endregion

		#region Links
		public static string LinkInAttri(XmlNode node, bool trnAsBC, KBModel model)
		{
			string link = AttributeValue(node, "link");
			if (link == "")
				return "";
			// With trnAsBC, a node named OrderDate that links to HViewOrder, OrderId gives
			// &OrderDateGrid.Link = Link(HViewOrder, OrderId).
			return LinkedName(node, trnAsBC) + ".Link = Link(" + link + ")";
		}

		public static string ClickInAttri(XmlNode node, bool trnAsBC, KBModel model)
		{
			string link = AttributeValue(node, "link");
			if (link == "")
				return "";
			return "Event " + LinkedName(node, trnAsBC) + ".Click\r\n\tLink(" + link + ")\r\nEndEvent";
		}

		private static string LinkedName(XmlNode node, bool trnAsBC)
		{
			return trnAsBC ? "&" + NodeName(node) + "Grid" : NodeName(node);
		}
		#endregion

		#region Security
		public static bool NeedSecurityOnStart(ObjType type)
		{
			// Only the exact lower-case text true enables security, and procedures never get it.
			return GlobalConfigGeneral.Config.Text("Security/@enabled") == "true" && type != ObjType.Procedure;
		}

		public static string SecurityParameters()
		{
			return GlobalConfigGeneral.Config.Text("Security/Parameters");
		}

		public static string SecurityPgmName(string kind)
		{
			return GlobalConfigGeneral.Config.Text("Security/" + kind);
		}
		#endregion
	}
}
