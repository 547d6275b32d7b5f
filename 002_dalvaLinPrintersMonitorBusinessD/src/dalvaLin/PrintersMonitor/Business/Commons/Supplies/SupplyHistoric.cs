/*
 * Holds one supply's values as stored in a reading, as plain settable properties with no logic of
 * their own.
 */
namespace dalvaLin.PrintersMonitor.Business.Commons.Supplies
{
    /// <summary>
    /// One supply as it stood in a stored reading; SupplyReading compares these.
    /// </summary>
    public class SupplyHistoric
    {
        public string Description { get; set; }
        public string ColorValue { get; set; }
        public string ClientControlID { get; set; }
        public int SupplyTypeID { get; set; }
        public int StatusRemain { get; set; }
        public int Capacity { get; set; }
        public string PartNumber { get; set; }
        public string SerialNumber { get; set; }

        /// <summary>
        /// Starts every text property as empty, so a new instance has no null strings; the numbers,
        /// StatusRemain and Capacity among them, start at 0 rather than the -2 unknown marker that
        /// Supply uses.
        /// </summary>
        public SupplyHistoric()
        {
            Description = string.Empty;
            ColorValue = string.Empty;
            ClientControlID = string.Empty;
            PartNumber = string.Empty;
            SerialNumber = string.Empty;
        }
    }
}
