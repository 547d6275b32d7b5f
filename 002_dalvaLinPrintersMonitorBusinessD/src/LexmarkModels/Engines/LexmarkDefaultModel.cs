/*
 * Pulls page counts for a Lexmark device out of its web-page HTML and folds them into the caller's
 * counter list. GetWhere finds a value cell after a section heading and a row label.
 * GetCounterInHtmlWhere converts that text to an int and adds it to the first list entry of the
 * given CounterType, or appends a new entry, so repeated calls for one type build up in one entry.
 */
using dalvaLin.PrintersMonitor.Business.Commons;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using System;
using System.Collections.Generic;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.Engines
{
    public class LexmarkDefaultModel : LexmarkStatistics
    {
        public LexmarkDefaultModel(PrinterDevice printerDevice) { this._printerDevice = printerDevice; }

        public override void LoadCountersList()
        {
            base.LoadCountersList();
        }
        public override void LoadSuppliesList()
        {
            base.LoadSuppliesList();
        }

        public static string GetWhere(string html, string subtitle, string counter)
        {
            try
            {
                // The lowered HTML is searched, so subtitle and counter match only when given in
                // lower case. A missing heading gives -1, which makes the next IndexOf throw and
                // the method return empty.
                int indexLocated = html.ToLower().IndexOf(subtitle);

                string afterWhere = counter + "</p></td><td><p>";
                indexLocated = html.ToLower().IndexOf(afterWhere, indexLocated);
                // Takes a 64-character window after the label cell, cuts it at the first "</p" and
                // drops spaces, so "1 234</p></td>..." becomes "1234"; fewer than 64 characters
                // left, or no "</p", throws and gives empty.
                string mono = html.ToLower().Substring(indexLocated + afterWhere.Length, 64);
                return mono.Remove(mono.IndexOf("</p")).Replace(" ", string.Empty);
            }
            catch { return string.Empty; }
        }

        public static void GetCounterInHtmlWhere(string html, string subtitle, string counter, CounterType type, bool isColor, bool isMono, List<Counter> countersList, PrinterDevice printerDevice)
        {

            string v1 = GetWhere(html, subtitle, counter);

            if (!string.IsNullOrEmpty(v1))
            {
                try
                {
                    Counter counter_2 = null;
                    int v2 = Convert.ToInt32(v1);

                    for (int i = 0; i < countersList.Count; i++)
                    {
                        if (countersList[i].Type == type)
                        {
                            counter_2 = countersList[i];

                            // Example: an entry with Mono 100 and Color 50, given 20 with isMono,
                            // becomes Mono 120 and Total 170. A matched entry is updated even by
                            // 0, while a new one is kept only if its Total is positive.
                            if (isMono)
                                counter_2.Mono += v2;
                            if (isColor)
                                counter_2.Color += v2;

                            if ((isColor == false) && (isMono == false))
                                counter_2.Total += v2;
                            else
                                counter_2.Total = counter_2.Mono + counter_2.Color;

                            return;
                        }
                    }

                    counter_2 = new Counter(type);

                    if (isMono)
                        counter_2.Mono = v2;
                    if (isColor)
                        counter_2.Color = v2;

                    if ((isColor == false) && (isMono == false))
                        counter_2.Total = v2;
                    else
                        counter_2.Total = counter_2.Mono + counter_2.Color;

                    if (counter_2.Total > 0)
                        countersList.Add(counter_2);
                }
                catch (Exception ex)
                {
                    // Reached when the text is not a valid int; the list stays unchanged.
                    Statistic.ShowErrorMessage($"Failed to get counter {type} for {printerDevice.Identify()}", $"Exception: {ex}");
                }
            }
        }


    }
}
