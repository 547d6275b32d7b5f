namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Enums
{
    /// <summary>
    /// Record ids of the Brother counter block (brInfoCounter, .1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.10.0).
    /// </summary>
    public enum BrotherHexId : byte
    {
        TotalMono = 1,
        TotalColor = 2,
        TotalDuplexPrint = 3,
        TotalDuplexPrintMono = 4,
        TotalDuplexPrintColor = 5,
        TotalSquareMeters = 6
    }
}
