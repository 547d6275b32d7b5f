namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels.Engines
{
    /// <summary>
    /// OIDs shared by the Ricoh counter engines.
    /// </summary>
    public static class Internal
    {
        /// <summary>
        /// Root of the Ricoh private MIB that the engines append their sub-identifiers to, e.g.
        /// OIDBase + ".2.19.5.1.9.14".
        /// </summary>
        public const string OIDBase = ".1.3.6.1.4.1.367.3.2.1";
    }
}
