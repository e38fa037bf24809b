/*
 * Splits a comma-separated string into trimmed, non-empty items, and WhereCondition pairs each
 * non-variable item with its & variable. For "CustomerId, &Mode" it gives CustomerId =
 * &CustomerId, and several pairs are joined by and.
 */
using System;
using System.Collections.Generic;

namespace PuntoExe.Patterns.PXTools.Helper
{
	public class ParameterList
	{
		private readonly List<string> m_Items = new List<string>();

		public ParameterList(string list)
		{
			foreach (string item in list.Split(','))
			{
				if (item.Trim() != "")
					m_Items.Add(item.Trim());
			}
		}

		public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		public string this[int index]
		{
			get
			{
				return m_Items[index];
			}
		}

		public string WhereCondition()
		{
			List<string> conditions = new List<string>();
			foreach (string item in m_Items)
			{
				if (!Global.IsVariable(item))
					conditions.Add(item + " = &" + item);
			}
			return String.Join(" and ", conditions);
		}
	}
}
