using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.XeroxModels.Interfaces
{
    /// <summary>
    /// A model that reads colour-level counters (ColorLevel_01 to ColorLevel_03).
    /// </summary>
    public interface IColorLevelBehavior
    {
        List<Counter> GetColorLevelListCounters();
    }
}
