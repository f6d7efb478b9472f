using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace ObriRo
{
	/// <summary>
	/// Tooltip script. Used to generate simple tooltips for screen items
	/// like buttons and other UI elements.
	/// </summary>
	[AddComponentMenu("YounGen Tech/Scripts/UI/Tooltip")]
	public class Tooltip : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler {
		// The Tooltip canvas is used to display the Tooltip on the proper Camera.
		// It will need to be assigned based on the scenario.
		public Canvas tooltipCanvas;

		// Use the [Multiline] tag to create a large text box for tooltip text.
		// If not using the [Multiline] tag, use a string.
		[Multiline]
		public string info;
		
		// RectTransform is the "Transform" for canvas objects (like Tooltips).
		// This parameter stores the RectTransform of the tooltip box.
		public RectTransform tooltip;

		// This boolean keeps track of whether or not the mouse is over the object.
		private bool mouseOver = false;
		
		/// <summary>
		/// Start runs before the first frame, so the box stays hidden until the pointer first
		/// enters.
		/// </summary>
		private void Start () {
			// Make sure the tooltip is not visible when the scene starts.
			tooltip.gameObject.SetActive(false);
		}
		
		// This function checks if the Pointer entered the object.
		public void OnPointerEnter(PointerEventData data) {
			// The flag is set before the null check, so it follows the pointer even when no
			// tooltip box is assigned.
			mouseOver = true;
			
			// Only show the tooltip if there is a tooltip to show.
			if(tooltip)
				tooltip.gameObject.SetActive(true);
		}

		// This function checks if the Pointer exited the object.
		public void OnPointerExit(PointerEventData eventData) {
			// Cleared on every exit, matching the enter handler, whether or not a box exists to
			// hide.
			mouseOver = false;

			// Only hide the tooltip if there is a tooltip to hide.
			if (tooltip)
				tooltip.gameObject.SetActive (false);
		}
	}
}
