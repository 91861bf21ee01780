// Stand-in for the InfoPower host's COM server (LanrinixPower): the host, with its objects, constants and
// dictionaries read from an XML data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace LanrinixPower
{
    public class PowerInfoSystem : IPowerInfoSystem
    {
        private readonly List<HostObject> objects = new List<HostObject>();
        private readonly Dictionary<string, double> constants = new Dictionary<string, double>();
        private readonly Dictionary<string, List<KeyValuePair<int, string>>> dictionaries =
            new Dictionary<string, List<KeyValuePair<int, string>>>();

        public PowerInfoSystem(string dataFile)
        {
            XmlDocument document = new XmlDocument();
            document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFile));
            XmlElement root = document.DocumentElement;

            foreach (XmlElement element in root.SelectNodes("const"))
            {
                constants[element.GetAttribute("name")] =
                    double.Parse(element.GetAttribute("value"), CultureInfo.InvariantCulture);
            }

            foreach (XmlElement element in root.SelectNodes("object"))
            {
                HostObject obj = new HostObject(
                    int.Parse(element.GetAttribute("id"), CultureInfo.InvariantCulture),
                    element.GetAttribute("name"),
                    (PowerObjectTypesConstants)Enum.Parse(typeof(PowerObjectTypesConstants), element.GetAttribute("type")));
                foreach (XmlElement property in element.SelectNodes("property"))
                {
                    obj.Properties[property.GetAttribute("name")] = property.GetAttribute("value");
                }
                objects.Add(obj);
            }

            foreach (XmlElement element in root.SelectNodes("dictionary"))
            {
                List<KeyValuePair<int, string>> rows = new List<KeyValuePair<int, string>>();
                foreach (XmlElement row in element.SelectNodes("row"))
                {
                    rows.Add(new KeyValuePair<int, string>(
                        int.Parse(row.GetAttribute("id"), CultureInfo.InvariantCulture), row.GetAttribute("name")));
                }
                dictionaries[element.GetAttribute("name")] = rows;
            }
        }

        public double GetFloatConst(string name)
        {
            double value;
            if (!constants.TryGetValue(name, out value))
            {
                throw new KeyNotFoundException("The host data file has no constant " + name + ".");
            }
            return value;
        }

        public void EditDictionaries(PowerDictionaryConstants dictionary)
        {
            int objectId = -1;
            EditDictionariesEx(dictionary, ref objectId);
        }

        public void EditDictionariesEx(PowerDictionaryConstants dictionary, ref int objectId)
        {
            List<KeyValuePair<int, string>> rows;
            if (!dictionaries.TryGetValue(dictionary.ToString(), out rows))
            {
                MessageBox.Show("Редактор справочников InfoPower здесь недоступен (справочник " + dictionary + ").",
                    "InfoPower", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (ListForm form = new ListForm("Справочник " + dictionary, rows, false))
            {
                form.SelectId(objectId);
                form.ShowDialog();
                if (form.SelectedId != -1)
                {
                    objectId = form.SelectedId;
                }
            }
        }

        public IPowerObject get_ObjectByID(int id)
        {
            return objects.FirstOrDefault(o => o.ID == id);
        }

        public int SelectObjectIDInventEx(PowerObjectTypesConstants type, string caption, bool a, bool b)
        {
            List<KeyValuePair<int, string>> rows = objects
                .Where(o => type == PowerObjectTypesConstants.poNone || o.Type == type)
                .Select(o => new KeyValuePair<int, string>(o.ID, o.Name))
                .ToList();
            using (ListForm form = new ListForm(caption, rows, true))
            {
                return form.ShowDialog() == DialogResult.OK ? form.SelectedId : -1;
            }
        }

        private class HostObject : IPowerObject
        {
            public HostObject(int id, string name, PowerObjectTypesConstants type)
            {
                ID = id;
                Name = name;
                Type = type;
                Properties = new Dictionary<string, string>();
            }

            public int ID { get; }

            public string Name { get; }

            public PowerObjectTypesConstants Type { get; }

            public Dictionary<string, string> Properties { get; }

            public object get_Properties(string name)
            {
                string value;
                return Properties.TryGetValue(name, out value) ? value : null;
            }
        }
    }
}
