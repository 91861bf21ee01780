// Stand-in for the InfoPower host's COM server (LanrinixPower): the host's list window for choosing an
// object or looking through a dictionary.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LanrinixPower
{
    internal class ListForm : Form
    {
        private readonly ListView list = new ListView();

        public ListForm(string caption, IEnumerable<KeyValuePair<int, string>> rows, bool choose)
        {
            Text = caption;
            ClientSize = new Size(440, 320);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.MultiSelect = false;
            list.HideSelection = false;
            list.Columns.Add("Код", 60);
            list.Columns.Add("Наименование", 350);
            foreach (KeyValuePair<int, string> row in rows)
            {
                ListViewItem item = new ListViewItem(new[] { row.Key.ToString(), row.Value });
                item.Tag = row.Key;
                list.Items.Add(item);
            }

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Size = new Size(ClientSize.Width, 40);

            Button cancel = new Button();
            cancel.Text = choose ? "Отмена" : "Закрыть";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancel.Location = new Point(ClientSize.Width - 90, 8);
            buttons.Controls.Add(cancel);
            CancelButton = cancel;

            if (choose)
            {
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                ok.Location = new Point(ClientSize.Width - 175, 8);
                buttons.Controls.Add(ok);
                AcceptButton = ok;
                list.ItemActivate += (sender, e) => DialogResult = DialogResult.OK;
            }

            Controls.Add(list);
            Controls.Add(buttons);
        }

        public int SelectedId
        {
            get { return list.SelectedItems.Count > 0 ? (int)list.SelectedItems[0].Tag : -1; }
        }

        public void SelectId(int id)
        {
            foreach (ListViewItem item in list.Items)
            {
                if ((int)item.Tag == id)
                {
                    item.Selected = true;
                    item.Focused = true;
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (list.SelectedItems.Count > 0)
            {
                list.SelectedItems[0].EnsureVisible();
            }
        }
    }
}
