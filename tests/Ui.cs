using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImageBank.ExportTool.Tests
{
    // Drives FormMain as Program creates it; its controls are private, so they are found by name.
    static class Ui
    {
        // The SQL login that stubs/server.sh gives the SQL Server stand-in.
        public const string Login = "sa", Password = "Stand-in1";

        public static FormMain Start()
        {
            var form = new FormMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static FormMain StartAndOk()
        {
            FormMain form = Start();
            Find<Button>(form, "buttonInfoOk").PerformClick();
            return form;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        public static string Info(Form form)
        {
            return Find<TextBox>(form, "textBoxInfo").Text;
        }

        public static void SqlLogin(Form form, string password)
        {
            Find<ComboBox>(form, "comboBoxAuthenticationMode").SelectedIndex = 1;
            Find<TextBox>(form, "textBoxUserName").Text = Login;
            Find<TextBox>(form, "textBoxPassword").Text = password;
        }

        // Lists the databases with "..." and picks one, as a user does.
        public static void Pick(Form form, string database)
        {
            Find<Button>(form, "buttonDBLoad").PerformClick();
            Find<ComboBox>(form, "comboBoxDatabase").SelectedItem = database;
        }

        // MessageBox.Show and the folder dialog are modal: the timer answers "OK" to every dialog
        // that opens while the action runs.
        public static int AnsweringDialogs(System.Action action)
        {
            int closed = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Controls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    closed++;
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return closed;
        }
    }
}
