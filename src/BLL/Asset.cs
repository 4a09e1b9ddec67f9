/*
 * Maps the Asset table through BusinessEntity. LoadByName loads the rows whose Name equals the
 * argument and makes the first one current, and Name and Description read or write that current
 * row.
 */
namespace TelreRo.HomeManager.BLL
{
    using MyGeneration.dOOdads;

    /// <summary>
    /// An item of the inventory: a row of table Asset.
    /// </summary>
    public class Asset : BusinessEntity
    {
        public Asset()
            : base("Asset", "Asset_ID")
        {
        }

        public bool LoadByName(string name)
        {
            return Load("Name", name);
        }

        public string Name
        {
            get { return GetColumn<string>("Name"); }
            set { SetColumn("Name", value); }
        }

        public string Description
        {
            get { return GetColumn<string>("Description"); }
            set { SetColumn("Description", value); }
        }
    }
}
