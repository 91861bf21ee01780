/*
 * Binds the generic editor form to Building as a concrete class whose constructors pass an id or a
 * Building object straight to the base form.
 */
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Frameworks;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms 
{
    public class BuildingFormProxy : BaseEditorFormGeneric<Lanrinix.InfoPower.Hibernate.Objects.Building>
    {

        /// <summary>
        /// Adds nothing of its own and relies on the base form's default constructor.
        /// </summary>
        public BuildingFormProxy()
        {
           
        }

        public BuildingFormProxy(int id) :
            base(id)
        {
         
        }

        public BuildingFormProxy(Lanrinix.InfoPower.Hibernate.Objects.Building building) :
            base(building)
        {
        }

       
    }
}
