namespace dalvaLin.PrintersMonitor.Business.Commons.Supplies
{
    /// <summary>
    /// One consumable of a printer (toner, ink, drum, ...) with its level and remaining share.
    /// </summary>
    public class Supply
    {
        public string Description { get; set; }
        public SupplyType Type { get; set; }
        /// <summary>
        /// Full capacity in Unit; -2 means unknown, so Level is then taken as a percentage.
        /// </summary>
        public int MaxCapacity { get; set; }
        /// <summary>
        /// Current level in Unit; negative values are the Printer-MIB markers (-2 unknown,
        /// -3 some remaining) or the models' own (-100, -999).
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// Remaining share in percent, worked out by CalcStatusSupply.
        /// </summary>
        public int StatusRemain { get; set; }
        /// <summary>
        /// Printer-MIB prtMarkerSuppliesSupplyUnit (7 impressions, 13 tenths of grams, 19 percent, ...).
        /// </summary>
        public int Unit { get; set; }
        public string ColorantValue { get; set; }
        public int ColorantIndex { get; set; }
        public string PartNumber { get; set; }
        public string SerialNumber { get; set; }
        public string ClientControlID { get; set; }

        public Supply()
        {
            Description = string.Empty;
            Type = SupplyType.Other;
            MaxCapacity = -2;
            Level = -2;
            StatusRemain = -2;
            ColorantValue = string.Empty;
            PartNumber = string.Empty;
            SerialNumber = string.Empty;
            ClientControlID = string.Empty;
        }

        public Supply(SupplyType type) : this()
        {
            Type = type;
        }

        /// <summary>
        /// Sets StatusRemain from MaxCapacity and Level: the level as a share of a known capacity,
        /// the level itself when the capacity is unknown (it is then a percentage), and a negative
        /// level as it is.
        /// </summary>
        public void CalcStatusSupply()
        {
            if (Level < 0)
            {
                StatusRemain = Level;
            }
            else if (MaxCapacity > 0)
            {
                StatusRemain = (int)Math.Min(100L, (long)Level * 100 / MaxCapacity);
            }
            else
            {
                StatusRemain = Math.Min(100, Level);
            }
        }

        /// <summary>
        /// Takes the capacity and level given, then works out StatusRemain; when countsUse is true
        /// the level counts what was used, so the remaining share is the rest of 100.
        /// </summary>
        public void CalcStatusSupply(int maxCapacity, int level, bool countsUse)
        {
            MaxCapacity = maxCapacity;
            Level = level;
            CalcStatusSupply();

            if (countsUse && StatusRemain >= 0)
            {
                StatusRemain = 100 - StatusRemain;
            }
        }
    }
}
