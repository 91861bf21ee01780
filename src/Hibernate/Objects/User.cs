/*
 * User with login, linked employee, group and settings kept as raw bytes.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class User
    {
        public virtual int UserID { get; set; }

        public virtual string Login { get; set; }

        public virtual Employee Employee { get; set; }

        public virtual UserGroup Group { get; set; }

        public virtual byte[] Settings { get; set; }
    }
}
