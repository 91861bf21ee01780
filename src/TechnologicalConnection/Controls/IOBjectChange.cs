/*
 * Shared event raised by the chooser and display controls when their held object is set.
 */
using System;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public interface IOBjectChange
    {
        event EventHandler ObjectChange;
    }
}
