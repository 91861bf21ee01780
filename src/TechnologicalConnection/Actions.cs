/*
 * Shared UI types: the action kinds, a delegate reporting a change to an object by id and source
 * control, and the kinds of edited objects.
 */
using System.Windows.Forms;

namespace Lanrinix.InfoPower.TechnologicalConnection
{
    public enum Actions { Add, Save, Delete }

    public delegate void ObjectChangeHandler(Actions action, int id, object obj, Control source);

    public enum Edited
    {
        Aplication, Spec, Contract, ConsumingObject, Act, PIRAndSMR, ConnectionApplication,
        Organization, Individual, SealAccount, InspectionEPU
    }
}
