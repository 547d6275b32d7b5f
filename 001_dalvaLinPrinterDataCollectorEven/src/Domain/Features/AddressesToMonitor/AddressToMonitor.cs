namespace dalvaLin.PrinterDataCollector.Domain.Features.AddressesToMonitor
{
    /// <summary>
    /// An address the parent collector monitors; only printers at one of these are read.
    /// </summary>
    public class AddressToMonitor
    {
        public int Id { get; set; }
        public string Address { get; set; }
    }
}
