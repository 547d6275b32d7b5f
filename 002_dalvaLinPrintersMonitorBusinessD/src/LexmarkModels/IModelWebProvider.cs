namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    /// <summary>
    /// A model whose counters are rows of a page of its web server: the page address and the rows.
    /// </summary>
    public interface IModelWebProvider
    {
        string Link { get; }

        ModelWebCounter[] ModelWebCounters { get; }
    }
}
