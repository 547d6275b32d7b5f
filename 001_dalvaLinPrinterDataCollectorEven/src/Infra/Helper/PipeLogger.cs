namespace dalvaLin.PrinterDataCollector.Infra.Helper
{
    public class PipeLogger : IRemoteLogger
    {
        private readonly PipeClient _pipeClient;

        public PipeLogger(PipeClient pipeClient)
        {
            _pipeClient = pipeClient;
        }

        public void Log(string message)
        {
            _pipeClient.WriteLine(message);
        }
    }
}
