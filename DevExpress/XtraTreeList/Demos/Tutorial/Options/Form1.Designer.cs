namespace DevExpress.XtraTreeList.Demos.Tutorial.Options {
	public partial class Form1 {
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			panel1 = new System.Windows.Forms.Panel();
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			panel2 = new System.Windows.Forms.Panel();
			checkedListBox2 = new DevExpress.XtraEditors.CheckedListBoxControl();
			label4 = new System.Windows.Forms.Label();
			checkedListBox1 = new DevExpress.XtraEditors.CheckedListBoxControl();
			label3 = new System.Windows.Forms.Label();
			splitter1 = new System.Windows.Forms.Splitter();
			treeList1 = new DevExpress.XtraTreeList.TreeList();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.AddRange(new System.Windows.Forms.Control[] {label1, label2});
			panel1.Dock = System.Windows.Forms.DockStyle.Top;
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(560, 60);
			panel1.TabIndex = 0;
			// 
			// label2
			// 
			label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			label2.Location = new System.Drawing.Point(8, 6);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(540, 20);
			label2.TabIndex = 0;
			label2.Text = "Tree List Options";
			// 
			// label1
			// 
			label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			label1.Location = new System.Drawing.Point(8, 28);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(544, 28);
			label1.TabIndex = 1;
			// 
			// panel2
			// 
			panel2.Controls.AddRange(new System.Windows.Forms.Control[] {checkedListBox2, label4, checkedListBox1, label3});
			panel2.Dock = System.Windows.Forms.DockStyle.Right;
			panel2.Location = new System.Drawing.Point(390, 60);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(170, 300);
			panel2.TabIndex = 3;
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(8, 8);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(154, 16);
			label3.TabIndex = 0;
			label3.Text = "View Options";
			// 
			// checkedListBox1
			// 
			checkedListBox1.Location = new System.Drawing.Point(8, 26);
			checkedListBox1.Name = "checkedListBox1";
			checkedListBox1.Size = new System.Drawing.Size(154, 124);
			checkedListBox1.TabIndex = 1;
			checkedListBox1.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(checkedListBox1_ItemCheck);
			// 
			// label4
			// 
			label4.Location = new System.Drawing.Point(8, 160);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(154, 16);
			label4.TabIndex = 2;
			label4.Text = "Behavior Options";
			// 
			// checkedListBox2
			// 
			checkedListBox2.Location = new System.Drawing.Point(8, 178);
			checkedListBox2.Name = "checkedListBox2";
			checkedListBox2.Size = new System.Drawing.Size(154, 66);
			checkedListBox2.TabIndex = 3;
			checkedListBox2.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(checkedListBox2_ItemCheck);
			// 
			// splitter1
			// 
			splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			splitter1.Location = new System.Drawing.Point(386, 60);
			splitter1.Name = "splitter1";
			splitter1.Size = new System.Drawing.Size(4, 300);
			splitter1.TabIndex = 2;
			splitter1.TabStop = false;
			// 
			// treeList1
			// 
			treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
			treeList1.Location = new System.Drawing.Point(0, 60);
			treeList1.Name = "treeList1";
			treeList1.Size = new System.Drawing.Size(386, 300);
			treeList1.TabIndex = 1;
			// 
			// Form1
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(560, 360);
			Controls.AddRange(new System.Windows.Forms.Control[] {treeList1, splitter1, panel2, panel1});
			Name = "Form1";
			Text = "Options (C# code)";
			panel1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion
	}
}
