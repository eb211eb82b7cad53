/*
 * Rewrites the lines of a form's generated initialization code for newer editor and grid classes.
 * The text is split into a line list once. Run visits each variable of the ClassConverter and, for
 * each, every registered step in order; the step's predicate picks the variable and its converter
 * inspects each line from the last down to the second, with the returned ConvertAction applied to
 * the list. Steps may queue variables for removal and record repositories to merge. PostProcess
 * then redirects those repositories' Items lines and strips or comments out the remaining lines
 * naming queued variables, and GetText joins the lines back.
 */
using System;
using System.Collections;
using EnvDTE;
using VSLangProj;
using System.Text;

namespace XtraConverter {
	public class BaseLanguageConverter {

        private ClassConverter cls;
        private string sourceText;

        /// <summary>
        /// Parallel with checkAlignNew: the old CheckAlign value at index i is replaced by the
        /// alignment at the same index, so both arrays must keep the same length and order.
        /// </summary>
        private static string[] checkAlignOld = new string[] { 
                                                                 "DevExpress.XtraEditors.Controls.CheckAlignStyles.RightText", 
                                                                 "DevExpress.XtraEditors.Controls.CheckAlignStyles.NoText", 
                                                                 "DevExpress.XtraEditors.Controls.CheckAlignStyles.LeftText" };
        private static string[] checkAlignNew = new string[] { 
                                                                 "DevExpress.Utils.HorzAlignment.Far", 
                                                                 "DevExpress.Utils.HorzAlignment.Center",
                                                                 "DevExpress.Utils.HorzAlignment.Near" };
        /// <summary>
        /// Parallel pair like the CheckAlign arrays: a LookUpData property at index i is renamed to
        /// the entry at the same index in newLookUpProperties, so KeyField becomes ValueMember.
        /// </summary>
        private static string[] oldLookUpProperties = new string[] { "DisplayField", "KeyField", "ListFields" };
        private static string[] newLookUpProperties = new string[] { "DisplayMember", "ValueMember", "Columns" };
        /// <summary>
        /// Properties whose assignments on grid and card views View_OldProperties deletes outright.
        /// </summary>
        private static string[] viewOldProperties = new string[] { "BorderStyle" };

        /// <summary>
        /// Short type names, matched exactly, of containers whose DefaultEdit and EditorsRepository
        /// assignments are converted; the full type name must also carry the namespace prefix
        /// tested in IsRequiredIfDefaultEdit.
        /// </summary>
        private static string[] DefaultEditContainers = new string[] {
                                                                         "GridControl",
                                                                         "TreeList",
                                                                         "BarManager",
                                                                         "GridView",
                                                                         "CardView"
                                                                     };
        
        /// <summary>
        /// Working copy of the text, one string per line, edited in place by every step; sourceText
        /// keeps the unedited text, which CalcStringCount searches.
        /// </summary>
        private ArrayList source;
        /// <summary>
        /// Steps in registration order; RunSteps applies them in this order to each variable, and
        /// some steps only match text that later steps would change.
        /// </summary>
        private ArrayList convertationSteps;
        /// <summary>
        /// Pairs recorded by Grid_EditorsRepository during the main pass and read by PostProcess to
        /// move repository items into their containers.
        /// </summary>
        private ArrayList persistentRepositories;

        

        /// <summary>
        /// RegisterSteps is virtual and called from this constructor, so an override runs before
        /// any derived constructor body has set its own fields.
        /// </summary>
        public BaseLanguageConverter(ClassConverter cls, string sourceText) {
            this.cls = cls;
            this.sourceText = sourceText;
            convertationSteps = new ArrayList();
            source = LinesConverter.TextToLines(sourceText);
            persistentRepositories = new ArrayList();
            RegisterSteps();
        }

        /// <summary>
        /// Joins the current line list with \r\n breaks, so the result reflects every step applied
        /// so far.
        /// </summary>
        public virtual string GetText() {
            return LinesConverter.LinesToText(source);
        }

        protected void RegisterStep(string description, IsRequiredConvertDelegate isRequired, DoConvertDelegate convert) {
            convertationSteps.Add(new ConvertStepInfo(description, isRequired, convert));
        }

        public ClassConverter Cls {
            get { return cls; }
        }

        /// <summary>
        /// Language tokens from which every matched and generated pattern below is built; they are
        /// virtual so a converter for another syntax can supply its own.
        /// </summary>
        protected virtual string LineEndText {
            get { return ";"; }
        }

        protected virtual string ThisText {
            get { return "this"; }
        }

        protected virtual string NewText {
            get { return "new"; }
        }

        /// <summary>
        /// Access level a repository variable must have for Grid_DefaultEdit or
        /// Grid_EditorsRepository to remove it; variables with any other access are kept.
        /// </summary>
        protected virtual vsCMAccess DefaultMemberAccess {
            get { return vsCMAccess.vsCMAccessPrivate; }
        }

