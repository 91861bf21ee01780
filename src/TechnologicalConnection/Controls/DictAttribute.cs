/*
 * Marks a property with a dictionary type id; CustomEditor lists dictionary items of that type
 * when the id is not null.
 */
using System;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class DictAttribute : Attribute
    {
        public DictAttribute(int? refTypeId)
        {
            RefTypeID = refTypeId;
        }

        public int? RefTypeID { get; private set; }
    }
}
