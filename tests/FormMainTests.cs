/*
 * Checks the form's state before and after the start page's OK button, and how the authentication
 * mode gates the login fields. Until OK is clicked, the database and path groups are disabled and
 * the info text starts with a "Kom igång:" guide; OK empties the text, enables both groups and
 * hides itself. Index 1, SQL Server Authentication, enables user name and password, and index 0
 * disables them again.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ImageBank.ExportTool.Tests.Ui;

namespace ImageBank.ExportTool.Tests
{
    public class FormMainTests
    {
        [Fact]
        public void StartDisablesGroupsUntilOk()
        {
            // Start, not StartAndOk, so that the state before OK can be checked.
            using (FormMain form = Start())
            {
                var mode = Find<ComboBox>(form, "comboBoxAuthenticationMode");
                Assert.StartsWith("Kom igång:", Info(form));
                Assert.False(Find<GroupBox>(form, "groupBoxDB").Enabled);
                Assert.False(Find<GroupBox>(form, "groupBoxPath").Enabled);
                Assert.Equal(new object[] { "Window Authentication", "SQL Server Authentication" }, mode.Items.Cast<object>());
                Assert.Equal(0, mode.SelectedIndex);

                Find<Button>(form, "buttonInfoOk").PerformClick();
                Assert.Equal(string.Empty, Info(form));
                Assert.True(Find<GroupBox>(form, "groupBoxDB").Enabled);
                Assert.True(Find<GroupBox>(form, "groupBoxPath").Enabled);
                Assert.False(Find<Button>(form, "buttonInfoOk").Visible);
            }
        }

        [Fact]
        public void AuthenticationModeEnablesLoginOnlyForSqlServer()
        {
            using (FormMain form = StartAndOk())
            {
                Assert.False(Find<TextBox>(form, "textBoxUserName").Enabled);
                Find<ComboBox>(form, "comboBoxAuthenticationMode").SelectedIndex = 1;
                Assert.True(Find<TextBox>(form, "textBoxUserName").Enabled);
                Assert.True(Find<TextBox>(form, "textBoxPassword").Enabled);
                Find<ComboBox>(form, "comboBoxAuthenticationMode").SelectedIndex = 0;
                Assert.False(Find<TextBox>(form, "textBoxPassword").Enabled);
            }
        }
    }
}
