/*
 * Declares the three-valued ExpressionType enumeration: Not, Ge and Le.
 */
namespace Lanrinix.InfoPower.TechnologicalConnection
{
    public enum ExpressionType { Not, Ge, Le }
}
