namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Enums
{
    /// <summary>
    /// Units a supply reports in prtMarkerSuppliesSupplyUnit, compared with Supply.Unit. ML,
    /// Percent and ImpressionesRestantes carry the Printer-MIB numbers of tenthsOfMilliliters(15),
    /// percent(19) and impressions(7); ImpressionesEquivalentesRestantes has no Printer-MIB
    /// counterpart and takes items(18).
    /// </summary>
    public enum GeneralUnits
    {
        ML = 15,

        Percent = 19,

        ImpressionesRestantes = 7,

        ImpressionesEquivalentesRestantes = 18
    }
}
