namespace dalvaLin.PrinterDataCollector.Domain.Features.Parameters
{
    /// <summary>
    /// One named setting stored by the parent collector, as text.
    /// </summary>
    public class Parameter
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
