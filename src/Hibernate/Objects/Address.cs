/*
 * Builds comma-separated display strings for an address from its base parts plus the optional
 * entrance and flat; the full form also adds the locality and the note.
 */
using System.Collections.Generic;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class Address : AddressBase
    {
        public virtual AddressExtra AddressExtra { get; set; }

        public virtual string FullView
        {
            get { return Join(true); }
        }

        public virtual string ShortView
        {
            get { return Join(false); }
        }

        public override string ToString()
        {
            return FullView;
        }

        /// <summary>
        /// Collects the parts in a fixed order and then drops the null or empty ones, so no stray
        /// commas appear. Example: street "Lenina", building "5" and flat "12" give "Lenina, 5, 12"
        /// in the short form.
        /// </summary>
        private string Join(bool full)
        {
            List<string> parts = new List<string>();
            if (full && Localition != null)
                parts.Add(Localition.Name);
            if (Street != null)
                parts.Add(Street.Name);
            parts.Add(Building);
            parts.Add(Housing);
            parts.Add(Fraction);
            // Trim prevents a lone space when either piece is missing; if both are missing, the
            // empty result is removed by RemoveAll below.
            parts.Add(((EstateType ?? "") + " " + (Estate ?? "")).Trim());
            if (AddressExtra != null)
            {
                parts.Add(AddressExtra.Entrance);
                parts.Add(AddressExtra.Flat);
            }
            if (full)
                parts.Add(Note);
            parts.RemoveAll(string.IsNullOrEmpty);
            return string.Join(", ", parts);
        }
    }
}
