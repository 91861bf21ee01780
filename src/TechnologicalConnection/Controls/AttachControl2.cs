/*
 * A user control that holds one StoreDocument attachment, showing its name in a read-only text
 * box; the button loads a chosen file's bytes into the document. Double-clicking the text writes
 * those bytes once to a new temporary folder and opens the file with the shell's associated
 * program. That folder is deleted whenever the document is replaced, a new file is loaded, or the
 * control is disposed. ObjectChange subscribers are notified after each successful load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class AttachControl2 : UserControl, IOBjectChange
    {
        private Button buttonAttachControl;
        private TextBox textAttachControl;
        private EventHandler objectChange;
        private StoreDocument document;
        private StoreDocumentType storeDocumentType;
        private IContainer components = null;
        private String fileName = String.Empty;
        private String tempPath = null;
        /// <summary>
        /// True while document is a placeholder created for a null assignment, so the StoreDocument
        /// getter reports null instead.
        /// </summary>
        private Boolean isEmpty = false;

        public AttachControl2()
        {
            InitializeComponent();
        }


        protected override void Dispose(Boolean disposing)
        {
            DeleteFile();

            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            buttonAttachControl = new Button();
            textAttachControl = new TextBox();
            SuspendLayout();
            buttonAttachControl.Anchor = AnchorStyles.Right;
            buttonAttachControl.Location = new Point(100, 0);
            buttonAttachControl.Margin = new Padding(0);
            buttonAttachControl.Name = "buttonAttachControl";
            buttonAttachControl.Size = new Size(29, 20);
            buttonAttachControl.TabIndex = 0;
            buttonAttachControl.Text = "...";
            buttonAttachControl.UseVisualStyleBackColor = true;
            buttonAttachControl.Click += new EventHandler(buttonAttachControl_Click);
            textAttachControl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textAttachControl.Location = new Point(0, 0);
            textAttachControl.Margin = new Padding(0);
            textAttachControl.Name = "textAttachControl";
            textAttachControl.ReadOnly = true;
            textAttachControl.Size = new Size(101, 20);
            textAttachControl.TabIndex = 1;
            textAttachControl.DoubleClick += new EventHandler(textAttachControl_DoubleClick);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(textAttachControl);
            Controls.Add(buttonAttachControl);
            Name = "AttachControl2";
            Size = new Size(128, 20);
            ResumeLayout(false);
            PerformLayout();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public StoreDocument StoreDocument
        {
            get
            {
                return isEmpty ? null : document;
            }
            set
            {
                // Drops the temporary copy of the previous document so a later double-click cannot
                // open its content.
                DeleteFile();
                document = value; isEmpty = false;
                if (value == null)
                {
                    // The placeholder takes the current storeDocumentType, so StoreDocumentType
                    // has to be set before null is assigned here.
                    document = new StoreDocument(storeDocumentType);
                    isEmpty = true;
                }
                textAttachControl.Text = document.DocumentName;
            }
        }

        public StoreDocumentType StoreDocumentType
        {
            set
            {
                storeDocumentType = value;
            }
        }

        private String FileName
        {
            set
            {
                document.DocumentName = value;
                textAttachControl.Text = document.DocumentName;
            }
        }

        private void buttonAttachControl_Click(Object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Выберите файл для вложения";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                try
                {
                    using (FileStream f = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read))
                    {
                        // The whole file is read into memory as one array sized from the stream
                        // length.
                        document.Binaries = new Byte[f.Length];
                        f.Read(document.Binaries, 0, document.Binaries.Length);
                        FileName = Path.GetFileName(openFileDialog.FileName);
                        document.AddDate = DateTime.Now;
                        // Clears the cached temporary copy so the next double-click writes the
                        // newly loaded bytes.
                        DeleteFile();
                        if (objectChange != null) objectChange(this, EventArgs.Empty);
                    }
                    // Reached only if reading succeeded; after an exception the error is logged
                    // and isEmpty keeps its previous value.
                    isEmpty = false;
                }
                catch (Exception ex)
                {
                    Program.TCLog.Log("Ошибка при открытии файла", LogLevel.Error, true,ex );
                }

        }

        private void textAttachControl_DoubleClick(Object sender, EventArgs e)
        {
            if (document.Binaries != null)
            {
                // tempPath caches the extracted copy, so repeated double-clicks reuse one file
                // until DeleteFile resets it.
                if (tempPath == null)
                {
                    // A random folder name keeps each extraction separate while the file inside
                    // keeps the document's own name and extension.
                    String dir = Path.GetTempPath() + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
                    tempPath = Path.Combine(dir, document.DocumentName);
                    Directory.CreateDirectory(dir);
                    FileStream f = new FileStream(tempPath, FileMode.CreateNew, FileAccess.Write);
                    f.Write(document.Binaries, 0, document.Binaries.Length);
                    f.Close();
                }
                Process p = new Process();
                p.StartInfo.FileName = tempPath;
                p.StartInfo.ErrorDialog = true;
                p.Start();
                p.Dispose();
            }
        }
        private void DeleteFile()
        {
            if (tempPath == null)
                return;
            try
            {
                // Deleting the parent folder removes both the file and its random directory;
                // errors are ignored and tempPath is reset regardless.
                String s = System.IO.Path.GetDirectoryName(tempPath);
                System.IO.Directory.Delete(s, true);
            }
            catch
            {
            }
            tempPath = null;

        }


        #region IOBjectChange Members

        public event EventHandler ObjectChange
        {
            add
            {
                objectChange += value;
            }
            remove
            {
                objectChange -= value;
            }
        }

        #endregion


    }
}