        /// <summary>
        /// Runs one step over all variables through the same loop as Run; PostProcess uses it for
        /// its extra step.
        /// </summary>
        protected virtual void RunStep(ConvertStepInfo step) {
            RunSteps(new ArrayList(new ConvertStepInfo[] { step }));
        }


        /// <summary>
        /// Variables form the outer loop, so every step is tried on one variable before the next
        /// starts. Process fires for each variable and step pair, even when the predicate rejects
        /// the variable, so it fires variables times steps times.
        /// </summary>
        protected virtual void RunSteps(ArrayList steps) {
            foreach(CodeVariable var in Cls.Variables) {
                foreach(ConvertStepInfo info in steps) {
                    OnProcess();
                    if(info.IsRequired(var))
                        ProcessStep(info, var);
                }    
            }
        }

        /// <summary>
        /// The registered steps must finish before PostProcess, which depends on the removal queue
        /// and repository list they fill.
        /// </summary>
        public virtual void Run() {
            RunSteps(convertationSteps);
            PostProcess();
        }

        /// <summary>
        /// The Items lines are redirected before RemoveDeletedVariables: the rewritten prefix no
        /// longer names the repository, so the removal pass does not comment those lines out.
        /// </summary>
        protected virtual void PostProcess() {
            RunStep(new ConvertStepInfo("PersistentRepository: Remove",
                new IsRequiredConvertDelegate(IsPersistentRepositoryVariable),
                new DoConvertDelegate(PersistentRepository_ItemsConvert)));
            RemoveDeletedVariables();
        }

        protected void RemoveDeletedVariables() {
            if(Cls.VariablesToRemove.Count == 0) return;
            // Each queued variable triggers its own backward pass over the whole line list.
            foreach(CodeVariable var in Cls.VariablesToRemove)
                RemoveVariable(var);            
        }

        /// <summary>
        /// Walks from the last line down so that removing a line never shifts a line not yet
        /// visited; only lines holding the whole name this.&lt;name&gt; reach RemoveVariableString.
        /// </summary>
        protected virtual void RemoveVariable(CodeVariable var) {            
            string varName = ThisText + "." + Cls.ExtractVarName(var);
            for(int i = source.Count - 1; i > 0; i--) {
                string s = source[i].ToString();
                if(IndexOfVarName(s, varName) == -1)
                    continue;
                ConvertAction action = RemoveVariableString(var, ref s);
                ProcessAction(action, i, s);
            }
        }

        /// <summary>
        /// Decides how a line naming a removed variable changes: a line mentioning
        /// ISupportInitialize is dropped, an item of a comma-separated list is cut out, and any
        /// other line is commented out with Cls.CommentStart.
        /// </summary>
        protected virtual ConvertAction RemoveVariableString(CodeVariable var, ref string s) {
            string varName = ThisText + "." + Cls.ExtractVarName(var);
            if(s.IndexOf("ISupportInitialize") != -1)
                return ConvertAction.RemoveLine;
            int index = IndexOfVarName(s, varName);
            string end = s.Substring(index + varName.Length);
            // A name followed by ',' or '}' is taken as an initializer list item, and for ',' the
            // comma goes too. Example: removing this.a from '{ this.a, this.b}' cuts 'this.a,' and
            // leaves '{  this.b}'.
            if(end.Length != 0)
                if(end[0] == ',' || end[0] == '}') {
                    varName += (end[0] == ',' ? "," : "");
                    s = s.Remove(index, varName.Length);
                    return ConvertAction.ReplaceLine;
                }
            // The comment marker goes before the first non-blank character, so indentation is
            // kept.
            int lIndex = FindLiteral(s);
            s = s.Insert(lIndex, Cls.CommentStart);
            return ConvertAction.ReplaceLine;
        }

        /// <summary>
        /// Index of the first non-whitespace character, or 0 when the line is empty or all blank.
        /// </summary>
        private int FindLiteral(string s) {
            for(int i = 0; i < s.Length; i++)
                if(!Char.IsWhiteSpace(s[i]))
                    return i;
            return 0;
        }


        #region Events
        /// <summary>
        /// Fired by RunSteps before each predicate call, as a progress tick.
        /// </summary>
        protected virtual void OnProcess() {
            if(Process != null)
                Process(this, EventArgs.Empty);
        }

        public event EventHandler Process;

        /// <summary>
        /// ProcessStep passes a count of 1 for each line a step changed.
        /// </summary>
        protected virtual void OnActionApplied(ConvertStepInfo info, int count) {
            if(ActionApplied != null)
                ActionApplied(this, new StepInfoEventArgs(info, count));
        }

        public event StepInfoEventHandler ActionApplied;
        #endregion

