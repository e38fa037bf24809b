/*
 * Generates the source of a grid's Conditions part from a pattern instance, writing it as
 * target-language text. TabGridConditions is the entry template. It loads the instance wrapper,
 * finds the grid's section element and XML node, and hands them to a GridConditions child that
 * renders into the shared response. GridConditions writes the part envelope and loads static
 * configuration from the model's settings. It then emits object conditions, the parameter
 * where-clause and filter conditions. The other templates take their inputs from the same kind of
 * name-keyed property table and emit link, security and header snippets.
 */
using System;
using System.IO;
using System.Xml;
using System.ComponentModel;
using Artech.Helper;
using Artech.TemplateEngine;
using Artech.Architecture.Common.Objects;
using System.Resources;
using Artech.Genexus.Common.Objects;
using Artech.Genexus.Common.Parts;
using Artech.Genexus.Common;
using Artech.Genexus.Common.Types;
using Artech.Packages.Patterns.Objects;
using PuntoExe.Patterns.PXTools.Helper;
using PuntoExe.Patterns.PXWorkWith;
using PuntoExe.Patterns.PXWorkWith.Helpers;
using Attribute = Artech.Genexus.Common.Objects.Attribute;
namespace Artech.TemplateEngine
{
	/// <summary>
	/// Entry template, since IsMainTemplate returns true. Its inputs arrive through the property
	/// table under "Object", "Part", "Instance" and "Element", and RenderCode builds and drives a
	/// GridConditions child from them.
	/// </summary>
	[Serializable()]
	public class TabGridConditions : Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface
	{
		/// <summary>
		/// CompileGridConditions creates a new child on every RenderCode call, so no render state
		/// carries over through this field.
		/// </summary>
		protected Template m_GridConditions;
		#region Membres

		/// <summary>
		/// Each instance starts with its own table from CreatePropertiesTable. The typed properties
		/// below read and write it by string key, so renaming a key in one place means renaming it
		/// in the other.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();
		#endregion

		#region Constructeurs

		public TabGridConditions()
		{
		}
		#endregion

		#region Properties
		public virtual bool IsMainTemplate
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Backed by a static field, so setting it on one instance changes the value every
		/// TabGridConditions sees; the same holds for the three string properties below.
		/// </summary>
		public virtual string DirectoryName
		{
			set
			{
				myDirectoryName = value;
			}
			get
			{
				return myDirectoryName;
			}
		}
		public virtual string LanguageString
		{
			set
			{
				myLanguageString = value;
			}
			get
			{
				return myLanguageString;
			}
		}
		public virtual string Description
		{
			set
			{
				myDescription = value;
			}
			get
			{
				return myDescription;
			}
		}
		public virtual string TargetLanguage
		{
			set
			{
				myTargetLanguage = value;
			}
			get
			{
				return myTargetLanguage;
			}
		}

		public virtual PropertyTable PropertiesObject
		{
			set
			{
				m_Properties = value;
			}
			get
			{
				return m_Properties;
			}
		}
		#endregion

		#region Proprietes
		
		[Description("")]
		public virtual KBObject Object
		{
			set
			{
				m_Properties["Object"] = value;
			}
			get
			{
				return (KBObject) m_Properties["Object"];
			}
		}
		
		[Description("")]
		public virtual KBObjectPart Part
		{
			set
			{
				m_Properties["Part"] = value;
			}
			get
			{
				return (KBObjectPart) m_Properties["Part"];
			}
		}
		
		[Description("")]
		public virtual PatternInstance Instance
		{
			set
			{
				m_Properties["Instance"] = value;
			}
			get
			{
				return (PatternInstance) m_Properties["Instance"];
			}
		}
		
		[Description("")]
		public virtual PatternInstanceElement Element
		{
			set
			{
				m_Properties["Element"] = value;
			}
			get
			{
				return (PatternInstanceElement) m_Properties["Element"];
			}
		}
		#endregion
		
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}

		
		private void CompileGridConditions()
		{
			m_GridConditions = new GridConditions();
		}

