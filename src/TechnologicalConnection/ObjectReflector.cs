/*
 * Binds the controls of a form to the properties of a persistent object, as described by an XML
 * mapping resource embedded under the form's type name. It copies values both ways, turns control
 * values into NHibernate query restrictions, and hooks required-value validation and change
 * tracking onto the same controls. The constructor parses the mapping into a list of ReflectStruct
 * entries, each pairing one control with a dotted or underscored property path. Every public bulk
 * method loops over that list and calls the entry's matching method, and all entries share the
 * owner's session, ErrorProvider and dirty flag. Static helpers fill dictionary combos, clear
 * controls, resolve property paths and export grids to an Excel sheet.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using NHibernate.Criterion;
using Lanrinix.InfoPower.Hibernate.Objects;
using NHibernate;
using Lanrinix.DynamicLinker;
using NHibernate.Metadata;
using Lanrinix.ExcelConnector.Interfaces;
using Lanrinix.InfoPower.Hibernate.Interfaces;
using System.Xml.Schema;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using Lanrinix.Controls;
using NHibernate.Type;
using System.CodeDom;
using Lanrinix.WordConnector;

namespace Lanrinix.InfoPower.TechnologicalConnection
{
	/// <summary>
	/// Класс, заполняющий поля контролов по объекту и наоборот
	/// </summary>
	public class ObjectReflector
	{
		#region *Enums*

		/// <summary>
		/// Перечисление классов, используемых для отображения информации из объекта
		/// </summary>
		public enum DataControlEnum
		{
			/// <summary>
			/// GetTypeOf returns this for any control it does not recognise. No per-type switch has
			/// a case for it, so ClearControl only reaches such a control through recursion into
			/// its children.
			/// </summary>
			Etcetera, // иной тип 
			ComboBox,
			TextBox,
			MaskedTextBox,
			RadioButton,
			CheckBox,
			DateTimePicker,
			DateRangeControl,
			NumericUpDown,
			Button,
			DataGridView,
			OrganizationControl,
			EmployeeControl,
			BaseChooseObjectControl,
			AddressControl,
			/// <summary>
			/// An IAddressControl is first classified as AddressControl and then reclassified by
			/// DataControlType according to the bound property's type.
			/// </summary>
			AddressBaseControl,
			AddressExtraControl,
			ExecutorControl,
			AttachControl,
			AttachControl2,
			CheckGroup
		}
		#endregion

		#region *Fields*

		/// <summary>
		/// Container in which the control names from the mapping are looked up.
		/// </summary>
		private Control baseControl;
		/// <summary>
		/// Root type of every property path in the mapping, resolved from the mapping's namespace,
		/// type and assembly attributes. Grids whose entry has an empty property show rows of this
		/// type.
		/// </summary>
		private Type sourceType; // тип привязанного объекта

		/// <summary>
		/// Used by both validation handlers, which return at once when it is null. Its Tag must
		/// hold a bool: they cast it and, when it is true, cancel validation so that focus stays on
		/// the offending control.
		/// </summary>
		private ErrorProvider provider;

		/// <summary>
		/// Loads dictionary entries for combos and grids, and looks up, checks and deletes
		/// collection items when grid rows are written back.
		/// </summary>
		private ISession session;
		/// <summary>
		/// One entry per mapping element whose control was found and whose property resolved, or
		/// whose property is empty. Entries are kept in document order, and every bulk method walks
		/// this list in that order.
		/// </summary>
		private IList<ReflectStruct> targets;

		/// <summary>
		/// Shared by all instances and loaded once by the static constructor. It stays null when
		/// the schema resource is absent, and mappings are then read without validation.
		/// </summary>
		private static System.Xml.Schema.XmlSchema schema = null;
		#endregion

		#region *Constructor*

		/// <summary>
		/// Runs once, before the first instance is created. A validation error in the schema itself
		/// reaches MappingValidationHandler, which throws, and the runtime then reports the failure
		/// as a TypeInitializationException.
		/// </summary>
		static ObjectReflector()
		{
			//Читаем XML-схему
			Assembly curAssembly = Assembly.GetExecutingAssembly();
            string xmlSchemaResName = typeof(ObjectReflector).Namespace + ".nh-reflector-mapping.xsd";
			Stream schemaStream = curAssembly.GetManifestResourceStream(xmlSchemaResName);
			if (schemaStream != null)
				schema = System.Xml.Schema.XmlSchema.Read(schemaStream, new ValidationEventHandler(MappingValidationHandler));
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="baseControl">Контрол, в котором хранится выбираемый объект</param>
		/// <param name="errorprovider">Компонент для связывания формы с данным классом</param>
		public ObjectReflector(Control baseControl, ErrorProvider errorprovider, ISession session)
		{
			this.baseControl = baseControl;
			this.provider = errorprovider;
			this.session = session;
            // The mapping resource name is the full name of the base control's type plus this
            // suffix, so a form type N.MyForm needs an embedded resource named N.MyForm.orc.xml.
            const string configExt = ".orc.xml";
			Type ctrType = baseControl.GetType();

			string ORCResourceName = ctrType.FullName + configExt;

			//Обнаруживаем вызывающую сборку
			Assembly ORCResourceAssembly = Assembly.GetCallingAssembly();
			// GetCallingAssembly is the assembly whose code called this constructor, so the
			// mapping must be embedded there rather than in this library. A missing resource
			// throws NoXmlExeption; this happens before the try, so unlike parse errors it reaches
			// the caller.
			Stream ORCstream = ORCResourceAssembly.GetManifestResourceStream(ORCResourceName);

			//Проверка на отсутствие ресурса
			if (ORCstream == null)
				throw new NoXmlExeption(ORCResourceName, ORCResourceAssembly.GetName().Name);

			// XmlReader.Create accepts null settings and then reads without schema validation.
			// With a schema, any validation event calls MappingValidationHandler, which throws;
			// the catch below logs that exception like any other parse error.
			XmlReaderSettings settings = null;
			if (schema != null)
			{
				settings = new XmlReaderSettings();
				settings.ValidationEventHandler += new ValidationEventHandler(MappingValidationHandler);
				settings.ValidationType = ValidationType.Schema;
				settings.Schemas.Add(schema);
			}
			XmlReader xr = XmlReader.Create(ORCstream, settings);
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(xr);
				// The first top-level node is skipped and its next sibling is taken as the mapping
				// root, which carries the assembly and namespace attributes.
				XmlNode root = doc.FirstChild.NextSibling;

				string assembly = Utils.GetAttributeValue(root, "assembly");
				string nameSpace = Utils.GetAttributeValue(root, "namespace");

				// The root's first child names the source type, and its children are the
				// per-control entries.
				root = root.FirstChild;

				string type = Utils.GetAttributeValue(root, "sourcetype");

				// With namespace N, type T and assembly A the name becomes "N.T,A". Because
				// throwOnError is true, an unknown type throws and the catch below ends
				// initialisation before targets is created, leaving it null.
				sourceType = Type.GetType(nameSpace + "." + type + "," + assembly, true);
				targets = new List<ReflectStruct>();
				foreach (XmlNode node in root.ChildNodes)
				{
					string contName = Utils.GetAttributeValue(node, "control");
					string targetValue = Utils.GetAttributeValue(node, "property");
					string targetTag = Utils.GetAttributeValue(node, "tag");
					string textExpressionType = Utils.GetAttributeValue(node, "expressiontype");

					System.Nullable<ExpressionType> ext =
						default(System.Nullable<ExpressionType>);
					// The expression type is parsed case-insensitively. An unknown name throws,
					// which abandons this entry and all later ones.
					if (textExpressionType != null && textExpressionType != String.Empty)
						ext = new System.Nullable<ExpressionType>(
							(ExpressionType)Enum.Parse(typeof(ExpressionType),
							textExpressionType, true));

					Control control = Utils.GetControlByName(baseControl, contName);
					// A control name that is not found only logs a warning, and the entry is
					// skipped.
					if (control == null)
					{
						Program.TCLog.Log(
							"Неправильно задано имя контрола: " + contName,
							LogLevel.Warning, true);
						continue;
					}

					ReflectStruct rStruct = ext.HasValue ?
						new ReflectStruct(this, control, targetValue, ext.Value) :
						new ReflectStruct(this, control, targetValue);

					rStruct.Tag = targetTag;

					// An empty property path always makes SetPropertyInfo return false, since the
					// path resolves to no final property name. Such entries are kept with a null
					// PropertyInfo; they represent a control bound to the source object as a
					// whole, as grids listing sourceType rows are.
					if (!rStruct.SetPropertyInfo(sourceType) && targetValue != String.Empty)
					{
						Program.TCLog.Log(
							"Неправильно задано свойство: " + targetValue,
							LogLevel.Warning, true);
						continue;
					}

					// Only the exact text "true" sets the flag. Read-only entries are later
					// skipped when writing back to the object, when attaching validation and when
					// attaching change tracking.
					string attr = Utils.GetAttributeValue(node, "readonly");
					if (attr == "true")
						rStruct.readOnly = true;

					targets.Add(rStruct);

					//Если задана карта свойств для таблицы, инициализировать ее
					XmlNode DataGridMapNode = node.FirstChild;
					// An entry's first child is read as a column map only when the control is a
					// DataGridViewH. For other controls, child nodes are ignored.
					if (DataGridMapNode != null && control is DataGridViewH)
					{
						Dictionary<string, string> map = new Dictionary<string, string>();
						// The optional ID attribute names the column that shows the item
						// identifier, and that column always gets the caption "ID".
						string textID = Utils.GetAttributeValue(DataGridMapNode, "ID");
						if (textID != null)
						{
							map.Add(textID, "ID");
						}
						// For a bound property of type IList<Item> the row type is Item, its first
						// generic argument. A non-generic property makes the index throw, which
						// aborts the remaining entries through the catch.
						Type dgvType = (targetValue == String.Empty) ?
							sourceType : rStruct.PropertyInfo.PropertyType.GetGenericArguments()[0];
						foreach (XmlNode propmap in DataGridMapNode)
						{
							string property = Utils.GetAttributeValue(propmap, "property");
							string caption = Utils.GetAttributeValue(propmap, "caption");
							// Without an explicit caption, the caption comes from the
							// DisplayNameAttribute of the property the column path ends in, or
							// else from that property's name.
							if (caption == null)
							{
								//Получить подпись заголовка из аннотации свойства
								string strprop = (string)property.Clone();
								// For a column path "Street.Name" this returns the type of Street
								// and cuts strprop down to "Name". A path that does not resolve
								// logs a warning and leaves the column out of the map.
								Type lowObjectType =
									ObjectReflector.GetLowLevelObjectType(dgvType, ref strprop);
								if (lowObjectType == null || strprop == String.Empty)
								{
									Program.TCLog.Log(
										"Неправильно задано свойство " + property + " таблицы: " + control.Name,
										LogLevel.Warning, true);
									continue;
								}
								PropertyInfo pInfo = GetPropertyByName(lowObjectType, strprop);
								if (pInfo == null)
								{
									Program.TCLog.Log(
										"Неправильно задано свойство " + property + " таблицы: " + control.Name,
										LogLevel.Warning, true);
									continue;
								}
                                DisplayNameAttribute[] attrs =
									pInfo.GetCustomAttributes(
									typeof(DisplayNameAttribute), true) as DisplayNameAttribute[];

								caption = attrs.Length > 0 ? attrs[0].DisplayName : pInfo.Name;
							}
							// Dictionary.Add throws on a duplicate key. A property repeated in the
							// map, or equal to the ID column name, therefore aborts the remaining
							// entries through the catch.
							map.Add(property, caption);
						}
						// A grid bound to the source object is initialised here with the map and
						// the session. Otherwise the map is only stored on the grid, and
						// ReflectObjectTypeToControl below initialises the grid with the element
						// type.
						if (targetValue == String.Empty)
						{
							((control as DataGridViewH)).InitTypeReflection(sourceType, map, session);
						}
						else (control as DataGridViewH).map = map;
					}

					// Combos and grids are filled while the mapping is read, so the form's lists
					// are populated as soon as construction ends. Entries without a PropertyInfo
					// return at once.
					rStruct.ReflectObjectTypeToControl();
				}
			}
			catch (Exception ex)
			{
				// No exception is rethrown. The caller gets a reflector holding whatever entries
				// were added before the failure, or a null target list if the failure came before
				// it was created.
				Program.TCLog.Log(
					string.Format("Ошибка при инициализации формы"),
					LogLevel.Error, true, ex);
			}
			finally
			{
				// Both the reader and the resource stream are closed whether or not the mapping
				// loaded.
				if (xr != null) xr.Close();
				ORCstream.Close();
			}
		}

		/// <summary>
		/// Applies extra grid column maps, from some other XML source, to grids already registered
		/// by the constructor, so it must be called after construction. A null list does nothing.
		/// Nodes not named "control" are ignored.
		/// </summary>
		public void AdditionalSettings(XmlNodeList list)
		{
			if (list == null) return;

			foreach (XmlNode node in list)
			{
				if (node.Name != "control") continue;
				// Each control node must carry a name attribute, because it is dereferenced
				// without a check.
				string contName = node.Attributes["name"].Value;
				ReflectStruct target = null;
				// The first target with a matching control name is used; a name with no target is
				// skipped without logging.
				foreach (ReflectStruct str in targets)
				{
					if (str.Control.Name == contName)
					{
						target = str;
						break;
					}
				}
				if (target == null)
				{
					continue;
				}
				//Если задана карта свойств для таблицы, инициализировать ее
				XmlNode map = node.FirstChild;
				// Only a first child named "map" on a DataGridViewH target is processed.
				if (map != null && map.Name == "map" && target.Control is DataGridViewH)
				{
					Dictionary<string, string> dict = new Dictionary<string, string>();
					string textID = Utils.GetAttributeValue(map, "ID");
					if (textID != null)
					{
						dict.Add(textID, "ID");
					}
					Type propType;
					// A target with no resolved property uses the source type as its row type.
					// Otherwise the element type of the collection property is used, e.g. Item for
					// IList<Item>.
					if (target.PropertyInfo == null) propType = sourceType;
					else propType = target.PropertyInfo.PropertyType.GetGenericArguments()[0];
					foreach (XmlNode propmap in map)
					{
						string property = Utils.GetAttributeValue(propmap, "property");
						string caption = Utils.GetAttributeValue(propmap, "caption");
						if (caption == null)
						{
							//Получить подпись заголовка из аннотации свойства
							string strprop = (string)property.Clone();
							Type lowObjectType =
								ObjectReflector.GetLowLevelObjectType(propType, ref strprop);
							if (lowObjectType == null || strprop == String.Empty)
							{
								Program.TCLog.Log(
									"Неправильно задано свойство " + property + " таблицы: " + target.Control.Name,
									LogLevel.Warning, true);
								continue;
							}
							PropertyInfo pInfo = GetPropertyByName(lowObjectType, strprop);
							if (pInfo == null)
							{
								Program.TCLog.Log(
									"Неправильно задано свойство " + property + " таблицы: " + target.Control.Name,
									LogLevel.Warning, true);
								continue;
							}
                            DisplayNameAttribute[] attrs =
								pInfo.GetCustomAttributes(
								typeof(DisplayNameAttribute), true) as DisplayNameAttribute[];

							caption = attrs.Length > 0 ? attrs[0].DisplayName : pInfo.Name;
						}
						// There is no catch here, so a duplicate key from Dictionary.Add reaches
						// the caller. Unlike the constructor, the grid is always initialised with
						// the map, even when it is bound to a collection property.
						dict.Add(property, caption);
					}
					((target.Control as DataGridViewH)).InitTypeReflection(propType, dict, session);
				}
			}
		}

		#endregion

		#region *Properties*

		/// <summary>
		/// Для заполнения свойства ErrorProvider
		/// </summary>
		public ErrorProvider ErrorProvider
		{
			// Replaces the provider used by both validation handlers. There is no getter.
			set { provider = value; }
		}

		/// <summary>
		/// Raised with the reflector as sender when Dirty is assigned, and with the changed control
		/// as sender through SetDirty. The event arguments are always null.
		/// </summary>
		public event EventHandler DirtyChange;

		private bool dirty = false;
		public bool Dirty
		{
			get{ return dirty; }
			set
			{
				// The event fires on every assignment, even when the value does not change, e.g.
				// resetting to false after a save.
				dirty = value;
				if (DirtyChange != null) DirtyChange(this, null);
			}
		}

		#endregion

		#region *Methods*

		/// <summary>
		/// Writes the field directly instead of using the Dirty setter, so that subscribers receive
		/// the changed control as sender.
		/// </summary>
		public void SetDirty(Control ctr)
		{
			dirty = true;
			if (DirtyChange != null) DirtyChange(ctr, null);
		}

		/// <summary>
		/// Заполнение комбобоксов, выпадающих списков и DataGridViewComboBoxColumn
		/// сведениями о типах
		/// </summary>
		public void ReflectObjectTypeToControls()
		{
			// Repeats the per-entry filling the constructor already did, e.g. to reload combos
			// after dictionary tables have changed.
			foreach (ReflectStruct reflectData in targets)
				reflectData.ReflectObjectTypeToControl();
		}

		/// <summary>
		/// Заполнение Control из источника данных
		/// </summary>
		/// <param name="datasource">Источник данных</param>
		public void ReflectObjectToControls(object datasource)
		{
			// Each entry walks its own path from datasource. Entries with an empty path leave
			// their control untouched.
			foreach (ReflectStruct reflectData in targets)
				reflectData.ReflectObjectToControl(datasource);
		}

		/// <summary>
		/// Заполнение Control из источника данных
		/// </summary>
		/// <param name="datasource">Источник данных</param>
		public void ReflectObjectToControls(object datasource, string tag)
		{
			// Only entries whose tag string equals the argument are filled; the others keep their
			// current contents.
			foreach (ReflectStruct reflectData in targets)
				if (reflectData.Tag == tag)
					reflectData.ReflectObjectToControl(datasource);
		}

		/// <summary>
		/// Заполнение источника данных из Control'а
		/// </summary>
		/// <param name="datasource">Источник данных(можно приводить к интерфейсу)</param>
		public void ReflectControlsToObject(object datasource)
		{
			// Entries that are read-only, disabled or unresolved are skipped. Grid entries change
			// the bound collection in place and may delete items through the session.
			foreach (ReflectStruct reflectData in targets)
				reflectData.ReflectControlToObject(datasource);
		}

		/// <summary>
		/// Добавить свойства в критерии
		/// </summary>
		/// <param name="crit">Критерии, к которым добавляются свойства</param>
		public void ReflectControlToCriterias(ICriteria crit)
		{
			// Every enabled, resolved entry may add restrictions and aliases to crit; an empty
			// control adds nothing.
			foreach (ReflectStruct reflectData in targets)
				reflectData.ReflectControlToCriteria(crit);
		}

		/// <summary>
		/// Установить проверку на ввод Control'ов
		/// </summary>
		public void SetValidations()
		{
			// Validation is attached only for properties that the NHibernate metadata marks as not
			// nullable, or for grid columns mapped to such properties.
			foreach (ReflectStruct reflectData in targets)
				reflectData.CreateControlValidations(Control_NullValidating, DataGridViewRow_NullValidating);
		}

		/// <summary>
		/// Установить проверку изменения схоже с SetValidation
		/// </summary>
		public void SetCheckChanges()
		{
			// Each call subscribes the handlers again, so calling it twice raises DirtyChange
			// twice for one edit.
			foreach (ReflectStruct reflectData in targets)
				reflectData.CreateControlChangeCheck(ValueChange, CellValueChange);
		}

		/// <summary>
		/// Задать значение контрола
		/// </summary>
		/// <param name="control">Контрол</param>
		/// <param name="value">Значение</param>
		/// <returns>Успех операции</returns>
		public bool SetControlValue(Control control, object value)
		{
			// The first entry whose control equals the argument gets the value. SetValue clears
			// the control before filling it. The method returns false when the control is not
			// mapped.
			foreach (ReflectStruct reflectData in targets)
				if (reflectData.Control.Equals(control))
				{
					reflectData.SetValue(value);
					return true;
				}
			return false;
		}
		#endregion

		#region *Private*
		/// <summary>
		/// Any validation event, whether from reading the schema or from validating a mapping
		/// against it, turns into a plain Exception.
		/// </summary>
		static void MappingValidationHandler(object o, ValidationEventArgs args)
		{
			throw new Exception(@".orc.xml validation error");
		}

		/// <summary>
		/// Both change handlers only forward to SetDirty, with the event sender taken as the
		/// control.
		/// </summary>
		private void ValueChange(object sender, EventArgs e)
		{
			SetDirty(sender as Control);
		}

		private void CellValueChange(object sender, DataGridViewCellEventArgs e)
		{
			SetDirty(sender as Control);
		}

		/// <summary>
		/// Builds one error text per row, with one line for each visible, editable column flagged
		/// as required. A cell counts as empty when it is null, DBNull, or a combo value of 0 (the
		/// empty dictionary entry). Two empty required columns A and B give two lines naming [A]
		/// and [B].
		/// </summary>
		private void DataGridViewRow_NullValidating(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
		{
			string Error = "";
			if (provider == null) return;

			DataGridView dgv = sender as DataGridView;
			// The placeholder row for new input is never checked.
			if (dgv.Rows[e.RowIndex].IsNewRow) return;

			foreach (DataGridViewColumn col in dgv.Columns)
			{
				// Required columns are those whose Tag was set to true by
				// CreateControlValidations. A null Tag converts to a null bool? and counts as not
				// required.
				if (col.Visible && !col.ReadOnly && (bool?)col.Tag == true)
				{
					// Values in combo cells are cast to int, so combo columns must hold DictID
					// integers.
					if ((dgv.Rows[e.RowIndex].Cells[col.Index].Value == null || dgv.Rows[e.RowIndex].Cells[col.Index].Value == System.DBNull.Value) ||
						((dgv.Columns[col.Index].CellType == typeof(DataGridViewComboBoxCell)) && ((int)dgv.Rows[e.RowIndex].Cells[col.Index].Value == 0)))
					{
						if (Error != "") Error += "\n";
						Error += "Необходимо задать значение полю [" + col.HeaderText + "]";
					}
				}
			}
			dgv.Rows[e.RowIndex].ErrorText = Error;
			if (Error != "")
			{
				provider.SetError(dgv, "Отмеченные строки содержат некорректные данные!");
				// provider.Tag must be a bool; when it is true, validation is cancelled and the
				// row keeps focus.
				if ((bool)provider.Tag) e.Cancel = true;
			}
			else
			{
				// A valid row clears the grid-level error only when no other row still carries
				// error text, so the grid marker disappears only after every row passes.
				provider.SetError(dgv, "");
				foreach (DataGridViewRow dgvro in dgv.Rows)
				{
					if (dgvro.ErrorText != String.Empty)
					{
						provider.SetError(dgv, "Отмеченные строки содержат некорректные данные!");
						if ((bool)provider.Tag) e.Cancel = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Checks whether the control holds a value, according to its type. Disabled controls never
		/// fail, and types without a case here, such as RadioButton or OrganizationControl, never
		/// fail either.
		/// </summary>
		private void Control_NullValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool Error = false;
			if (provider == null) return;

			if (((Control)sender).Enabled == false)
			{
				Error = false;
			}
			else
				switch (GetTypeOf((Control)sender))
				{
					case DataControlEnum.TextBox:
					case DataControlEnum.MaskedTextBox:
						// Read-only text boxes are not flagged even when they are empty.
						if (!((TextBoxBase)sender).ReadOnly)
							Error = (((Control)sender).Text == String.Empty);
						break;
					case DataControlEnum.NumericUpDown:
						if (!((NumericUpDown)sender).ReadOnly)
							Error = (((Control)sender).Text == String.Empty);
						break;
					case DataControlEnum.ComboBox:
						IDictEntry value = ((ComboBox)sender).SelectedItem as IDictEntry;
						// No selection, or a DictID of 0 or less, counts as empty. SetComboPos
						// selects 0 for a null value.
						Error = value == null || value.DictID <= 0;
						break;
					case DataControlEnum.DateTimePicker:
						// An unchecked picker stands for a null date, in line with how SetValue
						// and ClearControl represent null.
						Error = !((DateTimePicker)sender).Checked;
						break;
					case DataControlEnum.CheckBox:
						// Indeterminate is the state SetValue uses for a null value.
						Error = ((CheckBox)sender).CheckState == CheckState.Indeterminate;
						break;
					case DataControlEnum.DataGridView:
						// Each row is checked with the row handler, using a column index of 0. The
						// grid then fails if the provider holds any message for it.
						foreach (DataGridViewRow dgvr in ((DataGridView)sender).Rows)
						{
							DataGridViewCellCancelEventArgs ev = new DataGridViewCellCancelEventArgs(0, dgvr.Index);
							DataGridViewRow_NullValidating(sender, ev);
						}
						if (provider.GetError((DataGridView)sender) != String.Empty)
							Error = true;
						break;
					case DataControlEnum.Button:
						// Buttons keep their chosen object in Tag, so a null Tag means nothing was
						// chosen.
						Error = ((Button)sender).Tag == null;
						break;
					case DataControlEnum.AddressControl:
						// Address controls judge their own completeness.
						Error = ((IAddressControl)sender).ValidError();
						break;
					case DataControlEnum.AddressBaseControl:
						Error = ((IAddressBaseControl)sender).ValidError();
						break;
				}

			if (Error)
			{
				provider.SetError((Control)sender, "Необходимо задать значение!");
				// As for grid rows, a true bool in provider.Tag cancels validation and keeps focus
				// on the control.
				if ((bool)provider.Tag) e.Cancel = true;
			}
			else
			{
				provider.SetError((Control)sender, String.Empty);
			}
		}

		/// <summary>
		/// Добавить критерии к фильтру из контрола
		/// </summary>
		/// <param name="control">Контрол с данными для запроса</param>
		/// <param name="targetProperty">Имя класса и его свойства(разделенные точками)</param>
		/// <param name="objectType">Тип данных</param>
		/// <param name="criteria">Критерии, куда нужно добавить свойства</param>
		public static bool ReflectControlToCriteria(Control control, string targetProperty, Type objectType, ICriteria criteria)
		{
			// Builds a throwaway entry with no owner, which ReflectControlToCriteria does not
			// need. An unresolved path logs a warning and returns false. An empty path returns
			// true but adds nothing, since the entry has no PropertyInfo.
			ReflectStruct reflectData = new ReflectStruct(null, control, targetProperty);
			if (!reflectData.SetPropertyInfo(objectType) && targetProperty != String.Empty)
			{
				Program.TCLog.Log(
					"Неправильно задано свойство: " + targetProperty,
					LogLevel.Warning, true);
				return false;
			}
			reflectData.ReflectControlToCriteria(criteria);
			return true;
		}

		/// <summary>
		/// Перенос таблицы в Microsoft Excel
		/// </summary>
		/// <param name="dgv">Таблица, данные которой переносятся</param>
		/// <param name="sheet">Страница, на которую переносятся данные</param>
		/// <param name="rowIndent">Отступ строк от верхнего левого угла</param>
		/// <param name="colIndent">Отступ столбцов от верхнего левого угла</param>
		/// <param name="autofit">Автоматическая установка размера колонок</param>
		public static void ReflectDataGridViewToExcel(DataGridView dgv, IWorkSheet sheet,
			int rowIndent, int colIndent, bool autofit)
		{
			// Grid column 0 is never exported. With rowIndent 0 and colIndent 0 and four grid
			// columns, headers go to row 1, sheet columns 1 to 3, and data starts in row 2.
			rowIndent++;
			for (int i = 1; i < dgv.Columns.Count; i++)
			{
				// Every exported header cell must have a non-null Value.
				sheet.Cells[rowIndent, colIndent + i].Text = dgv.Columns[i].HeaderCell.Value.ToString();
			}
			sheet.Rows[rowIndent].Font.Bold = true;
			IRange curSpace = sheet.Range[
				sheet.Cells[rowIndent, colIndent + 1],
				sheet.Cells[rowIndent, colIndent + dgv.ColumnCount - 1]];
			CreateTableBorder(curSpace);
			// Data starts on the row below the headers.
			rowIndent++;

			for (int i = 0; i < dgv.Rows.Count; i++)
			{
				// A row is inserted at each data position, so existing sheet content below is
				// pushed down rather than overwritten. The font of each inserted row is then set
				// to plain.
				sheet.Rows[i + rowIndent].Insert();
				sheet.Rows[i + rowIndent].Font.Bold = false;
				sheet.Rows[i + rowIndent].Font.Italic = false;
				DataGridViewRow row = dgv.Rows[i];
				// index advances only for exported columns, so the cells stay contiguous from
				// colIndent+1 even though column 0 is skipped. Hidden columns are exported too.
				int index = colIndent + 1;
				foreach (DataGridViewColumn col in row.DataGridView.Columns)
				{
					if (col.Index != 0)
					{
						sheet.Cells[i + rowIndent, index].Text =
							row.Cells[col.Index].Value != null ? row.Cells[col.Index].Value.ToString() : string.Empty;
						index++;
					}
				}
			}
			int columns = dgv.ColumnCount;
			// The bordered data block runs from the first data row through RowCount rows, e.g.
			// rows 2 to 4 for three grid rows when data starts at row 2.
			IRange space = sheet.Range[
				sheet.Cells[rowIndent, colIndent + 1],
				sheet.Cells[dgv.RowCount + rowIndent - 1, colIndent + columns - 1]];
			CreateTableBorder(space);
			// Only the exported columns are auto-fitted, sheet columns colIndent+1 to
			// colIndent+Count-1.
			if (autofit)
			{
				for (int i = 1; i < dgv.Columns.Count; i++)
				{
					sheet.Columns[i + colIndent].AutoFit();
				}
			}
		}

		/// <summary>
		/// Same layout as the grid overload, but from explicit header strings and rows. heads[0]
		/// and each row's cell 0 are skipped.
		/// </summary>
		public static void ReflectDataGridViewToExcel(string[] heads, DataGridViewRow[] rows, IWorkSheet sheet,
			int rowIndent, int colIndent, bool autofit)
		{
			rowIndent++;
			for (int i = 1; i < heads.Length; i++)
			{
				sheet.Cells[rowIndent, colIndent + i].Text = heads[i];
			}
			sheet.Rows[rowIndent].Font.Bold = true;
			IRange curSpace = sheet.Range[
				sheet.Cells[rowIndent, colIndent + 1],
				sheet.Cells[rowIndent, colIndent + heads.Length - 1]];
			CreateTableBorder(curSpace);
			rowIndent++;

			for (int i = 0; i < rows.Length; i++)
			{
				sheet.Rows[i + rowIndent].Insert();
				sheet.Rows[i + rowIndent].Font.Bold = false;
				sheet.Rows[i + rowIndent].Font.Italic = false;
				DataGridViewRow row = rows[i];
				for (int j = 1; j < row.Cells.Count; j++)
				{
					object obj = row.Cells[j].Value;
					string value = string.Empty;
					if (obj != null)
					{
						// Every value gets a leading apostrophe so the sheet keeps it as text.
						// Dates are reduced to the current culture's short date format.
						value = "'" + ((obj is DateTime || obj is DateTime?) ?
							((DateTime)obj).ToShortDateString() : obj.ToString());
					}
					sheet.Cells[i + rowIndent, colIndent + j].Text = value;
				}
			}

			// The header and border widths come from heads, while each row writes all of its own
			// cells. Rows with more cells than heads extend past the bordered block.
			int columns = heads.Length;
			IRange space = sheet.Range[
				sheet.Cells[rowIndent, colIndent + 1],
				sheet.Cells[rows.Length + rowIndent - 1, colIndent + columns - 1]];
			CreateTableBorder(space);

			if (autofit)
				for (int i = 1; i < heads.Length; i++)
					sheet.Columns[i + colIndent].AutoFit();
		}

		/// <summary>
		/// Отрисовка матрицы
		/// </summary>
		/// <param name="space">Набор ячеек, в котром отрисовывается матрица</param>
		public static void CreateTableBorder(IRange space)
		{
			// Outer edges get thin lines in the automatic colour. Inside lines get medium
			// horizontals and hairline verticals, with their colour left unchanged.
			space.Borders[XBordersEnum.xlEdgeTop].ColorIndex = XColorIndex.xlColorIndexAutomatic;
			space.Borders[XBordersEnum.xlEdgeTop].Weight = XBorderWeight.xlThin;
			space.Borders[XBordersEnum.xlEdgeBottom].ColorIndex = XColorIndex.xlColorIndexAutomatic;
			space.Borders[XBordersEnum.xlEdgeBottom].Weight = XBorderWeight.xlThin;
			space.Borders[XBordersEnum.xlEdgeRight].ColorIndex = XColorIndex.xlColorIndexAutomatic;
			space.Borders[XBordersEnum.xlEdgeRight].Weight = XBorderWeight.xlThin;
			space.Borders[XBordersEnum.xlEdgeLeft].ColorIndex = XColorIndex.xlColorIndexAutomatic;
			space.Borders[XBordersEnum.xlEdgeLeft].Weight = XBorderWeight.xlThin;
			space.Borders[XBordersEnum.xlInsideHorizontal].Weight = XBorderWeight.xlMedium;
			space.Borders[XBordersEnum.xlInsideVertical].Weight = XBorderWeight.xlHairline;
		}

		/// <summary>
		/// Очистка значения свойства Control
		/// </summary>
		/// <param name="ctr">Control</param>
		public static void ClearControl(Control ctr)
		{
			// Classifies the control and then clears it.
			ClearControl(ctr, GetTypeOf(ctr));
		}

		public static void ClearControl(Control ctr, DataControlEnum controlType)
		{
			// Containers are cleared by recursing into their children instead of clearing their
			// own value. A GroupBox holding two TextBoxes ends with both empty. NumericUpDown,
			// grids, address controls and the choose and employee controls are cleared as units
			// even though they contain child controls.
			if (DeepCheck(ctr, controlType))
			{
				foreach (Control cctr in ctr.Controls)
					ClearControl(cctr, GetTypeOf(cctr));
				return;
			}

			switch (controlType)
			{
				case DataControlEnum.ComboBox:
					// Selects the entry with DictID 0 and then blanks the text, which also empties
					// an editable combo.
					ObjectReflector.SetComboPos(ctr as ComboBox, null);
					(ctr as ComboBox).Text = string.Empty;
					break;
				case DataControlEnum.TextBox:
					(ctr as TextBox).Text = string.Empty;
					break;
				case DataControlEnum.MaskedTextBox:
					(ctr as MaskedTextBox).Text = string.Empty;
					break;
				case DataControlEnum.DateTimePicker:
					(ctr as DateTimePicker).Checked = false;
					break;
				case DataControlEnum.NumericUpDown:
					(ctr as NumericUpDown).Text = string.Empty;
					break;
				// A three-state box returns to Indeterminate, the null state; a two-state box
				// becomes Unchecked.
				case DataControlEnum.CheckBox:
					(ctr as CheckBox).CheckState = (ctr as CheckBox).ThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
					break;
				case DataControlEnum.RadioButton:
					(ctr as RadioButton).Checked = false;
					break;
				case DataControlEnum.Button:
					(ctr as Button).Tag = null;
					break;
				case DataControlEnum.DataGridView:
					(ctr as DataGridView).Rows.Clear();
					break;
				case DataControlEnum.AddressControl:
					(ctr as IAddressControl).Address = null;
					break;
				case DataControlEnum.AddressBaseControl:
					(ctr as IAddressBaseControl).AddressBase = null;
					break;
				case DataControlEnum.AddressExtraControl:
					(ctr as IAddressExtraControl).AddressExtra = null;
					break;
				case DataControlEnum.EmployeeControl:
				case DataControlEnum.BaseChooseObjectControl:
					// Both choose-object kinds are cleared by setting their KeepObject property to
					// null by name through DynamicLink.
					DynamicLink.InvokeSetProperty(ctr, "KeepObject", null);
					break;
			}
		}

		/// <summary>
		/// Follows every segment of the path except the last on the object, and leaves str holding
		/// the last segment. For obj of type Order and "Customer.Address_City" it returns
		/// order.Customer.Address, with str "City". A single-segment path returns obj itself. A
		/// null link or an unknown property yields null.
		/// </summary>
		public static object GetLowLevelObject(object obj, ref string str)
		{
			string[] strArray = str.Split(new char[] { '_', '.' });
			// GetUpperBound(0) is the last index, so the final segment is never followed; it names
			// the property that the caller reads.
			for (int i = 0; i < strArray.GetUpperBound(0); i++)
			{
				//если значение обернутого типа, то используем обертку а не целый класс
				System.Type tmpType = null;
				// A segment containing '[' has the bracketed suffix cut off, and the part before
				// it is used as the property name.
				if (strArray[i].IndexOf('[') >= 0)
				{
					tmpType = System.Type.GetType(
						"Lanrinix.InfoPower.TechnologicalConnection." +
						strArray[i].Substring(strArray[i].IndexOf('[') + 4));
					strArray[i] = strArray[i].Substring(0, strArray[i].IndexOf('['));
				}
				if (obj != null)
				{
					PropertyInfo pi = GetPropertyByName(obj.GetType(), strArray[i]);
					obj = pi != null ? pi.GetValue(obj, null) : null;
				}
				else
				{
					break;
				}
			}
			str = strArray[strArray.GetUpperBound(0)];

			return obj;
		}

		/// <summary>
		/// Looks up the part before the first dot. If that lookup is ambiguous, for example when a
		/// derived class redeclares the property with new, it retries with the full name limited to
		/// public instance properties declared on the type itself.
		/// </summary>
		public static PropertyInfo GetPropertyByName(Type type, string name)
		{
			try
			{
				return type.GetProperty(name.Split('.')[0]);
			}
			catch (AmbiguousMatchException)
			{
				return type.GetProperty(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
			}
		}

		/// <summary>
		/// Type counterpart of GetLowLevelObject. It returns the type declaring the last segment
		/// and leaves str holding that segment. An empty path returns objType unchanged with str
		/// "", which SetPropertyInfo treats as unresolved. An unknown segment yields null.
		/// </summary>
		public static Type GetLowLevelObjectType(Type objType, ref string str)
		{
			string[] strArray = str.Split(new char[] { '_', '.' });
			for (int i = 0; i < strArray.GetUpperBound(0); i++)
			{
				//если значение обернутого типа, то используем обертку а не целый класс
				Type tmpType = null;
				// For a bracketed segment, the property before '[' is resolved, and text from the
				// suffix is looked up as a type in that property's namespace and assembly. When no
				// such type exists, the property's own type is used.
				if (strArray[i].IndexOf('[') >= 0)
				{
					string subKey = strArray[i].Substring(0, strArray[i].IndexOf('['));
					string type = strArray[i].Substring(strArray[i].IndexOf('[') + 4);
					PropertyInfo ptmp = GetPropertyByName(objType, subKey);
					tmpType = Type.GetType(ptmp.PropertyType.Namespace + "." + type + "," +
						ptmp.PropertyType.Assembly.FullName);
					objType = tmpType == null ? ptmp.PropertyType : tmpType;
				}
				else if (objType != null)
				{
					PropertyInfo ptmp = GetPropertyByName(objType, strArray[i]);
					objType = ptmp != null ? ptmp.PropertyType : null;
				}
				else
				{
					break;
				}
			}
			str = strArray[strArray.GetUpperBound(0)];

			return objType;
		}

		private static bool DeepCheck(Control ctr, DataControlEnum type)
		{
			switch (type)
			{
				case DataControlEnum.BaseChooseObjectControl:
				case DataControlEnum.EmployeeControl:
					return false;
				default:
					// Any control with child controls counts as a container, except the types
					// listed, which ClearControl handles as single values.
					if (!(ctr is NumericUpDown) && !(ctr is DataGridView) && !(ctr is IAddressControl) && !(ctr is IAddressBaseControl) &&
						ctr.Controls.Count > 0) return true;
					break;
			}
			return false;
		}

		/// <summary>
		/// Uses the Tag text when one is set. Grids and buttons always use their Name, because
		/// their Tag holds data.
		/// </summary>
		private static string GetPropertyNameFromControl(Control ctr)
		{
			if (!(ctr is DataGridView || ctr is Button) && ctr.Tag != null && ctr.Tag.ToString() != String.Empty)

				return ctr.Tag.ToString();

			else
				return ctr.Name;
		}

		/// <summary>
		/// Checks run in order and the first match wins, so a control that is both a TextBox and an
		/// IAddressControl reports TextBox.
		/// </summary>
		private static DataControlEnum GetTypeOf(Control ctr)
		{
			if (ctr is ComboBox) return DataControlEnum.ComboBox;
			if (ctr is TextBox) return DataControlEnum.TextBox;
			if (ctr is MaskedTextBox) return DataControlEnum.MaskedTextBox;
			if (ctr is RadioButton) return DataControlEnum.RadioButton;
			if (ctr is CheckBox) return DataControlEnum.CheckBox;
			if (ctr is DateTimePicker) return DataControlEnum.DateTimePicker;
			if (ctr is DateRangeControl) return DataControlEnum.DateRangeControl;
			if (ctr is NumericUpDown) return DataControlEnum.NumericUpDown;
			if (ctr is Button) return DataControlEnum.Button;
			if (ctr is DataGridView) return DataControlEnum.DataGridView;
			if (ctr is OrganizationControl) return DataControlEnum.OrganizationControl;
			// EmployerControl instances are classified as EmployeeControl.
			if (ctr is EmployerControl) return DataControlEnum.EmployeeControl;
			if (ctr is IAddressControl) return DataControlEnum.AddressControl;
			if (ctr is IAddressBaseControl) return DataControlEnum.AddressBaseControl;
			if (ctr is IAddressExtraControl) return DataControlEnum.AddressExtraControl;
			// Matches only when the control's immediate base type has the same name as the generic
			// BaseChooseObjectControl definition. A class two levels below it falls through to the
			// later checks.
			if (ctr.GetType().BaseType.Name == typeof(BaseChooseObjectControl<>).Name)
				return DataControlEnum.BaseChooseObjectControl;
			if (ctr is IExecutorControl) return DataControlEnum.ExecutorControl;
			if (ctr is AttachControl) return DataControlEnum.AttachControl;
			if (ctr is AttachControl2) return DataControlEnum.AttachControl2;
			if (ctr is Lanrinix.Controls.CheckGroup) return DataControlEnum.CheckGroup;
			return DataControlEnum.Etcetera;
		}

		/// <summary>
		/// Asks the NHibernate class metadata whether the named property may be null. The result
		/// defaults to true, so a failed metadata lookup or a name not among the mapped properties
		/// produces no validation.
		/// </summary>
		private static bool GetPropertyNullability(Type type, string propName)
		{
			IList<string> names;

			try
			{
				names = Program.InfoPowerRepository.SessionFactory.GetClassMetadata(type).PropertyNames;
			}
			catch
			{
				// Any exception, including a type with no metadata, counts as nullable.
				return true;
			}

			IList<bool> nullable =
				Program.InfoPowerRepository.SessionFactory.GetClassMetadata(type).PropertyNullability;

			bool returnValue = true;
			for (int i = 0; i < names.Count; i++)
			{
				if (names[i] == propName)
				{
					returnValue = nullable[i];
					break;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Loads every row of dictType through the session, adds the empty entry at index 0 and
		/// sorts when the result is a List. Without a repository the combo holds only the empty
		/// entry. The combo receives an array copy.
		/// </summary>
		public static void FillCombo(ComboBox comboBox, Type dictType, ISession session)
		{
			IList<IDictEntry> dataSource;

			if (Program.InfoPowerRepository != null)
			{
                ICriteria criteria = session.CreateCriteria(dictType);
				dataSource = criteria.List<IDictEntry>();
			}
			else
			{
				dataSource = new List<IDictEntry>();
			}
			//добавить пустое значение
			dataSource.Insert(0, new EmptyDictValue());
			if (dataSource is List<IDictEntry>)
				(dataSource as List<IDictEntry>).Sort();
			comboBox.DataSource = new List<IDictEntry>(dataSource).ToArray();
			comboBox.DisplayMember = "DictDescr";
			comboBox.ValueMember = "DictID";
			// The handler is removed before it is added, so repeated fills leave exactly one
			// DropDown subscription.
			comboBox.DropDown -= Utils.ComboBox_DropDown;
			comboBox.DropDown += Utils.ComboBox_DropDown;
		}

		/// <summary>
		/// Binds the caller's list itself. The empty entry is inserted into that list, so filling
		/// twice from the same list adds two empty entries.
		/// </summary>
		public static void FillCombo(ComboBox comboBox, IList<IDictEntry> dataSource)
		{
			//добавить пустое значение
			dataSource.Insert(0, new EmptyDictValue());
			if (dataSource is List<IDictEntry>)
				(dataSource as List<IDictEntry>).Sort();
			comboBox.DataSource = dataSource;
			comboBox.DisplayMember = "DictDescr";
			comboBox.ValueMember = "DictID";
			comboBox.DropDown -= Utils.ComboBox_DropDown;
			comboBox.DropDown += Utils.ComboBox_DropDown;
		}

		/// <summary>
		/// Always queries through the session. The drop-down is widened to the widest DictDescr
		/// measured in the grid font and is never narrowed: a width of 100 with a widest text of
		/// 140 becomes 140.
		/// </summary>
		public static void FillCombo(DataGridView dgv, DataGridViewComboBoxColumn col, Type dictType, ISession session)
		{
			IList<IDictEntry> dataSource = session.CreateCriteria(dictType).List<IDictEntry>();

			//добавить пустое значение
			dataSource.Insert(0, new EmptyDictValue());
			if (dataSource is List<IDictEntry>)
				(dataSource as List<IDictEntry>).Sort();
			col.DataSource = new List<IDictEntry>(dataSource).ToArray();
			col.DisplayMember = "DictDescr";
			col.ValueMember = "DictID";
			col.ValueType = dictType;
			int newWidth = col.DropDownWidth;
			using (Graphics gfx = dgv.CreateGraphics())
			{
				for (int i = 0; i < dataSource.Count; i++)
				{
					newWidth = Math.Max((int)gfx.MeasureString(dataSource[i].DictDescr, dgv.Font).Width, newWidth);
				}
			}
			col.DropDownWidth = newWidth;
		}

		/// <summary>
		/// Same as the column overload, but for a single cell with a caller-supplied list, which
		/// receives the inserted empty entry.
		/// </summary>
		public static void FillCombo(DataGridView dgv, DataGridViewComboBoxCell cell, Type dictType, IList<IDictEntry> dataSource)
		{//добавить пустое значение
			dataSource.Insert(0, new EmptyDictValue());
			if (dataSource is List<IDictEntry>)
				(dataSource as List<IDictEntry>).Sort();
			// The cell value is reset before its item list is replaced.
			cell.Value = null;
			cell.DataSource = new List<IDictEntry>(dataSource).ToArray();
			cell.DisplayMember = "DictDescr";
			cell.ValueMember = "DictID";
			cell.ValueType = dictType;

			int newWidth = cell.DropDownWidth;
			using (Graphics gfx = dgv.CreateGraphics())
			{
				for (int i = 0; i < dataSource.Count; i++)
				{
					newWidth = Math.Max((int)gfx.MeasureString(dataSource[i].DictDescr, dgv.Font).Width, newWidth);
				}
			}
			cell.DropDownWidth = newWidth;
		}

		public static void FillListControl(ListControl listControl, IList<IDictEntry> datasource, string emptyname)
		{
			// A given emptyname becomes the caption of the empty entry; otherwise the default
			// empty entry is used.
			IDictEntry dctEnt = emptyname != null ? new EmptyDictValue(emptyname) : new EmptyDictValue();

			datasource.Insert(0, dctEnt);
			if (datasource is List<IDictEntry>)
				(datasource as List<IDictEntry>).Sort();
			listControl.DataSource = datasource;
			listControl.DisplayMember = "DictDescr";
			listControl.ValueMember = "DictID";
		}

		public static void FillListControl(ListControl listControl, IList<IDictEntry> datasource)
		{
			FillListControl(listControl, datasource, null);
		}

		public static void SetComboPos(ListControl listControl, IDictEntry value)
		{
			// Selects by DictID; null selects 0, the empty entry.
			listControl.SelectedValue = value != null ? value.DictID : 0;
		}

		public static object GetComboPos(ListControl listControl, Type resType)
		{
			IDictEntry value;
			// Any ListControl that is not a ComboBox is cast to ListBox.
			if (listControl is ComboBox)
			{
				ComboBox comboBox = (ComboBox)listControl;
				value = comboBox.SelectedItem as IDictEntry;
			}
			else
			{
				ListBox listBox = (ListBox)listControl;
				value = listBox.SelectedItem as IDictEntry;
			}
			// Returns null both for no selection and for the empty entry with DictID 0.
			return value != null && value.DictID != 0 ? value : null;
		}

		public static T GetComboPos<T>(ListControl listControl) where T : class, IDictEntry
		{
			IDictEntry value;
			if (listControl is ComboBox)
			{
				ComboBox comboBox = (ComboBox)listControl;
				value = comboBox.SelectedItem as IDictEntry;
			}
			else
			{
				ListBox listBox = (ListBox)listControl;
				value = listBox.SelectedItem as IDictEntry;
			}

			// The cast to T throws when the selected entry is of a different type.
			return value != null && value.DictID != 0 ? (T)value : null;
		}
		#endregion

		#region + ReflectStruct +

		/// <summary>
		/// One mapping entry: a control, a property path into the source object and optional
		/// modifiers. It performs every per-control transfer in both directions, to criteria, to
		/// validation and to change tracking.
		/// </summary>
		private class ReflectStruct
		{
			private Control ctr;
			/// <summary>
			/// Type declaring the last path segment, set by SetPropertyInfo and used to look up
			/// nullability.
			/// </summary>
			private Type objtype;
			/// <summary>
			/// Path relative to the source object, with segments separated by '.' or '_'.
			/// </summary>
			private string targetProperty = String.Empty;
			/// <summary>
			/// Null for entries built by the static ReflectControlToCriteria. Any member that reads
			/// owner.session, or calls back into the owner, needs a real owner.
			/// </summary>
			private ObjectReflector owner;
			public bool readOnly = false;
			/// <summary>
			/// Optional modifier: Not inverts boolean controls and negates criteria; Ge and Le
			/// choose range comparisons.
			/// </summary>
			private ExpressionType? ext = null;

			private PropertyInfo propertyInfo = null;
			public PropertyInfo PropertyInfo
			{
				get { return propertyInfo; }
			}

			private string tag = null;
			public string Tag
			{
				get { return tag; }
				set { tag = value; }
			}

			public ReflectStruct(ObjectReflector owner, Control control, string targetProperty)
			{
				this.targetProperty = targetProperty;
				this.ctr = control;
				this.owner = owner;
			}

			public ReflectStruct(ObjectReflector owner, Control control, string targetProperty, ExpressionType expressionType)
				: this(owner, control, targetProperty)
			{
				this.ext = expressionType;
			}

			public Control Control
			{
				get { return ctr; }
			}

			/// <summary>
			/// For Order and "Customer.Name" this sets objtype to the Customer type and
			/// propertyInfo to its Name property. It returns false for an empty path or any
			/// unresolved segment.
			/// </summary>
			public bool SetPropertyInfo(Type dataSourceType)
			{
				string strprop = (string)targetProperty.Clone();
				objtype = ObjectReflector.GetLowLevelObjectType(dataSourceType, ref strprop);
				if (objtype == null || strprop == String.Empty) return false;
				propertyInfo = ObjectReflector.GetPropertyByName(objtype, strprop);
				return propertyInfo != null;
			}


			/// <summary>
			/// Заполнение Control типами свойств объекта
			/// </summary>
			public void ReflectObjectTypeToControl()
			{
				// Only entries with a resolved property fill their control.
				if (propertyInfo == null) return;
				switch (DataControlType)
				{
					case DataControlEnum.ComboBox:
						// The property's type is treated as a dictionary entity and all of its
						// rows become combo items.
						ObjectReflector.FillCombo(ctr as ComboBox, propertyInfo.PropertyType, owner.session);
						break;
					case DataControlEnum.TextBox: break;
					case DataControlEnum.CheckBox:
						// A Nullable property makes the box three-state, so a null value can be
						// shown as Indeterminate and written back.
						if (propertyInfo.PropertyType.Name == "Nullable`1") (ctr as CheckBox).ThreeState = true;
						break;
					case DataControlEnum.DataGridView:
						Type dataGridViewType;
						// Only a generic collection property initialises the grid, with its first
						// type argument as the row type.
						if (propertyInfo.PropertyType.GetGenericArguments().GetLength(0) > 0)
						{
							dataGridViewType = propertyInfo.PropertyType.GetGenericArguments()[0];
						}
						else
						{
							break;
						}
						(ctr as DataGridViewH).InitTypeReflection(dataGridViewType, owner.session);
						break;
					case DataControlEnum.MaskedTextBox: break;
					case DataControlEnum.RadioButton: break;
				}
			}

			/// <summary>
			/// Заполнение Control конктретными свойствами объекта
			/// </summary>
			/// <param name="dataSource">Объект-источник</param>
			public void ReflectObjectToControl(object dataSource)
			{
				// Entries with an empty path are never filled from the object.
				if (targetProperty == String.Empty) return;
				string str = targetProperty;
				object obj = GetLowLevelObject(dataSource, ref str);
				// When the path breaks, or the reached object is not an instance of the property's
				// declaring type, the control is cleared instead.
				if (obj == null || !propertyInfo.DeclaringType.IsInstanceOfType(obj))
				{
					SetValue(null);
				}
				else
				{
					object propObject = propertyInfo.GetValue(obj, null);
					SetValue(propObject);
				}
			}

			public void SetValue(object val)
			{
				// Clearing first means each case only has to set what is present; a null value
				// leaves the control in its empty state.
				ObjectReflector.ClearControl(ctr, DataControlType); //Приведение контрола в пустое состояние
				try
				{
					switch (DataControlType)
					{
						case DataControlEnum.ComboBox:
							ObjectReflector.SetComboPos(ctr as ComboBox, val as IDictEntry);
							break;
						case DataControlEnum.TextBox:
						case DataControlEnum.MaskedTextBox:
							ctr.Text = val != null ? val.ToString() : string.Empty;
							break;
						case DataControlEnum.RadioButton:
							// The value is XORed with the Not modifier: true with Not unchecks the
							// button, and false with Not checks it. Null counts as false.
							if (val == null) val = false;
							(ctr as RadioButton).Checked = ((bool)val) ^
								(ext.GetValueOrDefault() == ExpressionType.Not &&
								ext.HasValue);
							break;
						case DataControlEnum.CheckBox:
							(ctr as CheckBox).CheckState = (val != null) ?
								(((bool)val) ^ (ext.GetValueOrDefault() == ExpressionType.Not &&
								ext.HasValue) ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
							break;
						case DataControlEnum.CheckGroup:
							CheckGroup checkGroup = (ctr as CheckGroup);
							if (val == null)
								checkGroup.CheckState = checkGroup.ThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
							else
								checkGroup.CheckState = (((bool)val) ^ (ext.GetValueOrDefault() == ExpressionType.Not &&
								ext.HasValue) ? CheckState.Checked : CheckState.Unchecked);
							break;
						case DataControlEnum.DateTimePicker:
							// A date earlier than the picker's MinDate, such as DateTime.MinValue,
							// is shown as no date.
							if (val != null && (DateTime)val < (ctr as DateTimePicker).MinDate)
								val = null;
							if (val == null)
								(ctr as DateTimePicker).Checked = false;
							else
							{
								(ctr as DateTimePicker).Checked = true;
								(ctr as DateTimePicker).Value = (DateTime)val;
							}
							break;
						case DataControlEnum.NumericUpDown:
							(ctr as NumericUpDown).Text = (val == null) ? string.Empty : val.ToString();
							break;
						case DataControlEnum.Button:
							(ctr as Button).Tag = val;
							break;
						case DataControlEnum.OrganizationControl:
							(ctr as OrganizationControl).KeepObject = (Organization)val;
							break;
						case DataControlEnum.EmployeeControl:
							(ctr as EmployerControl).KeepObject = (Employee)val;
							break;
						case DataControlEnum.BaseChooseObjectControl:
							DynamicLink.InvokeSetProperty(ctr, "KeepObject", val);
							break;
						case DataControlEnum.AddressControl:
							(ctr as IAddressControl).Address = (Address)val;
							break;
						case DataControlEnum.AddressBaseControl:
							(ctr as IAddressBaseControl).AddressBase = (AddressBase)val;
							break;
						case DataControlEnum.AddressExtraControl:
							(ctr as IAddressExtraControl).AddressExtra = (AddressExtra)val;
							break;
						case DataControlEnum.ExecutorControl:
							(ctr as IExecutorControl).Employee = (Employee)val;
							break;
						case DataControlEnum.AttachControl:
							(ctr as AttachControl).Attach = (byte[])val;
							break;
						case DataControlEnum.AttachControl2:
							(ctr as AttachControl2).StoreDocument = (StoreDocument)val;
							break;
						case DataControlEnum.DataGridView:
							DataGridViewH dgv = (DataGridViewH)ctr;
							// Values that are not an IList reach the grid as null.
							dgv.ReflectListToDataGridView(val as System.Collections.IList);
							break;
					}
				}
				catch (Exception ex)
				{
					// A value whose type does not fit the control makes a cast fail; the failure
					// is logged, not thrown.
					Program.TCLog.Log("Ошибка при выставлении свойства " + PropertyInfo.Name, LogLevel.Error, true, ex);
				}
			}

			/// <summary>
			/// Заполнение конкретных свойств объекта из Control
			/// </summary>
			/// <param name="datasource">Объект-источник</param>
			public void ReflectControlToObject(object datasource)
			{
				// Nothing is written for unresolved, read-only or disabled entries, for a broken
				// path, or for a property without a setter.
				if (propertyInfo == null || readOnly)
					return;
				if (!ctr.Enabled)
					return;
				string str = targetProperty;
				object obj = GetLowLevelObject(datasource, ref str);
				if (obj == null)
					return;
				if (!propertyInfo.CanWrite)
					return;
				object valueObj = null;
				bool valueSet = true;

				switch (DataControlType)
				{
					case DataControlEnum.ComboBox:
						valueObj = ObjectReflector.GetComboPos(
							ctr as ComboBox, propertyInfo.PropertyType);
						break;
					case DataControlEnum.TextBox:
					case DataControlEnum.MaskedTextBox:
						// Text is written as a string, so the property must accept a string. Empty
						// text writes null.
						valueObj = ctr.Text != string.Empty ? ctr.Text : null;
						break;
					case DataControlEnum.CheckBox:
						switch ((ctr as CheckBox).CheckState)
						{
							case CheckState.Indeterminate:
								valueObj = null;
								break;
							case CheckState.Checked:
								// Checked writes true and Unchecked writes false, both inverted by
								// Not. Indeterminate writes null.
								valueObj = (ext.GetValueOrDefault() == ExpressionType.Not &&
									ext.HasValue) ? false : true;
								break;
							case CheckState.Unchecked:
								valueObj = (ext.GetValueOrDefault() == ExpressionType.Not &&
									ext.HasValue) ? true : false;
								break;
						}
						break;
					case DataControlEnum.CheckGroup:
						switch ((ctr as CheckGroup).CheckState)
						{
							case CheckState.Indeterminate:
								valueObj = null;
								break;
							case CheckState.Checked:
								valueObj = (ext.GetValueOrDefault() == ExpressionType.Not &&
									ext.HasValue) ? false : true;
								break;
							case CheckState.Unchecked:
								valueObj = (ext.GetValueOrDefault() == ExpressionType.Not &&
									ext.HasValue) ? true : false;
								break;
						}
						break;
					case DataControlEnum.RadioButton:
						// A radio button with Not is read here but never written; see the final
						// condition.
						valueObj = (ctr as RadioButton).Checked;
						break;
					case DataControlEnum.DateTimePicker:
						if ((ctr as DateTimePicker).Checked)
							valueObj = (ctr as DateTimePicker).Value;
						else
							valueObj = null;
						break;
					case DataControlEnum.NumericUpDown:
						if ((ctr as NumericUpDown).Text == string.Empty)
							valueObj = null;
						else
						{
							// The decimal Value is converted to match an int or double property.
							// Any other property type gets the decimal.
							if (propertyInfo.PropertyType == typeof(Int32) || propertyInfo.PropertyType == typeof(Int32?))
								valueObj = (int)(ctr as NumericUpDown).Value;
							else if (propertyInfo.PropertyType == typeof(Double) || propertyInfo.PropertyType == typeof(Double?))
								valueObj = (double)(ctr as NumericUpDown).Value;
							else if (propertyInfo.PropertyType == typeof(Decimal) || propertyInfo.PropertyType == typeof(Decimal?))
								valueObj = (ctr as NumericUpDown).Value;
							else valueObj = (ctr as NumericUpDown).Value;
						}
						break;
					case DataControlEnum.Button:
						valueObj = (ctr as Button).Tag;
						break;
					case DataControlEnum.OrganizationControl:
						valueObj = (ctr as OrganizationControl).KeepObject;
						break;
					case DataControlEnum.EmployeeControl:
						valueObj = (ctr as EmployerControl).KeepObject;
						break;
					case DataControlEnum.BaseChooseObjectControl:
						valueObj = DynamicLink.InvokeGetProperty(ctr, "KeepObject");
						break;
					case DataControlEnum.AddressControl:
						valueObj = (ctr as IAddressControl).Address;
						break;
					case DataControlEnum.AddressBaseControl:
						valueObj = (ctr as IAddressBaseControl).AddressBase;
						break;
					case DataControlEnum.AddressExtraControl:
						valueObj = (ctr as IAddressExtraControl).AddressExtra;
						break;
					case DataControlEnum.ExecutorControl:
						valueObj = (ctr as IExecutorControl).Employee;
						break;
					case DataControlEnum.AttachControl:
						valueObj = (ctr as AttachControl).Attach;
						break;
					case DataControlEnum.AttachControl2:
						valueObj = (ctr as AttachControl2).StoreDocument;
						break;
					case DataControlEnum.DataGridView:
						DataGridView dgv = ctr as DataGridView;
						// Grids are synchronised into the collection the object already holds,
						// instead of assigning a new list.
						valueObj = propertyInfo.GetValue(obj, null);
						Type collItemType = null;
						// The item type comes from the runtime collection's first generic
						// argument.
						if (valueObj.GetType().GetGenericArguments().GetLength(0) > 0)
						{
							collItemType = valueObj.GetType().GetGenericArguments()[0];
						}
						DataGridViewColumn curCol = null;
						// The NHibernate identifier property name is used as the name of the grid
						// column holding each item's id. When the grid has no such column, curCol
						// stays null.
						string clmId =
							Program.InfoPowerRepository.SessionFactory.GetClassMetadata(
							collItemType).IdentifierPropertyName;
						if (clmId != null)
							curCol = dgv.Columns[clmId];
						// Highest CollectionItemNum among existing items: items numbered 1, 2 and
						// 5 make the next new item 6.
						int maxNum = 0;
						foreach (object objcoll in (valueObj as System.Collections.IList))
						{
							ICollectionItem iCollItem = objcoll as ICollectionItem;
							if (iCollItem != null)
							{
								if (iCollItem.ItemID.CollectionItemNum > maxNum)
									maxNum = iCollItem.ItemID.CollectionItemNum;
							}
						}

						if (curCol != null)
						{
							// Iterates backwards so that Remove does not shift items not yet
							// visited. Items whose id appears in no row are removed from the list
							// and deleted through the session.
							for (int i = (valueObj as System.Collections.IList).Count - 1; i >= 0; i--)
							{
								object clmObj = (valueObj as System.Collections.IList)[i];
								object clmObjId =
									Program.InfoPowerRepository.SessionFactory.GetClassMetadata(
									collItemType).GetIdentifier(clmObj);
								int indx = -1;
								foreach (DataGridViewRow dgvr in dgv.Rows)
								{
									if (clmObjId.Equals(dgvr.Cells[curCol.Name].Value))
									{
										indx = dgvr.Index;
										break;
									}
								}
								if (indx == -1)
								{
									//Удалим
									(valueObj as System.Collections.IList).Remove(clmObj);
									owner.session.Delete(clmObj);
								}
							}
						}
						else
						{
							(valueObj as System.Collections.IList).Clear();
						}
						// Without an id column the list was cleared, and every row creates a fresh
						// item; the cleared items are not deleted through the session.
						foreach (DataGridViewRow dgvr in dgv.Rows)
						{
							// The placeholder row for new input is not saved.
							if (dgvr.IsNewRow) continue;
							object curClmObj = null;
							if (curCol != null)
							{
								foreach (object clmObj in valueObj as System.Collections.IList)
								{
									object clmObjId =
										Program.InfoPowerRepository.SessionFactory.GetClassMetadata(
										collItemType).GetIdentifier(clmObj);
									// An existing item is reused only when the session holds it
									// and its id equals the row's id cell.
									if (owner.session.Contains(clmObj) && clmObjId.Equals(dgvr.Cells[curCol.Name].Value))
									{
										curClmObj = clmObj;
										break;
									}
								}
							}
							if (curClmObj == null)
							{
								//Создадим
								if (obj is ICollector &&
									(obj as ICollector).ColectionIsManaged(
									collItemType))
								{
									// When the parent object manages this item type, it creates
									// the item with the next number. The new id is written back
									// into the row, so a later save matches the row instead of
									// creating the item again.
									curClmObj =
										(obj as ICollector).AddItem(
										collItemType, ++maxNum);
									if (curCol != null && curClmObj != null)
										dgvr.Cells[curCol.Name].Value =
											Program.InfoPowerRepository.SessionFactory.GetClassMetadata(
											collItemType).GetIdentifier(curClmObj);
								}
								else
								{

									// Otherwise the item is built with its parameterless
									// constructor and added to the list. Every property whose type
									// name equals the parent's class name, taken behind any
									// NHibernate proxy, is set to the parent.
									curClmObj =
										collItemType.GetConstructor(Type.EmptyTypes).Invoke(null);
									(valueObj as System.Collections.IList).Add(curClmObj);

									Type classType = NHibernateUtil.GetClass(obj);
									foreach (PropertyInfo pInfo in collItemType.GetProperties())
									{
										if (pInfo.PropertyType.Name == classType.Name)
										{
											pInfo.SetValue(curClmObj, obj, null);
										}
									}

								}
							}
							// A row is skipped when the parent declines to create an item.
							if (curClmObj == null) continue;
							foreach (DataGridViewColumn clm in dgv.Columns)
							{
								// Columns map to item properties by column Name. Columns without a
								// matching writable property are ignored.
								PropertyInfo curPropInfo =
									GetPropertyByName(curClmObj.GetType(), clm.Name);

								if (curPropInfo == null || !curPropInfo.CanWrite) continue;
								// Read-only columns write only the object kept in the cell's Tag,
								// and only when that Tag is set.
								if (clm.ReadOnly)
								{
									if (dgvr.Cells[clm.Name].Tag != null)
									{
										curPropInfo.SetValue(curClmObj, dgvr.Cells[clm.Name].Tag, null);
									}
									continue;
								}
								// DBNull cell values are written as null.
								object val;
								if (dgv.Columns[clm.Name].CellType == typeof(DataGridViewComboBoxCell))
								{
									// Combo cells hold a DictID: 0 or null writes null, and any
									// other value loads the entity of the property's type with
									// session.Get.
									int dictid = (int)(dgvr.Cells[clm.Name].Value ?? 0);
									val =
										dictid == 0 ? null :
										owner.session.Get(curClmObj.GetType().GetProperty(clm.Name).PropertyType,
										(int)(dgvr.Cells[clm.Name].Value ?? 0));
								}
								else
								if (dgv.Columns[clm.Name] is DataGridViewFileColumn)
								{
									// File columns keep their data in the cell Tag. A FileExt
									// value is copied as well when both the property and a column
									// of that name exist.
									val = dgvr.Cells[clm.Name].Tag;

									if (curClmObj.GetType().GetProperty("FileExt") != null &&
										dgv.Columns["FileExt"] != null)
										curClmObj.GetType().GetProperty("FileExt").
											SetValue(curClmObj, dgvr.Cells["FileExt"].Value, null);
								}
								else
								if (dgv.Columns[clm.Name] is PowerObjectColumn)
								{
									val = dgvr.Cells[clm.Name].Tag;
								}
								else
									val = dgvr.Cells[clm.Name].Value == System.DBNull.Value ?
										(object)null : dgvr.Cells[clm.Name].Value;

								curPropInfo.SetValue(curClmObj, val, null);

							}
						}
						// The collection was changed in place, so the property itself is not
						// assigned.
						valueSet = false;
						break;
				}
				// Every other case assigns valueObj, including null, except a radio button with
				// the Not modifier.
				if (valueSet &&
					((DataControlType == DataControlEnum.RadioButton ?
					ext.GetValueOrDefault() == ExpressionType.Not &&
					ext.HasValue : false) == false))
					propertyInfo.SetValue(obj, valueObj, null);
			}

			/// <summary>
			/// Turns the control's value into restrictions on crit. For the path
			/// "Customer_Address.City" the alias path is "Customer.Address" and the condition is
			/// "Address.City". For "City" alone the condition is "City" and no alias is made.
			/// </summary>
			public void ReflectControlToCriteria(ICriteria crit)
			{
				if (!ctr.Enabled || propertyInfo == null)
					return;
				string propertyName = propertyInfo.Name;
				string strprop = targetProperty.Replace('_', '.');
				string propPath = String.Empty;

				if (strprop != propertyName)
				{
					strprop = strprop.Substring(0, strprop.Length - propertyName.Length - 1);
					propPath = strprop.IndexOf('.') >= 0 ? strprop.Substring(strprop.LastIndexOf('.') + 1, strprop.Length - strprop.LastIndexOf('.') - 1) : strprop;
				}
				else
					strprop = "";
				string cond = propPath + '.' + propertyName;
				if (cond[0] == '.')
					cond = cond.Substring(1);

				object valueObj = null;

				switch (DataControlType)
				{
					case DataControlEnum.ComboBox:
						valueObj = ObjectReflector.GetComboPos(
							ctr as ComboBox, propertyInfo.PropertyType);
						break;
					case DataControlEnum.TextBox:
						// Wrapped in % so that InsensitiveLike below matches the text anywhere,
						// ignoring case.
						valueObj = (ctr as TextBox).Text != "" ?
							"%" + (ctr as TextBox).Text + "%" : (object)null;
						break;
					case DataControlEnum.MaskedTextBox:
						// Text that is only whitespace means no filter; otherwise the raw text is
						// compared for equality in the default branch.
						valueObj = (ctr as MaskedTextBox).Text.Trim() != "" ?
							(ctr as MaskedTextBox).Text : (object)null;
						break;
					case DataControlEnum.CheckBox:
						bool reverse = (ext.GetValueOrDefault() == ExpressionType.Not &&
							ext.HasValue);
						switch ((ctr as CheckBox).CheckState)
						{
							case CheckState.Indeterminate:
								valueObj = null;
								break;
							case CheckState.Checked:
								// Checked filters on !reverse and Unchecked on reverse;
								// Indeterminate adds no filter.
								valueObj = !reverse;
								break;
							case CheckState.Unchecked:
								valueObj = reverse;
								break;
						} break;
					case DataControlEnum.RadioButton:
						// A radio button with the Not modifier never adds a filter.
						if (!(ext.GetValueOrDefault() == ExpressionType.Not &&
							ext.HasValue))
							valueObj = (ctr as RadioButton).Checked;
						break;
					case DataControlEnum.DateTimePicker:
						DateTimePicker dtp = ctr as DateTimePicker;
						// The date is cut to midnight, and the default branch then matches the
						// whole day with Between(date, date+1).
						if (dtp.Checked)
							valueObj = dtp.Value.Date;
						else valueObj = null;
						break;
					case DataControlEnum.DateRangeControl:
						DateRangeControl drc = ctr as DateRangeControl;
						if (drc.BeginDate.HasValue || drc.EndDate.HasValue)
							valueObj = (ctr as DateRangeControl) != null;
						break;
					case DataControlEnum.Button:
						valueObj = ctr.Tag;
						break;
					case DataControlEnum.EmployeeControl:
					case DataControlEnum.BaseChooseObjectControl:
						valueObj = DynamicLink.InvokeGetProperty(ctr, "KeepObject");
						break;
					case DataControlEnum.NumericUpDown:
						if ((ctr as NumericUpDown).Text == string.Empty)
							valueObj = null;
						else
						{
							if (propertyInfo.PropertyType == typeof(Int32) || propertyInfo.PropertyType == typeof(Int32?))
								valueObj = (int)(ctr as NumericUpDown).Value;
							else if (propertyInfo.PropertyType == typeof(Double) || propertyInfo.PropertyType == typeof(Double?))
								valueObj = (double)(ctr as NumericUpDown).Value;
							else if (propertyInfo.PropertyType == typeof(Decimal) || propertyInfo.PropertyType == typeof(Decimal?))
								valueObj = (ctr as NumericUpDown).Value;
							else valueObj = (ctr as NumericUpDown).Value;
						}
						break;
					// Address filters are built from the address components. strprop is cleared so
					// the generic alias step is skipped; each address case makes its own aliases
					// only when it added a restriction.
					case DataControlEnum.AddressControl:
						valueObj = (ctr as IAddressControl).Address;
						strprop = String.Empty;
						break;
					case DataControlEnum.AddressBaseControl:
						valueObj = (ctr as IAddressBaseControl).AddressBase;
						strprop = String.Empty;
						break;
					case DataControlEnum.AddressExtraControl:
						valueObj = (ctr as IAddressExtraControl).AddressExtra;
						strprop = String.Empty;
						break;
				}

				// A null value means the control holds no filter.
				if (valueObj == null)
					return;
				if (strprop != String.Empty)
				{
					Utils.CreateAliases(crit, strprop, propPath);
				}

				switch (DataControlType)
				{
					case DataControlEnum.Button:
						crit.Add(Restrictions.Eq(cond, valueObj));
						break;
					case DataControlEnum.TextBox:
						crit.Add(Restrictions.InsensitiveLike(cond, valueObj));
						break;
					case DataControlEnum.RadioButton:
					case DataControlEnum.CheckBox:
						// A false value also matches null columns, so records never set count as
						// false.
						if (!(bool)valueObj)
						{
							crit.Add(Restrictions.Or(
								Restrictions.Eq(cond, valueObj),
								Restrictions.IsNull(cond)));
						}
						else crit.Add(Restrictions.Eq(cond, valueObj));
						break;
					case DataControlEnum.DateRangeControl:
						DateRangeControl dateRangeControl = (ctr as DateRangeControl);
						if (dateRangeControl.BeginDate.HasValue)
						{
							DateTime beginDate = dateRangeControl.BeginDate.Value.Date;

							if (dateRangeControl.EndDate.HasValue)
							{
								// One day is added so Between includes the whole end day: day D
								// through day E becomes D 00:00 through E+1 00:00.
								DateTime endDate = dateRangeControl.EndDate.Value.Date.AddDays(1d);

								crit.Add(Restrictions.Between(cond, beginDate, endDate));
							}
							else
								crit.Add(Restrictions.Ge(cond, beginDate));
						}
						else
						{
							// Only an end date: everything up to the start of the day after it.
							valueObj = dateRangeControl.EndDate.Value.Date.AddDays(1d);
							crit.Add(Restrictions.Le(cond, valueObj));
						}
						break;
					case DataControlEnum.BaseChooseObjectControl:
						if (valueObj is SupplyContract)
						{
							SupplyContract sup = (SupplyContract)valueObj;
							// Without wildcards, InsensitiveLike matches the whole contract
							// number, ignoring case. The contract date matches within a day, and
							// Abonent and EnergoCompany only when set.
							crit.Add(Restrictions.InsensitiveLike(propertyName + ".ContractNumber", sup.ContractNumber));
							if (sup.ContractDate.HasValue)
								crit.Add(Restrictions.Between(
									propertyName + ".ContractDate",
									sup.ContractDate,
									sup.ContractDate.Value.AddDays(1d)));
							if (sup.Abonent != null)
								crit.Add(Restrictions.Eq(propertyName + ".Abonent", sup.Abonent));
							if (sup.EnergoCompany != null)
								crit.Add(Restrictions.Eq(propertyName + ".EnergoCompany", sup.EnergoCompany));
							crit.CreateAlias(targetProperty, propertyName);
						}
						else
							crit.Add(Restrictions.Eq(cond, valueObj));
						break;
					case DataControlEnum.AddressControl:

						// Restrictions are counted before and after so that aliases are created
						// only when some component added a restriction.
						int startCount = Utils.CriteriaCount(crit);

						Address address = (Address)valueObj;
						if (address.Localition != null)
							crit.Add(Restrictions.Eq(propertyName + ".Localition", address.Localition));
						if (address.Street != null)
							crit.Add(Restrictions.Eq(propertyName + ".Street", address.Street));
						if (address.Building != null && address.Building != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Building", address.Building));
						if (address.Housing != null && address.Housing != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Housing", address.Housing));
						if (address.Estate != null && address.Estate != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Estate", address.Estate));
						if (address.Fraction != null && address.Fraction != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Fraction", address.Fraction));
						if (address.Note != null && address.Note != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Note", address.Note));
						if (startCount < Utils.CriteriaCount(crit))
						{
							Utils.CreateAliases(crit, targetProperty, propertyName);
						}

						startCount = Utils.CriteriaCount(crit);

						// The alias for the extra part is propertyName plus "AddressExtra" with no
						// dot: for "Address" the condition is "AddressAddressExtra.Flat".
						// address.AddressExtra must not be null.
						if (address.AddressExtra.Flat != null && address.AddressExtra.Flat != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + "AddressExtra.Flat", address.AddressExtra.Flat));
						if (address.AddressExtra.Entrance != null && address.AddressExtra.Entrance != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + "AddressExtra.Entrance", address.AddressExtra.Entrance));
						if (startCount < Utils.CriteriaCount(crit))
						{
							Utils.CreateAliases(crit, targetProperty + ".AddressExtra", propertyName + "AddressExtra");
						}
						break;
					case DataControlEnum.AddressBaseControl:
						//Address
						startCount = Utils.CriteriaCount(crit);
						AddressBase addressbase = (AddressBase)valueObj;
						if (addressbase.Localition != null)
							crit.Add(Restrictions.Eq(propertyName + ".Localition", addressbase.Localition));
						if (addressbase.Street != null)
							crit.Add(Restrictions.Eq(propertyName + ".Street", addressbase.Street));
						if (addressbase.Building != null && addressbase.Building != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Building", addressbase.Building));
						if (addressbase.Housing != null && addressbase.Housing != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Housing", addressbase.Housing));
						if (addressbase.Estate != null && addressbase.Estate != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Estate", addressbase.Estate));
						if (addressbase.Fraction != null && addressbase.Fraction != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Fraction", addressbase.Fraction));
						if (addressbase.Note != null && addressbase.Note != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Note", addressbase.Note));
						if (startCount < Utils.CriteriaCount(crit))
						{
							Utils.CreateAliases(crit, targetProperty, propertyName);
						}
						break;
					case DataControlEnum.AddressExtraControl:
						AddressExtra addressextra = (AddressExtra)valueObj;
						startCount = Utils.CriteriaCount(crit);
						if (addressextra.Flat != null && addressextra.Flat != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Flat", addressextra.Flat));
						if (addressextra.Entrance != null && addressextra.Entrance != string.Empty)
							crit.Add(Restrictions.Eq(propertyName + ".Entrance", addressextra.Entrance));
						if (startCount < Utils.CriteriaCount(crit))
						{
							Utils.CreateAliases(crit, targetProperty, propertyName);
						}
						break;
					default:
						// Ge gives a lower bound. Le gives an upper bound, with one day added for
						// pickers so the whole day is included. Not gives inequality. With no
						// modifier, a picker matches the whole day and every other control matches
						// equality, e.g. a combo against its selected entity.
						switch (ext)
						{
							case ExpressionType.Ge:
								crit.Add(Restrictions.Ge(cond, valueObj));
								break;
							case ExpressionType.Le:
								if (ObjectReflector.GetTypeOf(ctr) == DataControlEnum.DateTimePicker)
								{
									valueObj = ((DateTime)valueObj).AddDays(1d);
								}
								crit.Add(Restrictions.Le(cond, valueObj));
								break;
							case ExpressionType.Not:
								crit.Add(Restrictions.Not(Restrictions.Eq(cond, valueObj)));
								break;
							default:
								if (ObjectReflector.GetTypeOf(ctr) == DataControlEnum.DateTimePicker)
								{
									crit.Add(Restrictions.Between(cond, valueObj,
										((DateTime)valueObj).AddDays(1d)));
								}
								else crit.Add(Restrictions.Eq(cond, valueObj));
								break;
						}
						break;
				}
			}

			/// <summary>
			/// Read-only and unresolved entries get no validation. A grid always validates on
			/// leaving and on each row, and marks required columns through their Tag. Other
			/// controls get the Validating handler only when their property is not nullable.
			/// </summary>
			public void CreateControlValidations(CancelEventHandler ceh, DataGridViewCellCancelEventHandler dgvcceh)
			{
				if (objtype == null || propertyInfo == null || readOnly) return;
				bool nullability;
				switch (DataControlType)
				{
					case DataControlEnum.DataGridView:
						ctr.Validating += ceh;
						(ctr as DataGridView).RowValidating += new DataGridViewCellCancelEventHandler(owner.DataGridViewRow_NullValidating);
						Type dataGridViewType = null;
						if (propertyInfo.PropertyType.GetGenericArguments().GetLength(0) > 0)
						{
							dataGridViewType = propertyInfo.PropertyType.GetGenericArguments()[0];
						}
						DataGridView dgv = ctr as DataGridView;
						foreach (DataGridViewColumn column in dgv.Columns)
						{
							string clmProp = column.Name;
							// The column name is resolved as a path inside the row type. A name
							// that does not resolve ends up nullable, because the metadata lookup
							// then fails or finds no such property.
							Type clType = GetLowLevelObjectType(dataGridViewType, ref clmProp);
							nullability = ObjectReflector.GetPropertyNullability(clType, clmProp);
							if (!nullability)
							{
								column.Tag = true;
							}
						}
						break;
					default:
						nullability = ObjectReflector.GetPropertyNullability(objtype, propertyInfo.Name);
						if (!nullability) ctr.Validating += ceh;
						break;
				}
			}

			/// <summary>
			/// Subscribes each control's value-change event so that edits mark the owner dirty.
			/// Object-picking controls must implement IOBjectChange, and grids also report added
			/// and removed rows.
			/// </summary>
			public void CreateControlChangeCheck(EventHandler valueChange, DataGridViewCellEventHandler cellValueChange)
			{
				if (ctr == null || readOnly) return;
				switch (DataControlType)
				{
					case DataControlEnum.ComboBox:
						(ctr as ComboBox).SelectedIndexChanged += valueChange;
						break;
					case DataControlEnum.TextBox:
					case DataControlEnum.MaskedTextBox:
					case DataControlEnum.NumericUpDown:
					case DataControlEnum.Button:
						ctr.TextChanged += valueChange;
						break;
					case DataControlEnum.RadioButton:
						(ctr as RadioButton).CheckedChanged += valueChange;
						break;
					case DataControlEnum.CheckBox:
						(ctr as CheckBox).CheckStateChanged += valueChange;
						break;
					case DataControlEnum.CheckGroup:
						(ctr as CheckGroup).CheckStateChanged += valueChange;
						break;
					case DataControlEnum.DateTimePicker:
						(ctr as DateTimePicker).ValueChanged += valueChange;
						break;
					case DataControlEnum.DataGridView:
						(ctr as DataGridView).CellValueChanged += cellValueChange;
						(ctr as DataGridView).RowsAdded += new DataGridViewRowsAddedEventHandler(ReflectStruct_RowsAdded);
						(ctr as DataGridView).RowsRemoved += new DataGridViewRowsRemovedEventHandler(ReflectStruct_RowsRemoved);
						break;
					case DataControlEnum.OrganizationControl:
					case DataControlEnum.EmployeeControl:
					case DataControlEnum.BaseChooseObjectControl:
					case DataControlEnum.AddressControl:
					case DataControlEnum.AddressBaseControl:
					case DataControlEnum.ExecutorControl:
					case DataControlEnum.AttachControl:
					case DataControlEnum.AttachControl2:
						(ctr as IOBjectChange).ObjectChange += valueChange;
						break;
				}
			}

			/// <summary>
			/// Both row handlers forward to the owner, so the entry must have one.
			/// </summary>
			void ReflectStruct_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
			{
				owner.SetDirty(sender as Control);
			}

			void ReflectStruct_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
			{
				owner.SetDirty(sender as Control);
			}

			#region *Методы надстройки*
			/// <summary>
			/// Computed on every access. An address control bound to exactly AddressBase is treated
			/// as AddressBaseControl, and one bound to anything assignable to AddressExtra as
			/// AddressExtraControl. Address controls therefore need a resolved property.
			/// </summary>
			private DataControlEnum DataControlType
			{
				get
				{
					DataControlEnum type = ObjectReflector.GetTypeOf(ctr);
					switch (type)
					{
						case DataControlEnum.AddressControl:
							//ссылается ли ссылка на адрес на класс Address или AddressBase
							if (propertyInfo.PropertyType == typeof(AddressBase))
								type = DataControlEnum.AddressBaseControl;
							else if (typeof(AddressExtra).IsAssignableFrom(propertyInfo.PropertyType))
								type = DataControlEnum.AddressExtraControl;
							break;
					}
					return type;
				}
			}
			#endregion //Методы надстройки
		}
		#endregion

		/// <summary>
		/// Thrown by the constructor when the mapping resource is missing; the message names the
		/// resource and the assembly searched.
		/// </summary>
		public class NoXmlExeption : Exception
		{
			public NoXmlExeption(string resourceName, string assembly) :
				base("Не удается найти ресурс '" + resourceName + "' в сборке '" + assembly + "'") { }
		}
	}
}
