/*
 * Builds Word print forms for technological connection records: the application form, the note
 * confirming its acceptance, and the specification in several template variants. Each report loads
 * or receives the entity, opens a Word template from COMConnector.TemplatePath, fills its custom
 * document properties and writes text into named bookmarks, then refreshes the fields so they show
 * the new property values. The specification path runs in two steps: one FillTCSpecReport overload
 * chooses the template variant from the spec's flags, and the other fills it. FillTCSpecReport is
 * shared by the on-screen report and by GetAddon1, which saves the filled document to a file
 * instead of showing it. The private helpers TrySetPropValue and AddInBookmark skip their write
 * when the property or bookmark is absent, so one template can leave out fields another one uses.
 */
using System;
using Lanrinix.InfoPower.Hibernate;
using Lanrinix.InfoPower.Hibernate.Objects;
using NHibernate;
using Lanrinix.WordConnector;
using Lanrinix.WordConnector.Consts;
using Lanrinix.WordConnector.Interfaces;

namespace Lanrinix.InfoPower.TechnologicalConnection.Reports
{
    public static class TCReports
    {
        /// <summary>
        /// Loads the application by id in its own NHibernate session and opens the filled form in a
        /// visible Word window. The work stays inside the using block because the lazy collections
        /// read below (installations, outlets, attachments) are loaded through this session.
        /// </summary>
        public static void TCApplicationReport(int tcApplicationId)
        {
            using (ISession session = Program.InfoPowerRepository.GetSession())
            {
                TCApplication tcApp = session.Get<TCApplication>(tcApplicationId);
                // A missing id stops the report before Word is started.
                if ( tcApp == null )
                    throw new Exception("Не удалось загрузить заявку из базы");

                string templatepath;

                // The template depends on the consumer class: both entrepreneur classes share one
                // template, and the State and Municipal classes share the legal-entity template.
                // Any other class throws NotImplementedException, so no Word instance is created
                // for it.
                switch (tcApp.ConsumerClassID)
                {
                    case  ConsumerCategories.Individual :
                        templatepath = COMConnector.TemplatePath + @"\TCAppSheets\Заявка_Физлицо.doc";
                        break;
                    case ConsumerCategories.Individualentrepreneur :
                    case ConsumerCategories.SmallIndividualEntrepreneur :
                        templatepath = COMConnector.TemplatePath + @"\TCAppSheets\Заявка_ИП.doc";
                        break;
                    case ConsumerCategories.State :
                    case ConsumerCategories.Municipal :
                        templatepath = COMConnector.TemplatePath + @"\TCAppSheets\Заявка_Юрлицо.doc";
                        break;
                    default:
                        throw new NotImplementedException();
                }

                var app = new WordConnector.MSO.Application();
                var d = app.Documents;
                var doc = app.Documents.Add(templatepath);
                var dps = doc.CustomDocumentProperties;

                // Properties are set first and the fields refreshed afterwards; fields in the
                // template only show the new values after Fields.Update.
                WordPropertyFill.SetPropertiesApplication(tcApp, dps);
                doc.Fields.Update();

                // сроки ввода в эксплуатацию
                string addText = null;
                // Each installation adds a line break before its own text, so every entry, the
                // first included, starts on a new line. An entry is its name plus an optional
                // date, power in kW and reliability category, e.g. a name, then "120 кВт", then
                // "(2 категория)".
                foreach (TCApplicationInstallation tcAppInstall in tcApp.TCApplicationInstallations)
                {
                    addText += '\r';

                    addText += tcAppInstall.Name;
                    if (tcAppInstall.InstallationDate.HasValue)
                        addText += " " + tcAppInstall.InstallationDate.Value.ToShortDateString();
                    if (tcAppInstall.InstallationPower.HasValue)
                        addText += " " + tcAppInstall.InstallationPower.ToString() + " кВт";
                    if( tcAppInstall.InstallationCategory.HasValue )
                        addText += " (" + tcAppInstall.InstallationCategory.ToString() + " категория)";
                }
                // addText stays null only when there are no installations; in that case neither
                // the heading nor the bookmark text is written.
                if (addText != null)
                {
                    // The heading also starts with a line break, which puts it on its own line at
                    // the bookmark position, with the installation entries below it.
                    addText = "\rСрок  ввода объекта в эксплуатацию по очередям  с поэтапным распределением мощностей, и категории надежности" + addText;
                    AddInBookmark(doc, "Сроки_ввода_в_эксплуатацию", addText);
                }

                //	точки присоединения
                addText = null;
                // Unlike the installation loop, a break goes only between entries, so the outlet
                // list has no leading blank line. An outlet with Inom 16 and Unom 380 gives its
                // name followed by " Iном = 16 А Uном = 380 В".
                foreach (PowerOutlet po in tcApp.PowerOutlets)
                {
                    if( addText != null )
                        addText += '\r';
                    addText += po.Name;
                    if( po.Inom.HasValue )
                        addText += " Iном = " + po.Inom.ToString() + " А";
                    if( po.Unom.HasValue )
                        addText += " Uном = " + po.Unom.ToString() + " В";
                }
                AddInBookmark(doc, "Точки_присоединения", addText);

                // Hidden bookmarks are included in the Bookmarks collection only while ShowHidden
                // is true, so it is set before the lookups below.
                doc.Bookmarks.ShowHidden = true;
                
                // удаляяем из печатной формы наявки ненужную инфу для ИП
                if( tcApp.ConsumerClassID == ConsumerCategories.SmallIndividualEntrepreneur
                    && doc.Bookmarks.Exists("ИП_инфо") )
                    doc.Bookmarks["ИП_инфо"].Range.Delete();


                // прилагаемые документы
                if (doc.Bookmarks.Exists("Прилагаемые_документы"))
                {
                    // The text is not written into the bookmark itself: GoToNext moves to the line
                    // after it, and that line is replaced with the list.
                    IBookmark bmk = doc.Bookmarks["Прилагаемые_документы"];
                    IRange range = bmk.Range;
                    range = range.GoToNext(WdGoToItem.wdGoToLine);

                    addText = null;
                    // An attachment line combines the type name, the attachment name and " от "
                    // with its date, each part only when present. Lines are joined by breaks, and
                    // the numbered list format then turns each line into one numbered item.
                    foreach (TCApplicationAttachment tcAppAttach in tcApp.TCApplicationAttachments)
                    {
                        if (addText != null)
                            addText += '\r';

                        if (tcAppAttach.TCApplicationAttachmentType != null)
                            addText += tcAppAttach.TCApplicationAttachmentType.AttachmentTypeName;
                        if (tcAppAttach.AttachmentName != null)
                            addText += " " + tcAppAttach.AttachmentName;
                        if (tcAppAttach.AttachmentDate.HasValue)
                            addText += " от " + tcAppAttach.AttachmentDate.Value.ToShortDateString();
                    }
                    range.Text = addText;
                    range.ListFormat.ApplyNumberDefault();
                }

                // Word becomes visible only at the end, so the user sees the finished document; an
                // exception before this point leaves that Word instance hidden.
                app.Visible = true;
            }
        }

