using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.QueryHandler;
using Lanrinix.InfoPower.ToolKit.Utils;
using Lanrinix.InfoPower.Hibernate.Objects.Dictionaries;
using Lanrinix.InfoPower.TechnologicalConnection.Basic;
using Lanrinix.InfoPower.Hibernate.Objects.ApplicationProcessing;
using Lanrinix.InfoPower.Tools;
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    public class PIRAndSMRFormProxy : BaseEditorFormGeneric<Lanrinix.InfoPower.Hibernate.Objects.PIRAndSMR>
    {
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
