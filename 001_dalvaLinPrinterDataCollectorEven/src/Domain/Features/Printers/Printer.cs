namespace dalvaLin.PrinterDataCollector.Domain.Features.Printers
{
    /// <summary>
    /// A printer stored in the local database: its address and the SNMP entry it is read with.
    /// </summary>
    public class Printer
    {
        public int Id { get; set; }
        public string Address { get; set; }
        public int SnmpEntryId { get; set; }
        public bool IsRemoved { get; set; }
    }
}