        /// <summary>
        /// Fills the acceptance note template from an application the caller already holds, without
        /// opening a session of its own.
        /// </summary>
        public static void TCApplicationNoteReport(TCApplication app)
        {
            var application = new WordConnector.MSO.Application();

            // The finally block shows Word even when filling fails, so a partly filled document is
            // still shown to the user.
            try
            {
                //Documents
                IDocuments documents = application.Documents;

                IDocument document = application.Documents.Add(COMConnector.TemplatePath + @"\TCAppSheets\Справка о принятии Заявки.doc");

                IDocumentProperties dps = document.CustomDocumentProperties;

                System.Collections.Generic.IDictionary<string, IDocumentProperty> dicDPs = new System.Collections.Generic.Dictionary<string, IDocumentProperty>();

                // Custom document properties are indexed from 1, so the loop runs from 1 to Count.
                // Each one is first set to the "<нет>" placeholder, so any property left unfilled
                // below prints that text. Dictionary.Add throws if two properties have the same
                // name.
                for (int i = 1; i < dps.Count + 1; i++)
                {
                    IDocumentProperty dp = dps[i];
                    dp.Value = "<нет>";

                    dicDPs.Add(dp.Name, dp);
                }

                TrySetPropValue(dicDPs, "Наименование объекта", app.ConsumingObject.Name);
                TrySetPropValue(dicDPs, "Адрес объекта", app.ConsumingObject.Address.FullView);
                TrySetPropValue(dicDPs, "Номер заявки", app.TCApplicationNumber);
                // The date is written only when it has a value; otherwise that property keeps the
                // placeholder.
                if( app.FilingDate.HasValue )
                    TrySetPropValue(dicDPs, "Дата заявки", app.FilingDate.Value.ToShortDateString());

                // Without an executor, the three executor properties keep the placeholder.
                if (app.Executor != null)
                {
                    TrySetPropValue(dicDPs, "Должность исполнителя", app.Executor.Position);
                    // The full name goes through WordPropertyFill.GetShornName before it is
                    // written.
                    TrySetPropValue(dicDPs, "Имя исполнителя", WordPropertyFill.GetShornName(app.Executor.FullName));
                    TrySetPropValue(dicDPs, "Телефон исполнителя", app.Executor.WorkingPhone);
                }

                document.Fields.Update();

            }
            finally
            {
                application.Visible = true;
            }
        }

