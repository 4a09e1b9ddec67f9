namespace TelreRo.HomeManager.BLL
{
    using System;

    /// <summary>
    /// Imports the inventory items of a Home Manager 2005 data file as assets.
    /// </summary>
    public class HM2005Importer
    {
        /// <summary>
        /// Raised for each item added as an asset.
        /// </summary>
        public event EventHandler RecordAdded;

        /// <summary>
        /// Raised for each item passed over because an asset of its name is already there.
        /// </summary>
        public event EventHandler RecordSkipped;

        public void Import(string path)
        {
            var inventory = new HomeInventory2005(path);
            if (!inventory.LoadAll())
            {
                return;
            }
            do
            {
                var asset = new Asset();
                if (asset.LoadByName(inventory.ItemName))
                {
                    RecordSkipped?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    asset.AddNew();
                    asset.Name = inventory.ItemName;
                    asset.Description = inventory.Description;
                    asset.Save();
                    RecordAdded?.Invoke(this, EventArgs.Empty);
                }
            }
            while (inventory.MoveNext());
        }
    }
}
