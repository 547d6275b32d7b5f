/*
 * Describes a monochrome device model and overrides how its firmware and supply values are read.
 * The capability flags are fixed: copier and scan are true, while duplex, color and fax are false.
 * LoadSuppliesList lets RicohStatistics build the supply list, then overwrites the toner and
 * waste-toner entries with values read directly by OID.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    public class RicohMPW6700 : RicohStatistics
    {
        public RicohMPW6700(PrinterDevice printerDevice) { cj = printerDevice; }

        public override void GetIsCopier()
        {
            cj.IsCopier = true;
        }

        public override void GetIsDuplex()
        {
            cj.IsDuplex = false;
        }

        public override void GetIsColor()
        {
            cj.IsColor = false;
        }


        public override void GetIsFax()
        {
            cj.IsFax = false;
        }

        public override void GetIsScan()
        {
            cj.IsScan = true;
        }

        public override string GetFirmwareVersion()
        {
            // Any exception from either query or its ToString yields an empty string instead of a
            // partial value.
            try
            {
                return (SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.1.1.2.0", cj).ToString() + '¬' + SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.6.1.1.4.1", cj).ToString());
            }
            catch 
            {
                return (string.Empty);
            }
            
        }

        public override void LoadSuppliesList()
        {
            // The base method must run first, because the loop only edits supplies already in
            // cj.SuppliesList and adds none.
            base.LoadSuppliesList();

            foreach (var supply in cj.SuppliesList)
            {
                // Every Toner entry gets the same description and level from index 1, and every
                // WasterToner entry gets those from index 2. Other supply types keep their base
                // values. Level and StatusRemain both receive the same reading.
                if (supply.Type == SupplyType.Toner)
                {
                    supply.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.1", cj).ToString();
                    supply.StatusRemain = supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.1", cj);
                }
                else if (supply.Type == SupplyType.WasterToner)
                {
                    supply.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.2", cj).ToString();
                    supply.StatusRemain = supply.Level = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.2", cj);
                    supply.ColorantValue = "NoApply";
                }
            }
        }
    }


}
