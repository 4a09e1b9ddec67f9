/*
 * Maps the Repair table through BusinessEntity, one property per column of the current row, so a
 * Load or AddNew has to come before any property is read or set. Problem and Solution are raw
 * bytes, while the s_ properties give the two costs as text.
 */
namespace TelreRo.HomeManager.BLL
{
    using System;
    using System.Globalization;
    using MyGeneration.dOOdads;

    /// <summary>
    /// A repair of an asset: a row of table Repair.
    /// </summary>
    public class Repair : BusinessEntity
    {
        public Repair()
            : base("Repair", "Repair_ID")
        {
        }

        /// <summary>
        /// Returns false when no row has this key, and then there is no current row to read.
        /// </summary>
        public bool LoadByPrimaryKey(int repairId)
        {
            return Load("Repair_ID", repairId);
        }

        public int Asset_ID
        {
            get { return GetColumn<int>("Asset_ID"); }
            set { SetColumn("Asset_ID", value); }
        }

        public string Materials
        {
            get { return GetColumn<string>("Materials"); }
            set { SetColumn("Materials", value); }
        }

        public byte[] Problem
        {
            get { return GetColumn<byte[]>("Problem"); }
            set { SetColumn("Problem", value); }
        }

        public byte[] Solution
        {
            get { return GetColumn<byte[]>("Solution"); }
            set { SetColumn("Solution", value); }
        }

        public DateTime ProblemDate
        {
            get { return GetColumn<DateTime>("ProblemDate"); }
            set { SetColumn("ProblemDate", value); }
        }

        public DateTime RepairDate
        {
            get { return GetColumn<DateTime>("RepairDate"); }
            set { SetColumn("RepairDate", value); }
        }

        public float MaterialCost
        {
            get { return GetColumn<float>("MaterialCost"); }
            set { SetColumn("MaterialCost", value); }
        }

        public float LaborCost
        {
            get { return GetColumn<float>("LaborCost"); }
            set { SetColumn("LaborCost", value); }
        }

        /// <summary>
        /// The invariant culture makes the decimal separator always a point. For example, 12.5
        /// gives "12.5" rather than "12,5" under a culture that writes a decimal comma.
        /// </summary>
        public string s_MaterialCost
        {
            get { return MaterialCost.ToString(CultureInfo.InvariantCulture); }
        }

        public string s_LaborCost
        {
            get { return LaborCost.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
