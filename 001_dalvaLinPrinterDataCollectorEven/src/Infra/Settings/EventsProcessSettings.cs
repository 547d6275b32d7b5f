using dalvaLin.PrinterDataCollector.Infra.Helper;

namespace dalvaLin.PrinterDataCollector.Infra.Settings
{
    /// <summary>
    /// The arguments the parent collector starts this process with.
    /// </summary>
    public static class EventsProcessSettings
    {
        private const string HandleArg = "--handle";
        private const string LocalDatabasePathArg = "--localDatabasePath";

        /// <summary>
        /// The anonymous pipe handle to write the run's lines to.
        /// </summary>
        public static string Handle { get; private set; }

        /// <summary>
        /// The LiteDB file holding the printers, parameters and events.
        /// </summary>
        public static string LocalDatabasePath { get; private set; }

        public static string[] GetRequiredArgs()
        {
            return new[] { HandleArg, LocalDatabasePathArg };
        }

        /// <summary>
        /// Takes the values of the required arguments, which CommandLineArgsParser has found
        /// present.
        /// </summary>
        public static void ValidateArgs()
        {
            Handle = CommandLineArgsParser.GetArgValue(HandleArg);
            LocalDatabasePath = CommandLineArgsParser.GetArgValue(LocalDatabasePathArg);
        }
    }
}
