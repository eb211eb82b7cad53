/*
 * Checks the toolbox form's product rules through a subclass that reaches its protected CheckApp
 * and PrintApps: a list of names passes or fails, and the printed labels list every supported
 * product.
 */
using System.Collections;
using System.Windows.Forms;
using ToolBoxCreator;
using Xunit;

public class Part013Tests {
	/// <summary>Opens the form's protected product rules to the tests.</summary>
	class ToolBoxFormForTest : toolBoxForm {
		public ToolBoxFormForTest() : base(new string[0]) { }
		public bool Check(params string[] appNames) { return CheckApp(new ArrayList(appNames)); }
		public void Print() { PrintApps(); }
	}

	[Fact]
	public void CheckAppAcceptsAListHoldingAKnownAppAndRejectsUnknownOnes() {
		using(ToolBoxFormForTest form = new ToolBoxFormForTest()) {
			// A list passes when any single name is known; matching is case-sensitive, and an
			// empty list fails.
			Assert.True(form.Check("XtraGrid"));
			Assert.True(form.Check("NoSuchApp", "XPO"));
			Assert.False(form.Check("NoSuchApp"));
			Assert.False(form.Check("xtragrid"));
			Assert.False(form.Check());
		}
	}

	[Fact]
	public void PrintAppsListsEachAppNameOnceSorted() {
		using(ToolBoxFormForTest form = new ToolBoxFormForTest()) {
			form.Print();
			string[] expected = { "ASPxDataControls", "ASPxGrid2", "ASPxNavigation", "CodeRush", "XPO", "XtraBars", "XtraBarsOld",
				"XtraEditors", "XtraEditorsOld", "XtraGrid", "XtraNavBar", "XtraPrintingSystem", "XtraTreeList", "XtraVerticalGrid" };
			Assert.Equal("Supported products:", Ui.Field<Label>(form, "label1").Text);
			// label2 holds each name on its own line, indented three spaces and ending with CRLF,
			// each name once and in sorted order.
			Assert.Equal("   " + string.Join("\r\n   ", expected) + "\r\n", Ui.Field<Label>(form, "label2").Text);
		}
	}
}
