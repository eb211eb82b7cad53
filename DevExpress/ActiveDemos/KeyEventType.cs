/*
 * Tells whether a key event is a press or a release.
 */
namespace DevExpress.ActiveDemos {	
	#region enums
	public enum KeyEventType {
		KeyDown,
		KeyUp
	}
	#endregion enums

}
