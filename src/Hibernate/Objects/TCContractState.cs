/*
 * Contract states; the only one defined is Payed, with value 1.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public enum TCContractState
    {
        Payed = 1
    }
}
