namespace TelreRo.HomeManager
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.Data.Sqlite;
    using TelreRo.HomeManager.Common;
    using TelreRo.HomeManager.Forms;

    public static class Program
    {
        /// <summary>
        /// Arguments: the id of the selected asset, then the id of a repair to edit, if any.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            CreateDatabase();
            ApplicationModel.SelectedAssetId = int.Parse(args[0]);
            using (var form = args.Length > 1 ? new RepairItemForm(int.Parse(args[1])) : new RepairItemForm())
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Creates the tables of Schema.sql that the dbConnection database lacks.
        /// </summary>
        public static void CreateDatabase()
        {
            using (var schema = new StreamReader(typeof(Program).Assembly.GetManifestResourceStream("TelreRo.HomeManager.Schema.sql")))
            using (var connection = new SqliteConnection(ConfigurationManager.AppSettings["dbConnection"]))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = schema.ReadToEnd();
                command.ExecuteNonQuery();
            }
        }
    }
}
