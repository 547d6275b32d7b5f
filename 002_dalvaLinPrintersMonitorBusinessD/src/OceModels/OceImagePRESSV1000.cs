/*
 * Describes one Océ press model to the printer monitor. Fixed capability flags are written onto
 * the shared PrinterDevice, and the firmware string from the base class is reformatted. Counter
 * loading is handed to the default Océ model, built over the same device. The constructor must run
 * first, since every override reads or writes PD.
 */
using System;
using System.Net.NetworkInformation;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels.Engines;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels
{
    /// <summary>
    /// Only the capability getters, firmware formatting and counter loading are overridden; every
    /// other member comes from OceStatistics.
    /// </summary>
    public class OceImagePRESSV1000 : OceStatistics
    {
        // ENGINE
        //---------------------------------------------------------------------------------
        public OceImagePRESSV1000(PrinterDevice printerDevice)
        {
            // Stores the device that the capability setters and the counter loader all update.
            PD = printerDevice;
        }
        //---------------------------------------------------------------------------------

        // GetIsCopier
        //---------------------------------------------------------------------------------
        public override void GetIsCopier()
        {
            // These flags are constants for this model and never query the device; each call
            // simply overwrites whatever value PD held.
            PD.IsCopier = false;
        }
        //---------------------------------------------------------------------------------

        // GetIsDuplex
        //---------------------------------------------------------------------------------
        public override void GetIsDuplex()
        {
            PD.IsDuplex = true;
        }
        //---------------------------------------------------------------------------------

        // GetIsColor
        //---------------------------------------------------------------------------------
        public override void GetIsColor()
        {
            PD.IsColor = true;
        }
        //---------------------------------------------------------------------------------

        // GetIsFax
        //---------------------------------------------------------------------------------
        public override void GetIsFax()
        {
            PD.IsFax = false;
        }
        //---------------------------------------------------------------------------------

        // GetIsScan
        //---------------------------------------------------------------------------------
        public override void GetIsScan()
        {
            PD.IsScan = false;
        }
        //---------------------------------------------------------------------------------

        // GetFirmwareVersion
        //---------------------------------------------------------------------------------
        public override string GetFirmwareVersion()
        {
            // Each occurrence of ", PRISMAsync " in the base firmware string becomes a single "¬"
            // character; a string without that text passes through unchanged.
            return base.GetFirmwareVersion().Replace(", PRISMAsync ", "¬");
        }
        //---------------------------------------------------------------------------------

        // ENGINE - CountersList
        //---------------------------------------------------------------------------------
        public override void LoadCountersList()
        {
            // A fresh default-model instance wraps the same PrinterDevice, so the counters it
            // loads end up on this device, with no model-specific adjustment afterwards.
            new OceDefaultModel(PD as PrinterDevice).LoadCountersList();
        }
    }
    //---------------------------------------------------------------------------------
}
