// Stands in for Visual Studio's points in a text: a line and a column of a file read by the code
// model, both counted from 1. Only the members the converter calls work; every other member throws
// NotImplementedException.
using System;
using EnvDTE;
using static VsAutomation.Automation;

namespace VsAutomation {
	public class VsEditPoint : EditPoint {
		readonly VsFileCodeModel document;
		internal int Column;

		public VsEditPoint(VsFileCodeModel document, int line, int column) {
			this.document = document;
			Line = line;
			Column = column;
		}

		public int Line { get; }
		public EditPoint CreateEditPoint() => new VsEditPoint(document, Line, Column);
		public void StartOfLine() { Column = 1; }
		public void EndOfLine() { Column = document.Lines[Line - 1].Length + 1; }
		public string GetLines(int Start, int ExclusiveEnd) => document.GetLines(Start, ExclusiveEnd);
		/// <summary>Replaces the text up to another point; of the flags, Autoformat is honoured.</summary>
		public void ReplaceText(object PointOrCount, string Text, int Flags) => document.Replace(this, (VsEditPoint)PointOrCount, Text, (Flags & (int)vsEPReplaceTextOptions.vsEPReplaceTextAutoformat) != 0);

		public DTE DTE => throw NotServed;
		public TextDocument Parent => throw NotServed;
		public int LineCharOffset => throw NotServed;
		public int AbsoluteCharOffset => throw NotServed;
		public int DisplayColumn => throw NotServed;
		public bool AtEndOfDocument => throw NotServed;
		public bool AtStartOfDocument => throw NotServed;
		public bool AtEndOfLine => throw NotServed;
		public bool AtStartOfLine => throw NotServed;
		public int LineLength => throw NotServed;
		public CodeElement get_CodeElement(vsCMElement Scope) => throw NotServed;
		public bool EqualTo(TextPoint Point) => throw NotServed;
		public bool LessThan(TextPoint Point) => throw NotServed;
		public bool GreaterThan(TextPoint Point) => throw NotServed;
		public bool TryToShow(vsPaneShowHow How, object PointOrCount) => throw NotServed;
		public void CharLeft(int Count) => throw NotServed;
		public void CharRight(int Count) => throw NotServed;
		public void EndOfDocument() => throw NotServed;
		public void StartOfDocument() => throw NotServed;
		public void WordLeft(int Count) => throw NotServed;
		public void WordRight(int Count) => throw NotServed;
		public void LineUp(int Count) => throw NotServed;
		public void LineDown(int Count) => throw NotServed;
		public void MoveToPoint(TextPoint Point) => throw NotServed;
		public void MoveToLineAndOffset(int Line, int Offset) => throw NotServed;
		public void MoveToAbsoluteOffset(int Offset) => throw NotServed;
		public void SetBookmark() => throw NotServed;
		public void ClearBookmark() => throw NotServed;
		public bool NextBookmark() => throw NotServed;
		public bool PreviousBookmark() => throw NotServed;
		public void PadToColumn(int Column) => throw NotServed;
		public void Insert(string Text) => throw NotServed;
		public void InsertFromFile(string File) => throw NotServed;
		public string GetText(object PointOrCount) => throw NotServed;
		public void Copy(object PointOrCount, bool Append) => throw NotServed;
		public void Cut(object PointOrCount, bool Append) => throw NotServed;
		public void Delete(object PointOrCount) => throw NotServed;
		public void Paste() => throw NotServed;
		public bool ReadOnly(object PointOrCount) => throw NotServed;
		public bool FindPattern(string Pattern, int vsFindOptionsValue, ref EditPoint EndPoint, ref TextRanges Tags) => throw NotServed;
		public bool ReplacePattern(TextPoint Point, string Pattern, string Replace, int vsFindOptionsValue, ref TextRanges Tags) => throw NotServed;
		public void Indent(TextPoint Point, int Count) => throw NotServed;
		public void Unindent(TextPoint Point, int Count) => throw NotServed;
		public void SmartFormat(TextPoint Point) => throw NotServed;
		public void OutlineSection(object PointOrCount) => throw NotServed;
		public void ChangeCase(object PointOrCount, vsCaseOptions How) => throw NotServed;
		public void DeleteWhitespace(vsWhitespaceOptions Direction) => throw NotServed;
	}
}