        /// <summary>
        /// Fills the specification of the application and saves it to path, returning true on
        /// success. Any exception, including the one thrown on purpose below, is caught and turned
        /// into false, so callers only get a yes or no answer.
        /// </summary>
        public static bool GetAddon1(TCApplication app, string path)
        {
            try
            {
                using (var appWord = new WordConnector.MSO.Application())
                {
                    // A spec without an issue date counts as not ready to print; throwing here
                    // sends control to the catch, which returns false.
                    if (app.Spec == null || !app.Spec.IssueDate.HasValue)
                        throw new NullReferenceException();

                    // Uses the overload that picks the template variant from the spec's own flags.
                    IDocument document = FillTCSpecReport(app.Spec, appWord);
                    document.Save(path);
                    document.Close();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the specification with the template variant chosen automatically.
        /// </summary>
        public static void TCSpecReport(Spec spec)
        {
            TCSpecReport(spec, null);
        }

        /// <summary>
        /// When reporttype is null, the variant is chosen from the spec's flags; otherwise the
        /// given variant is used. On failure the error is logged, this Word instance is disposed
        /// and nothing is shown; on success the filled document is made visible.
        /// </summary>
        public static void TCSpecReport(Spec spec, TCSpecReportType? reporttype)
        {
            IApplication application = new WordConnector.MSO.Application();
            try
            {
                if (reporttype == null)
                    FillTCSpecReport(spec, application);
                else
                    FillTCSpecReport(spec, application, reporttype);
            }
            catch (Exception ex)
            {
                Program.TCLog.Log("Не удалось сформировать печатную форму Технологического присоединения", LogLevel.Error, true, ex);
                application.Dispose();
                return;
            }
            
            application.Visible = true;
        }

        /// <summary>
        /// Picks the template variant by priority: Temporary first, then Confirmation, then
        /// BuildingObject when the consuming object's type description contains the phrase
        /// "капитального строительства" (compared in lower case), and Attachment for everything
        /// else. A spec that is both temporary and confirmation gets the Temporary variant.
        /// </summary>
        private static IDocument FillTCSpecReport(Spec spec, IApplication appWord)
        {
            if (spec == null) throw new NullReferenceException();

            if(spec.IsTemporary == true)
                return FillTCSpecReport(spec, appWord, TCSpecReportType.Temporary);
            else if (spec.IsConfirmation == true)
                return FillTCSpecReport(spec, appWord, TCSpecReportType.Confirmation);
            else  if (spec.TCApplication.ConsumingObject.Type != null && spec.TCApplication.ConsumingObject.Type.Description.ToLower().Contains("капитального строительства"))
                return FillTCSpecReport(spec, appWord, TCSpecReportType.BuildingObject);
            else
                return FillTCSpecReport(spec, appWord, TCSpecReportType.Attachment);
        }

        /// <summary>
        /// Fills one specification template and returns the open document to the caller, who
        /// decides whether to show it or save it. A null reporttype selects the Attachment
        /// template, the same as the initial value of file. BuildingObject is also the only variant
        /// that gets the distance text further down.
        /// </summary>
        private static IDocument FillTCSpecReport(Spec spec, IApplication appWord, TCSpecReportType? reporttype)
        {
            if (spec == null) throw new NullReferenceException();
            var file = "\\TCAppSheets\\ТУ приложение.doc";
            switch (reporttype ?? TCSpecReportType.Attachment)
            {
                case TCSpecReportType.BuildingObject:
                    file = "\\TCAppSheets\\ТУ объект капитального строительства.doc";
                    break;
                case TCSpecReportType.Temporary:
                    file = "\\TCAppSheets\\Временные ТУ приложение.doc";
                    break;
                case TCSpecReportType.Confirmation:
                    file = "\\TCAppSheets\\Подтверждение ТУ.doc";
                    break;
            }
            file = COMConnector.TemplatePath + file;
            
            //Documents
            var documents = appWord.Documents;

            var document = appWord.Documents.Add(file);

            //CustomDocumentProperties
            var dps = document.CustomDocumentProperties;
            var dicDPs = new System.Collections.Generic.Dictionary<string, IDocumentProperty>();
            IDocumentProperty dp;
            // As in the note report, every property starts as "<nет>" so that unfilled fields
            // print a placeholder, and properties are found by name through the dictionary.
            // Duplicate property names would make Add throw.
            for (int i = 1; i < dps.Count + 1; i++)
            {
                dp = dps[i];
                dp.Value = "<нет>";

                dicDPs.Add(dp.Name, dp);
            }

            if (spec.TCApplication.Contract != null)
            {
                if( dicDPs.TryGetValue("Номер договора", out dp) )
                    dp.Value = spec.TCApplication.Contract.ContractNumber;

                // The conclusion date is written only when the property exists and the date has a
                // value.
                if (dicDPs.TryGetValue("Дата заключения", out dp) 
                    && spec.TCApplication.Contract.ConclusionDate.HasValue)
                    dp.Value = spec.TCApplication.Contract.ConclusionDate.Value.ToShortDateString();
            }

            // The legal entity is either an Individual or an Organization; the casts leave the
            // other variable null, and the blocks below are guarded by these null checks.
            Individual individual = spec.TCApplication.LegalEntity as Individual;
            Organization organization = spec.TCApplication.LegalEntity as Organization;

            if (dicDPs.TryGetValue("Номер ТУ", out dp))
                dp.Value = spec.SpecNumber;
            if (spec.IssueDate.HasValue)
                TrySetPropValue(dicDPs, "Дата ТУ", spec.IssueDate.Value.ToShortDateString());

            if (organization != null)
            {
                if (dicDPs.TryGetValue("Организация", out dp)) 
                    dp.Value = organization.LongName ?? organization.Name;

                // Only the first executive of the organization is used. The head's name is written
                // as the surname and the initials, separated by a space.
                if (organization.Executives.Count > 0)
                {
                    var executive = organization.Executives[0];
                    if ( dicDPs.TryGetValue("Должность руководителя", out dp) && organization.Executives[0].Position != null)
                        dp.Value = executive.Position;
                    if (dicDPs.TryGetValue("ФИО руководителя", out dp))
                        dp.Value = executive.Surname + ' ' + executive.Initials;
                }
            }

            if (dicDPs.TryGetValue("Правообладатель", out dp))
                dp.Value = spec.TCApplication.ConsumingObject.Rightholder;

            //[ТУ Заявитель ФИО] - ФИО директора заявителя - юр.лица или ФИО заявителя - индивидуального              
            if (dicDPs.TryGetValue("ТУ Заявитель ФИО", out dp))
            {
                // For an individual, only the name is written. For an organization with an
                // applicant, the value becomes the optional position, the organization's long name
                // (or its short name when the long name is null), a line break and the applicant's
                // full name.
                if (individual != null)
                {
                    dp.Value = individual.Name;
                }

                if (organization != null)
                {
                    if (spec.TCApplication.Applicant != null)
                    {
                        // An empty position gives a null prefix, and concatenating null adds
                        // nothing, so the value then starts with the organization name.
                        dp.Value = spec.TCApplication.Applicant.Position != string.Empty ? spec.TCApplication.Applicant.Position + " " : null;
                        dp.Value = dp.Value + (organization.LongName ?? organization.Name) + "\r" + spec.TCApplication.Applicant.FullName;
                    }
                }

                Program.TCLog.Log("<ТУ Заявитель ФИО> == " + dp.Value.ToString(), LogLevel.Debug);
            }

            //[ТУ Заявитель инфо] - адрес и контактная информация для юрлиц одно, для физлиц  другое
            if (dicDPs.TryGetValue("ТУ Заявитель инфо", out dp))
            {
                if (individual != null)
                {
                    if (individual.Address != null)
                        dp.Value = individual.Address.FullView;
                    if (individual.ContactInfo != null)
                    {
                        // The contact info gets a line break in front of it only when an address
                        // was written first; without an address, the value is reset to null so the
                        // contact info stands alone.
                        dp.Value = individual.Address != null ? dp.Value + "\r" : null;
                        dp.Value += individual.ContactInfo;
                    }
                }

                if (organization != null)
                {
                    // The legal address is preferred over the ordinary address. The same rule for
                    // placing a break before the contact info applies as for individuals.
                    if (organization.LegalAddress != null)
                        dp.Value = organization.LegalAddress.FullView;
                    else if (organization.Address != null)
                        dp.Value = organization.Address.FullView;
                    if (organization.ContactInfo != null)
                    {
                        dp.Value = organization.LegalAddress != null || organization.Address != null ? dp.Value + "\r" : null;
                        dp.Value += organization.ContactInfo;
                    }
                }

                Program.TCLog.Log("<ТУ Заявитель инфо> == " + dp.Value.ToString(), LogLevel.Debug);
            }

            // maxpwr is reused below as a scratch string for several unrelated properties and is
            // reset before each one.
            string maxpwr = null;

            //2.1 наименование объекта капитального строительства
            TrySetPropValue(dicDPs, "Объект", spec.TCApplication.ConsumingObject.Name);

            //2.2 причина обращения
            TrySetPropValue(dicDPs, "Причина обращения", spec.TCApplication.TCApplicationCause.Description);

            //2.3 местонахождение объекта
            TrySetPropValue(dicDPs, "Адрес объекта", spec.TCApplication.ConsumingObject.Address.FullView);

            //2.4 
            TrySetPropValue(dicDPs, "ТРК", spec.TRKSpecNumber);

            //3.1 максимальная мощность
            if (spec.TCApplication.Pmax != null)
            {
                maxpwr = null;
                // Each specified power becomes "description - P кВт", with the category added when
                // one is set, and the entries are separated by commas.
                foreach (SpecifiedPower specPwr in spec.TCApplication.SpecifiedPowers)
                {
                    if (maxpwr != null)
                        maxpwr += ", ";
                    maxpwr += specPwr.Description + " - " + specPwr.P.ToString() + " кВт";
                    if( specPwr.Category != null )
                        maxpwr += " " + specPwr.Category.Value.ToString() + " категория";
                }

                if (maxpwr != null)
                    maxpwr = " (в т.ч. " + maxpwr + ")";

                // The total comes first and the breakdown follows in parentheses. For example,
                // Pmax 150 with parts A (100, category 2) and B (50) gives "150 кВт (в т.ч. A -
                // 100 кВт 2 категория, B - 50 кВт)". With no specified powers, only "150 кВт" is
                // written.
                maxpwr = spec.TCApplication.Pmax + " кВт" + maxpwr;
                
                TrySetPropValue(dicDPs, "Максимальная мощность", maxpwr);
            }

            //3.2 уровень напряжения
            maxpwr = null;
            // The highest voltage among the outlets is used. Because the start value is 0, only
            // positive values count; with outlets of 380, 10000 and no value, the result is "10000
            // В". When no outlet has a positive voltage, maxpwr stays null and the property keeps
            // its placeholder.
            double? unom = 0;
            foreach (PowerOutlet po in spec.TCApplication.PowerOutlets)
            {
                if( po.Unom != null && po.Unom > unom )
                    unom = po.Unom;
            }
            if( unom > 0 )
                maxpwr = unom.ToString() +" В";

            TrySetPropValue(dicDPs, "Уровень напряжения", maxpwr);

            //3.3 категория надежности
            switch (spec.TCApplication.ConsumingObject.Category)
            {
                // Categories 1 to 3 are written as Russian ordinal words, any other number as its
                // digits, and null leaves the placeholder.
                case null:
                    maxpwr = null;
                    break;
                case 1:
                    maxpwr = "первая";
                    break;
                case 2:
                    maxpwr = "вторая";
                    break;
                case 3:
                    maxpwr = "третья";
                    break;
                default:
                    maxpwr = spec.TCApplication.ConsumingObject.Category.ToString();
                    break;
            }
            TrySetPropValue(dicDPs, "Категория надежности", maxpwr);

            //4.1 строки введения в эксплуатацию, сроки поэтапного распределения мощностей (..)
            maxpwr = null;
            // Builds the same installation lines as the application form, but with breaks only
            // between entries, and writes them to a property rather than to a bookmark.
            foreach (TCApplicationInstallation tcInstall in spec.TCApplication.TCApplicationInstallations)
            {
                if (maxpwr != null)
                    maxpwr += '\r';

                maxpwr += tcInstall.Name;
                if(tcInstall.InstallationDate.HasValue)
                    maxpwr += " " + tcInstall.InstallationDate.Value.ToShortDateString();
                if( tcInstall.InstallationPower.HasValue )
                    maxpwr += " " + tcInstall.InstallationPower.ToString() + " кВт";
                if( tcInstall.InstallationCategory.HasValue )
                    maxpwr += " (" + tcInstall.InstallationCategory.ToString() + " категория)";
            }
            TrySetPropValue(dicDPs, "Сроки ввода в эксплуатацию", maxpwr);

            //4.2 срок выполнения технических условий
            if (spec.FulfilmentDate.HasValue)
                TrySetPropValue(dicDPs, "Срок выполнения", spec.FulfilmentDate.Value.ToShortDateString());

            TrySetPropValue(dicDPs, "Точка присоединения", spec.PowerSource);

            TrySetPropValue(dicDPs, "Основное питание", spec.MainPowerSource);
            TrySetPropValue(dicDPs, "Резервное питание", spec.ReservePowerSource);

            if (spec.ExpDate.HasValue)
                TrySetPropValue(dicDPs, "Срок действия ТУ", spec.ExpDate.Value.ToShortDateString());

            if (spec.Executor != null)
            {
                TrySetPropValue(dicDPs, "Исполнитель ТУ", WordPropertyFill.GetShornName(spec.Executor.FullName));
                TrySetPropValue(dicDPs, "Телефон исполнителя ТУ", spec.Executor.WorkingPhone);
            }

            //	представитель по доверенности - юр. лица
            TrySetPropValue(dicDPs, "Должность представителя заявителя", spec.TCApplication.ApplicantAgentPosition);
            TrySetPropValue(dicDPs, "ФИО представителя заявителя", spec.TCApplication.ApplicantAgentName);


            //мероприятия
            string foData = null;
            string zData = null;
            // Items with ForExecutor set to true go to the network organization's list; false or
            // null go to the applicant's list. Each list is a string of lines separated by breaks
            // and is written only when it is not empty.
            foreach (SpecItem tcmeasure in spec.SpecItems)
            {
                if( tcmeasure.ForExecutor ?? false )
                {
                    if (foData != null)
                        foData += '\r';
                    foData += PrintTCSpecItem(tcmeasure);
                }
                else
                {
                    if (zData != null)
                        zData += '\r';
                    zData += PrintTCSpecItem(tcmeasure);
                }
            }

            document.Bookmarks.ShowHidden = true;
            
            if( foData != null && document.Bookmarks.Exists("Мероприятия_сетевой_организации") )
            {
                IBookmark bmk = document.Bookmarks["Мероприятия_сетевой_организации"];
                // The line after the bookmark is replaced with the items, and the bullet format
                // turns each line into one bullet point.
                IRange range = bmk.Range.GoToNext(WdGoToItem.wdGoToLine);
                range.Text = foData;
                range.ListFormat.ApplyBulletDefault();
            }
            if (zData != null && document.Bookmarks.Exists("Мероприятия_заявителя"))
            {
                IBookmark bmk = document.Bookmarks["Мероприятия_заявителя"];
                IRange range = bmk.Range.GoToNext(WdGoToItem.wdGoToLine);
                range.Text = zData;
                range.ListFormat.ApplyBulletDefault();
            }

            // расстояние
            if (spec.DistanceType != null && reporttype == TCSpecReportType.BuildingObject)
            {
                string msg = "Расстояние от границ земельного участка (либо границ иного недвижимого объекта, либо передвижного объекта) Заявителя до объектов сетевой организации необходимого класса напряжения: ";
                // Only the values 0 to 3 add a distance phrase; any other value leaves just the
                // leading sentence. The trailing break ends the paragraph inside the bookmark.
                switch (spec.DistanceType)
                {
                    case 0:
                        msg += "до 300 м.";
                        break;
                    case 1:
                        msg += "более 300 м.";
                        break;
                    case 2:
                        msg += "до 500 м.";
                        break;
                    case 3:
                        msg += "более 500 м.";
                        break;
                }
                msg += '\r';
                AddInBookmark(document, "Растояние", msg);
            }

            if( document.Bookmarks.Exists("Дополнительная_информация") )
            {
                IBookmark bmk = document.Bookmarks["Дополнительная_информация"];
                // When PrintAdditionalInfo is true, the line after the bookmark gets the text,
                // followed by a new paragraph. Otherwise the whole bookmark range is deleted, so
                // the section does not appear in the printout.
                if (spec.PrintAdditionalInfo ?? false)
                {
                    IRange range = bmk.Range.GoToNext(WdGoToItem.wdGoToLine);
                    range.Text = spec.AdditionalInfo;
                    range.InsertParagraphAfter();
                }
                else
                    bmk.Range.Delete();
            }
            // Fields are refreshed last, after all property writes.
            document.Fields.Update();

            return document;
        }

        /// <summary>
        /// Builds the plain-text form of an item when its work type has no printing template. For
        /// example, a work type "X" with one String parameter P of value "a" and no details gives
        /// "X: P = a; ". With no parameters and empty details, the result is "X.".
        /// </summary>
        private static string PrintTCSpecItemDefault(SpecItem item)
        {
            string result = null;

            if (item.WorkType != null)
                result += item.WorkType.Description;

            // Null and "" details are both treated as empty. A colon is added only when there is a
            // work type name to put it after.
            if (item.SpecItemParams.Count == 0 && (item.Details == null || item.Details == ""))
                result += ".";
            else if( item.WorkType != null )
                result += ":";

            foreach (SpecItemParam param in item.SpecItemParams)
            {
                result = result + " " + param.Id.WorkTypeParam.ParamName + " = ";
                // The String, Int, Float and Date classes are all written as the raw stored text.
                // Only Dict and Obj values are resolved to descriptions.
                switch ((TCWorkParamType)param.Id.WorkTypeParam.ParamClass)
                {
                    case TCWorkParamType.String:
                        result += param.ParamValue;
                        break;

                    case TCWorkParamType.Int:
                        result += param.ParamValue;
                        break;

                    case TCWorkParamType.Float:
                        result += param.ParamValue;
                        break;

                    case TCWorkParamType.Date:
                        result += param.ParamValue;
                        break;

                    case TCWorkParamType.Dict:
                        if (param.Id.WorkTypeParam.RefTypeID != null)
                        {
                            // A Dict value is stored as a base-10 integer id and is looked up in
                            // the reference type given by RefTypeID. Without a RefTypeID, the text
                            // "неизвестно" is printed instead.
                            DictItem dict = new DictItem(param.Id.WorkTypeParam.RefTypeID.Value, Convert.ToInt32(param.ParamValue, 10));
                            result += dict.Description;
                        }
                        else
                        {
                            result += "неизвестно";
                        }
                        break;

                    case TCWorkParamType.Obj:

                        // An Obj value is the id of a PowerObject, loaded through a stateless
                        // session so the entity is not kept in a session cache, and its name is
                        // printed.
                        PowerObject powerObject = Program.InfoPowerRepository.GetStatelessSession().Get<PowerObject>((int.Parse(param.ParamValue)));
                        result += powerObject.Name;
                        break;

                    default:
                        result += "неизвестный тип работы " + param.Id.WorkTypeParam.ParamClass.ToString();
                        break;
                }
                // Every parameter ends with "; ", and the details are appended after the last one.
                result += "; ";
            }

            result += item.Details;

            return result;
        }

        /// <summary>
        /// A non-empty printing template on the work type takes precedence and is expanded by
        /// Utils.ParseSpecItemTemplate. Otherwise, the default layout is used.
        /// </summary>
        private static string PrintTCSpecItem(SpecItem item)
        {
            if (item.WorkType != null && item.WorkType.PrintingTemplate != null && item.WorkType.PrintingTemplate != string.Empty)
            {
                return Utils.ParseSpecItemTemplate(item, item.WorkType.PrintingTemplate);
            }
            return PrintTCSpecItemDefault(item);
        }

        /// <summary>
        /// Opens a template from a fixed local path and replaces the line after its "DocList"
        /// bookmark with two numbered lines. The same GoToNext, Text and ApplyNumberDefault
        /// sequence is used above for the attachment list.
        /// </summary>
        public static void TestWordReport()
        {
            var appWord = new WordConnector.MSO.Application();

            var documents = appWord.Documents;
            var document = documents.Add(@"D:\Tmp\Templates\Template1.doc");
            document.Bookmarks.ShowHidden = true;
            var bmk = document.Bookmarks["DocList"];
            var range = bmk.Range;
            range = range.GoToNext(WdGoToItem.wdGoToLine);
            range.Text = "tratata" + '\r' + "param";
            range.ListFormat.ApplyNumberDefault();
            appWord.Visible = true;
        }

        /// <summary>
        /// Fills a specification by walking the template's own properties and switching on each
        /// name, then delegating to the WordPropertyFill helpers. Unlike FillTCSpecReport, it does
        /// not reset properties to a placeholder first, so a property that gets no value keeps
        /// whatever the template holds.
        /// </summary>
        private static IDocument FillTCSpecReport2(Spec spec, IApplication appWord, TCSpecReportType? reporttype)
        {
            if (spec == null) throw new NullReferenceException();
            var file = "\\TCAppSheets\\ТУ приложение.doc";
            switch (reporttype ?? TCSpecReportType.Attachment)
            {
                case TCSpecReportType.BuildingObject:
                    file = "\\TCAppSheets\\ТУ объект капитального строительства.doc";
                    break;
                case TCSpecReportType.Temporary:
                    file = "\\TCAppSheets\\Временные ТУ приложение.doc";
                    break;
                case TCSpecReportType.Confirmation:
                    file = "\\TCAppSheets\\Подтверждение ТУ.doc";
                    break;
            }
            file = COMConnector.TemplatePath + file;
            
            //Documents
            var documents = appWord.Documents;

            var document = appWord.Documents.Add(file);

            //CustomDocumentProperties
            var dps = document.CustomDocumentProperties;

            Individual individual = spec.TCApplication.LegalEntity as Individual;
            Organization organization = spec.TCApplication.LegalEntity as Organization;
                     
            // Each property is handled once, in template order. Names without a case of their own
            // go to GetConsumingPropertyValue, and are written only when it returns a non-null
            // value.
            for (int i = 1; i < dps.Count + 1; i++)
            {
                IDocumentProperty dp = dps[i];
                switch (dp.Name)
                {
                    //[ТУ Заявитель ФИО] - ФИО директора заявителя - юр.лица или ФИО заявителя - индивидуального
                    case "ТУ Заявитель ФИО":
                        if (individual != null)
                        {
                            dp.Value = individual.Name;
                        }
                        if (organization != null)
                        {
                            if (spec.TCApplication.Applicant != null)
                            {
                                // Here the position prefix is set only when the position is not
                                // empty. Otherwise dp.Value keeps its current content, and the
                                // organization name is appended to it.
                                if (spec.TCApplication.Applicant.Position != string.Empty)
                                    dp.Value = spec.TCApplication.Applicant.Position + " ";
                                dp.Value = dp.Value + (organization.LongName ?? organization.Name) + "\r" + spec.TCApplication.Applicant.FullName;

                            }
                        }
                        Program.TCLog.Log("<ТУ Заявитель ФИО> == " + dp.Value.ToString(), LogLevel.Debug);
                        break;
                    //[ТУ Заявитель инфо] - адрес и контактная информация для юрлиц одно, для физлиц  другое
                    case "ТУ Заявитель инфо":
                        if (individual != null)
                        {
                            if (individual.Address != null)
                                dp.Value = individual.Address.FullView;
                            if (individual.ContactInfo != null)
                            {
                                // The break goes before the contact info only when the property
                                // already has a value, which may also be the template's own value.
                                if (dp.Value != null) dp.Value += "\r";
                                dp.Value += individual.ContactInfo;
                            }
                        }

                        if (organization != null)
                        {
                            if (organization.LegalAddress != null)
                                dp.Value = organization.LegalAddress.FullView;
                            else if (organization.Address != null)
                                dp.Value = organization.Address.FullView;
                            if (organization.ContactInfo != null)
                            {
                                if (dp.Value != null) dp.Value += "\r";
                                dp.Value += organization.ContactInfo;
                            }
                        }
                        Program.TCLog.Log("<ТУ Заявитель инфо> == " + dp.Value.ToString(), LogLevel.Debug);
                        break;

                    case "Максимальная мощность":
                        if (spec.TCApplication.Pmax != null)
                        {
                            string maxpwr = null;
                            // Same construction as the maximum-power text above, without the
                            // reliability categories.
                            foreach (SpecifiedPower specPwr in spec.TCApplication.SpecifiedPowers)
                            {
                                if (maxpwr != null)
                                    maxpwr += ", ";
                                maxpwr += specPwr.Description + " - " + specPwr.P.ToString() + " кВт";
                            }
                            
                            if( maxpwr != null )
                                maxpwr = " (в т.ч. " + maxpwr + ")";
                           
                            maxpwr = spec.TCApplication.Pmax + " кВт" + maxpwr;
                            dp.Value = maxpwr;
                        }                        
                        break;

                    case "Срок выполнения":
                        // A missing fulfilment date is written as the "<нет>" placeholder, the
                        // same text the other overload uses for unfilled fields.
                        dp.Value = spec.FulfilmentDate == null ? "<нет>" : Convert.ToDateTime(spec.FulfilmentDate).ToShortDateString();
                        break;

                    default:
                        var value = WordPropertyFill.GetConsumingPropertyValue(spec.TCApplication.ConsumingObject, dp);
                        if (value != null)
                            dp.Value = value;
                        break;
                }
            }

            // These helpers run after the per-property loop, so anything they write replaces what
            // the loop set.
            if (spec.TCApplication.Contract != null)
            {
                WordPropertyFill.SetPropertiesContract(spec.TCApplication.Contract, dps);
            }

            WordPropertyFill.SetPropertiesSpec(spec, dps);
            WordPropertyFill.SetPropertiesApplication(spec.TCApplication, dps);

            string foData = null;
            string zData = null;
            // Only items whose ForExecutor is exactly true go to the network organization's list;
            // false and null go to the applicant's list.
            foreach (SpecItem tcmeasure in spec.SpecItems)
            {
                if( tcmeasure.ForExecutor == true )
                {
                    if (foData != null)
                        foData += '\r';
                    foData += PrintTCSpecItem(tcmeasure);
                }
                else
                {
                    if (zData != null)
                        zData += '\r';
                    zData += PrintTCSpecItem(tcmeasure);
                }
            }

            document.Bookmarks.ShowHidden = true;
            IBookmark bmk;
            IRange range;
            if (foData != null && document.Bookmarks.Exists("Мероприятия_сетевой_организации"))
            {
                bmk = document.Bookmarks["Мероприятия_сетевой_организации"];
                range = bmk.Range.GoToNext(WdGoToItem.wdGoToLine);
                range.Text = foData;
                range.ListFormat.ApplyBulletDefault();
            }
            if (zData != null && document.Bookmarks.Exists("Мероприятия_заявителя"))
            {
                bmk = document.Bookmarks["Мероприятия_заявителя"];
                range = bmk.Range.GoToNext(WdGoToItem.wdGoToLine);
                range.Text = zData;
                range.ListFormat.ApplyBulletDefault();
            }

            if (document.Bookmarks.Exists("Дополнительная_информация"))
            {
                bmk = document.Bookmarks["Дополнительная_информация"];
                if (spec.PrintAdditionalInfo ?? false)
                {
                    range = bmk.Range.GoToNext(WdGoToItem.wdGoToLine);
                    range.Text = spec.AdditionalInfo;
                    range.InsertParagraphAfter();
                }
                else
                    bmk.Range.Delete();
            }
            document.Fields.Update();

            return document;
        }

        /// <summary>
        /// Replaces the bookmark's own range with text and returns that range, or returns null when
        /// the template lacks the bookmark, so callers can pass any bookmark name.
        /// </summary>
        private static IRange AddInBookmark(IDocument document, string mark, string text)
        {
            if (document.Bookmarks.Exists(mark))
            {
                IBookmark bmk = document.Bookmarks[mark];
                IRange currentPos = bmk.Range;
                currentPos.Text = text;
                return currentPos;
            }
            return null;
        }

        /// <summary>
        /// Writes a value only when the property exists and the value is not null. A null value
        /// leaves the earlier value in place, which in the fill methods above is the "&lt;нет&gt;"
        /// placeholder.
        /// </summary>
        private static void TrySetPropValue(System.Collections.Generic.IDictionary<string, IDocumentProperty> dps, string propName, Object value)
        {
            IDocumentProperty outProp;
            if (dps.TryGetValue(propName, out outProp) && value != null)
                outProp.Value = value;
        }
    }
}
