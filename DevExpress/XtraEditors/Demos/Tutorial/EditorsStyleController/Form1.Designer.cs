namespace DevExpress.XtraEditors.Demos.Tutorial.EditorsStyleController {
	public partial class Form1 {
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			pnlHint = new DevExpress.Utils.Frames.NotePanel();
			pnlEditors = new System.Windows.Forms.Panel();
			textEdit1 = new DevExpress.XtraEditors.TextEdit();
			buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
			checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
			spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
			comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			imageComboBoxEdit1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
			imageList1 = new System.Windows.Forms.ImageList(components);
			dateEdit1 = new DevExpress.XtraEditors.DateEdit();
			colorEdit1 = new DevExpress.XtraEditors.ColorEdit();
			calcEdit1 = new DevExpress.XtraEditors.CalcEdit();
			memoExEdit1 = new DevExpress.XtraEditors.MemoExEdit();
			imageEdit1 = new DevExpress.XtraEditors.ImageEdit();
			splitter1 = new System.Windows.Forms.Splitter();
			pnlStyles = new System.Windows.Forms.Panel();
			pgMain = new System.Windows.Forms.PropertyGrid();
			splitter2 = new System.Windows.Forms.Splitter();
			groupBox1 = new System.Windows.Forms.GroupBox();
			radioButton1 = new DevExpress.XtraEditors.CheckEdit();
			radioButton2 = new DevExpress.XtraEditors.CheckEdit();
			radioButton3 = new DevExpress.XtraEditors.CheckEdit();
			radioButton4 = new DevExpress.XtraEditors.CheckEdit();
			styleController1 = new DevExpress.XtraEditors.StyleController(components);
			styleController2 = new DevExpress.XtraEditors.StyleController(components);
			styleController3 = new DevExpress.XtraEditors.StyleController(components);
			styleController4 = new DevExpress.XtraEditors.StyleController(components);
			defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(components);
			pnlEditors.SuspendLayout();
			pnlStyles.SuspendLayout();
			groupBox1.SuspendLayout();
			SuspendLayout();
			// 
			// pnlHint
			// 
			pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			pnlHint.Name = "pnlHint";
			pnlHint.Size = new System.Drawing.Size(560, 28);
			pnlHint.TabIndex = 0;
			// 
			// pnlEditors
			// 
			pnlEditors.Controls.AddRange(new System.Windows.Forms.Control[] {textEdit1, buttonEdit1, checkEdit1, spinEdit1, comboBoxEdit1, imageComboBoxEdit1, dateEdit1, colorEdit1, calcEdit1, memoExEdit1, imageEdit1});
			pnlEditors.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlEditors.Name = "pnlEditors";
			pnlEditors.TabIndex = 1;
			// 
			// textEdit1
			// 
			textEdit1.EditValue = "Text Edit";
			textEdit1.Location = new System.Drawing.Point(16, 12);
			textEdit1.Name = "textEdit1";
			textEdit1.Size = new System.Drawing.Size(264, 22);
			// 
			// buttonEdit1
			// 
			buttonEdit1.EditValue = "Button Edit";
			buttonEdit1.Location = new System.Drawing.Point(16, 43);
			buttonEdit1.Name = "buttonEdit1";
			buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
			buttonEdit1.Size = new System.Drawing.Size(264, 22);
			buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(buttonEdit1_ButtonClick);
			// 
			// checkEdit1
			// 
			checkEdit1.Location = new System.Drawing.Point(16, 74);
			checkEdit1.Name = "checkEdit1";
			checkEdit1.Properties.Caption = "Check Edit";
			checkEdit1.Size = new System.Drawing.Size(264, 22);
			// 
			// spinEdit1
			// 
			spinEdit1.EditValue = new decimal(new int[] {25, 0, 0, 0});
			spinEdit1.Location = new System.Drawing.Point(16, 105);
			spinEdit1.Name = "spinEdit1";
			spinEdit1.Size = new System.Drawing.Size(264, 22);
			// 
			// comboBoxEdit1
			// 
			comboBoxEdit1.EditValue = "Combo Box Edit";
			comboBoxEdit1.Location = new System.Drawing.Point(16, 136);
			comboBoxEdit1.Name = "comboBoxEdit1";
			comboBoxEdit1.Properties.Items.AddRange(new object[] {"Combo Box Edit", "Item 2", "Item 3"});
			comboBoxEdit1.Size = new System.Drawing.Size(264, 22);
			// 
			// imageComboBoxEdit1
			// 
			imageComboBoxEdit1.Location = new System.Drawing.Point(16, 167);
			imageComboBoxEdit1.Name = "imageComboBoxEdit1";
			imageComboBoxEdit1.Properties.Items.AddRange(new object[] {
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Image Combo Box Edit", 1, 0),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Item 2", 2, 1),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Item 3", 3, 2)});
			imageComboBoxEdit1.Properties.SmallImages = imageList1;
			imageComboBoxEdit1.EditValue = 1;
			imageComboBoxEdit1.Size = new System.Drawing.Size(264, 22);
			// 
			// imageList1
			// 
			imageList1.ImageSize = new System.Drawing.Size(16, 16);
			imageList1.Images.AddStrip(((System.Drawing.Image)(resources.GetObject("imageList1.ImageStrip"))));
			// 
			// dateEdit1
			// 
			dateEdit1.EditValue = new System.DateTime(2003, 7, 24, 0, 0, 0, 0);
			dateEdit1.Location = new System.Drawing.Point(16, 198);
			dateEdit1.Name = "dateEdit1";
			dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			dateEdit1.Size = new System.Drawing.Size(264, 22);
			// 
			// colorEdit1
			// 
			colorEdit1.EditValue = System.Drawing.Color.SteelBlue;
			colorEdit1.Location = new System.Drawing.Point(16, 229);
			colorEdit1.Name = "colorEdit1";
			colorEdit1.Size = new System.Drawing.Size(264, 22);
			// 
			// calcEdit1
			// 
			calcEdit1.EditValue = new decimal(new int[] {1250, 0, 0, 131072});
			calcEdit1.Location = new System.Drawing.Point(16, 260);
			calcEdit1.Name = "calcEdit1";
			calcEdit1.Size = new System.Drawing.Size(264, 22);
			// 
			// memoExEdit1
			// 
			memoExEdit1.EditValue = "Memo Ex Edit\r\nwith a second line";
			memoExEdit1.Location = new System.Drawing.Point(16, 291);
			memoExEdit1.Name = "memoExEdit1";
			memoExEdit1.Size = new System.Drawing.Size(264, 22);
			// 
			// imageEdit1
			// 
			imageEdit1.EditValue = resources.GetObject("imageEdit1.EditValue");
			imageEdit1.Location = new System.Drawing.Point(16, 322);
			imageEdit1.Name = "imageEdit1";
			imageEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			imageEdit1.Size = new System.Drawing.Size(264, 22);
			imageEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(imageEdit1_ButtonClick);
			// 
			// splitter1
			// 
			splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			splitter1.Name = "splitter1";
			splitter1.Size = new System.Drawing.Size(4, 368);
			splitter1.TabIndex = 2;
			splitter1.TabStop = false;
			// 
			// pnlStyles
			// 
			pnlStyles.Controls.AddRange(new System.Windows.Forms.Control[] {pgMain, splitter2, groupBox1});
			pnlStyles.Dock = System.Windows.Forms.DockStyle.Right;
			pnlStyles.Name = "pnlStyles";
			pnlStyles.Size = new System.Drawing.Size(260, 368);
			pnlStyles.TabIndex = 3;
			// 
			// pgMain
			// 
			pgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			pgMain.HelpVisible = false;
			pgMain.Name = "pgMain";
			pgMain.TabIndex = 2;
			pgMain.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(pgMain_PropertyValueChanged);
			// 
			// splitter2
			// 
			splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			splitter2.Name = "splitter2";
			splitter2.Size = new System.Drawing.Size(260, 3);
			splitter2.TabIndex = 1;
			splitter2.TabStop = false;
			// 
			// groupBox1
			// 
			groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {radioButton1, radioButton2, radioButton3, radioButton4});
			groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(260, 136);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "Style Controllers";
			// 
			// radioButton1
			// 
			radioButton1.AccessibleName = "1";
			radioButton1.Location = new System.Drawing.Point(10, 20);
			radioButton1.Name = "radioButton1";
			radioButton1.Properties.Caption = "Flat, Tahoma on white";
			radioButton1.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			radioButton1.Properties.RadioGroupIndex = 1;
			radioButton1.Size = new System.Drawing.Size(240, 24);
			radioButton1.CheckedChanged += new System.EventHandler(radioButton1_CheckedChanged);
			// 
			// radioButton2
			// 
			radioButton2.AccessibleName = "2";
			radioButton2.Location = new System.Drawing.Point(10, 48);
			radioButton2.Name = "radioButton2";
			radioButton2.Properties.Caption = "3D, Arial Bold on cornsilk";
			radioButton2.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			radioButton2.Properties.RadioGroupIndex = 1;
			radioButton2.Size = new System.Drawing.Size(240, 24);
			radioButton2.CheckedChanged += new System.EventHandler(radioButton1_CheckedChanged);
			// 
			// radioButton3
			// 
			radioButton3.AccessibleName = "3";
			radioButton3.Location = new System.Drawing.Point(10, 76);
			radioButton3.Name = "radioButton3";
			radioButton3.Properties.Caption = "Ultra flat, Verdana Italic in navy";
			radioButton3.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			radioButton3.Properties.RadioGroupIndex = 1;
			radioButton3.Size = new System.Drawing.Size(240, 24);
			radioButton3.CheckedChanged += new System.EventHandler(radioButton1_CheckedChanged);
			// 
			// radioButton4
			// 
			radioButton4.AccessibleName = "4";
			radioButton4.Location = new System.Drawing.Point(10, 104);
			radioButton4.Name = "radioButton4";
			radioButton4.Properties.Caption = "Simple, Courier New on gray";
			radioButton4.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			radioButton4.Properties.RadioGroupIndex = 1;
			radioButton4.Size = new System.Drawing.Size(240, 24);
			radioButton4.CheckedChanged += new System.EventHandler(radioButton1_CheckedChanged);
			// 
			// styleController1
			// 
			styleController1.Style.BackColor = System.Drawing.Color.White;
			styleController1.Style.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			styleController1.Style.Font = new System.Drawing.Font("Tahoma", 8.25F);
			styleController1.Style.ForeColor = System.Drawing.Color.Black;
			// 
			// styleController2
			// 
			styleController2.Style.BackColor = System.Drawing.Color.Cornsilk;
			styleController2.Style.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			styleController2.Style.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			styleController2.Style.ForeColor = System.Drawing.Color.Maroon;
			// 
			// styleController3
			// 
			styleController3.Style.BackColor = System.Drawing.Color.AliceBlue;
			styleController3.Style.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			styleController3.Style.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Italic);
			styleController3.Style.ForeColor = System.Drawing.Color.Navy;
			// 
			// styleController4
			// 
			styleController4.Style.BackColor = System.Drawing.Color.Gainsboro;
			styleController4.Style.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			styleController4.Style.Font = new System.Drawing.Font("Courier New", 9.75F);
			styleController4.Style.ForeColor = System.Drawing.Color.DarkGreen;
			// 
			// Form1
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(560, 396);
			Controls.AddRange(new System.Windows.Forms.Control[] {pnlEditors, splitter1, pnlStyles, pnlHint});
			Name = "Form1";
			Text = "Style Controller (C# code)";
			Load += new System.EventHandler(Form1_Load);
			pnlEditors.ResumeLayout(false);
			pnlStyles.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion
	}
}
