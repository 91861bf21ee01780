/*
 * Builds the main window: one tab per entity list, plus menus to create and copy applications,
 * print to Excel, open InvestForm and change settings. The list controls exist from construction
 * and their Choose events are wired in the constructor. They only receive a session and run their
 * first search in OnLoad. Choosing a row with OK opens the matching editor form by the selected
 * entity's ID.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection.Forms.ListControls;
using Lanrinix.InfoPower.TechnologicalConnection.Reports;

namespace Lanrinix.InfoPower.TechnologicalConnection.Forms
{
    public class MainForm : Form
    {
        private readonly MenuStrip menu = new MenuStrip();
        private readonly TabControl tabs = new TabControl();
        private readonly TCApplicationsControls applications = new TCApplicationsControls();
        private readonly SpecsControl specs = new SpecsControl();
        private readonly ContractsControl contracts = new ContractsControl();
        private readonly ActsControlsProxy acts = new ActsControlsProxy();
        private readonly InspectionEPUControlProxy inspections = new InspectionEPUControlProxy();
        private readonly ConsumingObjectsControl consumingObjects = new ConsumingObjectsControl();

        public MainForm()
        {
            Text = "Технологическое присоединение";
            Size = new System.Drawing.Size(1000, 700);
            tabs.Dock = DockStyle.Fill;
            AddList("Заявки", applications);
            AddList("Технические условия", specs);
            AddList("Договоры", contracts);
            AddList("Акты", acts);
            AddList("Осмотры ЭПУ", inspections);
            AddList("Объекты", consumingObjects);
            ToolStripMenuItem newApplication = new ToolStripMenuItem("Новая заявка");
            // Distinct drops the repeated values that Enum.GetValues returns for aliased members,
            // so each category gets exactly one menu item.
            foreach (ConsumerCategories category in Enum.GetValues(typeof(ConsumerCategories)).Cast<ConsumerCategories>().Distinct())
            {
                // Copied into a local so each delegate captures its own category instead of the
                // shared loop variable.
                ConsumerCategories itemCategory = category;
                newApplication.DropDownItems.Add(TCApplication.Title(itemCategory), null, delegate { new TCApplicationForm(itemCategory).Show(this); });
            }
            menu.Items.Add(newApplication);
            menu.Items.Add("Копировать заявку", null, CopyApplication_Click);
            // Only these four lists open an editor when a row is chosen; the inspections and
            // objects tabs have no Choose handler.
            applications.Choose += Applications_Choose;
            specs.Choose += Specs_Choose;
            contracts.Choose += Contracts_Choose;
            acts.Choose += Acts_Choose;
            ToolStripMenuItem print = new ToolStripMenuItem("Печать в Excel");
            // The list reports receive the current filter values and grid contents, so they match
            // what is on screen.
            print.DropDownItems.Add("Список заявок", null, delegate { new PatternExcel().PrintTCApplicationsReport(applications.FilterValues, applications.Grid); });
            print.DropDownItems.Add("Список объектов", null, delegate { new PatternExcel().PrintConsumersReport(consumingObjects.FilterValues, consumingObjects.Grid); });
            print.DropDownItems.Add("Заявка", null, PrintApplication_Click);
            print.DropDownItems.Add("Технические условия", null, PrintSpec_Click);
            menu.Items.Add(print);
            menu.Items.Add("Инвестпрограмма", null, delegate { new InvestForm().Show(this); });
            menu.Items.Add("Настройки", null, Settings_Click);
            // The Fill tab control is added before the menu strip, which docks to the top by
            // default, so the tabs sit below the menu.
            Controls.Add(tabs);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        private void AddList(string title, UserControl list)
        {
            TabPage page = new TabPage(title);
            list.Dock = DockStyle.Fill;
            page.Controls.Add(list);
            tabs.TabPages.Add(page);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base call raises Load first; then each list gets the repository session and runs
            // its first search.
            base.OnLoad(e);
            InitList(applications);
            InitList(specs);
            InitList(contracts);
            InitList(acts);
            InitList(inspections);
            InitList(consumingObjects);
        }

        private static void InitList<T>(BaseListControl<T> list) where T : class
        {
            // Session must be assigned before InitReflect, which builds the reflector with it and
            // searches immediately.
            list.Session = Program.InfoPowerRepository.Session;
            list.InitReflect();
        }

        private void CopyApplication_Click(object sender, EventArgs e)
        {
            TCApplication selected = applications.CurrentSelected;
            // Opens the editor on the selected application's data with NewApplication set; nothing
            // happens when no row is selected.
            if (selected != null)
                new TCApplicationForm(selected.TCApplicationID) { NewApplication = true }.Show(this);
        }

        private void Applications_Choose(object sender, ChooseResult e)
        {
            // OnChoose raises OK only when a row is current, so CurrentSelected is non-null here;
            // Cancel is ignored.
            if (e.DialogResult == DialogResult.OK)
                new TCApplicationForm(applications.CurrentSelected.TCApplicationID).Show(this);
        }

        private void Specs_Choose(object sender, ChooseResult e)
        {
            if (e.DialogResult == DialogResult.OK)
                new SpecForm(specs.CurrentSelected.SpecID).Show(this);
        }

        private void Contracts_Choose(object sender, ChooseResult e)
        {
            if (e.DialogResult == DialogResult.OK)
                new ContractForm(contracts.CurrentSelected.ContractID).Show(this);
        }

        private void Acts_Choose(object sender, ChooseResult e)
        {
            if (e.DialogResult == DialogResult.OK)
                new ActForm(acts.CurrentSelected.ActID).Show(this);
        }

        private void PrintApplication_Click(object sender, EventArgs e)
        {
            TCApplication app = applications.CurrentSelected;
            if (app != null)
                new PatternExcel().PrintTCApplicationReport(app, app.LegalEntity is Individual ? 1 : 2);
        }

        private void PrintSpec_Click(object sender, EventArgs e)
        {
            if (specs.CurrentSelected != null)
                new PatternExcel().PrintTCSpecReport(specs.CurrentSelected);
        }

        private void Settings_Click(object sender, EventArgs e)
        {
            // A restart is offered only when Setup returns true; answering Yes calls
            // Application.Restart.
            if (COMConnector.Setup())
            {
                if (MessageBox.Show("Настройки системы были изменены! \nДля применения новых настроек следует перезапустить приложение. \nНажмите \"Да\", чтобы перезапустить приложение сейчас.", "Изменение настроек системы", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    Application.Restart();
            }
        }
    }
}
