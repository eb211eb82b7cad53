// Stands in for Visual Studio's code model of a C# or VB file: namespaces, classes, fields and
// methods with their spans, read from the source and read anew after each edit made through an
// edit point; the file is written back when the solution is closed with saving. Only the members
// the converter calls work; every other member throws NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using EnvDTE;
using static VsAutomation.Automation;

namespace VsAutomation {
	public class VsFileCodeModel : FileCodeModel {
		internal readonly List<string> Lines;
		readonly string fileName, newLine;
		readonly bool visualBasic;
		bool changed;
		List<VsCodeElement> elements;
		readonly Dictionary<string, VsCodeElement> known = new Dictionary<string, VsCodeElement>();

		public VsFileCodeModel(string fileName) {
			this.fileName = fileName;
			visualBasic = Path.GetExtension(fileName).ToLower() == ".vb";
			string text = File.ReadAllText(fileName);
			newLine = text.Contains("\r\n") ? "\r\n" : "\n";
			Lines = new List<string>(Regex.Split(text, "\r\n|\r|\n"));
			Read();
		}

		public string Language => visualBasic ? CodeModelLanguageConstants.vsCMLanguageVB : CodeModelLanguageConstants.vsCMLanguageCSharp;
		public CodeElements CodeElements => new VsCodeElements(elements);

		internal string GetLines(int start, int exclusiveEnd) => string.Join(newLine, Lines.GetRange(start - 1, exclusiveEnd - start));

		/// <summary>
		/// Replaces the text between two points. Autoformat indents the new text like the line it
		/// replaces: where only indentation stands before the start, the new text brings its own, and
		/// its lines that have none get that line's indentation.
		/// </summary>
		internal void Replace(VsEditPoint from, VsEditPoint to, string text, bool autoformat) {
			if(to.Line < from.Line || to.Line == from.Line && to.Column < from.Column) {
				VsEditPoint point = from;
				from = to;
				to = point;
			}
			string first = Lines[from.Line - 1], before = first.Substring(0, from.Column - 1);
			string indentation = first.Substring(0, first.Length - first.TrimStart().Length);
			if(autoformat && before.Trim() == "") before = "";
			string[] inserted = Regex.Split(text, "\r\n|\r|\n");
			for(int i = 0; i < inserted.Length; i++)
				if(autoformat && (i > 0 || before == "") && inserted[i] != "" && !char.IsWhiteSpace(inserted[i][0])) inserted[i] = indentation + inserted[i];
			inserted[0] = before + inserted[0];
			inserted[inserted.Length - 1] += Lines[to.Line - 1].Substring(to.Column - 1);
			Lines.RemoveRange(from.Line - 1, to.Line - from.Line + 1);
			Lines.InsertRange(from.Line - 1, inserted);
			changed = true;
			Read();
		}

		internal void SaveChanges() {
			if(changed) File.WriteAllText(fileName, string.Join(newLine, Lines));
			changed = false;
		}

		/// <summary>
		/// Reads the declarations anew. An element keeps its object while its kind and full name stay,
		/// so what the converter holds follows each edit; one gone from the text has no points any more.
		/// </summary>
		void Read() {
			foreach(VsCodeElement element in known.Values) element.Found = false;
			elements = new List<VsCodeElement>();
			if(visualBasic) ReadVisualBasic(); else ReadCSharp();
		}

		T Declare<T>(VsCodeElement parent, string name, int line, int column) where T : VsCodeElement, new() {
			string fullName = parent == null ? name : parent.FullName + "." + name, key = typeof(T).Name + " " + fullName;
			VsCodeElement element;
			// Overloads of a method are told apart by their order.
			while(known.TryGetValue(key, out element) && element.Found) key += "'";
			if(element == null) known[key] = element = new T();
			element.Set(this, name, fullName, line, column);
			(parent == null ? elements : parent.Declared).Add(element);
			return (T)element;
		}

