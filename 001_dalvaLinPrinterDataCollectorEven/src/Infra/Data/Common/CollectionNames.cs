namespace dalvaLin.PrinterDataCollector.Infra.Data.Common
{
    /// <summary>
    /// The names of the local database's collections, shared with the parent collector that
    /// writes them.
    /// </summary>
    public static class CollectionNames
    {
        public const string Printers = "printers";
        public const string Parameters = "parameters";
        public const string AddressesToMonitor = "addressesToMonitor";
        public const string Events = "events";
        public const string SnmpEntries = "snmpEntries";
    }
}
