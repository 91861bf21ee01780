CREATE TABLE Locality (
    LocalityID serial PRIMARY KEY,
    Name varchar(200) NOT NULL
);

CREATE TABLE Street (
    StreetID serial PRIMARY KEY,
    Name varchar(200) NOT NULL
);

CREATE TABLE AddressExtra (
    AddressExtraID serial PRIMARY KEY,
    Flat varchar(20),
    Entrance varchar(20)
);

CREATE TABLE AddressBase (
    AddressID serial PRIMARY KEY,
    AddressKind varchar(20) NOT NULL,
    LocalitionID int,
    StreetID int,
    Building varchar(50),
    Housing varchar(50),
    Estate varchar(50),
    EstateType varchar(50),
    Fraction varchar(50),
    Note varchar(200),
    AddressExtraID int
);

CREATE TABLE LegalEntity (
    LegalEntityID serial PRIMARY KEY,
    Kind varchar(20) NOT NULL,
    Name varchar(200) NOT NULL,
    AddressID int,
    ContactInfo varchar(200),
    INN varchar(12),
    PassportNumber varchar(20),
    PassportDate timestamp,
    PassportIssuer varchar(200),
    RegistrationAddressID int,
    IERegCertificateNumber varchar(200),
    IERegCertificateDate timestamp,
    LongName varchar(500),
    SigningEmployeeID int,
    LegalAddressID int,
    KPP varchar(20),
    OKPO varchar(20),
    OKVED varchar(20),
    OGRN varchar(20),
    BIK varchar(20),
    SettlementAccount varchar(30),
    LoroAccount varchar(30)
);

CREATE TABLE Employee (
    EmpID serial PRIMARY KEY,
    OrganizationID int,
    FullName varchar(200) NOT NULL,
    Position varchar(200),
    RightSource varchar(200),
    WorkingPhone varchar(50),
    IsExecutive boolean
);

CREATE TABLE StoreDocumentType (
    StoreDocumentTypeID int PRIMARY KEY
);

CREATE TABLE StoreDocument (
    DocumentID serial PRIMARY KEY,
    DocumentName varchar(255),
    AddDate timestamp,
    Binaries bytea,
    TypeID int
);

CREATE TABLE TCApplicationCause (
    TCApplicationCauseID serial PRIMARY KEY,
    Description varchar(200) NOT NULL
);

CREATE TABLE RefusalReason (
    RefusalReasonID serial PRIMARY KEY,
    Description varchar(200) NOT NULL
);

CREATE TABLE TCApplicationAttachmentType (
    TCApplicationAttachmentTypeID serial PRIMARY KEY,
    AttachmentTypeName varchar(200) NOT NULL,
    IsMandatory boolean,
    TCApplicationTemplateID int,
    Hide boolean
);

CREATE TABLE ConsumingObjectType (
    ConsumingObjectTypeID serial PRIMARY KEY,
    Description varchar(200) NOT NULL
);

CREATE TABLE Building (
    ID serial PRIMARY KEY,
    AddressID int
);

CREATE TABLE ConsumingObject (
    ID serial PRIMARY KEY,
    Name varchar(200),
    AddressID int,
    Category int,
    IsConnecting boolean,
    IsConnected boolean,
    IsOldVersion boolean,
    BuildingID int,
    SingleLineDiagramID int,
    PmaxSource int,
    TypeID int,
    Rightholder varchar(200)
);

CREATE TABLE Consumer (
    ConsumerID serial PRIMARY KEY,
    Name varchar(200),
    Unom double precision,
    Pnom double precision
);

CREATE TABLE ConsumingObjectConsumer (
    ConsumingObjectConsumerID serial PRIMARY KEY,
    ConsumingObjectID int NOT NULL,
    ConsumerID int,
    Inspected boolean
);

