// Stand-in for the maker's control library (Lanrinix.Controls): a grid column whose cells hold values of T
// (double or decimal).
using System.Windows.Forms;

namespace Lanrinix.Controls
{
    public class RealNumericUpDownColumn<T> : DataGridViewColumn
    {
        public RealNumericUpDownColumn()
            : base(new NumberCell<T>())
        {
        }
    }
}