		/// <summary>
		/// Walks the C# text past comments, literals and preprocessor lines. The text since the last
		/// ';', '{' or '}' is the header that tells what the next one ends or opens.
		/// </summary>
		void ReadCSharp() {
			Stack<VsCodeElement> scopes = new Stack<VsCodeElement>();	// null for a block that holds no declarations
			StringBuilder header = new StringBuilder();
			int startLine = 0, startColumn = 0;
			bool inComment = false;
			for(int l = 0; l < Lines.Count; l++) {
				string text = Lines[l];
				if(!inComment && text.TrimStart().StartsWith("#")) continue;
				for(int c = 0; c < text.Length; c++) {
					string two = text.Substring(c, Math.Min(2, text.Length - c));
					if(inComment) {
						if(two == "*/") {
							inComment = false;
							c++;
						}
						continue;
					}
					if(two == "//") break;
					if(two == "/*") {
						inComment = true;
						c++;
						continue;
					}
					char ch = text[c];
					if(header.Length == 0) {
						if(char.IsWhiteSpace(ch)) continue;
						startLine = l + 1;
						startColumn = c + 1;
					}
					VsCodeElement scope = scopes.Count == 0 ? null : scopes.Peek();
					if(ch == '{') scopes.Push(scopes.Count == 0 || scope is VsCodeNamespace || scope is VsCodeClass ? ReadBlock(scope, header.ToString(), startLine, startColumn) : null);
					else if(ch == '}') {
						if(scopes.Count > 0 && (scope = scopes.Pop()) != null) scope.SetEnd(l + 1, c + 2);
					} else if(ch == ';') {
						if(scope is VsCodeClass) ReadField(scope, header.ToString(), startLine, startColumn)?.SetEnd(l + 1, c + 2);
					} else if(ch == '"' || ch == '\'') {
						int end = EndOfLiteral(text, c);
						header.Append(text, c, end - c + 1);
						c = end;
						continue;
					} else {
						header.Append(ch);
						continue;
					}
					header.Clear();
				}
				if(header.Length > 0) header.Append(' ');
			}
		}

		VsCodeElement ReadBlock(VsCodeElement scope, string header, int line, int column) {
			header = Regex.Replace(header, @"^(\s*\[[^\]]*\])*", "");
			Match match = Regex.Match(header, @"\bnamespace\s+([\w.]+)");
			if(match.Success) return Declare<VsCodeNamespace>(scope, match.Groups[1].Value, line, column);
			if((match = Regex.Match(header, @"\bclass\s+(\w+)")).Success) return Declare<VsCodeClass>(scope, match.Groups[1].Value, line, column);
			// A method or constructor has a name and '(' in its header, and no '=' as a field's
			// initializer would have.
			if(scope is VsCodeClass && !header.Contains("=") && (match = Regex.Match(header, @"(\w+)\s*\(")).Success) return Declare<VsCodeFunction>(scope, match.Groups[1].Value, line, column);
			return null;
		}

		VsCodeVariable ReadField(VsCodeElement scope, string header, int line, int column) {
			string declaration = Regex.Replace(header.Split('=')[0], @"^(\s*\[[^\]]*\])*", "").Trim();
			Match match = Regex.Match(declaration, @"^((?:(?:public|private|protected|internal|static|readonly|const|volatile|new)\s+)*)([^()]+?)\s+(\w+)$");
			if(!match.Success || match.Groups[2].Value.StartsWith("event ")) return null;
			VsCodeVariable variable = Declare<VsCodeVariable>(scope, match.Groups[3].Value, line, column);
			variable.SetType(match.Groups[2].Value, match.Groups[1].Value);
			return variable;
		}

		/// <summary>The index of a literal's closing quote; a verbatim string doubles its quotes.</summary>
		static int EndOfLiteral(string text, int start) {
			bool verbatim = start > 0 && text[start - 1] == '@';
			for(int i = start + 1; i < text.Length; i++) {
				if(text[i] == '\\' && !verbatim) i++;
				else if(text[i] == text[start]) {
					if(!verbatim || i + 1 == text.Length || text[i + 1] != text[start]) return i;
					i++;
				}
			}
			return text.Length - 1;
		}

