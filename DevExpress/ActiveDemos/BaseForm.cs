/*
 * Declares a set of look-and-feel style choices and an action delegate with the standard sender
 * and event-args signature.
 */
using System;
using System.Windows.Forms;

namespace DevExpress.ActiveDemos
{
	#region enums

	public enum DemoLookAndFeelStyle
	{
		Style3D,
		Flat,
		UltraFlat,
		XP,
		Office2003,
		MixedXP
	}
	#endregion enums

	#region delegates
	public delegate void ActionHandler(object sender, EventArgs e);
	#endregion delegates
}
