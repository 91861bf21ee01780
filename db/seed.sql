-- Types of stored documents, matched by id to the static instances of StoreDocumentType.
INSERT INTO StoreDocumentType (StoreDocumentTypeID) VALUES
    (1), -- ContractBinary
    (2), -- ProjectAttach
    (3); -- ProjectRusTechWatchAttach

INSERT INTO Locality (LocalityID, Name) VALUES
    (1, 'г. Северск'),
    (2, 'пос. Заречный');

INSERT INTO Street (StreetID, Name) VALUES
    (1, 'ул. Ленина'),
    (2, 'ул. Заводская'),
    (3, 'пр. Мира');

INSERT INTO AddressBase (AddressID, AddressKind, LocalitionID, StreetID, Building) VALUES
    (1, 'Address', 1, 2, '12');

-- The owner organization (setting OwnerOrganizationID = 1) and its employees.
INSERT INTO LegalEntity (LegalEntityID, Kind, Name, LongName, AddressID, LegalAddressID, ContactInfo, INN, KPP, OKPO, OKVED, OGRN, BIK, SettlementAccount, LoroAccount) VALUES
    (1, 'Organization', 'ОАО «Горэлектросеть»', 'Открытое акционерное общество «Городская электросетевая компания»', 1, 1,
     'тел. (3823) 55-12-00', '7024000011', '702401001', '12345678', '40.10.2', '1027001234567', '046902001',
     '40702810900000001234', '30101810400000000001');

INSERT INTO Employee (EmpID, OrganizationID, FullName, Position, RightSource, WorkingPhone, IsExecutive) VALUES
    (1, 1, 'Иванов Иван Иванович', 'Генеральный директор', 'Устава', '(3823) 55-12-01', true),
    (2, 1, 'Петров Пётр Петрович', 'Инженер отдела технологического присоединения', NULL, '(3823) 55-12-34', false);

UPDATE LegalEntity SET SigningEmployeeID = 1 WHERE LegalEntityID = 1;

-- The program user: a group with every right.
INSERT INTO UserGroup (UserGroupID, TCApplications, TCSpecs, TCContracts, ConsumingObjects, TCActs, PirAndSMR,
                       ConnectionApplication, Organization, Individual, SealAccount, InspectionEPU) VALUES
    (1, true, true, true, true, true, true, true, true, true, true, true);

INSERT INTO AppUser (UserID, Login, EmployeeID, GroupID, Settings) VALUES
    (1, :'login', 2, 1, NULL);

-- Attachment types per consumer category (TCApplicationTemplateID = ConsumerCategories value).
INSERT INTO TCApplicationAttachmentType (TCApplicationAttachmentTypeID, AttachmentTypeName, IsMandatory, TCApplicationTemplateID, Hide) VALUES
    (1, 'Копия паспорта', true, 1, false),
    (2, 'Документ о праве собственности на объект', true, 1, false),
    (3, 'План расположения энергопринимающих устройств', true, 1, false),
    (4, 'Доверенность представителя', false, 1, false),
    (5, 'Копия паспорта', true, 2, false),
    (6, 'Документ о праве собственности на объект', true, 2, false),
    (7, 'План расположения энергопринимающих устройств', true, 2, false),
    (8, 'Доверенность представителя', false, 2, false),
    (9, 'Учредительные документы', true, 3, false),
    (10, 'Документ о праве собственности на объект', true, 3, false),
    (11, 'Однолинейная схема электрических сетей', true, 3, false),
    (12, 'Доверенность представителя', false, 3, false),
    (13, 'Свидетельство о регистрации индивидуального предпринимателя', true, 4, false),
    (14, 'Копия паспорта', true, 4, false),
    (15, 'План расположения энергопринимающих устройств', true, 4, false),
    (16, 'Доверенность представителя', false, 4, false),
    (17, 'Учредительные документы', true, 5, false),
    (18, 'Однолинейная схема электрических сетей', true, 5, false),
    (19, 'План расположения энергопринимающих устройств', true, 5, false),
    (20, 'Доверенность представителя', false, 5, false);

INSERT INTO TCApplicationCause (TCApplicationCauseID, Description) VALUES
    (1, 'Новое присоединение'),
    (2, 'Увеличение максимальной мощности'),
    (3, 'Изменение категории надёжности'),
    (4, 'Изменение точки присоединения');

INSERT INTO RefusalReason (RefusalReasonID, Description) VALUES
    (1, 'Отказ заявителя'),
    (2, 'Неполный комплект документов'),
    (3, 'Истёк срок действия'),
    (4, 'Несоответствие проекта техническим условиям');

INSERT INTO ConsumingObjectType (ConsumingObjectTypeID, Description) VALUES
    (1, 'Объект капитального строительства'),
    (2, 'Временное сооружение');

INSERT INTO ConnectionTariff (TariffID, Description, Cost, CostConst) VALUES
    (1, 'Льготный (до 15 кВт включительно)', 0, 550),
    (2, 'Стандартизированная ставка за 1 кВт', 1200, 15000);

INSERT INTO CostType (CostTypeID, Description, CostSum, CostMaterial, CostMechanical) VALUES
    (1, 'ВЛ-0,4 кВ, за 1 км', 850000, 500000, 150000),
    (2, 'КТП, за 1 кВА', 3000, 1800, 400),
    (3, 'Замена трансформатора', 250000, 150000, 30000);