		/// <summary>
		/// Reads VB statements line by line, comments left out, a line ending in " _" going on in the
		/// next; each block opened here is closed by its End statement.
		/// </summary>
		void ReadVisualBasic() {
			Stack<VsCodeElement> scopes = new Stack<VsCodeElement>();	// null for a block that holds no declarations
			const RegexOptions options = RegexOptions.IgnoreCase;
			for(int l = 0; l < Lines.Count; l++) {
				int line = l + 1, column = Lines[l].Length - Lines[l].TrimStart().Length + 1;
				string statement = WithoutComment(Lines[l]);
				while(statement.EndsWith(" _") && l + 1 < Lines.Count) statement = statement.Substring(0, statement.Length - 1) + WithoutComment(Lines[++l]);
				statement = Regex.Replace(statement.Trim(), @"^<[^>]*>\s*", "");
				VsCodeElement scope = scopes.Count == 0 ? null : scopes.Peek();
				Match match;
				if(Regex.IsMatch(statement, @"^End\s+(Namespace|Class|Module|Structure|Interface|Enum|Sub|Function|Property)\b", options)) {
					if(scopes.Count > 0 && (scope = scopes.Pop()) != null) scope.SetEnd(l + 1, Lines[l].Length + 1);
				} else if(scopes.Count > 0 && !(scope is VsCodeNamespace || scope is VsCodeClass)) continue;
				else if((match = Regex.Match(statement, @"^Namespace\s+([\w.]+)", options)).Success) scopes.Push(Declare<VsCodeNamespace>(scope, match.Groups[1].Value, line, column));
				else if((match = Regex.Match(statement, @"^(\w+\s+)*?(Class|Module|Structure|Interface|Enum)\s+(\w+)", options)).Success)
					scopes.Push(match.Groups[2].Value.ToLower() == "class" ? Declare<VsCodeClass>(scope, match.Groups[3].Value, line, column) : null);
				else if(!(scope is VsCodeClass)) continue;
				else if((match = Regex.Match(statement, @"^((Public|Private|Protected|Friend|Shared|Overrides|Overridable|Overloads|NotOverridable|Shadows|ReadOnly|WriteOnly|Default)\s+)*(Sub|Function|Property)\s+(\w+)", options)).Success)
					scopes.Push(match.Groups[3].Value.ToLower() == "property" ? null : Declare<VsCodeFunction>(scope, match.Groups[4].Value, line, column));
				else if((match = Regex.Match(statement, @"^((?:(?:Public|Private|Protected|Friend|Dim|Shared|ReadOnly|WithEvents|Shadows|Const)\s+)+)(\w+)\s+As\s+(?:New\s+)?([\w.]+)", options)).Success) {
					VsCodeVariable variable = Declare<VsCodeVariable>(scope, match.Groups[2].Value, line, column);
					variable.SetType(match.Groups[3].Value, match.Groups[1].Value);
					variable.SetEnd(l + 1, Lines[l].Length + 1);
				}
			}
		}

		static string WithoutComment(string line) {
			bool inString = false;
			for(int i = 0; i < line.Length; i++) {
				if(line[i] == '"') inString = !inString;
				else if(line[i] == '\'' && !inString) return line.Substring(0, i);
			}
			return line;
		}

		public DTE DTE => throw NotServed;
		public ProjectItem Parent => throw NotServed;
		public CodeElement CodeElementFromPoint(TextPoint Point, vsCMElement Scope) => throw NotServed;
		public CodeNamespace AddNamespace(string Name, object Position) => throw NotServed;
		public CodeClass AddClass(string Name, object Position, object Bases, object ImplementedInterfaces, vsCMAccess Access) => throw NotServed;
		public CodeInterface AddInterface(string Name, object Position, object Bases, vsCMAccess Access) => throw NotServed;
		public CodeFunction AddFunction(string Name, vsCMFunction Kind, object Type, object Position, vsCMAccess Access) => throw NotServed;
		public CodeVariable AddVariable(string Name, object Type, object Position, vsCMAccess Access) => throw NotServed;
		public CodeAttribute AddAttribute(string Name, string Value, object Position) => throw NotServed;
		public CodeStruct AddStruct(string Name, object Position, object Bases, object ImplementedInterfaces, vsCMAccess Access) => throw NotServed;
		public CodeEnum AddEnum(string Name, object Position, object Bases, vsCMAccess Access) => throw NotServed;
		public CodeDelegate AddDelegate(string Name, object Type, object Position, vsCMAccess Access) => throw NotServed;
		public void Remove(object Element) => throw NotServed;
	}

