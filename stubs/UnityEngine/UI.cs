// Stand-in for Unity's UI and events modules: Text, Image, RawImage, Button and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public virtual void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		float _fillAmount = 1;
		public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
	}

	public class RawImage : Graphic { }

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick;

		public Button() { onClick = new ButtonClickedEvent { owner = this }; }

		/// <summary>Does nothing while the button is not interactable.</summary>
		public class ButtonClickedEvent : UnityEvent
		{
			internal Button owner;
			/// <summary>
			/// Unlike Unity, whose onClick.Invoke calls listeners even on a non-interactable button
			/// and checks interactable only on a pointer press, this stub checks it inside Invoke.
			/// </summary>
			public override void Invoke()
			{
				if (owner.interactable)
					base.Invoke();
			}
		}
	}
}
