/*
 * Rewrites one class in an open Visual Studio code model so that it uses newer type names. Convert
 * lists the class's fields and stops unless some field's full type name starts with "DevExpress.".
 * Otherwise it finds the InitializeComponent methods, passes each body's text to a language
 * converter, and writes the result back. It then edits field declarations whose type is listed as
 * obsolete and comments out fields that were queued through AddVariableToRemove. Steps and
 * progress are re-raised as this object's own ActionApplied and Process events.
 */
using System;
using System.Collections;

namespace XtraConverter
{
	public class ClassConverter
	{
		/// <summary>
		/// Paired by index with ObsoletteClassesReplace, and both hold nine entries: the type at
		/// position i is replaced by the name at position i of the other array.
		/// </summary>
		public string[] ObsoletteClasses = new string[] {"DevExpress.XtraEditors.ComboBox", "DevExpress.XtraEditors.ProgressBar", "DevExpress.XtraEditors.PickImage", "DevExpress.XtraEditors.Repository.RepositoryItemPickImage", "DevExpress.XtraEditors.Controls.PickImageItem", "DevExpress.XtraGrid.GridSummaryItem", "DevExpress.XtraGrid.SummaryItemType", "DevExpress.XtraEditors.Controls.MaskType", "DevExpress.XtraGrid.ColumnSortOrder"};
		public string[] ObsoletteClassesReplace = new string[] {"DevExpress.XtraEditors.ComboBoxEdit", "DevExpress.XtraEditors.ProgressBarControl", "DevExpress.XtraEditors.ImageComboBoxEdit", "DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox", "DevExpress.XtraEditors.Controls.ImageComboBoxItem", "DevExpress.XtraGrid.GridGroupSummaryItem", "DevExpress.Data.SummaryItemType", "DevExpress.XtraEditors.Mask.MaskType", "DevExpress.Data.ColumnSortOrder"};
		public string[] Editor_RemoveProperties = new string[] {"StretchImage", "SyncButtonsBorderStyleWithPopupControls", "ButtonsBorderStyle", "BorderSides", "Border3D",
															 "CustomFormat", "ImageFormat", "XPThemeSupport", "PopupControlsBorderStyle"};
		public string[] RepositoryItem_RemoveProperties = new string[] {"AllowFocused", "StretchImage", "SyncButtonsBorderStyleWithPopupControls", "BorderSides", "Border3D",
																	"CustomFormat", "ImageFormat", "XPThemeSupport", "BorderStyle", "ButtonsBorderStyle",
																	"PopupControlsBorderStyle", "Format", "FormatString", "LayerColor", "Sizeable"};

		public event EventHandler Process;
		public event StepInfoEventHandler ActionApplied;

		/// <summary>
		/// Short editor type names, loaded as keys into Editors by CreateEditorList.
		/// </summary>
		private string[] editorsList = new string[] {"TextEdit", "ButtonEdit", "CheckEdit", "SpinEdit", "ComboBox", "PickImage", "DateEdit", "CalcEdit", "ColorEdit", "MemoEdit", 
														  "MemoExEdit", "ImageEdit", "PictureEdit", "ProgressBar", "LookUpEdit", "ProgressBarControl", "ImageComboBox"};
		/// <summary>
		/// Used as a set of short editor type names: each key maps to 1, so a lookup only tests
		/// whether the key is present.
		/// </summary>
		public Hashtable Editors = new Hashtable();

		/// <summary>
		/// Caches the type info of each CodeVariable, keyed by the variable object, so each type is
		/// resolved once per converter.
		/// </summary>
		private Hashtable variableTypeInfo;
		EnvDTE.FileCodeModel model;
		ArrayList variables;
		ArrayList variablesToRemove;
		/// <summary>
		/// Collects InitializeComponent functions during Convert before any of them is edited.
		/// </summary>
		ArrayList membersToConvert;



		EnvDTE.CodeClass cclass;
		EnvDTE.CodeType ctype;
		EnvDTE.DTE dte;

		public ClassConverter(EnvDTE.DTE dte, EnvDTE.FileCodeModel model, EnvDTE.CodeClass codeClass, EnvDTE.CodeType ctype)
		{
			this.model = model;
			this.dte = dte;
			this.ctype = ctype;
			membersToConvert = new ArrayList();
			variables = new ArrayList();
			variablesToRemove = new ArrayList();
			this.cclass = codeClass;
			this.variableTypeInfo = new Hashtable();
			CreateEditorList();
		}

