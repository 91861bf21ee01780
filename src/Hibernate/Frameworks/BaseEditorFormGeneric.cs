/*
 * Serves as a base editor window for one NHibernate-persisted object of type T, with its own
 * session opened at construction and disposed when the form closes. On Load the session is handed
 * to nested choose-object controls, an ObjectReflector copies the object into the controls and
 * reports edits, and the save button is enabled only with access and unsaved changes. Saving
 * validates the form, copies the controls back into the object inside a transaction (NewObject
 * makes the object if there is none) and broadcasts Add or Save through Program.OnObjectChange.
 * Subclasses extend it through the virtual hooks.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Lanrinix.DynamicLinker;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using NHibernate;

namespace Lanrinix.InfoPower.Hibernate.Frameworks
{
    public class BaseEditorFormGeneric<T> : Form where T : class
    {
        protected ErrorProvider errorProvider;
        protected Button btnSave;
        protected Label labelExecutorBase;
        protected ObjectReflector reflector;
        private bool access;
        /// <summary>
        /// Set after the first successful save, so ShowDialog reports OK even when the form is then
        /// closed another way.
        /// </summary>
        private bool savedOnce;

        public BaseEditorFormGeneric()
        {
            Initialize();
        }

        /// <summary>
        /// Loads the object by id in this form's session; when no row matches, Get gives null and
        /// the form starts as for a new object.
        /// </summary>
        public BaseEditorFormGeneric(int id)
        {
            Initialize();
            EditObject = Session.Get<T>(id);
        }

        public BaseEditorFormGeneric(T obj)
        {
            Initialize();
            EditObject = obj;
        }

        public T EditObject { get; set; }

        protected ISession Session { get; private set; }

        /// <summary>
        /// When this form is on screen, the given dialog is shown over it; otherwise this form
        /// itself is shown modally with the argument as owner, and any save made meanwhile turns
        /// the result into OK.
        /// </summary>
        protected DialogResult ShowDialog(Form dialog)
        {
            if (Visible)
                return dialog.ShowDialog(this);
            DialogResult result = base.ShowDialog(dialog);
            return savedOnce ? DialogResult.OK : result;
        }

        /// <summary>
        /// Clears the session and reloads EditObject by the identifier its mapping reads from it,
        /// so editing goes on with database values; a null id or a missing row keeps the old
        /// instance.
        /// </summary>
        protected void ReplaceSession()
        {
            Session.Clear();
            if (EditObject == null)
                return;
            object id = Session.SessionFactory.GetClassMetadata(NHibernateUtil.GetClass(EditObject)).GetIdentifier(EditObject);
            T reloaded = id == null ? null : Session.Get<T>(id);
            if (reloaded != null)
                EditObject = reloaded;
        }

        protected virtual void BaseEditorFormGeneric_Load(object sender, EventArgs e)
        {
            // Initialize placed these for a 300×300 client area; here they follow the real size,
            // e.g. a 400×350 area puts the 75×23 button at (313, 324).
            btnSave.Location = new Point(ClientSize.Width - btnSave.Width - 12, ClientSize.Height - btnSave.Height - 3);
            labelExecutorBase.Top = ClientSize.Height - labelExecutorBase.Height - 8;
            HandSession(this);
            reflector = new ObjectReflector(this, errorProvider, Session);
            reflector.SetValidations();
            if (EditObject != null)
                reflector.ReflectObjectToControls(EditObject);
            AdditionalLoad();
            // SetCheckChanges runs only after the object and AdditionalLoad have filled the
            // controls, and Dirty is then assigned explicitly.
            reflector.SetCheckChanges();
            reflector.DirtyChange += new EventHandler(OnDirtyChange);
            access = GetAccessRights();
            // A new or detached object starts dirty and can be saved at once; one already in this
            // session starts clean.
            reflector.Dirty = EditObject == null || !Session.Contains(EditObject);
            Program.ObjectChange += Program_ObjectChange;
        }

        protected virtual void AdditionalLoad()
        {
        }

        protected virtual bool GetAccessRights()
        {
            return true;
        }

        protected virtual bool Save()
        {
            errorProvider.Tag = true;
            bool valid = ValidateChildren(ValidationConstraints.Enabled);
            errorProvider.Tag = false;
            if (!valid)
            {
                MessageBox.Show("Проверьте правильность заполнения формы!\nОтмеченные элементы содержат некорректные данные.");
                return false;
            }
            // EditObject is replaced only after commit, so a failed first save leaves it null and
            // the next try builds a new instance.
            T obj = EditObject ?? NewObject();
            ITransaction transaction = Session.BeginTransaction();
            try
            {
                reflector.ReflectControlsToObject(obj);
                AdditionalSave(obj);
                Session.SaveOrUpdate(obj);
                transaction.Commit();
                EditObject = obj;
                return true;
            }
            catch (Exception ex)
            {
                // After rollback the session is cleared and the object reloaded, since its fields
                // may still hold values from the failed attempt.
                transaction.Rollback();
                Program.TCLog.Log("Не удалось сохранить объект!", LogLevel.Error, true, ex);
                ReplaceSession();
                return false;
            }
        }

        protected virtual T NewObject()
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }

        protected virtual void AdditionalSave(T saveObject)
        {
        }

        protected virtual void OnDirtyChange(object sender, EventArgs e)
        {
            btnSave.Enabled = access && reflector.Dirty;
        }

        protected virtual void Program_ObjectChange(Actions action, int id, object obj, Control source)
        {
        }

        /// <summary>
        /// Runs first in every constructor, so Session already exists when the id constructor loads
        /// the object.
        /// </summary>
        private void Initialize()
        {
            errorProvider = new ErrorProvider();
            errorProvider.ContainerControl = this;
            errorProvider.Tag = false;
            btnSave = new Button();
            labelExecutorBase = new Label();
            ClientSize = new Size(300, 300);
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Enabled = false;
            btnSave.Location = new Point(213, 274);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.Text = "Сохранить";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            labelExecutorBase.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelExecutorBase.AutoSize = true;
            labelExecutorBase.Location = new Point(12, 279);
            labelExecutorBase.Name = "labelExecutorBase";
            labelExecutorBase.Text = "Исполнитель:";
            labelExecutorBase.Visible = false;
            Controls.Add(btnSave);
            Controls.Add(labelExecutorBase);
            Session = Program.InfoPowerRepository.GetSession();
            Load += new EventHandler(BaseEditorFormGeneric_Load);
            FormClosed += new FormClosedEventHandler(BaseEditorFormGeneric_FormClosed);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Taken before saving, because a successful save attaches the object to the session;
            // it chooses Add or Save for the broadcast.
            bool isNew = EditObject == null || !Session.Contains(EditObject);
            if (!Save())
                return;
            reflector.Dirty = false;
            savedOnce = true;
            Program.OnObjectChange(isNew ? Actions.Add : Actions.Save, ObjectId(EditObject), EditObject, this);
        }

        /// <summary>
        /// Broadcast id: the TCApplicationID of the object itself or of its public TCApplication
        /// property of exactly that type; otherwise the session identifier if it is an int, else 0;
        /// a null TCApplication falls through to the identifier.
        /// </summary>
        private int ObjectId(T obj)
        {
            TCApplication application = obj as TCApplication;
            if (application == null)
            {
                PropertyInfo property = obj.GetType().GetProperty("TCApplication");
                if (property != null && property.PropertyType == typeof(TCApplication))
                    application = (TCApplication)property.GetValue(obj, null);
            }
            if (application != null)
                return application.TCApplicationID;
            object id = Session.GetIdentifier(obj);
            return id is int ? (int)id : 0;
        }

        /// <summary>
        /// Walks every nested control depth-first and sets Session by name on each one whose type
        /// or base type is a BaseChooseObjectControl&lt;&gt; of any argument.
        /// </summary>
        private void HandSession(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                for (Type type = control.GetType(); type != null; type = type.BaseType)
                {
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(BaseChooseObjectControl<>))
                    {
                        DynamicLink.InvokeSetProperty(control, "Session", Session);
                        break;
                    }
                }
                HandSession(control);
            }
        }

        private void BaseEditorFormGeneric_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.ObjectChange -= Program_ObjectChange;
            Session.Dispose();
        }
    }
}
