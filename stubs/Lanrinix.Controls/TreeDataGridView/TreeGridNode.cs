// Stand-in for the maker's control library (Lanrinix.Controls.TreeDataGridView): a row of the tree grid.
using System.Windows.Forms;

namespace Lanrinix.Controls.TreeDataGridView
{
    public class TreeGridNode : DataGridViewRow
    {
    }
}