		public virtual void RenderCode(System.IO.TextWriter writer)
		{
		Write(writer,@"
");


			
		
// Instance must be set before rendering, because the wrapper loaded from it supplies the grid
// element here and the model settings in the child.
PXWorkWithInstance iPXWW = PXWorkWithInstance.Load( this.Instance );
// Finds the section element matching the Element property; the child receives this object as its
// GridElement.
SectionElement Grid = iPXWW.GetElement<SectionElement>( Element );
// Reads the pattern part as an XML document and selects this element's own node by its internal
// path, giving the child the raw XML that holds the grid's filter conditions.
XmlNode GridNode = this.Instance.PatternPart.ToXmlDocument().SelectSingleNode( this.Element.InternalPath );

Write(writer,@"
");

CompileGridConditions();

if (m_GridConditions != null)
{
   m_GridConditions.SetProperty("Object",this.Object);
   m_GridConditions.SetProperty("Part",this.Part);
   m_GridConditions.SetProperty("Element",this.Element);
   m_GridConditions.SetProperty("IndentLevel",this.IndentLevel);
   		
// The child's Instance is the loaded wrapper, not the raw PatternInstance held in this template's
// table.
m_GridConditions.SetProperty("Instance",iPXWW);
m_GridConditions.SetProperty("GridElement",Grid);
m_GridConditions.SetProperty("GridNode",GridNode);

   // Renders into this template's Response rather than the writer argument, passing the
   // pending-newline flag by reference so line breaks stay consistent across parent and child
   // output.
   m_GridConditions.Render(this.Response,ref m_NewLinePending);
}

		}

		#region Dispose logic
		public virtual void DisposeDomain()
		{
		}
		#endregion
		#region Fonctions Statiques
		
		/// <summary>
		/// Declares the four inputs with their types; the getters cast the stored object to these
		/// types, so a value of another type fails when read.
		/// </summary>
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable pt = new PropertyTable();
			PropertySpec ps;
			ps = new PropertySpec("Object", typeof(KBObject), "","");
			pt.Properties.Add(ps);
			ps = new PropertySpec("Part", typeof(KBObjectPart), "","");
			pt.Properties.Add(ps);
			ps = new PropertySpec("Instance", typeof(PatternInstance), "","");
			pt.Properties.Add(ps);
			ps = new PropertySpec("Element", typeof(PatternInstanceElement), "","");
			pt.Properties.Add(ps);
			return pt;
		}

		#endregion
		
		#region Variables Statiques
		
		/// <summary>
		/// Shared by all instances of the class, and overwritten for every instance by the property
		/// setters above.
		/// </summary>
		private static string myDirectoryName = @"P:\Patterns\PatternVendor\5.0\for XEv2\DktCompiler\PXWorkWith\";
		public static string myLanguageString = @"C#";
		public static string myDescription = @"Selection Web Form";
		public static string myTargetLanguage = @"GX";
		#endregion
	}


	/// <summary>
	/// Renders the Conditions part for one grid and expects Instance, GridElement and GridNode,
	/// which TabGridConditions sets before rendering.
	/// </summary>
	[Serializable()]
	public class GridConditions : Template, ITemplateInterface, ITemplateInfoInterface
	{
		protected Template m_AttributesLink;
		protected Template m_SecurityBlock;
		protected Template m_ReferenceBlock;
		protected Template m_RecentLinkBlock;
		protected Template m_PrepareTransactionBlock;
		#region Membres

		protected PropertyTable m_Properties = CreatePropertiesTable();
		#endregion

		#region Constructeurs

		public GridConditions()
		{
		}
		#endregion

		#region Properties
		public virtual string DirectoryName
		{
			set
			{
				myDirectoryName = value;
			}
			get
			{
				return myDirectoryName;
			}
		}
		public virtual string LanguageString
		{
			set
			{
				myLanguageString = value;
			}
			get
			{
				return myLanguageString;
			}
		}
		public virtual string Description
		{
			set
			{
				myDescription = value;
			}
			get
			{
				return myDescription;
			}
		}
		public virtual string TargetLanguage
		{
			set
			{
				myTargetLanguage = value;
			}
			get
			{
				return myTargetLanguage;
			}
		}

