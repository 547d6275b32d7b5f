namespace dalvaLin.PrinterDataCollector.Domain.Features.Parameters
{
    public interface IParameterRepository
    {
        /// <summary>
        /// The value of the parameter named name; null when it is not stored.
        /// </summary>
        string GetValue(string name);
    }
}
