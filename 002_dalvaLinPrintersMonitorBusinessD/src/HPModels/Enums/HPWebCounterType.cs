namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Enums
{
    /// <summary>
    /// Paper sizes of the usage page's impressions-by-media-size table; the names are written into
    /// the page keys as they are ("...Print.A4.Color").
    /// </summary>
    public enum HPWebCounterType
    {
        A3,

        A4
    }
}
