// Stand-in for the maker's control library (Lanrinix.Controls): the grid the program's DataGridViewH derives from.
using System.Windows.Forms;

namespace Lanrinix.Controls
{
    public class InheritedDataGridView : DataGridView
    {
    }
}
