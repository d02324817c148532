// Stand-in for Unity's UnityEngine.UI Scrollbar: value 0..1 (snapped to numberOfSteps), size, and onValueChanged on each change.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public partial class Scrollbar : Selectable
	{
		[Serializable]
		public partial class ScrollEvent : UnityEvent<float>
		{
		}

		float m_Value;
		float m_Size = 0.2f;
		int m_NumberOfSteps;

		public ScrollEvent onValueChanged = new ScrollEvent();

		public float value
		{
			get
			{
				float val = m_Value;
				if (m_NumberOfSteps > 1)
				{
					val = MathF.Round(val * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
				}
				return val;
			}
			set { Set(value, true); }
		}

		public float size
		{
			get { return m_Size; }
			set { m_Size = Math.Clamp(value, 0f, 1f); }
		}

		public int numberOfSteps
		{
			get { return m_NumberOfSteps; }
			set { m_NumberOfSteps = value; Set(m_Value, true); }
		}

		// Sets the value without raising onValueChanged (ScrollRect uses it to follow its content).
		internal void SetValueWithoutNotify(float input)
		{
			Set(input, false);
		}

		void Set(float input, bool sendCallback)
		{
			float currentValue = value;
			m_Value = Math.Clamp(input, 0f, 1f);
			if (currentValue == value)
			{
				return;
			}
			if (sendCallback)
			{
				onValueChanged.Invoke(value);
			}
		}
	}
}
