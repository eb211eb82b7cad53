/*
 * A Converter that reports to a MainForm: the title shows GetCopyRight's text and log lines go to
 * the form's tbLog box. Without a form, output is dropped.
 */
using System;
using System.Windows.Forms;

namespace XtraConverter {
	public class WinConverter : Converter {
        private MainForm form;

        public WinConverter(string [] args) {
            CalcVsVersion(args);
        }

        public MainForm Form {
            get { return form; }
            set {
                if(Form == value) return;
                form = value;
                OnFormChanged();
            }
        }
        protected void OnFormChanged() {
            PrintCopyRight();
        }

        protected override void PrintCopyRight() {
            if(Form != null) Form.Text = GetCopyRight();
        }

        protected override void WriteLine(string text) {
            if(Form == null) return;
            Form.tbLog.Text += text + "\r\n";
            Form.tbLog.Update();
        }
        protected override void OnConvert_Process(object sender, EventArgs e) {
            // Pumps pending window messages so the form repaints and responds during a long
            // conversion.
            Application.DoEvents();
        }
    }
}
