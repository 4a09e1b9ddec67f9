/*
 * Drives the import dialog end to end on throwaway .hdb files in the temp folder, with the fresh
 * database that FormTest builds before each test. Import types the path, raises a key release,
 * reads the file-info label and clicks OK. It returns that text, the caption of the message box
 * the click showed, and the added and skipped labels. The tests cover a first import, a repeat
 * that skips every item, a text file under a .hdb name, and a missing file.
 */
namespace TelreRo.HomeManager.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Data.Sqlite;
    using TelreRo.HomeManager.BLL;
    using Xunit;

    public class ImportFromHM2005Tests : FormTest
    {
        private static string NewFile(string sql)
        {
            // A new Guid for each file keeps tests from sharing a file or meeting one left over
            // from an earlier run.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".hdb");
            using (var connection = new SqliteConnection("Data Source=" + path))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
            return path;
        }

        /// <summary>
        /// Opens the dialog, types the path as a user would and clicks Import.
        /// </summary>
        private static string[] Import(string path)
        {
            using (var dialog = new ImportFromHM2005())
            {
                dialog.Show();
                var file = Find<TextBox>(dialog, "txtFile");
                file.Text = path;
                // OnKeyUp is protected on Control, so reflection raises it as releasing a key
                // after typing would. The key chosen carries no meaning, and labelFileInfo is read
                // only after this call.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(file, new object[] { new KeyEventArgs(Keys.B) });
                var added = Find<Label>(dialog, "labelRecordsAdded");
                var skipped = Find<Label>(dialog, "labelRecordsSkipped");
                string info = Find<Label>(dialog, "labelFileInfo").Text;
                // The click runs the import. The message box it shows is closed and its caption
                // returned, or null if none showed.
                string caption = ClickAndCloseMessage(dialog, Find<Button>(dialog, "btnOk"));
                return new[] { info, caption, added.Text, skipped.Text };
            }
        }

        private static int AssetCount()
        {
            var assets = new Asset();
            assets.LoadAll();
            return assets.RowCount;
        }

        [Fact]
        public void ImportsEveryItemOnceAndSkipsThemTheSecondTime()
        {
            string path = NewFile("CREATE TABLE HomeInventory (ItemName TEXT, Description TEXT);" +
                "INSERT INTO HomeInventory VALUES ('Fridge', 'Kitchen'), ('Sofa', 'Lounge'), ('Drill', 'Garage')");

            var first = Import(path);
            Assert.Contains("contains 3 inventory items", first[0]);
            Assert.Equal("Finished", first[1]);
            Assert.Equal("Imported: 3", first[2]);
            Assert.Equal(3, AssetCount());
            var sofa = new Asset();
            Assert.True(sofa.LoadByName("Sofa"));
            Assert.Equal("Lounge", sofa.Description);

            // The same file again: every name is now found by LoadByName, so all 3 items are
            // skipped and the asset count stays 3.
            var second = Import(path);
            Assert.Equal("Finished", second[1]);
            Assert.Equal("Skipped: 3", second[3]);
            Assert.Equal(3, AssetCount());
        }

        [Fact]
        public void AFileThatIsNoDatabaseIsNotImported()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".hdb");
            // The path exists but holds plain text, so reading it as a database fails and no asset
            // may be added.
            File.WriteAllText(path, "These are not the inventory items you are looking for.");

            var result = Import(path);
            Assert.Contains("unable to read", result[0]);
            Assert.Equal("0 records imported", result[1]);
            Assert.Equal(0, AssetCount());
        }

        [Fact]
        public void AMissingFileIsReported()
        {
            Assert.Equal("Missing file", Import(Path.Combine(Path.GetTempPath(), "none.hdb"))[1]);
        }
    }
}
