using System.Windows.Forms;
using Lanrinix.InfoPower.BLL.DTO;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.BLL;
using Lanrinix.UI;
using Lanrinix.Utils;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms 
{
    public class BuildingFormProxy : BaseEditorFormGeneric<Lanrinix.InfoPower.Hibernate.Objects.Building>
    {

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
