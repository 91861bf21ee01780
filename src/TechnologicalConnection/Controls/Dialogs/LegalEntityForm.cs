/*
 * A chooser dialog that asks whether the party is an organization or an individual, then hides
 * itself and opens the matching edit dialog with the shared NHibernate session. An OK from the
 * edit dialog replaces the stored entity and sets this form's DialogResult to OK. Anything else
 * sets it to Cancel. Callers read LegalEntity afterwards.
 */
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;
using System;
using System.Windows.Forms;
using NHibernate;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls.Dialogs
{
    public partial class LegalEntityForm : Form
    {
        public LegalEntityForm(Form parentForm, ISession session)
        {
            InitializeComponent();
            this.parentForm = parentForm;
            this.session = session;
        }
        /// <summary>
        /// Used when editing an existing entity. The other constructor leaves legalentity null
        /// until an edit dialog returns OK.
        /// </summary>
        public LegalEntityForm(Form parentForm, LegalEntity legalentity, ISession session) : this(parentForm, session)
        {
            this.legalentity = legalentity;
        }

        public LegalEntity LegalEntity { get { return legalentity; } }

        private void btnOrganization_Click(object sender, EventArgs e)
        {
            Hide();
            // The as cast gives null when the stored entity is an Individual or absent, so the
            // dialog then receives null.
            Organization organization = legalentity as Organization;
            OrganizationDialog organizationDialog = new OrganizationDialog(organization) { Session = session };
            // The dialog is shown over parentForm, since this form has just been hidden.
            if (organizationDialog.ShowDialog(parentForm) == DialogResult.OK)
            {
                legalentity = organizationDialog.Result;
                // Setting DialogResult ends this form's modal loop when it was opened with
                // ShowDialog.
                DialogResult = DialogResult.OK;
            }
            else
                DialogResult = DialogResult.Cancel;
        }

        private void btnIndividual_Click(object sender, EventArgs e)
        {
            Hide();
            Individual individual = legalentity as Individual;
            IndividualDialog individualDialog = new IndividualDialog(individual) {Session = session};
            individualDialog.StartPosition = FormStartPosition.CenterParent;
            if (individualDialog.ShowDialog(parentForm) == DialogResult.OK)
            {
                legalentity = individualDialog.Result;
                DialogResult = DialogResult.OK;
            }
            else
                DialogResult = DialogResult.Cancel;
        }
    }
}
