using System;
using System.Collections.Generic;

namespace ZenmeNia
{
	/// <summary>A value that tells onValueChanged when it is set to a different value.</summary>
	[Serializable]
	public class CocoDetectableValue<T>
	{
		T m_Value;

		public Action<T> onValueChanged;

		public CocoDetectableValue(T value)
		{
			m_Value = value;
		}

		public T Value
		{
			get { return m_Value; }
			set
			{
				if (EqualityComparer<T>.Default.Equals(m_Value, value))
					return;
				m_Value = value;
				if (onValueChanged != null)
					onValueChanged(value);
			}
		}
	}
}
