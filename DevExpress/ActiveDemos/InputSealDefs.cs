/*
 * Gives modifier keys both as single-bit flags that can be OR-ed together and as separate key
 * codes.
 */
namespace DevExpress.ActiveDemos {
	#region InputSealedKey
	internal enum InputSealedKey {
		ALT = 0x0040000,
		CTRL = 0x0020000,
		SHIFT = 0x0010000
	}
	#endregion InputSealedKey
	#region InputSealedKeyValue
	/// <summary>
	/// These values are consecutive, not distinct bits, so they cannot be combined.
	/// </summary>
	internal enum InputSealedKeyValue {
		ALTVALUE = 0x012,
		CTRLVALUE = 0x011,
		SHIFTVALUE = 0x010,
	}
	#endregion InputSealedKeyValue
}
