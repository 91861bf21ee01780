/*
 * Turns a button column into a per-row file attachment: a cell's Tag holds the file bytes, its
 * Value shows the byte count, and an optional sibling "FileExt" column holds the extension. A left
 * click opens the stored file, or asks for one when the Tag is empty. A right click builds a
 * context menu whose Tag is the clicked cell, and each menu handler reads that cell back through
 * MenuItem.Parent.Tag. The constructor needs the grid that hosts the column, because it subscribes
 * to that grid's events.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class DataGridViewFileColumn : DataGridViewButtonColumn
    {
        public DataGridViewFileColumn(DataGridView dgv)
            : base()
        {

            dgv.CellClick += new DataGridViewCellEventHandler(DataGridView_CellClick);
            dgv.MouseDown += new MouseEventHandler(DataGridView_MouseDown);
        }



        void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView dgv = sender as DataGridView;
                DataGridView.HitTestInfo result = dgv.HitTest(e.X, e.Y);
                if (result.Type == DataGridViewHitTestType.Cell)
                {
                    DataGridViewCell cell = dgv[result.ColumnIndex, result.RowIndex];
                    // The handlers listen to the whole grid, so clicks in other columns are
                    // filtered out here.
                    if (dgv.Columns[cell.ColumnIndex].Equals(this))
                    {
                        ContextMenu cm = new ContextMenu();
                        // Menu items have no link to the cell, so the cell is parked on the menu
                        // for the handlers to recover.
                        cm.Tag = cell;
                        // A non-null Tag is the only marker that an attachment exists; the menu
                        // offers open, save and remove for it, and only add otherwise.
                        if (cell.Tag != null)
                        {
                            MenuItem mi = cm.MenuItems.Add("Удалить вложение");
                            mi.Click += new EventHandler(cmiRemoveFile_Click);
                            mi = cm.MenuItems.Add("Открыть вложение");
                            mi.Click += new EventHandler(cmiOpenFile_Click);
                            mi = cm.MenuItems.Add("Сохранить вложение на диск");
                            mi.Click += new EventHandler(cmiSaveFile_Click);
                        }
                        else
                        {
                            MenuItem mi = cm.MenuItems.Add("Добавить вложение");
                            mi.Click += new EventHandler(cmiAddFile_Click);
                        }
                        cm.Show(dgv, new Point(e.X,e.Y));
                    }
                }
            }
        }

        void DataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // Header clicks report -1 as the row or column index and are ignored.
            if(dgv == null || e.ColumnIndex == -1 || e.RowIndex == -1)return;
            if (dgv.Columns[e.ColumnIndex].Equals(this))
            {
                if(dgv[e.ColumnIndex,e.RowIndex].Tag != null)
                    OpenFile(dgv[e.ColumnIndex,e.RowIndex]);
                else
                    AddFile(dgv[e.ColumnIndex,e.RowIndex]);
            }
        }
        private void OpenFile(DataGridViewCell cell)
        {
            if (cell == null || cell.Tag == null) return;
            DataGridView dgv = cell.DataGridView;
            string tmpFile = System.IO.Path.GetTempFileName();
            // GetTempFileName also creates an empty file; deleting it keeps just the unique name.
            // The extension is then appended, so a FileExt of ".pdf" yields a name ending in
            // ".pdf" that the shell can match to a viewer.
            File.Delete(tmpFile);
            if (dgv.Columns["FileExt"] != null)
                tmpFile +=(string)dgv.Rows[cell.RowIndex].Cells["FileExt"].Value;
            // CreateNew throws if a file already exists at that path.
            FileStream oFS = new FileStream(tmpFile, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
            byte[] buf = (byte[])cell.Tag;
            oFS.Write(buf, 0, buf.Length);
            oFS.Close();
            Process pro = new Process();
            pro.StartInfo.FileName = tmpFile;
            // With ErrorDialog set, Windows shows its own error dialog when the file cannot be
            // started, for example when no program is associated with its extension.
            pro.StartInfo.ErrorDialog = true;
            pro.Start();

        }
        private void AddFile(DataGridViewCell cell)
        {
            if (cell == null) return;
            DataGridView dgv = cell.DataGridView;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Выберите файл для вложения";
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FileStream oFS = new FileStream(ofd.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                byte[] buf = new byte[oFS.Length];
                oFS.Read(buf, 0, buf.Length);
                oFS.Close();
                // The bytes are stored only for a non-empty file; for an empty one the Tag keeps
                // its previous value, while the Value still reads 0.
                if (buf.Length > 0)
                    cell.Tag = buf;
                cell.Value = string.Format("{0} байт", buf.Length);
                // Extension includes the dot, so "report.docx" stores ".docx".
                System.IO.FileInfo fileinfo = new System.IO.FileInfo(ofd.FileName);
                if (dgv.Columns["FileExt"] != null)
                    dgv.Rows[cell.RowIndex].Cells["FileExt"].Value = fileinfo.Extension;
            }
        }
        /// <summary>
        /// Static, since everything it needs comes from the cell carried by the menu.
        /// </summary>
        public static void cmiSaveFile_Click(object sender, EventArgs e)
        {
            DataGridViewCell cell = (sender as MenuItem).Parent.Tag as DataGridViewCell;
            if (cell == null) return;
            SaveFileDialog sfd = new SaveFileDialog();
            if (cell.DataGridView.Columns["FileExt"] != null)
            {
                sfd.DefaultExt = (string)cell.DataGridView.Rows[cell.RowIndex].Cells["FileExt"].Value;
                // For ".pdf" this gives ".pdf|*.pdf|All files (*.*)|*.*", so the stored type is
                // offered first.
                sfd.Filter = string.Format("{0}|*{0}|All files (*.*)|*.*", (string)cell.DataGridView.Rows[cell.RowIndex].Cells["FileExt"].Value);
                sfd.AddExtension = true;

            }
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FileStream oFS = new FileStream(sfd.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                byte[] buf = (byte[])cell.Tag;
                oFS.Write(buf, 0, buf.Length);
                oFS.Close();
            }
        }
        void cmiRemoveFile_Click(object sender, EventArgs e)
        {
            DataGridViewCell cell = (sender as MenuItem).Parent.Tag as DataGridViewCell;
            if (cell == null) return;
            // Clearing Value, Tag and FileExt together returns the cell to the empty state, so the
            // next click offers adding a file.
            cell.Value = null;
            cell.Tag = null;
            if (cell.DataGridView.Columns["FileExt"] != null)
                cell.DataGridView.Rows[cell.RowIndex].Cells["FileExt"].Value = null;
        }
        void miOpenFile_Click(object sender, EventArgs e)
        {
            DataGridViewCell cell = (sender as MenuItem).Parent.Tag as DataGridViewCell;
            if (cell == null) return;
        }
        void cmiOpenFile_Click(object sender, EventArgs e)
        {
            DataGridViewCell cell = (sender as MenuItem).Parent.Tag as DataGridViewCell;
            OpenFile(cell);
        }
        void cmiAddFile_Click(object sender, EventArgs e)
        {
            DataGridViewCell cell = (sender as MenuItem).Parent.Tag as DataGridViewCell;
            AddFile(cell);
        }

    }
}
