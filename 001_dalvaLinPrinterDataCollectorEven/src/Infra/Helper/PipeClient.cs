using System;
using System.IO;
using System.IO.Pipes;
using dalvaLin.PrinterDataCollector.Infra.Settings;

namespace dalvaLin.PrinterDataCollector.Infra.Helper
{
    /// <summary>
    /// The writing end of the anonymous pipe the parent collector passed as --handle. Closing it
    /// tells the parent there is nothing more to read.
    /// </summary>
    public class PipeClient : IDisposable
    {
        private readonly StreamWriter _writer;

        public PipeClient()
        {
            _writer = new StreamWriter(new AnonymousPipeClientStream(PipeDirection.Out, EventsProcessSettings.Handle)) { AutoFlush = true };
        }

        public void WriteLine(string line)
        {
            _writer.WriteLine(line);
        }

        public void Dispose()
        {
            _writer.Dispose();
        }
    }
}
