using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.OceModels
{
    /// <summary>
    /// Statistics reader for one press model. The constructor reads the whole counter table once,
    /// and LoadCountersList turns the cached entries into Counter objects.
    /// </summary>
    public class OceImagePRESSC700 : OceStatistics
    {
        /// <summary>
        /// Filled once in the constructor and only read afterwards. Keys are full OID strings of
        /// the device's counter table.
        /// </summary>
        private Dictionary<string, string> _counterList;

        /// <summary>
        /// All SNMP traffic for the counter table happens here, at construction. Values read later
        /// by LoadCountersList are a snapshot from that moment, not from when the counters are
        /// loaded.
        /// </summary>
        public OceImagePRESSC700(PrinterDevice printerDevice)
        {
            cj = printerDevice;
            // cj must be assigned before this call, because LoadOidList and the SNMP helpers it
            // uses read the device from cj rather than from the parameter.
            _counterList = LoadOidList(cj);
        }

        /// <summary>
        /// Walks the counter table once and caches every entry. All the table-based reads in
        /// LoadCountersList are then served from memory instead of by one SNMP request each.
        /// Although the method takes printerDevice as a parameter, it reads the device from cj.
        /// </summary>
        private Dictionary<string, string> LoadOidList(PrinterDevice printerDevice)
        {
            // Keys are the OIDs exactly as returned, and values are the response objects turned
            // into strings. Conversion to int is deferred to GetCounterFromList.
            Dictionary<string, string> counterListTemp = new Dictionary<string, string>();
            string oidBase = ".1.3.6.1.4.1.1552.21.4.1.3.1.4";
            // GetNextResponse takes oidBase by ref and replaces it with the OID it actually
            // returned. The loop uses that to advance through the table one entry per request,
            // starting just after the base.
            object counterValue = SnmpHelpers.SnmpHelper.GetNextResponse(ref oidBase, cj);
            // The walk ends once the returned OID leaves this counter subtree. The Contains test
            // is written without the leading dot so that it matches whether or not the returned
            // OID carries one.
            while (oidBase.Contains("1.3.6.1.4.1.1552.21.4.1.3.1.4"))
            {
                // A null value also ends the walk. Entries collected before that point are kept,
                // and indices not yet reached will read as 0.
                if (counterValue == null)
                {
                    break;
                }

                // If the same OID comes back more than once, the device is not advancing, so the
                // walk ends and only the first value is kept. This also avoids the exception
                // Dictionary.Add would throw on a duplicate key.
                if (counterListTemp.ContainsKey(oidBase))
                    break;
                counterListTemp.Add(oidBase, counterValue.ToString());

                // The next request continues from the OID just stored, so the table is read in the
                // device's own order, one request per entry.
                counterValue = SnmpHelpers.SnmpHelper.GetNextResponse(ref oidBase, cj);
            }

            return counterListTemp;
        }

        /// <summary>
        /// Builds every counter and adds it to the statistics for cj. The table-based reads come
        /// from the cache filled at construction, so their values reflect that moment; only the
        /// general mono and colour figures are fetched live here.
        /// </summary>
        public override void LoadCountersList()
        {
            //GENERAL
            Counter cTemp = new Counter(CounterType.General);
            // The general counter is read with its own live GET rather than from the cached walk,
            // so its figures come from a second request made at load time.
            cTemp.Mono = (SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1552.21.4.1.3.1.4.109", cj) );
            cTemp.Color = (SnmpHelpers.SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.1552.21.4.1.3.1.4.124", cj) );
            // Total is derived rather than read. For example, mono 1200 and colour 800 give a
            // total of 2000. Int32 addition is unchecked by default in C#, so a combined value
            // above Int32.MaxValue wraps to a negative number.
            cTemp.Total = cTemp.Mono + cTemp.Color;
            Statistic.AddCounter(cj, cTemp);

            #region Main Counters
            //TOTAL
            cTemp = new Counter(CounterType.Total);
            // Unlike the general counter, the total counter takes Total, Mono and Color each from
            // its own table index, so Total is not the sum of the other two.
            cTemp.Total = GetCounterFromList(101) ;
            cTemp.Mono = GetCounterFromList(108);
            // Colour is the sum of two table entries. For example, 122 = 5000 and 123 = 3000 give
            // Color = 8000. A missing entry counts as 0, so the sum can still be non-zero when
            // only one of the two is reported.
            cTemp.Color =  ((GetCounterFromList(122) ) + (GetCounterFromList(123)));
            Statistic.AddCounter(cj, cTemp);

            //LARGE
            cTemp = new Counter(CounterType.Large);
            cTemp.Total =GetCounterFromList(103);
            cTemp.Mono = GetCounterFromList(112);
            // Index 122 also feeds the Color sum of the total counter above, so a change in how it
            // is read affects both counters.
            cTemp.Color = GetCounterFromList(122);
            Statistic.AddCounter(cj, cTemp);

            //DUPLEX
            cTemp = new Counter(CounterType.Duplex);
            // Index 114 is read again later for counter C_114, so the duplex counter and that
            // detailed counter always carry the same value.
            cTemp.Total = GetCounterFromList(114);
            Statistic.AddCounter(cj, cTemp);

            //SCAN
            cTemp = new Counter(CounterType.Scan);
            // Index 501 is also read later as C_501, so the scan counter and that detailed counter
            // always match.
            cTemp.Total = GetCounterFromList(501);
            Statistic.AddCounter(cj, cTemp);

            //REPORTS
            cTemp = new Counter(CounterType.Report);
            // Index 801 is also read later as C_801, so the report counter and that detailed
            // counter always match.
            cTemp.Total = GetCounterFromList(801);
            Statistic.AddCounter(cj, cTemp);
            #endregion

            //1 - Total impression
            cTemp = new Counter(CounterType.C_101_total_I);
            // From here on each CounterType is paired with the table index in its own name.
            // Renumbering an enum member without changing the index passed here would store one
            // counter's value under another's type.
            cTemp.Total = GetCounterFromList(101);
            Statistic.AddCounter(cj, cTemp);
            //2 - Total impression 2
            cTemp = new Counter(CounterType.C_102_total_2);
            cTemp.Total = GetCounterFromList(102);
            Statistic.AddCounter(cj, cTemp);
            //3- Total impressions L
            cTemp = new Counter(CounterType.C_103_total_L);
            cTemp.Total = GetCounterFromList(103);
            Statistic.AddCounter(cj, cTemp);
            //4 - Total impressions S
            cTemp = new Counter(CounterType.C_104_total_S);
            cTemp.Total = GetCounterFromList(104);
            Statistic.AddCounter(cj, cTemp);
            //5 - Total impressions 4C
            cTemp = new Counter(CounterType.C_105_total_4C_1);
            cTemp.Total = GetCounterFromList(105);
            Statistic.AddCounter(cj, cTemp);
            //6- Total impresions 4C
            cTemp = new Counter(CounterType.C_106_total_4C_2);
            cTemp.Total = GetCounterFromList(106);
            Statistic.AddCounter(cj, cTemp);
            //8 - Total Print Bk
            cTemp = new Counter(CounterType.C_108_total_Bk_1);
            // Index 108 is also the Mono value of the total counter above.
            cTemp.Total = GetCounterFromList(108);
            Statistic.AddCounter(cj, cTemp);
            //9 - Total Print Bk
            cTemp = new Counter(CounterType.C_109_total_Bk_2);
            cTemp.Total = GetCounterFromList(109);
            Statistic.AddCounter(cj, cTemp);
            //10 - Total impressions mono L
            cTemp = new Counter(CounterType.C_110_total_mono_L);
            cTemp.Total = GetCounterFromList(110);
            Statistic.AddCounter(cj, cTemp);
            //11 - Total impressions mono S
            cTemp = new Counter(CounterType.C_111_total_mono_S);
            cTemp.Total = GetCounterFromList(111);
            Statistic.AddCounter(cj, cTemp);
            //12 - Impressions L Bk
            cTemp = new Counter(CounterType.C_112_total_Bk_L);
            // Index 112 is also the Mono value of the large counter above.
            cTemp.Total = GetCounterFromList(112);
            Statistic.AddCounter(cj, cTemp);
            //13 - Total impressions Black S
            cTemp = new Counter(CounterType.C_113_total_Bk_S);
            cTemp.Total = GetCounterFromList(113);
            Statistic.AddCounter(cj, cTemp);
            //14 - Total impressions 4C, mono, Bk double-sided
            cTemp = new Counter(CounterType.C_114_total_4C_mono_Bkdoublesided_total_1_doublesided);
            cTemp.Total = GetCounterFromList(114);
            Statistic.AddCounter(cj, cTemp);
            //15 - Total impresions mono y 4C impresions mono dobles caras 2
            cTemp = new Counter(CounterType.C_115_total_2_doublesided);
            cTemp.Total = GetCounterFromList(115);
            Statistic.AddCounter(cj, cTemp);
            //16 - Total impressions 4C, mono, Bk L double-sided
            cTemp = new Counter(CounterType.C_116_L_doublesided);
            cTemp.Total = GetCounterFromList(116);
            Statistic.AddCounter(cj, cTemp);
            //17 * Total impressions 4C, mono, Bk S double-sided
            cTemp = new Counter(CounterType.C_117_S_doublesided);
            cTemp.Total = GetCounterFromList(117);
            Statistic.AddCounter(cj, cTemp);
            //18 - Total impressions mono 1
            cTemp = new Counter(CounterType.C_118_total_mono_1);
            cTemp.Total = GetCounterFromList(118);
            Statistic.AddCounter(cj, cTemp);
            //19 - Total impresions mono 2
            cTemp = new Counter(CounterType.C_119_total_mono2);
            cTemp.Total = GetCounterFromList(119);
            Statistic.AddCounter(cj, cTemp);
            //20 - Total impresiones a 4C, L
            cTemp = new Counter(CounterType.C_120_total_4C_L);
            cTemp.Total = GetCounterFromList(120);
            Statistic.AddCounter(cj, cTemp);
            //21 - Total impresiones a 4C, S
            cTemp = new Counter(CounterType.C_121_total_4C_S);
            cTemp.Total = GetCounterFromList(121);
            Statistic.AddCounter(cj, cTemp);
            //22 - Total impressions 4C,mono,L
            cTemp = new Counter(CounterType.C_122_total_4C_mono_L);
            // Index 122 feeds three counters: this one, the large counter's Color, and part of the
            // total counter's Color.
            cTemp.Total = GetCounterFromList(122);
            Statistic.AddCounter(cj, cTemp);
            //23 - Total impressions 4C,mono,S
            cTemp = new Counter(CounterType.C_123_total_4C_mono_S);
            cTemp.Total = GetCounterFromList(123);
            Statistic.AddCounter(cj, cTemp);
            //24 - Total impressions 4C,mono 2
            cTemp = new Counter(CounterType.C_124_total_4C_mono_2);
            // Index 124 is the same entry the general counter reads by live GET for its Color, but
            // this copy comes from the cached walk and may differ if the device counted in
            // between.
            cTemp.Total = GetCounterFromList(124);
            Statistic.AddCounter(cj, cTemp);
            //25 - Total impressions 4C, mono 1
            cTemp = new Counter(CounterType.C_125_total_4C_mono_1);
            cTemp.Total = GetCounterFromList(125);
            Statistic.AddCounter(cj, cTemp);
            //26 - TOTAL A1
            cTemp = new Counter(CounterType.C_126_total_A1);
            cTemp.Total = GetCounterFromList(126);
            Statistic.AddCounter(cj, cTemp);
            //27 - TOTAL A2
            cTemp = new Counter(CounterType.C_127_total_A2);
            cTemp.Total = GetCounterFromList(127);
            Statistic.AddCounter(cj, cTemp);
            //28 - Total A L
            cTemp = new Counter(CounterType.C_128_total_A_L);
            cTemp.Total = GetCounterFromList(128);
            Statistic.AddCounter(cj, cTemp);
            //29 - Total A S
            cTemp = new Counter(CounterType.C_129_total_A_S);
            cTemp.Total = GetCounterFromList(129);
            Statistic.AddCounter(cj, cTemp);
            //30 -Total A 4C 1
            cTemp = new Counter(CounterType.C_130_total_A_4C_1);
            cTemp.Total = GetCounterFromList(130);
            Statistic.AddCounter(cj, cTemp);
            //31 - Total A 4C 2
            cTemp = new Counter(CounterType.C_131_total_A_4C_2);
            cTemp.Total = GetCounterFromList(131);
            Statistic.AddCounter(cj, cTemp);
            //32 - Total A Bk 1
            cTemp = new Counter(CounterType.C_132_total_A_Bk_1);
            cTemp.Total = GetCounterFromList(132);
            Statistic.AddCounter(cj, cTemp);
            //33 - TOTAL A Bk
            cTemp = new Counter(CounterType.C_133);
            cTemp.Total = GetCounterFromList(133);
            Statistic.AddCounter(cj, cTemp);
            //34 - Total A mono L
            cTemp = new Counter(CounterType.C_134_total_A_mono_L);
            cTemp.Total = GetCounterFromList(134);
            Statistic.AddCounter(cj, cTemp);
            //35 - Total A mono S
            cTemp = new Counter(CounterType.C_135_total_A_mono_S);
            cTemp.Total = GetCounterFromList(135);
            Statistic.AddCounter(cj, cTemp);
            //36 - Total A Bk L
            cTemp = new Counter(CounterType.C_136_total_A_Bk_L);
            cTemp.Total = GetCounterFromList(136);
            Statistic.AddCounter(cj, cTemp);
            //37 - TOTAL A Bk S
            cTemp = new Counter(CounterType.C_137_total_A_BK_S);
            cTemp.Total = GetCounterFromList(137);
            Statistic.AddCounter(cj, cTemp);
            //38 - Total A1 doble cara
            cTemp = new Counter(CounterType.C_138_total_A1_doublesided);
            cTemp.Total = GetCounterFromList(138);
            Statistic.AddCounter(cj, cTemp);
            //39 - Total A2 dobles caras
            cTemp = new Counter(CounterType.C_139_total_A2_doublesided);
            cTemp.Total = GetCounterFromList(139);
            Statistic.AddCounter(cj, cTemp);
            //40 - Total A L dobles caras
            cTemp = new Counter(CounterType.C_140_L_A_doublesided);
            cTemp.Total = GetCounterFromList(140);
            Statistic.AddCounter(cj, cTemp);
            //41 - Total A S dobles caras
            cTemp = new Counter(CounterType.C_141_S_A_doublesided);
            cTemp.Total = GetCounterFromList(141);
            Statistic.AddCounter(cj, cTemp);
            //42 - Total A mono 1
            cTemp = new Counter(CounterType.C_142_total_A_mono_1);
            cTemp.Total = GetCounterFromList(142);
            Statistic.AddCounter(cj, cTemp);
            //43 - Total A mono 2
            cTemp = new Counter(CounterType.C_143_total_A_mono_2);
            cTemp.Total = GetCounterFromList(143);
            Statistic.AddCounter(cj, cTemp);
            //44 - Total A 4C L
            cTemp = new Counter(CounterType.C_144_total_A_4C_L);
            cTemp.Total = GetCounterFromList(144);
            Statistic.AddCounter(cj, cTemp);
            //45 - Total A 4C S
            cTemp = new Counter(CounterType.C_145_total_A_4C_S);
            cTemp.Total = GetCounterFromList(145);
            Statistic.AddCounter(cj, cTemp);
            //46 - Total A 4C mono L
            cTemp = new Counter(CounterType.C_146_total_A_4C_mono_L);
            cTemp.Total = GetCounterFromList(146);
            Statistic.AddCounter(cj, cTemp);
            //47 - Total A 4C mono S
            cTemp = new Counter(CounterType.C_147_total_A_4C_mono_S);
            cTemp.Total = GetCounterFromList(147);
            Statistic.AddCounter(cj, cTemp);
            //48 - Total A 4C mono 2
            cTemp = new Counter(CounterType.C_148_total_A_4C_mono_2);
            cTemp.Total = GetCounterFromList(148);
            Statistic.AddCounter(cj, cTemp);
            //49 - Total A 4C mono 1
            cTemp = new Counter(CounterType.C_149_total_A_4C_mono_1);
            cTemp.Total = GetCounterFromList(149);
            Statistic.AddCounter(cj, cTemp);
            //50 - Total B1
            cTemp = new Counter(CounterType.C_150_total_B1);
            cTemp.Total = GetCounterFromList(150);
            Statistic.AddCounter(cj, cTemp);
            //51 - Total B2
            cTemp = new Counter(CounterType.C_151_total_B2);
            cTemp.Total = GetCounterFromList(151);
            Statistic.AddCounter(cj, cTemp);
            //52 - Total B L
            cTemp = new Counter(CounterType.C_152_total_B_L);
            cTemp.Total = GetCounterFromList(152);
            Statistic.AddCounter(cj, cTemp);
            //53 - Total B S
            cTemp = new Counter(CounterType.C_153_total_B_S);
            cTemp.Total = GetCounterFromList(153);
            Statistic.AddCounter(cj, cTemp);
            //54 - Total B 4C 1
            cTemp = new Counter(CounterType.C_154_total_B_4C_1);
            cTemp.Total = GetCounterFromList(154);
            Statistic.AddCounter(cj, cTemp);
            //55 - Total B 4C 2
            cTemp = new Counter(CounterType.C_155_total_B_4C_2);
            cTemp.Total = GetCounterFromList(155);
            Statistic.AddCounter(cj, cTemp);
            //56 - Total B Bk 1
            cTemp = new Counter(CounterType.C_156_total_B_Bk_1);
            cTemp.Total = GetCounterFromList(156);
            Statistic.AddCounter(cj, cTemp);
            //57 - Total B BK 2
            cTemp = new Counter(CounterType.C_157_total_B_BK_2);
            cTemp.Total = GetCounterFromList(157);
            Statistic.AddCounter(cj, cTemp);
            //58 - Total B mono L
            cTemp = new Counter(CounterType.C_158_total_B_mono_L);
            cTemp.Total = GetCounterFromList(158);
            Statistic.AddCounter(cj, cTemp);
            //59 - Total B mono S
            cTemp = new Counter(CounterType.C_159_total_B_mono_S);
            cTemp.Total = GetCounterFromList(159);
            Statistic.AddCounter(cj, cTemp);
            //60 - Total B Bk L
            cTemp = new Counter(CounterType.C_160_total_B_Bk_L);
            cTemp.Total = GetCounterFromList(160);
            Statistic.AddCounter(cj, cTemp);
            //61 - Total B Bk S
            cTemp = new Counter(CounterType.C_161_total_B_Bk_S);
            cTemp.Total = GetCounterFromList(161);
            Statistic.AddCounter(cj, cTemp);
            //62 - Total B1 doble cara
            cTemp = new Counter(CounterType.C_162_total_B1_doublesided);
            cTemp.Total = GetCounterFromList(162);
            Statistic.AddCounter(cj, cTemp);
            //63 - Total B2 dobles caras
            cTemp = new Counter(CounterType.C_163_total_B2_doublesided);
            cTemp.Total = GetCounterFromList(163);
            Statistic.AddCounter(cj, cTemp);
            //64 - Total B L dobles caras
            cTemp = new Counter(CounterType.C_164_L_B_doublesided);
            cTemp.Total = GetCounterFromList(164);
            Statistic.AddCounter(cj, cTemp);
            //65 - Down total B S dobles caras
            cTemp = new Counter(CounterType.C_165_S_B_doublesided);
            cTemp.Total = GetCounterFromList(165);
            Statistic.AddCounter(cj, cTemp);
            //66 - Total B mono 1
            cTemp = new Counter(CounterType.C_166_total_B_mono_1);
            cTemp.Total = GetCounterFromList(166);
            Statistic.AddCounter(cj, cTemp);
            //67 - Total B mono 2
            cTemp = new Counter(CounterType.C_167_total_B_mono_2);
            cTemp.Total = GetCounterFromList(167);
            Statistic.AddCounter(cj, cTemp);
            //68 - Total B 4C L
            cTemp = new Counter(CounterType.C_168_total_B_4C_L);
            cTemp.Total = GetCounterFromList(168);
            Statistic.AddCounter(cj, cTemp);
            //69 - Total B 4C S
            cTemp = new Counter(CounterType.C_169_total_B_4C_S);
            cTemp.Total = GetCounterFromList(169);
            Statistic.AddCounter(cj, cTemp);
            //70 - Total B 4C mono L
            cTemp = new Counter(CounterType.C_170_total_B_4C_mono_L);
            cTemp.Total = GetCounterFromList(170);
            Statistic.AddCounter(cj, cTemp);
            //71 - Total B 4C mono S
            cTemp = new Counter(CounterType.C_171_total_B_4C_mono_S);
            cTemp.Total = GetCounterFromList(171);
            Statistic.AddCounter(cj, cTemp);
            //72 - Total B 4C mono 2
            cTemp = new Counter(CounterType.C_172_total_B_4C_mono_2);
            cTemp.Total = GetCounterFromList(172);
            Statistic.AddCounter(cj, cTemp);
            //73 - Total B 4C mono 1
            cTemp = new Counter(CounterType.C_173_total_B_4C_mono_1);
            cTemp.Total = GetCounterFromList(173);
            Statistic.AddCounter(cj, cTemp);

            //81 Black: - Consumíveis
            cTemp = new Counter(CounterType.C_181_Black_Toner_Unknown);
            // These four supply counters use the same table and lookup as the impression counters;
            // an index missing on the device gives 0 like any other.
            cTemp.Total = GetCounterFromList(181);
            Statistic.AddCounter(cj, cTemp);
            cTemp = new Counter(CounterType.C_182_Yellow_Toner_Unknown);
            cTemp.Total = GetCounterFromList(182);
            Statistic.AddCounter(cj, cTemp);
            cTemp = new Counter(CounterType.C_183_Magenta_Toner_Unknown);
            cTemp.Total = GetCounterFromList(183);
            Statistic.AddCounter(cj, cTemp);
            cTemp = new Counter(CounterType.C_184_Cyan_Toner_Unknown);
            cTemp.Total = GetCounterFromList(184);
            Statistic.AddCounter(cj, cTemp);

            //201 - Copy Total 1
            cTemp = new Counter(CounterType.C_201_copy_total_1);
            cTemp.Total = GetCounterFromList(201);
            Statistic.AddCounter(cj, cTemp);
            //202 - Copy Total 2
            cTemp = new Counter(CounterType.C_202_copy_total_2);
            cTemp.Total = GetCounterFromList(202);
            Statistic.AddCounter(cj, cTemp);
            //203 - Copy L
            cTemp = new Counter(CounterType.C_203_copy_L);
            cTemp.Total = GetCounterFromList(203);
            Statistic.AddCounter(cj, cTemp);
            //204 - Copy S
            cTemp = new Counter(CounterType.C_204_copy_S);
            cTemp.Total = GetCounterFromList(204);
            Statistic.AddCounter(cj, cTemp);
            //206 - Copy Total A 2
            cTemp = new Counter(CounterType.C_206_copy_A_total_2);
            cTemp.Total = GetCounterFromList(206);
            Statistic.AddCounter(cj, cTemp);
            //207 - Copy A L
            cTemp = new Counter(CounterType.C_207_copy_A_L);
            cTemp.Total = GetCounterFromList(207);
            Statistic.AddCounter(cj, cTemp);
            //208 - Copy A S
            cTemp = new Counter(CounterType.C_208_copy_A_S);
            cTemp.Total = GetCounterFromList(208);
            Statistic.AddCounter(cj, cTemp);
            //209 - Copy Total 1 (Impressões de cópia a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_209_local_copy_total_1);
            cTemp.Total = GetCounterFromList(209);
            Statistic.AddCounter(cj, cTemp);
            //210 - Copy Total 2 (Impressões de cópia a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_210_local_copy_total_2);
            cTemp.Total = GetCounterFromList(210);
            Statistic.AddCounter(cj, cTemp);
            //211 - Copy L (Impressões de cópia a partir do painel do scanner L)
            cTemp = new Counter(CounterType.C_211_local_copy_L);
            cTemp.Total = GetCounterFromList(211);
            Statistic.AddCounter(cj, cTemp);
            //212 - Copy S (Impressões de cópia a partir do painel do scanner S)
            cTemp = new Counter(CounterType.C_212_local_copy_S);
            cTemp.Total = GetCounterFromList(212);
            Statistic.AddCounter(cj, cTemp);
            //217 - Copy total 4C 1
            cTemp = new Counter(CounterType.C_217_copy_4C_1);
            cTemp.Total = GetCounterFromList(217);
            Statistic.AddCounter(cj, cTemp);
            //219 - Copy Total mono 1
            cTemp = new Counter(CounterType.C_219_copy_mono_1);
            cTemp.Total = GetCounterFromList(219);
            Statistic.AddCounter(cj, cTemp);
            //220 - Copy total mono 2
            cTemp = new Counter(CounterType.C_220_copy_mono_2);
            cTemp.Total = GetCounterFromList(220);
            Statistic.AddCounter(cj, cTemp);
            //221 - Copy total Bk 1
            cTemp = new Counter(CounterType.C_221_copy_Bk_1);
            cTemp.Total = GetCounterFromList(221);
            Statistic.AddCounter(cj, cTemp);
            //222 - Copy Total Bk 2
            cTemp = new Counter(CounterType.C_222_copy_Bk_2);
            cTemp.Total = GetCounterFromList(222);
            Statistic.AddCounter(cj, cTemp);
            //223 - Copy 4C L
            cTemp = new Counter(CounterType.C_223_copy_4C_L);
            cTemp.Total = GetCounterFromList(223);
            Statistic.AddCounter(cj, cTemp);
            //224 - Copy 4C S
            cTemp = new Counter(CounterType.C_224_copy_4C_S);
            cTemp.Total = GetCounterFromList(224);
            Statistic.AddCounter(cj, cTemp);
            //225 - Copy total mono L
            cTemp = new Counter(CounterType.C_225_copy_mono_L);
            cTemp.Total = GetCounterFromList(225);
            Statistic.AddCounter(cj, cTemp);
            //226 - Copy total mono S
            cTemp = new Counter(CounterType.C_226_copy_mono_S);
            cTemp.Total = GetCounterFromList(226);
            Statistic.AddCounter(cj, cTemp);
            //227 - Copy Total Bk L
            cTemp = new Counter(CounterType.C_227_copy_Bk_L);
            cTemp.Total = GetCounterFromList(227);
            Statistic.AddCounter(cj, cTemp);
            //228 - Copy Total Bk S
            cTemp = new Counter(CounterType.C_228_copy_Bk_S);
            cTemp.Total = GetCounterFromList(228);
            Statistic.AddCounter(cj, cTemp);
            //229 - Copy total 4C mono L
            cTemp = new Counter(CounterType.C_229_copy_4C_mono_L);
            cTemp.Total = GetCounterFromList(229);
            Statistic.AddCounter(cj, cTemp);
            //230 - Copy total 4C mono S
            cTemp = new Counter(CounterType.C_230_copy_4C_mono_S);
            cTemp.Total = GetCounterFromList(230);
            Statistic.AddCounter(cj, cTemp);
            //231 - Copy Total 4C mono 2
            cTemp = new Counter(CounterType.C_231_copy_4C_mono_2);
            cTemp.Total = GetCounterFromList(231);
            Statistic.AddCounter(cj, cTemp);
            //232 - Copy Total 4C mono 1
            cTemp = new Counter(CounterType.C_232_copy_4C_mono_1);
            cTemp.Total = GetCounterFromList(232);
            Statistic.AddCounter(cj, cTemp);
            //233 - Copy 4C L double-sided
            cTemp = new Counter(CounterType.C_233_copy_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(233);
            Statistic.AddCounter(cj, cTemp);
            //234 - Copy 4C S double-sided
            cTemp = new Counter(CounterType.C_234_copy_4C_S_doublesided);
            cTemp.Total = GetCounterFromList(234);
            Statistic.AddCounter(cj, cTemp);
            //235 - Copy mono L double-sided
            cTemp = new Counter(CounterType.C_235_copy_mono_L_doublesided);
            cTemp.Total = GetCounterFromList(235);
            Statistic.AddCounter(cj, cTemp);
            //236 - Copy mono S double-sided
            cTemp = new Counter(CounterType.C_236_copy_mono_S_doublesided);
            cTemp.Total = GetCounterFromList(236);
            Statistic.AddCounter(cj, cTemp);
            //237 - Copy Bk L double-sided
            cTemp = new Counter(CounterType.C_237_copy_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(237);
            Statistic.AddCounter(cj, cTemp);
            //238 - Copy Bk S double-sided
            cTemp = new Counter(CounterType.C_238_copy_Bk_S_doublesided);
            cTemp.Total = GetCounterFromList(238);
            Statistic.AddCounter(cj, cTemp);
            //245 - Copy A 4C 1
            cTemp = new Counter(CounterType.C_245_copy_A_4C_1);
            cTemp.Total = GetCounterFromList(245);
            Statistic.AddCounter(cj, cTemp);
            //246 - Copy A 4C 2
            cTemp = new Counter(CounterType.C_246_copy_A_4C_2);
            cTemp.Total = GetCounterFromList(246);
            Statistic.AddCounter(cj, cTemp);
            //247 - Copy A mono 1
            cTemp = new Counter(CounterType.C_247_copy_A_mono_1);
            cTemp.Total = GetCounterFromList(247);
            Statistic.AddCounter(cj, cTemp);
            //248 - Copy A mono 2
            cTemp = new Counter(CounterType.C_248_copy_A_mono_2);
            cTemp.Total = GetCounterFromList(248);
            Statistic.AddCounter(cj, cTemp);
            //249 - Copy A Bk 1
            cTemp = new Counter(CounterType.C_249_copy_A_Bk_1);
            cTemp.Total = GetCounterFromList(249);
            Statistic.AddCounter(cj, cTemp);
            //250 - Copy A Bk 2
            cTemp = new Counter(CounterType.C_250_copy_A_Bk_2);
            cTemp.Total = GetCounterFromList(250);
            Statistic.AddCounter(cj, cTemp);
            //251 - Copy A 4C L
            cTemp = new Counter(CounterType.C_251_copy_A_4C_L);
            cTemp.Total = GetCounterFromList(251);
            Statistic.AddCounter(cj, cTemp);
            //252 - Copy A 4C S
            cTemp = new Counter(CounterType.C_252_copy_A_4C_S);
            cTemp.Total = GetCounterFromList(252);
            Statistic.AddCounter(cj, cTemp);
            //253 - Copy A mono L
            cTemp = new Counter(CounterType.C_253_copy_A_mono_L);
            cTemp.Total = GetCounterFromList(253);
            Statistic.AddCounter(cj, cTemp);
            //254 - Copy A 4C S
            cTemp = new Counter(CounterType.C_254_copy_A_4C_S);
            cTemp.Total = GetCounterFromList(254);
            Statistic.AddCounter(cj, cTemp);
            //255 - Copy A Bk L
            cTemp = new Counter(CounterType.C_255_copy_A_Bk_L);
            cTemp.Total = GetCounterFromList(255);
            Statistic.AddCounter(cj, cTemp);
            //256 - Copy A Bk S
            cTemp = new Counter(CounterType.C_256_copy_A_Bk_S);
            cTemp.Total = GetCounterFromList(256);
            Statistic.AddCounter(cj, cTemp);
            //257 - Copy A 4C mono L
            cTemp = new Counter(CounterType.C_257_copy_A_4C_mono_L);
            cTemp.Total = GetCounterFromList(257);
            Statistic.AddCounter(cj, cTemp);
            //258 - Copy A 4C mono S
            cTemp = new Counter(CounterType.C_258_copy_A_4C_mono_S);
            cTemp.Total = GetCounterFromList(258);
            Statistic.AddCounter(cj, cTemp);
            //259 - Copy A 4C mono 2
            cTemp = new Counter(CounterType.C_259_copy_A_4C_mono_2);
            cTemp.Total = GetCounterFromList(259);
            Statistic.AddCounter(cj, cTemp);
            //260 - Copy A 4C mono 1
            cTemp = new Counter(CounterType.C_260_copy_A_4C_mono_1);
            cTemp.Total = GetCounterFromList(260);
            Statistic.AddCounter(cj, cTemp);
            //261 - Copy A 4C L double-sided
            cTemp = new Counter(CounterType.C_261_copy_A_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(261);
            Statistic.AddCounter(cj, cTemp);
            //262 - Copy A 4C S double-sided
            cTemp = new Counter(CounterType.C_262_copy_A_4C_S_doublesided);
            cTemp.Total = GetCounterFromList(262);
            Statistic.AddCounter(cj, cTemp);
            //263 - Copy A mono L double-sided
            cTemp = new Counter(CounterType.C_263_copy_A_mono_L_doublesided);
            cTemp.Total = GetCounterFromList(263);
            Statistic.AddCounter(cj, cTemp);
            //264 - Copy A mono S double-sided
            cTemp = new Counter(CounterType.C_264_copy_A_mono_S_doublesided);
            cTemp.Total = GetCounterFromList(264);
            Statistic.AddCounter(cj, cTemp);
            //265 - Copy A Bk L double-sided
            cTemp = new Counter(CounterType.C_265_copy_A_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(265);
            Statistic.AddCounter(cj, cTemp);
            //266 - Copy A Bk S double-sided
            cTemp = new Counter(CounterType.C_266_copy_A_BK_S_doublesided);
            cTemp.Total = GetCounterFromList(266);
            Statistic.AddCounter(cj, cTemp);
            //273 - Copy 4C 1 (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_273_local_copy_4C_1);
            cTemp.Total = GetCounterFromList(273);
            Statistic.AddCounter(cj, cTemp);
            //274 - Copy 4C 2 (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_274_local_copy_4C_2);
            cTemp.Total = GetCounterFromList(274);
            Statistic.AddCounter(cj, cTemp);
            //275 - Copy mono 1 (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_275_local_copy_mono_1);
            cTemp.Total = GetCounterFromList(275);
            Statistic.AddCounter(cj, cTemp);
            //276 - Copy mono 2 (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_276_local_copy_mono_2);
            cTemp.Total = GetCounterFromList(276);
            Statistic.AddCounter(cj, cTemp);
            //277 - Copy Bk 1 (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_277_local_copy_Bk_1);
            cTemp.Total = GetCounterFromList(277);
            Statistic.AddCounter(cj, cTemp);
            //278 - Copy Bk 2 (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_278_local_copy_Bk_2);
            cTemp.Total = GetCounterFromList(278);
            Statistic.AddCounter(cj, cTemp);
            //279 - Copy 4C L (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_279_local_copy_4C_L);
            cTemp.Total = GetCounterFromList(279);
            Statistic.AddCounter(cj, cTemp);
            //280 - Copy 4C S (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_280_local_copy_4C_S);
            cTemp.Total = GetCounterFromList(280);
            Statistic.AddCounter(cj, cTemp);
            //281 - Copy mono L (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_281_local_copy_mono_L);
            cTemp.Total = GetCounterFromList(281);
            Statistic.AddCounter(cj, cTemp);
            //282 - Copy mono S (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_282_local_copy_mono_S);
            cTemp.Total = GetCounterFromList(282);
            Statistic.AddCounter(cj, cTemp);
            //283 - Copy Bk L (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_283_local_copy_Bk_L);
            cTemp.Total = GetCounterFromList(283);
            Statistic.AddCounter(cj, cTemp);
            //284 - Copy Bk S (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_284_local_copy_Bk_S);
            cTemp.Total = GetCounterFromList(284);
            Statistic.AddCounter(cj, cTemp);
            //285 - Copy 4C mono L (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_285_local_copy_4C_mono_L);
            cTemp.Total = GetCounterFromList(285);
            Statistic.AddCounter(cj, cTemp);
            //286 - Copy 4C mono S (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_286_local_copy_4C_mono_S);
            cTemp.Total = GetCounterFromList(286);
            Statistic.AddCounter(cj, cTemp);
            //287 - Copy mono 4C 2 (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_287_local_copy_4C_mono_2);
            cTemp.Total = GetCounterFromList(287);
            Statistic.AddCounter(cj, cTemp);
            //288 - Copy 4C mono 1 (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_288_local_copy_4C_mono_1);
            cTemp.Total = GetCounterFromList(288);
            Statistic.AddCounter(cj, cTemp);
            //289 - Copy 4C L double-sided (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_289_local_copy_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(289);
            Statistic.AddCounter(cj, cTemp);
            //290 - Copy 4C S double-sided (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_290_local_copy_4C_S_doublesided);
            cTemp.Total = GetCounterFromList(290);
            Statistic.AddCounter(cj, cTemp);
            //291 - Copy mono L double-sided (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_291_local_copy_mono_L_doublesided);
            cTemp.Total = GetCounterFromList(291);
            Statistic.AddCounter(cj, cTemp);
            //292 - Copy mono S double-sided (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_292_local_copy_mono_S_doublesided);
            cTemp.Total = GetCounterFromList(292);
            Statistic.AddCounter(cj, cTemp);
            //293 - Copy Bk L double-sided (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_293_local_copy_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(293);
            Statistic.AddCounter(cj, cTemp);
            //294 - Copy Bk S double-sided (a partir do painel do scanner)
            cTemp = new Counter(CounterType.C_294_local_copy_Bk_S_doublesided);
            cTemp.Total = GetCounterFromList(294);
            Statistic.AddCounter(cj, cTemp);

            //301 - Print Total 1
            cTemp = new Counter(CounterType.C_301_print_total_1);
            cTemp.Total = GetCounterFromList(301);
            Statistic.AddCounter(cj, cTemp);
            //302 - Print Total 2
            cTemp = new Counter(CounterType.C_302_print_total_2);
            cTemp.Total = GetCounterFromList(302);
            Statistic.AddCounter(cj, cTemp);
            //303 - Print L
            cTemp = new Counter(CounterType.C_303_print_L);
            cTemp.Total = GetCounterFromList(303);
            Statistic.AddCounter(cj, cTemp);
            //304 - Print S
            cTemp = new Counter(CounterType.C_304_print_S);
            cTemp.Total = GetCounterFromList(304);
            Statistic.AddCounter(cj, cTemp);
            //305 - Print A Total 1
            cTemp = new Counter(CounterType.C_305_print_A_total_1);
            cTemp.Total = GetCounterFromList(305);
            Statistic.AddCounter(cj, cTemp);
            //306 - Print A Total 2
            cTemp = new Counter(CounterType.C_306_print_A_total_2);
            cTemp.Total = GetCounterFromList(306);
            Statistic.AddCounter(cj, cTemp);
            //307 - Print A L
            cTemp = new Counter(CounterType.C_307_print_A_L);
            cTemp.Total = GetCounterFromList(307);
            Statistic.AddCounter(cj, cTemp);
            //308 - Print A S
            cTemp = new Counter(CounterType.C_308_print_A_S);
            cTemp.Total = GetCounterFromList(308);
            Statistic.AddCounter(cj, cTemp);
            //309 - Print Total 4C 1
            cTemp = new Counter(CounterType.C_309_print_4C_1);
            cTemp.Total = GetCounterFromList(309);
            Statistic.AddCounter(cj, cTemp);
            //310 - Print Total 4C 2
            cTemp = new Counter(CounterType.C_310_print_4C_2);
            cTemp.Total = GetCounterFromList(310);
            Statistic.AddCounter(cj, cTemp);
            //311 - Print mono 1
            cTemp = new Counter(CounterType.C_311_print_mono_2);
            // Only the index passed here decides which table value C_311 receives.
            cTemp.Total = GetCounterFromList(311);
            Statistic.AddCounter(cj, cTemp);
            //312 - Print mono 2
            cTemp = new Counter(CounterType.C_312_print_mono_2);
            cTemp.Total = GetCounterFromList(312);
            Statistic.AddCounter(cj, cTemp);
            //313 - Print Total Bk 1
            cTemp = new Counter(CounterType.C_313_print_Bk_1);
            cTemp.Total = GetCounterFromList(313);
            Statistic.AddCounter(cj, cTemp);
            //314 - Print Total Bk 2
            cTemp = new Counter(CounterType.C_314_print_Bk_2);
            cTemp.Total = GetCounterFromList(314);
            Statistic.AddCounter(cj, cTemp);
            //315 - Print total 4C L
            cTemp = new Counter(CounterType.C_315_print_4C_L);
            cTemp.Total = GetCounterFromList(315);
            Statistic.AddCounter(cj, cTemp);
            //316 - Print Total 4C S
            cTemp = new Counter(CounterType.C_316_print_4C_S);
            cTemp.Total = GetCounterFromList(316);
            Statistic.AddCounter(cj, cTemp);
            //317 - Print Total mono L
            cTemp = new Counter(CounterType.C_317_print_mono_L);
            cTemp.Total = GetCounterFromList(317);
            Statistic.AddCounter(cj, cTemp);
            //318 - Print mono S
            cTemp = new Counter(CounterType.C_318_print_mono_S);
            cTemp.Total = GetCounterFromList(318);
            Statistic.AddCounter(cj, cTemp);
            //319 - Print total Bk L
            cTemp = new Counter(CounterType.C_319_print_Bk_L);
            cTemp.Total = GetCounterFromList(319);
            Statistic.AddCounter(cj, cTemp);
            //320 - Print Total Bk S
            cTemp = new Counter(CounterType.C_320_print_Bk_S);
            cTemp.Total = GetCounterFromList(320);
            Statistic.AddCounter(cj, cTemp);
            //321 - Print Total 4C mono L
            cTemp = new Counter(CounterType.C_321_print_4C_mono_L);
            cTemp.Total = GetCounterFromList(321);
            Statistic.AddCounter(cj, cTemp);
            //322 - Print 4C mono S
            cTemp = new Counter(CounterType.C_322_print_4C_mono_S);
            cTemp.Total = GetCounterFromList(322);
            Statistic.AddCounter(cj, cTemp);
            //323 - Print Total 4C mono 2
            cTemp = new Counter(CounterType.C_323_print_4C_mono_2);
            cTemp.Total = GetCounterFromList(323);
            Statistic.AddCounter(cj, cTemp);
            //324 - Print Total 4C mono 1
            cTemp = new Counter(CounterType.C_324_print_4C_mono_1);
            cTemp.Total = GetCounterFromList(324);
            Statistic.AddCounter(cj, cTemp);
            //325 - Print 4C L double-sided
            cTemp = new Counter(CounterType.C_325_print_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(325);
            Statistic.AddCounter(cj, cTemp);
            //326 - Print 4C S double-sided
            cTemp = new Counter(CounterType.C_326_print_4C_S_doublesided);
            cTemp.Total = GetCounterFromList(326);
            Statistic.AddCounter(cj, cTemp);
            //327 - Print mono L double-sided
            cTemp = new Counter(CounterType.C_327_print_mono_L_doublesided);
            cTemp.Total = GetCounterFromList(327);
            Statistic.AddCounter(cj, cTemp);
            //328 - Print mono S double-sided
            cTemp = new Counter(CounterType.C_328_print_mono_S_doublesided);
            cTemp.Total = GetCounterFromList(328);
            Statistic.AddCounter(cj, cTemp);
            //329 - Print Bk L double-sided
            cTemp = new Counter(CounterType.C_329_print_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(329);
            Statistic.AddCounter(cj, cTemp);
            //330 - Print Bk S double-sided
            cTemp = new Counter(CounterType.C_330_print_Bk_S_doublesided);
            cTemp.Total = GetCounterFromList(330);
            Statistic.AddCounter(cj, cTemp);
            //331 - Print PDL Total 1
            cTemp = new Counter(CounterType.C_331_PDL_print_total_1);
            cTemp.Total = GetCounterFromList(331);
            Statistic.AddCounter(cj, cTemp);
            //332 - Print PDL Total 2
            cTemp = new Counter(CounterType.C_332_PDL_print_total_2);
            cTemp.Total = GetCounterFromList(332);
            Statistic.AddCounter(cj, cTemp);
            //333 - Print PDL L
            cTemp = new Counter(CounterType.C_333_PDL_print_L);
            cTemp.Total = GetCounterFromList(333);
            Statistic.AddCounter(cj, cTemp);
            //334 - Print PDL S
            cTemp = new Counter(CounterType.C_334_PDL_print_S);
            cTemp.Total = GetCounterFromList(334);
            Statistic.AddCounter(cj, cTemp);
            //335 - Print PDL 4C total 1
            cTemp = new Counter(CounterType.C_335_PDL_print_4C_1);
            cTemp.Total = GetCounterFromList(335);
            Statistic.AddCounter(cj, cTemp);
            //336 - Print PDL 4C total 2
            cTemp = new Counter(CounterType.C_336_PDL_print_4C_2);
            cTemp.Total = GetCounterFromList(336);
            Statistic.AddCounter(cj, cTemp);
            //337 - Print PDL total mono 1
            cTemp = new Counter(CounterType.C_337_PDL_print_mono_1);
            cTemp.Total = GetCounterFromList(337);
            Statistic.AddCounter(cj, cTemp);
            //338 - Print PDL total mono 2
            cTemp = new Counter(CounterType.C_338_PDL_print_mono_2);
            cTemp.Total = GetCounterFromList(338);
            Statistic.AddCounter(cj, cTemp);
            //339 - Print Total PDL Bk 1
            cTemp = new Counter(CounterType.C_339_PDL_print_Bk_1);
            cTemp.Total = GetCounterFromList(339);
            Statistic.AddCounter(cj, cTemp);
            //340 - Print Total PDL Bk 2
            cTemp = new Counter(CounterType.C_340_PDL_print_Bk_2);
            cTemp.Total = GetCounterFromList(340);
            Statistic.AddCounter(cj, cTemp);
            //341 - Print PDL 4C total L
            cTemp = new Counter(CounterType.C_341_PDL_print_4C_L);
            cTemp.Total = GetCounterFromList(341);
            Statistic.AddCounter(cj, cTemp);
            //342 - Print PDL 4C total S
            cTemp = new Counter(CounterType.C_342_PDL_print_4C_S);
            cTemp.Total = GetCounterFromList(342);
            Statistic.AddCounter(cj, cTemp);
            //343 - Print PDL total mono L
            cTemp = new Counter(CounterType.C_343_PDL_print_mono_L);
            cTemp.Total = GetCounterFromList(343);
            Statistic.AddCounter(cj, cTemp);
            //344 - Print PDL total mono S
            cTemp = new Counter(CounterType.C_344_PDL_print_mono_S);
            cTemp.Total = GetCounterFromList(344);
            Statistic.AddCounter(cj, cTemp);
            //345 - Print PDL total Bk L
            cTemp = new Counter(CounterType.C_345_PDL_print_Bk_L);
            cTemp.Total = GetCounterFromList(345);
            Statistic.AddCounter(cj, cTemp);
            //346 - Print PDL total Bk S
            cTemp = new Counter(CounterType.C_346_PDL_print_Bk_S);
            cTemp.Total = GetCounterFromList(346);
            Statistic.AddCounter(cj, cTemp);
            //351 - Print PDL 4C L double-sided
            cTemp = new Counter(CounterType.C_351_PDL_print_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(351);
            Statistic.AddCounter(cj, cTemp);
            //352 - Print PDL mono L double-sided
            cTemp = new Counter(CounterType.C_352_PDL_print_mono_L_doublesided);
            cTemp.Total = GetCounterFromList(352);
            Statistic.AddCounter(cj, cTemp);
            //353 - Print PDL mono S double-sided
            cTemp = new Counter(CounterType.C_353_PDL_print_mono_S_doublesided);
            cTemp.Total = GetCounterFromList(353);
            Statistic.AddCounter(cj, cTemp);
            //354 - Print Total PDL Bk L double-sided
            cTemp = new Counter(CounterType.C_354_PDL_print_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(354);
            Statistic.AddCounter(cj, cTemp);
            //355 - Print Total PDL Bk S double-sided
            cTemp = new Counter(CounterType.C_355_PDL_print_Bk_S_doublesided);
            cTemp.Total = GetCounterFromList(355);
            Statistic.AddCounter(cj, cTemp);

            //401 - Copy Print 4C L
            cTemp = new Counter(CounterType.C_401_copy_print_4C_L);
            cTemp.Total = GetCounterFromList(401);
            Statistic.AddCounter(cj, cTemp);
            //402 - Copy Print 4C S
            cTemp = new Counter(CounterType.C_402_copy_print_4C_S);
            cTemp.Total = GetCounterFromList(402);
            Statistic.AddCounter(cj, cTemp);
            //403 - Copy Print Bk L
            cTemp = new Counter(CounterType.C_403_copy_print_Bk_L);
            cTemp.Total = GetCounterFromList(403);
            Statistic.AddCounter(cj, cTemp);
            //404 - Copy Print Bk S
            cTemp = new Counter(CounterType.C_404_copy_print_Bk_S);
            cTemp.Total = GetCounterFromList(404);
            Statistic.AddCounter(cj, cTemp);
            //405 - Copy Print Bk 2
            cTemp = new Counter(CounterType.C_405_copy_print_Bk_2);
            cTemp.Total = GetCounterFromList(405);
            Statistic.AddCounter(cj, cTemp);
            //406 - Copy print Bk 1
            cTemp = new Counter(CounterType.C_406_copy_print_Bk_1);
            cTemp.Total = GetCounterFromList(406);
            Statistic.AddCounter(cj, cTemp);
            //407 - Copy Print 4C mono L
            cTemp = new Counter(CounterType.C_407_copy_print_4C_mono_L);
            cTemp.Total = GetCounterFromList(407);
            Statistic.AddCounter(cj, cTemp);
            //408 - Copy print 4C mono S
            cTemp = new Counter(CounterType.C_408_copy_print_4C_mono_S);
            cTemp.Total = GetCounterFromList(408);
            Statistic.AddCounter(cj, cTemp);
            //409 - Copy Print 4C mono 2
            cTemp = new Counter(CounterType.C_409_copy_print_4C_mono_2);
            cTemp.Total = GetCounterFromList(409);
            Statistic.AddCounter(cj, cTemp);
            //410 - Copy Print 4C mono 1
            cTemp = new Counter(CounterType.C_410_copy_print_4C_mono1);
            cTemp.Total = GetCounterFromList(410);
            Statistic.AddCounter(cj, cTemp);
            //411 - Copy Print L
            cTemp = new Counter(CounterType.C_411_copy_print_L);
            cTemp.Total = GetCounterFromList(411);
            Statistic.AddCounter(cj, cTemp);
            //412 - Copy Print S
            cTemp = new Counter(CounterType.C_412_copy_print_S);
            cTemp.Total = GetCounterFromList(412);
            Statistic.AddCounter(cj, cTemp);
            //413 - Copy Print 2
            cTemp = new Counter(CounterType.C_413_copy_print_2);
            cTemp.Total = GetCounterFromList(413);
            Statistic.AddCounter(cj, cTemp);
            //414 - Copy Print 1
            cTemp = new Counter(CounterType.C_414_copy_print_1);
            cTemp.Total = GetCounterFromList(414);
            Statistic.AddCounter(cj, cTemp);
            //415 - Copy Print mono L
            cTemp = new Counter(CounterType.C_415_copy_print_mono_L);
            cTemp.Total = GetCounterFromList(415);
            Statistic.AddCounter(cj, cTemp);
            //416 - Copy Print mono S
            cTemp = new Counter(CounterType.C_416_copy_print_mono_S);
            cTemp.Total = GetCounterFromList(416);
            Statistic.AddCounter(cj, cTemp);
            //417 - Copy Print 4C L double-sided
            cTemp = new Counter(CounterType.C_417_copy_print_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(417);
            Statistic.AddCounter(cj, cTemp);
            //418 - Copy Print 4C S double-sided
            cTemp = new Counter(CounterType.C_418_copy_print_4C_S_doublesided);
            cTemp.Total = GetCounterFromList(418);
            Statistic.AddCounter(cj, cTemp);
            //419 - Copy Print mono L double-sided
            cTemp = new Counter(CounterType.C_419_copy_print_mono_L_doublesided);
            cTemp.Total = GetCounterFromList(419);
            Statistic.AddCounter(cj, cTemp);
            //420 - Copy print mono S double-sided
            cTemp = new Counter(CounterType.C_420_copy_print_mono_S_doublesided);
            cTemp.Total = GetCounterFromList(420);
            Statistic.AddCounter(cj, cTemp);
            //421 - Copy print Bk L double-sided
            cTemp = new Counter(CounterType.C_421_copy_print_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(421);
            Statistic.AddCounter(cj, cTemp);
            //422 - Copy print Bk S double-sided
            cTemp = new Counter(CounterType.C_422_copy_print_Bk_S_doublesided);
            cTemp.Total = GetCounterFromList(422);
            Statistic.AddCounter(cj, cTemp);

            //501 - scan total 1/copy scan total 4 
            cTemp = new Counter(CounterType.C_501_scan_total_1_copy_scan_total_4);
            // The general scan counter above reads this same index.
            cTemp.Total = GetCounterFromList(501);
            Statistic.AddCounter(cj, cTemp);
            //502 - scan total 2
            cTemp = new Counter(CounterType.C_502_scan_total_2);
            cTemp.Total = GetCounterFromList(502);
            Statistic.AddCounter(cj, cTemp);
            //503 - scan L/copy scan L 4
            cTemp = new Counter(CounterType.C_503_scan_L_copy_scan_L_4);
            cTemp.Total = GetCounterFromList(503);
            Statistic.AddCounter(cj, cTemp);
            //504 - scan S/copy scan S 4
            cTemp = new Counter(CounterType.C_504_scan_S_copy_scan_S_4);
            cTemp.Total = GetCounterFromList(504);
            Statistic.AddCounter(cj, cTemp);
            //505 - scan B/W total 1 / copy scan Bk, Bk dbl L/S, 
            cTemp = new Counter(CounterType.C_505_Bk_scan_total_1_copy_scan_Bk);
            cTemp.Total = GetCounterFromList(505);
            Statistic.AddCounter(cj, cTemp);
            //506 - scan Bk total 2, Bk dbl L/S
            cTemp = new Counter(CounterType.C_506_Bk_scan_total_2_);
            cTemp.Total = GetCounterFromList(506);
            Statistic.AddCounter(cj, cTemp);
            //507 - scan Bk L / copy scan Bk L
            cTemp = new Counter(CounterType.C_507_Bk_scan_L_copy_scan_Bk_L);
            cTemp.Total = GetCounterFromList(507);
            Statistic.AddCounter(cj, cTemp);
            //508 - scan Bk S / copy scan Bk S
            cTemp = new Counter(CounterType.C_508_Bk_scan_S_copy_scan_Bk_S);
            cTemp.Total = GetCounterFromList(508);
            Statistic.AddCounter(cj, cTemp);
            //509 - scan Color total 1 / copy scan 4C,4C dbl L/S
            cTemp = new Counter(CounterType.C_509_color_scan_total_1_copy_scan_4C_);
            cTemp.Total = GetCounterFromList(509);
            Statistic.AddCounter(cj, cTemp);
            //510 - scan Color total 2, 4C dbl L/S
            cTemp = new Counter(CounterType.C_510_color_scan_total_2_);
            cTemp.Total = GetCounterFromList(510);
            Statistic.AddCounter(cj, cTemp);
            //511 - scan 4C L / copy scan 4C L
            cTemp = new Counter(CounterType.C_511_copy_scan_L_copy_scan_4C_L);
            cTemp.Total = GetCounterFromList(511);
            Statistic.AddCounter(cj, cTemp);
            //512 - scan 4C S / copy scan 4C S
            cTemp = new Counter(CounterType.C_512_color_scan_S_copy_scan_4C_S);
            cTemp.Total = GetCounterFromList(512);
            Statistic.AddCounter(cj, cTemp);
            //601 - box print total 1
            cTemp = new Counter(CounterType.C_601_box_print_total_1);
            cTemp.Total = GetCounterFromList(601);
            Statistic.AddCounter(cj, cTemp);
            //602 - box print  total 2
            cTemp = new Counter(CounterType.C_602_box_print_total_2);
            cTemp.Total = GetCounterFromList(602);
            Statistic.AddCounter(cj, cTemp);
            //603 - box print  L
            cTemp = new Counter(CounterType.C_603_box_print_L);
            cTemp.Total = GetCounterFromList(603);
            Statistic.AddCounter(cj, cTemp);
            //604 - box print  S
            cTemp = new Counter(CounterType.C_604_box_print_S);
            cTemp.Total = GetCounterFromList(604);
            Statistic.AddCounter(cj, cTemp);
            //605 - box print 4C 1
            cTemp = new Counter(CounterType.C_605_box_print_4C_1);
            cTemp.Total = GetCounterFromList(605);
            Statistic.AddCounter(cj, cTemp);
            //606 - box print 4C 2
            cTemp = new Counter(CounterType.C_606_box_print_4C_2);
            cTemp.Total = GetCounterFromList(606);
            Statistic.AddCounter(cj, cTemp);
            //607 - box print mono 1
            cTemp = new Counter(CounterType.C_607_box_print_mono_1);
            cTemp.Total = GetCounterFromList(607);
            Statistic.AddCounter(cj, cTemp);
            //608 - box print mono 2
            cTemp = new Counter(CounterType.C_608_box_print_mono_2);
            cTemp.Total = GetCounterFromList(608);
            Statistic.AddCounter(cj, cTemp);
            //609 - box print Bk 1
            cTemp = new Counter(CounterType.C_609_box_print_Bk_1);
            cTemp.Total = GetCounterFromList(609);
            Statistic.AddCounter(cj, cTemp);
            //610 - box print Bk 2
            cTemp = new Counter(CounterType.C_610_box_print_Bk_2);
            cTemp.Total = GetCounterFromList(610);
            Statistic.AddCounter(cj, cTemp);
            //611 - box print 4C L
            cTemp = new Counter(CounterType.C_611_box_print_4C_L);
            cTemp.Total = GetCounterFromList(611);
            Statistic.AddCounter(cj, cTemp);
            //612 - box print 4C S
            cTemp = new Counter(CounterType.C_612_box_print_4C_S);
            cTemp.Total = GetCounterFromList(612);
            Statistic.AddCounter(cj, cTemp);
            //613 - box print mono L
            cTemp = new Counter(CounterType.C_613_box_print_mono_L);
            cTemp.Total = GetCounterFromList(613);
            Statistic.AddCounter(cj, cTemp);
            //614 - box print mono S
            cTemp = new Counter(CounterType.C_614_box_print_mono_S);
            cTemp.Total = GetCounterFromList(614);
            Statistic.AddCounter(cj, cTemp);
            //615 - box print Bk L
            cTemp = new Counter(CounterType.C_615_box_print_Bk_L);
            cTemp.Total = GetCounterFromList(615);
            Statistic.AddCounter(cj, cTemp);
            //616 - box print Bk S
            cTemp = new Counter(CounterType.C_616_box_print_Bk_S);
            cTemp.Total = GetCounterFromList(616);
            Statistic.AddCounter(cj, cTemp);
            //617 - box print 4C mono L
            cTemp = new Counter(CounterType.C_617_box_print_4C_mono_L);
            cTemp.Total = GetCounterFromList(617);
            Statistic.AddCounter(cj, cTemp);
            //618 - box print 4C mono S
            cTemp = new Counter(CounterType.C_618_box_print_4C_mono_S);
            cTemp.Total = GetCounterFromList(618);
            Statistic.AddCounter(cj, cTemp);
            //619 - box print 4C mono 2
            cTemp = new Counter(CounterType.C_619_box_print_4C_mono_2);
            cTemp.Total = GetCounterFromList(619);
            Statistic.AddCounter(cj, cTemp);
            //620 - box print 4C mono 1
            cTemp = new Counter(CounterType.C_620_box_print_4C_mono_1);
            cTemp.Total = GetCounterFromList(620);
            Statistic.AddCounter(cj, cTemp);
            //621 - box print 4C L double-sided
            cTemp = new Counter(CounterType.C_621_box_print_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(621);
            Statistic.AddCounter(cj, cTemp);
            //622 - box print 4C S double-sided
            cTemp = new Counter(CounterType.C_622_box_print_4C_S_doublesided);
            cTemp.Total = GetCounterFromList(622);
            Statistic.AddCounter(cj, cTemp);
            //623 - box print mono L double-sided
            cTemp = new Counter(CounterType.C_623_box_print_mono_L_doublesided);
            cTemp.Total = GetCounterFromList(623);
            Statistic.AddCounter(cj, cTemp);
            //624 - box print mono S double-sided
            cTemp = new Counter(CounterType.C_624_box_print_mono_S_doublesided);
            cTemp.Total = GetCounterFromList(624);
            Statistic.AddCounter(cj, cTemp);
            //625 - box print Bk L double-sided
            cTemp = new Counter(CounterType.C_625_box_print_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(625);
            Statistic.AddCounter(cj, cTemp);
            //626 - box print Bk S double-sided
            cTemp = new Counter(CounterType.C_626_box_print_Bk_S_doublesided);
            cTemp.Total = GetCounterFromList(626);
            Statistic.AddCounter(cj, cTemp);

            //631 - memory media printing total 1
            cTemp = new Counter(CounterType.C_631_memory_media_printingtotal_1);
            cTemp.Total = GetCounterFromList(631);
            Statistic.AddCounter(cj, cTemp);
            //632 - memory media printing total 2
            cTemp = new Counter(CounterType.C_632_memory_media_printingtotal_2);
            cTemp.Total = GetCounterFromList(632);
            Statistic.AddCounter(cj, cTemp);
            //633 - memory media printing L
            cTemp = new Counter(CounterType.C_633_memory_media_printing_L);
            cTemp.Total = GetCounterFromList(633);
            Statistic.AddCounter(cj, cTemp);
            //634 - memory media printing S
            cTemp = new Counter(CounterType.C_634_memory_media_printing_S);
            cTemp.Total = GetCounterFromList(634);
            Statistic.AddCounter(cj, cTemp);
            //635 - memory media printing 4C 1
            cTemp = new Counter(CounterType.C_635_memory_media_printing_4C_1);
            cTemp.Total = GetCounterFromList(635);
            Statistic.AddCounter(cj, cTemp);
            //636 - memory media printing 4C 2
            cTemp = new Counter(CounterType.C_636_memory_media_printing_4C_2);
            cTemp.Total = GetCounterFromList(636);
            Statistic.AddCounter(cj, cTemp);
            //639 - memory media printing Bk 1
            cTemp = new Counter(CounterType.C_639_memory_media_printing_Bk_1);
            cTemp.Total = GetCounterFromList(639);
            Statistic.AddCounter(cj, cTemp);
            //640 - memory media printing Bk 2
            cTemp = new Counter(CounterType.C_640_memory_media_printing_Bk_2);
            cTemp.Total = GetCounterFromList(640);
            Statistic.AddCounter(cj, cTemp);
            //641 - memory media printing 4C L
            cTemp = new Counter(CounterType.C_641_memory_media_printing_4C_L);
            cTemp.Total = GetCounterFromList(641);
            Statistic.AddCounter(cj, cTemp);
            //642 - memory media printing 4C S
            cTemp = new Counter(CounterType.C_642_memory_media_printing_4C_S);
            cTemp.Total = GetCounterFromList(642);
            Statistic.AddCounter(cj, cTemp);
            //645 - memory media printing mono L
            cTemp = new Counter(CounterType.C_645_memory_media_printing_mono_L);
            cTemp.Total = GetCounterFromList(645);
            Statistic.AddCounter(cj, cTemp);
            //646 - memory media printing mono S
            cTemp = new Counter(CounterType.C_646_memory_media_printing_mono_S);
            cTemp.Total = GetCounterFromList(646);
            Statistic.AddCounter(cj, cTemp);
            //651 - memory media printing 4C L double-sided
            cTemp = new Counter(CounterType.C_651_memory_media_printing_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(651);
            Statistic.AddCounter(cj, cTemp);
            //652 - memory media printing 4C S double-sided
            cTemp = new Counter(CounterType.C_652_memory_media_printing_4C_S_doublesided);
            cTemp.Total = GetCounterFromList(652);
            Statistic.AddCounter(cj, cTemp);
            //655 - memory media printing Bk L double-sided
            cTemp = new Counter(CounterType.C_655_memory_media_printing_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(655);
            Statistic.AddCounter(cj, cTemp);
            //656 - memory media printing Bk S double-sided
            cTemp = new Counter(CounterType.C_656_memory_media_printing_Bk_S_doublesided);
            cTemp.Total = GetCounterFromList(656);
            Statistic.AddCounter(cj, cTemp);

            //701 - printing received file total 1
            cTemp = new Counter(CounterType.C_701_received_file_printtotal_1);
            cTemp.Total = GetCounterFromList(701);
            Statistic.AddCounter(cj, cTemp);
            //702 - printing received file total 2
            cTemp = new Counter(CounterType.C_702_received_file_printtotal_2);
            cTemp.Total = GetCounterFromList(702);
            Statistic.AddCounter(cj, cTemp);
            //703 - printing received file L
            cTemp = new Counter(CounterType.C_703_received_file_print_L);
            cTemp.Total = GetCounterFromList(703);
            Statistic.AddCounter(cj, cTemp);
            //704 - printing received file S
            cTemp = new Counter(CounterType.C_704_received_file_print_S);
            cTemp.Total = GetCounterFromList(704);
            Statistic.AddCounter(cj, cTemp);
            //705 - printing received file 4C 1
            cTemp = new Counter(CounterType.C_705_received_file_print_4C_1);
            cTemp.Total = GetCounterFromList(705);
            Statistic.AddCounter(cj, cTemp);
            //706 - printing received file 4C 2
            cTemp = new Counter(CounterType.C_706_received_file_print_4C_2);
            cTemp.Total = GetCounterFromList(706);
            Statistic.AddCounter(cj, cTemp);
            //709 - printing received file Bk 1
            cTemp = new Counter(CounterType.C_709_received_file_print_Bk_1);
            cTemp.Total = GetCounterFromList(709);
            Statistic.AddCounter(cj, cTemp);
            //710 - printing received file Bk 2
            cTemp = new Counter(CounterType.C_710_received_file_print_Bk_2);
            cTemp.Total = GetCounterFromList(710);
            Statistic.AddCounter(cj, cTemp);
            //711 - printing received file 4C L
            cTemp = new Counter(CounterType.C_711_received_file_print4C_L);
            cTemp.Total = GetCounterFromList(711);
            Statistic.AddCounter(cj, cTemp);
            //712 - printing received file 4C S
            cTemp = new Counter(CounterType.C_712_received_file_print_4C_S);
            cTemp.Total = GetCounterFromList(712);
            Statistic.AddCounter(cj, cTemp);
            //715 - printing received file mono L
            cTemp = new Counter(CounterType.C_715_received_file_print_mono_L);
            cTemp.Total = GetCounterFromList(715);
            Statistic.AddCounter(cj, cTemp);
            //716 - printing received file mono S
            cTemp = new Counter(CounterType.C_716_received_file_print_mono_S);
            cTemp.Total = GetCounterFromList(716);
            Statistic.AddCounter(cj, cTemp);
            //721 - printing received file 4C L double-sided
            cTemp = new Counter(CounterType.C_721_received_file_print_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(721);
            Statistic.AddCounter(cj, cTemp);
            //722 - printing received file 4C S double-sided
            cTemp = new Counter(CounterType.C_722_received_file_print_4C_S_doublesided);
            cTemp.Total = GetCounterFromList(722);
            Statistic.AddCounter(cj, cTemp);
            //725 - printing received file Bk L double-sided
            cTemp = new Counter(CounterType.C_725_received_file_print_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(725);
            Statistic.AddCounter(cj, cTemp);
            //726 - printing received file Bk S double-sided
            cTemp = new Counter(CounterType.C_726_received_file_print_Bk_S_doublesided);
            cTemp.Total = GetCounterFromList(726);
            Statistic.AddCounter(cj, cTemp);

            //743 - network printing total 1
            cTemp = new Counter(CounterType.C_743_network_printing_total_1);
            cTemp.Total = GetCounterFromList(743);
            Statistic.AddCounter(cj, cTemp);
            //744 - network printing total 2
            cTemp = new Counter(CounterType.C_744_network_printing_total_2);
            cTemp.Total = GetCounterFromList(744);
            Statistic.AddCounter(cj, cTemp);
            //745 - network printing L
            cTemp = new Counter(CounterType.C_745_network_printing_L);
            cTemp.Total = GetCounterFromList(745);
            Statistic.AddCounter(cj, cTemp);
            //746 - network printing S
            cTemp = new Counter(CounterType.C_746_network_printing_S);
            cTemp.Total = GetCounterFromList(746);
            Statistic.AddCounter(cj, cTemp);
            //747 - network printing 4C 1
            cTemp = new Counter(CounterType.C_747_network_printing_4C_1);
            cTemp.Total = GetCounterFromList(747);
            Statistic.AddCounter(cj, cTemp);
            //748 - network printing 4C 2
            cTemp = new Counter(CounterType.C_748_network_printing_4C_2);
            cTemp.Total = GetCounterFromList(748);
            Statistic.AddCounter(cj, cTemp);
            //749 - network printing Bk 1
            cTemp = new Counter(CounterType.C_749_network_printing_Bk_1);
            cTemp.Total = GetCounterFromList(749);
            Statistic.AddCounter(cj, cTemp);
            //750 - network printing Bk 2
            cTemp = new Counter(CounterType.C_750_network_printing_Bk_2);
            cTemp.Total = GetCounterFromList(750);
            Statistic.AddCounter(cj, cTemp);
            //751 - network printing 4C L
            cTemp = new Counter(CounterType.C_751_network_printing_4C_L);
            cTemp.Total = GetCounterFromList(751);
            Statistic.AddCounter(cj, cTemp);
            //752 - network printing 4C S
            cTemp = new Counter(CounterType.C_752_network_printing_4C_S);
            cTemp.Total = GetCounterFromList(752);
            Statistic.AddCounter(cj, cTemp);
            //753 - network printing mono L
            cTemp = new Counter(CounterType.C_753_network_printing_mono_L);
            cTemp.Total = GetCounterFromList(753);
            Statistic.AddCounter(cj, cTemp);
            //754 - network printing mono S
            cTemp = new Counter(CounterType.C_754_network_printing_Bk_S);
            // Only the index passed here decides which table value C_754 receives.
            cTemp.Total = GetCounterFromList(754);
            Statistic.AddCounter(cj, cTemp);
            //755 - network printing 4C L double-sided
            cTemp = new Counter(CounterType.C_755_network_printing_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(755);
            Statistic.AddCounter(cj, cTemp);
            //756 - network printing 4C S double-sided
            cTemp = new Counter(CounterType.C_756_network_printing_4C_S_doublesided);
            cTemp.Total = GetCounterFromList(756);
            Statistic.AddCounter(cj, cTemp);
            //757 - network printing Bk L double-sided
            cTemp = new Counter(CounterType.C_757_network_printing_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(757);
            Statistic.AddCounter(cj, cTemp);
            //758 - network printing Bk S double-sided
            cTemp = new Counter(CounterType.C_758_network_printing_Bk_S_doublesided);
            cTemp.Total = GetCounterFromList(758);
            Statistic.AddCounter(cj, cTemp);
            //759 - mobile printing total 1
            cTemp = new Counter(CounterType.C_759_mobile_printing_total_1);
            cTemp.Total = GetCounterFromList(759);
            Statistic.AddCounter(cj, cTemp);
            //760 - mobile printing total 2
            cTemp = new Counter(CounterType.C_760_mobile_printing_total_2);
            cTemp.Total = GetCounterFromList(760);
            Statistic.AddCounter(cj, cTemp);
            //761 - mobile printing L
            cTemp = new Counter(CounterType.C_761_mobile_printing_L);
            cTemp.Total = GetCounterFromList(761);
            Statistic.AddCounter(cj, cTemp);
            //762 - mobile printing S
            cTemp = new Counter(CounterType.C_762_mobile_printing_S);
            cTemp.Total = GetCounterFromList(762);
            Statistic.AddCounter(cj, cTemp);
            //763 - mobile printing 4C 1
            cTemp = new Counter(CounterType.C_763_mobile_printing_4C_1);
            cTemp.Total = GetCounterFromList(763);
            Statistic.AddCounter(cj, cTemp);
            //764 - mobile printing 4C 2
            cTemp = new Counter(CounterType.C_764_mobile_printing_4C_2);
            cTemp.Total = GetCounterFromList(764);
            Statistic.AddCounter(cj, cTemp);
            //765 - mobile printing Bk 1
            cTemp = new Counter(CounterType.C_765_mobile_printing_Bk_1);
            cTemp.Total = GetCounterFromList(765);
            Statistic.AddCounter(cj, cTemp);
            //766 - mobile printing Bk 2
            cTemp = new Counter(CounterType.C_766_mobile_printing_Bk_2);
            cTemp.Total = GetCounterFromList(766);
            Statistic.AddCounter(cj, cTemp);
            //767 - mobile printing 4C L
            cTemp = new Counter(CounterType.C_767_mobile_printing_4C_L);
            cTemp.Total = GetCounterFromList(767);
            Statistic.AddCounter(cj, cTemp);
            //768 - mobile printing 4C S
            cTemp = new Counter(CounterType.C_768_mobile_printing_4C_S);
            cTemp.Total = GetCounterFromList(768);
            Statistic.AddCounter(cj, cTemp);
            //769 - mobile printing Bk L
            cTemp = new Counter(CounterType.C_769_mobile_printing_Bk_L);
            cTemp.Total = GetCounterFromList(769);
            Statistic.AddCounter(cj, cTemp);
            //770 - mobile printing Bk S
            cTemp = new Counter(CounterType.C_770_mobile_printing_Bk_S);
            cTemp.Total = GetCounterFromList(770);
            Statistic.AddCounter(cj, cTemp);
            //771 - mobile printing 4C L double-sided
            cTemp = new Counter(CounterType.C_771_mobile_printing_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(771);
            Statistic.AddCounter(cj, cTemp);
            //772 - mobile printing 4C S double-sided
            cTemp = new Counter(CounterType.C_772_mobile_printing_4C_S_doublesided);
            cTemp.Total = GetCounterFromList(772);
            Statistic.AddCounter(cj, cTemp);
            //773 - mobile printing Bk L double-sided
            cTemp = new Counter(CounterType.C_773_mobile_printing_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(773);
            Statistic.AddCounter(cj, cTemp);
            //774 - mobile printing Bk S double-sided
            cTemp = new Counter(CounterType.C_774_mobile_printing_Bk_S_doublesided);
            cTemp.Total = GetCounterFromList(774);
            Statistic.AddCounter(cj, cTemp);

            //801 - report print total 1
            cTemp = new Counter(CounterType.C_801_report_print_total_1);
            // The general report counter above reads this same index.
            cTemp.Total = GetCounterFromList(801);
            Statistic.AddCounter(cj, cTemp);
            //802 - report print total 2
            cTemp = new Counter(CounterType.C_802_report_print_total_2);
            cTemp.Total = GetCounterFromList(802);
            Statistic.AddCounter(cj, cTemp);
            //803 - report print L
            cTemp = new Counter(CounterType.C_803_report_print_L);
            cTemp.Total = GetCounterFromList(803);
            Statistic.AddCounter(cj, cTemp);
            //804 - report print S
            cTemp = new Counter(CounterType.C_804_report_print_S);
            cTemp.Total = GetCounterFromList(804);
            Statistic.AddCounter(cj, cTemp);
            //805 - report print 4C 1
            cTemp = new Counter(CounterType.C_805_report_print_4C_1);
            cTemp.Total = GetCounterFromList(805);
            Statistic.AddCounter(cj, cTemp);
            //806 - report print 4C 2
            cTemp = new Counter(CounterType.C_806_report_print_4C_2);
            cTemp.Total = GetCounterFromList(806);
            Statistic.AddCounter(cj, cTemp);
            //809 - report print Bk 1
            cTemp = new Counter(CounterType.C_809_report_print_Bk_1);
            cTemp.Total = GetCounterFromList(809);
            Statistic.AddCounter(cj, cTemp);
            //810 - report print Bk 2
            cTemp = new Counter(CounterType.C_810_report_print_Bk_2);
            cTemp.Total = GetCounterFromList(810);
            Statistic.AddCounter(cj, cTemp);
            //811 - report print 4C L
            cTemp = new Counter(CounterType.C_811_report_print_4C_L);
            cTemp.Total = GetCounterFromList(811);
            Statistic.AddCounter(cj, cTemp);
            //812 - report print 4C S
            cTemp = new Counter(CounterType.C_812_report_print_4C_S);
            cTemp.Total = GetCounterFromList(812);
            Statistic.AddCounter(cj, cTemp);
            //815 - report print Bk L
            cTemp = new Counter(CounterType.C_815_report_print_Bk_L);
            cTemp.Total = GetCounterFromList(815);
            Statistic.AddCounter(cj, cTemp);
            //816 - report print Bk S
            cTemp = new Counter(CounterType.C_816_report_print_Bk_S);
            cTemp.Total = GetCounterFromList(816);
            Statistic.AddCounter(cj, cTemp);
            //821 - report print 4C L double-sided
            cTemp = new Counter(CounterType.C_821_report_print_4C_L_doublesided);
            cTemp.Total = GetCounterFromList(821);
            Statistic.AddCounter(cj, cTemp);
            //822 - report print 4C S double-sided
            cTemp = new Counter(CounterType.C_822_report_print_4C_S_doublesided);
            cTemp.Total = GetCounterFromList(822);
            Statistic.AddCounter(cj, cTemp);
            //825 - report print Bk L double-sided
            cTemp = new Counter(CounterType.C_825_report_print_Bk_L_doublesided);
            cTemp.Total = GetCounterFromList(825);
            Statistic.AddCounter(cj, cTemp);
            //826 - report print Bk S double-sided
            cTemp = new Counter(CounterType.C_826_report_print_Bk_S_doublesided);
            cTemp.Total = GetCounterFromList(826);
            Statistic.AddCounter(cj, cTemp);

            //915 - Total de transmissão à espera de 2, color
            cTemp = new Counter(CounterType.C_915_total_transmission_holdings_2_color);
            // The transmission and exploration counters sit in the same table and follow the same
            // rule: the index in the name is the one read, and a missing index gives 0.
            cTemp.Total = GetCounterFromList(915);
            Statistic.AddCounter(cj, cTemp);
            //916 - Total de transmissão à espera de 2, Bk
            cTemp = new Counter(CounterType.C_916_total_transmission_holdings_2_Bk);
            cTemp.Total = GetCounterFromList(916);
            Statistic.AddCounter(cj, cTemp);
            //917 - Total de transmissão à espera de 3, color
            cTemp = new Counter(CounterType.C_917_total_transmission_holdings_3_color);
            cTemp.Total = GetCounterFromList(917);
            Statistic.AddCounter(cj, cTemp);
            //918 - Total de transmissão à espera de 3, Bk
            cTemp = new Counter(CounterType.C_918_total_transmission_holdings_3_Bk);
            cTemp.Total = GetCounterFromList(918);
            Statistic.AddCounter(cj, cTemp);
            //921 - Total de transmissão à espera de 5, color
            cTemp = new Counter(CounterType.C_921_total_transmission_holdings_5_color);
            cTemp.Total = GetCounterFromList(921);
            Statistic.AddCounter(cj, cTemp);
            //922 - Total de transmissão à espera de 5, Bk
            cTemp = new Counter(CounterType.C_922_total_transmission_holdings_5_Bk);
            cTemp.Total = GetCounterFromList(922);
            Statistic.AddCounter(cj, cTemp);
            //929 - Total de transmissão à espera de 6, color
            cTemp = new Counter(CounterType.C_929_total_transmission_holdings_6_color);
            cTemp.Total = GetCounterFromList(929);
            Statistic.AddCounter(cj, cTemp);
            //930 - Total de transmissão à espera de 6, Bk
            cTemp = new Counter(CounterType.C_930_total_transmission_holdings_6_Bk);
            cTemp.Total = GetCounterFromList(930);
            Statistic.AddCounter(cj, cTemp);
            //937 - Folha exploração padrão, color
            cTemp = new Counter(CounterType.C_937_box_explorations_color);
            cTemp.Total = GetCounterFromList(937);
            Statistic.AddCounter(cj, cTemp);
            //938 - Folha exploração padrão, Bk
            cTemp = new Counter(CounterType.C_938_box_explorations_Bk);
            cTemp.Total = GetCounterFromList(938);
            Statistic.AddCounter(cj, cTemp);
            //939 - Exploração remota, color
            cTemp = new Counter(CounterType.C_939_remote_explorations_color);
            cTemp.Total = GetCounterFromList(939);
            Statistic.AddCounter(cj, cTemp);
            //940 - Exploração remota, Bk
            cTemp = new Counter(CounterType.C_940_remote_explorations_Bk);
            cTemp.Total = GetCounterFromList(940);
            Statistic.AddCounter(cj, cTemp);
            //945 - Explorações de transmissão comunitária, color
            cTemp = new Counter(CounterType.C_945_explorations_of_transmission_color);
            cTemp.Total = GetCounterFromList(945);
            Statistic.AddCounter(cj, cTemp);
            //946 - Explorações de transmissão comunitária, Bk
            cTemp = new Counter(CounterType.C_946_explorations_of_transmission_Bk);
            cTemp.Total = GetCounterFromList(946);
            Statistic.AddCounter(cj, cTemp);

            // The counters listed in OceDefaultEngineExtraCounters are added after all the
            // explicit ones above. Adding a member to that enum therefore adds a counter without
            // touching this method. It must not duplicate an index already read explicitly above,
            // or the same counter is added twice.
            foreach (object oidTemp in Enum.GetValues(typeof(OceDefaultEngineExtraCounters)))
            {
                // Enum.Parse is called with ignoreCase set to true, so the CounterType member only
                // has to match the extra-counter member name up to letter case. Every member of
                // OceDefaultEngineExtraCounters must have a same-named CounterType member,
                // otherwise Enum.Parse throws ArgumentException.
                cTemp = new Counter((CounterType)Enum.Parse(typeof(CounterType), oidTemp.ToString(), true));
                // Each enum member name carries its table index after a "c_" prefix. For example,
                // a member named C_915 is lowercased to "c_915", stripped to "915" and parsed to
                // 915, which is then looked up under the table base. A member name whose remainder
                // after "c_" is not all digits makes Convert.ToInt32 throw, and that aborts the
                // rest of the loop.
                Int32 tt = Convert.ToInt32(oidTemp.ToString().ToLower().Replace("c_", ""));
                cTemp.Total = GetCounterFromList(tt);

                // Each extra counter is added to cj exactly like the explicit ones, so downstream
                // code cannot tell the two kinds apart.
                Statistic.AddCounter(cj, cTemp);
            }
            
        }

        /// <summary>
        /// Maps a numeric index v to the counter value collected by the constructor's walk. For
        /// example, v = 101 looks up the key "1.3.6.1.4.1.1552.21.4.1.3.1.4.101". Missing entries
        /// and an empty list both give 0.
        /// </summary>
        private int GetCounterFromList(int v)
        {
            // The default "0" is only used when the list is empty. Otherwise TryGetValue always
            // overwrites it, with null when the key is absent.
            string toRet = "0";
            // When the walk returned nothing, for example because the device did not answer, the
            // lookup is skipped. Every counter read through this method then becomes 0 instead of
            // failing.
            if (_counterList.Count > 0)
            {
                // The walk stores OIDs in whatever text form GetNextResponse writes back into its
                // ref argument. That form may or may not start with a dot, so the form without the
                // dot is tried first and the form with the dot second.
                if (_counterList.ContainsKey("1.3.6.1.4.1.1552.21.4.1.3.1.4." + v.ToString()))
                {
                    _counterList.TryGetValue("1.3.6.1.4.1.1552.21.4.1.3.1.4." + v.ToString(), out toRet);
                }
                else
                {
                    // When neither form is present, TryGetValue sets toRet to null.
                    // Convert.ToInt32 of a null string returns 0, so an index the device did not
                    // report reads as 0 rather than throwing.
                    _counterList.TryGetValue(".1.3.6.1.4.1.1552.21.4.1.3.1.4." + v.ToString(), out toRet);
                }
            }

            // Values are stored as the text of the SNMP response. Text that is not a plain decimal
            // integer makes Convert.ToInt32 throw FormatException, and a number beyond the Int32
            // range throws OverflowException. Either exception leaves LoadCountersList part way
            // through, with the earlier counters already added.
            return Convert.ToInt32(toRet);
        }
    }
}
