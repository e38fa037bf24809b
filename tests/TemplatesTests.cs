/*
 * xUnit tests that build small models and XML documents, render each template by name through
 * TemplatesClassesFactory and compare the generated code text. Render takes its properties as
 * name, value pairs. GlobalConfigGeneral.Config is static state shared by all tests, so a test
 * that does not load settings sees whatever an earlier test left.
 */
using System;
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Types;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;
using PuntoExe.Patterns.PXTools.Helper;
using Xunit;
using Attribute = Artech.Genexus.Common.Objects.Attribute;

namespace PXWorkWith.Tests
{
	// One class: GlobalConfigGeneral.Config is static, so these tests run one after another.
	public class TemplatesTests
	{
		/// <summary>
		/// &amp;amp; parses to &amp;, so the security parameter is &amp;UserId. The enabled
		/// attribute holds the only true in the string.
		/// </summary>
		private const string Security = "<Security enabled=\"true\"><Check>PSecurityCheck</Check><NotAuthorized>HNotAuthorized</NotAuthorized><Parameters>&amp;UserId</Parameters></Security>";

		private static XmlDocument Document(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return document;
		}

		/// <summary>
		/// Every settings document has the &amp;UserContext context variable loaded by
		/// PLoadUserContext, so each SecurityBlock output starts with that call.
		/// </summary>
		private static XmlDocument Settings(string general)
		{
			return Document("<Settings><General><ContextVariables><ContextVariable><Name>&amp;UserContext</Name><LoadProcedure>PLoadUserContext</LoadProcedure></ContextVariable></ContextVariables>"
				+ general + "</General><WorkWith/></Settings>");
		}

		private static string Render(string name, params object[] properties)
		{
			Template template = TemplatesClassesFactory.GetTemplateInstance(name);
			// properties[i] is a name and properties[i + 1] is its value, so an odd count throws
			// IndexOutOfRangeException.
			for (int i = 0; i < properties.Length; i += 2)
				template.SetProperty((string)properties[i], properties[i + 1]);
			StringWriter writer = new StringWriter();
			bool newLinePending = false;
			template.Render(writer, ref newLinePending);
			return writer.ToString();
		}

		[Fact]
		public void FactoryGivesEachTemplateByName()
		{
			foreach (string name in new[] { "TabGridConditions", "GridConditions", "AttributesLink", "SecurityBlock", "ReferenceBlock", "RecentLinkBlock", "PrepareTransactionBlock" })
				Assert.Equal(name, TemplatesClassesFactory.GetTemplateInstance(name).GetType().Name);
			// An unknown name gives null, not an exception.
			Assert.Null(TemplatesClassesFactory.GetTemplateInstance("Selection"));
		}

		/// <summary>
		/// The parameters are CustomerId and &amp;Mode. Without trnAsBC the source adds CustomerId
		/// = &amp;CustomerId (the variable is skipped) and the filter condition; with trnAsBC only
		/// the grid's own conditions remain.
		/// </summary>
		[Theory]
		[InlineData("false", "<![CDATA[\nOrderStatus <> 'C';\nCustomerId = &CustomerId;\nOrderDate >= &FromDate;\n]]>")]
		[InlineData("true", "<![CDATA[\nOrderStatus <> 'C';\n]]>")]
		public void TabGridConditionsRendersTheGridConditionsPart(string trnAsBC, string source)
		{
			KBModel model = new KBModel();
			new PatternSettings(model, "PXWorkWith", Settings(Security));
			// Because of XML escaping, &lt;&gt; reads as <> and &amp;Mode reads as &Mode.
			PatternInstance instance = new PatternInstance(model, "Customer", Document("<instance name=\"Customer\"><level name=\"Customer\"><view name=\"HViewCustomer\"><tab name=\"Orders\">"
				+ "<grid name=\"Orders\" parameters=\"CustomerId, &amp;Mode\" trnAsBC=\"" + trnAsBC + "\" conditions=\"OrderStatus &lt;&gt; 'C';\">"
				+ "<filter><conditions><condition value=\"OrderDate &gt;= &amp;FromDate\"/></conditions></filter></grid></tab></view></level></instance>"));

			string code = Render("TabGridConditions", "Instance", instance, "Element", new PatternInstanceElement("/instance/level/view/tab/grid"));

			Assert.Contains("<Part type=\"Conditions\">\n\t<Source>" + source + "\n\t</Source>\n</Part>", code);
		}

