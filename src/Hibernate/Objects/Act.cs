/*
 * Act linked to one application; code outside the type hierarchy must supply that application,
 * because the empty constructor is protected.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class Act
    {
        protected Act()
        {
        }

        public Act(TCApplication tcApplication)
        {
            TCApplication = tcApplication;
        }

        public virtual int ActID { get; set; }

        public virtual TCApplication TCApplication { get; set; }
    }
}
