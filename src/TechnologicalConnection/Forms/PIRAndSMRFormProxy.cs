/*
 * Specializes the generic base editor form for PIRAndSMR, passing nothing, an id or an existing
 * object to the matching base constructor.
 */
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Frameworks;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    public class PIRAndSMRFormProxy : BaseEditorFormGeneric<Lanrinix.InfoPower.Hibernate.Objects.PIRAndSMR>
    {
        /// <summary>
        /// The base parameterless constructor runs implicitly here.
        /// </summary>
        public PIRAndSMRFormProxy()
        {

        }
        public PIRAndSMRFormProxy(int id) : base(id)
        {

        }
        public PIRAndSMRFormProxy(PIRAndSMR applicationWorks)
            : base(applicationWorks)
        {
        }
    }
}
