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

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
