using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using Lanrinix.InfoPower.Hibernate.Objects;
using System.Reflection;
using NHibernate;
using Lanrinix.Controls;
using Lanrinix.InfoPower.Hibernate.Interfaces;


namespace Lanrinix.InfoPower.TechnologicalConnection.Controls
{
	/// <summary>
	/// Класс, реализующий обьект, инкапсулирующий грид вьюшку. Имеет встроенный функционал, позволяющий отображать
	/// список обьектов, тип которых задан типом элементов IList, а отображение атрибутов обьектов на столбы
	/// задается словарем ключ-имя атрибута объекта, значение-имя колонки(заглавие колонки в гриде).
	/// Поддерживается отображение свойств типа decimal, string, DateTime, double, int, bool и тому подобных встроеных
	/// типов, а также перечислительных типов. Типы колонок гридвью - IntNumericUpDownColumn, RealNumericUpDownColumn, CalendarColumn, TextBoxColumn,
	/// DropDownComboBoxColumn, FileColumn, CheckBoxColumn.
	/// </summary>
	public class DataGridViewH : InheritedDataGridView
	{
		/// <summary>
		/// Словарь, определяющий отображение свойств объекта на колонки, где ключом является имя свойства класса, а
		/// значением - заголовок колонки формы. Если значение - ID, то эта колонка не отображается, но сохраняется в своем
		/// теге значение свойства выбранного объекта.
		/// </summary>
		public IDictionary<string, string> map = null;
        /// <summary>
        /// Поля для рефлексии грида. Совпадают с ключами map-а.
        /// </summary>
		private IList<string> fields = new List<string>();
        /// <summary>
        /// Шаблонная строка для создания новых, содержит ячейки.
        /// </summary>
        private DataGridViewRow templateRow = null;
        /// <summary>
        /// Guards re-entry: writing CurrentCell.Value inside OnCellValueChanged raises that event
        /// again.
        /// </summary>
        private bool settingDictValue;

        public DataGridViewH()
        {
            // An own BindingContext lets combo columns bind their data sources even before the
            // grid has a parent to inherit one from.
            BindingContext = new BindingContext();
        }

        /// <summary>
        /// Устанавливает отображение колонок грида, грид очищается - удаляется все содержимое и колонки.
        /// </summary>
		/// <param name="elemtype">Тип объекта в списке, должен реализовывать интерфейс IList</param>
		/// <param name="map">Словарь отображения атрибутов объекта на колонки грида</param>
		/// <param name="session">Сессия работы с БД, используется для получения объектов справочников из кеша</param>
		public void InitTypeReflection(Type elemtype, IDictionary<string, string> map, ISession session)
        {
            this.map = map;

            InitTypeReflection(elemtype, session);
        }
		/// <summary>
		/// Устанавливает отображение колонок грида, но не очищает его, на основе словаря - поля map.
		/// </summary>
		/// <param name="elemtype">Тип объекта в списке, должен реализовывать интерфейс IList</param>
		/// <param name="session">Сессия работы с БД, используется для получения объектов справочников из кеша</param>
		public void InitTypeReflection(Type elemtype, ISession session)
		{
            // Without a map nothing changes; the existing columns are not even cleared.
            if (map == null) return;
            
            fields.Clear();
			Columns.Clear();

			DataGridViewColumn newColumn;
			foreach (KeyValuePair<string, string> dict in map)
			{
                // Keys containing "_" or "." are paths into related objects, and their visible
                // columns are made read-only.
                bool isForeign = dict.Key.Contains("_") || dict.Key.Contains(@".");

                string pname = dict.Key;

                // Resolves the path to the type that declares the last property and rewrites pname
                // to that property's name. Unresolvable keys get no column.
                Type destType = ObjectReflector.GetLowLevelObjectType(elemtype, ref pname);

                if (destType == null) continue;

                PropertyInfo pi = destType.GetProperty(pname);
                if (pi == null) continue;
                
                // A header of "ID" or an empty header gives a hidden, read-only column that still
                // carries the value.
                if (dict.Value == "ID")
                {
                    newColumn = new DataGridViewTextBoxColumn();
                    newColumn.Visible = false;
                    newColumn.ReadOnly = true;
                }
                else
                        if (dict.Value == "")
                        {
                            newColumn = new DataGridViewTextBoxColumn();
                            newColumn.Visible = false;
                            newColumn.ReadOnly = true;
                        }
                        else
                        {
                            // Nullable and non-nullable types share a column type. Unlisted types
                            // become hidden read-only text columns.
                            if (pi.PropertyType == typeof(DateTime) || pi.PropertyType == typeof(DateTime?))
                                newColumn = new CalendarColumn();
                            else
                                if (pi.PropertyType == typeof(int) || pi.PropertyType == typeof(int?))
                                {
                                    newColumn = new IntNumericUpDownColumn();
                                }
                                else
                                    if (pi.PropertyType == typeof(double) || pi.PropertyType == typeof(double?))
                                    {
                                        newColumn = new RealNumericUpDownColumn<double>();
                                    }
                                    else
                                        if (pi.PropertyType == typeof(decimal) || pi.PropertyType == typeof(decimal?))
                                        {
                                            newColumn = new RealNumericUpDownColumn<decimal>();
                                        }
                                        else
                                            if (pi.PropertyType == typeof(bool) || pi.PropertyType == typeof(bool?))
                                                newColumn = new DataGridViewCheckBoxColumn();
                                            else
                                                if (pi.PropertyType == typeof(string))
                                                {
                                                    newColumn = new DataGridViewTextBoxColumn();
                                                    newColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                                                }
                                                else
                                                    if (pi.PropertyType == typeof(byte[]))
                                                        newColumn = new DataGridViewFileColumn(this);
                                                    else
                                                        if (typeof(IDictEntry).IsAssignableFrom(pi.PropertyType))
                                                        {
                                                            newColumn = new DataGridViewComboBoxColumn();
                                                            ObjectReflector.FillCombo(this, newColumn as DataGridViewComboBoxColumn, pi.PropertyType, session);
                                                        }
                                                        else
                                                            if (pi.PropertyType == typeof(PowerObject))
                                                            {
                                                                newColumn = new PowerObjectColumn(this);
                                                            }
                                                            else
                                                            {
                                                                newColumn = new DataGridViewTextBoxColumn();
                                                                newColumn.Visible = false;
                                                                newColumn.ReadOnly = true;
                                                            }

                            if (isForeign) newColumn.ReadOnly = true;
                        }

				newColumn.Name = dict.Key;
				newColumn.HeaderText = dict.Value;
				newColumn.SortMode = DataGridViewColumnSortMode.Automatic;

				Columns.Add(newColumn);
				// fields stays in column order; FillRow relies on cell i matching fields[i].
				fields.Add(newColumn.Name);
			}

            // добавил строку-шаблон
            int count = Rows.Add();
            // A row taken from the grid already has one cell of the right type per column. It is
            // removed at once and only cloned later.
            templateRow = Rows[count];
            Rows.RemoveAt(count);
        }

