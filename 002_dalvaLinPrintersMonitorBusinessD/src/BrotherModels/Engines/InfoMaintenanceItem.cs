namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines
{
    /// <summary>
    /// One record of a Brother maintenance block: its id, its tag, the length of its content and
    /// the content bytes.
    /// </summary>
    public class InfoMaintenanceItem
    {
        public byte ID { get; set; }
        public byte Tag { get; set; }
        public byte Length { get; set; }
        public byte[] Content { get; set; }
    }
}
