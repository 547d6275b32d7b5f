namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels.Enums
{
    /// <summary>
    /// Counter table indexes that OceImagePRESSC700 reads besides the ones it reads explicitly:
    /// each name is "C_" and the index, and is also the CounterType the value is stored under.
    /// </summary>
    public enum OceDefaultEngineExtraCounters
    {
        C_913,
        C_914
    }
}
