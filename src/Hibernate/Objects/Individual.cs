/*
 * Individual legal entity with passport details, registration address and IERegCertificate fields;
 * LegalEntity.IsIndividual returns true for it.
 */
using System;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class Individual : LegalEntity
    {
        public virtual string PassportNumber { get; set; }

        public virtual DateTime? PassportDate { get; set; }

        public virtual string PassportIssuer { get; set; }

        public virtual Address RegistrationAddress { get; set; }

        public virtual string IERegCertificateNumber { get; set; }

        public virtual DateTime? IERegCertificateDate { get; set; }
    }
}