		public virtual PropertyTable PropertiesObject
		{
			set
			{
				m_Properties = value;
			}
			get
			{
				return m_Properties;
			}
		}
		#endregion

		#region Proprietes
		
		/// <summary>
		/// Its Model selects the settings that are read at the start of RenderCode.
		/// </summary>
		[Description("")]
		public virtual PXWorkWithInstance Instance
		{
			set
			{
				m_Properties["Instance"] = value;
			}
			get
			{
				return (PXWorkWithInstance) m_Properties["Instance"];
			}
		}
		
		[Description("")]
		public virtual UGridElement GridElement
		{
			set
			{
				m_Properties["GridElement"] = value;
			}
			get
			{
				return (UGridElement) m_Properties["GridElement"];
			}
		}
		
		[Description("")]
		public virtual XmlNode GridNode
		{
			set
			{
				m_Properties["GridNode"] = value;
			}
			get
			{
				return (XmlNode) m_Properties["GridNode"];
			}
		}
		#endregion
		
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}

		
		private void CompileAttributesLink()
		{
			m_AttributesLink = new AttributesLink();
		}

		
		private void CompileSecurityBlock()
		{
			m_SecurityBlock = new SecurityBlock();
		}

		
		private void CompileReferenceBlock()
		{
			m_ReferenceBlock = new ReferenceBlock();
		}

		
		private void CompileRecentLinkBlock()
		{
			m_RecentLinkBlock = new RecentLinkBlock();
		}

		
		private void CompilePrepareTransactionBlock()
		{
			m_PrepareTransactionBlock = new PrepareTransactionBlock();
		}

