/*
 * Emits calls that switch the backlink history and the backlink view on or off and, if needed, a
 * call that resets the backlink for the current program. The three switches come from attributes
 * of Node; ObjType and the node's "type" attribute can override them. Callers set Node and ObjType
 * before calling RenderCode.
 */
namespace Artech.TemplateEngine
{
	using System;
	using System.IO;
	using System.CodeDom;
	using System.ComponentModel;
	using System.Xml;
	using Artech.Genexus.Common;
	using PuntoExe.Patterns.PXTools.Helper;

using Artech.Helper;


	[Serializable()]	public class RecentLinkBlock : Template, ITemplateInterface, ITemplateInfoInterface
	{
		public RecentLinkBlock()
		{
		}

		private static string myDirectoryName     = @"P:\Patterns\PuntoExe\5.0\for XEv2\DktCompiler\PXWorkWith\";
		public static string myLanguageString     = "C#";
		public static string myDescription        = "Security Block for Objects";
		public static string myTargetLanguage     = "GX";
		protected PropertyTable m_Properties    = CreatePropertiesTable();
		
		public virtual string DirectoryName
		{
			get
			{
				return myDirectoryName;
			}
			set
			{
				myDirectoryName = value;
			}
		}
		public virtual string LanguageString
		{
			get
			{
				return myLanguageString;
			}
			set
			{
				myLanguageString = value;
			}
		}
		public virtual string Description
		{
			get
			{
				return myDescription;
			}
			set
			{
				myDescription = value;
			}

		}
		
		public virtual string TargetLanguage
		{
			get
			{
				return myTargetLanguage;
			}
			set
			{
				myTargetLanguage = value;
			}

		}


		public virtual PropertyTable PropertiesObject
		{
			get
			{
				return m_Properties;
			}
			set
			{
				m_Properties = value;
			}
		}

				[Description("")]
				public virtual XmlNode Node
				{
					get
					{
						return (XmlNode) m_Properties["Node"];
					}
					set
					{
						m_Properties["Node"] = value;
					}
				}		
		
				[Description("")]
				public virtual Global.ObjType ObjType
				{
					get
					{
						return (Global.ObjType) m_Properties["ObjType"];
					}
					set
					{
						m_Properties["ObjType"] = value;
					}
				}		


		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}
		
		public virtual void RenderCode(TextWriter writer)
		{
			// "backLink" must equal "Enabled" exactly, while the other two attributes are
			// lowercased before being compared with "true".
			bool bEnableBackLink	= Global.AttributeValue(Node,  "backLink") == "Enabled";
			bool bResetBackLink		= Global.AttributeValue(Node,  "backLinkReset").ToLower() == "true";
			bool bShowBackLink		= Global.AttributeValue(Node,  "backLinkView").ToLower() == "true";
			
			// Set when the reset call must be wrapped in a check that the Self object variable is
			// not null.
			bool bIfNull			= false;
			int  nIndent;
			
			//'Trn', 'Web', 'Prc.
			if ((ObjType != Global.ObjType.Web) 
				&& (ObjType != Global.ObjType.WorkPanel ) 
				&& (Global.AttributeValue(Node, "type") != "Popup"))
			{
				// Applies when ObjType is neither Web nor WorkPanel and the node's type is not
				// "Popup". For example, a Web object keeps the node's settings, while a
				// Transaction without type Popup always resets and has history disabled.
				bIfNull			= true;
				//When Transaciton, Procedure or Popup character of BackLink don't have sense.
				bResetBackLink	= true;
				bEnableBackLink	= false;
			}

			Write(writer, "	");
			
			Write(writer, "// Enable or Disable BackLink History include to MasterPage.\r\n\tcall(PPEXE_AcHis06 ,!'");
			// The generated call receives 'S' to enable and 'N' to disable; the next call uses the
			// same convention for the view flag.
			Write(writer, bEnableBackLink? "S":"N");
			Write(writer, "' )\r\n");
			Write(writer, "	");
			
			Write(writer, "// Enable or Disable BackLink View to MasterPage.\r\n\tcall(PPEXE_AcHis05 ,!'");
			Write(writer, bShowBackLink? "S":"N");
			Write(writer, "' )\r\n");

			if (bResetBackLink)
			{
				Write(writer, "	");
				
				Write(writer, "// Reset BackLink.\r\n");
				// The reset call is indented one level, or two inside the null check, so it sits
				// beneath the If line.
				nIndent = 1;
				if (bIfNull)
				{
					Write(writer, "	");
					
					Write(writer, "If .NOT. null(");
					Write(writer, Variables.ObjectVar("Self"));
					Write(writer, ")\r\n");
					nIndent ++;
				}
					
				// The reset call passes the program name and the Self object variable.
				Write(writer, TextFunctions.Indent("call(PPEXE_AcHis04 ,&PgmName ,"
										+ Variables.ObjectVar("Self")+")", nIndent));
				Write(writer, "\r\n");
				if (bIfNull)
				{
					Write(writer, "	");
					
					Write(writer, "EndIf\r\n");
					nIndent ++;
				}
			}
			
		}



		public virtual void DisposeDomain()
		{
		}


		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable propTable = new PropertyTable();
				PropertySpec propspec;
				propspec = new PropertySpec("Node", typeof(XmlNode), "", "");
				propTable.Properties.Add(propspec);
				propspec = new PropertySpec("ObjType", typeof(Global.ObjType), "", "");
				propTable.Properties.Add(propspec);
			return propTable;
		}
	}
}
