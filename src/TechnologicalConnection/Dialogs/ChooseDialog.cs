/*
 * Modal picker form hosting a list control of type TList that shows objects of type T. On load it
 * gives the list a session and initialises it. When the list raises Choose, the dialog closes with
 * that result and, on OK, keeps the list's current row as Selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public class ChooseDialog<TList, T> : Form
        where TList : BaseListControl<T>, new()
        where T : class
    {
        private readonly TList list;
        private Repository repository;
        private T selected;

        public ChooseDialog()
        {
            list = new TList();
            list.Dock = DockStyle.Fill;
            list.Choose += new EventHandler<ChooseResult>(list_Choose);
            ClientSize = new Size(700, 450);
            Controls.Add(list);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Выбор";
            Load += new EventHandler(ChooseDialog_Load);
        }

        public Repository Repository
        {
            set { repository = value; }
        }

        public T Selected
        {
            get { return selected; }
        }

        private void ChooseDialog_Load(object sender, EventArgs e)
        {
            // The session is set in Load rather than the constructor, so a Repository assigned
            // before ShowDialog is honoured; without one the program-wide repository is used.
            list.Session = (repository ?? Program.InfoPowerRepository).Session;
            list.InitReflect();
        }

        private void list_Choose(object sender, ChooseResult e)
        {
            // Selected stays null for any other result.
            if (e.DialogResult == DialogResult.OK)
                selected = list.CurrentSelected;
            DialogResult = e.DialogResult;
        }
    }
}