	public class VsCodeElements : CodeElements {
		readonly List<VsCodeElement> list;
		public VsCodeElements(List<VsCodeElement> list) { this.list = list; }
		public int Count => list.Count;
		public CodeElement Item(object index) => list[(int)index - 1];

		public DTE DTE => throw NotServed;
		public object Parent => throw NotServed;
		public IEnumerator GetEnumerator() => throw NotServed;
		public void Reserved1(object Element) => throw NotServed;
		public bool CreateUniqueID(string Prefix, ref string NewName) => throw NotServed;
	}

	/// <summary>What the kinds of code elements share: the name, the members and the span in the file.</summary>
	public abstract class VsCodeElement : CodeElement {
		internal bool Found;
		internal readonly List<VsCodeElement> Declared = new List<VsCodeElement>();
		VsFileCodeModel document;
		string name, fullName;
		int startLine, startColumn, endLine, endColumn;

		internal void Set(VsFileCodeModel document, string name, string fullName, int line, int column) {
			Found = true;
			Declared.Clear();
			this.document = document;
			this.name = name;
			this.fullName = fullName;
			startLine = line;
			startColumn = column;
		}

		internal void SetEnd(int line, int column) {
			endLine = line;
			endColumn = column;
		}

		public string Name { get => name; set => throw NotServed; }
		public string FullName => fullName;
		public abstract vsCMElement Kind { get; }
		public CodeElements Members => new VsCodeElements(Declared);
		public TextPoint StartPoint => Point(startLine, startColumn);
		public TextPoint EndPoint => Point(endLine, endColumn);

		TextPoint Point(int line, int column) {
			if(!Found) throw new InvalidOperationException(fullName + " is no longer in the file.");
			return new VsEditPoint(document, line, column);
		}

		public DTE DTE => throw NotServed;
		public CodeElements Collection => throw NotServed;
		public ProjectItem ProjectItem => throw NotServed;
		public bool IsCodeType => throw NotServed;
		public vsCMInfoLocation InfoLocation => throw NotServed;
		public CodeElements Children => throw NotServed;
		public string Language => throw NotServed;
		public object ExtenderNames => throw NotServed;
		public object get_Extender(string ExtenderName) => throw NotServed;
		public string ExtenderCATID => throw NotServed;
		public TextPoint GetStartPoint(vsCMPart Part) => throw NotServed;
		public TextPoint GetEndPoint(vsCMPart Part) => throw NotServed;
		public object Parent => throw NotServed;
		public string DocComment { get => throw NotServed; set => throw NotServed; }
		public string Comment { get => throw NotServed; set => throw NotServed; }
		public CodeElements Attributes => throw NotServed;
		public CodeAttribute AddAttribute(string Name, string Value, object Position) => throw NotServed;
		public string get_Prototype(int Flags) => throw NotServed;
		public bool IsShared { get => throw NotServed; set => throw NotServed; }
		public CodeClass AddClass(string Name, object Position, object Bases, object ImplementedInterfaces, vsCMAccess Access) => throw NotServed;
		public CodeStruct AddStruct(string Name, object Position, object Bases, object ImplementedInterfaces, vsCMAccess Access) => throw NotServed;
		public CodeEnum AddEnum(string Name, object Position, object Bases, vsCMAccess Access) => throw NotServed;
		public CodeDelegate AddDelegate(string Name, object Type, object Position, vsCMAccess Access) => throw NotServed;
	}

	public class VsCodeNamespace : VsCodeElement, CodeNamespace {
		public override vsCMElement Kind => vsCMElement.vsCMElementNamespace;

