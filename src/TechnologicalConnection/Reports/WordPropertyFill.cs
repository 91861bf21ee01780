/*
 * Fills a Word template from database records. OpenFillTemplate creates a document from a template
 * in the TCAppSheets folder and writes application, spec and contract data into the custom
 * properties the template already declares. It then updates fields so that property references
 * show the new text, and sets Visible. Values go only to properties the template defines; unknown
 * names and null values are skipped without error. GetShornName and GetConsumingPropertyValue are
 * formatting helpers for names and consuming-object data.
 */
using System;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.WordConnector.Interfaces;

namespace Lanrinix.InfoPower.TechnologicalConnection.Reports
{
    public static class WordPropertyFill
    {
        /// <summary>
        /// app must not be null, since its members are read without checks; spec and contract may
        /// be null, and their properties are then left untouched.
        /// </summary>
        public static void OpenFillTemplate(string templateName, TCApplication app, Spec spec, Contract contract, object p5, object p6)
        {
            IApplication word = new Lanrinix.WordConnector.MSO.Application();
            IDocument document = word.Documents.Add(COMConnector.TemplatePath + @"\TCAppSheets\" + templateName);
            IDocumentProperties props = document.CustomDocumentProperties;
            SetPropertiesApplication(app, props);
            if (spec != null)
                SetPropertiesSpec(spec, props);
            if (contract != null)
                SetPropertiesContract(contract, props);
            // Runs after every property is set, so each field picks up the filled values.
            document.Fields.Update();
            word.Visible = true;
        }

        public static void SetPropertiesApplication(TCApplication app, IDocumentProperties props)
        {
            SetValue(props, "Номер заявки", app.TCApplicationNumber);
            // ShortDate uses the current culture's short date pattern; a null date becomes null
            // and is skipped.
            SetValue(props, "Дата заявки", ShortDate(app.FilingDate));

            ConsumingObject co = app.ConsumingObject;
            if (co != null)
            {
                SetValue(props, "Наименование объекта", co.Name);
                if (co.Address != null)
                    SetValue(props, "Адрес объекта", co.Address.FullView);
            }

            if (app.TCApplicationCause != null)
                SetValue(props, "Причина обращения", app.TCApplicationCause.Description);
            if (app.Pmax.HasValue)
                SetValue(props, "Максимальная мощность", app.Pmax.Value + " кВт");

            // If LegalEntity is neither type, no applicant name or address is written; for a
            // person, the registration address is preferred over the plain address.
            Individual individual = app.LegalEntity as Individual;
            Organization organization = app.LegalEntity as Organization;
            if (individual != null)
            {
                SetValue(props, "Заявитель", individual.Name);
                Address address = individual.RegistrationAddress ?? individual.Address;
                if (address != null)
                    SetValue(props, "Адрес заявителя", address.FullView);
            }
            if (organization != null)
            {
                SetValue(props, "Заявитель", organization.LongName ?? organization.Name);
                if (organization.LegalAddress != null)
                    SetValue(props, "Адрес заявителя", organization.LegalAddress.FullView);
            }

            if (app.Executor != null)
            {
                SetValue(props, "Должность исполнителя", app.Executor.Position);
                SetValue(props, "Имя исполнителя", GetShornName(app.Executor.FullName));
                SetValue(props, "Телефон исполнителя", app.Executor.WorkingPhone);
            }
        }

        public static void SetPropertiesContract(Contract contract, IDocumentProperties props)
        {
            SetValue(props, "Номер договора", contract.ContractNumber);
            SetValue(props, "Дата заключения", ShortDate(contract.ConclusionDate));
            if (contract.Cost.HasValue)
            {
                // Rounding first keeps the split exact: 1234.567 rounds to 1234.57, giving 1234
                // rubles and 0.57 × 100 = 57 kopecks. Kopecks are written with at least two
                // digits, so 5 kopecks show as 05.
                decimal cost = Math.Round(contract.Cost.Value, 2);
                decimal rubles = Math.Truncate(cost);
                decimal kopecks = (cost - rubles) * 100;
                SetValue(props, "Стоимость", rubles.ToString("0") + " руб. " + kopecks.ToString("00") + " коп.");
            }
        }

        public static void SetPropertiesSpec(Spec spec, IDocumentProperties props)
        {
            SetValue(props, "Номер ТУ", spec.SpecNumber);
            SetValue(props, "Дата ТУ", ShortDate(spec.IssueDate));
            SetValue(props, "Срок действия ТУ", ShortDate(spec.ExpDate));
        }

        /// <summary>
        /// Keeps the first word and cuts each later word to its first letter and a dot, so "Surname
        /// Given Middle" gives "Surname G. M.". Extra spaces are ignored, and null, empty or
        /// all-space input gives an empty string.
        /// </summary>
        public static string GetShornName(string fullName)
        {
            if (string.IsNullOrEmpty(fullName))
                return string.Empty;
            string[] words = fullName.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return string.Empty;
            string result = words[0];
            for (int i = 1; i < words.Length; i++)
                result += " " + words[i].Substring(0, 1) + ".";
            return result;
        }

        public static object GetConsumingPropertyValue(ConsumingObject co, IDocumentProperty property)
        {
            switch (property.Name)
            {
                case "Объект":
                    return co.Name;
                case "Адрес объекта":
                    return co.Address == null ? null : co.Address.FullView;
                case "Правообладатель":
                    return co.Rightholder;
                case "Категория надежности":
                    // Categories 1 to 3 become Russian ordinal words, any other number becomes its
                    // digits, and null stays null; property names not in the outer switch also
                    // give null.
                    switch (co.Category)
                    {
                        case null:
                            return null;
                        case 1:
                            return "первая";
                        case 2:
                            return "вторая";
                        case 3:
                            return "третья";
                        default:
                            return co.Category.ToString();
                    }
                default:
                    return null;
            }
        }

        private static string ShortDate(DateTime? date)
        {
            return date.HasValue ? date.Value.ToShortDateString() : null;
        }

        /// <summary>
        /// Walks the 1-based property list for an exact, case-sensitive name match and sets only
        /// the first match; a null value or an undeclared name leaves the document as it was.
        /// </summary>
        private static void SetValue(IDocumentProperties props, string name, object value)
        {
            if (value == null)
                return;
            for (int i = 1; i <= props.Count; i++)
            {
                IDocumentProperty property = props[i];
                if (property.Name == name)
                {
                    property.Value = value;
                    return;
                }
            }
        }
    }
}
