/*
 * Reads a node's controlType attribute case-insensitively, falling back to Edit when the attribute
 * is absent or names no ControlType member.
 */
using System;
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
	public enum ControlType
	{
		Edit,
		Label,
		None
	}

	public class ControlInfo
	{
		public ControlInfo(XmlNode node)
		{
			ControlType type;
			ControlType = Enum.TryParse(Global.AttributeValue(node, "controlType"), true, out type) ? type : ControlType.Edit;
		}

		public ControlType ControlType { get; }
	}
}