		public EnvDTE.CodeClass CClass { get { return cclass; } }
		public EnvDTE.FileCodeModel Model { get { return model; } }
		public virtual EnvDTE.DTE Dte { get { return dte; } }
		public EnvDTE.CodeType CType { get { return ctype; } }

		public ArrayList Variables { get { return variables; } }
		public ArrayList VariablesToRemove { get { return variablesToRemove; } }
		public virtual void AddVariableToRemove(EnvDTE.CodeVariable var)
		{
			// The duplicate check keeps RemoveDeletedVariables from rewriting the same declaration
			// twice.
			if(VariablesToRemove.Contains(var)) return;
			VariablesToRemove.Add(var);
		}
		public virtual void Convert() 
		{
			// A null type or a type with no members leaves the code untouched.
			if(CType == null || CType.Members.Count == 0) return;
			CreateVariablesList();
			if(!IsRequiredConvert()) return;
			// EnvDTE collections are 1-based, so the loop runs from 1 to Count inclusive.
			for(int i = 1; i <= ctype.Members.Count; i++) 
			{
				EnvDTE.CodeElement el = ctype.Members.Item(i);
				if(el.Kind == EnvDTE.vsCMElement.vsCMElementFunction) 
				{
					EnvDTE.CodeFunction func = el as EnvDTE.CodeFunction;
					if(func.Name == "InitializeComponent") membersToConvert.Add(func);
				}
			}
			// Functions are converted only after the member scan has finished, so Members is not
			// walked while the code is being rewritten.
			foreach(EnvDTE.CodeFunction func in membersToConvert) ConvertInitializeComponent(func);
		}

		protected virtual bool IsRequiredConvert() 
		{
			foreach(EnvDTE.CodeVariable var in variables) if(IsRequiredConvert(var)) return true;
			return false;
		}

		protected virtual bool IsRequiredConvert(EnvDTE.CodeVariable var)
		{
			// A variable with no type reference gets the full name "", which never matches, so it
			// does not trigger conversion.
			if(ExtractFullTypeName(var).StartsWith("DevExpress.")) return true; else return false;
		}

		protected virtual void CreateVariablesList() 
		{
			// Cleared first, so calling this again does not add the same variables twice.
			variables.Clear();
			for(int i = 1; i <= CType.Members.Count; i++) 
			{
				EnvDTE.CodeElement el = CType.Members.Item(i);
				if(el.Kind == EnvDTE.vsCMElement.vsCMElementVariable) 
				{
					EnvDTE.CodeVariable var = el as EnvDTE.CodeVariable;
					if(variables.Contains(var)) continue;
					variables.Add(var);
				}
			}
		}
		
		/// <summary>
		/// Reads the whole method from its first line through its last line, because GetLines
		/// excludes its end line. The converted text replaces everything from the method's start
		/// point to its end point. The obsolete declarations are rewritten and queued variables
		/// commented out only after the method body has been written back.
		/// </summary>
		protected virtual void ConvertInitializeComponent(EnvDTE.CodeFunction func)
		{
			EnvDTE.EditPoint point = func.StartPoint.CreateEditPoint();
			string content = point.GetLines(func.StartPoint.Line, func.EndPoint.Line + 1);
			BaseLanguageConverter converter = CreateLanguageConverter(content);
			try 
			{
				converter.ActionApplied += new StepInfoEventHandler(OnConvert_ActionApplied);
				converter.Process += new EventHandler(OnConvert_Process);
				converter.Run();
			} 
			finally 
			{
				converter.ActionApplied -= new StepInfoEventHandler(OnConvert_ActionApplied);
				converter.Process -= new EventHandler(OnConvert_Process);
			}
			point.ReplaceText(func.EndPoint, converter.GetText(), (int)EnvDTE.vsEPReplaceTextOptions.vsEPReplaceTextAutoformat);
		
			ReplaceObsoletteVariables();
			RemoveDeletedVariables();
		}

		protected virtual void OnConvert_ActionApplied(object sender, StepInfoEventArgs e)
		{
			// Re-raised with this object as sender, so listeners see the class converter and not
			// the inner language converter.
			if(ActionApplied != null) ActionApplied(this, e);
		}

		protected virtual void OnConvert_Process(object sender, EventArgs e)
		{
			if(Process != null) Process(this, e);
		}