INSERT INTO WorkType (WorkTypeID, Description, WorkTypeClass, PrintingTemplate, CostExpr, InvestProgramTemplate, CostTypeID) VALUES
    (1, 'Строительство ВЛ-0,4 кВ', 'Строительство',
     'Построить ВЛ-0,4 кВ протяжённостью {0} км проводом {1} на {2} опорах от {3}, напряжение {4}',
     '{0}*{CostID}',
     'Протяжённость, км${0}$Марка провода${1}$Центр питания${3}', 1),
    (2, 'Установка КТП', 'Строительство',
     'Установить {1} мощностью {0} кВА, ввод в эксплуатацию {2}',
     '{0}*{CostID}', NULL, 2),
    (3, 'Замена трансформатора', 'Реконструкция',
     'Заменить трансформатор на {1} на трансформатор мощностью {0} кВА',
     '{CostID}', NULL, 3);

-- ParamNum runs from 0 in list order; ParamClass: 1 String, 2 Int, 3 Float, 4 Bool, 5 Date, 6 Dict, 7 Obj.
INSERT INTO WorkTypeParam (WorkTypeID, ParamNum, ParamName, Description, ParamClass, RefTypeID) VALUES
    (1, 0, 'Протяжённость, км', 'Длина линии в километрах', 3, NULL),
    (1, 1, 'Марка провода', 'Марка провода или кабеля', 1, NULL),
    (1, 2, 'Количество опор', 'Число устанавливаемых опор', 2, NULL),
    (1, 3, 'Центр питания', 'Объект сети, от которого строится линия', 7, NULL),
    (1, 4, 'Напряжение', 'Класс напряжения', 6, 1),
    (2, 0, 'Мощность трансформатора, кВА', 'Номинальная мощность', 2, NULL),
    (2, 1, 'Тип КТП', 'Исполнение подстанции', 6, 2),
    (2, 2, 'Ввод в эксплуатацию', 'Плановая дата ввода', 5, NULL),
    (2, 3, 'Учтено в инвестпрограмме', 'Работа учтена в инвестиционной программе', 4, NULL),
    (3, 0, 'Мощность, кВА', 'Мощность нового трансформатора', 2, NULL),
    (3, 1, 'Подстанция', 'Объект сети, где меняется трансформатор', 7, NULL);

INSERT INTO DictItem (RefTypeID, ID, Description) VALUES
    (1, 1, '0,4 кВ'),
    (1, 2, '6 кВ'),
    (1, 3, '10 кВ'),
    (2, 1, 'КТП киоскового типа'),
    (2, 2, 'Мачтовая КТП'),
    (2, 3, 'Блочная КТП');

-- Network objects of the host (same ids and names as the host stand-in's sample data).
INSERT INTO PowerObject (ObjectID, Name) VALUES
    (101, 'ПС 110/10 кВ Северная'),
    (102, 'ТП-15'),
    (103, 'РП-3'),
    (104, 'ВЛ-10 кВ Ф-7');

DO $$
BEGIN
    PERFORM setval(pg_get_serial_sequence('locality', 'localityid'), max(LocalityID)) FROM Locality;
    PERFORM setval(pg_get_serial_sequence('street', 'streetid'), max(StreetID)) FROM Street;
    PERFORM setval(pg_get_serial_sequence('addressbase', 'addressid'), max(AddressID)) FROM AddressBase;
    PERFORM setval(pg_get_serial_sequence('legalentity', 'legalentityid'), max(LegalEntityID)) FROM LegalEntity;
    PERFORM setval(pg_get_serial_sequence('employee', 'empid'), max(EmpID)) FROM Employee;
    PERFORM setval(pg_get_serial_sequence('usergroup', 'usergroupid'), max(UserGroupID)) FROM UserGroup;
    PERFORM setval(pg_get_serial_sequence('appuser', 'userid'), max(UserID)) FROM AppUser;
    PERFORM setval(pg_get_serial_sequence('tcapplicationattachmenttype', 'tcapplicationattachmenttypeid'), max(TCApplicationAttachmentTypeID)) FROM TCApplicationAttachmentType;
    PERFORM setval(pg_get_serial_sequence('tcapplicationcause', 'tcapplicationcauseid'), max(TCApplicationCauseID)) FROM TCApplicationCause;
    PERFORM setval(pg_get_serial_sequence('refusalreason', 'refusalreasonid'), max(RefusalReasonID)) FROM RefusalReason;
    PERFORM setval(pg_get_serial_sequence('consumingobjecttype', 'consumingobjecttypeid'), max(ConsumingObjectTypeID)) FROM ConsumingObjectType;
    PERFORM setval(pg_get_serial_sequence('connectiontariff', 'tariffid'), max(TariffID)) FROM ConnectionTariff;
    PERFORM setval(pg_get_serial_sequence('costtype', 'costtypeid'), max(CostTypeID)) FROM CostType;
    PERFORM setval(pg_get_serial_sequence('worktype', 'worktypeid'), max(WorkTypeID)) FROM WorkType;
END
$$;
