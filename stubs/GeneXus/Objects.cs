// Stand-in for the GeneXus SDK (a knowledge base's model and objects): not the real SDK, only the members the project calls.
using System.Collections.Generic;
using Artech.Architecture.Common.Objects;

namespace Artech.Architecture.Common.Objects
{
	public class KBModel
	{
		public List<KBObject> Objects { get; } = new List<KBObject>();

		public T Get<T>(string name) where T : KBObject
		{
			return (T)Objects.Find(o => o is T && o.Name == name);
		}
	}

	public class KBObject
	{
		private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

		public KBObject(KBModel model, string name)
		{
			Model = model;
			Name = name;
			model.Objects.Add(this);
		}

		public string Name { get; }

		public KBModel Model { get; }

		public T GetPropertyValue<T>(string name)
		{
			return m_Properties.TryGetValue(name, out object value) ? (T)value : default(T);
		}

		public void SetPropertyValue(string name, object value)
		{
			m_Properties[name] = value;
		}
	}

	public class KBObjectPart
	{
	}
}

namespace Artech.Genexus.Common.Objects
{
	public class Attribute : KBObject
	{
		public Attribute(KBModel model, string name) : base(model, name)
		{
		}

		public static Attribute Get(KBModel model, string name)
		{
			return model.Get<Attribute>(name);
		}
	}
}

namespace Artech.Genexus.Common.Parts
{
	public static class PartType
	{
		public const string Conditions = "Conditions";
	}
}

namespace Artech.Genexus.Common.Types
{
	public enum RuntimeControlType
	{
		Edit,
		Label,
		None
	}
}
