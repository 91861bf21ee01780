/*
 * Contract for a control that shows or takes an Employee, as ExecutorControl2 implements it.
 */
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public interface IExecutorControl
    {
        Employee Employee { get; set; }
    }
}