		protected virtual void RemoveDeletedVariables() 
		{
			// Each declaration is replaced by a comment built from its first line, for example C#
			// "private X x;" becomes "//RemovedVariable: private X x;". The catch is empty, so a
			// failure on one variable does not stop the rest.
			foreach(EnvDTE.CodeVariable var in variablesToRemove) 
			{
				try 
				{
					EnvDTE.EditPoint startEditPoint = var.StartPoint.CreateEditPoint();
					EnvDTE.EditPoint endEditPoint = var.EndPoint.CreateEditPoint();
					startEditPoint.StartOfLine();
					endEditPoint.EndOfLine();
					// Line breaks are stripped so the comment stays on one line; Trim removes only
					// outer whitespace.
					string comment = String.Format("{0}RemovedVariable: {1}", CommentStart, startEditPoint.GetLines(startEditPoint.Line, startEditPoint.Line + 1).Replace("\r", "").Replace("\n", "")).Trim();
					startEditPoint.ReplaceText(endEditPoint, comment, (int)EnvDTE.vsEPReplaceTextOptions.vsEPReplaceTextAutoformat);
				} 
				catch
				{
				}
			}
		}

		protected virtual void ReplaceObsoletteVariables() 
		{
			foreach(EnvDTE.CodeVariable var in variables) 
			{
				// Matches on the resolved full type name. The replacement is a plain text
				// substitution on the declaration's first line, covering every whole line from its
				// start to its end.
				int index = Array.IndexOf(ObsoletteClasses, ExtractFullTypeName(var));
				if(index == -1) continue;
				EnvDTE.EditPoint startEditPoint = var.StartPoint.CreateEditPoint();
				EnvDTE.EditPoint endEditPoint = var.EndPoint.CreateEditPoint();
				startEditPoint.StartOfLine();
				endEditPoint.EndOfLine();
				string def = startEditPoint.GetLines(var.StartPoint.Line, var.StartPoint.Line + 1);
				def = def.Replace(ObsoletteClasses[index], ObsoletteClassesReplace[index]);
				startEditPoint.ReplaceText(endEditPoint, def, (int)EnvDTE.vsEPReplaceTextOptions.vsEPReplaceTextAutoformat);
			}

		}

		protected virtual BaseLanguageConverter CreateLanguageConverter(string text)
		{
			// Files whose code model reports VB get the VB converter; any other language uses the
			// base converter.
			if(IsVbLanguage) return new VisualBasicLanguageConverter(this, text);
			else return new BaseLanguageConverter(this, text);
		}
		protected virtual bool IsVbLanguage { get { return Model.Language == EnvDTE.CodeModelLanguageConstants.vsCMLanguageVB; } }
		public virtual string CommentStart { get { return IsVbLanguage ? "'" : "//"; } }

		public class VariableTypeName 
		{
			public string FullName;
			public string Name;
			public string VarName;
			public VariableTypeName(string fullName, string name, string varName) 
			{
				FullName = fullName;
				Name = name;
				VarName = varName;
			}
		}
		/// <summary>
		/// The type info is built lazily on first request and then served from variableTypeInfo.
		/// </summary>
		protected VariableTypeName GetVarTypeInfo(EnvDTE.CodeVariable var) 
		{
			VariableTypeName name = variableTypeInfo[var] as VariableTypeName;
			if(name == null) variableTypeInfo[var] = name = CreateTypeName(var);
			return name;
		}
		public virtual string ExtractFullTypeName(EnvDTE.CodeVariable var) { return GetVarTypeInfo(var).FullName; }
		public virtual string ExtractTypeName(EnvDTE.CodeVariable var) { return GetVarTypeInfo(var).Name; }
		public virtual string ExtractVarName(EnvDTE.CodeVariable var) { return GetVarTypeInfo(var).VarName; }

		protected string ExtractFullTypeNameCore(EnvDTE.CodeVariable var) 
		{
			EnvDTE.CodeTypeRef typeRef = var.Type;
			if(typeRef == null) return "";
			return typeRef.AsFullName;
		}

		protected string ExtractTypeNameCore(EnvDTE.CodeVariable var) 
		{
			string fullName = ExtractFullTypeNameCore(var);
			// Keeps the part after the last dot, so "A.B.TextEdit" gives "TextEdit". A name
			// without a dot, including "", is returned unchanged.
			int lastDot = fullName.LastIndexOf(".");
			if(lastDot == -1) return fullName;
			return fullName.Substring(lastDot + 1);
		}

		protected VariableTypeName CreateTypeName(EnvDTE.CodeVariable var) 
		{
			return new VariableTypeName(ExtractFullTypeNameCore(var), ExtractTypeNameCore(var), var.Name);
		}

		protected void CreateEditorList() 
		{
			foreach(String name in editorsList) Editors[name] = 1;
		}
	}
}
