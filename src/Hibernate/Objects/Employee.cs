/*
 * Employee of an organization. Surname, initials and short name are derived by splitting FullName
 * on spaces: the first word is the surname, and each later word adds one initial.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class Employee
    {
        /// <summary>
        /// Protected, so outside code must give an organization and a name.
        /// </summary>
        protected Employee()
        {
        }

        public Employee(Organization organization, string fullName)
        {
            Organization = organization;
            FullName = fullName;
        }

        public virtual int EmpID { get; set; }

        public virtual Organization Organization { get; set; }

        public virtual string FullName { get; set; }

        public virtual string Name
        {
            get { return FullName; }
        }

        public virtual string Surname
        {
            get
            {
                string[] words = SplitFullName();
                // A null or blank FullName gives an empty surname.
                return words.Length > 0 ? words[0] : "";
            }
        }

        public virtual string Initials
        {
            get
            {
                string[] words = SplitFullName();
                string initials = "";
                // Example: "Ivanov Ivan Petrovich" gives "I.P.", and ShortName then gives "Ivanov
                // I.P.".
                for (int i = 1; i < words.Length; i++)
                    initials += words[i].Substring(0, 1) + ".";
                return initials;
            }
        }

        public virtual string ShortName
        {
            // With an empty name this yields a single space.
            get { return Surname + " " + Initials; }
        }

        public virtual string Position { get; set; }

        public virtual string RightSource { get; set; }

        public virtual string WorkingPhone { get; set; }

        public virtual bool? IsExecutive { get; set; }

        public override string ToString()
        {
            return FullName;
        }

        private string[] SplitFullName()
        {
            // RemoveEmptyEntries drops repeated spaces, so every word has at least one character
            // for Substring.
            return (FullName ?? "").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
