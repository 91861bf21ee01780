/*
 * Binds the generic list control base to Contract entities, adding no behavior.
 */
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
   public class ContractsControlProxy : BaseListControl<Contract>
   {
      public ContractsControlProxy()
      {
      }
   }
}
