using Lanrinix.InfoPower.Hibernate;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Dialogs;
using Lanrinix.InfoPower.TechnologicalConnection.ForDocumentGeneration;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListForms;
using Lanrinix.InfoPower.WordConnector;
using Lanrinix.InfoPower.ExcelConnector;
using LanrinixControls;
using NHibernate;
using NHibernate.Criterion;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Reports;
using Lanrinix.InfoPower.TechnologicalConnection.Reports.Reports;
using Lanrinix.InfoPower.TechnologicalConnection.Reports.ReportControllers;
using Lanrinix.InfoPower.TechnologicalConnection.Reports.ReportControllers.Users;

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
