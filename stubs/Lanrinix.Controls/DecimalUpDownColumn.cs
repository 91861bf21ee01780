// Stand-in for the maker's control library (Lanrinix.Controls): a grid column whose cells hold decimal values
// (a string put in a cell is shown as it is and becomes a decimal once edited).
using System.Windows.Forms;

namespace Lanrinix.Controls
{
    public class DecimalUpDownColumn : DataGridViewColumn
    {
        public DecimalUpDownColumn()
            : base(new NumberCell<decimal>())
        {
        }
    }
}
