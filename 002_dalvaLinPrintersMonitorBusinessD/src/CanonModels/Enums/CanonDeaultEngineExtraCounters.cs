namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Enums
{
    /// <summary>
    /// Counter table indexes that CanonDefaultEngine and CanonDefaultEngine2 read besides the ones
    /// they read explicitly: each name is "C_" and the index, and is also the CounterType the value
    /// is stored under.
    /// </summary>
    public enum CanonDeaultEngineExtraCounters
    {
        C_913,
        C_914
    }
}
