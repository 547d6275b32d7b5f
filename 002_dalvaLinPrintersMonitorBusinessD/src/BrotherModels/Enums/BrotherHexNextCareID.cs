namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Enums
{
    /// <summary>
    /// Record ids of a Brother next-care block, read by BrotherHexNextCare.
    /// </summary>
    public enum BrotherHexNextCareID : byte
    {
    }
}
