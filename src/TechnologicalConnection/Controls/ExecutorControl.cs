/*
 * Empty subclass that exposes ExecutorControl2 under another name with identical behaviour.
 */
namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class ExecutorControl : ExecutorControl2
    {
    }
}
