// Stand-in for Unity's UnityEngine.UI InputField: text (every change raises onValueChanged), focus on selection, onEndEdit on leaving
// or on Return.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public partial class InputField : Selectable, ISubmitHandler
	{
		[Serializable]
		public partial class OnChangeEvent : UnityEvent<string>
		{
		}

		[Serializable]
		public partial class SubmitEvent : UnityEvent<string>
		{
		}

		protected string m_Text = "";
		bool m_AllowInput;
		int m_ActivatedFrame;

		// The label that shows the typed text, and the hint shown while the text is empty.
		public Text textComponent;
		public Graphic placeholder;

		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public SubmitEvent onEndEdit = new SubmitEvent();

		public string text
		{
			get { return m_Text; }
			set
			{
				value = value ?? "";
				if (m_Text == value)
				{
					return;
				}
				m_Text = value;
				UpdateLabel();
				onValueChanged.Invoke(m_Text);
			}
		}

		// True from activation (selecting the field, or ActivateInputField) until it is deactivated.
		public bool isFocused => m_AllowInput;

		public void ActivateInputField()
		{
			if (!IsActive() || !IsInteractable())
			{
				return;
			}
			if (!m_AllowInput)
			{
				m_ActivatedFrame = Time.frameCount;
			}
			m_AllowInput = true;
		}

		// A focused single-line field takes the keyboard from the frame after it was activated: Return ends the edit.
		void LateUpdate()
		{
			if (m_AllowInput && Time.frameCount > m_ActivatedFrame && Input.GetKeyDown(KeyCode.Return))
			{
				DeactivateInputField();
			}
		}

		// Ends editing: onEndEdit gets the text.
		public void DeactivateInputField()
		{
			if (!m_AllowInput)
			{
				return;
			}
			m_AllowInput = false;
			if (IsInteractable())
			{
				onEndEdit.Invoke(m_Text);
			}
		}

		void UpdateLabel()
		{
			if (textComponent != null)
			{
				textComponent.text = m_Text;
			}
			if (placeholder != null)
			{
				placeholder.enabled = string.IsNullOrEmpty(m_Text);
			}
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			UpdateLabel();
		}

		protected override void OnDisable()
		{
			DeactivateInputField();
			base.OnDisable();
		}

		public override void OnSelect(BaseEventData eventData)
		{
			base.OnSelect(eventData);
			ActivateInputField();
		}

		public override void OnDeselect(BaseEventData eventData)
		{
			DeactivateInputField();
			base.OnDeselect(eventData);
		}

		public virtual void OnSubmit(BaseEventData eventData)
		{
			if (!IsActive() || !IsInteractable())
			{
				return;
			}
			ActivateInputField();
		}
	}
}
