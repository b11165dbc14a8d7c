// Stands in for the colour picker asset (SixThreeZero.UI): keeps the open picker and its callbacks, so that
// the host can preview, confirm or cancel a colour.
using System;
using UnityEngine;

namespace SixThreeZero.UI
{
	public class UI_ColorPicker
	{
		public static bool isopen;
		public static Color32 colour;
		static Action<Color32> changed, change;
		static Action cancelled;

		// onChanged: the colour is confirmed; onChange: live preview; onCancel: closed without a choice
		public static void Display(Color32 initialColor, bool p2, bool p3, Action<Color32> onChanged, Action<Color32> onChange, Action onCancel)
		{
			colour = initialColor;
			changed = onChanged;
			change = onChange;
			cancelled = onCancel;
			isopen = true;
		}

		public static bool preview(Color32 c)
		{
			if (!isopen)
				return false;
			colour = c;
			change?.Invoke(c);
			return true;
		}

		public static bool confirm(Color32 c)
		{
			if (!isopen)
				return false;
			colour = c;
			isopen = false;
			changed?.Invoke(c);
			return true;
		}

		public static bool confirm() => confirm(colour);

		public static bool cancel()
		{
			if (!isopen)
				return false;
			isopen = false;
			cancelled?.Invoke();
			return true;
		}
	}
}
