using dalvaLin.PrintersMonitor.Business.Commons.Counters;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    /// <summary>
    /// One counter row of a model's web page: its label ("Print; Printed Sheets" is the row Print
    /// of the table Printed Sheets), the counter type it fills and the two flags of
    /// LexmarkStatistics.GetCounterInHtmlWhere.
    /// </summary>
    public class ModelWebCounter
    {
        public ModelWebCounter(string label, CounterType type, bool addToCountersList, bool isColorCounter)
        {
            Label = label;
            Type = type;
            AddToCountersList = addToCountersList;
            IsColorCounter = isColorCounter;
        }

        public string Label { get; }

        public CounterType Type { get; }

        public bool AddToCountersList { get; }

        public bool IsColorCounter { get; }
    }
}
