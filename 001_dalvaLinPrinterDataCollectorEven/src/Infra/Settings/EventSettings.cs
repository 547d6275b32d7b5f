using System.IO;
using System.Xml.Serialization;
using dalvaLin.PrinterDataCollector.Domain.Features.Parameters;
using dalvaLin.PrintersMonitor.Business.Commons.Events;

namespace dalvaLin.PrinterDataCollector.Infra.Settings
{
    /// <summary>
    /// The events settings, loaded once at start from the stored parameters.
    /// </summary>
    public class EventSettings
    {
        /// <summary>
        /// The parameter holding the discard rules, an EventsRulesManager serialized as XML.
        /// </summary>
        public const string EventsRulesParameter = "EventsRules";

        /// <summary>
        /// The rules whose matching alerts are not stored; none when the parameter is missing.
        /// </summary>
        public EventsRulesManager EventsRulesManager { get; }

        public EventSettings(IParameterRepository parameterRepository)
        {
            string rules = parameterRepository.GetValue(EventsRulesParameter);

            EventsRulesManager = rules == null
                ? new EventsRulesManager()
                : (EventsRulesManager)new XmlSerializer(typeof(EventsRulesManager)).Deserialize(new StringReader(rules));
        }
    }
}