        #region ConvertSteps
        /// <summary>
        /// Offers each line, from the last down to the second, to the step's converter, which may
        /// rewrite it through the ref argument and returns the action ProcessAction applies at that
        /// index. The backward walk keeps removals from shifting lines still to be visited.
        /// ActionApplied fires for every action other than None, including a ReplaceLine whose text
        /// did not change.
        /// </summary>
        protected virtual void ProcessStep(ConvertStepInfo info, CodeVariable var) {
            for(int i = source.Count - 1; i > 0; i--) {
                string line = source[i].ToString();
                ConvertAction action = info.Convert(var, ref line);
                ProcessAction(action, i, line);
                if(action != ConvertAction.None)
                    OnActionApplied(info, 1);
            }
        }

        /// <summary>
        /// None leaves the list untouched; InsertLine puts s before the line currently at index.
        /// </summary>
        protected void ProcessAction(ConvertAction action, int index, string s) {
            switch(action) {
                case ConvertAction.RemoveLine:
                    source.RemoveAt(index); break;
                case ConvertAction.ReplaceLine:
                    source[index] = s; break;
                case ConvertAction.InsertLine:
                    source.Insert(index, s); break;
            }
        }
        #endregion

        #region IsRequired
        protected virtual bool IsRequiredIfViewVariable(CodeVariable var) {
            string fullTypeName = Cls.ExtractFullTypeName(var);
            return (fullTypeName == "DevExpress.XtraGrid.Views.Grid.GridView") ||
                (fullTypeName == "DevExpress.XtraGrid.Views.Card.CardView");
        }

        /// <summary>
        /// Applies to any variable whose full type name starts with the library namespace; both
        /// obsolete-class steps use it.
        /// </summary>
        protected virtual bool IsRequiredIfDXVariable(CodeVariable var) {
            string fullTypeName = Cls.ExtractFullTypeName(var); 
            return fullTypeName.StartsWith("DevExpress.");
        }

        /// <summary>
        /// Requires both the library namespace and an exact short type name listed in
        /// DefaultEditContainers.
        /// </summary>
        protected virtual bool IsRequiredIfDefaultEdit(CodeVariable var) {
            string fullTypeName = Cls.ExtractFullTypeName(var);
            if(!fullTypeName.StartsWith("DevExpress."))
                return false;

            string varType = Cls.ExtractTypeName(var);
            return Array.IndexOf(DefaultEditContainers, varType) != -1;
        }

        protected virtual bool IsRequiredIfEditorVariable(CodeVariable var) {
            return IsEditorClassVariable(var);
        }

        protected virtual bool IsRequiredIfGridColumnVariable(CodeVariable var) {
            string fulltypeName = Cls.ExtractFullTypeName(var);
            return fulltypeName == "DevExpress.XtraGrid.Columns.GridColumn";
        }

        protected virtual bool IsRequiredIfEditorOrRepositoryVariable(CodeVariable var) {
            return IsEditorClassVariable(var) || IsEditorRepositoryVariable(var);
        }

        /// <summary>
        /// True only for repositories that Grid_EditorsRepository recorded, so it selects nothing
        /// until that step has run.
        /// </summary>
        protected virtual bool IsPersistentRepositoryVariable(CodeVariable var) {
            return PersistentRepositoryInfo.FindInfo(persistentRepositories, var) != null;
        }

        /// <summary>
        /// Matches LookUpEdit exactly, or any short name starting with RepositoryItemLookUp, inside
        /// the XtraEditors namespace.
        /// </summary>
        protected virtual bool IsRequiredIfLookUpVariable(CodeVariable var) {
            string fullTypeName = Cls.ExtractFullTypeName(var);
            if(!fullTypeName.StartsWith("DevExpress.XtraEditors"))
                return false;
            string varType = Cls.ExtractTypeName(var);
            return (varType == "LookUpEdit") || (varType.StartsWith("RepositoryItemLookUp"));
        }

        protected virtual bool IsRequiredIfRepositoryItemVariable(CodeVariable var) {
            return IsEditorRepositoryVariable(var);
        }
        #endregion

