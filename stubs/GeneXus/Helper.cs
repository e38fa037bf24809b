// Stand-in for the GeneXus SDK (Artech.Helper): not the real SDK, only the members the templates call.
using System;
using System.Collections.Generic;

namespace Artech.Helper
{
	public class PropertySpec
	{
		public PropertySpec(string name, Type type, string category, string description)
		{
		}
	}

	public class PropertyBag
	{
		public List<PropertySpec> Properties { get; } = new List<PropertySpec>();
	}

	public class PropertyTable : PropertyBag
	{
		private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public object this[string name]
		{
			get
			{
				return m_Values.TryGetValue(name, out object value) ? value : null;
			}
			set
			{
				m_Values[name] = value;
			}
		}
	}
}
