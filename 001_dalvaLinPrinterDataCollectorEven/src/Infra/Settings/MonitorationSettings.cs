using dalvaLin.PrinterDataCollector.Domain.Features.Parameters;

namespace dalvaLin.PrinterDataCollector.Infra.Settings
{
    /// <summary>
    /// The monitoring settings, loaded once at start from the stored parameters.
    /// </summary>
    public class MonitorationSettings
    {
        /// <summary>
        /// The parameter that turns the events collection off when it is "false".
        /// </summary>
        public const string EventsMonitorationParameter = "EventsMonitoration";

        /// <summary>
        /// False only when the parameter says so; a database without it collects events.
        /// </summary>
        public bool IsEventsMonitorationEnabled { get; }

        public MonitorationSettings(IParameterRepository parameterRepository)
        {
            IsEventsMonitorationEnabled = parameterRepository.GetValue(EventsMonitorationParameter) != "false";
        }
    }
}