        /// <summary>
        /// Order matters because each variable gets the steps in this order: the repository-item
        /// property removal, the CheckAlign rewrite and the LookUpData rewrite all match
        /// '.Properties.' text, so they must precede the step that strips 'Properties.' from
        /// repository items.
        /// </summary>
        protected virtual void RegisterSteps() {
            RegisterStep("EditorContainer: Remove DefaultEdit",
                new IsRequiredConvertDelegate(IsRequiredIfDefaultEdit), 
                new DoConvertDelegate(Grid_DefaultEdit));
            RegisterStep("Editor: Begin/End Update",
                new IsRequiredConvertDelegate(IsRequiredIfEditorVariable), 
                new DoConvertDelegate(Editor_BeginInitConvert));
            RegisterStep("Editor: Remove ObsoletteProperties",
                new IsRequiredConvertDelegate(IsRequiredIfEditorVariable),
                new DoConvertDelegate(Editor_RemoveObsoletteProperties));
            RegisterStep("Editor/Repository: CheckEdit CheckAlign convert",
                new IsRequiredConvertDelegate(IsRequiredIfEditorOrRepositoryVariable),
                new DoConvertDelegate(Editor_CheckEditCheckAlign));
            RegisterStep("Editor/Repository: LookUp Remove LookUpData",
                new IsRequiredConvertDelegate(IsRequiredIfLookUpVariable),
                new DoConvertDelegate(Editor_LookUpData));
            RegisterStep("Editor: FormatProperties",
                new IsRequiredConvertDelegate(IsRequiredIfEditorVariable),
                new DoConvertDelegate(Editor_FormatPropertiesConvert));
            RegisterStep("RepositoryItem: Remove ObsoletteProperties",
                new IsRequiredConvertDelegate(IsRequiredIfRepositoryItemVariable),
                new DoConvertDelegate(Editor_RemoveObsoletteProperties));
            RegisterStep("RepositoryItem: Remore 'Properties.' string",
                new IsRequiredConvertDelegate(IsRequiredIfRepositoryItemVariable),
                new DoConvertDelegate(RepositoryItem_PropertiesRemoveConvert));
            RegisterStep("EditorContainer: Remove EditorsRepository",
                new IsRequiredConvertDelegate(IsRequiredIfDefaultEdit),
                new DoConvertDelegate(Grid_EditorsRepository));
            RegisterStep("GridColumn: Format Properties Convert",
                new IsRequiredConvertDelegate(IsRequiredIfGridColumnVariable),
                new DoConvertDelegate(GridColumn_FormatPropertiesConvert));
            RegisterStep("View: Remove Obsolette properties",
                new IsRequiredConvertDelegate(IsRequiredIfViewVariable),
                new DoConvertDelegate(View_OldProperties));
            RegisterStep("All: Obsolette classes convert",
                new IsRequiredConvertDelegate(IsRequiredIfDXVariable),
                new DoConvertDelegate(All_ObsoletteClasses));
            RegisterStep("All: Obsolette classes Ref convert",
                new IsRequiredConvertDelegate(IsRequiredIfDXVariable),
                new DoConvertDelegate(All_ObsoletteClassesRef));
		}

        #region ConvertMethods
        /// <summary>
        /// Rewrites an ISupportInitialize cast of the editor into a cast of its Properties object
        /// wherever the cast appears in the line. For textEdit1,
        /// '((System.ComponentModel.ISupportInitialize)(this.textEdit1)).BeginInit();' becomes
        /// '...(this.textEdit1.Properties)).BeginInit();'.
        /// </summary>
        protected virtual ConvertAction Editor_BeginInitConvert(CodeVariable var, ref string line) {
            string beforeText = string.Format("((System.ComponentModel.ISupportInitialize)(this.{0})).", Cls.ExtractVarName(var));
            string afterText = string.Format("((System.ComponentModel.ISupportInitialize)(this.{0}.Properties)).", Cls.ExtractVarName(var));

            int i = line.IndexOf(beforeText);
            if(i == -1)
                return ConvertAction.None;
            line = line.Replace(beforeText, afterText);
            return ConvertAction.ReplaceLine;
        }

        /// <summary>
        /// Applies only to lines that start, after TrimLine, with this.&lt;name&gt;.Properties.;
        /// every such prefix is shortened to this.&lt;name&gt;., so 'this.ri1.Properties.MaxLength
        /// = 5;' becomes 'this.ri1.MaxLength = 5;'. The untrimmed line is edited, so indentation
        /// survives.
        /// </summary>
        protected virtual ConvertAction RepositoryItem_PropertiesRemoveConvert(CodeVariable var, ref string line) {
            string beforeText = string.Format("{0}.{1}.Properties.", ThisText, Cls.ExtractVarName(var));
            string afterText = string.Format("{0}.{1}.", ThisText, Cls.ExtractVarName(var));
            
            if(!TrimLine(line).StartsWith(beforeText))
                return ConvertAction.None;
            line = line.Replace(beforeText, afterText);
            return ConvertAction.ReplaceLine;
        }

        /// <summary>
        /// Editors and repository items take different property lists from Cls; the line is dropped
        /// when it assigns one of the listed properties through .Properties.
        /// </summary>
        protected virtual ConvertAction Editor_RemoveObsoletteProperties(CodeVariable var, ref string line) {
            string[] propList = IsEditorClassVariable(var) ? 
                Cls.Editor_RemoveProperties :
                Cls.RepositoryItem_RemoveProperties;
            if(FindSetProperty(var, propList, "{0}.{1}.Properties.{2} = ", line) != -1)
                return ConvertAction.RemoveLine;
            return ConvertAction.None;
        }

