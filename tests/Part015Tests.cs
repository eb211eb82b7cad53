/*
 * Tests a converter that upgrades component code in C# and Visual Basic projects. It covers window
 * mode, console mode, a sample-project run and the line-level helpers. Output() captures
 * everything written to the console during a run. StandInConverter fills the converter's dte
 * field, so Execute can run without the automation lookup that console mode stops at.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using XtraConverter;
using Xunit;

public class Part015Tests {
	/// <summary>Converts like the example does: the Visual Studio stand-in is the converter's DTE.</summary>
	class StandInConverter : Converter {
		public StandInConverter() { dte = new VsAutomation.VsDte(); }
	}

	static string Output(Action run) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The finally puts Console.Out back even when the run throws, so later tests still write
		// to the runner's console.
		try { run(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void WindowModeIsTitledWithCopyrightAndConsoleModeStopsAtAutomationLookup() {
		WinConverter converter = new WinConverter(new string[] { "/71" });
		using(MainForm form = new MainForm(converter)) {
			Assert.StartsWith("XtraProducts v1 to v2 Converter [beta]", form.Text);
			Assert.True(form.tbLog.Multiline && form.tbLog.ReadOnly);
			// Text passed to the converter's WriteLine appears in the form's read-only log box,
			// followed by CRLF.
			Ui.Call(converter, "WriteLine", "Done!");
			Assert.Equal("Done!\r\n", form.tbLog.Text);
		}
		Exception stop = null;
		// Main is invoked through reflection, so its failure comes wrapped in
		// TargetInvocationException; Record.Exception keeps it for the assertion instead of
		// failing the test.
		string log = Output(() => stop = Record.Exception(() => Ui.Call(new Converter(), "Main", (object)new string[] { "/C", "/71", "Sample.csproj" })));
		// Split on NewLine, the log ends in an empty string, so the banner and "Loading DTE..."
		// are the only complete lines before the stop.
		Assert.Equal(new string[] { "XtraProducts v1 to v2 Converter [beta] (c) DorreNex, Build 0.0.0.0", "Loading DTE...", "" }, log.Split(new string[] { Environment.NewLine }, StringSplitOptions.None));
		// Mono has no COM: Type.GetTypeFromProgID cannot look up Visual Studio.
		Assert.IsType<NotImplementedException>(((TargetInvocationException)stop).InnerException);
	}

	[Fact]
	public void ExampleConvertsACopyOfItsSampleProjectEachRun() {
		// Example015.Main converts the project in the Scratch folder under the base directory, and
		// its results are read from there.
		string log = Output(Example015.Main), scratch = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scratch");
		string form = File.ReadAllText(Path.Combine(scratch, "Form1.cs")), project = File.ReadAllText(Path.Combine(scratch, "Sample.csproj"));
		// Log lines name each processed class and how often each action applied, such as Begin/End
		// Update 4 times.
		Assert.Contains(" # Processing class: Sample.Form1", log);
		Assert.Contains(" # Action Editor: Begin/End Update, Applied 4 time(s)", log);
		Assert.Contains(" # Action Reference Add: DevExpress.Data, Applied 1 time(s)", log);
		Assert.EndsWith("Done!" + Environment.NewLine, log);
		// Appending \n means each expected text must end a line in the converted form, not just
		// occur in it.
		foreach(string line in new string[] {
			"\t\tprivate DevExpress.XtraEditors.ComboBoxEdit comboBox1;",
			"\t\t//RemovedVariable: \t\tprivate DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;",
			"\t\t\tthis.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();",
			"\t\t\t//this.persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository();",
			"\t\t\t((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();",
			"\t\t\tthis.textEdit1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;",
			"\t\t\tthis.textEdit1.Properties.DisplayFormat.FormatString = \"n2\";",
			"\t\t\tthis.checkEdit1.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;",
			"\t\t\tthis.lookUpEdit1.Properties.ValueMember = \"ID\";",
			"\t\t\t//this.gridControl1.DefaultEdit = this.repositoryItemTextEdit1;",
			"\t\t\tthis.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {",
			"\t\t\tthis.repositoryItemCheckEdit1.Caption = \"Done\";" })
			Assert.Contains(line + "\n", form);
		// These obsolete identifiers must be gone everywhere in the converted form.
		foreach(string gone in new string[] { "XPThemeSupport", "Border3D", "EditorsRepository", "LookUpData" }) Assert.DoesNotContain(gone, form);
		Assert.DoesNotContain("DevExpress.XtraEditors.Core", project);
		Assert.Contains("<Reference Name=\"DevExpress.Data\" AssemblyName=\"DevExpress.Data\" />", project);
		Assert.True(File.Exists(Path.Combine(scratch, "$$Convert.sln")));
		// A second run must give the same log and form text, which holds only if each run starts
		// again from an unconverted copy.
		Assert.Equal(log, Output(Example015.Main));
		Assert.Equal(form, File.ReadAllText(Path.Combine(scratch, "Form1.cs")));
	}

	[Fact]
	public void VisualBasicConverterWritesVbAndKeepsWhatIsStillInUse() {
		string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Part015Vb");
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "Sample.vbproj"), "<VisualStudioProject><VisualBasic><Build><References /></Build><Files><Include><File RelPath=\"Form1.vb\" /></Include></Files></VisualBasic></VisualStudioProject>");
		// The form's lines are joined with \n. It holds a repository item that can be removed
		// alongside items still in use elsewhere.
		File.WriteAllText(Path.Combine(folder, "Form1.vb"), string.Join("\n",
			"Public Class Form1",
			"    Inherits System.Windows.Forms.Form",
			"    Friend WithEvents TextEdit1 As DevExpress.XtraEditors.TextEdit",
			"    Friend WithEvents GridControl1 As DevExpress.XtraGrid.GridControl",
			"    Friend WithEvents TreeList1 As DevExpress.XtraTreeList.TreeList",
			"    Friend WithEvents RepositoryItemTextEdit1 As DevExpress.XtraEditors.Repository.RepositoryItemTextEdit",
			"    Friend WithEvents RepositoryItemTextEdit12 As DevExpress.XtraEditors.Repository.RepositoryItemTextEdit",
			"    Friend WithEvents RepositoryItemCheckEdit1 As DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit",
			"    Friend WithEvents PersistentRepository1 As DevExpress.XtraEditors.Repository.PersistentRepository",
			"    <System.Diagnostics.DebuggerStepThrough()> Private Sub InitializeComponent()",
			"        Me.RepositoryItemTextEdit1 = New DevExpress.XtraEditors.Repository.RepositoryItemTextEdit",
			"        Me.PersistentRepository1 = New DevExpress.XtraEditors.Repository.PersistentRepository",
			"        CType(Me.TextEdit1, System.ComponentModel.ISupportInitialize).BeginInit()",
			"        Me.TextEdit1.Properties.Format = System.Globalization.DateTimeFormatInfo.CurrentInfo ' dates",
			"        Me.TextEdit1.Properties.Format = Nothing",
			"        Me.GridControl1.DefaultEdit = Me.RepositoryItemTextEdit1",
			"        Me.GridControl1.EditorsRepository = Me.PersistentRepository1",
			"        Me.PersistentRepository1.Items.Add(Me.RepositoryItemCheckEdit1)",
			"        Me.PersistentRepository1.Name = \"PersistentRepository1\"",
			"        Me.TreeList1.DefaultEdit = Me.RepositoryItemCheckEdit1",
			"        Me.RepositoryItemTextEdit12.Name = \"RepositoryItemTextEdit12\"",
			"    End Sub",
			"End Class"));
		// The console output of Execute is captured only to keep it off the console.
		Output(() => new StandInConverter().Execute(new string[] { Path.Combine(folder, "Sample.vbproj"), "/71" }));
		// RepositoryItemTextEdit1, used only by its creation and a DefaultEdit, is commented out
		// at each use. The DateTimeFormatInfo Format line becomes a DateTime FormatType line, and
		// the Nothing one goes. BeginInit now targets Properties, and EditorsRepository becomes
		// ExternalRepository. TreeList1's DefaultEdit is dropped, while RepositoryItemTextEdit12,
		// whose name only starts with the removed one, stays, as does the check edit still added
		// to the repository.
		Assert.Equal(string.Join("\n",
			"Public Class Form1",
			"    Inherits System.Windows.Forms.Form",
			"    Friend WithEvents TextEdit1 As DevExpress.XtraEditors.TextEdit",
			"    Friend WithEvents GridControl1 As DevExpress.XtraGrid.GridControl",
			"    Friend WithEvents TreeList1 As DevExpress.XtraTreeList.TreeList",
			"    'RemovedVariable:     Friend WithEvents RepositoryItemTextEdit1 As DevExpress.XtraEditors.Repository.RepositoryItemTextEdit",
			"    Friend WithEvents RepositoryItemTextEdit12 As DevExpress.XtraEditors.Repository.RepositoryItemTextEdit",
			"    Friend WithEvents RepositoryItemCheckEdit1 As DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit",
			"    Friend WithEvents PersistentRepository1 As DevExpress.XtraEditors.Repository.PersistentRepository",
			"    <System.Diagnostics.DebuggerStepThrough()> Private Sub InitializeComponent()",
			"        'Me.RepositoryItemTextEdit1 = New DevExpress.XtraEditors.Repository.RepositoryItemTextEdit",
			"        Me.PersistentRepository1 = New DevExpress.XtraEditors.Repository.PersistentRepository",
			"        CType(Me.TextEdit1.Properties, System.ComponentModel.ISupportInitialize).BeginInit()",
			"        Me.TextEdit1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime",
			"        'Me.GridControl1.DefaultEdit = Me.RepositoryItemTextEdit1",
			"        Me.GridControl1.ExternalRepository = Me.PersistentRepository1",
			"        Me.PersistentRepository1.Items.Add(Me.RepositoryItemCheckEdit1)",
			"        Me.PersistentRepository1.Name = \"PersistentRepository1\"",
			"        Me.RepositoryItemTextEdit12.Name = \"RepositoryItemTextEdit12\"",
			"    End Sub",
			"End Class"), File.ReadAllText(Path.Combine(folder, "Form1.vb")));
	}

	[Fact]
	public void LineConverterAppliesEachActionAndCountsUsesOutsideTheExcludedAssignment() {
		// CRLF, LF and CR all split lines, and the trailing CR yields a final empty line.
		ArrayList lines = LinesConverter.TextToLines("a\r\nb\nc\r");
		Assert.Equal(new object[] { "a", "b", "c", "" }, lines.ToArray());
		// Joining with CRLF turns a, b, c and an empty last line into three CRLF-ended lines, and
		// empty text comes back empty.
		Assert.Equal("a\r\nb\r\nc\r\n", LinesConverter.LinesToText(lines));
		Assert.Equal("", LinesConverter.LinesToText(LinesConverter.TextToLines("")));

		// A ClassConverter built from nulls is enough for these line-level calls.
		BaseLanguageConverter converter = new BaseLanguageConverter(new ClassConverter(null, null, null, null), "head\r\nx\r\ny");
		// Indices count from 0 in the current list: inserting "new" at 1 moves x to 2 and y to 3,
		// so ReplaceLine 2 changes x, RemoveLine 3 drops y, and None changes nothing.
		Ui.Call(converter, "ProcessAction", ConvertAction.InsertLine, 1, "new");
		Ui.Call(converter, "ProcessAction", ConvertAction.ReplaceLine, 2, "X");
		Ui.Call(converter, "ProcessAction", ConvertAction.RemoveLine, 3, null);
		Ui.Call(converter, "ProcessAction", ConvertAction.None, 1, "ignored");
		Assert.Equal("head\r\nnew\r\nX", converter.GetText());

		string text = "this.a = new A();\nthis.g.DefaultEdit = this.a;\nthis.a.Name = \"a\";";
		// "this.a" occurs three times; excluding ".DefaultEdit = " drops the occurrence right
		// after it, leaving 2.
		Assert.Equal(2, Ui.Call(converter, "CalcStringCount", text, "this.a", ".DefaultEdit = "));
		Assert.Equal(3, Ui.Call(converter, "CalcStringCount", text, "this.a", null));
		// An excluded text that would start the text itself is not seen.
		Assert.Equal(1, Ui.Call(converter, "CalcStringCount", ".DefaultEdit = this.a", "this.a", ".DefaultEdit = "));
	}
}