		/// <summary>
		/// The output is an XML part element with the generated source inside a CDATA section, so
		/// every write between the opening and closing text lands in that section.
		/// </summary>
		public virtual void RenderCode(System.IO.TextWriter writer)
		{
			///<Part type="Conditions">
			Write(writer,@"<Part type=""");
		Write(writer,PartType.Conditions);
		Write(writer,@""">
	<Source><![CDATA[
");
		
// Both static configuration types are loaded from the same settings document on every render,
// before the grid parameters are built.
PXWorkWithSettings iSettings = PXWorkWithSettings.Get( this.Instance.Model );
GlobalWorkWithConfig.FromXml( iSettings.ToXmlDocument() );
GlobalConfigGeneral.FromXml( iSettings.ToXmlDocument() );

// Combines the wrapper, grid element and XML node into one object whose helper, parameter list and
// main node drive the rest of the output.
DktGridParameters iGrid = new DktGridParameters( Instance , GridElement , GridNode );

// Object-level conditions are always written, whether or not the transaction is used as a business
// component.
Write(writer,iGrid.TemplateHelper.GetObjectConditions());
		Write(writer,@"
");
// When TrnAsBC is set, only the object conditions above are emitted, and the source skips the
// parameter where-clause and filter conditions.
if( !iGrid.TrnAsBC )
{
   // An empty string means there is no parameter condition, and then no lone ";" line is written.
   string AuxWhere = iGrid.ParameterList.WhereCondition();
   if( AuxWhere != String.Empty )
   {
Write(writer,AuxWhere);
		Write(writer,@";
");
   }
   // Each filter condition node must carry a value attribute, written verbatim with a ";"
   // terminator; for example, "CustomerId > 0" becomes "CustomerId > 0;". If the attribute is
   // missing, the indexer returns null and .Value throws.
   foreach( XmlNode node in iGrid.MainNode.SelectNodes("filter/conditions/condition") )
   {
Write(writer,node.Attributes["value"].Value);
		Write(writer,@";
");
   }
}
		Write(writer,@"]]>
	</Source>
</Part>
");
		}

		#region Dispose logic
		public virtual void DisposeDomain()
		{
		}
		#endregion
		#region Fonctions Statiques
		
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable pt = new PropertyTable();
			PropertySpec ps;
			ps = new PropertySpec("Instance", typeof(PXWorkWithInstance), "","");
			pt.Properties.Add(ps);
			ps = new PropertySpec("GridElement", typeof(UGridElement), "","");
			pt.Properties.Add(ps);
			ps = new PropertySpec("GridNode", typeof(XmlNode), "","");
			pt.Properties.Add(ps);
			return pt;
		}

		#endregion
		
		#region Variables Statiques
		
		private static string myDirectoryName = @"P:\Patterns\PatternVendor\5.0\for XEv2\DktCompiler\PXWorkWith\";
		public static string myLanguageString = @"C#";
		public static string myDescription = @"Selection and Grid Tab Variables";
		public static string myTargetLanguage = @"GX";
		#endregion
	}

	/// <summary>
	/// Emits link assignments for the nodes found under Node by XPath, preceded by a header comment
	/// when at least one line is produced.
	/// </summary>
	[Serializable()]
	public class AttributesLink : Template, ITemplateInterface, ITemplateInfoInterface
	{
		#region Membres

		protected PropertyTable m_Properties = CreatePropertiesTable();
		#endregion

		#region Constructeurs

		public AttributesLink()
		{
		}
		#endregion

		#region Properties
		public virtual string DirectoryName
		{
			set
			{
				myDirectoryName = value;
			}
			get
			{
				return myDirectoryName;
			}
		}
		public virtual string LanguageString
		{
			set
			{
				myLanguageString = value;
			}
			get
			{
				return myLanguageString;
			}
		}
		public virtual string Description
		{
			set
			{
				myDescription = value;
			}
			get
			{
				return myDescription;
			}
		}
		public virtual string TargetLanguage
		{
			set
			{
				myTargetLanguage = value;
			}
			get
			{
				return myTargetLanguage;
			}
		}

		public virtual PropertyTable PropertiesObject
		{
			set
			{
				m_Properties = value;
			}
			get
			{
				return m_Properties;
			}
		}
		#endregion

		#region Proprietes
		
		[Description("")]
		public virtual XmlNode Node
		{
			set
			{
				m_Properties["Node"] = value;
			}
			get
			{
				return (XmlNode) m_Properties["Node"];
			}
		}
		
		[Description("")]
		public virtual string XPath
		{
			set
			{
				m_Properties["XPath"] = value;
			}
			get
			{
				return (string) m_Properties["XPath"];
			}
		}
		
		[Description("")]
		public virtual string ViewLink
		{
			set
			{
				m_Properties["ViewLink"] = value;
			}
			get
			{
				return (string) m_Properties["ViewLink"];
			}
		}
		
		[Description("")]
		public virtual string DescriptionAttribute
		{
			set
			{
				m_Properties["DescriptionAttribute"] = value;
			}
			get
			{
				return (string) m_Properties["DescriptionAttribute"];
			}
		}
		
		[Description("")]
		public virtual int Indentation
		{
			set
			{
				m_Properties["Indentation"] = value;
			}
			get
			{
				return (int) m_Properties["Indentation"];
			}
		}
		
		[Description("")]
		public virtual KBModel KBModel
		{
			set
			{
				m_Properties["KBModel"] = value;
			}
			get
			{
				return (KBModel) m_Properties["KBModel"];
			}
		}
		
		[Description("")]
		public virtual bool ClickEvent
		{
			set
			{
				m_Properties["ClickEvent"] = value;
			}
			get
			{
				return (bool) m_Properties["ClickEvent"];
			}
		}
		
		[Description("")]
		public virtual bool TrnAsBC
		{
			set
			{
				m_Properties["TrnAsBC"] = value;
			}
			get
			{
				return (bool) m_Properties["TrnAsBC"];
			}
		}
		#endregion
		
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}

		public virtual void RenderCode(System.IO.TextWriter writer)
		{
			
		// Shared by both branches, so the header appears once before the first generated line and
		// not at all if no node yields code.
		Boolean AddComment = true;

foreach( XmlNode node in Node.SelectNodes(XPath) )
{
   // The description node uses the explicit ViewLink only when ViewLink is non-empty, with names
   // compared case-insensitively. With an empty ViewLink it falls through to the visible check
   // like any other node. If this branch is taken but the checks below fail, the node writes
   // nothing.
   if( ViewLink != "" && Global.NodeName(node).ToLower() == DescriptionAttribute.ToLower() )
   {
      Boolean IsOK = true;
      
      // Names starting with "&" are variables, so only attribute names are looked up in the model;
      // an attribute the model does not have leaves IsOK true.
      if( !DescriptionAttribute.StartsWith("&") )
      {
         Attribute attr = Attribute.Get(KBModel, DescriptionAttribute);
         
         if (attr != null)
         {
            RuntimeControlType ct = attr.GetPropertyValue<RuntimeControlType>("ControlType");
            // The attribute's ControlType and, below, the node's own control type must both be
            // something other than None or Label.
            IsOK = ct != RuntimeControlType.None && ct != RuntimeControlType.Label;
         }
      }
      
      ControlInfo ci = new ControlInfo(node);
      
      if (IsOK && ci != null)
         IsOK = ci.ControlType != ControlType.None && ci.ControlType != ControlType.Label;
      
      if( IsOK )
      {
         if( AddComment )
         {
Write(writer,@"
");
Write(writer,TextFunctions.Indent("// Generate Links to other Pages.", Indentation));
Write(writer,@"
");
            AddComment = false;
         }
         
         // With TrnAsBC the link goes on the grid variable: "CustomerName" becomes
         // "&CustomerNameGrid", stored back through the property setter.
         if( TrnAsBC )
            DescriptionAttribute = "&"+ DescriptionAttribute +"Grid";

// For example, DescriptionAttribute "CustomerName" with ViewLink "ViewCustomer" gives
// "CustomerName.Link = Link(ViewCustomer)", indented by Indentation.
Write(writer,TextFunctions.Indent(DescriptionAttribute + ".Link = Link(" + ViewLink + ")", Indentation));
Write(writer,@"
");
      }
   }
   else if( Global.AttributeValue(node, "visible").ToLower() == "true" )
   {
      String Codigo = "";
      if( ClickEvent )
         Codigo = Global.ClickInAttri(node, TrnAsBC, KBModel);
      else
         Codigo = Global.LinkInAttri(node, TrnAsBC, KBModel);
      if( Codigo != "" )
      {
         if( AddComment )
         {
Write(writer,@"
");
Write(writer,TextFunctions.Indent("// Generate Links to other Pages.", Indentation));
Write(writer,@"
");
            AddComment = false;
         }
Write(writer,TextFunctions.Indent(Codigo, Indentation));
Write(writer,@"
");
      }
   }
}

		}

		#region Dispose logic
		public virtual void DisposeDomain()
		{
		}
		#endregion
		#region Fonctions Statiques
		
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable pt = new PropertyTable();
			PropertySpec ps;
			ps = new PropertySpec("Node", typeof(XmlNode), "","");
			pt.Properties.Add(ps);
			ps = new PropertySpec("XPath", typeof(string), "","");
			pt.Properties.Add(ps);
			ps = new PropertySpec("ViewLink", typeof(string), "","");
			pt.Properties.Add(ps);
			ps = new PropertySpec("DescriptionAttribute", typeof(string), "","");
			pt.Properties.Add(ps);
			ps = new PropertySpec("Indentation", typeof(int), "","");
			pt.Properties.Add(ps);
			// Indentation is the only property given a default, 0, so output is unindented when
			// callers never set it. The bool properties get no default and are read during
			// RenderCode.
			pt["Indentation"] = 0;
			ps = new PropertySpec("KBModel", typeof(KBModel), "","");
			pt.Properties.Add(ps);
			ps = new PropertySpec("ClickEvent", typeof(bool), "","");
			pt.Properties.Add(ps);
			ps = new PropertySpec("TrnAsBC", typeof(bool), "","");
			pt.Properties.Add(ps);
			return pt;
		}

		#endregion
		
		#region Variables Statiques
		
		private static string myDirectoryName = @"P:\Patterns\PatternVendor\5.0\for XEv2\DktCompiler\PXWorkWith\";
		public static string myLanguageString = @"C#";
		public static string myDescription = @"Template for Links on Attributes";
		public static string myTargetLanguage = @"GX";
		#endregion
	}

	/// <summary>
	/// Emits context-variable loading and, for object types that need it, an authorization check
	/// with a not-authorized call.
	/// </summary>
	[Serializable()]
	public class SecurityBlock : Template, ITemplateInterface, ITemplateInfoInterface
	{
		#region Membres

		protected PropertyTable m_Properties = CreatePropertiesTable();
		#endregion

		#region Constructeurs

		public SecurityBlock()
		{
		}
		#endregion

		#region Properties
		public virtual string DirectoryName
		{
			set
			{
				myDirectoryName = value;
			}
			get
			{
				return myDirectoryName;
			}
		}
		public virtual string LanguageString
		{
			set
			{
				myLanguageString = value;
			}
			get
			{
				return myLanguageString;
			}
		}
		public virtual string Description
		{
			set
			{
				myDescription = value;
			}
			get
			{
				return myDescription;
			}
		}
		public virtual string TargetLanguage
		{
			set
			{
				myTargetLanguage = value;
			}
			get
			{
				return myTargetLanguage;
			}
		}

		public virtual PropertyTable PropertiesObject
		{
			set
			{
				m_Properties = value;
			}
			get
			{
				return m_Properties;
			}
		}
		#endregion

		#region Proprietes
		
		[Description("")]
		public virtual Global.ObjType ObjType
		{
			set
			{
				m_Properties["ObjType"] = value;
			}
			get
			{
				return (Global.ObjType) m_Properties["ObjType"];
			}
		}
		#endregion
		
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}

		public virtual void RenderCode(System.IO.TextWriter writer)
		{
			Boolean FirstContext = true;
// Each context variable node supplies LoadProcedure and Name children. LoadProcedure "LoadContext"
// with Name "&Context" yields a tab and "LoadContext.Call(&Context)". The header is written once;
// with no context variables, nothing is written here.
foreach( XmlNode node in GlobalConfigGeneral.Config.ContextVariables() )
{
   if( FirstContext )
   {
Write(writer,@"
	");
Write(writer,@"// Context Variables Initialization.
");
      FirstContext = false;
   }
Write(writer,@"	");

Write(writer,node.SelectSingleNode("LoadProcedure").InnerText);

Write(writer,@".Call(");
Write(writer,node.SelectSingleNode("Name").InnerText);
Write(writer,@")
");
}
// The generated check refers to &Pgmname and &IsAuthorized, so the target object must define both.
if( Global.NeedSecurityOnStart( ObjType ) )
{
		Write(writer,@"
	");
Write(writer,@"// Security Control.
");
   string Parametros = Global.SecurityParameters();
   // Any security parameters go between &Pgmname and &IsAuthorized; an empty string selects the
   // two-argument call.
   if( Parametros != "" )
   {
Write(writer,@"	");
Write(writer,Global.SecurityPgmName("Check"));
Write(writer,@".Call(&Pgmname, ");
Write(writer,Parametros);
Write(writer,@", &IsAuthorized)
");
   }
   else
   {
Write(writer,@"	");
Write(writer,Global.SecurityPgmName("Check"));
Write(writer,@".Call(&Pgmname, &IsAuthorized)
");
   }
// A false result calls the not-authorized program with the program name; otherwise the object
// continues.
Write(writer,@"	");
Write(writer,@"If &IsAuthorized = Boolean.False
		");
Write(writer,Global.SecurityPgmName("NotAuthorized"));
Write(writer,@".Call(&Pgmname)
	Endif
");
}
		}

		#region Dispose logic
		public virtual void DisposeDomain()
		{
		}
		#endregion
		#region Fonctions Statiques
		
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable pt = new PropertyTable();
			PropertySpec ps;
			ps = new PropertySpec("ObjType", typeof(PuntoExe.Patterns.PXTools.Helper.Global.ObjType), "","");
			pt.Properties.Add(ps);
			return pt;
		}

		#endregion
		
		#region Variables Statiques
		
		private static string myDirectoryName = @"P:\Patterns\PatternVendor\5.0\for XEv2\DktCompiler\PXWorkWith\";
		public static string myLanguageString = @"C#";
		public static string myDescription = @"Security Block for Objects";
		public static string myTargetLanguage = @"GX";
		#endregion
	}

	/// <summary>
	/// Writes an optional comment block naming the pattern instance and the generation time.
	/// </summary>
	[Serializable()]
	public class ReferenceBlock : Template, ITemplateInterface, ITemplateInfoInterface
	{
		#region Membres

		protected PropertyTable m_Properties = CreatePropertiesTable();
		#endregion

		#region Constructeurs

		public ReferenceBlock()
		{
		}
		#endregion

		#region Properties
		public virtual string DirectoryName
		{
			set
			{
				myDirectoryName = value;
			}
			get
			{
				return myDirectoryName;
			}
		}
		public virtual string LanguageString
		{
			set
			{
				myLanguageString = value;
			}
			get
			{
				return myLanguageString;
			}
		}
		public virtual string Description
		{
			set
			{
				myDescription = value;
			}
			get
			{
				return myDescription;
			}
		}
		public virtual string TargetLanguage
		{
			set
			{
				myTargetLanguage = value;
			}
			get
			{
				return myTargetLanguage;
			}
		}

		public virtual PropertyTable PropertiesObject
		{
			set
			{
				m_Properties = value;
			}
			get
			{
				return m_Properties;
			}
		}
		#endregion

		#region Proprietes
		
		[Description("")]
		public virtual PatternInstance PatternInstance
		{
			set
			{
				m_Properties["PatternInstance"] = value;
			}
			get
			{
				return (PatternInstance) m_Properties["PatternInstance"];
			}
		}
		#endregion
		
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}

		public virtual void RenderCode(System.IO.TextWriter writer)
		{
			
		// Controlled by the GenerateInstanceReference template setting, compared
		// case-insensitively with "true"; any other value writes nothing.
		if( GlobalConfigGeneral.Config.Template("GenerateInstanceReference").ToLower() == "true" )
{
   // Current local time formatted with the current culture, so the text differs between runs and
   // machines.
   string dataHora = DateTime.Now.ToString();
   // A null PatternInstance yields an empty instance name rather than an exception.
   string patternInstance = this.PatternInstance != null ? PatternInstance.Name : "";
Write(writer,@"	");
Write(writer,@"/*
		Instance....: ");
Write(writer,patternInstance);
Write(writer,@"
		");
Write(writer,@"Generated on: ");
Write(writer,dataHora);
Write(writer,@"
		");
Write(writer,@"Pattern.....: PX Work With
		By..........: PXTools (Pattern Vendor)
		Reference...: www.pattern-vendor.example
	*/
");
}
		}

		#region Dispose logic
		public virtual void DisposeDomain()
		{
		}
		#endregion
		#region Fonctions Statiques
		
		private static PropertyTable CreatePropertiesTable()
		{
			PropertyTable pt = new PropertyTable();
			PropertySpec ps;
			ps = new PropertySpec("PatternInstance", typeof(PatternInstance), "","");
			pt.Properties.Add(ps);
			return pt;
		}

		#endregion
		
		#region Variables Statiques
		
		private static string myDirectoryName = @"P:\Patterns\PatternVendor\5.0\for XEv2\DktCompiler\PXWorkWith\";
		public static string myLanguageString = @"C#";
		public static string myDescription = @"Security Block for Objects";
		public static string myTargetLanguage = @"GX";
		#endregion
	}
}