        /// <summary>
        /// The property is renamed even when the value matches none of the old CheckAlign names.
        /// Otherwise only the first matching old value is mapped to the alignment at the same
        /// index, so ...CheckAlignStyles.NoText becomes ...HorzAlignment.Center.
        /// </summary>
        protected virtual ConvertAction Editor_CheckEditCheckAlign(CodeVariable var, ref string line) {
            string beforeText = string.Format("{0}.{1}.Properties.CheckAlign = ", ThisText, Cls.ExtractVarName(var));
            string afterText = string.Format("{0}.{1}.Properties.GlyphAlignment = ", ThisText, Cls.ExtractVarName(var));

            if(!TrimLine(line).StartsWith(beforeText))
                return ConvertAction.None;
            line = line.Replace(beforeText, afterText);
            for(int i = 0; i < checkAlignOld.Length; i++)
                if(line.IndexOf(checkAlignOld[i]) != -1) {
                    line = line.Replace(checkAlignOld[i], checkAlignNew[i]);
                    break;
                }
            return ConvertAction.ReplaceLine;
        }

        /// <summary>
        /// First drops the LookUpData segment, then renames the property if it is listed in
        /// oldLookUpProperties. Example: 'this.le.Properties.LookUpData.KeyField = x;' becomes
        /// 'this.le.Properties.ValueMember = x;'. Other properties under LookUpData only lose the
        /// segment.
        /// </summary>
        protected virtual ConvertAction Editor_LookUpData(CodeVariable var, ref string line) {
            string beforeText = string.Format("{0}.{1}.Properties.LookUpData.", ThisText, Cls.ExtractVarName(var));
            string afterText = string.Format("{0}.{1}.Properties.", ThisText, Cls.ExtractVarName(var));
            if(!TrimLine(line).StartsWith(beforeText))
                return ConvertAction.None;
            line = line.Replace(beforeText, afterText);
            string maskText = "{0}.{1}.Properties.{2}";
            int propIndex = FindSetProperty(var, oldLookUpProperties, maskText, line);
            if(propIndex == -1) {
                return ConvertAction.ReplaceLine;
            }
            line = line.Replace(
                string.Format(maskText, ThisText, Cls.ExtractVarName(var), oldLookUpProperties[propIndex]),
                string.Format(maskText, ThisText, Cls.ExtractVarName(var), newLookUpProperties[propIndex])
                );
            return ConvertAction.ReplaceLine;
        }

        /// <summary>
        /// Two cases. A FormatString assignment moves under DisplayFormat unchanged. A Format
        /// assignment becomes DisplayFormat.FormatType with its right side replaced: DateTime when
        /// the old value mentions DateTimeFormatInfo, Numeric when it mentions NumberFormatInfo
        /// (Numeric wins if both appear), and any other value drops the line.
        /// </summary>
        protected virtual ConvertAction Editor_FormatPropertiesConvert(CodeVariable var, ref string line) {
            string beforeText1 = string.Format("{0}.{1}.Properties.FormatString = ", ThisText, Cls.ExtractVarName(var));
            string afterText1 = string.Format("{0}.{1}.Properties.DisplayFormat.FormatString = ", ThisText, Cls.ExtractVarName(var));
            if(TrimLine(line).StartsWith(beforeText1)) {
                line = line.Replace(beforeText1, afterText1);
                return ConvertAction.ReplaceLine;
            }
            string beforeText = string.Format("{0}.{1}.Properties.Format = ", ThisText, Cls.ExtractVarName(var));
            string afterText = string.Format("{0}.{1}.Properties.DisplayFormat.FormatType = ", ThisText, Cls.ExtractVarName(var));
            if(!TrimLine(line).StartsWith(beforeText))
                return ConvertAction.None;
            line = line.Replace(beforeText, afterText);

            // The first occurrence is the rewritten prefix, since the trimmed line starts with it.
            int index = line.IndexOf(afterText);
            index += afterText.Length;
            string s = line.Substring(index);
            string newValue = "";
            if(s.IndexOf("DateTimeFormatInfo") != -1)
                newValue = "DevExpress.Utils.FormatType.DateTime";
            if(s.IndexOf("NumberFormatInfo") != -1)
                newValue = "DevExpress.Utils.FormatType.Numeric";

            if(newValue == "")
                return ConvertAction.RemoveLine;
            // Keeps everything up to and including '= ', then appends the enum value and
            // LineEndText, discarding the old right side and anything after it, e.g.
            // '...DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;'.
            line = line.Substring(0, index) + newValue + LineEndText;
            return ConvertAction.ReplaceLine;
        }

