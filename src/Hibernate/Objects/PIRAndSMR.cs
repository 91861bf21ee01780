/*
 * Design and construction work record for one application. It covers project preparation,
 * technical supervision, the applicant-side project and its approval, and construction dates, each
 * with responsible employees and documents. The second constructor gives the record the
 * application's id as its own id. SMRWorksExecutors starts empty through the parameterless
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace Lanrinix.InfoPower.Hibernate.Objects
{
    public class PIRAndSMR
    {
        public PIRAndSMR()
        {
            SMRWorksExecutors = new List<WorksToExecutor>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so SMRWorksExecutors is never null; passing the
        /// application's id makes both records share one key value.
        /// </summary>
        public PIRAndSMR(int tcApplicationId, TCApplication tcApplication)
            : this()
        {
            PIRAndSMRID = tcApplicationId;
            TCApplication = tcApplication;
        }

        public virtual int PIRAndSMRID { get; set; }

        public virtual TCApplication TCApplication { get; set; }

        public virtual IList<WorksToExecutor> SMRWorksExecutors { get; set; }

        /// <summary>
        /// Project fields follow: need, number, name, task date, planned and actual dates, document
        /// and costs; nullable values mean not yet set.
        /// </summary>
        public virtual bool? ProjectNeed { get; set; }

        public virtual string ProjectNumber { get; set; }

        public virtual string ProjectName { get; set; }

        public virtual DateTime? ProjectGiveTask { get; set; }

        public virtual Employee ProjectEmployee { get; set; }

        public virtual DateTime? ProjectPlan { get; set; }

        public virtual DateTime? ProjectDate { get; set; }

        public virtual StoreDocument ProjectDocument { get; set; }

        public virtual decimal? ProjectCost { get; set; }

        public virtual decimal? ProjectSMRCost { get; set; }

        /// <summary>
        /// Technical supervision fields: need, number, giving and completion dates, and document.
        /// </summary>
        public virtual bool? ProjectWatchNeed { get; set; }

        public virtual string ProjectTechWatchNumber { get; set; }

        public virtual DateTime? ProjectTechWatchGive { get; set; }

        public virtual DateTime? ProjectTechWatchDate { get; set; }

        public virtual StoreDocument TechWatchDocument { get; set; }

        public virtual Employee ProjectExecutor { get; set; }

        /// <summary>
        /// Fields for a project prepared on the applicant's side, with readiness, agreement,
        /// non-agreement and giving dates.
        /// </summary>
        public virtual bool? ProjectApplicantNeed { get; set; }

        public virtual Organization ProjectApplicantOrganization { get; set; }

        public virtual string ProjectApplicantNumber { get; set; }

        public virtual string ProjectApplicantName { get; set; }

        public virtual DateTime? ProjectApplicantDateReady { get; set; }

        public virtual DateTime? ProjectApplicantDateAgreement { get; set; }

        public virtual DateTime? ProjectApplicantDateNotAgreement { get; set; }

        public virtual DateTime? ProjectApplicantGiving { get; set; }

        /// <summary>
        /// Dictionary entry linked to a not-agreed applicant project.
        /// </summary>
        public virtual RefusalReason NotAgreement { get; set; }

        public virtual Employee ProjectApplicantExecutor { get; set; }

        /// <summary>
        /// Construction work fields: need, start, end and planned dates, supervision date, contract
        /// number, organization and executor.
        /// </summary>
        public virtual bool? WorksNeed { get; set; }

        public virtual DateTime? StartSMR { get; set; }

        public virtual DateTime? EndSMR { get; set; }

        public virtual DateTime? PlanSMR { get; set; }

        public virtual DateTime? WorksTechWatch { get; set; }

        public virtual string ContractNumberSMR { get; set; }

        public virtual Organization SMROrganization { get; set; }

        public virtual Employee WorksExecutor { get; set; }
    }
}