		/// <summary>
		/// Метод преобразует атрибуты одного объекта в строку грида, предварительно добавляя строку в таблицу, либо
		/// используя в качестве строки обьект, переданный в метод.
		/// </summary>
		/// <param name="obj">Объект для рефлексии</param>
		/// <param name="row">Строка для проеции атрибутов объекта, либо null, если требуется добавить строку в грид.</param>
		/// <returns>Ссылка на строку таблицы</returns>
		public DataGridViewRow ReflectObjectToDataGridRow(object obj, DataGridViewRow row)
		{
			if (row == null)
			{
				row = Rows[Rows.Add()];
				// A newly added row's Tag holds the index it was added at.
				row.Tag = row.Index;
			}

			foreach (string field in fields)
			{
                string destPropertyPath = field;
                // рефлексия значения свойства

                // объект, содержащий рефлектируемое свойство
                object srcObject = ObjectReflector.GetLowLevelObject(obj, ref destPropertyPath);
                if (srcObject == null) continue; // в случае разыменовании свойства объект может отсутствовать

                object val = ObjectReflector.GetPropertyByName(srcObject.GetType(), destPropertyPath).GetValue(srcObject, null);

                if (Columns[field].CellType == typeof(DataGridViewComboBoxCell))
                {
                    IDictEntry idv = val as IDictEntry;
                    // Combo cells store DictID, with 0 when there is no entry. OnCellFormatting
                    // shows the matching description.
                    row.Cells[field].Value = idv != null ? idv.DictID : 0;
                }
                else
                    if (Columns[field] is DataGridViewFileColumn)
                    {
                        row.Cells[field].Tag = val;
                        row.Cells[field].Value = val != null ? String.Format("{0} байт", (val as byte[]).Length) : String.Empty;
                    }
                    else
                        if (Columns[field] is PowerObjectColumn)
                        {
                            row.Cells[field].Tag = val;
                            PowerObject po = val as PowerObject;
                            row.Cells[field].Value = (po != null) ? po.Name : string.Empty;
                        }
                        else
                            row.Cells[field].Value = val;
			}

			return row;
        }

