namespace dalvaLin.PrinterDataCollector.Infra.Helper
{
    /// <summary>
    /// Tells the parent collector what the run did, one line at a time.
    /// </summary>
    public interface IRemoteLogger
    {
        void Log(string message);
    }
}