        /// <summary>
        /// Same two cases as Editor_FormatPropertiesConvert, but on properties that sit directly on
        /// the column; the value maps from FormatTypeEnum.DateTime or FormatTypeEnum.Numeric, and
        /// other values drop the line.
        /// </summary>
        protected virtual ConvertAction GridColumn_FormatPropertiesConvert(CodeVariable var, ref string line) {
            string beforeText1 = string.Format("{0}.{1}.FormatString = ", ThisText, Cls.ExtractVarName(var));
            string afterText1 = string.Format("{0}.{1}.DisplayFormat.FormatString = ", ThisText, Cls.ExtractVarName(var));
            if(TrimLine(line).StartsWith(beforeText1)) {
                line = line.Replace(beforeText1, afterText1);
                return ConvertAction.ReplaceLine;
            }
            string beforeText = string.Format("{0}.{1}.FormatType = ", ThisText, Cls.ExtractVarName(var));
            string afterText = string.Format("{0}.{1}.DisplayFormat.FormatType = ", ThisText, Cls.ExtractVarName(var));
            if(!TrimLine(line).StartsWith(beforeText))
                return ConvertAction.None;
            line = line.Replace(beforeText, afterText);

            int index = line.IndexOf(afterText);
            index += afterText.Length;
            string s = line.Substring(index);
            string newValue = "";
            if(s.IndexOf("FormatTypeEnum.DateTime") != -1)
                newValue = "DevExpress.Utils.FormatType.DateTime";
            if(s.IndexOf("FormatTypeEnum.Numeric") != -1)
                newValue = "DevExpress.Utils.FormatType.Numeric";

            if(newValue == "")
                return ConvertAction.RemoveLine;
            line = line.Substring(0, index) + newValue + LineEndText;
            return ConvertAction.ReplaceLine;
        }       

        protected virtual ConvertAction View_OldProperties(CodeVariable var, ref string line) {
            if(FindSetProperty(var, viewOldProperties, "{0}.{1}.{2} = ", line) != -1)
                return ConvertAction.RemoveLine;
            return ConvertAction.None;
        }

        /// <summary>
        /// Matching ignores var, so each pass for any library variable scans every line for 'new
        /// OldName(' with a single space. The first listed class found is replaced by the entry at
        /// the same index in Cls.ObsoletteClassesReplace; once rewritten, later passes find nothing
        /// there.
        /// </summary>
        protected virtual ConvertAction All_ObsoletteClasses(CodeVariable var, ref string line) {
            string inputMask = "{0} {1}(";
            int i = FindCreateClass(var, cls.ObsoletteClasses, inputMask, line);
            if(i == -1)
                return ConvertAction.None;
            // With the default NewText this formats to the mask 'new {0}(', which
            // ReplaceObsoletteClasses fills with the old and the new class name.
            return ReplaceObsoletteClasses(var, i, string.Format("{0} {1}(", NewText, "{0}"), ref line);
        }

        /// <summary>
        /// Looks for 'OldName.' anywhere in the untrimmed line and replaces it with 'NewName.' for
        /// the first listed class found.
        /// </summary>
        protected virtual ConvertAction All_ObsoletteClassesRef(CodeVariable var, ref string line) {
            string mask = "{0}.";
            int index = -1;
            for(int i = 0; i < cls.ObsoletteClasses.Length; i++) {
                string className = string.Format(mask, cls.ObsoletteClasses[i]);
                if(line.IndexOf(className) != -1) {
                    index = i;
                    break;
                }
            }
            if(index == -1) return ConvertAction.None;
            return ReplaceObsoletteClasses(var, index, mask, ref line);
        }

        /// <summary>
        /// index must be valid in both ObsoletteClasses and ObsoletteClassesReplace; every
        /// occurrence of the formatted old text in the line is replaced.
        /// </summary>
        private ConvertAction ReplaceObsoletteClasses(CodeVariable var, int index, string mask, ref string line) {
            string before = string.Format(mask, cls.ObsoletteClasses[index]);
            string after = string.Format(mask, cls.ObsoletteClassesReplace[index]);
            line = line.Replace(before, after);
            return ConvertAction.ReplaceLine;
        }

