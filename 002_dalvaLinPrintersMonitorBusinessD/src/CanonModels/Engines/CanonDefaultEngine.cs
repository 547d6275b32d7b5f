/*
 * Reads a print device's counters over SNMP and publishes them as typed Counter objects. The
 * constructor walks two OID subtrees with chained bulk requests and caches each subtree as a
 * dictionary from OID string to raw value string, so later counter lookups never touch the
 * network. LoadCountersList builds the counters: a few summary counters combine several indices,
 * then there is one counter per listed index, then one per member of an extra-counter enum. Each
 * counter is handed to Statistic.AddCounter together with the device. GetCounterFromList resolves
 * an index from the primary table, falls back to the secondary table when the primary entry is
 * missing or "0", and yields 0 when neither table has it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Enums;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines;

/// <summary>
/// Uses three members from the base class: the printerDevice field, OidGeneral, and the
/// LoadCountersList override point. An instance serves one device, and both of its OID tables are
/// fetched once, during construction.
/// </summary>
public class CanonDefaultEngine : CanonStatistics
{
    /// <summary>
    /// Primary cache. Keys are OID strings exactly as SnmpHelper.GetBulkResponse returned them,
    /// with or without a leading dot, which is why GetCounterFromList tries both spellings. Values
    /// are raw strings that are parsed with Convert.ToInt32 only at lookup time. The field is
    /// assigned only in the constructor, so every lookup reads the snapshot taken then. It can also
    /// hold a few keys from beyond its subtree, picked up by the final bulk response of the walk.
    /// </summary>
    private Dictionary<string, string> _primaryCounterList;
    /// <summary>
    /// Secondary cache, filled the same way from the second subtree. GetCounterFromList reads it
    /// only when the primary entry for an index is absent or exactly "0". A nonzero primary value
    /// therefore always wins, even when this table holds a different number for the same index.
    /// </summary>
    private Dictionary<string, string> _secundaryCounterList;

    /// <summary>
    /// Performs both SNMP walks synchronously, so building an engine costs at least one bulk
    /// request per subtree and waits on the device for each one. Any exception from the helper or
    /// from the casts inside LoadOidList propagates out of the constructor, and no engine is
    /// created.
    /// </summary>
    public CanonDefaultEngine(PrinterDevice printerDevice)
    {
        // This field must be set before the two loads below, because LoadOidList sends every
        // request to base.printerDevice. Reversing the order would run both walks against whatever
        // the field held before this assignment.
        base.printerDevice = printerDevice;
        // The order of the two loads does not affect results. Each load builds its own dictionary,
        // and the precedence between the tables is decided later, at lookup time, by
        // GetCounterFromList.
        _primaryCounterList = LoadOidList(base.printerDevice, "1.3.6.1.4.1.1602.1.11.1.4.1.4");
        // The secondary root differs from the primary root in a single arc. GetCounterFromList
        // appends the same index number to both roots, so index 101 is looked up under the root
        // ending ".3.1.4" here and under the root ending ".4.1.4" in the primary table.
        _secundaryCounterList = LoadOidList(base.printerDevice, "1.3.6.1.4.1.1602.1.11.1.3.1.4");
    }

    /// <summary>
    /// Walks one subtree in batches. The first request starts at the root, and each later request
    /// starts at the last OID of the previous batch. The walk stops when that OID no longer
    /// contains the root text or when a batch comes back empty. All batches are merged into the
    /// dictionary from the first response, and that same object is returned.
    /// </summary>
    private Dictionary<string, string> LoadOidList(PrinterDevice printerDevice, string oid)
    {
        // The request uses the dotted form, but the loop test below uses the undotted oid. Because
        // Contains is a substring test, it matches keys in either spelling:
        // ".1.3.6.1.4.1.1602.1.11.1.4.1.4.101" contains "1.3.6.1.4.1.1602.1.11.1.4.1.4".
        var strOID = "." + oid;
        // The explicit cast requires the helper's result to be a Dictionary<string,string> at run
        // time; any other type throws InvalidCastException here. Every request of the walk passes
        // the same arguments apart from the start OID.
        var counterList = (Dictionary<string, string>)SnmpHelper.GetBulkResponse(new string[] { strOID }, 0, 30, base.printerDevice);

        // An empty first response skips the walk and returns the empty dictionary.
        // GetCounterFromList then treats every index of this subtree as missing and resolves it
        // from the other table, or to 0.
        if (counterList.Count > 0)
        {
            // The continuation point for the next request is the key enumerated last from the
            // first response.
            strOID = counterList.Last().Key;

            // Traced with the primary root: if the last key is
            // ".1.3.6.1.4.1.1602.1.11.1.4.1.4.301", it contains the root text and another batch is
            // requested. If the last key lies outside the subtree, or is the empty string set
            // below after an empty batch, the test fails and the walk ends.
            while (strOID.Contains(oid) && counterList.Any())
            {
                // Each request starts at the previous batch's last key, so the batches chain
                // forward and each one costs a full round trip to the device before the next can
                // begin.
                var newCounterList = (Dictionary<string, string>)SnmpHelper.GetBulkResponse(new string[] { strOID }, 0, 30, base.printerDevice);

                // Every entry of the batch is merged, including entries past the end of the
                // subtree that the final batch may carry. Those extra keys stay in the table, but
                // GetCounterFromList never matches them, because it only builds keys under the
                // exact root plus an index.
                foreach (var item in newCounterList)
                {
                    // The guard stops Dictionary.Add from throwing ArgumentException when a batch
                    // repeats a key the table already holds. The first value seen for a key is
                    // kept, and later duplicates are dropped.
                    if (!counterList.ContainsKey(item.Key))
                    {
                        counterList.Add(item.Key, item.Value);
                    }
                }
                
                // The next start point comes from the new batch, not from the merged table. An
                // empty batch yields string.Empty, which cannot contain the root text and so ends
                // the loop. Without this fallback, Last() on an empty dictionary would throw
                // InvalidOperationException.
                strOID = newCounterList.Count > 0 ? newCounterList.Last().Key : string.Empty;
            }
        }

        // Returns the first response's dictionary, now holding the merged batches. The constructor
        // stores it directly in a field.
        return counterList;
    }

    /// <summary>
    /// Builds and registers every counter for the device from the cached tables. The only SNMP read
    /// here is the General counter. Because the tables are never refetched, a second call reports
    /// the same table values, and only General can change. Counters are passed to AddCounter one at
    /// a time. An exception partway through, such as a non-numeric table value, stops the method
    /// after the earlier AddCounter calls have already been made.
    /// </summary>
    public override void LoadCountersList()
    {
        // This is the only counter not taken from the cached tables. SnmpHelper.GetResponseInt32
        // queries base.OidGeneral when this method runs, so this value can be newer than the
        // others, which date from construction.
        Counter counter00 = new Counter(CounterType.General);
        counter00.Total = SnmpHelper.GetResponseInt32(base.OidGeneral, base.printerDevice);
        Statistic.AddCounter(base.printerDevice, counter00);

        // The three fields of this summary are looked up separately and miss separately. A device
        // without index 108 still gets Total from 101, with Mono set to 0.
        Counter counter01 = new Counter(CounterType.Total);
        counter01.Total = GetCounterFromList(101);
        counter01.Mono = GetCounterFromList(108);
        // Color is the sum of two lookups. If entry 122 holds "1500" and entry 123 holds "300",
        // Color is 1800. If 123 is missing it contributes 0, and Color equals entry 122 alone. A
        // value outside the Int32 range throws OverflowException in Convert.ToInt32 before the
        // addition runs.
        counter01.Color = GetCounterFromList(122) + GetCounterFromList(123);
        Statistic.AddCounter(base.printerDevice, counter01);

        // This summary reads indices 103, 112 and 122, which also feed other counters. Repeated
        // lookups are dictionary reads only, so sharing an index costs no SNMP traffic. Color here
        // takes entry 122 alone: with the numbers traced above, it would be 1500 while Total's
        // Color is 1800.
        Counter counter02 = new Counter(CounterType.Large);
        counter02.Total = GetCounterFromList(103);
        counter02.Mono = GetCounterFromList(112);
        counter02.Color = GetCounterFromList(122);
        Statistic.AddCounter(base.printerDevice, counter02);

        // The Duplex, Scan and Report summaries each copy a single index (114, 501 and 801). That
        // index is published again below under its own per-index counter type. Both reads hit the
        // same cached entry, so within one call the summary and the per-index counter report the
        // same number.
        Counter counter03 = new Counter(CounterType.Duplex);
        counter03.Total = GetCounterFromList(114);
        Statistic.AddCounter(base.printerDevice, counter03);

        Counter counter04 = new Counter(CounterType.Scan);
        counter04.Total = GetCounterFromList(501);
        Statistic.AddCounter(base.printerDevice, counter04);

        Counter counter05 = new Counter(CounterType.Report);
        counter05.Total = GetCounterFromList(801);
        Statistic.AddCounter(base.printerDevice, counter05);

        // The blocks below pair a table index with the CounterType whose name starts with that
        // number; for example, index 101 goes to C_101_total_I, repeating the value already placed
        // in Total's Total. Nothing checks that the enum name and the number passed to
        // GetCounterFromList agree. A mismatch still compiles and quietly publishes the wrong
        // entry, so the two must be edited together.
        Counter counter1 = new Counter(CounterType.C_101_total_I);
        counter1.Total = GetCounterFromList(101);
        Statistic.AddCounter(base.printerDevice, counter1);

        Counter counter2 = new Counter(CounterType.C_102_total_2);
        counter2.Total = GetCounterFromList(102);
        Statistic.AddCounter(base.printerDevice, counter2);

        Counter counter3 = new Counter(CounterType.C_103_total_L);
        counter3.Total = GetCounterFromList(103);
        Statistic.AddCounter(base.printerDevice, counter3);

        Counter counter4 = new Counter(CounterType.C_104_total_S);
        counter4.Total = GetCounterFromList(104);
        Statistic.AddCounter(base.printerDevice, counter4);

        // Indices 105 and 106 are read, then 107 is skipped before 108. An entry at an index this
        // method omits is still cached by the constructor, but it reaches a counter only if the
        // extra-counter enum names it. Skipping an index does not shift the others, because every
        // lookup builds its key from the literal number passed in.
        Counter counter5 = new Counter(CounterType.C_105_total_4C_1);
        counter5.Total = GetCounterFromList(105);
        Statistic.AddCounter(base.printerDevice, counter5);

        Counter counter6 = new Counter(CounterType.C_106_total_4C_2);
        counter6.Total = GetCounterFromList(106);
        Statistic.AddCounter(base.printerDevice, counter6);

        // Index 108 is a second read of the value already used for Total's Mono. Both reads come
        // from the same cached entry, so the two counters cannot disagree within one call.
        Counter counter7 = new Counter(CounterType.C_108_total_Bk_1);
        counter7.Total = GetCounterFromList(108);
        Statistic.AddCounter(base.printerDevice, counter7);

        Counter counter8 = new Counter(CounterType.C_109_total_Bk_2);
        counter8.Total = GetCounterFromList(109);
        Statistic.AddCounter(base.printerDevice, counter8);

        Counter counter9 = new Counter(CounterType.C_110_total_mono_L);
        counter9.Total = GetCounterFromList(110);
        Statistic.AddCounter(base.printerDevice, counter9);

        Counter counter10 = new Counter(CounterType.C_111_total_mono_S);
        counter10.Total = GetCounterFromList(111);
        Statistic.AddCounter(base.printerDevice, counter10);

        Counter counter11 = new Counter(CounterType.C_112_total_Bk_L);
        counter11.Total = GetCounterFromList(112);
        Statistic.AddCounter(base.printerDevice, counter11);

        Counter counter12 = new Counter(CounterType.C_113_total_Bk_S);
        counter12.Total = GetCounterFromList(113);
        Statistic.AddCounter(base.printerDevice, counter12);

        // Index 114 is the value already copied into the Duplex summary. Only the leading number
        // in the counter type's name ties it to the table entry, so renaming the member requires
        // no change in the lookup logic.
        Counter counter13 = new Counter(CounterType.C_114_total_4C_mono_Bkdoublesided_total_1_doublesided);
        counter13.Total = GetCounterFromList(114);
        Statistic.AddCounter(base.printerDevice, counter13);

        Counter counter14 = new Counter(CounterType.C_115_total_2_doublesided);
        counter14.Total = GetCounterFromList(115);
        Statistic.AddCounter(base.printerDevice, counter14);

        Counter counter15 = new Counter(CounterType.C_116_L_doublesided);
        counter15.Total = GetCounterFromList(116);
        Statistic.AddCounter(base.printerDevice, counter15);

        Counter counter16 = new Counter(CounterType.C_117_S_doublesided);
        counter16.Total = GetCounterFromList(117);
        Statistic.AddCounter(base.printerDevice, counter16);

        Counter counter17 = new Counter(CounterType.C_118_total_mono_1);
        counter17.Total = GetCounterFromList(118);
        Statistic.AddCounter(base.printerDevice, counter17);

        Counter counter18 = new Counter(CounterType.C_119_total_mono2);
        counter18.Total = GetCounterFromList(119);
        Statistic.AddCounter(base.printerDevice, counter18);

        Counter counter19 = new Counter(CounterType.C_120_total_4C_L);
        counter19.Total = GetCounterFromList(120);
        Statistic.AddCounter(base.printerDevice, counter19);

        Counter counter20 = new Counter(CounterType.C_121_total_4C_S);
        counter20.Total = GetCounterFromList(121);
        Statistic.AddCounter(base.printerDevice, counter20);

        Counter counter21 = new Counter(CounterType.C_122_total_4C_mono_L);
        counter21.Total = GetCounterFromList(122);
        Statistic.AddCounter(base.printerDevice, counter21);

        Counter counter22 = new Counter(CounterType.C_123_total_4C_mono_S);
        counter22.Total = GetCounterFromList(123);
        Statistic.AddCounter(base.printerDevice, counter22);

        Counter counter23 = new Counter(CounterType.C_124_total_4C_mono_2);
        counter23.Total = GetCounterFromList(124);
        Statistic.AddCounter(base.printerDevice, counter23);

        Counter counter24 = new Counter(CounterType.C_125_total_4C_mono_1);
        counter24.Total = GetCounterFromList(125);
        Statistic.AddCounter(base.printerDevice, counter24);

        // From 126 the run continues to 173 without a gap. Each index is formatted with
        // int.ToString and appended after a dot. Index 126 is therefore probed first as
        // "1.3.6.1.4.1.1602.1.11.1.4.1.4.126" and then as the same string with a leading dot.
        Counter counter25 = new Counter(CounterType.C_126_total_A1);
        counter25.Total = GetCounterFromList(126);
        Statistic.AddCounter(base.printerDevice, counter25);

        Counter counter26 = new Counter(CounterType.C_127_total_A2);
        counter26.Total = GetCounterFromList(127);
        Statistic.AddCounter(base.printerDevice, counter26);

        Counter counter27 = new Counter(CounterType.C_128_total_A_L);
        counter27.Total = GetCounterFromList(128);
        Statistic.AddCounter(base.printerDevice, counter27);

        Counter counter28 = new Counter(CounterType.C_129_total_A_S);
        counter28.Total = GetCounterFromList(129);
        Statistic.AddCounter(base.printerDevice, counter28);

        Counter counter29 = new Counter(CounterType.C_130_total_A_4C_1);
        counter29.Total = GetCounterFromList(130);
        Statistic.AddCounter(base.printerDevice, counter29);

        Counter counter30 = new Counter(CounterType.C_131_total_A_4C_2);
        counter30.Total = GetCounterFromList(131);
        Statistic.AddCounter(base.printerDevice, counter30);

        Counter counter31 = new Counter(CounterType.C_132_total_A_Bk_1);
        counter31.Total = GetCounterFromList(132);
        Statistic.AddCounter(base.printerDevice, counter31);

        Counter counter32 = new Counter(CounterType.C_133);
        counter32.Total = GetCounterFromList(133);
        Statistic.AddCounter(base.printerDevice, counter32);

        Counter counter33 = new Counter(CounterType.C_134_total_A_mono_L);
        counter33.Total = GetCounterFromList(134);
        Statistic.AddCounter(base.printerDevice, counter33);

        Counter counter34 = new Counter(CounterType.C_135_total_A_mono_S);
        counter34.Total = GetCounterFromList(135);
        Statistic.AddCounter(base.printerDevice, counter34);

        Counter counter35 = new Counter(CounterType.C_136_total_A_Bk_L);
        counter35.Total = GetCounterFromList(136);
        Statistic.AddCounter(base.printerDevice, counter35);

        Counter counter36 = new Counter(CounterType.C_137_total_A_BK_S);
        counter36.Total = GetCounterFromList(137);
        Statistic.AddCounter(base.printerDevice, counter36);

        Counter counter37 = new Counter(CounterType.C_138_total_A1_doublesided);
        counter37.Total = GetCounterFromList(138);
        Statistic.AddCounter(base.printerDevice, counter37);

        Counter counter38 = new Counter(CounterType.C_139_total_A2_doublesided);
        counter38.Total = GetCounterFromList(139);
        Statistic.AddCounter(base.printerDevice, counter38);

        Counter counter39 = new Counter(CounterType.C_140_L_A_doublesided);
        counter39.Total = GetCounterFromList(140);
        Statistic.AddCounter(base.printerDevice, counter39);

        Counter counter40 = new Counter(CounterType.C_141_S_A_doublesided);
        counter40.Total = GetCounterFromList(141);
        Statistic.AddCounter(base.printerDevice, counter40);

        Counter counter41 = new Counter(CounterType.C_142_total_A_mono_1);
        counter41.Total = GetCounterFromList(142);
        Statistic.AddCounter(base.printerDevice, counter41);

        Counter counter42 = new Counter(CounterType.C_143_total_A_mono_2);
        counter42.Total = GetCounterFromList(143);
        Statistic.AddCounter(base.printerDevice, counter42);

        Counter counter43 = new Counter(CounterType.C_144_total_A_4C_L);
        counter43.Total = GetCounterFromList(144);
        Statistic.AddCounter(base.printerDevice, counter43);

        Counter counter44 = new Counter(CounterType.C_145_total_A_4C_S);
        counter44.Total = GetCounterFromList(145);
        Statistic.AddCounter(base.printerDevice, counter44);

        Counter counter45 = new Counter(CounterType.C_146_total_A_4C_mono_L);
        counter45.Total = GetCounterFromList(146);
        Statistic.AddCounter(base.printerDevice, counter45);

        Counter counter46 = new Counter(CounterType.C_147_total_A_4C_mono_S);
        counter46.Total = GetCounterFromList(147);
        Statistic.AddCounter(base.printerDevice, counter46);

        Counter counter47 = new Counter(CounterType.C_148_total_A_4C_mono_2);
        counter47.Total = GetCounterFromList(148);
        Statistic.AddCounter(base.printerDevice, counter47);

        Counter counter48 = new Counter(CounterType.C_149_total_A_4C_mono_1);
        counter48.Total = GetCounterFromList(149);
        Statistic.AddCounter(base.printerDevice, counter48);

        // A missing entry and a zero entry give the same result. Whether the device has no entry
        // for 150 or reports "0" in both tables, the counter gets Total 0. A zero here therefore
        // does not show that the device supports the index.
        Counter counter49 = new Counter(CounterType.C_150_total_B1);
        counter49.Total = GetCounterFromList(150);
        Statistic.AddCounter(base.printerDevice, counter49);

        Counter counter50 = new Counter(CounterType.C_151_total_B2);
        counter50.Total = GetCounterFromList(151);
        Statistic.AddCounter(base.printerDevice, counter50);

        Counter counter51 = new Counter(CounterType.C_152_total_B_L);
        counter51.Total = GetCounterFromList(152);
        Statistic.AddCounter(base.printerDevice, counter51);

        Counter counter52 = new Counter(CounterType.C_153_total_B_S);
        counter52.Total = GetCounterFromList(153);
        Statistic.AddCounter(base.printerDevice, counter52);

        Counter counter53 = new Counter(CounterType.C_154_total_B_4C_1);
        counter53.Total = GetCounterFromList(154);
        Statistic.AddCounter(base.printerDevice, counter53);

        Counter counter54 = new Counter(CounterType.C_155_total_B_4C_2);
        counter54.Total = GetCounterFromList(155);
        Statistic.AddCounter(base.printerDevice, counter54);

        Counter counter55 = new Counter(CounterType.C_156_total_B_Bk_1);
        counter55.Total = GetCounterFromList(156);
        Statistic.AddCounter(base.printerDevice, counter55);

        Counter counter56 = new Counter(CounterType.C_157_total_B_BK_2);
        counter56.Total = GetCounterFromList(157);
        Statistic.AddCounter(base.printerDevice, counter56);

        Counter counter57 = new Counter(CounterType.C_158_total_B_mono_L);
        counter57.Total = GetCounterFromList(158);
        Statistic.AddCounter(base.printerDevice, counter57);

        Counter counter58 = new Counter(CounterType.C_159_total_B_mono_S);
        counter58.Total = GetCounterFromList(159);
        Statistic.AddCounter(base.printerDevice, counter58);

        Counter counter59 = new Counter(CounterType.C_160_total_B_Bk_L);
        counter59.Total = GetCounterFromList(160);
        Statistic.AddCounter(base.printerDevice, counter59);

        Counter counter60 = new Counter(CounterType.C_161_total_B_Bk_S);
        counter60.Total = GetCounterFromList(161);
        Statistic.AddCounter(base.printerDevice, counter60);

        Counter counter61 = new Counter(CounterType.C_162_total_B1_doublesided);
        counter61.Total = GetCounterFromList(162);
        Statistic.AddCounter(base.printerDevice, counter61);

        Counter counter62 = new Counter(CounterType.C_163_total_B2_doublesided);
        counter62.Total = GetCounterFromList(163);
        Statistic.AddCounter(base.printerDevice, counter62);

        Counter counter63 = new Counter(CounterType.C_164_L_B_doublesided);
        counter63.Total = GetCounterFromList(164);
        Statistic.AddCounter(base.printerDevice, counter63);

        Counter counter64 = new Counter(CounterType.C_165_S_B_doublesided);
        counter64.Total = GetCounterFromList(165);
        Statistic.AddCounter(base.printerDevice, counter64);

        Counter counter65 = new Counter(CounterType.C_166_total_B_mono_1);
        counter65.Total = GetCounterFromList(166);
        Statistic.AddCounter(base.printerDevice, counter65);

        Counter counter66 = new Counter(CounterType.C_167_total_B_mono_2);
        counter66.Total = GetCounterFromList(167);
        Statistic.AddCounter(base.printerDevice, counter66);

        Counter counter67 = new Counter(CounterType.C_168_total_B_4C_L);
        counter67.Total = GetCounterFromList(168);
        Statistic.AddCounter(base.printerDevice, counter67);

        Counter counter68 = new Counter(CounterType.C_169_total_B_4C_S);
        counter68.Total = GetCounterFromList(169);
        Statistic.AddCounter(base.printerDevice, counter68);

        Counter counter69 = new Counter(CounterType.C_170_total_B_4C_mono_L);
        counter69.Total = GetCounterFromList(170);
        Statistic.AddCounter(base.printerDevice, counter69);

        Counter counter70 = new Counter(CounterType.C_171_total_B_4C_mono_S);
        counter70.Total = GetCounterFromList(171);
        Statistic.AddCounter(base.printerDevice, counter70);

        Counter counter71 = new Counter(CounterType.C_172_total_B_4C_mono_2);
        counter71.Total = GetCounterFromList(172);
        Statistic.AddCounter(base.printerDevice, counter71);

        Counter counter72 = new Counter(CounterType.C_173_total_B_4C_mono_1);
        counter72.Total = GetCounterFromList(173);
        Statistic.AddCounter(base.printerDevice, counter72);

        // Indices 174 to 180 are not read. Indices 181 to 184 use the same int lookup as the page
        // counters, so their table values must also be whole numbers within the Int32 range. Text
        // with a decimal point or a unit would make Convert.ToInt32 throw FormatException and end
        // the method early.
        Counter counter73 = new Counter(CounterType.C_181_Black_Toner_Unknown);
        counter73.Total = GetCounterFromList(181);
        Statistic.AddCounter(base.printerDevice, counter73);

        Counter counter74 = new Counter(CounterType.C_182_Yellow_Toner_Unknown);
        counter74.Total = GetCounterFromList(182);
        Statistic.AddCounter(base.printerDevice, counter74);

        Counter counter75 = new Counter(CounterType.C_183_Magenta_Toner_Unknown);
        counter75.Total = GetCounterFromList(183);
        Statistic.AddCounter(base.printerDevice, counter75);

        Counter counter76 = new Counter(CounterType.C_184_Cyan_Toner_Unknown);
        counter76.Total = GetCounterFromList(184);
        Statistic.AddCounter(base.printerDevice, counter76);

        // A new run starts at 201 after a jump from 184. The jump does not affect lookups, because
        // the tables are never scanned; each lookup probes individual keys built from its number.
        Counter counter77 = new Counter(CounterType.C_201_copy_total_1);
        counter77.Total = GetCounterFromList(201);
        Statistic.AddCounter(base.printerDevice, counter77);

        Counter counter78 = new Counter(CounterType.C_202_copy_total_2);
        counter78.Total = GetCounterFromList(202);
        Statistic.AddCounter(base.printerDevice, counter78);

        Counter counter79 = new Counter(CounterType.C_203_copy_L);
        counter79.Total = GetCounterFromList(203);
        Statistic.AddCounter(base.printerDevice, counter79);

        Counter counter80 = new Counter(CounterType.C_204_copy_S);
        counter80.Total = GetCounterFromList(204);
        Statistic.AddCounter(base.printerDevice, counter80);

        // Index 205 is not read, so the run covers 201 to 204 and then 206 to 212. Each lookup
        // makes at most four dictionary probes, two spellings in each table, and builds its key
        // strings again on every probe. The per-index blocks therefore cost string allocations but
        // no device traffic.
        Counter counter81 = new Counter(CounterType.C_206_copy_A_total_2);
        counter81.Total = GetCounterFromList(206);
        Statistic.AddCounter(base.printerDevice, counter81);

        Counter counter82 = new Counter(CounterType.C_207_copy_A_L);
        counter82.Total = GetCounterFromList(207);
        Statistic.AddCounter(base.printerDevice, counter82);

        Counter counter83 = new Counter(CounterType.C_208_copy_A_S);
        counter83.Total = GetCounterFromList(208);
        Statistic.AddCounter(base.printerDevice, counter83);

        // Indices 209 to 212 follow directly. No block changes either table, so the blocks could
        // be reordered without changing any value; only the order of the AddCounter calls would
        // differ.
        Counter counter84 = new Counter(CounterType.C_209_local_copy_total_1);
        counter84.Total = GetCounterFromList(209);
        Statistic.AddCounter(base.printerDevice, counter84);

        Counter counter85 = new Counter(CounterType.C_210_local_copy_total_2);
        counter85.Total = GetCounterFromList(210);
        Statistic.AddCounter(base.printerDevice, counter85);

        Counter counter86 = new Counter(CounterType.C_211_local_copy_L);
        counter86.Total = GetCounterFromList(211);
        Statistic.AddCounter(base.printerDevice, counter86);

        Counter counter87 = new Counter(CounterType.C_212_local_copy_S);
        counter87.Total = GetCounterFromList(212);
        Statistic.AddCounter(base.printerDevice, counter87);

        // Indices 213 to 216 and 218 are not read. The run resumes at 217, then continues from 219
        // through 238 without gaps.
        Counter counter88 = new Counter(CounterType.C_217_copy_4C_1);
        counter88.Total = GetCounterFromList(217);
        Statistic.AddCounter(base.printerDevice, counter88);

        Counter counter89 = new Counter(CounterType.C_219_copy_mono_1);
        counter89.Total = GetCounterFromList(219);
        Statistic.AddCounter(base.printerDevice, counter89);

        Counter counter90 = new Counter(CounterType.C_220_copy_mono_2);
        counter90.Total = GetCounterFromList(220);
        Statistic.AddCounter(base.printerDevice, counter90);

        Counter counter91 = new Counter(CounterType.C_221_copy_Bk_1);
        counter91.Total = GetCounterFromList(221);
        Statistic.AddCounter(base.printerDevice, counter91);

        Counter counter92 = new Counter(CounterType.C_222_copy_Bk_2);
        counter92.Total = GetCounterFromList(222);
        Statistic.AddCounter(base.printerDevice, counter92);

        Counter counter93 = new Counter(CounterType.C_223_copy_4C_L);
        counter93.Total = GetCounterFromList(223);
        Statistic.AddCounter(base.printerDevice, counter93);

        Counter counter94 = new Counter(CounterType.C_224_copy_4C_S);
        counter94.Total = GetCounterFromList(224);
        Statistic.AddCounter(base.printerDevice, counter94);

        Counter counter95 = new Counter(CounterType.C_225_copy_mono_L);
        counter95.Total = GetCounterFromList(225);
        Statistic.AddCounter(base.printerDevice, counter95);

        Counter counter96 = new Counter(CounterType.C_226_copy_mono_S);
        counter96.Total = GetCounterFromList(226);
        Statistic.AddCounter(base.printerDevice, counter96);

        Counter counter97 = new Counter(CounterType.C_227_copy_Bk_L);
        counter97.Total = GetCounterFromList(227);
        Statistic.AddCounter(base.printerDevice, counter97);

        Counter counter98 = new Counter(CounterType.C_228_copy_Bk_S);
        counter98.Total = GetCounterFromList(228);
        Statistic.AddCounter(base.printerDevice, counter98);

        Counter counter99 = new Counter(CounterType.C_229_copy_4C_mono_L);
        counter99.Total = GetCounterFromList(229);
        Statistic.AddCounter(base.printerDevice, counter99);

        Counter counter100 = new Counter(CounterType.C_230_copy_4C_mono_S);
        counter100.Total = GetCounterFromList(230);
        Statistic.AddCounter(base.printerDevice, counter100);

        Counter counter101 = new Counter(CounterType.C_231_copy_4C_mono_2);
        counter101.Total = GetCounterFromList(231);
        Statistic.AddCounter(base.printerDevice, counter101);

        Counter counter102 = new Counter(CounterType.C_232_copy_4C_mono_1);
        counter102.Total = GetCounterFromList(232);
        Statistic.AddCounter(base.printerDevice, counter102);

        Counter counter103 = new Counter(CounterType.C_233_copy_4C_L_doublesided);
        counter103.Total = GetCounterFromList(233);
        Statistic.AddCounter(base.printerDevice, counter103);

        Counter counter104 = new Counter(CounterType.C_234_copy_4C_S_doublesided);
        counter104.Total = GetCounterFromList(234);
        Statistic.AddCounter(base.printerDevice, counter104);

        Counter counter105 = new Counter(CounterType.C_235_copy_mono_L_doublesided);
        counter105.Total = GetCounterFromList(235);
        Statistic.AddCounter(base.printerDevice, counter105);

        Counter counter106 = new Counter(CounterType.C_236_copy_mono_S_doublesided);
        counter106.Total = GetCounterFromList(236);
        Statistic.AddCounter(base.printerDevice, counter106);

        Counter counter107 = new Counter(CounterType.C_237_copy_Bk_L_doublesided);
        counter107.Total = GetCounterFromList(237);
        Statistic.AddCounter(base.printerDevice, counter107);

        Counter counter108 = new Counter(CounterType.C_238_copy_Bk_S_doublesided);
        counter108.Total = GetCounterFromList(238);
        Statistic.AddCounter(base.printerDevice, counter108);

        // After 239 to 244 are passed over, the run resumes at 245 and continues through 266. As
        // elsewhere, the number passed to GetCounterFromList is what selects the table entry; the
        // counter type only labels the result.
        Counter counter109 = new Counter(CounterType.C_245_copy_A_4C_1);
        counter109.Total = GetCounterFromList(245);
        Statistic.AddCounter(base.printerDevice, counter109);

        Counter counter110 = new Counter(CounterType.C_246_copy_A_4C_2);
        counter110.Total = GetCounterFromList(246);
        Statistic.AddCounter(base.printerDevice, counter110);

        Counter counter111 = new Counter(CounterType.C_247_copy_A_mono_1);
        counter111.Total = GetCounterFromList(247);
        Statistic.AddCounter(base.printerDevice, counter111);

        Counter counter112 = new Counter(CounterType.C_248_copy_A_mono_2);
        counter112.Total = GetCounterFromList(248);
        Statistic.AddCounter(base.printerDevice, counter112);

        Counter counter113 = new Counter(CounterType.C_249_copy_A_Bk_1);
        counter113.Total = GetCounterFromList(249);
        Statistic.AddCounter(base.printerDevice, counter113);

        Counter counter114 = new Counter(CounterType.C_250_copy_A_Bk_2);
        counter114.Total = GetCounterFromList(250);
        Statistic.AddCounter(base.printerDevice, counter114);

        Counter counter115 = new Counter(CounterType.C_251_copy_A_4C_L);
        counter115.Total = GetCounterFromList(251);
        Statistic.AddCounter(base.printerDevice, counter115);

        Counter counter116 = new Counter(CounterType.C_252_copy_A_4C_S);
        counter116.Total = GetCounterFromList(252);
        Statistic.AddCounter(base.printerDevice, counter116);

        Counter counter117 = new Counter(CounterType.C_253_copy_A_mono_L);
        counter117.Total = GetCounterFromList(253);
        Statistic.AddCounter(base.printerDevice, counter117);

        Counter counter118 = new Counter(CounterType.C_254_copy_A_4C_S);
        counter118.Total = GetCounterFromList(254);
        Statistic.AddCounter(base.printerDevice, counter118);

        Counter counter119 = new Counter(CounterType.C_255_copy_A_Bk_L);
        counter119.Total = GetCounterFromList(255);
        Statistic.AddCounter(base.printerDevice, counter119);

        Counter counter120 = new Counter(CounterType.C_256_copy_A_Bk_S);
        counter120.Total = GetCounterFromList(256);
        Statistic.AddCounter(base.printerDevice, counter120);

        Counter counter121 = new Counter(CounterType.C_257_copy_A_4C_mono_L);
        counter121.Total = GetCounterFromList(257);
        Statistic.AddCounter(base.printerDevice, counter121);

        Counter counter122 = new Counter(CounterType.C_258_copy_A_4C_mono_S);
        counter122.Total = GetCounterFromList(258);
        Statistic.AddCounter(base.printerDevice, counter122);

        Counter counter123 = new Counter(CounterType.C_259_copy_A_4C_mono_2);
        counter123.Total = GetCounterFromList(259);
        Statistic.AddCounter(base.printerDevice, counter123);

        Counter counter124 = new Counter(CounterType.C_260_copy_A_4C_mono_1);
        counter124.Total = GetCounterFromList(260);
        Statistic.AddCounter(base.printerDevice, counter124);

        Counter counter125 = new Counter(CounterType.C_261_copy_A_4C_L_doublesided);
        counter125.Total = GetCounterFromList(261);
        Statistic.AddCounter(base.printerDevice, counter125);

        Counter counter126 = new Counter(CounterType.C_262_copy_A_4C_S_doublesided);
        counter126.Total = GetCounterFromList(262);
        Statistic.AddCounter(base.printerDevice, counter126);

        Counter counter127 = new Counter(CounterType.C_263_copy_A_mono_L_doublesided);
        counter127.Total = GetCounterFromList(263);
        Statistic.AddCounter(base.printerDevice, counter127);

        Counter counter128 = new Counter(CounterType.C_264_copy_A_mono_S_doublesided);
        counter128.Total = GetCounterFromList(264);
        Statistic.AddCounter(base.printerDevice, counter128);

        Counter counter129 = new Counter(CounterType.C_265_copy_A_Bk_L_doublesided);
        counter129.Total = GetCounterFromList(265);
        Statistic.AddCounter(base.printerDevice, counter129);

        Counter counter130 = new Counter(CounterType.C_266_copy_A_BK_S_doublesided);
        counter130.Total = GetCounterFromList(266);
        Statistic.AddCounter(base.printerDevice, counter130);

        // Indices 267 to 272 are not read. The run from 273 to 294 is continuous.
        Counter counter131 = new Counter(CounterType.C_273_local_copy_4C_1);
        counter131.Total = GetCounterFromList(273);
        Statistic.AddCounter(base.printerDevice, counter131);

        Counter counter132 = new Counter(CounterType.C_274_local_copy_4C_2);
        counter132.Total = GetCounterFromList(274);
        Statistic.AddCounter(base.printerDevice, counter132);

        Counter counter133 = new Counter(CounterType.C_275_local_copy_mono_1);
        counter133.Total = GetCounterFromList(275);
        Statistic.AddCounter(base.printerDevice, counter133);

        Counter counter134 = new Counter(CounterType.C_276_local_copy_mono_2);
        counter134.Total = GetCounterFromList(276);
        Statistic.AddCounter(base.printerDevice, counter134);

        Counter counter135 = new Counter(CounterType.C_277_local_copy_Bk_1);
        counter135.Total = GetCounterFromList(277);
        Statistic.AddCounter(base.printerDevice, counter135);

        Counter counter136 = new Counter(CounterType.C_278_local_copy_Bk_2);
        counter136.Total = GetCounterFromList(278);
        Statistic.AddCounter(base.printerDevice, counter136);

        Counter counter137 = new Counter(CounterType.C_279_local_copy_4C_L);
        counter137.Total = GetCounterFromList(279);
        Statistic.AddCounter(base.printerDevice, counter137);

        Counter counter138 = new Counter(CounterType.C_280_local_copy_4C_S);
        counter138.Total = GetCounterFromList(280);
        Statistic.AddCounter(base.printerDevice, counter138);

        Counter counter139 = new Counter(CounterType.C_281_local_copy_mono_L);
        counter139.Total = GetCounterFromList(281);
        Statistic.AddCounter(base.printerDevice, counter139);

        Counter counter140 = new Counter(CounterType.C_282_local_copy_mono_S);
        counter140.Total = GetCounterFromList(282);
        Statistic.AddCounter(base.printerDevice, counter140);

        Counter counter141 = new Counter(CounterType.C_283_local_copy_Bk_L);
        counter141.Total = GetCounterFromList(283);
        Statistic.AddCounter(base.printerDevice, counter141);

        Counter counter142 = new Counter(CounterType.C_284_local_copy_Bk_S);
        counter142.Total = GetCounterFromList(284);
        Statistic.AddCounter(base.printerDevice, counter142);

        Counter counter143 = new Counter(CounterType.C_285_local_copy_4C_mono_L);
        counter143.Total = GetCounterFromList(285);
        Statistic.AddCounter(base.printerDevice, counter143);

        Counter counter144 = new Counter(CounterType.C_286_local_copy_4C_mono_S);
        counter144.Total = GetCounterFromList(286);
        Statistic.AddCounter(base.printerDevice, counter144);

        Counter counter145 = new Counter(CounterType.C_287_local_copy_4C_mono_2);
        counter145.Total = GetCounterFromList(287);
        Statistic.AddCounter(base.printerDevice, counter145);

        Counter counter146 = new Counter(CounterType.C_288_local_copy_4C_mono_1);
        counter146.Total = GetCounterFromList(288);
        Statistic.AddCounter(base.printerDevice, counter146);

        Counter counter147 = new Counter(CounterType.C_289_local_copy_4C_L_doublesided);
        counter147.Total = GetCounterFromList(289);
        Statistic.AddCounter(base.printerDevice, counter147);

        Counter counter148 = new Counter(CounterType.C_290_local_copy_4C_S_doublesided);
        counter148.Total = GetCounterFromList(290);
        Statistic.AddCounter(base.printerDevice, counter148);

        Counter counter149 = new Counter(CounterType.C_291_local_copy_mono_L_doublesided);
        counter149.Total = GetCounterFromList(291);
        Statistic.AddCounter(base.printerDevice, counter149);

        Counter counter150 = new Counter(CounterType.C_292_local_copy_mono_S_doublesided);
        counter150.Total = GetCounterFromList(292);
        Statistic.AddCounter(base.printerDevice, counter150);

        Counter counter151 = new Counter(CounterType.C_293_local_copy_Bk_L_doublesided);
        counter151.Total = GetCounterFromList(293);
        Statistic.AddCounter(base.printerDevice, counter151);

        Counter counter152 = new Counter(CounterType.C_294_local_copy_Bk_S_doublesided);
        counter152.Total = GetCounterFromList(294);
        Statistic.AddCounter(base.printerDevice, counter152);

        // Indices 295 to 300 are not read, and 301 to 346 is continuous. Traced: if the primary
        // table holds the undotted key for 301 with "12345", ContainsKey succeeds, TryGetValue
        // returns "12345", and the secondary table is never probed, so Total is 12345.
        Counter counter153 = new Counter(CounterType.C_301_print_total_1);
        counter153.Total = GetCounterFromList(301);
        Statistic.AddCounter(base.printerDevice, counter153);

        Counter counter154 = new Counter(CounterType.C_302_print_total_2);
        counter154.Total = GetCounterFromList(302);
        Statistic.AddCounter(base.printerDevice, counter154);

        Counter counter155 = new Counter(CounterType.C_303_print_L);
        counter155.Total = GetCounterFromList(303);
        Statistic.AddCounter(base.printerDevice, counter155);

        Counter counter156 = new Counter(CounterType.C_304_print_S);
        counter156.Total = GetCounterFromList(304);
        Statistic.AddCounter(base.printerDevice, counter156);

        Counter counter157 = new Counter(CounterType.C_305_print_A_total_1);
        counter157.Total = GetCounterFromList(305);
        Statistic.AddCounter(base.printerDevice, counter157);

        Counter counter158 = new Counter(CounterType.C_306_print_A_total_2);
        counter158.Total = GetCounterFromList(306);
        Statistic.AddCounter(base.printerDevice, counter158);

        Counter counter159 = new Counter(CounterType.C_307_print_A_L);
        counter159.Total = GetCounterFromList(307);
        Statistic.AddCounter(base.printerDevice, counter159);

        Counter counter160 = new Counter(CounterType.C_308_print_A_S);
        counter160.Total = GetCounterFromList(308);
        Statistic.AddCounter(base.printerDevice, counter160);

        Counter counter161 = new Counter(CounterType.C_309_print_4C_1);
        counter161.Total = GetCounterFromList(309);
        Statistic.AddCounter(base.printerDevice, counter161);

        Counter counter162 = new Counter(CounterType.C_310_print_4C_2);
        counter162.Total = GetCounterFromList(310);
        Statistic.AddCounter(base.printerDevice, counter162);

        Counter counter163 = new Counter(CounterType.C_311_print_mono_2);
        counter163.Total = GetCounterFromList(311);
        Statistic.AddCounter(base.printerDevice, counter163);

        Counter counter164 = new Counter(CounterType.C_312_print_mono_2);
        counter164.Total = GetCounterFromList(312);
        Statistic.AddCounter(base.printerDevice, counter164);

        Counter counter165 = new Counter(CounterType.C_313_print_Bk_1);
        counter165.Total = GetCounterFromList(313);
        Statistic.AddCounter(base.printerDevice, counter165);

        Counter counter166 = new Counter(CounterType.C_314_print_Bk_2);
        counter166.Total = GetCounterFromList(314);
        Statistic.AddCounter(base.printerDevice, counter166);

        Counter counter167 = new Counter(CounterType.C_315_print_4C_L);
        counter167.Total = GetCounterFromList(315);
        Statistic.AddCounter(base.printerDevice, counter167);

        Counter counter168 = new Counter(CounterType.C_316_print_4C_S);
        counter168.Total = GetCounterFromList(316);
        Statistic.AddCounter(base.printerDevice, counter168);

        Counter counter169 = new Counter(CounterType.C_317_print_mono_L);
        counter169.Total = GetCounterFromList(317);
        Statistic.AddCounter(base.printerDevice, counter169);

        Counter counter170 = new Counter(CounterType.C_318_print_mono_S);
        counter170.Total = GetCounterFromList(318);
        Statistic.AddCounter(base.printerDevice, counter170);

        Counter counter171 = new Counter(CounterType.C_319_print_Bk_L);
        counter171.Total = GetCounterFromList(319);
        Statistic.AddCounter(base.printerDevice, counter171);

        Counter counter172 = new Counter(CounterType.C_320_print_Bk_S);
        counter172.Total = GetCounterFromList(320);
        Statistic.AddCounter(base.printerDevice, counter172);

        Counter counter173 = new Counter(CounterType.C_321_print_4C_mono_L);
        counter173.Total = GetCounterFromList(321);
        Statistic.AddCounter(base.printerDevice, counter173);

        Counter counter174 = new Counter(CounterType.C_322_print_4C_mono_S);
        counter174.Total = GetCounterFromList(322);
        Statistic.AddCounter(base.printerDevice, counter174);

        Counter counter175 = new Counter(CounterType.C_323_print_4C_mono_2);
        counter175.Total = GetCounterFromList(323);
        Statistic.AddCounter(base.printerDevice, counter175);

        Counter counter176 = new Counter(CounterType.C_324_print_4C_mono_1);
        counter176.Total = GetCounterFromList(324);
        Statistic.AddCounter(base.printerDevice, counter176);

        Counter counter177 = new Counter(CounterType.C_325_print_4C_L_doublesided);
        counter177.Total = GetCounterFromList(325);
        Statistic.AddCounter(base.printerDevice, counter177);

        Counter counter178 = new Counter(CounterType.C_326_print_4C_S_doublesided);
        counter178.Total = GetCounterFromList(326);
        Statistic.AddCounter(base.printerDevice, counter178);

        Counter counter179 = new Counter(CounterType.C_327_print_mono_L_doublesided);
        counter179.Total = GetCounterFromList(327);
        Statistic.AddCounter(base.printerDevice, counter179);

        Counter counter180 = new Counter(CounterType.C_328_print_mono_S_doublesided);
        counter180.Total = GetCounterFromList(328);
        Statistic.AddCounter(base.printerDevice, counter180);

        Counter counter181 = new Counter(CounterType.C_329_print_Bk_L_doublesided);
        counter181.Total = GetCounterFromList(329);
        Statistic.AddCounter(base.printerDevice, counter181);

        Counter counter182 = new Counter(CounterType.C_330_print_Bk_S_doublesided);
        counter182.Total = GetCounterFromList(330);
        Statistic.AddCounter(base.printerDevice, counter182);

        // These blocks continue the same run. If the primary table holds index 331 only under the
        // dotted spelling, the undotted ContainsKey fails and the else branch finds it, so the
        // result matches the undotted case.
        Counter counter183 = new Counter(CounterType.C_331_PDL_print_total_1);
        counter183.Total = GetCounterFromList(331);
        Statistic.AddCounter(base.printerDevice, counter183);

        Counter counter184 = new Counter(CounterType.C_332_PDL_print_total_2);
        counter184.Total = GetCounterFromList(332);
        Statistic.AddCounter(base.printerDevice, counter184);

        Counter counter185 = new Counter(CounterType.C_333_PDL_print_L);
        counter185.Total = GetCounterFromList(333);
        Statistic.AddCounter(base.printerDevice, counter185);

        Counter counter186 = new Counter(CounterType.C_334_PDL_print_S);
        counter186.Total = GetCounterFromList(334);
        Statistic.AddCounter(base.printerDevice, counter186);

        Counter counter187 = new Counter(CounterType.C_335_PDL_print_4C_1);
        counter187.Total = GetCounterFromList(335);
        Statistic.AddCounter(base.printerDevice, counter187);

        Counter counter188 = new Counter(CounterType.C_336_PDL_print_4C_2);
        counter188.Total = GetCounterFromList(336);
        Statistic.AddCounter(base.printerDevice, counter188);

        Counter counter189 = new Counter(CounterType.C_337_PDL_print_mono_1);
        counter189.Total = GetCounterFromList(337);
        Statistic.AddCounter(base.printerDevice, counter189);

        Counter counter190 = new Counter(CounterType.C_338_PDL_print_mono_2);
        counter190.Total = GetCounterFromList(338);
        Statistic.AddCounter(base.printerDevice, counter190);

        Counter counter191 = new Counter(CounterType.C_339_PDL_print_Bk_1);
        counter191.Total = GetCounterFromList(339);
        Statistic.AddCounter(base.printerDevice, counter191);

        Counter counter192 = new Counter(CounterType.C_340_PDL_print_Bk_2);
        counter192.Total = GetCounterFromList(340);
        Statistic.AddCounter(base.printerDevice, counter192);

        Counter counter193 = new Counter(CounterType.C_341_PDL_print_4C_L);
        counter193.Total = GetCounterFromList(341);
        Statistic.AddCounter(base.printerDevice, counter193);

        Counter counter194 = new Counter(CounterType.C_342_PDL_print_4C_S);
        counter194.Total = GetCounterFromList(342);
        Statistic.AddCounter(base.printerDevice, counter194);

        Counter counter195 = new Counter(CounterType.C_343_PDL_print_mono_L);
        counter195.Total = GetCounterFromList(343);
        Statistic.AddCounter(base.printerDevice, counter195);

        Counter counter196 = new Counter(CounterType.C_344_PDL_print_mono_S);
        counter196.Total = GetCounterFromList(344);
        Statistic.AddCounter(base.printerDevice, counter196);

        Counter counter197 = new Counter(CounterType.C_345_PDL_print_Bk_L);
        counter197.Total = GetCounterFromList(345);
        Statistic.AddCounter(base.printerDevice, counter197);

        Counter counter198 = new Counter(CounterType.C_346_PDL_print_Bk_S);
        counter198.Total = GetCounterFromList(346);
        Statistic.AddCounter(base.printerDevice, counter198);

        // Indices 347 to 350 are not read. The short run from 351 to 355 is followed by a jump to
        // 401.
        Counter counter199 = new Counter(CounterType.C_351_PDL_print_4C_L_doublesided);
        counter199.Total = GetCounterFromList(351);
        Statistic.AddCounter(base.printerDevice, counter199);

        Counter counter200 = new Counter(CounterType.C_352_PDL_print_mono_L_doublesided);
        counter200.Total = GetCounterFromList(352);
        Statistic.AddCounter(base.printerDevice, counter200);

        Counter counter201 = new Counter(CounterType.C_353_PDL_print_mono_S_doublesided);
        counter201.Total = GetCounterFromList(353);
        Statistic.AddCounter(base.printerDevice, counter201);

        Counter counter202 = new Counter(CounterType.C_354_PDL_print_Bk_L_doublesided);
        counter202.Total = GetCounterFromList(354);
        Statistic.AddCounter(base.printerDevice, counter202);

        Counter counter203 = new Counter(CounterType.C_355_PDL_print_Bk_S_doublesided);
        counter203.Total = GetCounterFromList(355);
        Statistic.AddCounter(base.printerDevice, counter203);

        // Indices 356 to 400 are not read. The run from 401 to 422 is continuous.
        Counter counter204 = new Counter(CounterType.C_401_copy_print_4C_L);
        counter204.Total = GetCounterFromList(401);
        Statistic.AddCounter(base.printerDevice, counter204);

        Counter counter205 = new Counter(CounterType.C_402_copy_print_4C_S);
        counter205.Total = GetCounterFromList(402);
        Statistic.AddCounter(base.printerDevice, counter205);

        Counter counter206 = new Counter(CounterType.C_403_copy_print_Bk_L);
        counter206.Total = GetCounterFromList(403);
        Statistic.AddCounter(base.printerDevice, counter206);

        Counter counter207 = new Counter(CounterType.C_404_copy_print_Bk_S);
        counter207.Total = GetCounterFromList(404);
        Statistic.AddCounter(base.printerDevice, counter207);

        Counter counter208 = new Counter(CounterType.C_405_copy_print_Bk_2);
        counter208.Total = GetCounterFromList(405);
        Statistic.AddCounter(base.printerDevice, counter208);

        Counter counter209 = new Counter(CounterType.C_406_copy_print_Bk_1);
        counter209.Total = GetCounterFromList(406);
        Statistic.AddCounter(base.printerDevice, counter209);

        Counter counter210 = new Counter(CounterType.C_407_copy_print_4C_mono_L);
        counter210.Total = GetCounterFromList(407);
        Statistic.AddCounter(base.printerDevice, counter210);

        Counter counter211 = new Counter(CounterType.C_408_copy_print_4C_mono_S);
        counter211.Total = GetCounterFromList(408);
        Statistic.AddCounter(base.printerDevice, counter211);

        Counter counter212 = new Counter(CounterType.C_409_copy_print_4C_mono_2);
        counter212.Total = GetCounterFromList(409);
        Statistic.AddCounter(base.printerDevice, counter212);

        Counter counter213 = new Counter(CounterType.C_410_copy_print_4C_mono1);
        counter213.Total = GetCounterFromList(410);
        Statistic.AddCounter(base.printerDevice, counter213);

        Counter counter214 = new Counter(CounterType.C_411_copy_print_L);
        counter214.Total = GetCounterFromList(411);
        Statistic.AddCounter(base.printerDevice, counter214);

        Counter counter215 = new Counter(CounterType.C_412_copy_print_S);
        counter215.Total = GetCounterFromList(412);
        Statistic.AddCounter(base.printerDevice, counter215);

        Counter counter216 = new Counter(CounterType.C_413_copy_print_2);
        counter216.Total = GetCounterFromList(413);
        Statistic.AddCounter(base.printerDevice, counter216);

        Counter counter217 = new Counter(CounterType.C_414_copy_print_1);
        counter217.Total = GetCounterFromList(414);
        Statistic.AddCounter(base.printerDevice, counter217);

        Counter counter218 = new Counter(CounterType.C_415_copy_print_mono_L);
        counter218.Total = GetCounterFromList(415);
        Statistic.AddCounter(base.printerDevice, counter218);

        Counter counter219 = new Counter(CounterType.C_416_copy_print_mono_S);
        counter219.Total = GetCounterFromList(416);
        Statistic.AddCounter(base.printerDevice, counter219);

        Counter counter220 = new Counter(CounterType.C_417_copy_print_4C_L_doublesided);
        counter220.Total = GetCounterFromList(417);
        Statistic.AddCounter(base.printerDevice, counter220);

        Counter counter221 = new Counter(CounterType.C_418_copy_print_4C_S_doublesided);
        counter221.Total = GetCounterFromList(418);
        Statistic.AddCounter(base.printerDevice, counter221);

        Counter counter222 = new Counter(CounterType.C_419_copy_print_mono_L_doublesided);
        counter222.Total = GetCounterFromList(419);
        Statistic.AddCounter(base.printerDevice, counter222);

        Counter counter223 = new Counter(CounterType.C_420_copy_print_mono_S_doublesided);
        counter223.Total = GetCounterFromList(420);
        Statistic.AddCounter(base.printerDevice, counter223);

        Counter counter224 = new Counter(CounterType.C_421_copy_print_Bk_L_doublesided);
        counter224.Total = GetCounterFromList(421);
        Statistic.AddCounter(base.printerDevice, counter224);

        Counter counter225 = new Counter(CounterType.C_422_copy_print_Bk_S_doublesided);
        counter225.Total = GetCounterFromList(422);
        Statistic.AddCounter(base.printerDevice, counter225);

        // Indices 423 to 500 are not read. Index 501 was already read once for the Scan summary,
        // and this counter receives the same cached value. The run continues through 512.
        Counter counter226 = new Counter(CounterType.C_501_scan_total_1_copy_scan_total_4);
        counter226.Total = GetCounterFromList(501);
        Statistic.AddCounter(base.printerDevice, counter226);

        Counter counter227 = new Counter(CounterType.C_502_scan_total_2);
        counter227.Total = GetCounterFromList(502);
        Statistic.AddCounter(base.printerDevice, counter227);

        Counter counter228 = new Counter(CounterType.C_503_scan_L_copy_scan_L_4);
        counter228.Total = GetCounterFromList(503);
        Statistic.AddCounter(base.printerDevice, counter228);

        Counter counter229 = new Counter(CounterType.C_504_scan_S_copy_scan_S_4);
        counter229.Total = GetCounterFromList(504);
        Statistic.AddCounter(base.printerDevice, counter229);

        Counter counter230 = new Counter(CounterType.C_505_Bk_scan_total_1_copy_scan_Bk);
        counter230.Total = GetCounterFromList(505);
        Statistic.AddCounter(base.printerDevice, counter230);

        Counter counter231 = new Counter(CounterType.C_506_Bk_scan_total_2_);
        counter231.Total = GetCounterFromList(506);
        Statistic.AddCounter(base.printerDevice, counter231);

        Counter counter232 = new Counter(CounterType.C_507_Bk_scan_L_copy_scan_Bk_L);
        counter232.Total = GetCounterFromList(507);
        Statistic.AddCounter(base.printerDevice, counter232);

        Counter counter233 = new Counter(CounterType.C_508_Bk_scan_S_copy_scan_Bk_S);
        counter233.Total = GetCounterFromList(508);
        Statistic.AddCounter(base.printerDevice, counter233);

        Counter counter234 = new Counter(CounterType.C_509_color_scan_total_1_copy_scan_4C_);
        counter234.Total = GetCounterFromList(509);
        Statistic.AddCounter(base.printerDevice, counter234);

        Counter counter235 = new Counter(CounterType.C_510_color_scan_total_2_);
        counter235.Total = GetCounterFromList(510);
        Statistic.AddCounter(base.printerDevice, counter235);

        Counter counter236 = new Counter(CounterType.C_511_copy_scan_L_copy_scan_4C_L);
        counter236.Total = GetCounterFromList(511);
        Statistic.AddCounter(base.printerDevice, counter236);

        Counter counter237 = new Counter(CounterType.C_512_color_scan_S_copy_scan_4C_S);
        counter237.Total = GetCounterFromList(512);
        Statistic.AddCounter(base.printerDevice, counter237);

        // Indices 513 to 600 are not read. The run from 601 to 626 is continuous.
        Counter counter238 = new Counter(CounterType.C_601_box_print_total_1);
        counter238.Total = GetCounterFromList(601);
        Statistic.AddCounter(base.printerDevice, counter238);

        Counter counter239 = new Counter(CounterType.C_602_box_print_total_2);
        counter239.Total = GetCounterFromList(602);
        Statistic.AddCounter(base.printerDevice, counter239);

        Counter counter240 = new Counter(CounterType.C_603_box_print_L);
        counter240.Total = GetCounterFromList(603);
        Statistic.AddCounter(base.printerDevice, counter240);

        Counter counter241 = new Counter(CounterType.C_604_box_print_S);
        counter241.Total = GetCounterFromList(604);
        Statistic.AddCounter(base.printerDevice, counter241);

        Counter counter242 = new Counter(CounterType.C_605_box_print_4C_1);
        counter242.Total = GetCounterFromList(605);
        Statistic.AddCounter(base.printerDevice, counter242);

        Counter counter243 = new Counter(CounterType.C_606_box_print_4C_2);
        counter243.Total = GetCounterFromList(606);
        Statistic.AddCounter(base.printerDevice, counter243);

        Counter counter244 = new Counter(CounterType.C_607_box_print_mono_1);
        counter244.Total = GetCounterFromList(607);
        Statistic.AddCounter(base.printerDevice, counter244);

        Counter counter245 = new Counter(CounterType.C_608_box_print_mono_2);
        counter245.Total = GetCounterFromList(608);
        Statistic.AddCounter(base.printerDevice, counter245);

        Counter counter246 = new Counter(CounterType.C_609_box_print_Bk_1);
        counter246.Total = GetCounterFromList(609);
        Statistic.AddCounter(base.printerDevice, counter246);

        Counter counter247 = new Counter(CounterType.C_610_box_print_Bk_2);
        counter247.Total = GetCounterFromList(610);
        Statistic.AddCounter(base.printerDevice, counter247);

        Counter counter248 = new Counter(CounterType.C_611_box_print_4C_L);
        counter248.Total = GetCounterFromList(611);
        Statistic.AddCounter(base.printerDevice, counter248);

        Counter counter249 = new Counter(CounterType.C_612_box_print_4C_S);
        counter249.Total = GetCounterFromList(612);
        Statistic.AddCounter(base.printerDevice, counter249);

        Counter counter250 = new Counter(CounterType.C_613_box_print_mono_L);
        counter250.Total = GetCounterFromList(613);
        Statistic.AddCounter(base.printerDevice, counter250);

        Counter counter251 = new Counter(CounterType.C_614_box_print_mono_S);
        counter251.Total = GetCounterFromList(614);
        Statistic.AddCounter(base.printerDevice, counter251);

        Counter counter252 = new Counter(CounterType.C_615_box_print_Bk_L);
        counter252.Total = GetCounterFromList(615);
        Statistic.AddCounter(base.printerDevice, counter252);

        Counter counter253 = new Counter(CounterType.C_616_box_print_Bk_S);
        counter253.Total = GetCounterFromList(616);
        Statistic.AddCounter(base.printerDevice, counter253);

        Counter counter254 = new Counter(CounterType.C_617_box_print_4C_mono_L);
        counter254.Total = GetCounterFromList(617);
        Statistic.AddCounter(base.printerDevice, counter254);

        Counter counter255 = new Counter(CounterType.C_618_box_print_4C_mono_S);
        counter255.Total = GetCounterFromList(618);
        Statistic.AddCounter(base.printerDevice, counter255);

        Counter counter256 = new Counter(CounterType.C_619_box_print_4C_mono_2);
        counter256.Total = GetCounterFromList(619);
        Statistic.AddCounter(base.printerDevice, counter256);

        Counter counter257 = new Counter(CounterType.C_620_box_print_4C_mono_1);
        counter257.Total = GetCounterFromList(620);
        Statistic.AddCounter(base.printerDevice, counter257);

        Counter counter258 = new Counter(CounterType.C_621_box_print_4C_L_doublesided);
        counter258.Total = GetCounterFromList(621);
        Statistic.AddCounter(base.printerDevice, counter258);

        Counter counter259 = new Counter(CounterType.C_622_box_print_4C_S_doublesided);
        counter259.Total = GetCounterFromList(622);
        Statistic.AddCounter(base.printerDevice, counter259);

        Counter counter260 = new Counter(CounterType.C_623_box_print_mono_L_doublesided);
        counter260.Total = GetCounterFromList(623);
        Statistic.AddCounter(base.printerDevice, counter260);

        Counter counter261 = new Counter(CounterType.C_624_box_print_mono_S_doublesided);
        counter261.Total = GetCounterFromList(624);
        Statistic.AddCounter(base.printerDevice, counter261);

        Counter counter262 = new Counter(CounterType.C_625_box_print_Bk_L_doublesided);
        counter262.Total = GetCounterFromList(625);
        Statistic.AddCounter(base.printerDevice, counter262);

        Counter counter263 = new Counter(CounterType.C_626_box_print_Bk_S_doublesided);
        counter263.Total = GetCounterFromList(626);
        Statistic.AddCounter(base.printerDevice, counter263);

        // Indices 627 to 630 are not read. This run has small gaps: 637 to 638, 643 to 644, 647 to
        // 650 and 653 to 654 are passed over.
        Counter counter264 = new Counter(CounterType.C_631_memory_media_printingtotal_1);
        counter264.Total = GetCounterFromList(631);
        Statistic.AddCounter(base.printerDevice, counter264);

        Counter counter265 = new Counter(CounterType.C_632_memory_media_printingtotal_2);
        counter265.Total = GetCounterFromList(632);
        Statistic.AddCounter(base.printerDevice, counter265);

        Counter counter266 = new Counter(CounterType.C_633_memory_media_printing_L);
        counter266.Total = GetCounterFromList(633);
        Statistic.AddCounter(base.printerDevice, counter266);

        Counter counter267 = new Counter(CounterType.C_634_memory_media_printing_S);
        counter267.Total = GetCounterFromList(634);
        Statistic.AddCounter(base.printerDevice, counter267);

        Counter counter268 = new Counter(CounterType.C_635_memory_media_printing_4C_1);
        counter268.Total = GetCounterFromList(635);
        Statistic.AddCounter(base.printerDevice, counter268);

        Counter counter269 = new Counter(CounterType.C_636_memory_media_printing_4C_2);
        counter269.Total = GetCounterFromList(636);
        Statistic.AddCounter(base.printerDevice, counter269);

        Counter counter270 = new Counter(CounterType.C_639_memory_media_printing_Bk_1);
        counter270.Total = GetCounterFromList(639);
        Statistic.AddCounter(base.printerDevice, counter270);

        Counter counter271 = new Counter(CounterType.C_640_memory_media_printing_Bk_2);
        counter271.Total = GetCounterFromList(640);
        Statistic.AddCounter(base.printerDevice, counter271);

        Counter counter272 = new Counter(CounterType.C_641_memory_media_printing_4C_L);
        counter272.Total = GetCounterFromList(641);
        Statistic.AddCounter(base.printerDevice, counter272);

        Counter counter273 = new Counter(CounterType.C_642_memory_media_printing_4C_S);
        counter273.Total = GetCounterFromList(642);
        Statistic.AddCounter(base.printerDevice, counter273);

        Counter counter274 = new Counter(CounterType.C_645_memory_media_printing_mono_L);
        counter274.Total = GetCounterFromList(645);
        Statistic.AddCounter(base.printerDevice, counter274);

        Counter counter275 = new Counter(CounterType.C_646_memory_media_printing_mono_S);
        counter275.Total = GetCounterFromList(646);
        Statistic.AddCounter(base.printerDevice, counter275);

        Counter counter276 = new Counter(CounterType.C_651_memory_media_printing_4C_L_doublesided);
        counter276.Total = GetCounterFromList(651);
        Statistic.AddCounter(base.printerDevice, counter276);

        Counter counter277 = new Counter(CounterType.C_652_memory_media_printing_4C_S_doublesided);
        counter277.Total = GetCounterFromList(652);
        Statistic.AddCounter(base.printerDevice, counter277);

        Counter counter278 = new Counter(CounterType.C_655_memory_media_printing_Bk_L_doublesided);
        counter278.Total = GetCounterFromList(655);
        Statistic.AddCounter(base.printerDevice, counter278);

        Counter counter279 = new Counter(CounterType.C_656_memory_media_printing_Bk_S_doublesided);
        counter279.Total = GetCounterFromList(656);
        Statistic.AddCounter(base.printerDevice, counter279);

        // Indices 657 to 700 are not read. This run has small gaps: 707 to 708, 713 to 714, 717 to
        // 720 and 723 to 724.
        Counter counter280 = new Counter(CounterType.C_701_received_file_printtotal_1);
        counter280.Total = GetCounterFromList(701);
        Statistic.AddCounter(base.printerDevice, counter280);

        Counter counter281 = new Counter(CounterType.C_702_received_file_printtotal_2);
        counter281.Total = GetCounterFromList(702);
        Statistic.AddCounter(base.printerDevice, counter281);

        Counter counter282 = new Counter(CounterType.C_703_received_file_print_L);
        counter282.Total = GetCounterFromList(703);
        Statistic.AddCounter(base.printerDevice, counter282);

        Counter counter283 = new Counter(CounterType.C_704_received_file_print_S);
        counter283.Total = GetCounterFromList(704);
        Statistic.AddCounter(base.printerDevice, counter283);

        Counter counter284 = new Counter(CounterType.C_705_received_file_print_4C_1);
        counter284.Total = GetCounterFromList(705);
        Statistic.AddCounter(base.printerDevice, counter284);

        Counter counter285 = new Counter(CounterType.C_706_received_file_print_4C_2);
        counter285.Total = GetCounterFromList(706);
        Statistic.AddCounter(base.printerDevice, counter285);

        Counter counter286 = new Counter(CounterType.C_709_received_file_print_Bk_1);
        counter286.Total = GetCounterFromList(709);
        Statistic.AddCounter(base.printerDevice, counter286);

        Counter counter287 = new Counter(CounterType.C_710_received_file_print_Bk_2);
        counter287.Total = GetCounterFromList(710);
        Statistic.AddCounter(base.printerDevice, counter287);

        Counter counter288 = new Counter(CounterType.C_711_received_file_print4C_L);
        counter288.Total = GetCounterFromList(711);
        Statistic.AddCounter(base.printerDevice, counter288);

        Counter counter289 = new Counter(CounterType.C_712_received_file_print_4C_S);
        counter289.Total = GetCounterFromList(712);
        Statistic.AddCounter(base.printerDevice, counter289);

        Counter counter290 = new Counter(CounterType.C_715_received_file_print_mono_L);
        counter290.Total = GetCounterFromList(715);
        Statistic.AddCounter(base.printerDevice, counter290);

        Counter counter291 = new Counter(CounterType.C_716_received_file_print_mono_S);
        counter291.Total = GetCounterFromList(716);
        Statistic.AddCounter(base.printerDevice, counter291);

        Counter counter292 = new Counter(CounterType.C_721_received_file_print_4C_L_doublesided);
        counter292.Total = GetCounterFromList(721);
        Statistic.AddCounter(base.printerDevice, counter292);

        Counter counter293 = new Counter(CounterType.C_722_received_file_print_4C_S_doublesided);
        counter293.Total = GetCounterFromList(722);
        Statistic.AddCounter(base.printerDevice, counter293);

        Counter counter294 = new Counter(CounterType.C_725_received_file_print_Bk_L_doublesided);
        counter294.Total = GetCounterFromList(725);
        Statistic.AddCounter(base.printerDevice, counter294);

        Counter counter295 = new Counter(CounterType.C_726_received_file_print_Bk_S_doublesided);
        counter295.Total = GetCounterFromList(726);
        Statistic.AddCounter(base.printerDevice, counter295);

        // Indices 727 to 742 are not read. From 743 the run is continuous through 774.
        Counter counter296 = new Counter(CounterType.C_743_network_printing_total_1);
        counter296.Total = GetCounterFromList(743);
        Statistic.AddCounter(base.printerDevice, counter296);

        Counter counter297 = new Counter(CounterType.C_744_network_printing_total_2);
        counter297.Total = GetCounterFromList(744);
        Statistic.AddCounter(base.printerDevice, counter297);

        Counter counter298 = new Counter(CounterType.C_745_network_printing_L);
        counter298.Total = GetCounterFromList(745);
        Statistic.AddCounter(base.printerDevice, counter298);

        Counter counter299 = new Counter(CounterType.C_746_network_printing_S);
        counter299.Total = GetCounterFromList(746);
        Statistic.AddCounter(base.printerDevice, counter299);

        Counter counter300 = new Counter(CounterType.C_747_network_printing_4C_1);
        counter300.Total = GetCounterFromList(747);
        Statistic.AddCounter(base.printerDevice, counter300);

        Counter counter301 = new Counter(CounterType.C_748_network_printing_4C_2);
        counter301.Total = GetCounterFromList(748);
        Statistic.AddCounter(base.printerDevice, counter301);

        Counter counter302 = new Counter(CounterType.C_749_network_printing_Bk_1);
        counter302.Total = GetCounterFromList(749);
        Statistic.AddCounter(base.printerDevice, counter302);

        Counter counter303 = new Counter(CounterType.C_750_network_printing_Bk_2);
        counter303.Total = GetCounterFromList(750);
        Statistic.AddCounter(base.printerDevice, counter303);

        Counter counter304 = new Counter(CounterType.C_751_network_printing_4C_L);
        counter304.Total = GetCounterFromList(751);
        Statistic.AddCounter(base.printerDevice, counter304);

        Counter counter305 = new Counter(CounterType.C_752_network_printing_4C_S);
        counter305.Total = GetCounterFromList(752);
        Statistic.AddCounter(base.printerDevice, counter305);

        Counter counter306 = new Counter(CounterType.C_753_network_printing_mono_L);
        counter306.Total = GetCounterFromList(753);
        Statistic.AddCounter(base.printerDevice, counter306);

        Counter counter307 = new Counter(CounterType.C_754_network_printing_Bk_S);
        counter307.Total = GetCounterFromList(754);
        Statistic.AddCounter(base.printerDevice, counter307);

        Counter counter308 = new Counter(CounterType.C_755_network_printing_4C_L_doublesided);
        counter308.Total = GetCounterFromList(755);
        Statistic.AddCounter(base.printerDevice, counter308);

        Counter counter309 = new Counter(CounterType.C_756_network_printing_4C_S_doublesided);
        counter309.Total = GetCounterFromList(756);
        Statistic.AddCounter(base.printerDevice, counter309);

        Counter counter310 = new Counter(CounterType.C_757_network_printing_Bk_L_doublesided);
        counter310.Total = GetCounterFromList(757);
        Statistic.AddCounter(base.printerDevice, counter310);

        Counter counter311 = new Counter(CounterType.C_758_network_printing_Bk_S_doublesided);
        counter311.Total = GetCounterFromList(758);
        Statistic.AddCounter(base.printerDevice, counter311);

        // This run continues the previous one without a gap. If index 759 is absent from the
        // primary table and holds "40" in the secondary, the primary TryGetValue leaves null, the
        // fallback runs, and Total becomes 40.
        Counter counter312 = new Counter(CounterType.C_759_mobile_printing_total_1);
        counter312.Total = GetCounterFromList(759);
        Statistic.AddCounter(base.printerDevice, counter312);

        Counter counter313 = new Counter(CounterType.C_760_mobile_printing_total_2);
        counter313.Total = GetCounterFromList(760);
        Statistic.AddCounter(base.printerDevice, counter313);

        Counter counter314 = new Counter(CounterType.C_761_mobile_printing_L);
        counter314.Total = GetCounterFromList(761);
        Statistic.AddCounter(base.printerDevice, counter314);

        Counter counter315 = new Counter(CounterType.C_762_mobile_printing_S);
        counter315.Total = GetCounterFromList(762);
        Statistic.AddCounter(base.printerDevice, counter315);

        Counter counter316 = new Counter(CounterType.C_763_mobile_printing_4C_1);
        counter316.Total = GetCounterFromList(763);
        Statistic.AddCounter(base.printerDevice, counter316);

        Counter counter317 = new Counter(CounterType.C_764_mobile_printing_4C_2);
        counter317.Total = GetCounterFromList(764);
        Statistic.AddCounter(base.printerDevice, counter317);

        Counter counter318 = new Counter(CounterType.C_765_mobile_printing_Bk_1);
        counter318.Total = GetCounterFromList(765);
        Statistic.AddCounter(base.printerDevice, counter318);

        Counter counter319 = new Counter(CounterType.C_766_mobile_printing_Bk_2);
        counter319.Total = GetCounterFromList(766);
        Statistic.AddCounter(base.printerDevice, counter319);

        Counter counter320 = new Counter(CounterType.C_767_mobile_printing_4C_L);
        counter320.Total = GetCounterFromList(767);
        Statistic.AddCounter(base.printerDevice, counter320);

        Counter counter321 = new Counter(CounterType.C_768_mobile_printing_4C_S);
        counter321.Total = GetCounterFromList(768);
        Statistic.AddCounter(base.printerDevice, counter321);

        Counter counter322 = new Counter(CounterType.C_769_mobile_printing_Bk_L);
        counter322.Total = GetCounterFromList(769);
        Statistic.AddCounter(base.printerDevice, counter322);

        Counter counter323 = new Counter(CounterType.C_770_mobile_printing_Bk_S);
        counter323.Total = GetCounterFromList(770);
        Statistic.AddCounter(base.printerDevice, counter323);

        Counter counter324 = new Counter(CounterType.C_771_mobile_printing_4C_L_doublesided);
        counter324.Total = GetCounterFromList(771);
        Statistic.AddCounter(base.printerDevice, counter324);

        Counter counter325 = new Counter(CounterType.C_772_mobile_printing_4C_S_doublesided);
        counter325.Total = GetCounterFromList(772);
        Statistic.AddCounter(base.printerDevice, counter325);

        Counter counter326 = new Counter(CounterType.C_773_mobile_printing_Bk_L_doublesided);
        counter326.Total = GetCounterFromList(773);
        Statistic.AddCounter(base.printerDevice, counter326);

        Counter counter327 = new Counter(CounterType.C_774_mobile_printing_Bk_S_doublesided);
        counter327.Total = GetCounterFromList(774);
        Statistic.AddCounter(base.printerDevice, counter327);

        // Indices 775 to 800 are not read. Index 801 was already copied into the Report summary.
        // This run skips 807 to 808, 813 to 814, 817 to 820 and 823 to 824.
        Counter counter328 = new Counter(CounterType.C_801_report_print_total_1);
        counter328.Total = GetCounterFromList(801);
        Statistic.AddCounter(base.printerDevice, counter328);

        Counter counter329 = new Counter(CounterType.C_802_report_print_total_2);
        counter329.Total = GetCounterFromList(802);
        Statistic.AddCounter(base.printerDevice, counter329);

        Counter counter330 = new Counter(CounterType.C_803_report_print_L);
        counter330.Total = GetCounterFromList(803);
        Statistic.AddCounter(base.printerDevice, counter330);

        Counter counter331 = new Counter(CounterType.C_804_report_print_S);
        counter331.Total = GetCounterFromList(804);
        Statistic.AddCounter(base.printerDevice, counter331);

        Counter counter332 = new Counter(CounterType.C_805_report_print_4C_1);
        counter332.Total = GetCounterFromList(805);
        Statistic.AddCounter(base.printerDevice, counter332);

        Counter counter333 = new Counter(CounterType.C_806_report_print_4C_2);
        counter333.Total = GetCounterFromList(806);
        Statistic.AddCounter(base.printerDevice, counter333);

        Counter counter334 = new Counter(CounterType.C_809_report_print_Bk_1);
        counter334.Total = GetCounterFromList(809);
        Statistic.AddCounter(base.printerDevice, counter334);

        Counter counter335 = new Counter(CounterType.C_810_report_print_Bk_2);
        counter335.Total = GetCounterFromList(810);
        Statistic.AddCounter(base.printerDevice, counter335);

        Counter counter336 = new Counter(CounterType.C_811_report_print_4C_L);
        counter336.Total = GetCounterFromList(811);
        Statistic.AddCounter(base.printerDevice, counter336);

        Counter counter337 = new Counter(CounterType.C_812_report_print_4C_S);
        counter337.Total = GetCounterFromList(812);
        Statistic.AddCounter(base.printerDevice, counter337);

        Counter counter338 = new Counter(CounterType.C_815_report_print_Bk_L);
        counter338.Total = GetCounterFromList(815);
        Statistic.AddCounter(base.printerDevice, counter338);

        Counter counter339 = new Counter(CounterType.C_816_report_print_Bk_S);
        counter339.Total = GetCounterFromList(816);
        Statistic.AddCounter(base.printerDevice, counter339);

        Counter counter340 = new Counter(CounterType.C_821_report_print_4C_L_doublesided);
        counter340.Total = GetCounterFromList(821);
        Statistic.AddCounter(base.printerDevice, counter340);

        Counter counter341 = new Counter(CounterType.C_822_report_print_4C_S_doublesided);
        counter341.Total = GetCounterFromList(822);
        Statistic.AddCounter(base.printerDevice, counter341);

        Counter counter342 = new Counter(CounterType.C_825_report_print_Bk_L_doublesided);
        counter342.Total = GetCounterFromList(825);
        Statistic.AddCounter(base.printerDevice, counter342);

        Counter counter343 = new Counter(CounterType.C_826_report_print_Bk_S_doublesided);
        counter343.Total = GetCounterFromList(826);
        Statistic.AddCounter(base.printerDevice, counter343);

        // Indices 827 to 914 are not read. The remaining explicit indices come in pairs: 915 to
        // 918, 921 to 922, then 929 to 930.
        Counter counter344 = new Counter(CounterType.C_915_total_transmission_holdings_2_color);
        counter344.Total = GetCounterFromList(915);
        Statistic.AddCounter(base.printerDevice, counter344);

        Counter counter345 = new Counter(CounterType.C_916_total_transmission_holdings_2_Bk);
        counter345.Total = GetCounterFromList(916);
        Statistic.AddCounter(base.printerDevice, counter345);

        Counter counter346 = new Counter(CounterType.C_917_total_transmission_holdings_3_color);
        counter346.Total = GetCounterFromList(917);
        Statistic.AddCounter(base.printerDevice, counter346);

        Counter counter347 = new Counter(CounterType.C_918_total_transmission_holdings_3_Bk);
        counter347.Total = GetCounterFromList(918);
        Statistic.AddCounter(base.printerDevice, counter347);

        Counter counter348 = new Counter(CounterType.C_921_total_transmission_holdings_5_color);
        counter348.Total = GetCounterFromList(921);
        Statistic.AddCounter(base.printerDevice, counter348);

        Counter counter349 = new Counter(CounterType.C_922_total_transmission_holdings_5_Bk);
        counter349.Total = GetCounterFromList(922);
        Statistic.AddCounter(base.printerDevice, counter349);

        Counter counter350 = new Counter(CounterType.C_929_total_transmission_holdings_6_color);
        counter350.Total = GetCounterFromList(929);
        Statistic.AddCounter(base.printerDevice, counter350);

        Counter counter351 = new Counter(CounterType.C_930_total_transmission_holdings_6_Bk);
        counter351.Total = GetCounterFromList(930);
        Statistic.AddCounter(base.printerDevice, counter351);

        // Indices 937 to 940 follow, and 945 to 946 close the explicit list. Any further index is
        // read only through the extra-counter enum below.
        Counter counter352 = new Counter(CounterType.C_937_box_explorations_color);
        counter352.Total = GetCounterFromList(937);
        Statistic.AddCounter(base.printerDevice, counter352);

        Counter counter353 = new Counter(CounterType.C_938_box_explorations_Bk);
        counter353.Total = GetCounterFromList(938);
        Statistic.AddCounter(base.printerDevice, counter353);

        Counter counter354 = new Counter(CounterType.C_939_remote_explorations_color);
        counter354.Total = GetCounterFromList(939);
        Statistic.AddCounter(base.printerDevice, counter354);

        Counter counter355 = new Counter(CounterType.C_940_remote_explorations_Bk);
        counter355.Total = GetCounterFromList(940);
        Statistic.AddCounter(base.printerDevice, counter355);

        Counter counter356 = new Counter(CounterType.C_945_explorations_of_transmission_color);
        counter356.Total = GetCounterFromList(945);
        Statistic.AddCounter(base.printerDevice, counter356);

        Counter counter357 = new Counter(CounterType.C_946_explorations_of_transmission_Bk);
        counter357.Total = GetCounterFromList(946);
        Statistic.AddCounter(base.printerDevice, counter357);

        // Adds counters without editing the explicit list. Each member of the extra-counter enum
        // becomes one counter, visited in the order Enum.GetValues returns, which is by underlying
        // value rather than by declaration. If a member names an index already listed above, that
        // index is read and passed to AddCounter a second time.
        foreach (var extraCounter in Enum.GetValues(typeof(CanonDeaultEngineExtraCounters)))
        {
            // Maps by name, not by numeric value. Enum.Parse with ignoreCase set looks up the
            // member's name in CounterType, so "C_147" and "c_147" resolve alike. A name with no
            // CounterType counterpart throws ArgumentException and stops the loop, after the
            // earlier members have already been passed to AddCounter.
            Counter counterExtra = new Counter((CounterType)Enum.Parse(typeof(CounterType), extraCounter.ToString()!, true));
            // Gets the index from the member's name: lowercase it, remove every "c_", then parse.
            // A member named C_147 becomes "c_147", then "147", then 147. A name like
            // C_101_total_I becomes "101_total_i", and Convert.ToInt32 throws FormatException.
            // Extra members must therefore be exactly "C_" followed by digits.
            var number = Convert.ToInt32(extraCounter.ToString()!.ToLower().Replace("c_", ""));
            // Uses the same primary-then-secondary path as the explicit list, so an index the
            // device does not report becomes 0 instead of failing.
            counterExtra.Total = GetCounterFromList(number);
            Statistic.AddCounter(base.printerDevice, counterExtra);
        }
    }

    /// <summary>
    /// Resolves an index to an int from the cached tables alone and never sends an SNMP request.
    /// The result is the primary entry when present and not "0", otherwise the secondary entry,
    /// otherwise 0. Traced: for index 301, if the primary holds the dotted key with "0" and the
    /// secondary holds the undotted key with "42", the primary returns "0", the fallback finds
    /// "42", and the method returns 42.
    /// </summary>
    private int GetCounterFromList(int number)
    {
        // Starts at "0" so that two empty tables yield 0 without any lookup.
        var response = "0";
        // The secondary table is only consulted inside this branch, which runs when either table
        // holds data.
        if (_primaryCounterList.Count > 0 || _secundaryCounterList.Count > 0)
        {
            // The undotted spelling is tried first. ContainsKey keeps the dotted probe from
            // running when the undotted key exists. If neither spelling is present, the
            // TryGetValue in the else branch sets response to null, which the test below treats as
            // a miss.
            if (_primaryCounterList.ContainsKey("1.3.6.1.4.1.1602.1.11.1.4.1.4." + number.ToString()))
            {
                // The null-forgiving operator only silences the nullable warning. A failed
                // TryGetValue really does leave response null.
                _primaryCounterList.TryGetValue("1.3.6.1.4.1.1602.1.11.1.4.1.4." + number.ToString(), out response!);
            }
            else
            {
                // This probe runs only after the undotted key was not found. Its outcome, a value
                // or null, decides whether the secondary table is consulted.
                _primaryCounterList.TryGetValue(".1.3.6.1.4.1.1602.1.11.1.4.1.4." + number.ToString(), out response!);
            }

            // Null (no primary key in either spelling) and the literal "0" are handled alike, so a
            // device that reports 0 in the primary table but a count in the secondary gets the
            // secondary count. Only the exact string "0" triggers this; a stored "00" stays
            // primary and parses to 0.
            if (response == null || response == "0")
            {
                // The secondary table is probed with the same two spellings, under its own root.
                if (_secundaryCounterList.ContainsKey("1.3.6.1.4.1.1602.1.11.1.3.1.4." + number.ToString()))
                {
                    _secundaryCounterList.TryGetValue("1.3.6.1.4.1.1602.1.11.1.3.1.4." + number.ToString(), out response!);
                }
                else
                {
                    // A miss here sets response to null and overwrites a primary "0". This changes
                    // nothing, because Convert.ToInt32 turns null and "0" into 0 alike.
                    _secundaryCounterList.TryGetValue(".1.3.6.1.4.1.1602.1.11.1.3.1.4." + number.ToString(), out response!);
                }
            }
        }

        // Convert.ToInt32(string) returns 0 for null and parses digits using the current culture.
        // It throws FormatException for non-numeric text and OverflowException outside the Int32
        // range. Either exception propagates through LoadCountersList and ends it at the counter
        // being built.
        return Convert.ToInt32(response);
    }
}
