/*
 * Picks a power-network object through the COM selection dialog and loads it by id from the
 * session, while the base control gets GetName to show the object's Name.
 */
using System.Windows.Forms;
using LanrinixPower;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.Hibernate;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class PowerObjectControl : BaseChooseObjectControl<PowerObject>
    {
        public PowerObjectControl()
            : base(GetName)
        {

        }

        static string GetName(PowerObject po)
        {
            return po == null ? string.Empty : po.Name;
        }

        public override PowerObject ChooseObject()
        {
            int id = COMConnector.PIS.SelectObjectIDInventEx(PowerObjectTypesConstants.poNone, "Выберете объект электросети", true, false);
            // An id of -1 from the dialog returns KeepObject instead of loading anything.
            if (id == -1) return KeepObject;
            return Session.Get<PowerObject>(id);
        }
    }
}
