/*
 * Static holder for the LegalType enum: individual, not individual, or in order.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public static class Domestic
    {
        public enum LegalType
        {
            Individual = 1,
            NotIndividual = 2,
            InOrder = 3
        }
    }
}
