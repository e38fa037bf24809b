/*
 * Emits target-language source lines that fill a transaction context with the calling object, its
 * URL, the transaction's name and selected parameters, then store it in the session as XML.
 * Callers set Transaction, CallerIsRecord and ParameterList through the property table, then call
 * RenderCode, which reads all three. Each typed property reads and writes one named entry in
 * m_Properties.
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

	[Serializable()]	public class PrepareTransactionBlock : Template, ITemplateInterface, ITemplateInfoInterface
	{
		#region Constants
		/// <summary>
		/// Named literals for generated code; RenderCode uses SessionKey.TrnContext as the key
		/// under which the serialized context is stored.
		/// </summary>
		private static class Constants
		{
			public const string
				WCViewTabsName = "HWCViewTabs",
				InsertVariablePrefix = "Insert_",
				TransactionPrefix = "T",
				WebpanelPrefix = "H"
				;
			public const string
				PXWCViewTabsName = "HWCViewTabs"
				;

			internal static class SessionKey
			{
				public const string
					TrnContext		= "TrnContext",
					GridState		= "GridState",
					RecentLinks		= "RecentLinks"
					;
			}
			internal static class TooltipText
			{
				public const string
					Postfix = "_TTpTxt",
					PostfixBug = "_TTTBug"
				;

			}
		}
		#endregion

		public PrepareTransactionBlock()
		{
		}

		/// <summary>
		/// These descriptive fields are static, so their instance setters change the value seen by
		/// every instance of this class.
		/// </summary>
		private static string myDirectoryName     = @"P:\Patterns\PuntoExe\5.0\for XEv2\DktCompiler\PXWorkWith\";
		public static string myLanguageString     = "C#";
		public static string myDescription        = "Prepare Transaction Block";
		public static string myTargetLanguage     = "GX";
		/// <summary>
		/// Each instance starts with its own table holding the three property specs and no values
		/// yet.
		/// </summary>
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
				public virtual XmlNode Transaction
				{
					get
					{
						return (XmlNode) m_Properties["Transaction"];
					}
					set
					{
						m_Properties["Transaction"] = value;
					}
				}		
		
				[Description("")]
				public virtual bool CallerIsRecord
				{
					get
					{
						return (bool) m_Properties["CallerIsRecord"];
					}
					set
					{
						m_Properties["CallerIsRecord"] = value;
					}
				}		
		
				[Description("")]
				public virtual ParameterList ParameterList
				{
					get
					{
						return (ParameterList) m_Properties["ParameterList"];
					}
					set
					{
						m_Properties["ParameterList"] = value;
					}
				}		


		/// <summary>
		/// Replaces the table, so any values already assigned to Transaction, CallerIsRecord or
		/// ParameterList are discarded.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}
		
		public virtual void RenderCode(TextWriter writer)
		{
			Write(writer, "    ");
			// CallerOnDelete is the inverse of CallerIsRecord: true writes False, false writes
			// True.
			Write(writer, "&TrnContext                 = new TransactionContext()\r\n    &TrnContext.CallerObject    = &Pgmname\r\n    &TrnContext.CallerOnDelete  = ");
			Write(writer, CallerIsRecord ? "False" : "True");
			Write(writer, "\r\n    ");
			Write(writer, "&TrnContext.CallerURL       = PLinkTo.Udp(&HTTPRequest)\r\n    &TrnContext.TransactionName = !\"");
			// The transaction name comes from the "name" attribute of the Transaction node.
			Write(writer, Global.AttributeValue(Transaction, "name"));
			Write(writer, "\"\r\n");

			// Only entries that Global.IsVariable rejects become context attributes. For example,
			// an entry CustomerId yields AttributeName "CustomerId" and AttributeValue
			// &CustomerId.ToString(). An empty list emits no attribute blocks.
			for(int i = 0; i < ParameterList.Count; i ++)
			{
				if (!Global.IsVariable(ParameterList[i]))
				{
					Write(writer, "\r\n    ");
					Write(writer, "&TrnContextAtt                = new TransactionContext.Attribute()\r\n    &TrnContextAtt.AttributeName  = !\"");
					Write(writer, ParameterList[i]);
					Write(writer, "\"\r\n    &TrnContextAtt.AttributeValue = &");
					Write(writer, ParameterList[i]);
					Write(writer, ".ToString()\r\n    &TrnContext.Attributes.Add(&TrnContextAtt)\r\n");
				}
			}

			Write(writer, "\r\n    ");
			// This runs after every attribute is added, so the stored XML includes them all.
			Write(writer, "&Session.Set(!\"");
			Write(writer, Constants.SessionKey.TrnContext);
			Write(writer, "\", &TrnContext.ToXml())\r\n");
		}



		public virtual void DisposeDomain()
		{
		}


		/// <summary>
		/// Spec names must match the indexer keys used by the typed properties; renaming one side
		/// alone breaks the lookup.
		/// </summary>
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable propTable = new PropertyTable();
				PropertySpec propspec;
				propspec = new PropertySpec("Transaction", typeof(XmlNode), "", "");
				propTable.Properties.Add(propspec);
				propspec = new PropertySpec("CallerIsRecord", typeof(bool), "", "");
				propTable.Properties.Add(propspec);
				propspec = new PropertySpec("ParameterList", typeof(ParameterList), "", "");
				propTable.Properties.Add(propspec);
			return propTable;
		}
	}
}
