/*
 * Entity for a technological connection application. It holds the applicant, dates and power
 * limits, plus links to its spec, contract and act, and four child lists. As an ICollector it
 * manages its SpecifiedPowers list: callers ask ColectionIsManaged whether a type is handled, then
 * AddItem creates the entry and attaches it. Title maps a consumer category to a heading text,
 * with a generic heading for any other value.
 */
using System;
using System.Collections.Generic;
using Lanrinix.InfoPower.Hibernate.Interfaces;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class TCApplication : ICollector
    {
        /// <summary>
        /// Every list starts empty rather than null, so callers can add to any collection of a new
        /// application straight away.
        /// </summary>
        public TCApplication()
        {
            TCApplicationInstallations = new List<TCApplicationInstallation>();
            TCApplicationAttachments = new List<TCApplicationAttachment>();
            PowerOutlets = new List<PowerOutlet>();
            SpecifiedPowers = new List<SpecifiedPower>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the lists exist before these fields
        /// are set.
        /// </summary>
        public TCApplication(ConsumingObject consumingObject, TCApplicationCause cause, string tcApplicationNumber)
            : this()
        {
            ConsumingObject = consumingObject;
            TCApplicationCause = cause;
            TCApplicationNumber = tcApplicationNumber;
        }

        public virtual int TCApplicationID { get; set; }

        public virtual string TCApplicationNumber { get; set; }

        public virtual ConsumerCategories? ConsumerClassID { get; set; }

        public virtual ConsumingObject ConsumingObject { get; set; }

        public virtual TCApplicationCause TCApplicationCause { get; set; }

        public virtual DateTime? FilingDate { get; set; }

        public virtual DateTime? PerformanceDate { get; set; }

        public virtual TCApplication ParentApplication { get; set; }

        public virtual LegalEntity LegalEntity { get; set; }

        public virtual Employee Applicant { get; set; }

        public virtual int? ApplicantType { get; set; }

        public virtual Employee Executor { get; set; }

        public virtual string ApplicantAgentName { get; set; }

        public virtual string ApplicantAgentPosition { get; set; }

        public virtual string ApplicantAgentContactInfo { get; set; }

        public virtual StoreDocument Attach { get; set; }

        public virtual int? Category { get; set; }

        public virtual string GeneratorsInfo { get; set; }

        public virtual string LoadConditions { get; set; }

        public virtual string Notes { get; set; }

        public virtual bool? NoActual { get; set; }

        public virtual DateTime? NoActualDate { get; set; }

        public virtual RefusalReason RefusalReason { get; set; }

        public virtual bool? NoContract { get; set; }

        public virtual bool? IsExecuteComplite { get; set; }

        public virtual double? Pmax { get; set; }

        public virtual double? PAdding { get; set; }

        public virtual double? Pmin { get; set; }

        public virtual double? Qmin { get; set; }

        public virtual double? Qmax { get; set; }

        public virtual double? Unom { get; set; }

        public virtual DateTime? ProjectBeginDate { get; set; }

        public virtual DateTime? ProjectEndDate { get; set; }

        public virtual DateTime? SiteSupplyDate { get; set; }

        public virtual DateTime? RequestedFulfilmentDate { get; set; }

        public virtual bool? ShortSpec { get; set; }

        public virtual Spec Spec { get; set; }

        public virtual Contract Contract { get; set; }

        public virtual Act Act { get; set; }

        public virtual IList<TCApplicationInstallation> TCApplicationInstallations { get; set; }

        public virtual IList<TCApplicationAttachment> TCApplicationAttachments { get; set; }

        public virtual IList<PowerOutlet> PowerOutlets { get; set; }

        public virtual IList<SpecifiedPower> SpecifiedPowers { get; set; }

        /// <summary>
        /// Static, so it works without an instance. Any category without a case, including an
        /// undefined enum value, falls to the default heading.
        /// </summary>
        public static string Title(ConsumerCategories category)
        {
            switch (category)
            {
                case ConsumerCategories.Domestic:
                    return "Заявка физического лица (для бытовых нужд)";
                case ConsumerCategories.NotDomestic:
                    return "Заявка физического лица (не для бытовых нужд)";
                case ConsumerCategories.Legal:
                    return "Заявка юридического лица";
                case ConsumerCategories.ModuleCollectiveReception:
                    return "Заявка физического лица (с целью предпринимательства)";
                case ConsumerCategories.LegalOtherEnergyCompany:
                    return "Заявка юридического лица (энергоснабжающая организация)";
                default:
                    return "Заявка на технологическое присоединение";
            }
        }

        /// <summary>
        /// Only SpecifiedPower is reported as managed. Items of every other type are left to the
        /// caller.
        /// </summary>
        public virtual bool ColectionIsManaged(Type itemType)
        {
            return itemType == typeof(SpecifiedPower);
        }

        /// <summary>
        /// itemType is not inspected and a SpecifiedPower is always created, so callers check
        /// ColectionIsManaged first.
        /// </summary>
        public virtual object AddItem(Type itemType, int itemNum)
        {
            SpecifiedPower item = new SpecifiedPower();
            // The key references this application instead of copying its id. An application whose
            // id is still 0 thus gives the item the right id once the id is assigned. itemNum is
            // used as given, with no duplicate check.
            item.Id = new SpecifiedPowerId(this, itemNum);
            // Both the back-reference and the list entry are set, keeping the two sides of the
            // association consistent.
            item.TCApplication = this;
            SpecifiedPowers.Add(item);
            return item;
        }
    }
}
