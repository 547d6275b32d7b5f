namespace dalvaLin.PrintersMonitor.Business.Commons.Supplies
{
    /// <summary>
    /// Kind of a supply. Where a name matches, the value is the RFC 3805 prtMarkerSuppliesType
    /// code, so an SNMP integer can be cast to it; the other kinds follow from 101 on.
    /// </summary>
    public enum SupplyType
    {
        Other = 1,
        Unknown = 2,
        Toner = 3,
        WasteToner = 4,
        /// <summary>
        /// Misspelt twin of WasteToner, used by some models.
        /// </summary>
        WasterToner = 4,
        Ink = 5,
        InkCartridge = 6,
        Ribbon = 7,
        WasteInk = 8,
        /// <summary>
        /// Misspelt twin of WasteInk, used by some models.
        /// </summary>
        WateInk = 8,
        OPC = 9,
        Developer = 10,
        WasteWax = 14,
        Fuser = 15,
        CleanerUnit = 18,
        TransferUnit = 20,
        TonerCartidge = 21,
        Staples = 32,
        PaperFeed = 101,
        PhotoConductor = 102,
        ImageFuserKit = 103,
        MaintenanceKit = 104,
        Belt = 105,
        TransferRoller = 106,
        Laser = 107,
        ImageTransferKit = 108,
        PaperDust = 109,
        Filter = 110
    }
}
