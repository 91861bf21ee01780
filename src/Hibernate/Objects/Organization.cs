/*
 * Organization with employees, a signing employee, a legal address, and registration and bank
 * codes; Executives filters the employees flagged as executive.
 */
using System.Collections.Generic;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class Organization : LegalEntity
    {
        /// <summary>
        /// Starts with an empty list so Executives can iterate before anything is added.
        /// </summary>
        public Organization()
        {
            Employees = new List<Employee>();
        }

        public virtual string LongName { get; set; }

        public virtual IList<Employee> Employees { get; set; }

        /// <summary>
        /// Builds a new list on each read, so adding to the result does not change Employees; an
        /// IsExecutive of null or false excludes the employee.
        /// </summary>
        public virtual IList<Employee> Executives
        {
            get
            {
                List<Employee> executives = new List<Employee>();
                foreach (Employee employee in Employees)
                {
                    if (employee.IsExecutive == true)
                        executives.Add(employee);
                }
                return executives;
            }
        }

        public virtual Employee SigningEmployee { get; set; }

        public virtual Address LegalAddress { get; set; }

        public virtual string KPP { get; set; }

        public virtual string OKPO { get; set; }

        public virtual string OKVED { get; set; }

        public virtual string OGRN { get; set; }

        public virtual string BIK { get; set; }

        public virtual string SettlementAccount { get; set; }

        public virtual string LoroAccount { get; set; }
    }
}
