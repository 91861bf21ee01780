/*
 * Static helpers for the TechnologicalConnection forms, in four groups. Form size and window state
 * are kept in an XmlDocument under formSettings elements keyed by form name. NHibernate criteria
 * helpers count restrictions, create aliases, produce daily numbered names and match an address to
 * buildings. Access rights are checked against Program.CurrentUser. Text templates with "{path}"
 * placeholders are filled from a SpecItem, its Spec and related objects. GetAttributeValue and
 * AddAttributeValue serve both form-setting methods, and GetSpecItemParamValue hands path lookups
 * to GetSpecParamValue, which reads values through GetObjectProperty and ObjectReflector.
 * EmptyDictValue is a dictionary entry with ID 0, and GetControlByName throws
 * MultipleResultException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using Lanrinix.InfoPower.Hibernate.Interfaces;
using System.Data;
using System.Drawing;
using Lanrinix.InfoPower.Hibernate.Objects;
using System.Xml;
using Lanrinix.DynamicLinker;
using System.Reflection;

namespace Lanrinix.InfoPower.TechnologicalConnection
{
    public static class Utils
    {
        /// <summary>
        /// Restores a form's Size and WindowState from the formSettings element whose name
        /// attribute equals form.Name; it does nothing when doc or its root is null or no such
        /// element exists.
        /// </summary>
        public static void LoadFormSetting(Form form, XmlDocument doc)
        {

            if (doc != null && doc.DocumentElement != null)
            {
                // The "//" axis matches a formSettings element at any depth in the document, and
                // the first match is used.
                XmlNode node = doc.DocumentElement.SelectSingleNode("//formSettings[@name='" + form.Name + "']");
                if (node == null)
                    return;
                String width = GetAttributeValue(node, "Width");
                String height = GetAttributeValue(node, "Height");
                // Size is applied only when both attributes are stored; Int32.Parse throws
                // FormatException if a stored value is not an integer.
                if(width != null && height != null)
                    form.Size = new System.Drawing.Size(Int32.Parse(width), Int32.Parse(height));

                String state = GetAttributeValue(node, "State");
                if (state != null)
                {
                    // Enum.Parse expects a FormWindowState member name such as "Maximized", which
                    // is the form SaveFormSetting writes via ToString; an unknown name throws
                    // ArgumentException.
                    form.WindowState = (FormWindowState)Enum.Parse(
                        typeof(FormWindowState), state);
                }
            }
        }
        /// <summary>
        /// Writes the form's size and state into the matching formSettings element, creating it
        /// under the root if absent, so that LoadFormSetting on the same document restores them;
        /// nothing is written when doc or its root is null.
        /// </summary>
        public static void SaveFormSetting(Form form, XmlDocument doc)
        {
            if (doc != null && doc.DocumentElement != null)
            {
                XmlNode node = doc.DocumentElement.SelectSingleNode("//formSettings[@name='" + form.Name + "']");
                if (node == null)
                {
                    node = doc.CreateElement("formSettings");
                    XmlAttribute attr = doc.CreateAttribute("name");
                    attr.InnerText = form.Name;
                    node.Attributes.Append(attr);
                    doc.DocumentElement.AppendChild(node);
                }

                // When the form is minimized or maximized, Width and Height describe that state,
                // so RestoreBounds is stored instead; e.g. a maximized form whose normal size is
                // 800x600 saves Width 800, Height 600 and State "Maximized".
                if (form.WindowState == FormWindowState.Normal)
                {
                    AddAttributeValue(doc, node, "Width", form.Width.ToString());
                    AddAttributeValue(doc, node, "Height", form.Height.ToString());
                }
                else
                {
                    AddAttributeValue(doc, node, "Width", form.RestoreBounds.Width.ToString());
                    AddAttributeValue(doc, node, "Height", form.RestoreBounds.Height.ToString());
                }


                AddAttributeValue(doc, node, "State", form.WindowState.ToString());

            }
        }


        /// <summary>
        /// Counts the restrictions added to crit by reading NHibernate's internal CriteriaImpl
        /// entries; if crit is not a CriteriaImpl or the entries are not a List, an as-cast yields
        /// null and the call throws NullReferenceException.
        /// </summary>
        public static Int32 CriteriaCount(NHibernate.ICriteria crit)
        {
            return ((crit as NHibernate.Impl.CriteriaImpl).IterateExpressionEntries()
                as List<NHibernate.Impl.CriteriaImpl.CriterionEntry>).Count;
        }


        /// <summary>
        /// Loads every TCApplication whose ConsumingObject property equals the given object.
        /// </summary>
        public static IList<TCApplication> TCApplicationsForConsuming(ConsumingObject consumingObject, NHibernate.ISession session)
        {
            NHibernate.ICriteria crit = session.CreateCriteria(typeof(TCApplication));
            crit.Add(NHibernate.Criterion.Restrictions.Eq("ConsumingObject", consumingObject));
            return crit.List<TCApplication>();
        }

        public static Int64 TCApplicationsForConsumingCount(ConsumingObject consumingObject, NHibernate.ISession session)
        {
            // An NHibernate collection filter runs "select count(*)" as a query over the
            // TCApplications collection; the count comes back as Int64.
            return session.CreateFilter(consumingObject.TCApplications, "select count(*)").UniqueResult<Int64>();
        }

        /// <summary>
        /// Builds a name "yyyy-MM-dd-NN" for entity type T: NN starts one above the number of T
        /// rows whose dateField falls on today, and is raised until no row's numberField equals the
        /// candidate.
        /// </summary>
        public static String GenerateUniqName<T>(String numberField, String dateField, NHibernate.ISession session )
        {
            String templ = "{0}-";
            NHibernate.ICriteria crit;
            String prefix = String.Format(templ,DateTime.Now.ToString("yyyy-MM-dd"));
            // Between is inclusive at both ends, so a row stamped exactly at midnight of the next
            // day is also counted.
            Int32 count = (int)session.CreateCriteria(typeof(T)).SetProjection(NHibernate.Criterion.Projections.RowCount()).
                        Add(NHibernate.Criterion.Restrictions.Between(dateField, DateTime.Now.Date, DateTime.Now.Date.AddDays(1))).UniqueResult();

            // Example: with 3 rows dated today the first candidate ends in "-04"; D2 pads to at
            // least two digits, so a count of 100 gives "-100".
            count++;
            bool flag = true;
            String newName = prefix + count.ToString("D2");
            while (flag)
            {
                crit = session.CreateCriteria(typeof(T));
                // The candidate holds only digits and dashes, so Like here matches exactly that
                // value; each pass runs a new count query.
                crit = crit.SetProjection(NHibernate.Criterion.Projections.RowCount()).
                    Add(NHibernate.Criterion.Restrictions.Like(numberField, newName));
                // The loop stops at the first free candidate; e.g. if "-04" and "-05" are both
                // taken the result ends in "-06".
                flag = (int)crit.UniqueResult() > 0;
                if (flag)
                {
                    count++;
                    newName = prefix + count.ToString("D2");
                }
            }
            return newName;
        }

        /// <summary>
        /// Removes from list, and deletes through the session, every object whose idName property
        /// has no equal cell in a non-new grid row; objects are only removed, never added.
        /// </summary>
        public static void ReflectDGVToList(DataGridView dgv, IList list, String idName, NHibernate.ISession session)
        {
            // Walks backwards so RemoveAt does not shift the indices of items still to be visited.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                object obj = list[i];
                bool flag = false;
                foreach (DataGridViewRow dr in dgv.Rows)
                {
                    if (dr.IsNewRow)
                        continue;
                    // Both sides are compared as strings, so an Int32 id 5 matches a cell holding
                    // "5".
                    if (DynamicLink.InvokeGetProperty(obj, idName).ToString() == dr.Cells[idName].Value.ToString())
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    list.RemoveAt(i);
                    // Session.Delete only schedules the delete; the row is removed from the
                    // database when the session flushes.
                    session.Delete(obj);
                }
            }
        }

        /// <summary>
        /// Ensures crit has an alias named shortNamePath. If it is missing and fullNamePath has
        /// more than two dotted parts, each segment after the first gets its own alias when absent;
        /// otherwise fullNamePath is aliased directly as shortNamePath.
        /// </summary>
        public static void CreateAliases(NHibernate.ICriteria crit, String fullNamePath, String shortNamePath)
        {
            bool found = FindAlias(crit, shortNamePath);

            if (!found)
            {
                String[] arr = fullNamePath.Split(new char[] { '.' });
                if (arr.Length > 2)
                {
                    String alias = arr[0];
                    // Example: "A.B.C" creates alias "B" for path "A.B" and alias "C" for path
                    // "A.B.C"; shortNamePath itself is not used on this branch.
                    for (int i = 1; i < arr.Length; i++)
                    {
                        alias = alias + "." + arr[i];
                        if (!FindAlias(crit, arr[i]))
                            crit.CreateAlias(alias, arr[i]);
                    }
                }
                else
                    crit.CreateAlias(fullNamePath, shortNamePath);
            }
        }

        /// <summary>
        /// Checks only the subcriteria registered on the root CriteriaImpl; crit must be a
        /// CriteriaImpl, otherwise the cast yields null and the foreach throws.
        /// </summary>
        private static bool FindAlias(NHibernate.ICriteria crit, String alias)
        {
            foreach (NHibernate.ICriteria subcrit in (crit as NHibernate.Impl.CriteriaImpl).IterateSubcriteria())
            {
                if (alias == subcrit.Alias)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Tells whether the current user's group may edit the given kind of object. It returns
        /// false when there is no user, no group or no rights, and also for a right left null.
        /// Kinds the switch does not list are allowed.
        /// </summary>
        public static Boolean GetAccessFor(Edited ed)
        {
            if (Program.CurrentUser != null)
            {
                if (Program.CurrentUser.Group == null || Program.CurrentUser.Group.AccessRights == null)
                    return false;
                AccessRights rights = Program.CurrentUser.Group.AccessRights;
                switch (ed)
                {
                    case Edited.Aplication:
                        // "?? false" turns an unset nullable right into false, so only an explicit
                        // true grants access.
                        return (rights.TCApplications ?? false) == true;
                    case Edited.Spec:
                        return (rights.TCSpecs ?? false) == true;
                    case Edited.Contract:
                        return (rights.TCContracts ?? false) == true;
                    case Edited.ConsumingObject:
                        return (rights.ConsumingObjects ?? false) == true;
                    case Edited.Act:
                        return (rights.TCActs ?? false) == true;
                    case Edited.PIRAndSMR:
                        return (rights.PirAndSMR ?? false) == true;
                    case Edited.ConnectionApplication:
                        return (rights.ConnectionApplication ?? false) == true;
                    case Edited.Organization:
                        return (rights.Organization ?? false) == true;
                    case Edited.Individual:
                        return (rights.Individual ?? false) == true;
                    case Edited.SealAccount:
                        return (rights.SealAccount ?? false) == true;
                    case Edited.InspectionEPU:
                        return (rights.InspectionEPU ?? false) == true;
                    default:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes data to a file named fileName in a new, randomly named folder under the temp
        /// path, then opens it with the program the shell associates with it. Empty or null input
        /// is only logged as an error.
        /// </summary>
        public static void RunFile(String fileName, Byte[] data)
        {
            if (fileName == null || fileName == String.Empty || data == null || data.Length == 0)
            {
                Program.TCLog.Log("Некорректные даные для запуска файла", LogLevel.Error, false);
                return;
            }

            // GetRandomFileName returns a name of the form "xxxxxxxx.yyy"; dropping the extension
            // leaves a folder name. GetTempPath ends with a separator, so plain concatenation
            // gives a valid path.
            String path = Path.GetTempPath() + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
            String tempName = Path.Combine(path, fileName);

            Directory.CreateDirectory(path);
            // FileMode.CreateNew throws IOException if the file already exists in the folder.
            FileStream fs = new FileStream(tempName, FileMode.CreateNew, FileAccess.Write);
            fs.Write(data, 0, data.Length);
            fs.Close();

            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = tempName;
            // With shell execution, ErrorDialog shows the system error dialog when the file cannot
            // be opened, e.g. no program is associated with its extension.
            process.StartInfo.ErrorDialog = true;
            process.Start();
        }

        /// <summary>
        /// DropDown handler that widens a ComboBox's list to fit its widest item text as measured
        /// in the box's font; it never shrinks the list below the current DropDownWidth.
        /// </summary>
        public static void ComboBox_DropDown(object sender, EventArgs e)
        {
            ComboBox senderComboBox = sender as ComboBox;
            int width = senderComboBox.DropDownWidth;

            using (Graphics g = senderComboBox.CreateGraphics())
            {
                for (int i = 0; i < senderComboBox.Items.Count; i++)
                {
                    width = Math.Max((int)g.MeasureString(
                        senderComboBox.GetItemText(senderComboBox.Items[i]),
                            senderComboBox.Font).Width, width);
                }
            }
            senderComboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Appends value to the list stored under key, creating and storing a new list the first
        /// time a key is seen; duplicate values are kept.
        /// </summary>
        public static void AddValueInTreeLikeDictionary<T1, T2>(IDictionary<T1, List<T2>> dic, T1 key, T2 value)
        {
            List<T2> list;
            if (dic.ContainsKey(key))
            {
                dic.TryGetValue(key, out list);
                list.Add(value);
            }
            else
            {
                list = new List<T2>();
                list.Add(value);
                dic.Add(key, list);
            }
        }

        /// <summary>
        /// Builds a detached query for Building rows whose Address matches adrBase field by field.
        /// An empty or null text field in adrBase matches either empty or null in the database, and
        /// a null Street matches only a null Street.
        /// </summary>
        public static NHibernate.Criterion.DetachedCriteria AddressControlToBuilding(AddressBase adrBase)
        {
            NHibernate.Criterion.DetachedCriteria crit =
                NHibernate.Criterion.DetachedCriteria.For<Building>();
            crit.Add(NHibernate.Criterion.Restrictions.Eq("AddressBase.Localition", adrBase.Localition));
            if (adrBase.Street == null)
                crit.Add(NHibernate.Criterion.Restrictions.IsNull("AddressBase.Street"));
            else
                crit.Add(NHibernate.Criterion.Restrictions.Eq("AddressBase.Street", adrBase.Street));
            if (adrBase.Building != String.Empty && adrBase.Building != null)
                crit.Add(NHibernate.Criterion.Restrictions.Eq("AddressBase.Building", adrBase.Building));
            else
            {
                crit.Add(NHibernate.Criterion.Restrictions.Or(
                    NHibernate.Criterion.Restrictions.Eq("AddressBase.Building", String.Empty),
                    NHibernate.Criterion.Restrictions.IsNull("AddressBase.Building")));
            }
            if (adrBase.Housing != String.Empty && adrBase.Housing != null)
                crit.Add(NHibernate.Criterion.Restrictions.Eq("AddressBase.Housing", adrBase.Housing));
            else
            {
                crit.Add(NHibernate.Criterion.Restrictions.Or(
                    NHibernate.Criterion.Restrictions.Eq("AddressBase.Housing", String.Empty),
                    NHibernate.Criterion.Restrictions.IsNull("AddressBase.Housing")));
            }
            if (adrBase.Estate != String.Empty && adrBase.Estate != null)
                crit.Add(NHibernate.Criterion.Restrictions.Eq("AddressBase.Estate", adrBase.Estate));
            else
            {
                crit.Add(NHibernate.Criterion.Restrictions.Or(
                    NHibernate.Criterion.Restrictions.Eq("AddressBase.Estate", String.Empty),
                    NHibernate.Criterion.Restrictions.IsNull("AddressBase.Estate")));
            }
            if (adrBase.Fraction != String.Empty && adrBase.Fraction != null)
                crit.Add(NHibernate.Criterion.Restrictions.Eq("AddressBase.Fraction", adrBase.Fraction));
            else
            {
                crit.Add(NHibernate.Criterion.Restrictions.Or(
                    NHibernate.Criterion.Restrictions.Eq("AddressBase.Fraction", String.Empty),
                    NHibernate.Criterion.Restrictions.IsNull("AddressBase.Fraction")));
            }
            if (adrBase.Note != String.Empty && adrBase.Note != null)
                crit.Add(NHibernate.Criterion.Restrictions.Eq("AddressBase.Note", adrBase.Note));
            else
            {
                crit.Add(NHibernate.Criterion.Restrictions.Or(
                    NHibernate.Criterion.Restrictions.Eq("AddressBase.Note", String.Empty),
                    NHibernate.Criterion.Restrictions.IsNull("AddressBase.Note")));
            }
            // The "AddressBase" prefix used in every restriction above is this alias over the
            // Building's Address property.
            crit.CreateAlias("Address", "AddressBase");
            return crit;
        }

        /// <summary>
        /// Parses the bytes into an XmlDocument and returns null for a null array; with XmlResolver
        /// set to null no external DTDs or entities are fetched, and malformed content makes Load
        /// throw XmlException.
        /// </summary>
        public static XmlDocument GetXmlDocumentFromBytes(byte[] array)
        {
            if (array != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                System.IO.Stream memStream = new MemoryStream(array);
                doc.Load(memStream);
                return doc;
            }
            else
                return null;
        }

        /// <summary>
        /// Saves doc into a memory stream and copies the whole stream out, so the bytes include
        /// whatever declaration and encoding Save writes.
        /// </summary>
        public static byte[] GetBytesFromXML(XmlDocument doc)
        {
            System.IO.Stream ms = new MemoryStream();
            doc.Save(ms);
            byte[] ba = new byte[ms.Length];
            // Save leaves the stream position at the end, so it must be rewound before Read.
            ms.Seek(0, SeekOrigin.Begin);
            ms.Read(ba, 0, (int)ms.Length);
            return ba;
        }

        /// <summary>
        /// A null node or a missing attribute gives null, which LoadFormSetting takes to mean the
        /// value was never stored.
        /// </summary>
        public static String GetAttributeValue(XmlNode node, String attributeName)
        {
            if (node == null)
                return null;
            XmlAttribute atr = node.Attributes[attributeName];
            if (atr == null)
                return null;
            return atr.Value;
        }

        /// <summary>
        /// Creates the attribute only if absent, so repeated saves overwrite the value instead of
        /// failing on a duplicate.
        /// </summary>
        public static void AddAttributeValue(XmlDocument doc, XmlNode node, String attributeName, String attributeValue)
        {
            XmlAttribute atr = node.Attributes[attributeName];
            if (atr == null)
            {
                atr = doc.CreateAttribute(attributeName);
                node.Attributes.Append(atr);
            }
            atr.InnerText = attributeValue;
        }

        /// <summary>
        /// Searches direct children only and returns the first whose Name equals name, or null.
        /// </summary>
        public static XmlNode FindChildNodeByName(XmlNode parent, String name)
        {
            for (int i = 0; i < parent.ChildNodes.Count; i++)
                if (parent.ChildNodes[i].Name == name)
                    return parent.ChildNodes[i];
            return null;        
        }

        /// <summary>
        /// Reads the public property propName of obj through type tp and returns it as text. An
        /// empty name, a null obj, an unknown property or a null value all give an empty string,
        /// and DateTime values use the current culture's short date format.
        /// </summary>
        public static String GetObjectProperty(Object obj, Type tp, String propName)
        {

            String result = String.Empty;
            if (propName == String.Empty || propName == null)
                return result;
            if (obj == null)
                return result;
            PropertyInfo prop = tp.GetProperty(propName);
            if (prop != null)
            {
                Object o = prop.GetValue(obj, null);
                if (o != null)
                    if (o is DateTime)
                        result = ((DateTime)o).ToShortDateString();
                    else
                        result = o.ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns the MD5 hash of the text's bytes in the system default ANSI code page, written
        /// by BitConverter as uppercase hex pairs joined by dashes; the same text can hash
        /// differently under a different code page.
        /// </summary>
        public static String EncodePassword(String originalPassword)
        {
            System.Security.Cryptography.MD5 md5 = 
                new System.Security.Cryptography.MD5CryptoServiceProvider();
            Byte[] originalBytes;
            Byte[] encodedBytes;
            originalBytes = System.Text.Encoding.Default.GetBytes((originalPassword));
            encodedBytes = md5.ComputeHash(originalBytes);
            return BitConverter.ToString(encodedBytes);           
        }

        /// <summary>
        /// Resolves a placeholder split into segments p. The first segment picks the source: the
        /// Spec, or its TCApplication, ConsumingObject, Contract or LegalEntity. The next segment
        /// names a property. An unknown source or missing segments give an empty string.
        /// </summary>
        public static String GetSpecParamValue(Spec spec, String[] p)
        {
            if (p.Length == 0)
                return String.Empty;

            switch (p[0])
            {
                case "Spec":
                    return GetObjectProperty(spec, typeof(Spec), p.Length > 1 ? p[1] : String.Empty);
                case "TCApplication":
                    return p.Length > 1 ? GetObjectProperty(spec.TCApplication, typeof(TCApplication), p[1]) : String.Empty;
                case "ConsumingObject":
                    // ConsumingObject paths may be nested: e.g. segments ConsumingObject, Address,
                    // Street become "Address.Street", and ObjectReflector walks to the object and
                    // type that hold the last property.
                    String tempPath;
                    if (p.Length < 2)
                        return String.Empty;
                    tempPath = p[1];
                    for (int i = 2; i < p.Length; i++)
                        tempPath = tempPath + "." + p[i];
                    String propPath = tempPath;
                    Object lowObject = ObjectReflector.GetLowLevelObject(spec.TCApplication.ConsumingObject, ref propPath);
                    // propPath is passed by ref and changed by the first call, so it is reset
                    // before the type lookup, and whatever that lookup leaves in it is used as the
                    // property name.
                    propPath = tempPath;
                    Type lowType = ObjectReflector.GetLowLevelObjectType(typeof(ConsumingObject), ref propPath);
                    return GetObjectProperty(lowObject, lowType, propPath);
                case "Contract":
                    return p.Length > 1 ? GetObjectProperty(spec.TCApplication.Contract, typeof(Contract), p[1]) : String.Empty;
                case "LegalEntity":
                    // Only an Individual or an Organization yields a name; any other or null
                    // LegalEntity gives an empty string.
                    LegalEntity le = spec.TCApplication.LegalEntity;
                    if (le is Individual)
                        return (le as Individual).Name;
                    if (le is Organization)
                        return (le as Organization).Name;
                    return String.Empty;      
            }
            return String.Empty;
        }

        /// <summary>
        /// Resolves one placeholder name for a SpecItem. A direct SpecItem property wins. Otherwise
        /// the first dotted segment picks a related object, "CostID" gives a cost part, and a
        /// number selects the item's parameter with that item number.
        /// </summary>
        public static String GetSpecItemParamValue(SpecItem item, String paramValue, TCWorkTypeCostPart? part)
        {
            String[] strArray = paramValue.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (strArray.Length == 0)
                return String.Empty;

            // The whole paramValue, dots included, is looked up, so only undotted names can match
            // here; a match with a null value returns an empty string without trying the switch.
            PropertyInfo p = typeof(SpecItem).GetProperty(paramValue);
            if (p != null)
            {
                Object resultOb = p.GetValue(item, null);
                if (resultOb != null)
                    return resultOb.ToString();
            }
            else
            {
                switch (strArray[0])
                {
                    case "Spec":
                    case "TCApplication":
                    case "ConsumingObject":
                    case "Contract":
                    case "LegalEntity":
                        return GetSpecParamValue(item.Spec, strArray);
                    case "TCWorkType":
                        // Returns null rather than an empty string when there is no work type;
                        // String.Format renders that null as empty text.
                        return item.WorkType == null ? null :
                            GetObjectProperty(item.WorkType, typeof(WorkType), strArray.Length > 1 ? strArray[1] : String.Empty);
                    case "CostID":
                        Decimal resultCost = 0;
                        if (item.CostType != null)
                        {
                            // A null part means Sum; with no CostType the result is "0", and
                            // amounts are formatted in the current culture.
                            switch (part ?? TCWorkTypeCostPart.Sum)
                            {
                                case TCWorkTypeCostPart.Sum:
                                    resultCost = item.CostType.CostSum;
                                    break;
                                case TCWorkTypeCostPart.Material:
                                    resultCost = item.CostType.CostMaterial;
                                    break;
                                case TCWorkTypeCostPart.Mechanical:
                                    resultCost = item.CostType.CostMechanical;
                                    break;
                            }
                        }
                        return resultCost.ToString();
                    default:
                        int parNum;
                        // Example: "3.Name" takes parameter number 3; for an object parameter the
                        // segment after the dot names a property of the object fetched through
                        // COMConnector.PIS, and with no second segment the object's Name is
                        // returned.
                        if (Int32.TryParse(strArray[0], out parNum))
                        {
                            Lanrinix.InfoPower.Hibernate.Objects.SpecItemParam specItemParam = item.ParamByItemNum(parNum);
                            if (specItemParam != null)
                            {
                                if (specItemParam.Id.WorkTypeParam.ParamClass == (int)TCWorkParamType.Obj)
                                {
                                    Int32 objId=0;
                                    // A ParamValue that is not an integer id falls through to the
                                    // empty-string result.
                                    if (Int32.TryParse(specItemParam.ParamValue, out objId))
                                    {
                                        LanrinixPower.IPowerObject obj = COMConnector.PIS.get_ObjectByID(objId);
                                        if (obj != null)
                                        {
                                            if (strArray.Length > 1)
                                            {
                                                Object resultOb=obj.get_Properties(strArray[1]);
                                                if (resultOb != null)
                                                    return resultOb.ToString();
                                            }
                                            else
                                                return obj.Name;
                                        }
                                    }
                                }
                                else
                                    if (specItemParam.Id.WorkTypeParam.ParamClass == (int)TCWorkParamType.Dict)
                                    {
                                        // словарная - ищем DictItem, должны ВСЕГДА находить
                                        DictItem di = new DictItem(specItemParam.Id.WorkTypeParam.RefTypeID.Value,
                                            Int32.Parse(specItemParam.ParamValue));
                                        // A dictionary parameter uses RefTypeID as the dictionary
                                        // and ParamValue as the item id; Int32.Parse throws if
                                        // ParamValue is not numeric, and RefTypeID.Value throws
                                        // when it is unset.
                                        if (di != null)
                                            return di.Description;
                                    }
                                    else
                                        return specItemParam.ParamValue;
                            }
                        }
                        break;
                }
            }


            return String.Empty;
        }

        public static String GetSpecItemParamValue(SpecItem item, String paramValue)
        {
            return GetSpecItemParamValue(item, paramValue, null);
        }

        /// <summary>
        /// Fills "{...}" placeholders. Splitting on both braces leaves placeholder names at odd
        /// indexes and literal text at even ones. The literal text is rebuilt as a composite format
        /// string and filled from GetSpecItemParamValue.
        /// </summary>
        public static String ParseSpecItemTemplate(SpecItem item, String template, TCWorkTypeCostPart? part)
        {
            String result = String.Empty;
            String[] tempArray = template.Split(new char[] { '{', '}' });
            String templ = String.Empty;
            // Example: "Cost {CostID} for {Spec.Number}" splits into five pieces and becomes "Cost
            // {0} for {1}" with two values.
            for (int i = 0; i < tempArray.Length; i++)
                if (i % 2 == 1)
                    templ = templ + "{" + ((i - 1) / 2).ToString() + "}";
                else
                    templ += tempArray[i];
            // A template with balanced braces splits into an odd number of pieces, so Length / 2
            // is the placeholder count; an empty template gives one piece and no values.
            Object[] obj = new Object[tempArray.Length / 2];
            for (int i = 1; i < tempArray.Length; i += 2)
                obj[i / 2] = GetSpecItemParamValue(item, tempArray[i], part);
            result = String.Format(templ, obj);
            return result;
        }

        public static String ParseSpecItemTemplate(SpecItem item, String template)
        {
            return ParseSpecItemTemplate(item, template, null);
        }

        //иерархический поиск по элементам контроллов
        public static Control GetControlByName(Control baseControl, String controlName)
        {
            Control[] controls;
            if (baseControl == null)
                return null;
            else
            {
                // Find with searchAllChildren true also searches nested containers. A null base or
                // no match gives null, and several controls with that name raise
                // MultipleResultException.
                controls = baseControl.Controls.Find(controlName, true);
                switch (controls.Length)
                { 
                    case 0:
                        return null;
                    case 1:
                        return controls[0];
                    default:
                        throw new MultipleResultException("Несколько потомков базового элемента управления удовлетворяют переданному поисковому критерию");
                }
            }
        }


        /// <summary>
        /// Walks up the Parent links and returns the nearest ancestor assignable to T, or null at
        /// the top; the control itself is not tested.
        /// </summary>
        public static T GetParentWithType<T>(Control control) where T : class
        {
            T parentControl = null;
            while(control.Parent!=null)
            {
                if (control.Parent is T)
                    return control.Parent as T;
                control = control.Parent;
            }
            return parentControl;
        }

        /// <summary>
        /// Returns the smallest positive CollectionItemNum not used by an ICollectionItem in the
        /// collection, or Count + 1 when 1..Count are all taken; e.g. numbers 1, 2 and 4 in a
        /// three-item list give 3.
        /// </summary>
        public static Int32 GenerateItemNum(IList collection)
        {
            bool[] check = new bool[collection.Count];
            for (int i = 0; i < check.Length; i++)
                check[i] = false;
            foreach (Object o in collection)
            {
                ICollectionItem ci=o as ICollectionItem;
                if (ci == null)
                    continue;
                // Numbers above Count are skipped, since they cannot fill a gap among 1..Count.
                int num = ci.ItemID.CollectionItemNum - 1;
                if (num < check.Length)
                    check[num] = true;
            }
            for (int i = 0; i < check.Length; i++)
                if (!check[i])
                    return i + 1;
            return collection.Count + 1;
        }
    }

    /// <summary>
    /// Dictionary entry with DictID 0, whose text is the given name or a fixed default label;
    /// CompareTo ranks it equal to another EmptyDictValue and before any other object.
    /// </summary>
    public class EmptyDictValue : IDictEntry, IComparable
    {
        private String emptyname;
        public EmptyDictValue()
        {
            emptyname = "<не задано>";
        }

        public EmptyDictValue(String emptyname)
        {
            this.emptyname = emptyname;
        }

        #region IDictEntry Members

        public virtual Int32 DictID
        {
            get { return 0; }
        }

        public virtual string DictDescr
        {
            get { return emptyname; }
        }

        #endregion

        #region IComparable Members

        public virtual Int32 CompareTo(Object obj)
        {
            return obj is EmptyDictValue ? 0 : -1;
        }

        #endregion
    }

    /// <summary>
    /// Thrown by GetControlByName when a name matches more than one descendant control.
    /// </summary>
    public class MultipleResultException : Exception
    {
        public MultipleResultException(String message)
            : base(message)
        { 
        }
    }
}