CREATE TABLE TCApplication (
    TCApplicationID serial PRIMARY KEY,
    TCApplicationNumber varchar(50) NOT NULL,
    ConsumerClassID int,
    ConsumingObjectID int NOT NULL,
    TCApplicationCauseID int NOT NULL,
    FilingDate timestamp,
    PerformanceDate timestamp,
    ParentApplicationID int,
    LegalEntityID int,
    ApplicantID int,
    ApplicantType int,
    ExecutorID int,
    ApplicantAgentName varchar(100),
    ApplicantAgentPosition varchar(100),
    ApplicantAgentContactInfo varchar(100),
    AttachID int,
    Category int,
    GeneratorsInfo varchar(200),
    LoadConditions varchar(200),
    Notes varchar(100),
    NoActual boolean,
    NoActualDate timestamp,
    RefusalReasonID int,
    NoContract boolean,
    IsExecuteComplite boolean,
    Pmax double precision,
    PAdding double precision,
    Pmin double precision,
    Qmin double precision,
    Qmax double precision,
    Unom double precision,
    ProjectBeginDate timestamp,
    ProjectEndDate timestamp,
    SiteSupplyDate timestamp,
    RequestedFulfilmentDate timestamp,
    ShortSpec boolean
);

CREATE TABLE TCApplicationInstallation (
    TCApplicationInstallationID serial PRIMARY KEY,
    TCApplicationID int NOT NULL,
    Name varchar(200),
    InstallationDate timestamp,
    InstallationPower double precision,
    InstallationCategory int
);

CREATE TABLE TCApplicationAttachment (
    TCApplicationAttachmentID serial PRIMARY KEY,
    TCApplicationID int NOT NULL,
    TCApplicationAttachmentTypeID int,
    AttachmentName varchar(200),
    AttachmentDate timestamp,
    AttachmentScan bytea,
    FileExt varchar(20)
);

CREATE TABLE PowerOutlet (
    PowerOutletID serial PRIMARY KEY,
    TCApplicationID int NOT NULL,
    Name varchar(200),
    Inom double precision,
    Unom double precision
);

CREATE TABLE SpecifiedPower (
    TCApplicationID int NOT NULL,
    ItemNum int NOT NULL,
    Description varchar(200),
    P double precision,
    Category int,
    PRIMARY KEY (TCApplicationID, ItemNum)
);

CREATE TABLE CostType (
    CostTypeID serial PRIMARY KEY,
    Description varchar(200) NOT NULL,
    CostSum numeric(18,2) NOT NULL,
    CostMaterial numeric(18,2) NOT NULL,
    CostMechanical numeric(18,2) NOT NULL
);

CREATE TABLE WorkType (
    WorkTypeID serial PRIMARY KEY,
    Description varchar(500) NOT NULL,
    WorkTypeClass varchar(200),
    PrintingTemplate text,
    CostExpr text,
    InvestProgramTemplate text,
    CostTypeID int
);

CREATE TABLE WorkTypeParam (
    WorkTypeID int NOT NULL,
    ParamNum int NOT NULL,
    ParamName varchar(200) NOT NULL,
    Description varchar(500),
    ParamClass int NOT NULL,
    RefTypeID int,
    PRIMARY KEY (WorkTypeID, ParamNum)
);

CREATE TABLE DictItem (
    RefTypeID int NOT NULL,
    ID int NOT NULL,
    Description varchar(500),
    PRIMARY KEY (RefTypeID, ID)
);

CREATE TABLE PowerObject (
    ObjectID int PRIMARY KEY,
    Name varchar(200) NOT NULL
);

CREATE TABLE Spec (
    SpecID serial PRIMARY KEY,
    TCApplicationID int NOT NULL UNIQUE,
    SpecNumber varchar(50) NOT NULL,
    IssueDate timestamp,
    ExpDate timestamp,
    SigningDate timestamp,
    FulfilmentDate timestamp,
    AdditionalInfo varchar(1000),
    PrintAdditionalInfo boolean,
    IsConfirmation boolean,
    IsTemporary boolean,
    PowerSource varchar(500),
    MainPowerSource varchar(500),
    ReservePowerSource varchar(500),
    TRKSpecNumber varchar(50),
    TRKSpecDate timestamp,
    CheckOrganization boolean,
    DistanceType int,
    StoreDocumentID int,
    ExecutorID int,
    InnerNote varchar(1000)
);

CREATE TABLE SpecItem (
    SpecID int NOT NULL,
    ItemNum int NOT NULL,
    WorkTypeID int,
    Details varchar(1000),
    ForExecutor boolean,
    ForInvestProgramm boolean,
    CostTypeID int,
    PRIMARY KEY (SpecID, ItemNum)
);

CREATE TABLE SpecItemParam (
    SpecID int NOT NULL,
    ItemNum int NOT NULL,
    WorkTypeID int NOT NULL,
    ParamNum int NOT NULL,
    ParamValue varchar(1000),
    PRIMARY KEY (SpecID, ItemNum, WorkTypeID, ParamNum)
);

