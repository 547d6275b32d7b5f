/*
 * Adapts the shared HP statistics for a color model with fixed capability flags: color and duplex
 * on; copier, fax and scan off. It reads a firmware string from one SNMP value and takes its
 * counters wholly from HPFutureSmartDefault. LoadSuppliesList relies on the base class to fill
 * PrinterDevice.SuppliesList. It then post-processes each entry, renaming toner types, taking a
 * part number from the description's last word, and retyping fuser and collection units by
 * Portuguese keywords.
 */
#region Using Directives

using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels
{
    public class HPColorLaserJetM553 : HPStatistics
    {
        #region Constructor

        public HPColorLaserJetM553(PrinterDevice printerDevice)
        {
            PrinterDevice = printerDevice;
        }

        #endregion

        #region Overrides

        public override string GetFirmwareVersion()
        {
            try
            {
                // HexToString turns the SNMP reply into text, and Remove(0, 2) drops its first two
                // characters. A failed read or a result shorter than two characters ends in the
                // catch and yields an empty string.
                return HexToString((SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", PrinterDevice))).ToString().Remove(0, 2);
            }
            catch
            {
                return String.Empty;
            }
        }

        public override void GetIsCopier()
        {
            PrinterDevice.IsCopier = false;
        }

        public override void GetIsFax()
        {
            PrinterDevice.IsFax = false;
        }
        public override void GetIsColor()
        {
            this.PrinterDevice.IsColor = true;
        }

        public override void GetIsDuplex()
        {
            PrinterDevice.IsDuplex = true;
        }
        public override void GetIsScan()
        {
            PrinterDevice.IsScan = false;
        }
        public override void LoadSuppliesList()
        {
            // The base loader must run first, because every step below only edits supplies already
            // in PrinterDevice.SuppliesList.
            base.LoadSuppliesList();
            foreach (Supply srt in PrinterDevice.SuppliesList)
            {
                try
                {
                    if (srt.Type == SupplyType.TonerCartidge)
                    {
                        srt.Type = SupplyType.Toner;
                    }

                    // The part number is the last space-separated word, e.g. "Cartridge X1234Y"
                    // gives "X1234Y". With no space, pos is -1, Substring throws, and the catch
                    // clears PartNumber.
                    int pos = srt.Description.LastIndexOf(" ");
                    int tam = srt.Description.Length - pos;
                    string txt = srt.Description.Substring(pos, tam).Trim();

                    // Words of up to 9 characters count as part numbers, but a word containing
                    // "none" leaves PartNumber as the base loader set it. Longer words clear it.
                    if (txt.Length <= 9)
                    {
                        if (!txt.ToLower().Contains("none"))
                        {
                            srt.PartNumber = txt;
                        }
                    }
                    else
                    {
                        srt.PartNumber = string.Empty;
                    }
                }
                catch
                {
                    srt.PartNumber = string.Empty;
                }


                // These keyword checks sit outside the try and run after the type rename, so they
                // can override the TonerCartidge-to-Toner change for matching descriptions.
                if (srt.Description.ToLower().Contains("kit do fusor") == true)
                {
                    srt.Type = SupplyType.ImageFuserKit;
                }
                if (srt.Description.ToLower().Contains("unidade de coleta") == true)
                {
                    srt.Type = SupplyType.WasterToner;
                }
            }
        }

        public override void LoadCountersList()
        {
            // Counters come entirely from the shared FutureSmart engine; this model adds nothing
            // of its own.
            new HPFutureSmartDefault(PrinterDevice).LoadCountersList();
        }

        #endregion
    }
}
