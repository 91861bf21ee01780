/*
 * Modal property-grid editor that picks a value according to the attribute on the edited property.
 * A DictAttribute with a type id opens a list of dictionary items of that type loaded from the
 * session, sorted by description. An ObjAttribute opens the external power-object picker and loads
 * the chosen object by id. In every other case, and whenever the user cancels, the current value
 * is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using LanrinixPower;
using NHibernate.Criterion;

namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
    public class CustomEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a property descriptor there are no attributes to inspect, so the value is
            // returned as is.
            if (context == null || context.PropertyDescriptor == null)
                return value;
            DictAttribute dict = (DictAttribute)context.PropertyDescriptor.Attributes[typeof(DictAttribute)];
            if (dict != null && dict.RefTypeID.HasValue)
                return ChooseDictItem(dict.RefTypeID.Value, value as DictItem) ?? value;
            // Checked only when no usable DictAttribute was found; a DictAttribute with a null id
            // falls through to here.
            if (context.PropertyDescriptor.Attributes[typeof(ObjAttribute)] != null)
            {
                int id = COMConnector.PIS.SelectObjectIDInventEx(PowerObjectTypesConstants.poNone, "Выберете объект электросети", true, false);
                // A result of -1 skips the load and leaves the value unchanged.
                if (id != -1)
                    return Program.InfoPowerRepository.Session.Get<PowerObject>(id);
            }
            return value;
        }

        private static DictItem ChooseDictItem(int refTypeId, DictItem current)
        {
            using (Form form = new Form())
            {
                ListBox list = new ListBox();
                list.Dock = DockStyle.Fill;
                list.IntegralHeight = false;
                foreach (DictItem item in Program.InfoPowerRepository.Session.CreateCriteria(typeof(DictItem))
                    .Add(Restrictions.Eq("RefTypeID", refTypeId))
                    .AddOrder(Order.Asc("Description"))
                    .List<DictItem>())
                    list.Items.Add(item);
                // Highlights the current item only if it matches one of the loaded items.
                list.SelectedItem = current;
                // Double-clicking an item closes the dialog as if OK were pressed.
                list.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };
                Button ok = new Button();
                ok.Dock = DockStyle.Bottom;
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ClientSize = new Size(300, 300);
                form.StartPosition = FormStartPosition.CenterParent;
                form.Text = "Выбор значения";
                // Pressing OK with nothing selected also yields null, so the caller keeps its old
                // value.
                if (form.ShowDialog() != DialogResult.OK)
                    return null;
                return list.SelectedItem as DictItem;
            }
        }
    }
}
