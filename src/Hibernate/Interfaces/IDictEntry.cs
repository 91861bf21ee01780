/*
 * Minimal dictionary entry shape: a numeric key and a display description.
 */
namespace Lanrinix.InfoPower.Hibernate.Interfaces
{
    public interface IDictEntry
    {
        int DictID { get; }

        string DictDescr { get; }
    }
}
