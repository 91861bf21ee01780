/*
 * Contracts for controls that edit a whole address, a base address or extra address details; the
 * first two also expose a ValidError check.
 */
using Lanrinix.InfoPower.Hibernate.Objects;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public interface IAddressControl
    {
        Address Address { get; set; }

        bool ValidError();
    }

    public interface IAddressBaseControl
    {
        AddressBase AddressBase { get; set; }

        bool ValidError();
    }

    public interface IAddressExtraControl
    {
        AddressExtra AddressExtra { get; set; }
    }
}
