// Stand-in for the maker's control library (Lanrinix.Controls): a grid column whose cells hold int values.
using System.Windows.Forms;

namespace Lanrinix.Controls
{
    public class IntNumericUpDownColumn : DataGridViewColumn
    {
        public IntNumericUpDownColumn()
            : base(new NumberCell<int>())
        {
        }
    }
}