CREATE TABLE SpecItemData (
    SpecID int NOT NULL,
    ItemNum int NOT NULL,
    Data bytea,
    PRIMARY KEY (SpecID, ItemNum)
);

CREATE TABLE SpecItemCost (
    SpecID int NOT NULL,
    ItemNum int NOT NULL,
    CostSum numeric(18,2),
    CostMaterial numeric(18,2),
    CostMechanical numeric(18,2),
    PRIMARY KEY (SpecID, ItemNum)
);

CREATE TABLE ConnectionTariff (
    TariffID serial PRIMARY KEY,
    Description varchar(200) NOT NULL,
    Cost double precision NOT NULL,
    CostConst double precision NOT NULL
);

CREATE TABLE Contract (
    ContractID serial PRIMARY KEY,
    TCApplicationID int NOT NULL UNIQUE,
    ContractNumber varchar(50) NOT NULL,
    ConclusionDate timestamp,
    SigningCompanyDate timestamp,
    SigningApplicantDate timestamp,
    ExecutorID int,
    Cost numeric(18,2),
    CompanyPercent int,
    ConnectionTariffID int,
    ContractBinaryID int,
    AdditionalContract boolean,
    ContractTypeOpt int,
    AdditionalCost numeric(18,2),
    SigningCompany1 timestamp,
    SigningApplicant1 timestamp,
    Discord boolean,
    DiscordCompanySign timestamp,
    DiscordApplicantSign timestamp,
    Coordination boolean,
    CoordinationCompanySign timestamp,
    CoordinationApplicantSign timestamp
);

CREATE TABLE ContractOutgoing (
    ContractID int NOT NULL,
    ItemNum int NOT NULL,
    Date timestamp,
    PaySize numeric(18,2),
    CompanyPart numeric(18,2),
    Details varchar(500),
    PRIMARY KEY (ContractID, ItemNum)
);

CREATE TABLE Act (
    ActID serial PRIMARY KEY,
    TCApplicationID int NOT NULL UNIQUE
);

CREATE TABLE PIRAndSMR (
    PIRAndSMRID int PRIMARY KEY,
    ProjectNeed boolean,
    ProjectNumber varchar(50),
    ProjectName varchar(500),
    ProjectGiveTask timestamp,
    ProjectEmployeeID int,
    ProjectPlan timestamp,
    ProjectDate timestamp,
    ProjectDocumentID int,
    ProjectCost numeric(18,2),
    ProjectSMRCost numeric(18,2),
    ProjectWatchNeed boolean,
    ProjectTechWatchNumber varchar(50),
    ProjectTechWatchGive timestamp,
    ProjectTechWatchDate timestamp,
    TechWatchDocumentID int,
    ProjectExecutorID int,
    ProjectApplicantNeed boolean,
    ProjectApplicantOrganizationID int,
    ProjectApplicantNumber varchar(50),
    ProjectApplicantName varchar(500),
    ProjectApplicantDateReady timestamp,
    ProjectApplicantDateAgreement timestamp,
    ProjectApplicantDateNotAgreement timestamp,
    ProjectApplicantGiving timestamp,
    NotAgreementID int,
    ProjectApplicantExecutorID int,
    WorksNeed boolean,
    StartSMR timestamp,
    EndSMR timestamp,
    PlanSMR timestamp,
    WorksTechWatch timestamp,
    ContractNumberSMR varchar(50),
    SMROrganizationID int,
    WorksExecutorID int
);

CREATE TABLE WorksToExecutor (
    WorksToExecutorID serial PRIMARY KEY,
    PIRAndSMRID int,
    ExecutorID int
);

CREATE TABLE InspectionEPU (
    InspectionEPUID serial PRIMARY KEY
);

CREATE TABLE UserGroup (
    UserGroupID serial PRIMARY KEY,
    TCApplications boolean,
    TCSpecs boolean,
    TCContracts boolean,
    ConsumingObjects boolean,
    TCActs boolean,
    PirAndSMR boolean,
    ConnectionApplication boolean,
    Organization boolean,
    Individual boolean,
    SealAccount boolean,
    InspectionEPU boolean
);

CREATE TABLE AppUser (
    UserID serial PRIMARY KEY,
    Login varchar(100) NOT NULL UNIQUE,
    EmployeeID int,
    GroupID int,
    Settings bytea
);
