/*
 * Power outlet of an application with nominal current and voltage. The full constructor sets the
 * application link, the name and both ratings, and passing null leaves a rating unset.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class PowerOutlet
    {
        public PowerOutlet()
        {
        }

        public PowerOutlet(TCApplication tcApplication, string name, double? inom, double? unom)
        {
            TCApplication = tcApplication;
            Name = name;
            Inom = inom;
            Unom = unom;
        }

        public virtual int PowerOutletID { get; set; }

        public virtual TCApplication TCApplication { get; set; }

        public virtual string Name { get; set; }

        public virtual double? Inom { get; set; }

        public virtual double? Unom { get; set; }
    }
}
