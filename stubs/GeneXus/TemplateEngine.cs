// Stand-in for the GeneXus SDK (Artech.TemplateEngine): not the real SDK, only the members the templates call.
using System.IO;

namespace Artech.TemplateEngine
{
	public interface ITemplateInterface
	{
		Artech.Helper.PropertyTable PropertiesObject { get; }
		void RenderCode(TextWriter writer);
	}

	public interface ITemplateInfoInterface
	{
	}

	public interface IMainTemplateInterface
	{
	}

	public abstract class Template
	{
		protected bool m_NewLinePending;

		public TextWriter Response { get; set; }

		public int IndentLevel { get; set; }

		public void Write(TextWriter writer, string text)
		{
			writer.Write(text);
		}

		public void SetProperty(string name, object value)
		{
			((ITemplateInterface)this).PropertiesObject[name] = value;
		}

		public void Render(TextWriter writer, ref bool newLinePending)
		{
			Response = writer;
			m_NewLinePending = newLinePending;
			((ITemplateInterface)this).RenderCode(writer);
			newLinePending = m_NewLinePending;
		}
	}
}
