using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using System.Collections.Generic;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.BrotherModels.Engines
{
    /// <summary>
    /// Parses the Brother maintenance block (brInfoMaintenance, .1.3.6.1.4.1.2435.2.3.9.4.2.1.5.5.8.0)
    /// into supplies. The block is a run of records, each an id byte, a tag byte, a length byte and
    /// that many content bytes, ended by 0xFF. The content of the ids below, read big-endian, is the
    /// part's remaining life in hundredths of a percent (the ids BrotherHexInfo scales by 100), so
    /// 01-04-00-00-1D-4C gives 75%. Records of other ids are skipped.
    /// </summary>
    public class PrivateMibInfoMaintenance
    {
        private static readonly Dictionary<byte, (string Description, SupplyType Type, string Colorant)> Parts =
            new Dictionary<byte, (string, SupplyType, string)>
            {
                { 0x41, ("Drum Unit", SupplyType.PhotoConductor, "Black") },
                { 0x69, ("Belt Unit", SupplyType.Belt, "NoApply") },
                { 0x6A, ("Fuser Unit", SupplyType.Fuser, "NoApply") },
                { 0x6B, ("Laser Unit", SupplyType.Other, "NoApply") },
                { 0x6C, ("PF Kit MP", SupplyType.Other, "NoApply") },
                { 0x6D, ("PF Kit 1", SupplyType.Other, "NoApply") },
                { 0x6F, ("Toner Black", SupplyType.Toner, "Black") },
                { 0x70, ("Toner Cyan", SupplyType.Toner, "Cyan") },
                { 0x71, ("Toner Magenta", SupplyType.Toner, "Magenta") },
                { 0x72, ("Toner Yellow", SupplyType.Toner, "Yellow") },
                { 0x79, ("Drum Black", SupplyType.PhotoConductor, "Black") },
                { 0x7A, ("Drum Cyan", SupplyType.PhotoConductor, "Cyan") },
                { 0x7B, ("Drum Magenta", SupplyType.PhotoConductor, "Magenta") },
                { 0x7C, ("Drum Yellow", SupplyType.PhotoConductor, "Yellow") },
                { 0xA1, ("Toner/Ink Black", SupplyType.Ink, "Black") },
                { 0xA2, ("Toner/Ink Cyan", SupplyType.Ink, "Cyan") },
                { 0xA3, ("Toner/Ink Magenta", SupplyType.Ink, "Magenta") },
                { 0xA4, ("Toner/Ink Yellow", SupplyType.Ink, "Yellow") }
            };

        private readonly List<byte> _infoMaintenance;

        public PrivateMibInfoMaintenance(List<byte> infoMaintenance)
        {
            _infoMaintenance = infoMaintenance;
            SuppliesList = new List<Supply>();
        }

        /// <summary>
        /// The supplies found by DoParser, in the order of their records.
        /// </summary>
        public List<Supply> SuppliesList { get; private set; }

        /// <summary>
        /// Reads the records up to 0xFF; a record running past the block throws.
        /// </summary>
        public void DoParser()
        {
            for (int i = 0; i < _infoMaintenance.Count && _infoMaintenance[i] != 0xFF;)
            {
                InfoMaintenanceItem item = new InfoMaintenanceItem();
                item.ID = _infoMaintenance[i];
                item.Tag = _infoMaintenance[i + 1];
                item.Length = _infoMaintenance[i + 2];
                item.Content = _infoMaintenance.GetRange(i + 3, item.Length).ToArray();
                i += 3 + item.Length;

                if (Parts.TryGetValue(item.ID, out var part))
                {
                    Supply supply = new Supply(part.Type);
                    supply.Description = part.Description;
                    supply.ColorantValue = part.Colorant;
                    supply.Unit = 19;
                    supply.CalcStatusSupply(100, item.Content.Aggregate(0, (value, b) => value * 256 + b) / 100, false);
                    SuppliesList.Add(supply);
                }
            }
        }
    }
}
