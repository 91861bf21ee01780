/*
 * Holds one nullable flag per application area, such as contracts, specs or seal accounts; null
 * means the flag was never set, which differs from false.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    /// <summary>
    /// Members are virtual, as NHibernate proxies require in order to override them.
    /// </summary>
    public class AccessRights
    {
        public virtual bool? TCApplications { get; set; }

        public virtual bool? TCSpecs { get; set; }

        public virtual bool? TCContracts { get; set; }

        public virtual bool? ConsumingObjects { get; set; }

        public virtual bool? TCActs { get; set; }

        public virtual bool? PirAndSMR { get; set; }

        public virtual bool? ConnectionApplication { get; set; }

        public virtual bool? Organization { get; set; }

        public virtual bool? Individual { get; set; }

        public virtual bool? SealAccount { get; set; }

        public virtual bool? InspectionEPU { get; set; }
    }
}