        /// <summary>
        /// Handles 'this.&lt;container&gt;.DefaultEdit = this.&lt;item&gt;;'. The line is dropped
        /// and the item kept when the item is unknown, has more than 9 mentions in the original
        /// text outside DefaultEdit assignments, lacks default access, or is not a
        /// RepositoryItemTextEdit. Otherwise the item is queued for removal and the line is
        /// returned unchanged; PostProcess later comments it out, because there the name is
        /// followed by ';'.
        /// </summary>
        protected virtual ConvertAction Grid_DefaultEdit(CodeVariable var, ref string line) {
            string beforeText = string.Format("{0}.{1}.DefaultEdit = ", ThisText, Cls.ExtractVarName(var));
            if(!TrimLine(line).StartsWith(beforeText)) 
                return ConvertAction.None;

            // IndexOf on the untrimmed line gives where the prefix begins, so the text after it is
            // the assigned expression.
            int varNameIndex = line.IndexOf(beforeText);
            if(varNameIndex == -1) 
                return ConvertAction.None;
            
            CodeVariable codeVar = ExtractVariableFromAssign(line.Substring(varNameIndex + beforeText.Length));
            if(codeVar == null)
                return ConvertAction.RemoveLine;
            // Counts in sourceText, the unedited original, so edits from earlier steps do not
            // change the result.
            int count = CalcStringCount(sourceText, 
                ThisText + "." + codeVar.Name, 
                ".DefaultEdit = ");
            if(count > 9 || 
                (codeVar.Access != DefaultMemberAccess) ||
                (Cls.ExtractTypeName(codeVar) != "RepositoryItemTextEdit"))
                return ConvertAction.RemoveLine;

            Cls.AddVariableToRemove(codeVar);
            return ConvertAction.ReplaceLine;
        }

        /// <summary>
        /// Handles 'this.&lt;container&gt;.EditorsRepository = this.&lt;repo&gt;;', counting
        /// mentions in the original text and ignoring ones preceded by '.EditorsRepository = '. A
        /// repository that is removed loses its assignment line, is queued for removal, and is
        /// paired with the container so that PostProcess can move its Items into the container's
        /// RepositoryItems.
        /// </summary>
        protected virtual ConvertAction Grid_EditorsRepository(CodeVariable var, ref string line) {
            string beforeText = string.Format("{0}.{1}.EditorsRepository = ", ThisText, Cls.ExtractVarName(var));
            string afterText = string.Format("{0}.{1}.ExternalRepository = ", ThisText, Cls.ExtractVarName(var));
            if(!TrimLine(line).StartsWith(beforeText)) 
                return ConvertAction.None;
            int varNameIndex = line.IndexOf(beforeText);
            if(varNameIndex == -1) 
                return ConvertAction.None;
            
            CodeVariable codeVar = ExtractVariableFromAssign(line.Substring(varNameIndex + beforeText.Length));
            if(codeVar == null)
                return ConvertAction.RemoveLine;
            int count = CalcStringCount(sourceText, 
                ThisText + "." + codeVar.Name, 
                ".EditorsRepository = ");

            // Unless the repository is named exactly twice in InitializeComponent besides this
            // assignment (its creation and the filling of its Items) and has the default access,
            // it is kept and linked as ExternalRepository instead.
            if( count != 2 || (codeVar.Access != DefaultMemberAccess)) {
                line = line.Replace(beforeText, afterText);
                return ConvertAction.ReplaceLine;
            }
            Cls.AddVariableToRemove(codeVar);
            persistentRepositories.Add( 
                new PersistentRepositoryInfo(codeVar, var));
            return ConvertAction.RemoveLine;
        }

        /// <summary>
        /// Any line holding this.&lt;repo&gt;.Items. has that prefix replaced by
        /// this.&lt;container&gt;.RepositoryItems., built from the container's Name, so
        /// 'this.rep.Items.AddRange(...)' becomes
        /// 'this.gridControl1.RepositoryItems.AddRange(...)'.
        /// </summary>
        protected virtual ConvertAction PersistentRepository_ItemsConvert(CodeVariable var, ref string line) {
            PersistentRepositoryInfo info = PersistentRepositoryInfo.FindInfo(persistentRepositories, var);
            if(info == null) 
                return ConvertAction.None;
            string editorRepInit = string.Format( "{0}.{1}.Items.",
                ThisText,
                Cls.ExtractVarName(var));
            string gridRepItemsInit = string.Format( "{0}.{1}.RepositoryItems.",
                ThisText,
                info.Container.Name);
            if(TrimLine(line).IndexOf(editorRepInit) == -1)
                return ConvertAction.None;
            line = line.Replace(editorRepInit, gridRepItemsInit);
            return ConvertAction.ReplaceLine;
        }
        #endregion

