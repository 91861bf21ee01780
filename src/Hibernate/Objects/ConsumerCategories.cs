/*
 * Several names share each numeric value, so turning a number back into a name is ambiguous: 1 may
 * print as Domestic, Individual or Category1.
 */
namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public enum ConsumerCategories
    {
        Domestic = 1,
        Individual = 1,
        Category1 = 1,
        NotDomestic = 2,
        Individualentrepreneur = 2,
        Legal = 3,
        State = 3,
        Category2 = 3,
        ModuleCollectiveReception = 4,
        SmallIndividualEntrepreneur = 4,
        LegalOtherEnergyCompany = 5,
        Municipal = 5,
        Category3 = 5
    }
}
