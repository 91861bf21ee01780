/*
 * A grid button column that lets the user pick a power-grid object through the COM selector. It
 * loads the object by id from a stateless session, then stores the object in the cell's Tag and
 * its Name in the cell's Value. Finally it flags the current cell dirty.
 */
using System;
using System.Windows.Forms;
using LanrinixPower;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class PowerObjectColumn : DataGridViewButtonColumn
    {
        public PowerObjectColumn(DataGridView dgv)
        {
            // The handler is attached to the whole grid passed in, not only to this column.
            dgv.CellClick += new DataGridViewCellEventHandler(dgv_CellClick);
            FlatStyle = FlatStyle.Flat;
        }

        void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // Header clicks report an index of -1.
            if (dgv == null || e.ColumnIndex == -1 || e.RowIndex == -1) return;
            // Clicks on other columns of the same grid are ignored.
            if (!dgv.Columns[e.ColumnIndex].Equals(this)) return;

            int objectId = COMConnector.PIS.SelectObjectIDInventEx(PowerObjectTypesConstants.poNone, "Объект электросети", true, false);
            // A result of -1 means no object was selected, and the cell is left unchanged.
            if (objectId == -1) return;
            PowerObject obj = Program
                .InfoPowerRepository
                .GetStatelessSession()
                .Get<PowerObject>(objectId);

            DataGridViewCell dgvCell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex];
            dgvCell.Tag = obj;
            dgvCell.Value = obj.Name;
            (sender as DataGridView).NotifyCurrentCellDirty(true);
        }
    }
}
