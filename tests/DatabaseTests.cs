/*
 * Drives FormMain's database group through the Ui helpers and checks what reaches its combo box,
 * its info text and its buttons. Every test first gets past the start page with StartAndOk and
 * then lists or picks databases, sometimes under a SQL login, before asserting on the Swedish
 * messages the form writes. A modal dialog would block the click, so actions that open one run
 * inside AnsweringDialogs, whose return value counts the dialogs it closed.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ImageBank.ExportTool.Tests.Ui;

namespace ImageBank.ExportTool.Tests
{
    // Runs against the SQL Server stand-in that test.sh starts.
    public class DatabaseTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ListingDatabasesFillsCombo(bool sqlServerAuthentication)
        {
            using (FormMain form = StartAndOk())
            {
                if (sqlServerAuthentication)
                    SqlLogin(form, Password);
                Find<Button>(form, "buttonDBLoad").PerformClick();
                Assert.Equal(new object[] { "master", "ImageBank" }, Find<ComboBox>(form, "comboBoxDatabase").Items.Cast<object>());
                Assert.Contains("Antal databasnamn tillagda: 2", Info(form));
            }
        }

        [Fact]
        public void RefusedLoginShowsErrorWhenListing()
        {
            using (FormMain form = StartAndOk())
            {
                SqlLogin(form, "wrong");
                // Exactly one dialog is expected to open when the refused login makes the listing
                // fail.
                Assert.Equal(1, AnsweringDialogs(() => Find<Button>(form, "buttonDBLoad").PerformClick()));
                Assert.Contains("Felaktig databaskoppling!", Info(form));
            }
        }

        [Fact]
        public void PickingDatabaseLoadsRows()
        {
            using (FormMain form = StartAndOk())
            {
                Pick(form, "ImageBank");
                Assert.Contains("Patienter hittade i databasen: 4", Info(form));
                Assert.Contains("ImageSets hittade i databasen: 3", Info(form));
                Assert.DoesNotContain("Ingen data hittades", Info(form));
            }
        }

        [Fact]
        public void PickingDatabaseWithoutTablesFindsNoData()
        {
            using (FormMain form = StartAndOk())
            {
                // Picking master, which holds no tables, is expected to open two dialogs before
                // the info text reports that no data was found.
                Assert.Equal(2, AnsweringDialogs(() => Pick(form, "master")));
                Assert.Contains("Ingen data hittades, kontrollera databaskopplingen!", Info(form));
            }
        }

        [Fact]
        public void FailedConnectionDropsPreviousData()
        {
            using (FormMain form = StartAndOk())
            {
                SqlLogin(form, Password);
                // A source folder and the move mode are set first, so that after ImageBank loads
                // buttonDoWork is enabled and the later failure has something to undo.
                Find<TextBox>(form, "textBoxPath").Text = System.IO.Path.GetTempPath();
                AnsweringDialogs(() => Find<Button>(form, "buttonSetPath").PerformClick());
                Find<RadioButton>(form, "radioButtonMove").Checked = true;
                Pick(form, "ImageBank");
                Assert.True(Find<Button>(form, "buttonDoWork").Enabled);

                // The next selection reconnects with the wrong password; that failure must leave
                // buttonDoWork disabled rather than keep the rows loaded from ImageBank.
                Find<TextBox>(form, "textBoxPassword").Text = "wrong";
                Find<ComboBox>(form, "comboBoxDatabase").SelectedItem = "master";
                Assert.Contains("Ingen data hittades, kontrollera databaskopplingen!", Info(form));
                Assert.False(Find<Button>(form, "buttonDoWork").Enabled);
            }
        }

        [Fact]
        public void HiddenButtonShowsLoadedData()
        {
            using (FormMain form = StartAndOk())
            {
                Pick(form, "ImageBank");
                // OnDoubleClick is protected, so reflection raises labelDatabase's double-click,
                // the gesture that reveals buttonCheckData.
                typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                               .Invoke(Find<Label>(form, "labelDatabase"), new object[] { System.EventArgs.Empty });
                var show = Find<Button>(form, "buttonCheckData");
                Assert.True(show.Visible);
                show.PerformClick();
                // Anna has an empty SSN, so nothing stands between "SSN: " and the comma.
                Assert.Contains("FN: Anna, LN:Berg, SSN: , BD: 1980-03-15, PN: 1234", Info(form));
                Assert.Contains("ISD: 2011-01-05, L: CT/head", Info(form));
                // An image set with an empty label ends its line right after "L: ".
                Assert.Contains("ISD: 2012-02-06, L: " + System.Environment.NewLine, Info(form));
            }
        }
    }
}
