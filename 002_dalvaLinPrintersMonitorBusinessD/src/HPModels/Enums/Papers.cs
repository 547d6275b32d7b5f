namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Enums
{
    /// <summary>
    /// Paper sizes of the HP per-paper usage walk (.1.3.6.1.4.1.11.2.3.9.4.2.1.1.16): the value is
    /// the size code of the walk's last-but-one component, the HP (PCL) media-size code, as in the
    /// A3 reads of .16.1.1.1.27.0 and the Letter/A5/A4 reads of .16.1.38.1.2/25/26.0. Each name is
    /// also a CounterType name, because the per-paper counters are built from it.
    /// </summary>
    public enum Papers
    {
        Executive = 1,

        Letter = 2,

        Legal = 3,

        A5 = 25,

        A4 = 26,

        A3 = 27
    }
}
