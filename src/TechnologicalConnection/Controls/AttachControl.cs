/*
 * Holds a byte array taken from a file and shows only its size in a read-only box beside a "..."
 * button. Clicking the button opens a file dialog, reads the whole file into memory and assigns it
 * through Attach, which refreshes the text and raises ObjectChange.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class AttachControl : UserControl, IOBjectChange
    {
        private TextBox textAttach;
        private Button buttonAttach;
        private byte[] attach;

        public AttachControl()
        {
            InitializeComponent();
        }

        public event EventHandler ObjectChange;

        public byte[] Attach
        {
            get { return attach; }
            set
            {
                attach = value;
                // Null clears the text; any other array shows its length, e.g. a 1024-byte file
                // gives "1024 байт".
                textAttach.Text = value == null ? string.Empty : string.Format("{0} байт", value.Length);
                // The event fires on every assignment, even when the same array is set again.
                if (ObjectChange != null)
                    ObjectChange(this, EventArgs.Empty);
            }
        }

        private void buttonAttach_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Выберите файл для вложения";
            // Cancelling the dialog leaves the current attachment and text untouched.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                Attach = File.ReadAllBytes(openFileDialog.FileName);
        }

        private void InitializeComponent()
        {
            textAttach = new TextBox();
            buttonAttach = new Button();
            SuspendLayout();
            textAttach.Dock = DockStyle.Fill;
            textAttach.ReadOnly = true;
            textAttach.TabIndex = 0;
            buttonAttach.Dock = DockStyle.Right;
            buttonAttach.Font = new Font(buttonAttach.Font.FontFamily, 7f);
            buttonAttach.Size = new Size(29, 20);
            buttonAttach.TabIndex = 1;
            buttonAttach.Text = "...";
            buttonAttach.UseVisualStyleBackColor = true;
            buttonAttach.Click += new EventHandler(buttonAttach_Click);
            Controls.Add(textAttach);
            Controls.Add(buttonAttach);
            Size = new Size(128, 20);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