		private static string RenderLinks(KBModel model, string customerNameControl, bool clickEvent, bool trnAsBC)
		{
			// OrderId has no link and OrderDate has its own. CustomerName is the
			// DescriptionAttribute, and its controlType comes from the argument.
			XmlNode grid = Document("<grid><attribute name=\"OrderId\" visible=\"true\"/><attribute name=\"OrderDate\" visible=\"true\" link=\"HViewOrder, OrderId\"/>"
				+ "<attribute name=\"CustomerName\" visible=\"true\" controlType=\"" + customerNameControl + "\"/></grid>").DocumentElement;
			return Render("AttributesLink", "Node", grid, "XPath", "attribute", "ViewLink", "HViewCustomer, CustomerId", "DescriptionAttribute", "CustomerName",
				"Indentation", 1, "KBModel", model, "ClickEvent", clickEvent, "TrnAsBC", trnAsBC);
		}

		[Fact]
		public void AttributesLinkWritesTheLinkLines()
		{
			// OrderId is skipped. CustomerName has no link attribute but, as the description,
			// links to ViewLink, and each line carries one tab from Indentation.
			Assert.Equal("\n\t// Generate Links to other Pages.\n\tOrderDate.Link = Link(HViewOrder, OrderId)\n\tCustomerName.Link = Link(HViewCustomer, CustomerId)\n",
				RenderLinks(new KBModel(), "", false, false));
		}

		[Fact]
		public void AttributesLinkSkipsTheDescriptionShownAsLabelOrNone()
		{
			KBModel model = new KBModel();
			// A model attribute whose ControlType property is Label drops the description link. A
			// grid controlType of none, parsed case-insensitively, does the same.
			new Attribute(model, "CustomerName").SetPropertyValue("ControlType", RuntimeControlType.Label);
			Assert.DoesNotContain("CustomerName", RenderLinks(model, "", false, false));
			Assert.DoesNotContain("CustomerName", RenderLinks(new KBModel(), "none", false, false));
		}

		[Fact]
		public void AttributesLinkWritesClickEventsAndGridVariablesForTrnAsBC()
		{
			// ClickEvent turns a link into a Click event whose CRLF lines each get one more tab,
			// and trnAsBC makes the names take the &…Grid form. The description link stays an
			// assignment.
			Assert.Equal("\n\t// Generate Links to other Pages.\n\tEvent &OrderDateGrid.Click\r\n\t\tLink(HViewOrder, OrderId)\r\n\tEndEvent\n\t&CustomerNameGrid.Link = Link(HViewCustomer, CustomerId)\n",
				RenderLinks(new KBModel(), "Edit", true, true));
		}

		[Fact]
		public void SecurityBlockLoadsContextAndChecksSecurity()
		{
			GlobalConfigGeneral.FromXml(Settings(Security));
			// With security on, a Web object passes &Pgmname, the configured parameters and
			// &IsAuthorized to the check program, and calls the NotAuthorized program when the
			// result is False.
			Assert.Equal("\n\t// Context Variables Initialization.\n\tPLoadUserContext.Call(&UserContext)\n\n\t// Security Control.\n\tPSecurityCheck.Call(&Pgmname, &UserId, &IsAuthorized)\n"
				+ "\tIf &IsAuthorized = Boolean.False\n\t\tHNotAuthorized.Call(&Pgmname)\n\tEndif\n", Render("SecurityBlock", "ObjType", Global.ObjType.Web));
		}

		[Fact]
		public void SecurityBlockChecksOnlyWhenEnabledAndNotAProcedure()
		{
			string contextOnly = "\n\t// Context Variables Initialization.\n\tPLoadUserContext.Call(&UserContext)\n";
			// A procedure gets no check whatever the security setting.
			Assert.Equal(contextOnly, Render("SecurityBlock", "ObjType", Global.ObjType.Procedure));
			// Only the enabled attribute changes, so security is off.
			GlobalConfigGeneral.FromXml(Settings(Security.Replace("true", "false")));
			Assert.Equal(contextOnly, Render("SecurityBlock", "ObjType", Global.ObjType.Web));
			// With no Parameters node, the check call lists only &Pgmname and &IsAuthorized.
			GlobalConfigGeneral.FromXml(Settings("<Security enabled=\"true\"><Check>PSecurityCheck</Check><NotAuthorized>HNotAuthorized</NotAuthorized></Security>"));
			Assert.Contains("\tPSecurityCheck.Call(&Pgmname, &IsAuthorized)\n", Render("SecurityBlock", "ObjType", Global.ObjType.Web));
		}

