namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines
{
    /// <summary>
    /// One row of the HP per-paper usage walk: the OID read, its value as text, and what the OID
    /// tells of the row (media type "Simplex"/"Duplex"/..., a Papers name or "Scan", and "Mono",
    /// "Color" or "Scan").
    /// </summary>
    public class HpPaper
    {
        public string OID { get; set; }

        public string Value { get; set; }

        public string MediaType { get; set; }

        public string PaperType { get; set; }

        public string Color { get; set; }
    }
}
