/*
 * Turns the text of a Lexmark page-counter report into Counter objects, one per paper size, with
 * mono and color counts. For each size, a new HtmlParser over the mono text looks for that size's
 * label and adds ValueBuffer to Mono; then, only if color text was supplied, a second parser does
 * the same for Color. Total is Mono plus Color, or Mono alone when the color text is empty. Sizes
 * whose Total is not positive are left out, and each size sits in its own try block, so one
 * failing lookup drops only that size.
 */
using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.LexmarkModels.LexmarkWebParser
{
    /// <summary>
    /// Holds no state; each ParseCounters call builds its own parsers and list, so one instance can
    /// serve any number of reports.
    /// </summary>
    public class CountersWebParser
    {
        /// <summary>
        /// Both arguments are report texts handed to HtmlParser. The color one must be exactly
        /// string.Empty to mean a mono-only device, because a null value fails that test and goes
        /// through the color lookups. The result holds at most 21 counters in a fixed order: A0 to
        /// A5, Legal, Executive, Letter, Universal, DL, BookOriginal, Hagaki, Custom, Other, then
        /// B0 to B5.
        /// </summary>
        public List<Counter> ParseCounters(string specificCountersMono, string specificCountersColor)
        {
            // Starts empty and only grows by Add, so a report with no matching labels yields an
            // empty list rather than null.
            List<Counter> listCounter = new List<Counter>();

            #region A0~A5
            // Each A-series block reuses the local name counterA4 for its own CounterType. The
            // variable is scoped to its try block, so no value carries from one size to the next.
            try
            {
                //==== A0 ====
                Counter counterA4 = new Counter(CounterType.A0);
                // The second constructor argument is false in every lookup in this method.
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                // Example: if the mono lookup returns true with ValueBuffer 1200 and the color
                // lookup returns true with 300, the A0 counter ends with Mono 1200, Color 300 and
                // Total 1500. A false return leaves that side untouched.
                if (htmlParserMono.GetAllValuesAtRigthOf("a0"))
                    counterA4.Mono += htmlParserMono.ValueBuffer;

                // Compared against string.Empty only, so color text made only of whitespace still
                // enters this branch and runs the color lookup.
                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("a0"))
                        counterA4.Color += htmlParserMono.ValueBuffer;

                    // Total is assigned here, not accumulated, so it is the sum of the two sides
                    // just read.
                    counterA4.Total = counterA4.Mono + counterA4.Color;
                }
                else
                    counterA4.Total = counterA4.Mono;

                // A size whose Total is zero or below is not listed; the empty catch below
                // likewise drops the size if any step throws.
                if (counterA4.Total > 0)
                    listCounter.Add(counterA4);
            }
            catch { }
            try
            {
                //==== A1 ====
                Counter counterA4 = new Counter(CounterType.A1);
                // A1 repeats the A0 steps with the label "a1"; its mono and color parsers are new
                // instances, not the ones used for A0.
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("a1"))
                    counterA4.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("a1"))
                        counterA4.Color += htmlParserMono.ValueBuffer;

                    counterA4.Total = counterA4.Mono + counterA4.Color;
                }
                else
                    counterA4.Total = counterA4.Mono;

                if (counterA4.Total > 0)
                    listCounter.Add(counterA4);
            }
            catch { }
            // A2 follows the same pattern with "a2"; a throw from a parser here is swallowed, and
            // A3 onward still run.
            try
            {
                //==== A2 ====
                Counter counterA4 = new Counter(CounterType.A2);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("a2"))
                    counterA4.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("a2"))
                        counterA4.Color += htmlParserMono.ValueBuffer;

                    counterA4.Total = counterA4.Mono + counterA4.Color;
                }
                else
                    counterA4.Total = counterA4.Mono;

                if (counterA4.Total > 0)
                    listCounter.Add(counterA4);
            }
            catch { }
            // A3 uses the label "a3" in both texts; with a mono-only report its Total is just the
            // mono value.
            try
            {
                //==== A3 ====
                Counter counterA4 = new Counter(CounterType.A3);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("a3"))
                    counterA4.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("a3"))
                        counterA4.Color += htmlParserMono.ValueBuffer;

                    counterA4.Total = counterA4.Mono + counterA4.Color;
                }
                else
                    counterA4.Total = counterA4.Mono;

                if (counterA4.Total > 0)
                    listCounter.Add(counterA4);
            }
            catch { }
            // A4 uses the label "a4". For example, mono 500 with empty color text gives Mono 500
            // and Total 500, and Color is not assigned.
            try
            {
                //==== A4 ====
                Counter counterA4 = new Counter(CounterType.A4);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("a4"))
                    counterA4.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("a4"))
                        counterA4.Color += htmlParserMono.ValueBuffer;

                    counterA4.Total = counterA4.Mono + counterA4.Color;
                }
                else
                    counterA4.Total = counterA4.Mono;

                if (counterA4.Total > 0)
                    listCounter.Add(counterA4);
            }
            catch { }
            // A5, label "a5", is the last of the A series before the letter-size group.
            try
            {
                //==== A5 ====
                Counter counterA4 = new Counter(CounterType.A5);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("a5"))
                    counterA4.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("a5"))
                        counterA4.Color += htmlParserMono.ValueBuffer;

                    counterA4.Total = counterA4.Mono + counterA4.Color;
                }
                else
                    counterA4.Total = counterA4.Mono;

                if (counterA4.Total > 0)
                    listCounter.Add(counterA4);
            }
            catch { }
            #endregion

            #region LEGAL~LETTER
            // Legal is built from two labels per side: the mono text is searched for "cio 2" and
            // "cio", the color text for "cio2" and "cio", and the hits on each side are summed.
            try
            {
                //==== LEGAL ====
                Counter counterLegal = new Counter(CounterType.Legal);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                // Example: ValueBuffer 10 for "cio 2" and 40 for "cio" gives Mono 50.
                if (htmlParserMono.GetAllValuesAtRigthOf("cio 2"))
                    counterLegal.Mono += htmlParserMono.ValueBuffer;
                // The second label is looked up on a new parser over the same mono text, like
                // every other lookup in this method.
                htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("cio"))
                    counterLegal.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("cio2"))
                        counterLegal.Color += htmlParserMono.ValueBuffer;
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("cio"))
                        counterLegal.Color += htmlParserMono.ValueBuffer;

                    counterLegal.Total = counterLegal.Mono + counterLegal.Color;
                }
                else
                    counterLegal.Total = counterLegal.Mono;

                if (counterLegal.Total > 0)
                    listCounter.Add(counterLegal);
            }
            catch { }
            // Executive is read from rows labelled "executivo" in each text.
            try
            {
                //==== Executive ====
                Counter counterEx = new Counter(CounterType.Executive);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                // Example: "executivo" giving 80 in mono and 20 in color yields Total 100.
                if (htmlParserMono.GetAllValuesAtRigthOf("executivo"))
                    counterEx.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("executivo"))
                        counterEx.Color += htmlParserMono.ValueBuffer;

                    counterEx.Total = counterEx.Mono + counterEx.Color;
                }
                else
                    counterEx.Total = counterEx.Mono;

                if (counterEx.Total > 0)
                    listCounter.Add(counterEx);
            }
            catch { }

            // Letter is read from rows labelled "carta", with one lookup per side like the other
            // single-label sizes.
            try
            {
                //==== Letter ====
                Counter counterLetter = new Counter(CounterType.Letter);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("carta"))
                    counterLetter.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("carta"))
                        counterLetter.Color += htmlParserMono.ValueBuffer;

                    counterLetter.Total = counterLetter.Mono + counterLetter.Color;
                }
                else
                    counterLetter.Total = counterLetter.Mono;

                if (counterLetter.Total > 0)
                    listCounter.Add(counterLetter);
            }
            catch { }
            #endregion

            #region UNIVERSAL~B5
            // Universal uses the label "universal" in both texts and opens the group that ends
            // with B5.
            try
            {
                //==== UNIVERSAL =====
                Counter counterUniversal = new Counter(CounterType.Universal);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("universal"))
                    counterUniversal.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("universal"))
                        counterUniversal.Color += htmlParserMono.ValueBuffer;

                    counterUniversal.Total = counterUniversal.Mono + counterUniversal.Color;
                }
                else
                    counterUniversal.Total = counterUniversal.Mono;

                if (counterUniversal.Total > 0)
                    listCounter.Add(counterUniversal);
            }
            catch { }
            // DL sums two labels per side, "dl" and "envelope", into the same counter.
            try
            {
                //==== DL ====
                Counter counterDL = new Counter(CounterType.DL);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("dl"))
                    counterDL.Mono += htmlParserMono.ValueBuffer;
                htmlParserMono = new HtmlParser(specificCountersMono, false);
                // Example: "dl" giving 5 and "envelope" giving 7 leaves Mono 12 before the color
                // step.
                if (htmlParserMono.GetAllValuesAtRigthOf("envelope"))
                    counterDL.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("dl"))
                        counterDL.Color += htmlParserMono.ValueBuffer;
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("envelope"))
                        counterDL.Color += htmlParserMono.ValueBuffer;

                    counterDL.Total = counterDL.Mono + counterDL.Color;
                }
                else
                    counterDL.Total = counterDL.Mono;

                if (counterDL.Total > 0)
                    listCounter.Add(counterDL);
            }
            catch { }
            // BookOriginal is matched on the single word "bookoriginal", with no space.
            try
            {
                //==== Book original =====
                Counter counterBookOriginal = new Counter(CounterType.BookOriginal);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("bookoriginal"))
                    counterBookOriginal.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("bookoriginal"))
                        counterBookOriginal.Color += htmlParserMono.ValueBuffer;

                    counterBookOriginal.Total = counterBookOriginal.Mono + counterBookOriginal.Color;
                }
                else
                    counterBookOriginal.Total = counterBookOriginal.Mono;

                if (counterBookOriginal.Total > 0)
                    listCounter.Add(counterBookOriginal);
            }
            catch { }
            // Hagaki uses the label "hagaki" in each text.
            try
            {
                //==== Hagaki =====
                Counter counterHagaki = new Counter(CounterType.Hagaki);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("hagaki"))
                    counterHagaki.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("hagaki"))
                        counterHagaki.Color += htmlParserMono.ValueBuffer;

                    counterHagaki.Total = counterHagaki.Mono + counterHagaki.Color;
                }
                else
                    counterHagaki.Total = counterHagaki.Mono;

                if (counterHagaki.Total > 0)
                    listCounter.Add(counterHagaki);
            }
            catch { }
            // Custom uses the label "custom"; it has its own CounterType and is not merged into
            // Other.
            try
            {
                //==== Custom =====
                Counter counterCustom = new Counter(CounterType.Custom);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("custom"))
                    counterCustom.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("custom"))
                        counterCustom.Color += htmlParserMono.ValueBuffer;

                    counterCustom.Total = counterCustom.Mono + counterCustom.Color;
                }
                else
                    counterCustom.Total = counterCustom.Mono;

                if (counterCustom.Total > 0)
                    listCounter.Add(counterCustom);
            }
            catch { }
            // Other is fed only by the "11x17" row; sizes without a block of their own are not
            // added to it.
            try
            {
                //==== Other =====
                Counter counterOther = new Counter(CounterType.Other);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("11x17"))
                    counterOther.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("11x17"))
                        counterOther.Color += htmlParserMono.ValueBuffer;

                    counterOther.Total = counterOther.Mono + counterOther.Color;
                }
                else
                    counterOther.Total = counterOther.Mono;


                if (counterOther.Total > 0)
                    listCounter.Add(counterOther);
            }
            catch { }
            // B0 to B5 repeat the A-series pattern with the labels "b0" to "b5", each in its own
            // try block.
            try
            {
                //==== B0 =====
                Counter counterB0 = new Counter(CounterType.B0);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("b0"))
                    counterB0.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("b0"))
                        counterB0.Color += htmlParserMono.ValueBuffer;

                    counterB0.Total = counterB0.Mono + counterB0.Color;
                }
                else
                    counterB0.Total = counterB0.Mono;

                if (counterB0.Total > 0)
                    listCounter.Add(counterB0);
            }
            catch { }
            // B1 uses the label "b1"; a failed lookup here leaves B0's entry, already in the list,
            // untouched.
            try
            {
                //==== B1 =====
                Counter counterB1 = new Counter(CounterType.B1);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("b1"))
                    counterB1.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("b1"))
                        counterB1.Color += htmlParserMono.ValueBuffer;

                    counterB1.Total = counterB1.Mono + counterB1.Color;
                }
                else
                    counterB1.Total = counterB1.Mono;

                if (counterB1.Total > 0)
                    listCounter.Add(counterB1);
            }
            catch { }
            // B2 uses the label "b2". Entries already added are never revisited later in the
            // method, so each size's final values are set inside its own block.
            try
            {
                //==== B2 =====
                Counter counterB2 = new Counter(CounterType.B2);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("b2"))
                    counterB2.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("b2"))
                        counterB2.Color += htmlParserMono.ValueBuffer;

                    counterB2.Total = counterB2.Mono + counterB2.Color;
                }
                else
                    counterB2.Total = counterB2.Mono;

                if (counterB2.Total > 0)
                    listCounter.Add(counterB2);
            }
            catch { }
            // B3 uses the label "b3"; its parsers are built over the same two input strings as
            // every block, and those strings are never modified.
            try
            {
                //==== B3 =====
                Counter counterB3 = new Counter(CounterType.B3);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("b3"))
                    counterB3.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("b3"))
                        counterB3.Color += htmlParserMono.ValueBuffer;

                    counterB3.Total = counterB3.Mono + counterB3.Color;
                }
                else
                    counterB3.Total = counterB3.Mono;

                if (counterB3.Total > 0)
                    listCounter.Add(counterB3);
            }
            catch { }
            // B4 uses the label "b4"; as in every block, Mono is read before Color.
            try
            {
                //==== B4 =====
                Counter counterB4 = new Counter(CounterType.B4);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("b4"))
                    counterB4.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("b4"))
                        counterB4.Color += htmlParserMono.ValueBuffer;

                    counterB4.Total = counterB4.Mono + counterB4.Color;
                }
                else
                    counterB4.Total = counterB4.Mono;

                if (counterB4.Total > 0)
                    listCounter.Add(counterB4);
            }
            catch { }
            // B5, label "b5", is the last lookup; its entry, when present, ends the list.
            try
            {
                //==== B5 =====
                Counter counterB5 = new Counter(CounterType.B5);
                HtmlParser htmlParserMono = new HtmlParser(specificCountersMono, false);
                if (htmlParserMono.GetAllValuesAtRigthOf("b5"))
                    counterB5.Mono += htmlParserMono.ValueBuffer;

                if (specificCountersColor != string.Empty)
                {
                    htmlParserMono = new HtmlParser(specificCountersColor, false);
                    if (htmlParserMono.GetAllValuesAtRigthOf("b5"))
                        counterB5.Color += htmlParserMono.ValueBuffer;

                    counterB5.Total = counterB5.Mono + counterB5.Color;
                }
                else
                    counterB5.Total = counterB5.Mono;

                if (counterB5.Total > 0)
                    listCounter.Add(counterB5);
            }
            catch { }
            #endregion

            // Entries appear in block order, and each size appears at most once, because each
            // block adds at most one counter.
            return listCounter;
        }

    }
}
