/*
 * Handles one Ricoh model. Capability flags are fixed, and the firmware string joins two SNMP
 * values. After the base supply load, the printer's supply web page is fetched with the device
 * HTTP credentials, and up to four extra supplies are added: black drum, colour drum, transfer
 * unit and fuser. Each one is cut out of the HTML by nested string searches. Markers are English
 * when the page contains "supplies" and Portuguese otherwise. Each remaining percentage comes from
 * the first number after "width" in that section, scaled by GetStatusPercent. Each section sits in
 * its own try with an empty catch, so a failure drops only that supply.
 */
using device = dalvaLin.PrintersMonitor.Business.Commons.Printer;
using snmp = dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using supply = dalvaLin.PrintersMonitor.Business.Commons.Supplies;

using inspector = dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;
using Bravivio.dalvaLin.PrintersMonitor.Business.Commons.Exceptions;
using System;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.RicohModels
{
    public class RicohSPC352DN : RicohStatistics
    {
        /// <summary>
        /// Initialize a new ricoh printer.
        /// </summary>
        /// <param name="printerDevice">printer instance</param>
        public RicohSPC352DN(device.PrinterDevice printerDevice)
        {
            this._printerDevice = printerDevice;
        }

        /// <summary>
        /// Return true if is a Copier machine.
        /// </summary>
        public override void GetIsCopier()
        {
            this._printerDevice.IsCopier = false;
        }

        /// <summary>
        /// Return true if printer is Fax model.
        /// </summary>
        public override void GetIsFax()
        {
            this._printerDevice.IsFax = false;
        }

        /// <summary>
        /// Return true if is a Color printer.
        /// </summary>
        public override void GetIsColor()
        {
            this._printerDevice.IsColor = true;
        }

        /// <summary>
        /// Return true if printer comes with Duplex function.
        /// </summary>
        public override void GetIsDuplex()
        {
            this._printerDevice.IsDuplex = true;
        }

        /// <summary>
        /// Return true if printer is support Scanner.
        /// </summary>
        public override void GetIsScan()
        {
            this._printerDevice.IsScan = false;
        }

        /// <summary>
        /// Get firmware version.
        /// </summary>
        /// <returns>Version number.</returns>
        public override string GetFirmwareVersion()
        {
            string format = null;
            string firmware = null;

            // These SNMP calls have no try, so a failed read leaves this method with an exception.
            format = snmp.SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.6.1.1.4.1", this._printerDevice).ToString();
            firmware = snmp.SnmpHelper.GetResponse(".1.3.6.1.4.1.367.3.2.1.1.1.2.0", this._printerDevice).ToString();

            // Result has the form "<format>¬<firmware>", and callers have to split on "¬".
            return format + "¬" + firmware;
        }

        /// <summary>
        /// Load supplieslist items.
        /// </summary>
        public override void LoadSuppliesList()
        {
            //  devices
            base.LoadSuppliesList();

            #region "Pages ==> Tela Principal / Suprimentos"

            string htmlSupply = string.Empty;
            // URL and credentials come from the device; request failures are rethrown to the
            // caller, and the base supplies loaded above stay in the list.
            inspector.HttpInspector http = new inspector.HttpInspector("http://" + this._printerDevice.IpAddressResolved + "/web/entry/br/webprinter/supply.cgi", this._printerDevice.HttpCredential.UserName, this._printerDevice.HttpCredential.Password);
            try
            {
                htmlSupply = http.RequestHTML();
            }
            catch
            {
                throw;
            }

            try
            {
                int IndexStart = 0;
                int IndexEnd = 0;
                string strDrum = "";
                string strColor = "";
                // Page language is detected from the word "supplies". Any page without it is
                // searched with Portuguese markers.
                if (htmlSupply.ToLower().IndexOf("supplies") > -1)
                {
                    IndexStart = htmlSupply.ToLower().IndexOf("drum");
                    IndexEnd = htmlSupply.ToLower().IndexOf("others");
                    strDrum = "color";
                }
                else
                {
                    IndexStart = htmlSupply.ToLower().IndexOf("tambor");
                    IndexEnd = htmlSupply.ToLower().IndexOf("outros");
                    strDrum = "cor";
                }

                // Section from the drum heading up to the "others" heading; if a marker is
                // missing, the index arithmetic makes Substring throw, and the empty catch skips
                // this supply.
                string htmlSupplies = htmlSupply.Substring(IndexStart, IndexEnd - IndexStart);
                // Cutting before the first "color"/"cor" keeps only the black drum part of the
                // drum section.
                IndexEnd = htmlSupplies.ToLower().IndexOf(strDrum);
                string htmlSupplies01 = htmlSupplies.Substring(0, IndexEnd);

                // The table runs from the first "table class=" to the last "</table>" in the
                // slice, and its width value is read from that range.
                IndexStart = htmlSupplies01.ToLower().IndexOf("table class=");
                int intEnd = htmlSupplies01.ToLower().LastIndexOf("</table>");
                string content = htmlSupplies01.Substring(IndexStart, intEnd - IndexStart);

                int statusWidth = 0;
                if (GetValueAtRigthOf(content, "width", ref statusWidth))
                {
                    supply.Supply item = new supply.Supply();
                    // MaxCapacity and Level are given the fixed value -2, because this page only
                    // supplies a percentage.
                    item.MaxCapacity = -2;
                    item.Level = -2;
                    // For example, a width of 81 gives 81 * 100 / 162 = 50.
                    item.StatusRemain = GetStatusPercent(statusWidth);
                    item.Description = "Drum Black";
                    item.ColorantValue = "Black";
                    item.Type = supply.SupplyType.PhotoConductor;
                    Statistic.AddSupply(_printerDevice, item);
                }
            }

            catch
            {
            }

            // Second pass for the colour drum: same markers, but the slice runs from the colour
            // heading to the "others" heading.
            try
            {
                int IndexStart = 0;
                int IndexEnd = 0;
                string strDrum = "";
                string strOthers = "";
                if (htmlSupply.ToLower().IndexOf("supplies") > -1)
                {
                    IndexStart = htmlSupply.ToLower().IndexOf("drum");
                    IndexEnd = htmlSupply.ToLower().IndexOf("others");
                    strDrum = "color";
                    strOthers = "others";
                }
                else
                {
                    IndexStart = htmlSupply.ToLower().IndexOf("tambor");
                    IndexEnd = htmlSupply.ToLower().IndexOf("outros");
                    strDrum = "cor";
                    strOthers = "outros";
                }
                // The page is taken from the drum heading to its end, so that "color" and "others"
                // are searched after the drum heading rather than from the top of the page.
                string htmlSupplies = htmlSupply.Substring(IndexStart, htmlSupply.Length - IndexStart);
                IndexStart = htmlSupplies.ToLower().IndexOf(strDrum);
                IndexEnd = htmlSupplies.ToLower().IndexOf(strOthers);

                string htmlSupplies01 = htmlSupplies.Substring(IndexStart, IndexEnd - IndexStart);
                IndexStart = htmlSupplies01.ToLower().IndexOf("table class=");
                int intEnd = htmlSupplies01.ToLower().LastIndexOf("</table>");
                string content = htmlSupplies01.Substring(IndexStart, intEnd - IndexStart);

                int statusWidth = 0;
                if (GetValueAtRigthOf(content, "width", ref statusWidth))
                {
                    supply.Supply item = new supply.Supply();
                    item.MaxCapacity = -2;
                    item.Level = -2;
                    item.StatusRemain = GetStatusPercent(statusWidth);
                    item.Description = "Drum Color";
                    item.Type = supply.SupplyType.PhotoConductor;
                    item.ColorantValue = "NoApply";
                    Statistic.AddSupply(_printerDevice, item);
                }
            }
            catch
            {
            }

            #endregion

            #region "Pages ==> Tela Suprimentos / Outros"

            // Transfer unit section: from the "others" heading to the last "status" on the page,
            // cut before the fuser label.
            try
            {
                int IndexStart = 0;
                int IndexEnd = 0;
                string strOthers = "";

                if (htmlSupply.ToLower().IndexOf("supplies") > -1)
                {
                    IndexStart = htmlSupply.ToLower().IndexOf("others");
                    IndexEnd = htmlSupply.ToLower().LastIndexOf("status");
                    strOthers = "fuser";
                }
                else
                {
                    IndexStart = htmlSupply.ToLower().IndexOf("outros");
                    IndexEnd = htmlSupply.ToLower().LastIndexOf("status");
                    strOthers = "fusor";
                }
                // LastIndexOf is used for "status", so the slice spans all remaining rows after
                // "others".
                string htmlSupplies = htmlSupply.Substring(IndexStart, IndexEnd - IndexStart);
                IndexEnd = htmlSupplies.ToLower().IndexOf(strOthers);
                string htmlSupplies01 = htmlSupplies.Substring(0, IndexEnd);

                IndexStart = htmlSupplies01.ToLower().IndexOf("table class=");
                int intEnd = htmlSupplies01.ToLower().LastIndexOf("</table>");
                string content = htmlSupplies01.Substring(IndexStart, intEnd - IndexStart);

                int statusWidth = 0;
                if (GetValueAtRigthOf(content, "width", ref statusWidth))
                {
                    supply.Supply item = new supply.Supply();
                    item.MaxCapacity = -2;
                    item.Level = -2;
                    item.StatusRemain = GetStatusPercent(statusWidth);
                    item.Description = "Intermediate Transfer Unit";
                    item.Type = supply.SupplyType.TransferUnit;
                    item.ColorantValue = "NoApply";
                    Statistic.AddSupply(_printerDevice, item);
                }
            }

            catch
            {
            }

            // Fuser section: same outer slice as the transfer unit, narrowed to run from the fuser
            // label to the last "toner".
            try
            {
                int IndexStart = 0;
                int IndexEnd = 0;
                string strOthers = "";
                string strToner = "";
                if (htmlSupply.ToLower().IndexOf("supplies") > -1)
                {
                    IndexStart = htmlSupply.ToLower().IndexOf("others");
                    IndexEnd = htmlSupply.ToLower().LastIndexOf("status");
                    strOthers = "fuser";
                    strToner = "toner";
                }
                else
                {
                    IndexStart = htmlSupply.ToLower().IndexOf("outros");
                    IndexEnd = htmlSupply.ToLower().LastIndexOf("status");
                    strOthers = "fusor";
                    strToner = "toner";
                }
                string htmlSupplies = htmlSupply.Substring(IndexStart, IndexEnd - IndexStart);
                IndexStart = htmlSupplies.ToLower().IndexOf(strOthers);
                // The last "toner" is used, so any table between the fuser label and that word is
                // included, and the last "</table>" in it bounds the content.
                IndexEnd = htmlSupplies.ToLower().LastIndexOf(strToner);

                string htmlSupplies01 = htmlSupplies.Substring(IndexStart, IndexEnd - IndexStart);
                IndexStart = htmlSupplies01.ToLower().IndexOf("table class=");
                int intEnd = htmlSupplies01.ToLower().LastIndexOf("</table>");
                string content = htmlSupplies01.Substring(IndexStart, intEnd - IndexStart);

                int statusWidth = 0;
                if (GetValueAtRigthOf(content, "width", ref statusWidth))
                {
                    supply.Supply item = new supply.Supply();
                    item.MaxCapacity = -2;
                    item.Level = -2;
                    item.StatusRemain = GetStatusPercent(statusWidth);
                    item.Description = "Fuser Unit";
                    item.Type = supply.SupplyType.Fuser;
                    item.ColorantValue = "NoApply";
                    Statistic.AddSupply(_printerDevice, item);
                }
            }

            catch
            {
            }

            #endregion
        }

        /// <summary>
        /// Integer division truncates, so a width of 100 gives 61, a width of 162 gives 100, and
        /// larger widths give values above 100.
        /// </summary>
        private int GetStatusPercent(int statusWidth)
        {
            try
            {
                return (statusWidth * 100) / 162;
            }
            catch (Exception)
            {
                return -2;
            }
        }

        /// <summary>
        /// Search a numeric value at right side of "content" parameter.
        /// </summary>
        /// <param name="content">Source content.</param>
        /// <param name="point">String pointer.</param>
        /// <param name="value">Found value.</param>
        /// <returns>boolean.</returns>
        private bool GetValueAtRigthOf(string content, string point, ref int value)
        {
            // Only the search key is lowercased and stripped of spaces; content is searched as
            // given, so the match is case-sensitive against the HTML.
            point = point.ToLower().Replace(" ", string.Empty);
            // Empty or null content throws HtmlContentNullException; the callers in this class
            // catch it and skip the supply.
            if (string.IsNullOrEmpty(content))
            {
                throw new HtmlContentNullException("Content is not set");
            }

            if (content.Contains(point))
            {
                // Only the text after the first occurrence of the key is scanned, so a later
                // "width" is ignored.
                content = content.Substring(content.IndexOf(point) + point.Length);
                int numberStart = -1;
                // Skips every non-digit character after the key, such as `="`, until the first
                // digit.
                for (int i = 0; i < content.Length; i++)
                {
                    if (char.IsDigit(content[i]))
                    {
                        numberStart = i;
                        break;
                    }
                }

                if (numberStart >= 0)
                {
                    int numberIndex = 0;
                    // Collects the consecutive digits. For example, `width="81px"` yields "81";
                    // the bound check stops at the end of the text.
                    while ((numberIndex + numberStart) < content.Length && char.IsDigit(content[numberIndex + numberStart]))
                        numberIndex++;

                    content = content.Substring(numberStart, numberIndex);
                    // numberStart is reused as the parse output. A digit run too long for int
                    // fails TryParse, and the method returns false.
                    if (int.TryParse(content, out numberStart))
                    {
                        value = numberStart;
                        return true;
                    }
                }
            }

            // Returns false when the key is absent, no digit follows it, or parsing fails; value
            // is then left unchanged.
            return false;
        }
    }
}
