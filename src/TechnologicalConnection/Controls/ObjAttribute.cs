/*
 * Marks a property so CustomEditor opens the power-object picker for it; the editor checks only
 * for its presence, not its id.
 */
using System;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class ObjAttribute : Attribute
    {
        public ObjAttribute(int? refTypeId)
        {
            RefTypeID = refTypeId;
        }

        public int? RefTypeID { get; private set; }
    }
}
