/*
 * Event data for a list's Choose event, carrying OK for a chosen row or Cancel for Escape.
 */
using System;
using System.Windows.Forms;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
    public class ChooseResult : EventArgs
    {
        public ChooseResult(DialogResult dialogResult)
        {
            DialogResult = dialogResult;
        }

        public DialogResult DialogResult { get; private set; }
    }
}