		public CodeNamespace AddNamespace(string Name, object Position) => throw NotServed;
		public CodeInterface AddInterface(string Name, object Position, object Bases, vsCMAccess Access) => throw NotServed;
		public void Remove(object Element) => throw NotServed;
	}

	public class VsCodeClass : VsCodeElement, CodeClass, CodeType {
		public override vsCMElement Kind => vsCMElement.vsCMElementClass;

		public CodeNamespace Namespace => throw NotServed;
		public CodeElements Bases => throw NotServed;
		public vsCMAccess Access { get => throw NotServed; set => throw NotServed; }
		public bool get_IsDerivedFrom(string FullName) => throw NotServed;
		public CodeElements DerivedTypes => throw NotServed;
		public CodeElements ImplementedInterfaces => throw NotServed;
		public bool IsAbstract { get => throw NotServed; set => throw NotServed; }
		public CodeElement AddBase(object Base, object Position) => throw NotServed;
		public void RemoveBase(object Element) => throw NotServed;
		public void RemoveMember(object Element) => throw NotServed;
		public CodeInterface AddImplementedInterface(object Base, object Position) => throw NotServed;
		public CodeFunction AddFunction(string Name, vsCMFunction Kind, object Type, object Position, vsCMAccess Access, object Location) => throw NotServed;
		public CodeVariable AddVariable(string Name, object Type, object Position, vsCMAccess Access, object Location) => throw NotServed;
		public CodeProperty AddProperty(string GetterName, string PutterName, object Type, object Position, vsCMAccess Access, object Location) => throw NotServed;
		public void RemoveInterface(object Element) => throw NotServed;
	}

	/// <summary>A field, which is also the reference to its type: the type as the declaration writes it.</summary>
	public class VsCodeVariable : VsCodeElement, CodeVariable, CodeTypeRef {
		string typeName;
		vsCMAccess access;

		internal void SetType(string typeName, string modifiers) {
			this.typeName = typeName;
			List<string> words = new List<string>(modifiers.ToLower().Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
			bool isProtected = words.Contains("protected"), isProject = words.Contains("internal") || words.Contains("friend");
			if(words.Contains("public")) access = vsCMAccess.vsCMAccessPublic;
			else if(isProtected && isProject) access = vsCMAccess.vsCMAccessProjectOrProtected;
			else access = isProtected ? vsCMAccess.vsCMAccessProtected : isProject ? vsCMAccess.vsCMAccessProject : vsCMAccess.vsCMAccessPrivate;
		}

		public override vsCMElement Kind => vsCMElement.vsCMElementVariable;
		public CodeTypeRef Type { get => this; set => throw NotServed; }
		public string AsFullName => typeName;
		public vsCMAccess Access { get => access; set => throw NotServed; }

		public object InitExpression { get => throw NotServed; set => throw NotServed; }
		public bool IsConstant { get => throw NotServed; set => throw NotServed; }
		public vsCMTypeRef TypeKind => throw NotServed;
		public CodeType CodeType { get => throw NotServed; set => throw NotServed; }
		public CodeTypeRef ElementType { get => throw NotServed; set => throw NotServed; }
		public string AsString => throw NotServed;
		public int Rank { get => throw NotServed; set => throw NotServed; }
		public CodeTypeRef CreateArrayType(int Rank) => throw NotServed;
	}

	public class VsCodeFunction : VsCodeElement, CodeFunction {
		public override vsCMElement Kind => vsCMElement.vsCMElementFunction;

		public vsCMFunction FunctionKind => throw NotServed;
		public CodeTypeRef Type { get => throw NotServed; set => throw NotServed; }
		public CodeElements Parameters => throw NotServed;
		public vsCMAccess Access { get => throw NotServed; set => throw NotServed; }
		public bool IsOverloaded => throw NotServed;
		public bool MustImplement { get => throw NotServed; set => throw NotServed; }
		public CodeElements Overloads => throw NotServed;
		public bool CanOverride { get => throw NotServed; set => throw NotServed; }
		public CodeParameter AddParameter(string Name, object Type, object Position) => throw NotServed;
		public void RemoveParameter(object Element) => throw NotServed;
	}
}
