/*
 * A modal message with either an OK button or YES and NO buttons. Callers set the text, call show,
 * and subscribe to the static onClicked event. That event is shared by every popup instance, so a
 * listener keeps hearing clicks until it unsubscribes.
 */
using UnityEngine;

public class PopupScreen : MonoBehaviour {
	public enum PopupType { OK, CONFIRMATION };
	public enum Button { YES, NO, OK };
	
	public delegate void OnClicked(Button clickedBtn);
	public static event OnClicked onClicked;
	
	public SpriteText label;
	public GameObject btnOK;
	public GameObject btnYES;
	public GameObject btnNO;
	
	public void setText(string text) {
		label.Text = text;
	}
	
	public void show(PopupType type) {
		gameObject.active = true;
		btnOK.active = type == PopupType.OK;
		btnYES.active = type == PopupType.CONFIRMATION;
		btnNO.active = type == PopupType.CONFIRMATION;
	}
	
	// Each button hides the popup first, so that a popup which a handler shows stays up.
	public void clickYES() {
		click(Button.YES);
	}
	
	public void clickNO() {
		click(Button.NO);
	}
	
	public void clickOK() {
		click(Button.OK);
	}
	
	void click(Button clickedBtn) {
		gameObject.active = false;
		if(onClicked != null)
		{
			onClicked(clickedBtn);
		}
	}
}
