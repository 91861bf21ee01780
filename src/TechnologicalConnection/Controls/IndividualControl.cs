/*
 * Lets the user pick an Individual through a modal dialog and shows the picked one's name. The
 * base control gets GetName as its display delegate, and ChooseObject opens IndividualDialog on
 * this control's Session and returns its Result on OK, or KeepObject otherwise.
 */
using System;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class IndividualControl : BaseChooseObjectControl<Individual>
    {
        private bool defaultEnergoSeller = false;

        public IndividualControl()
            : base(new GetShowing(GetName))
        {
        }

        private static String GetName(Individual ind)
        {
            // A null Individual is shown as empty text rather than failing.
            return (ind != null) ? ind.Name : String.Empty;
        }

        public bool DefaultEnergoSeller
        {
            get { return this.defaultEnergoSeller; }
            set { this.defaultEnergoSeller = value; }
        }

        public override Individual ChooseObject()
        {
            using (IndividualDialog dialog = new IndividualDialog(null))
            {
                dialog.Session = Session;

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return dialog.Result;
                else
                    return KeepObject;
            }
        }
        
    }

}