		[Fact]
		public void ReferenceBlockNamesTheInstanceOnlyWhenAsked()
		{
			PatternInstance instance = new PatternInstance(new KBModel(), "Customer", Document("<instance name=\"Customer\"/>"));
			GlobalConfigGeneral.FromXml(Settings("<Templates><GenerateInstanceReference>true</GenerateInstanceReference></Templates>"));
			// The instance header appears only when GenerateInstanceReference is true under
			// Templates. Text after Generated on is not compared.
			Assert.Contains("\t/*\n\t\tInstance....: Customer\n\t\tGenerated on: ", Render("ReferenceBlock", "PatternInstance", instance));
			GlobalConfigGeneral.FromXml(Settings(""));
			Assert.Equal("", Render("ReferenceBlock", "PatternInstance", instance));
		}

		private const string BackLinkView = "<view backLink=\"Enabled\" backLinkReset=\"true\" backLinkView=\"true\"/>";

		[Fact]
		public void RecentLinkBlockEnablesAndResetsTheBackLink()
		{
			// For a Web object both flags go as 'S', lines end in CRLF and the reset call is
			// unconditional.
			Assert.Equal("\t// Enable or Disable BackLink History include to MasterPage.\r\n\tcall(PPEXE_AcHis06 ,!'S' )\r\n\t// Enable or Disable BackLink View to MasterPage.\r\n\tcall(PPEXE_AcHis05 ,!'S' )\r\n"
				+ "\t// Reset BackLink.\r\n\tcall(PPEXE_AcHis04 ,&PgmName ,&Self)\r\n", Render("RecentLinkBlock", "Node", Document(BackLinkView).DocumentElement, "ObjType", Global.ObjType.Web));
		}

		[Fact]
		public void RecentLinkBlockGuardsTheResetOfATransaction()
		{
			string code = Render("RecentLinkBlock", "Node", Document(BackLinkView).DocumentElement, "ObjType", Global.ObjType.Transaction);
			Assert.Contains("call(PPEXE_AcHis06 ,!'N' )", code);
			// A transaction passes 'N' and guards the reset with a null check on &Self.
			Assert.EndsWith("\t// Reset BackLink.\r\n\tIf .NOT. null(&Self)\r\n\t\tcall(PPEXE_AcHis04 ,&PgmName ,&Self)\r\n\tEndIf\r\n", code);
		}

		private static string RenderPrepareTransaction(bool callerIsRecord, string parameters)
		{
			return Render("PrepareTransactionBlock", "Transaction", Document("<transaction name=\"Customer\"/>").DocumentElement,
				"CallerIsRecord", callerIsRecord, "ParameterList", new ParameterList(parameters));
		}

		[Fact]
		public void PrepareTransactionBlockSavesTheTransactionContext()
		{
			// CallerOnDelete is True for a caller that is not a record, and only CustomerId, not
			// &Mode, becomes a TrnContextAtt entry.
			Assert.Equal("    &TrnContext                 = new TransactionContext()\r\n    &TrnContext.CallerObject    = &Pgmname\r\n    &TrnContext.CallerOnDelete  = True\r\n"
				+ "    &TrnContext.CallerURL       = PLinkTo.Udp(&HTTPRequest)\r\n    &TrnContext.TransactionName = !\"Customer\"\r\n\r\n"
				+ "    &TrnContextAtt                = new TransactionContext.Attribute()\r\n    &TrnContextAtt.AttributeName  = !\"CustomerId\"\r\n"
				+ "    &TrnContextAtt.AttributeValue = &CustomerId.ToString()\r\n    &TrnContext.Attributes.Add(&TrnContextAtt)\r\n\r\n"
				+ "    &Session.Set(!\"TrnContext\", &TrnContext.ToXml())\r\n", RenderPrepareTransaction(false, "CustomerId, &Mode"));
		}

		[Fact]
		public void PrepareTransactionBlockFromARecordSkipsVariables()
		{
			string code = RenderPrepareTransaction(true, "&Mode");
			// A record caller sets CallerOnDelete to False, and a list holding only a variable
			// adds no attribute entries.
			Assert.Contains("CallerOnDelete  = False\r\n", code);
			Assert.DoesNotContain("&TrnContextAtt", code);
		}
	}
}
