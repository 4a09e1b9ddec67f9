namespace TelreRo.HomeManager.Tests
{
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Starts each test on a new database, as the program creates it, and reaches into forms.
    /// </summary>
    public abstract class FormTest
    {
        protected FormTest()
        {
            File.Delete("HomeManagerTests.db");
            Program.CreateDatabase();
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Shows the form modally, as the program does, and closes it at the first idle moment
        /// after calling whenIdle.
        /// </summary>
        protected static void ShowUntilIdle(Form form, System.Action whenIdle)
        {
            System.EventHandler idle = null;
            idle = (sender, e) =>
            {
                Application.Idle -= idle;
                whenIdle();
                form.Close();
            };
            Application.Idle += idle;
            form.ShowDialog();
        }

        /// <summary>
        /// Clicks the button and closes the message box that the click shows, returning its
        /// caption (null when none showed).
        /// </summary>
        protected static string ClickAndCloseMessage(Form form, Button button)
        {
            string caption = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open != form)
                        {
                            timer.Stop();
                            caption = open.Text;
                            open.Close();
                            break;
                        }
                    }
                };
                timer.Start();
                button.PerformClick();
            }
            return caption;
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