        // То же, но с передачей ссылки на шаблонную строку
        public DataGridViewRow FillRow(object obj, DataGridViewRow row)
        {
            // Works on detached template clones, so cells are matched by position and the branch
            // is chosen by cell or value type. A null byte[] gets Value null here rather than an
            // empty string.
            for(int i = 0; i < row.Cells.Count; ++i)
            {
                string field = fields[i];

                string destPropertyPath = field;
                // рефлексия значения свойства

                // объект, содержащий рефлектируемое свойство
                object srcObject = ObjectReflector.GetLowLevelObject(obj, ref destPropertyPath);
                if (srcObject == null) continue; // в случае разыменовании свойства объект может отсутствовать

                object val = ObjectReflector.GetPropertyByName(srcObject.GetType(), destPropertyPath).GetValue(srcObject, null);

                if (row.Cells[i] is DataGridViewComboBoxCell)
                {
                    IDictEntry idv = val as IDictEntry;
                    row.Cells[i].Value = idv != null ? idv.DictID : 0;
                }
                else
                    if (val is byte[])
                    {
                        row.Cells[i].Tag = val;
                        row.Cells[i].Value = val != null ? String.Format("{0} байт", (val as byte[]).Length) : String.Empty;
                    }
                    else
                        if (val is PowerObject)
                        {
                            row.Cells[i].Tag = val;
                            PowerObject po =  val as PowerObject;
                            row.Cells[i].Value = (po != null) ? po.Name : string.Empty;
                        }
                        else
                            row.Cells[i].Value = val;
            }

            return row;
        }

		/// <summary>
		/// Заполняет текущий грид объектами из списка, левые колонки грид очищается.
		/// </summary>
		/// <param name="objlist">Список объектов</param>
		public void ReflectListToDataGridView(IList objlist)
		{
            // Rows are cleared before the map check, so the grid is left empty even when this
            // throws.
            Rows.Clear();

            if (map == null) throw new Exception("Не заданно отображение");
            
            foreach (object o in objlist)
                ReflectObjectToDataGridRow(o, null);
        }

		/// <summary>
		/// Заполняет текущий грид объектами из списка, левые колонки грид очищается.
		/// </summary>
		/// <param name="objlist">Список объектов</param>
		public void ReflectListToDataGridView<T>(IList<T> objlist)
		{
            Rows.Clear();

            // An empty list returns before the map check, so no exception is raised without a map.
            if (objlist.Count == 0) return;

            // All rows are added in one call and then filled in place.
            Rows.Add(objlist.Count);

            if (map == null) throw new Exception("Не заданно отображение столбцов на свойства");

            int index = 0;
            foreach (T o in objlist)
            {
                ReflectObjectToDataGridRow(o, Rows[index]);
                index++;
            }
        }

        public void NewRows(DataGridViewRow[] rows)
        {
            UseWaitCursor = true;
            Rows.Clear();
            Rows.AddRange(rows);
            UseWaitCursor = false;
        }

        /// <summary>
        /// Builds rows off the grid from templateRow, which exists only after InitTypeReflection
        /// ran with a map.
        /// </summary>
        public DataGridViewRow[] CreateRowsFromList<T>(IList<T> objlist)
        {
            DataGridViewRow[] rows = new DataGridViewRow[objlist.Count];

            int index = 0;
            foreach (T o in objlist)
            {
                rows[index] = (DataGridViewRow)templateRow.Clone();
                if (index == 1821 || index == 2566)
                {
                    Console.WriteLine();
                }
                FillRow(o, rows[index]);
                index++;
            }

            return rows;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // Looks up an int value in the cell's own entry array; an id with no matching entry is
            // shown unchanged.
            IDictEntry[] entries = DictEntries(e.ColumnIndex, e.RowIndex);
            if (entries != null && e.Value is int)
            {
                foreach (IDictEntry entry in entries)
                {
                    if (entry.DictID == (int)e.Value)
                    {
                        e.Value = entry.DictDescr;
                        e.FormattingApplied = true;
                        break;
                    }
                }
            }
            base.OnCellFormatting(e);
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            if (DictEntries(CurrentCell.ColumnIndex, CurrentCell.RowIndex) != null)
                ((ComboBox)e.Control).SelectedValue = CurrentCell.Value ?? 0;
            base.OnEditingControlShowing(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            ComboBox comboBox = EditingControl as ComboBox;
            if (comboBox != null && !settingDictValue && CurrentCellAddress.X == e.ColumnIndex && CurrentCellAddress.Y == e.RowIndex
                && DictEntries(e.ColumnIndex, e.RowIndex) != null)
            {
                settingDictValue = true;
                // Choosing id 0 stores null. The nested write raises this event again with the
                // guard set, so base handling runs once, for that write.
                CurrentCell.Value = Equals(comboBox.SelectedValue, 0) ? null : comboBox.SelectedValue;
                settingDictValue = false;
                return;
            }
            base.OnCellValueChanged(e);
        }

        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            // With the new-row line enabled, a removal reported at an index equal to the current
            // row count is not passed on to subscribers.
            if (AllowUserToAddRows && e.RowIndex == Rows.Count)
                return;
            base.OnRowsRemoved(e);
        }

        private IDictEntry[] DictEntries(int columnIndex, int rowIndex)
        {
            // Header cells, with negative indices, never have entries.
            if (columnIndex < 0 || rowIndex < 0)
                return null;
            DataGridViewComboBoxCell cell = this[columnIndex, rowIndex] as DataGridViewComboBoxCell;
            return cell != null ? cell.DataSource as IDictEntry[] : null;
        }
	}
}
