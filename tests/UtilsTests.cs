/*
 * Checks helper logic against the database set up by Program.StartInit. It covers category titles
 * and their aliases, daily unique numbering of specs, and how a spec item's parameter values are
 * read and put into cost templates. It also checks how an address becomes a building query, and
 * how the status combo box maps its items. Tests that write data do so inside their own session
 * and transaction and roll back, so no rows are kept.
 */
using System;
using System.Linq;
using Lanrinix.InfoPower.Hibernate.Objects;
using Lanrinix.InfoPower.TechnologicalConnection;
using Lanrinix.InfoPower.TechnologicalConnection.Controls;
using NHibernate;
using Xunit;

namespace TechnologicalConnection.Tests
{
    public class UtilsTests
    {
        public UtilsTests()
        {
            // xUnit builds a new instance for each test, so initialisation runs before every test.
            Program.StartInit();
        }

        [Fact]
        public void EachCategoryHasItsTitleAndItsAliasesShareIt()
        {
            ConsumerCategories[] categories = { ConsumerCategories.Domestic, ConsumerCategories.NotDomestic, ConsumerCategories.Legal,
                ConsumerCategories.ModuleCollectiveReception, ConsumerCategories.LegalOtherEnergyCompany };
            // The five main categories must give five different titles; a shared title would make
            // Distinct count fewer.
            Assert.Equal(5, categories.Select(c => TCApplication.Title(c)).Distinct().Count());
            // Each alias category must reuse the title of its main category rather than have one
            // of its own.
            Assert.Equal(TCApplication.Title(ConsumerCategories.Domestic), TCApplication.Title(ConsumerCategories.Category1));
            Assert.Equal(TCApplication.Title(ConsumerCategories.Legal), TCApplication.Title(ConsumerCategories.State));
            Assert.Equal(TCApplication.Title(ConsumerCategories.NotDomestic), TCApplication.Title(ConsumerCategories.Individualentrepreneur));
        }

        [Fact]
        public void GenerateUniqNameGivesTheNextFreeNumberOfTheDay()
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                string first = Utils.GenerateUniqName<Spec>("SpecNumber", "IssueDate", s);
                // The generated name starts with today's date in yyyy-MM-dd form followed by a
                // dash.
                Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd") + "-", first);

                ConsumingObject co = new ConsumingObject { Name = "Склад" };
                s.Save(co);
                // A random suffix keeps the application number unique between runs.
                TCApplication app = new TCApplication(co, s.Get<TCApplicationCause>(1), "U-" + Guid.NewGuid().ToString("N").Substring(0, 8));
                s.Save(app);
                s.Save(new Spec(app, first) { IssueDate = DateTime.Now });
                // Flush sends the new spec to the database so that the next generator call sees it
                // as taken.
                s.Flush();

                string second = Utils.GenerateUniqName<Spec>("SpecNumber", "IssueDate", s);
                Assert.NotEqual(first, second);
                // With the date prefix the same, a later free number must compare as greater in
                // ordinal order.
                Assert.True(string.CompareOrdinal(second, first) > 0);
                t.Rollback();
            }
        }

        [Fact]
        public void SpecItemTemplateTakesPlainDictionaryAndPowerObjectParametersAndCostParts()
        {
            // Uses the shared session and saves nothing; the work type and cost type with id 1
            // must already exist.
            ISession s = Program.InfoPowerRepository.Session;
            Spec spec = new Spec();
            SpecItem item = (SpecItem)spec.AddItem(typeof(SpecItem), 1);
            item.WorkType = s.Get<WorkType>(1);
            item.CostType = s.Get<CostType>(1);
            // Values are chosen by each parameter's ParamNum, so parameter 0 gets "1,5", 2 gets
            // "12" and so on.
            string[] values = { "1,5", "АС-50", "12", "101", "3" };
            foreach (WorkTypeParam p in item.WorkType.WorkTypeParams)
                item.SpecItemParams.Add(new SpecItemParam { Id = new SpecItemParamId(item, p), ParamValue = values[p.Id.ParamNum] });

            // Parameters are asked for by number as a string. Some results are the stored value as
            // it stands. Others are mapped from dictionary or power-object parameters, as the
            // expected texts differ from the raw values.
            Assert.Equal("АС-50", Utils.GetSpecItemParamValue(item, "1"));
            Assert.Equal("10 кВ", Utils.GetSpecItemParamValue(item, "4"));
            Assert.Equal("ПС 110/10 кВ Северная", Utils.GetSpecItemParamValue(item, "3"));
            // A dotted key reads the named property of the power object whose id is the parameter
            // value.
            Assert.Equal(COMConnector.PIS.get_ObjectByID(101).get_Properties("Voltage").ToString(), Utils.GetSpecItemParamValue(item, "3.Voltage"));
            // {0} is replaced by parameter 0, so "1,5", and {CostID} by the cost part asked for,
            // here the material cost.
            Assert.Equal("1,5*" + item.CostType.CostMaterial, Utils.ParseSpecItemTemplate(item, "{0}*{CostID}", TCWorkTypeCostPart.Material));
            // Without a cost part, {CostID} becomes the total cost.
            Assert.Equal("12 опор: " + item.CostType.CostSum, Utils.ParseSpecItemTemplate(item, "{2} опор: {CostID}"));
        }

        [Fact]
        public void AddressControlToBuildingFindsTheBuildingWithAndWithoutStreet()
        {
            using (ISession s = Program.InfoPowerRepository.GetSession())
            using (ITransaction t = s.BeginTransaction())
            {
                // A random building number makes each query match only the two buildings saved
                // here.
                string number = Guid.NewGuid().ToString("N").Substring(0, 6);
                Building withStreet = new Building { Address = new Address { Localition = s.Get<Locality>(2), Street = s.Get<Street>(3), Building = number } };
                Building noStreet = new Building { Address = new Address { Localition = s.Get<Locality>(2), Building = number } };
                s.Save(withStreet);
                s.Save(noStreet);
                s.Flush();

                // With a street given, the query must match only the building that has that
                // street.
                Assert.Same(withStreet, Utils.AddressControlToBuilding(new AddressBase { Localition = s.Get<Locality>(2), Street = s.Get<Street>(3), Building = number })
                    .GetExecutableCriteria(s).List<Building>().Single());
                // Without a street, it must match only the building that has none, not the one
                // with the same number on a street.
                Assert.Same(noStreet, Utils.AddressControlToBuilding(new AddressBase { Localition = s.Get<Locality>(2), Building = number })
                    .GetExecutableCriteria(s).List<Building>().Single());
                t.Rollback();
            }
        }

        [Fact]
        public void StatusComboBoxMapsItsItemsToStatuses()
        {
            StatusComboBox combo = new StatusComboBox();
            combo.Items.AddRange(StatusComboBox.appStatus);
            // Index 6 maps to Over, 7 to All and 8 to Old.
            combo.SelectedIndex = 6;
            Assert.Equal(TCStatus.Over, combo.SelectedStatus);
            combo.SelectedIndex = 7;
            Assert.Equal(TCStatus.All, combo.SelectedStatus);
            combo.SelectedIndex = 8;
            Assert.Equal(TCStatus.Old, combo.SelectedStatus);
        }
    }
}
