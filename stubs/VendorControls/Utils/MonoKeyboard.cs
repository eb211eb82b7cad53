// Part of the vendor control library stand-in, for Mono only: Mono's X11 key table has no
// entries for the function keys, so SendKeys.Send("{F4}") arrives as the letter S. Filling
// the entries in lets the forms' own SendKeys calls reach the editors as the keys they name.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DevExpress.Utils {
	internal static class MonoKeyboard {
		const int VkF1 = 0x70, XkF1 = 0xFFBE, FunctionKeys = 24;
		static bool applied;

		public static void Apply() {
			if(applied || Type.GetType("Mono.Runtime") == null) return;
			applied = true;
			Type keyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.X11Keyboard");
			FieldInfo field = keyboard == null ? null : keyboard.GetField("nonchar_vkey_key", BindingFlags.NonPublic | BindingFlags.Static);
			int[] table = field == null ? null : field.GetValue(null) as int[];
			if(table == null || table.Length < VkF1 + FunctionKeys) return;
			for(int i = 0; i < FunctionKeys; i++)
				if(table[VkF1 + i] == 0) table[VkF1 + i] = XkF1 + i;
		}
	}
}
