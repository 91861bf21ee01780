/*
 * Installation listed in a TCApplication, with name, date, power and category.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class TCApplicationInstallation
    {
        public TCApplicationInstallation()
        {
        }

        /// <summary>
        /// Sets only the back-reference. It does not add itself to the application's
        /// TCApplicationInstallations list, so the caller adds it when the list must contain it.
        /// </summary>
        public TCApplicationInstallation(string name, TCApplication tcApplication, DateTime? installationDate, double? installationPower, int? installationCategory)
        {
            Name = name;
            TCApplication = tcApplication;
            InstallationDate = installationDate;
            InstallationPower = installationPower;
            InstallationCategory = installationCategory;
        }

        public virtual int TCApplicationInstallationID { get; set; }

        public virtual TCApplication TCApplication { get; set; }

        public virtual string Name { get; set; }

        public virtual DateTime? InstallationDate { get; set; }

        public virtual double? InstallationPower { get; set; }

        public virtual int? InstallationCategory { get; set; }
    }
}
