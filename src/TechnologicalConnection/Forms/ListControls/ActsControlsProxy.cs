using Lanrinix.InfoPower.Hibernate;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;
using NHibernate;
using NHibernate.Criterion;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Reports;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls
{
    /// <seealso cref="Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls.BaseListControl{Act}" />
    [DesignTimeVisible(false)]
    public class ActsControlsProxy : BaseListControl<Act>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <seealso cref="ActsControlsProxy"/> .
        /// </summary>
        public ActsControlsProxy()
        {
        }
    }
}
