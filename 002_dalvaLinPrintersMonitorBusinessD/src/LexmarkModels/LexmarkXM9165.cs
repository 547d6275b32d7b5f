/*
 * Reports fixed capabilities for a monochrome multifunction model and gathers its data from
 * several sources. Firmware comes from thirteen SNMP OID pairs, supplies from the
 * LexmarkGetPrivateSupplies engine with serials laid over them from an NPAP query, and counters
 * from the base class plus the scan engine. In LoadSuppliesList the order matters: the list must
 * exist before serials are matched to it by position, and the cleanup loop runs last so it sees
 * the NPAP values.
 */
#region Usings

using System;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

#endregion

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels
{
    public class LexmarkXM9165 : LexmarkStatistics
    {
        #region Constructors

        public LexmarkXM9165(PrinterDevice printerDevice)
        {
            this.printerDevice = printerDevice;
        }

        #endregion

        public override string GetFirmwareVersion()
        {
            var sOID = ".1.3.6.1.4.1.641.6.3.3.1.6.1.";
            var sOID2 = ".1.3.6.1.4.1.641.6.3.3.1.7.1.";
            const int end = 13;
            var sResponse = String.Empty;
            // Each pass appends the reading of sOID+i, a space and the reading of sOID2+i. The "¬"
            // goes only between pairs, so 13 pairs give 12 separators.
            for (var i = 1; i <= end; i++)
            {
                sResponse += SnmpHelper.GetResponse(sOID + i.ToString(), printerDevice).ToString() + " " + SnmpHelper.GetResponse(sOID2 + i.ToString(), printerDevice).ToString();
                if (i != end) sResponse += "¬";
            }
            return sResponse;
        }

        public override void GetIsCopier()
        {
            printerDevice.IsCopier = true;
        }

        public override void GetIsFax()
        {
            printerDevice.IsFax = true;
        }

        public override void GetIsColor()
        {
            printerDevice.IsColor = false;
        }

        public override void GetIsDuplex()
        {
            printerDevice.IsDuplex = true;
        }

        public override void GetIsScan()
        {
            printerDevice.IsScan = true;
        }

        public override void LoadSuppliesList()
        {
            new LexmarkGetPrivateSupplies(printerDevice).LoadSuppliesList();

            GetNpapSerialSupplies(printerDevice);
            foreach (Supply supply in printerDevice.SuppliesList)
            {
                // This runs after the NPAP overlay, so any serial of 0 to 2 characters from either
                // source becomes empty, while a 3-character one is kept.
                if (supply.SerialNumber.Length < 3) supply.SerialNumber = string.Empty;
                // Later tests win, so a description containing both "maintenance" and "separator
                // roll" ends up as PaperFeed.
                if (supply.Description.ToLower().Contains("maintenance")) supply.Type = SupplyType.MaintenanceKit;
                if (supply.Description.ToLower().Contains("separator roll")) supply.Type = SupplyType.PaperFeed;
                if (supply.Description.ToLower().Contains("hole punch box")) supply.Type = SupplyType.PaperDust;
            }
        }

        public override void LoadCountersList()
        {
            base.LoadCountersList();

            new LexmarkScan(printerDevice).LoadCountersList();
        }

        /// <summary>
        /// Serials are mapped by index, entry i to supply i, and only when both lists have the same
        /// length: 5 serials for 5 supplies are applied, while 4 for 5 are ignored. A value is
        /// written only if it is longer than three characters; otherwise the supply keeps its own.
        /// </summary>
        private static void GetNpapSerialSupplies(PrinterDevice printerDevice)
        {
            var serialNumbers = new System.Collections.Generic.List<string>();
            // Any failure here leaves serialNumbers empty, so the count test below fails for a
            // non-empty supplies list and nothing changes.
            try
            {
                var npapHelper = new NpapHelper(printerDevice.IpAddressResolved);
                npapHelper.LoadSuppliesSerialNumber();
                serialNumbers = npapHelper.SuppliesSerialNumbers;
            }
            catch
            {

            }

            if (serialNumbers.Count == printerDevice.SuppliesList.Count)
            {
                for (var i = 0; i < serialNumbers.Count; i++)
                {
                    if (!serialNumbers[i].Equals("0") && serialNumbers[i].Length > 3)
                    {
                        printerDevice.SuppliesList[i].SerialNumber = serialNumbers[i];
                    }
                }
            }
        }
    }
}
