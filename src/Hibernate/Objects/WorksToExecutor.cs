/*
 * Assignment of works to an executor employee, identified by WorksToExecutorID.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class WorksToExecutor
    {
        public WorksToExecutor()
        {
        }

        public WorksToExecutor(Employee executor)
        {
            Executor = executor;
        }

        public virtual int WorksToExecutorID { get; set; }

        public virtual Employee Executor { get; set; }
    }
}
