// Stand-in for the maker's connection-string dialog (ConString): edits a database connection string.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConString
{
    public class frm_connect : Form
    {
        private readonly TextBox textConnection = new TextBox();
        private string connStr;

        public frm_connect(string connectionString)
        {
            connStr = connectionString;

            Text = "Подключение к базе данных";
            ClientSize = new Size(520, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            Label label = new Label();
            label.Text = "Строка подключения:";
            label.AutoSize = true;
            label.Location = new Point(12, 12);
            Controls.Add(label);

            textConnection.Text = connectionString;
            textConnection.Location = new Point(12, 32);
            textConnection.Width = 496;
            Controls.Add(textConnection);

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(352, 64);
            Controls.Add(ok);
            AcceptButton = ok;

            Button cancel = new Button();
            cancel.Text = "Отмена";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(433, 64);
            Controls.Add(cancel);
            CancelButton = cancel;
        }

        public string ConnStr
        {
            get { return connStr; }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                connStr = textConnection.Text;
            }
            base.OnFormClosed(e);
        }
    }
}
