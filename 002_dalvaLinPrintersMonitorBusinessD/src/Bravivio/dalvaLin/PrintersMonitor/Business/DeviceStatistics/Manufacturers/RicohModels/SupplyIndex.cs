namespace Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    /// <summary>
    /// SUPPLIES GROUP. Supplies are grouped for a unique index number
    /// </summary>
    public enum SupplyIndex : int
    {
        PhotoConductorBlack = 5,
        PhotoConductorColor = 6,
        Belt = 7,
        Fuser = 8
    }

}
