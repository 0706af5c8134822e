/*
 * Applies cursor focus and blur styling to a button's Image, and forwards clicks to a public click
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasCursorSupport : CursorSupport {

	public Button.ButtonClickedEvent OnClick;


	#region CursorSupport Override

	public override void Focus(GameObject buttonObject) {
		if (buttonObject != null) {

			// Styling is skipped on touch devices, so they never get a cursor highlight.
			if (CoreMediator.HasTouchSupport == false) {
				
				var buttonImage = buttonObject.transform.GetComponent<Image>();

				if (buttonImage != null) {

					// A set sprite takes precedence; the tint colour is used only when no focus
					// sprite is set.
					if (FocusSprite == null) {
						buttonImage.color = FocusColor;
					} else {
						buttonImage.sprite = FocusSprite;
					}
				}
			}
		}
	}

	public override void Blur(GameObject buttonObject) {
		if (buttonObject != null) {

			if (CoreMediator.HasTouchSupport == false) {
				
				var buttonImage = buttonObject.transform.GetComponent<Image>();

				if (buttonImage != null) {

					if (BlurSprite == null) {
						buttonImage.color = BlurColor;
					} else {
						buttonImage.sprite = BlurSprite;
					}
				}
			}
		}
	}

	public override void InvokeClick() {
		OnClick.Invoke();
	}

	#endregion

}
