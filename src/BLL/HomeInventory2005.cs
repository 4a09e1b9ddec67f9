namespace TelreRo.HomeManager.BLL
{
    using System.IO;
    using Microsoft.Data.Sqlite;
    using MyGeneration.dOOdads;

    /// <summary>
    /// The inventory items of a Home Manager 2005 data file (.hdb), a SQLite database with table
    /// HomeInventory. It is only read, so it names no key.
    /// </summary>
    public class HomeInventory2005 : BusinessEntity
    {
        public HomeInventory2005(string path)
            : base("HomeInventory", null)
        {
            // SQLite opens the file itself, past Mono's MONO_IOMAP, so a path such as the dialog's
            // "Home Manager\HomeInvData.hdb" takes this platform's separator first.
            ConnectionString = new SqliteConnectionStringBuilder { DataSource = path.Replace('\\', Path.DirectorySeparatorChar) }.ToString();
        }

        public string ItemName
        {
            get { return GetColumn<string>("ItemName"); }
        }

        public string Description
        {
            get { return GetColumn<string>("Description"); }
        }
    }
}
