namespace DevExpress.XtraEditors.Tutorial.EditorsPictureEdit {
	public partial class Form1 {
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			pnlHint = new DevExpress.Utils.Frames.NotePanel();
			panel1 = new System.Windows.Forms.Panel();
			lbEvent = new System.Windows.Forms.Label();
			pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
			label2 = new System.Windows.Forms.Label();
			simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			label1 = new System.Windows.Forms.Label();
			splitter1 = new System.Windows.Forms.Splitter();
			propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pictureEdit1.Properties)).BeginInit();
			SuspendLayout();
			// 
			// pnlHint
			// 
			pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			pnlHint.Name = "pnlHint";
			pnlHint.Size = new System.Drawing.Size(464, 28);
			pnlHint.TabIndex = 2;
			// 
			// panel1
			// 
			panel1.Controls.AddRange(new System.Windows.Forms.Control[] {lbEvent, pictureEdit1, label2, simpleButton1, label1});
			panel1.Dock = System.Windows.Forms.DockStyle.Left;
			panel1.Location = new System.Drawing.Point(0, 28);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(184, 394);
			panel1.TabIndex = 3;
			// 
			// lbEvent
			// 
			lbEvent.Location = new System.Drawing.Point(8, 318);
			lbEvent.Name = "lbEvent";
			lbEvent.Size = new System.Drawing.Size(168, 70);
			lbEvent.TabIndex = 4;
			// 
			// pictureEdit1
			// 
			pictureEdit1.Location = new System.Drawing.Point(10, 210);
			pictureEdit1.Name = "pictureEdit1";
			pictureEdit1.Size = new System.Drawing.Size(150, 100);
			pictureEdit1.TabIndex = 3;
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(8, 190);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(168, 16);
			label2.TabIndex = 2;
			label2.Text = "Created at design time:";
			// 
			// simpleButton1
			// 
			simpleButton1.Location = new System.Drawing.Point(10, 158);
			simpleButton1.Name = "simpleButton1";
			simpleButton1.Size = new System.Drawing.Size(150, 24);
			simpleButton1.TabIndex = 1;
			simpleButton1.Text = "Create at Run Time";
			simpleButton1.Click += new System.EventHandler(simpleButton1_Click);
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(8, 8);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(168, 32);
			label1.TabIndex = 0;
			label1.Text = "The button creates a picture editor below at run time.";
			// 
			// splitter1
			// 
			splitter1.Location = new System.Drawing.Point(184, 28);
			splitter1.Name = "splitter1";
			splitter1.Size = new System.Drawing.Size(4, 394);
			splitter1.TabIndex = 4;
			splitter1.TabStop = false;
			// 
			// propertyGrid1
			// 
			propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			propertyGrid1.HelpVisible = false;
			propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			propertyGrid1.Location = new System.Drawing.Point(188, 28);
			propertyGrid1.Name = "propertyGrid1";
			propertyGrid1.Size = new System.Drawing.Size(276, 394);
			propertyGrid1.TabIndex = 5;
			// 
			// Form1
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(464, 422);
			Controls.AddRange(new System.Windows.Forms.Control[] {propertyGrid1, splitter1, panel1, pnlHint});
			Name = "Form1";
			Text = "Picture Edit (C# code)";
			Load += new System.EventHandler(Form1_Load);
			panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(pictureEdit1.Properties)).EndInit();
			ResumeLayout(false);

		}
		#endregion
	}
}
