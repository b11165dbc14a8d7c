// Stands in for the EasyMessageBox asset (XenStudio.UI): keeps every box shown, with its texts and actions,
// so that the host can show it, press a button or answer its two input fields.
using System;
using System.Collections.Generic;

namespace XenStudio.UI
{
	public enum Buttons { Button1, Button2 }
}

public class EasyMessageBox
{
	public string message, title, btn1Text, btn2Text, input1Caption, input2Caption;
	public string input1 = "", input2 = "";
	public Action btn1Action, btn2Action;
	public Action<string, string> inputAction;
	public XenStudio.UI.Buttons btnStyle;

	// open boxes, oldest first; the newest is on top and answered first
	public static List<EasyMessageBox> boxes = new List<EasyMessageBox>();
	public static EasyMessageBox current => boxes.Count > 0 ? boxes[boxes.Count - 1] : null;

	// positions that the calls only ever give null or false are kept as unnamed placeholders
	public static void Show(string message, string title = null, object p3 = null, object p4 = null, bool p5 = false, object p6 = null,
		string btn1Text = null, Action btn1Action = null, object p9 = null, string btn2Text = null, Action btn2Action = null,
		object p12 = null, object p13 = null, object p14 = null, object p15 = null, object p16 = null, bool p17 = false,
		string input1Caption = null, string input2Caption = null, Action<string, string> inputAction = null,
		XenStudio.UI.Buttons btnStyle = XenStudio.UI.Buttons.Button1)
	{
		boxes.Add(new EasyMessageBox { message = message, title = title, btn1Text = btn1Text, btn1Action = btn1Action,
			btn2Text = btn2Text, btn2Action = btn2Action, input1Caption = input1Caption, input2Caption = input2Caption,
			inputAction = inputAction, btnStyle = btnStyle });
	}

	// presses button n (1 or 2) of the top box: closes it, then button 1 hands the inputs on and runs its action
	public static bool press(int n)
	{
		EasyMessageBox b = current;
		if (b == null || (n != 1 && n != 2) || (n == 2 && b.btn2Text == null))
			return false;
		boxes.Remove(b);
		if (n == 1)
		{
			b.inputAction?.Invoke(b.input1, b.input2);
			b.btn1Action?.Invoke();
		}
		else
			b.btn2Action?.Invoke();
		return true;
	}

	// fills the two input fields of the top box and presses button 1
	public static bool answer(string a, string b)
	{
		if (current == null)
			return false;
		current.input1 = a;
		current.input2 = b;
		return press(1);
	}
}
