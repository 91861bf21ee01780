/*
 * Provides a Spec picker dialog over the generic choose dialog, with SpecsControl as its list.
 */
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls;

namespace Lanrinix.InfoPower.TechnologicalConnection.Dialogs
{
    public class SpecsDialog : ChooseDialog<SpecsControl, Spec>
    {
    }
}
