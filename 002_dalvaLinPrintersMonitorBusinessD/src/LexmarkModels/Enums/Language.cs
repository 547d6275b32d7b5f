namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Enums
{
    /// <summary>
    /// Language of a device's web pages, which picks the page parser.
    /// </summary>
    public enum Language
    {
        Unknown,
        EN_EN,
        ES_ES,
        PT_BR
    }
}
