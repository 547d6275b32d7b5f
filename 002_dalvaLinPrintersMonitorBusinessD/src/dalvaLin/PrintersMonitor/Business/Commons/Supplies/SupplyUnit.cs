namespace dalvaLin.PrintersMonitor.Business.Commons.Supplies
{
    /// <summary>
    /// Units of a plotter's supplies as compared with Supply.Unit. Percent is the Printer-MIB
    /// percent(19), whose level is the remaining status itself. The other three have no Printer-MIB
    /// number: SquareCentimeters and Liters take the values of the GeneralUnits members whose
    /// conversions they share (ML 15, ImpressionesRestantes 7), SquareInches takes items(18).
    /// </summary>
    public enum SupplyUnit
    {
        SquareCentimeters = 15,

        SquareInches = 18,

        Liters = 7,

        Percent = 19
    }
}
