using System;

namespace XtraConverter {
	/// <summary>
	/// What a convert step does with the line it was given: leave it, remove it, put the changed
	/// line in its place, or insert the changed line before it.
	/// </summary>
	public enum ConvertAction { None, RemoveLine, ReplaceLine, InsertLine }
}
