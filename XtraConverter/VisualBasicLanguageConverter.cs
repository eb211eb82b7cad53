/*
 * Supplies Visual Basic spellings for the tokens the base converter writes, and rewrites an
 * editor's BeginInit cast so it targets the editor's Properties object.
 */
using System;
using EnvDTE;

namespace XtraConverter {
	public class VisualBasicLanguageConverter : BaseLanguageConverter {
		public VisualBasicLanguageConverter(ClassConverter cls, string sourceText) : base(cls, sourceText) { }
		/// <summary>
		/// Visual Basic statements need no terminator, so the line ending is empty.
		/// </summary>
		protected override string LineEndText { get { return ""; } }
		protected override string ThisText { get { return "Me"; } }
		protected override string NewText {
			get { return "New"; }
		}
		protected override vsCMAccess DefaultMemberAccess {
			get { return vsCMAccess.vsCMAccessProject; }
		}
		protected override ConvertAction Editor_BeginInitConvert(CodeVariable var, ref string line) {
			string typeStart = string.Format("CType(Me.{0}, System.ComponentModel.ISupportInitialize).", Cls.ExtractVarName(var));
			string typeReplace = string.Format("CType(Me.{0}.Properties, System.ComponentModel.ISupportInitialize).", Cls.ExtractVarName(var));
			int index = line.IndexOf(typeStart);
			// Lines without this exact cast are left alone; otherwise "CType(Me.x, …)" becomes
			// "CType(Me.x.Properties, …)".
			if(index == -1) return ConvertAction.None;
			line = line.Replace(typeStart, typeReplace);
			return ConvertAction.ReplaceLine;
		}
	}
}
