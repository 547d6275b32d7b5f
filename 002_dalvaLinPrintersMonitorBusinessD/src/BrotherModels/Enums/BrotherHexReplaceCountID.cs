namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Enums
{
    /// <summary>
    /// Record ids of a Brother replace-count block, read by BrotherHexReplaceCount.
    /// </summary>
    public enum BrotherHexReplaceCountID : byte
    {
    }
}
