/*
 * Technical specification for an application, with dates, power sources, executor, document and
 * numbered items. Title formats the number, adding the issue date when there is one. As an
 * ICollector, the spec creates SpecItem entries. Each item's key reads the spec number from this
 * spec until the key gets its own number, so the key follows a spec number assigned later.
 */
using System;
using System.Collections.Generic;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class Spec : ICollector
    {
        public Spec()
        {
            SpecItems = new List<SpecItem>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so SpecItems is never null.
        /// </summary>
        public Spec(TCApplication tcApplication, string specNumber)
            : this()
        {
            TCApplication = tcApplication;
            SpecNumber = specNumber;
        }

        public virtual int SpecID { get; set; }

        public virtual TCApplication TCApplication { get; set; }

        public virtual string SpecNumber { get; set; }

        public virtual DateTime? IssueDate { get; set; }

        public virtual DateTime? ExpDate { get; set; }

        public virtual DateTime? SigningDate { get; set; }

        public virtual DateTime? FulfilmentDate { get; set; }

        public virtual string AdditionalInfo { get; set; }

        public virtual bool? PrintAdditionalInfo { get; set; }

        public virtual bool? IsConfirmation { get; set; }

        public virtual bool? IsTemporary { get; set; }

        public virtual string PowerSource { get; set; }

        public virtual string MainPowerSource { get; set; }

        public virtual string ReservePowerSource { get; set; }

        public virtual string TRKSpecNumber { get; set; }

        public virtual DateTime? TRKSpecDate { get; set; }

        public virtual bool? CheckOrganization { get; set; }

        public virtual int? DistanceType { get; set; }

        public virtual StoreDocument StoreDocument { get; set; }

        public virtual Employee Executor { get; set; }

        public virtual string InnerNote { get; set; }

        public virtual IList<SpecItem> SpecItems { get; set; }

        public virtual string Title
        {
            get
            {
                // Example: number "15" gives "ТУ № 15", and with an issue date " от " plus the
                // short date in the current culture is appended.
                string title = "ТУ № " + SpecNumber;
                if (IssueDate.HasValue)
                    title += " от " + IssueDate.Value.ToShortDateString();
                return title;
            }
        }

        public virtual bool ColectionIsManaged(Type itemType)
        {
            return itemType == typeof(SpecItem);
        }

        /// <summary>
        /// Always creates a SpecItem, whatever itemType says; ColectionIsManaged tells which type
        /// that is. The key holds this spec as its owner, so SpecID is read when it is needed.
        /// </summary>
        public virtual object AddItem(Type itemType, int itemNum)
        {
            SpecItem item = new SpecItem();
            item.Id = new SpecItemId(this, itemNum);
            item.Spec = this;
            SpecItems.Add(item);
            return item;
        }
    }
}
