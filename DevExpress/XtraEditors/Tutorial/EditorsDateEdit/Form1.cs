/*
 * A form that hosts a date editor whose calendar draws weekend days and a fixed set of holiday
 * dates itself, in bold coral text (red when highlighted). On load it sets the hint caption and
 * constructs a LookAndFeelMenu. Each time the form is activated, it sends an F4 key press.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraEditors.Tutorial.EditorsDateEdit {
    public class Form1 : System.Windows.Forms.Form {
        private DevExpress.Utils.Frames.NotePanel pnlHint;
        private DateEdit dateEdit1;
        private System.ComponentModel.Container components = null;

        public Form1() {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing ) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
        private void InitializeComponent()
        {
            this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHint
            // 
            this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHint.MaxRows = 5;
            this.pnlHint.Name = "pnlHint";
            this.pnlHint.Size = new System.Drawing.Size(308, 21);
            this.pnlHint.TabIndex = 2;
            // 
            // dateEdit1
            // 
            this.dateEdit1.EditValue = new System.DateTime(2003, 7, 24, 0, 0, 0, 0);
            this.dateEdit1.Location = new System.Drawing.Point(24, 72);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                              new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit1.Size = new System.Drawing.Size(128, 19);
            this.dateEdit1.TabIndex = 3;
            this.dateEdit1.CustomDrawDayNumberCell += new DevExpress.XtraEditors.Calendar.CustomDrawDayNumberCellEventHandler(this.dateEdit1_CustomDrawDayNumberCell);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(308, 146);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.dateEdit1,
                                                                          this.pnlHint});
            this.Name = "Form1";
            this.Text = "Date Edit [CustomDraw](C# code)";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Activated += new System.EventHandler(this.Form1_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        
        [STAThread]
        static void Main() {
            Application.Run(new Form1());
        }

        private void Form1_Load(object sender, System.EventArgs e) {
            pnlHint.Caption = "This demo illustrates how to use the CustomDrawDayNumberCell event in the DateEdit control.";
            new LookAndFeelMenu(this, null, "Date Edit (CustomDrawDayNumberCell).");
        }

        /// <summary>
        /// Checks each rule in turn and returns true on the first match. For the Inauguration Day
        /// rule, 2005 gives (2005 - 1789) % 4 = 216 % 4 = 0, so January 20 matches; 2003 gives 214
        /// % 4 = 2, so it does not.
        /// </summary>
        private bool IsHoliday(DateTime dt) {
            if (dt.DayOfWeek == DayOfWeek.Saturday || dt.DayOfWeek == DayOfWeek.Sunday) 
                return true;  // day of week is weekend day
            
            if (dt.Day == 1 && dt.Month == 1) 
                return true; // "New Year's Day" is always January 1

            if (dt.Year >= 1789 && (dt.Year - 1789) % 4 == 0 && dt.Day == 20 && dt.Month == 1) 
                return true; // "Inauguration Day" is held every four years

            if (dt.Day == 4 && dt.Month == 7) 
                return true; // 4th of July

            if (dt.Day == 11 && dt.Month == 11) 
                return true; // Veteran's Day: 11 November

            if (dt.Day == 25 && dt.Month == 12) 
                return true; // Christmas Day: 25 December

            return false;
        }

        private void dateEdit1_CustomDrawDayNumberCell(object sender, DevExpress.XtraEditors.Calendar.CustomDrawDayNumberCellEventArgs e) {
            // Non-holiday cells return without setting Handled, so the calendar draws them the
            // usual way.
            if(!IsHoliday(e.Date)) return;
            // The selection background is filled before the text, because the text is drawn on top
            // of it.
            if(e.Selected)
                e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, e.Bounds);
            Brush brush = e.Highlighted ? Brushes.Red : Brushes.Coral;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // Builds a bold font from the cell style's font name and size, and disposes of it
            // after this one draw.
            using(Font font = new Font(e.Style.Font.Name, e.Style.Font.Size, FontStyle.Bold))
                e.Style.DrawString(e.Graphics, e.Date.Day.ToString(), e.Bounds, font, brush, sf);
            sf.Dispose();
            // Marking the event handled keeps the calendar from drawing over this custom cell.
            e.Handled = true;
        }

        private void Form1_Activated(object sender, EventArgs e) {
            // Sends F4 to the focused control on every activation, not only the first.
            System.Windows.Forms.SendKeys.Send("{F4}");
        }
    }
}
