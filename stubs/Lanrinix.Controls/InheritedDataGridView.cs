// Stand-in for the maker's control library (Lanrinix.Controls): the grid the program's DataGridViewH derives from.
// Mono adds a row typed into the new row only after CellEndEdit, so until then its cells read as empty; the
// event of that row is raised once the row is added, as .NET has it.
using System.Windows.Forms;

namespace Lanrinix.Controls
{
    public class InheritedDataGridView : DataGridView
    {
        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == NewRowIndex && IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate { base.OnCellEndEdit(e); }));
            else
                base.OnCellEndEdit(e);
        }
    }
}
