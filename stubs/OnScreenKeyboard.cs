// Stands in for the on-screen keyboard asset: keeps the focused input field, so that the host can type into it.
using UnityEngine;
using UnityEngine.UI;

public class OnScreenKeyboard : MonoBehaviour
{
	public InputField focus;

	public void SetActiveFocus(InputField field)
	{
		focus = field;
	}

	// appends to the focused field's text
	public void type(string text)
	{
		if (focus)
			focus.text += text;
	}
}
