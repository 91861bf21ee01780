/*
 * Entity that carries only its numeric key.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class InspectionEPU
    {
        public virtual int InspectionEPUID { get; set; }
    }
}
