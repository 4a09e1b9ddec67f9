/*
 * Drives RepairItemForm against the fresh database FormTest creates, finding controls by name and
 * checking the one Repair row that ends up stored. The tests cover adding a repair, editing one,
 * cost validation, and a disposed form that must stop validating when idle.
 */
namespace TelreRo.HomeManager.Tests
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using TelreRo.HomeManager.BLL;
    using TelreRo.HomeManager.Common;
    using TelreRo.HomeManager.Forms;
    using Xunit;

    public class RepairItemFormTests : FormTest
    {
        /// <summary>
        /// Setting Text raises no key presses, so no key filter can stop a value such as "1.2.3"
        /// from reaching a box.
        /// </summary>
        private static void Fill(Form form, string problem, string service, string material, string labor)
        {
            Find<TextBox>(form, "_txtProblemSummary").Text = problem;
            Find<TextBox>(form, "_txtServiceSummary").Text = service;
            Find<TextBox>(form, "_txtMaterialCost").Text = material;
            Find<TextBox>(form, "_txtLaborCost").Text = labor;
        }

        private static Repair Stored()
        {
            var repair = new Repair();
            repair.LoadAll();
            // Fails unless exactly one repair is stored, so each test may save only one.
            Assert.Equal(1, repair.RowCount);
            return repair;
        }

        [Fact]
        public void OkInANewFormStoresOneRepairOfTheSelectedAsset()
        {
            ApplicationModel.SelectedAssetId = 2;
            using (var form = new RepairItemForm())
            {
                form.Show();
                Find<DateTimePicker>(form, "_txtProblemDate").Value = new DateTime(2026, 3, 1);
                Fill(form, "Leaking tap", "Washer replaced", "12.50", "30");
                Find<Button>(form, "btnOk").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            var repair = Stored();
            Assert.Equal(2, repair.Asset_ID);
            Assert.Equal(new DateTime(2026, 3, 1), repair.ProblemDate);
            // The repair date picker is never set, so a new repair is expected to store today's
            // date without a time of day.
            Assert.Equal(DateTime.Today, repair.RepairDate);
            // The text is stored as UTF-16 bytes, so it is decoded with Encoding.Unicode.
            Assert.Equal("Leaking tap", Encoding.Unicode.GetString(repair.Problem));
            Assert.Equal("Washer replaced", Encoding.Unicode.GetString(repair.Solution));
            Assert.Equal(12.5F, repair.MaterialCost);
            Assert.Equal(30F, repair.LaborCost);
        }

        [Fact]
        public void EditShowsTheRepairAndOkStoresTheChange()
        {
            ApplicationModel.SelectedAssetId = 2;
            var repair = new Repair();
            // The row is saved straight through the entity. In the empty table it takes key 1,
            // which the form is then opened with.
            repair.AddNew();
            repair.Asset_ID = 2;
            repair.Problem = Encoding.Unicode.GetBytes("Cracked screen");
            repair.Solution = Encoding.Unicode.GetBytes("Screen replaced");
            repair.ProblemDate = new DateTime(2025, 5, 6);
            repair.RepairDate = new DateTime(2025, 5, 9);
            repair.MaterialCost = 1.2F;
            repair.LaborCost = 40F;
            repair.Save();

            using (var form = new RepairItemForm(1))
            {
                form.Show();
                Assert.Equal("Cracked screen", Find<TextBox>(form, "_txtProblemSummary").Text);
                Assert.Equal("Screen replaced", Find<TextBox>(form, "_txtServiceSummary").Text);
                Assert.Equal(new DateTime(2025, 5, 9), Find<DateTimePicker>(form, "_txtRepairDate").Value);
                Assert.Equal("1.2", Find<TextBox>(form, "_txtMaterialCost").Text);
                Assert.Equal("40", Find<TextBox>(form, "_txtLaborCost").Text);
                Find<TextBox>(form, "_txtLaborCost").Text = "55.25";
                Find<Button>(form, "btnOk").PerformClick();
            }

            repair = Stored();
            // Only labor cost was changed, and the other checks show the edit leaves the untouched
            // columns as stored.
            Assert.Equal(55.25F, repair.LaborCost);
            Assert.Equal(1.2F, repair.MaterialCost);
            Assert.Equal("Cracked screen", Encoding.Unicode.GetString(repair.Problem));
            Assert.Equal(new DateTime(2025, 5, 6), repair.ProblemDate);
        }

        [Fact]
        public void AnInvalidCostDisablesOkAndAnEmptyCostSavesZero()
        {
            string error = null;
            bool okEnabled = true;
            using (var form = new RepairItemForm())
            {
                Fill(form, "", "", "1.2.3", "");
                // The first form never gets OK; it is read at its first idle moment and then
                // closed. This is why the second form's save is the only row Stored finds.
                ShowUntilIdle(form, () =>
                {
                    error = Field<ErrorProvider>(form, "_errorProvider1").GetError(Find<TextBox>(form, "_txtMaterialCost"));
                    okEnabled = Find<Button>(form, "btnOk").Enabled;
                });
            }
            Assert.Equal("Not a valid number.", error);
            Assert.False(okEnabled);

            using (var form = new RepairItemForm())
            {
                form.Show();
                Fill(form, "", "", "", "");
                Find<Button>(form, "btnOk").PerformClick();
            }

            var repair = Stored();
            Assert.Equal(0F, repair.MaterialCost);
            Assert.Equal(0F, repair.LaborCost);
        }

        [Fact]
        public void ADisposedFormNoLongerValidatesWhenIdle()
        {
            var form = new RepairItemForm();
            var ok = Find<Button>(form, "btnOk");
            Fill(form, "", "", "1.2.3", "");
            // The form is disposed while an invalid cost sits in a box, then OK is enabled by hand
            // and another form runs until idle. OK staying enabled shows the disposed form no
            // longer acts on Application.Idle.
            form.Dispose();
            ok.Enabled = true;
            using (var other = new Form())
            {
                ShowUntilIdle(other, () => { });
            }
            Assert.True(ok.Enabled);
        }
    }
}