        #region FindHelpers
        /// <summary>
        /// Index of the first class whose formatted text, built from NewText and the class name,
        /// appears anywhere in the trimmed line, or -1.
        /// </summary>
        protected virtual int FindCreateClass(CodeVariable var, string[] classNameList, string propertyFormatMask, string line) {
            line = TrimLine(line);
            for(int i = 0; i < classNameList.Length; i++) {
                string remClassName = string.Format(propertyFormatMask, NewText, classNameList[i]);
                if(line.IndexOf(remClassName) != -1) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Index of the first property whose formatted prefix (ThisText, the variable's name, the
        /// property) starts the trimmed line, or -1.
        /// </summary>
        protected virtual int FindSetProperty(CodeVariable var, string[] propertyNameList, string propertyFormatMask, string line) {
            line = TrimLine(line);
            string varName = Cls.ExtractVarName(var);
            for(int i = 0; i < propertyNameList.Length; i++) {
                string property = propertyNameList[i];
                string s = string.Format(propertyFormatMask, ThisText, varName, property);
                if(line.StartsWith(s))
                    return i;
            }
            return -1;
        }
        #endregion

        #region VariableInfo
        /// <summary>
        /// Requires the XtraEditors namespace prefix and a short type name present as a key in
        /// Cls.Editors.
        /// </summary>
        protected virtual bool IsEditorClassVariable(CodeVariable var) {
            string fullTypeName = Cls.ExtractFullTypeName(var); 
            if(!fullTypeName.StartsWith("DevExpress.XtraEditors."))
                return false;
            string varType = Cls.ExtractTypeName(var);
            if(Cls.Editors.ContainsKey(varType))
                return true;
            return false;
        }

        /// <summary>
        /// Requires the Repository namespace and a short name starting with RepositoryItem.
        /// </summary>
        protected virtual bool IsEditorRepositoryVariable(CodeVariable var) {
            string fullTypeName = Cls.ExtractFullTypeName(var); 
            if(!fullTypeName.StartsWith("DevExpress.XtraEditors.Repository."))
                return false;
            string varType = Cls.ExtractTypeName(var);
            if(varType.StartsWith("RepositoryItem"))
                return true;
            return false;
        }
        #endregion

        #region Convert Helpers
        /// <summary>
        /// Trim removes outer whitespace and Replace also drops inner tabs; every caller uses the
        /// result only for matching and edits the untrimmed line.
        /// </summary>
        protected string TrimLine(string line) {
            return line.Trim().Replace("\t", "");
        }

        protected int IndexOfVarName(string s, string varName) {
            // A match followed by a letter, digit or '_' is a longer name, such as this.item12 for
            // this.item1, and is passed over.
            int i = s.IndexOf(varName);
            while(i != -1 && i + varName.Length < s.Length && (Char.IsLetterOrDigit(s[i + varName.Length]) || s[i + varName.Length] == '_'))
                i = s.IndexOf(varName, i + 1);
            return i;
        }

        /// <summary>
        /// Strips every 'this.' and ';' and trims, turning the right side of an assignment into a
        /// bare name: ' this.repositoryItemTextEdit1;' gives 'repositoryItemTextEdit1'.
        /// </summary>
        protected string ExtractVarNameFromAssign(string varName) {
            string result = varName.Replace(ThisText + ".", "").Replace(";", "").Trim();
            return result;
        }

        /// <summary>
        /// Returns the first variable of Cls whose extracted name equals the bare name, or null
        /// when none does.
        /// </summary>
        protected CodeVariable ExtractVariableFromAssign(string varName) {
            string removedVarName = ExtractVarNameFromAssign(varName);
            foreach(CodeVariable var in Cls.Variables)
                if(Cls.ExtractVarName(var) == removedVarName)
                    return var;
            return null;
        }

        /// <summary>
        /// Counts occurrences of subString, stepping past each match so matches don't overlap; one
        /// directly preceded by exclude is cancelled by the decrement. Example: in 'a(this.r);
        /// x.DefaultEdit = this.r;' with subString 'this.r' and exclude '.DefaultEdit = ', the
        /// first match counts and the second nets zero, giving 1.
        /// </summary>
        protected int CalcStringCount(string text, string subString, string exclude) {
            int result = 0; int index = 0;
            while(true) {
                int i = text.IndexOf(subString, index);
                if(i == -1)
                    return result;
                if((exclude != null) && i - exclude.Length > 0) {
                    if(text.Substring(i - exclude.Length, exclude.Length) == exclude)
                        result--;
                }
                result++;
                index = i + subString.Length;
            }
        }
        #endregion
    }

    /// <summary>
    /// Links a repository queued for removal to the container whose EditorsRepository assignment
    /// named it.
    /// </summary>
    public class PersistentRepositoryInfo {
        public CodeVariable PersistentRepository;
        public CodeVariable Container;

        public PersistentRepositoryInfo(CodeVariable persistentRepository, CodeVariable container) {
            PersistentRepository = persistentRepository;
            Container = container;
        }

        /// <summary>
        /// Linear search comparing variables with ==, which for these interface types is reference
        /// equality; returns the first pair or null.
        /// </summary>
        public static PersistentRepositoryInfo FindInfo(ArrayList list, CodeVariable persistentRepository) {
            foreach(PersistentRepositoryInfo info in list)
                if(info.PersistentRepository == persistentRepository)
                    return info;
            return null;
        }
    }
}
