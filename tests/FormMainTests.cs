using System.Linq;
using System.Windows.Forms;
using ImageBank.ExportTool;
using Xunit;

namespace ImageBank.ExportTool.Tests
{
    public class FormMainTests
    {
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void StartDisablesGroupsUntilOk()
        {
            using (var form = new FormMain())
            {
                form.Show();
                Application.DoEvents();
                var info = Find<TextBox>(form, "textBoxInfo");
                var mode = Find<ComboBox>(form, "comboBoxAuthenticationMode");
                Assert.StartsWith("Kom igång:", info.Text);
                Assert.False(Find<GroupBox>(form, "groupBoxDB").Enabled);
                Assert.False(Find<GroupBox>(form, "groupBoxPath").Enabled);
                Assert.Equal(new object[] { "Window Authentication", "SQL Server Authentication" }, mode.Items.Cast<object>());
                Assert.Equal(0, mode.SelectedIndex);

                Find<Button>(form, "buttonInfoOk").PerformClick();
                Assert.Equal(string.Empty, info.Text);
                Assert.True(Find<GroupBox>(form, "groupBoxDB").Enabled);
                Assert.True(Find<GroupBox>(form, "groupBoxPath").Enabled);
                Assert.False(Find<Button>(form, "buttonInfoOk").Visible);
            }
        }
    }
}
