/*
 * Reads a printer's usage counters over SNMP and records each one as a Counter for the device
 * through Statistic.AddCounter. The constructor walks two OID subtrees with repeated get-next
 * style requests and caches each returned OID with its value text, one dictionary per subtree.
 * LoadCountersList reads one counter directly from the device and builds the rest from those
 * cached tables. It does this through GetCounterFromList, which looks up a numeric index in the
 * primary table and falls back to the secondary table when that value is missing or exactly "0".
 * Because the tables are filled only once, during construction, every counter except the general
 * one reflects the device state at the moment the engine was built.
 */
using System;
using System.Collections.Generic;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Enums;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.CanonModels.Engines
{
    /// <summary>
    /// Derives from CanonStatistics and uses the inherited printerDevice, OidGeneral and Statistic
    /// members. The work is split in two: the constructor does all table walking, and the
    /// LoadCountersList override only reads the cached tables. The constructor always fills both
    /// tables, so LoadCountersList never sees them unset.
    /// </summary>
    public class CanonDefaultEngine2 : CanonStatistics
    {
        /// <summary>
        /// Maps each OID returned while walking the first subtree to the text of its value. It is
        /// filled once by the constructor and only read afterwards, by GetCounterFromList. Keys
        /// keep exactly the form the SNMP helper reports, which is why lookups try each OID both
        /// with and without a leading dot.
        /// </summary>
        private Dictionary<string, string> _primaryCounterList;
        /// <summary>
        /// Has the same shape as the primary table but is built from the second subtree. It is
        /// consulted only when the primary lookup yields null or the exact string "0".
        /// </summary>
        private Dictionary<string, string> _secundaryCounterList;

        /// <summary>
        /// Performs two full SNMP walks before returning, so construction takes as long as both
        /// walks. Any exception thrown by SnmpHelper passes out of the constructor, because nothing
        /// here catches it. An instance never refreshes its tables; new readings need a new engine.
        /// </summary>
        public CanonDefaultEngine2(PrinterDevice printerDevice)
        {
            // This must run before either LoadOidList call, because the walk sends its requests
            // through the field this.printerDevice. Moving this assignment below the walks would
            // make them query through the field's previous value.
            this.printerDevice = printerDevice;
            // This is the primary table. GetCounterFromList falls back to the secondary table
            // when this one has no usable value for an index.
            _primaryCounterList = LoadOidList(printerDevice, "1.3.6.1.4.1.1602.1.11.1.4.1.4");
            // The base OID given here is also the prefix that GetCounterFromList rebuilds for
            // secondary lookups, so the two literals must change together. The same holds for the
            // primary OID in the call above.
            _secundaryCounterList = LoadOidList(this.printerDevice, "1.3.6.1.4.1.1602.1.11.1.3.1.4");
        }

        /// <summary>
        /// Walks one subtree and returns every OID-to-value pair it meets. It stops when the reply
        /// leaves the subtree, carries a null or empty value, or repeats an OID already stored.
        /// When the very first reply already meets one of those conditions, the result is an empty
        /// dictionary, which GetCounterFromList treats as having no data.
        /// </summary>
        private Dictionary<string, string> LoadOidList(PrinterDevice printerDevice, string oid)
        {
            // A new dictionary is created on each call, and the caller keeps the only reference to
            // it, so each table belongs to exactly one field.
            Dictionary<string, string> listOid = new Dictionary<string, string>();

            // The walk starts at the subtree root written with a leading dot. The loop tests with
            // Contains against the undotted oid, so OIDs in either form count as inside the
            // subtree.
            string nextOid = "." + oid;
            // nextOid is passed by ref. The OID the helper writes back is what the loop condition
            // tests, what becomes the dictionary key, and where the next request starts; value
            // holds the reply for that OID.
            var value = SnmpHelper.GetNextResponse(ref nextOid, this.printerDevice);

            // This is a substring test on the returned OID. Example with base
            // 1.3.6.1.4.1.1602.1.11.1.4.1.4: a reply OID ending in .1.4.1.4.101 contains the base
            // and is stored, while one ending in .1.4.1.5.1 does not, so the walk ends there. The
            // empty-value check and the repeat check inside the loop are the other ways out.
            while (nextOid.Contains(oid))
            {
                // A null or empty reply ends the walk instead of being stored, so one empty value
                // hides every later entry of the subtree. Those indices then read as missing in
                // GetCounterFromList and fall back to the secondary table or to 0.
                if (value == null || value.ToString() == string.Empty)
                    break;

                // If the agent returns the same OID twice, it is not advancing, so the walk ends
                // and only the first value is kept. Calling Add on a key that is already present
                // would throw.
                if (listOid.ContainsKey(nextOid))
                    break;
                // Values are stored as text via ToString, and conversion to int is left to
                // GetCounterFromList. A non-numeric value therefore only causes an error when its
                // index is actually requested.
                listOid.Add(nextOid, value.ToString());

                // Fetches the successor of the OID just stored. The loop condition checks this new
                // OID before it is added, and the repeat check compares it with keys already
                // present.
                value = SnmpHelper.GetNextResponse(ref nextOid, this.printerDevice);
            }

            // The dictionary is returned even when only partly filled. A walk cut short by an
            // empty value or a repeated OID is not reported as an error, so the caller cannot tell
            // a short subtree from an interrupted one.
            return listOid;
        }

        /// <summary>
        /// Registers counters in a fixed order. First comes a live read for the general counter,
        /// then summary counters built from several indices, then one counter per hand-listed
        /// index, and finally the extra counters named by an enum. Apart from the general counter,
        /// every value comes from the tables cached in the constructor, so calling this twice on
        /// one instance repeats the same numbers. Any exception from a lookup or enum parse leaves
        /// the counters added before it registered and the rest not added.
        /// </summary>
        public override void LoadCountersList()
        {
            // This is the only counter not taken from the cached tables. GetResponseInt32 fetches
            // it with one request for OidGeneral and already returns an int, so no text conversion
            // is involved. It can differ from the walked values if the device counts pages between
            // construction and this call.
            Counter counter = new Counter(CounterType.General);
            counter.Total = SnmpHelper.GetResponseInt32(OidGeneral, printerDevice);
            // AddCounter receives a fully populated Counter. counter is then rebound to a new
            // instance before any field is set, so this method never modifies an object after
            // handing it over.
            Statistic.AddCounter(printerDevice, counter);

            // Summary counter: Total comes from index 101, Mono from 108, and Color is the sum of
            // 122 and 123. Indices 101 and 108 are also registered on their own further down, so
            // the same number appears under two counter types.
            counter = new Counter(CounterType.Total);
            // Each field is looked up on its own. If index 101 is missing from both tables, Total
            // is 0 while Mono and Color can still be nonzero.
            counter.Total = GetCounterFromList(101);
            counter.Mono = GetCounterFromList(108);
            // The plain assignment comes first and the += second, so Color ends up as the sum of
            // both indices. Example: if index 122 reads 40 and index 123 reads 15, Color becomes
            // 40 and then 55. Putting the += before the assignment would drop index 123's value.
            counter.Color = GetCounterFromList(122);
            counter.Color += GetCounterFromList(123);
            Statistic.AddCounter(printerDevice, counter);

            // Large summary: Total comes from 103, Mono from 112, and Color from 122 alone. Index
            // 122 therefore feeds both this Color and the Total summary's Color, so a change in
            // that one table entry moves both counters.
            counter = new Counter(CounterType.Large);
            counter.Total = GetCounterFromList(103);
            counter.Mono = GetCounterFromList(112);
            counter.Color = GetCounterFromList(122);
            Statistic.AddCounter(printerDevice, counter);

            // The Duplex, Scan and Report summaries each copy a single index (114, 501 and 801)
            // into Total only. Mono and Color stay at whatever the Counter constructor leaves
            // them.
            counter = new Counter(CounterType.Duplex);
            counter.Total = GetCounterFromList(114);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.Scan);
            counter.Total = GetCounterFromList(501);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.Report);
            counter.Total = GetCounterFromList(801);
            Statistic.AddCounter(printerDevice, counter);

            // From here on, each block maps exactly one index to one enum member carrying the same
            // number, with the value written to Total only. The index literal and the enum member
            // are paired by hand, so adding or renumbering a block means changing both together;
            // nothing checks that they agree. Indices not listed are never read, even if the
            // tables hold them, unless the enum loop at the end covers them.
            counter = new Counter(CounterType.C_101_total_I);
            counter.Total = GetCounterFromList(101);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_102_total_2);
            counter.Total = GetCounterFromList(102);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_103_total_L);
            counter.Total = GetCounterFromList(103);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_104_total_S);
            counter.Total = GetCounterFromList(104);
            Statistic.AddCounter(printerDevice, counter);

            // After 106 the list continues at 108, so index 107 is not read in this section.
            counter = new Counter(CounterType.C_105_total_4C_1);
            counter.Total = GetCounterFromList(105);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_106_total_4C_2);
            counter.Total = GetCounterFromList(106);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_108_total_Bk_1);
            counter.Total = GetCounterFromList(108);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_109_total_Bk_2);
            counter.Total = GetCounterFromList(109);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_110_total_mono_L);
            counter.Total = GetCounterFromList(110);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_111_total_mono_S);
            counter.Total = GetCounterFromList(111);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_112_total_Bk_L);
            counter.Total = GetCounterFromList(112);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_113_total_Bk_S);
            counter.Total = GetCounterFromList(113);
            Statistic.AddCounter(printerDevice, counter);

            // Index 114 is read a second time here, after the Duplex summary. Each read is an
            // independent dictionary lookup with no network traffic, so both counters carry the
            // same value.
            counter = new Counter(CounterType.C_114_total_4C_mono_Bkdoublesided_total_1_doublesided);
            counter.Total = GetCounterFromList(114);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_115_total_2_doublesided);
            counter.Total = GetCounterFromList(115);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_116_L_doublesided);
            counter.Total = GetCounterFromList(116);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_117_S_doublesided);
            counter.Total = GetCounterFromList(117);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_118_total_mono_1);
            counter.Total = GetCounterFromList(118);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_119_total_mono2);
            counter.Total = GetCounterFromList(119);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_120_total_4C_L);
            counter.Total = GetCounterFromList(120);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_121_total_4C_S);
            counter.Total = GetCounterFromList(121);
            Statistic.AddCounter(printerDevice, counter);

            // Indices 122 and 123 are read again for their own counters, after already feeding the
            // Color fields of the Total and Large summaries.
            counter = new Counter(CounterType.C_122_total_4C_mono_L);
            counter.Total = GetCounterFromList(122);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_123_total_4C_mono_S);
            counter.Total = GetCounterFromList(123);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_124_total_4C_mono_2);
            counter.Total = GetCounterFromList(124);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_125_total_4C_mono_1);
            counter.Total = GetCounterFromList(125);
            Statistic.AddCounter(printerDevice, counter);

            // Indices 126 through 149 follow without gaps. Every call goes through
            // GetCounterFromList, so an index absent from both tables yields 0 rather than an
            // error. A zero here can therefore mean either a real zero reading or no data.
            counter = new Counter(CounterType.C_126_total_A1);
            counter.Total = GetCounterFromList(126);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_127_total_A2);
            counter.Total = GetCounterFromList(127);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_128_total_A_L);
            counter.Total = GetCounterFromList(128);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_129_total_A_S);
            counter.Total = GetCounterFromList(129);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_130_total_A_4C_1);
            counter.Total = GetCounterFromList(130);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_131_total_A_4C_2);
            counter.Total = GetCounterFromList(131);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_132_total_A_Bk_1);
            counter.Total = GetCounterFromList(132);
            Statistic.AddCounter(printerDevice, counter);

            // C_133 carries only its number in the enum name, but it is read the same way as its
            // neighbours.
            counter = new Counter(CounterType.C_133);
            counter.Total = GetCounterFromList(133);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_134_total_A_mono_L);
            counter.Total = GetCounterFromList(134);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_135_total_A_mono_S);
            counter.Total = GetCounterFromList(135);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_136_total_A_Bk_L);
            counter.Total = GetCounterFromList(136);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_137_total_A_BK_S);
            counter.Total = GetCounterFromList(137);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_138_total_A1_doublesided);
            counter.Total = GetCounterFromList(138);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_139_total_A2_doublesided);
            counter.Total = GetCounterFromList(139);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_140_L_A_doublesided);
            counter.Total = GetCounterFromList(140);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_141_S_A_doublesided);
            counter.Total = GetCounterFromList(141);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_142_total_A_mono_1);
            counter.Total = GetCounterFromList(142);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_143_total_A_mono_2);
            counter.Total = GetCounterFromList(143);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_144_total_A_4C_L);
            counter.Total = GetCounterFromList(144);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_145_total_A_4C_S);
            counter.Total = GetCounterFromList(145);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_146_total_A_4C_mono_L);
            counter.Total = GetCounterFromList(146);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_147_total_A_4C_mono_S);
            counter.Total = GetCounterFromList(147);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_148_total_A_4C_mono_2);
            counter.Total = GetCounterFromList(148);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_149_total_A_4C_mono_1);
            counter.Total = GetCounterFromList(149);
            Statistic.AddCounter(printerDevice, counter);

            // Indices 150 through 173 form the next run. Indices 174 through 180 are not requested
            // anywhere in the hand-written blocks.
            counter = new Counter(CounterType.C_150_total_B1);
            counter.Total = GetCounterFromList(150);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_151_total_B2);
            counter.Total = GetCounterFromList(151);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_152_total_B_L);
            counter.Total = GetCounterFromList(152);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_153_total_B_S);
            counter.Total = GetCounterFromList(153);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_154_total_B_4C_1);
            counter.Total = GetCounterFromList(154);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_155_total_B_4C_2);
            counter.Total = GetCounterFromList(155);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_156_total_B_Bk_1);
            counter.Total = GetCounterFromList(156);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_157_total_B_BK_2);
            counter.Total = GetCounterFromList(157);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_158_total_B_mono_L);
            counter.Total = GetCounterFromList(158);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_159_total_B_mono_S);
            counter.Total = GetCounterFromList(159);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_160_total_B_Bk_L);
            counter.Total = GetCounterFromList(160);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_161_total_B_Bk_S);
            counter.Total = GetCounterFromList(161);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_162_total_B1_doublesided);
            counter.Total = GetCounterFromList(162);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_163_total_B2_doublesided);
            counter.Total = GetCounterFromList(163);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_164_L_B_doublesided);
            counter.Total = GetCounterFromList(164);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_165_S_B_doublesided);
            counter.Total = GetCounterFromList(165);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_166_total_B_mono_1);
            counter.Total = GetCounterFromList(166);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_167_total_B_mono_2);
            counter.Total = GetCounterFromList(167);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_168_total_B_4C_L);
            counter.Total = GetCounterFromList(168);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_169_total_B_4C_S);
            counter.Total = GetCounterFromList(169);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_170_total_B_4C_mono_L);
            counter.Total = GetCounterFromList(170);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_171_total_B_4C_mono_S);
            counter.Total = GetCounterFromList(171);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_172_total_B_4C_mono_2);
            counter.Total = GetCounterFromList(172);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_173_total_B_4C_mono_1);
            counter.Total = GetCounterFromList(173);
            Statistic.AddCounter(printerDevice, counter);


            // Toner counters 181 to 184 are read like the page counters: the stored text is
            // converted straight to int, with no scaling.
            counter = new Counter(CounterType.C_181_Black_Toner_Unknown);
            counter.Total = GetCounterFromList(181);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_182_Yellow_Toner_Unknown);
            counter.Total = GetCounterFromList(182);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_183_Magenta_Toner_Unknown);
            counter.Total = GetCounterFromList(183);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_184_Cyan_Toner_Unknown);
            counter.Total = GetCounterFromList(184);
            Statistic.AddCounter(printerDevice, counter);

            // The 2xx run starts here. Index 205 is not requested, so after 204 the next block
            // reads 206.
            counter = new Counter(CounterType.C_201_copy_total_1);
            counter.Total = GetCounterFromList(201);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_202_copy_total_2);
            counter.Total = GetCounterFromList(202);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_203_copy_L);
            counter.Total = GetCounterFromList(203);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_204_copy_S);
            counter.Total = GetCounterFromList(204);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_206_copy_A_total_2);
            counter.Total = GetCounterFromList(206);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_207_copy_A_L);
            counter.Total = GetCounterFromList(207);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_208_copy_A_S);
            counter.Total = GetCounterFromList(208);
            Statistic.AddCounter(printerDevice, counter);

            // Indices 209 through 212 follow directly. After 212 the list jumps to 217, so 213 to
            // 216 are not read in this section.
            counter = new Counter(CounterType.C_209_local_copy_total_1);
            counter.Total = GetCounterFromList(209);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_210_local_copy_total_2);
            counter.Total = GetCounterFromList(210);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_211_local_copy_L);
            counter.Total = GetCounterFromList(211);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_212_local_copy_S);
            counter.Total = GetCounterFromList(212);
            Statistic.AddCounter(printerDevice, counter);

            // Index 217 is followed by 219, so 218 is not requested.
            counter = new Counter(CounterType.C_217_copy_4C_1);
            counter.Total = GetCounterFromList(217);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_219_copy_mono_1);
            counter.Total = GetCounterFromList(219);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_220_copy_mono_2);
            counter.Total = GetCounterFromList(220);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_221_copy_Bk_1);
            counter.Total = GetCounterFromList(221);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_222_copy_Bk_2);
            counter.Total = GetCounterFromList(222);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_223_copy_4C_L);
            counter.Total = GetCounterFromList(223);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_224_copy_4C_S);
            counter.Total = GetCounterFromList(224);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_225_copy_mono_L);
            counter.Total = GetCounterFromList(225);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_226_copy_mono_S);
            counter.Total = GetCounterFromList(226);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_227_copy_Bk_L);
            counter.Total = GetCounterFromList(227);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_228_copy_Bk_S);
            counter.Total = GetCounterFromList(228);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_229_copy_4C_mono_L);
            counter.Total = GetCounterFromList(229);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_230_copy_4C_mono_S);
            counter.Total = GetCounterFromList(230);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_231_copy_4C_mono_2);
            counter.Total = GetCounterFromList(231);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_232_copy_4C_mono_1);
            counter.Total = GetCounterFromList(232);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_233_copy_4C_L_doublesided);
            counter.Total = GetCounterFromList(233);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_234_copy_4C_S_doublesided);
            counter.Total = GetCounterFromList(234);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_235_copy_mono_L_doublesided);
            counter.Total = GetCounterFromList(235);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_236_copy_mono_S_doublesided);
            counter.Total = GetCounterFromList(236);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_237_copy_Bk_L_doublesided);
            counter.Total = GetCounterFromList(237);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_238_copy_Bk_S_doublesided);
            counter.Total = GetCounterFromList(238);
            Statistic.AddCounter(printerDevice, counter);

            // After 238 the list resumes at 245, so 239 through 244 are not read here.
            counter = new Counter(CounterType.C_245_copy_A_4C_1);
            counter.Total = GetCounterFromList(245);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_246_copy_A_4C_2);
            counter.Total = GetCounterFromList(246);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_247_copy_A_mono_1);
            counter.Total = GetCounterFromList(247);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_248_copy_A_mono_2);
            counter.Total = GetCounterFromList(248);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_249_copy_A_Bk_1);
            counter.Total = GetCounterFromList(249);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_250_copy_A_Bk_2);
            counter.Total = GetCounterFromList(250);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_251_copy_A_4C_L);
            counter.Total = GetCounterFromList(251);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_252_copy_A_4C_S);
            counter.Total = GetCounterFromList(252);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_253_copy_A_mono_L);
            counter.Total = GetCounterFromList(253);
            Statistic.AddCounter(printerDevice, counter);

            // Index 254 is paired with the member C_254_copy_A_4C_S. Only the literal 254 decides
            // which table entry is read; the member name plays no part in the lookup.
            counter = new Counter(CounterType.C_254_copy_A_4C_S);
            counter.Total = GetCounterFromList(254);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_255_copy_A_Bk_L);
            counter.Total = GetCounterFromList(255);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_256_copy_A_Bk_S);
            counter.Total = GetCounterFromList(256);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_257_copy_A_4C_mono_L);
            counter.Total = GetCounterFromList(257);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_258_copy_A_4C_mono_S);
            counter.Total = GetCounterFromList(258);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_259_copy_A_4C_mono_2);
            counter.Total = GetCounterFromList(259);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_260_copy_A_4C_mono_1);
            counter.Total = GetCounterFromList(260);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_261_copy_A_4C_L_doublesided);
            counter.Total = GetCounterFromList(261);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_262_copy_A_4C_S_doublesided);
            counter.Total = GetCounterFromList(262);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_263_copy_A_mono_L_doublesided);
            counter.Total = GetCounterFromList(263);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_264_copy_A_mono_S_doublesided);
            counter.Total = GetCounterFromList(264);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_265_copy_A_Bk_L_doublesided);
            counter.Total = GetCounterFromList(265);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_266_copy_A_BK_S_doublesided);
            counter.Total = GetCounterFromList(266);
            Statistic.AddCounter(printerDevice, counter);

            // After 266 the list jumps to 273, so 267 to 272 are not read.
            counter = new Counter(CounterType.C_273_local_copy_4C_1);
            counter.Total = GetCounterFromList(273);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_274_local_copy_4C_2);
            counter.Total = GetCounterFromList(274);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_275_local_copy_mono_1);
            counter.Total = GetCounterFromList(275);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_276_local_copy_mono_2);
            counter.Total = GetCounterFromList(276);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_277_local_copy_Bk_1);
            counter.Total = GetCounterFromList(277);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_278_local_copy_Bk_2);
            counter.Total = GetCounterFromList(278);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_279_local_copy_4C_L);
            counter.Total = GetCounterFromList(279);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_280_local_copy_4C_S);
            counter.Total = GetCounterFromList(280);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_281_local_copy_mono_L);
            counter.Total = GetCounterFromList(281);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_282_local_copy_mono_S);
            counter.Total = GetCounterFromList(282);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_283_local_copy_Bk_L);
            counter.Total = GetCounterFromList(283);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_284_local_copy_Bk_S);
            counter.Total = GetCounterFromList(284);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_285_local_copy_4C_mono_L);
            counter.Total = GetCounterFromList(285);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_286_local_copy_4C_mono_S);
            counter.Total = GetCounterFromList(286);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_287_local_copy_4C_mono_2);
            counter.Total = GetCounterFromList(287);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_288_local_copy_4C_mono_1);
            counter.Total = GetCounterFromList(288);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_289_local_copy_4C_L_doublesided);
            counter.Total = GetCounterFromList(289);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_290_local_copy_4C_S_doublesided);
            counter.Total = GetCounterFromList(290);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_291_local_copy_mono_L_doublesided);
            counter.Total = GetCounterFromList(291);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_292_local_copy_mono_S_doublesided);
            counter.Total = GetCounterFromList(292);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_293_local_copy_Bk_L_doublesided);
            counter.Total = GetCounterFromList(293);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_294_local_copy_Bk_S_doublesided);
            counter.Total = GetCounterFromList(294);
            Statistic.AddCounter(printerDevice, counter);

            // The 3xx run begins at 301 and continues without gaps up to 346.
            counter = new Counter(CounterType.C_301_print_total_1);
            counter.Total = GetCounterFromList(301);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_302_print_total_2);
            counter.Total = GetCounterFromList(302);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_303_print_L);
            counter.Total = GetCounterFromList(303);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_304_print_S);
            counter.Total = GetCounterFromList(304);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_305_print_A_total_1);
            counter.Total = GetCounterFromList(305);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_306_print_A_total_2);
            counter.Total = GetCounterFromList(306);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_307_print_A_L);
            counter.Total = GetCounterFromList(307);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_308_print_A_S);
            counter.Total = GetCounterFromList(308);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_309_print_4C_1);
            counter.Total = GetCounterFromList(309);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_310_print_4C_2);
            counter.Total = GetCounterFromList(310);
            Statistic.AddCounter(printerDevice, counter);

            // Indices 311 and 312 map to members whose names both end in mono_2. Each block still
            // reads its own index, so the two counters hold different table entries.
            counter = new Counter(CounterType.C_311_print_mono_2);
            counter.Total = GetCounterFromList(311);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_312_print_mono_2);
            counter.Total = GetCounterFromList(312);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_313_print_Bk_1);
            counter.Total = GetCounterFromList(313);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_314_print_Bk_2);
            counter.Total = GetCounterFromList(314);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_315_print_4C_L);
            counter.Total = GetCounterFromList(315);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_316_print_4C_S);
            counter.Total = GetCounterFromList(316);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_317_print_mono_L);
            counter.Total = GetCounterFromList(317);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_318_print_mono_S);
            counter.Total = GetCounterFromList(318);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_319_print_Bk_L);
            counter.Total = GetCounterFromList(319);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_320_print_Bk_S);
            counter.Total = GetCounterFromList(320);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_321_print_4C_mono_L);
            counter.Total = GetCounterFromList(321);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_322_print_4C_mono_S);
            counter.Total = GetCounterFromList(322);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_323_print_4C_mono_2);
            counter.Total = GetCounterFromList(323);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_324_print_4C_mono_1);
            counter.Total = GetCounterFromList(324);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_325_print_4C_L_doublesided);
            counter.Total = GetCounterFromList(325);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_326_print_4C_S_doublesided);
            counter.Total = GetCounterFromList(326);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_327_print_mono_L_doublesided);
            counter.Total = GetCounterFromList(327);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_328_print_mono_S_doublesided);
            counter.Total = GetCounterFromList(328);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_329_print_Bk_L_doublesided);
            counter.Total = GetCounterFromList(329);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_330_print_Bk_S_doublesided);
            counter.Total = GetCounterFromList(330);
            Statistic.AddCounter(printerDevice, counter);

            // Indices 331 to 346 are read in order, each through the same primary-then-secondary
            // lookup.
            counter = new Counter(CounterType.C_331_PDL_print_total_1);
            counter.Total = GetCounterFromList(331);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_332_PDL_print_total_2);
            counter.Total = GetCounterFromList(332);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_333_PDL_print_L);
            counter.Total = GetCounterFromList(333);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_334_PDL_print_S);
            counter.Total = GetCounterFromList(334);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_335_PDL_print_4C_1);
            counter.Total = GetCounterFromList(335);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_336_PDL_print_4C_2);
            counter.Total = GetCounterFromList(336);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_337_PDL_print_mono_1);
            counter.Total = GetCounterFromList(337);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_338_PDL_print_mono_2);
            counter.Total = GetCounterFromList(338);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_339_PDL_print_Bk_1);
            counter.Total = GetCounterFromList(339);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_340_PDL_print_Bk_2);
            counter.Total = GetCounterFromList(340);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_341_PDL_print_4C_L);
            counter.Total = GetCounterFromList(341);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_342_PDL_print_4C_S);
            counter.Total = GetCounterFromList(342);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_343_PDL_print_mono_L);
            counter.Total = GetCounterFromList(343);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_344_PDL_print_mono_S);
            counter.Total = GetCounterFromList(344);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_345_PDL_print_Bk_L);
            counter.Total = GetCounterFromList(345);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_346_PDL_print_Bk_S);
            counter.Total = GetCounterFromList(346);
            Statistic.AddCounter(printerDevice, counter);

            // After 346 the list continues at 351, so 347 to 350 are not read.
            counter = new Counter(CounterType.C_351_PDL_print_4C_L_doublesided);
            counter.Total = GetCounterFromList(351);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_352_PDL_print_mono_L_doublesided);
            counter.Total = GetCounterFromList(352);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_353_PDL_print_mono_S_doublesided);
            counter.Total = GetCounterFromList(353);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_354_PDL_print_Bk_L_doublesided);
            counter.Total = GetCounterFromList(354);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_355_PDL_print_Bk_S_doublesided);
            counter.Total = GetCounterFromList(355);
            Statistic.AddCounter(printerDevice, counter);

            // The 4xx run covers 401 through 422 with no gaps.
            counter = new Counter(CounterType.C_401_copy_print_4C_L);
            counter.Total = GetCounterFromList(401);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_402_copy_print_4C_S);
            counter.Total = GetCounterFromList(402);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_403_copy_print_Bk_L);
            counter.Total = GetCounterFromList(403);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_404_copy_print_Bk_S);
            counter.Total = GetCounterFromList(404);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_405_copy_print_Bk_2);
            counter.Total = GetCounterFromList(405);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_406_copy_print_Bk_1);
            counter.Total = GetCounterFromList(406);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_407_copy_print_4C_mono_L);
            counter.Total = GetCounterFromList(407);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_408_copy_print_4C_mono_S);
            counter.Total = GetCounterFromList(408);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_409_copy_print_4C_mono_2);
            counter.Total = GetCounterFromList(409);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_410_copy_print_4C_mono1);
            counter.Total = GetCounterFromList(410);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_411_copy_print_L);
            counter.Total = GetCounterFromList(411);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_412_copy_print_S);
            counter.Total = GetCounterFromList(412);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_413_copy_print_2);
            counter.Total = GetCounterFromList(413);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_414_copy_print_1);
            counter.Total = GetCounterFromList(414);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_415_copy_print_mono_L);
            counter.Total = GetCounterFromList(415);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_416_copy_print_mono_S);
            counter.Total = GetCounterFromList(416);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_417_copy_print_4C_L_doublesided);
            counter.Total = GetCounterFromList(417);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_418_copy_print_4C_S_doublesided);
            counter.Total = GetCounterFromList(418);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_419_copy_print_mono_L_doublesided);
            counter.Total = GetCounterFromList(419);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_420_copy_print_mono_S_doublesided);
            counter.Total = GetCounterFromList(420);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_421_copy_print_Bk_L_doublesided);
            counter.Total = GetCounterFromList(421);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_422_copy_print_Bk_S_doublesided);
            counter.Total = GetCounterFromList(422);
            Statistic.AddCounter(printerDevice, counter);

            // Index 501 is read again after the Scan summary, so both counters hold the same
            // value. Indices 502 to 512 then follow in order.
            counter = new Counter(CounterType.C_501_scan_total_1_copy_scan_total_4);
            counter.Total = GetCounterFromList(501);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_502_scan_total_2);
            counter.Total = GetCounterFromList(502);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_503_scan_L_copy_scan_L_4);
            counter.Total = GetCounterFromList(503);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_504_scan_S_copy_scan_S_4);
            counter.Total = GetCounterFromList(504);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_505_Bk_scan_total_1_copy_scan_Bk);
            counter.Total = GetCounterFromList(505);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_506_Bk_scan_total_2_);
            counter.Total = GetCounterFromList(506);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_507_Bk_scan_L_copy_scan_Bk_L);
            counter.Total = GetCounterFromList(507);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_508_Bk_scan_S_copy_scan_Bk_S);
            counter.Total = GetCounterFromList(508);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_509_color_scan_total_1_copy_scan_4C_);
            counter.Total = GetCounterFromList(509);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_510_color_scan_total_2_);
            counter.Total = GetCounterFromList(510);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_511_copy_scan_L_copy_scan_4C_L);
            counter.Total = GetCounterFromList(511);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_512_color_scan_S_copy_scan_4C_S);
            counter.Total = GetCounterFromList(512);
            Statistic.AddCounter(printerDevice, counter);

            // Indices 601 to 626 are contiguous.
            counter = new Counter(CounterType.C_601_box_print_total_1);
            counter.Total = GetCounterFromList(601);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_602_box_print_total_2);
            counter.Total = GetCounterFromList(602);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_603_box_print_L);
            counter.Total = GetCounterFromList(603);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_604_box_print_S);
            counter.Total = GetCounterFromList(604);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_605_box_print_4C_1);
            counter.Total = GetCounterFromList(605);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_606_box_print_4C_2);
            counter.Total = GetCounterFromList(606);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_607_box_print_mono_1);
            counter.Total = GetCounterFromList(607);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_608_box_print_mono_2);
            counter.Total = GetCounterFromList(608);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_609_box_print_Bk_1);
            counter.Total = GetCounterFromList(609);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_610_box_print_Bk_2);
            counter.Total = GetCounterFromList(610);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_611_box_print_4C_L);
            counter.Total = GetCounterFromList(611);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_612_box_print_4C_S);
            counter.Total = GetCounterFromList(612);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_613_box_print_mono_L);
            counter.Total = GetCounterFromList(613);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_614_box_print_mono_S);
            counter.Total = GetCounterFromList(614);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_615_box_print_Bk_L);
            counter.Total = GetCounterFromList(615);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_616_box_print_Bk_S);
            counter.Total = GetCounterFromList(616);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_617_box_print_4C_mono_L);
            counter.Total = GetCounterFromList(617);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_618_box_print_4C_mono_S);
            counter.Total = GetCounterFromList(618);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_619_box_print_4C_mono_2);
            counter.Total = GetCounterFromList(619);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_620_box_print_4C_mono_1);
            counter.Total = GetCounterFromList(620);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_621_box_print_4C_L_doublesided);
            counter.Total = GetCounterFromList(621);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_622_box_print_4C_S_doublesided);
            counter.Total = GetCounterFromList(622);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_623_box_print_mono_L_doublesided);
            counter.Total = GetCounterFromList(623);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_624_box_print_mono_S_doublesided);
            counter.Total = GetCounterFromList(624);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_625_box_print_Bk_L_doublesided);
            counter.Total = GetCounterFromList(625);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_626_box_print_Bk_S_doublesided);
            counter.Total = GetCounterFromList(626);
            Statistic.AddCounter(printerDevice, counter);

            // From 631 on, the 6xx indices have gaps: 637 and 638, 643 and 644, 647 to 650, and
            // 653 and 654 are not requested.
            counter = new Counter(CounterType.C_631_memory_media_printingtotal_1);
            counter.Total = GetCounterFromList(631);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_632_memory_media_printingtotal_2);
            counter.Total = GetCounterFromList(632);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_633_memory_media_printing_L);
            counter.Total = GetCounterFromList(633);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_634_memory_media_printing_S);
            counter.Total = GetCounterFromList(634);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_635_memory_media_printing_4C_1);
            counter.Total = GetCounterFromList(635);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_636_memory_media_printing_4C_2);
            counter.Total = GetCounterFromList(636);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_639_memory_media_printing_Bk_1);
            counter.Total = GetCounterFromList(639);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_640_memory_media_printing_Bk_2);
            counter.Total = GetCounterFromList(640);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_641_memory_media_printing_4C_L);
            counter.Total = GetCounterFromList(641);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_642_memory_media_printing_4C_S);
            counter.Total = GetCounterFromList(642);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_645_memory_media_printing_mono_L);
            counter.Total = GetCounterFromList(645);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_646_memory_media_printing_mono_S);
            counter.Total = GetCounterFromList(646);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_651_memory_media_printing_4C_L_doublesided);
            counter.Total = GetCounterFromList(651);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_652_memory_media_printing_4C_S_doublesided);
            counter.Total = GetCounterFromList(652);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_655_memory_media_printing_Bk_L_doublesided);
            counter.Total = GetCounterFromList(655);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_656_memory_media_printing_Bk_S_doublesided);
            counter.Total = GetCounterFromList(656);
            Statistic.AddCounter(printerDevice, counter);

            // The 7xx run skips 707 and 708, 713 and 714, 717 to 720, and 723 and 724, then jumps
            // from 726 to 743.
            counter = new Counter(CounterType.C_701_received_file_printtotal_1);
            counter.Total = GetCounterFromList(701);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_702_received_file_printtotal_2);
            counter.Total = GetCounterFromList(702);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_703_received_file_print_L);
            counter.Total = GetCounterFromList(703);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_704_received_file_print_S);
            counter.Total = GetCounterFromList(704);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_705_received_file_print_4C_1);
            counter.Total = GetCounterFromList(705);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_706_received_file_print_4C_2);
            counter.Total = GetCounterFromList(706);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_709_received_file_print_Bk_1);
            counter.Total = GetCounterFromList(709);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_710_received_file_print_Bk_2);
            counter.Total = GetCounterFromList(710);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_711_received_file_print4C_L);
            counter.Total = GetCounterFromList(711);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_712_received_file_print_4C_S);
            counter.Total = GetCounterFromList(712);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_715_received_file_print_mono_L);
            counter.Total = GetCounterFromList(715);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_716_received_file_print_mono_S);
            counter.Total = GetCounterFromList(716);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_721_received_file_print_4C_L_doublesided);
            counter.Total = GetCounterFromList(721);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_722_received_file_print_4C_S_doublesided);
            counter.Total = GetCounterFromList(722);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_725_received_file_print_Bk_L_doublesided);
            counter.Total = GetCounterFromList(725);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_726_received_file_print_Bk_S_doublesided);
            counter.Total = GetCounterFromList(726);
            Statistic.AddCounter(printerDevice, counter);

            // Indices 743 to 758 are contiguous.
            counter = new Counter(CounterType.C_743_network_printing_total_1);
            counter.Total = GetCounterFromList(743);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_744_network_printing_total_2);
            counter.Total = GetCounterFromList(744);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_745_network_printing_L);
            counter.Total = GetCounterFromList(745);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_746_network_printing_S);
            counter.Total = GetCounterFromList(746);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_747_network_printing_4C_1);
            counter.Total = GetCounterFromList(747);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_748_network_printing_4C_2);
            counter.Total = GetCounterFromList(748);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_749_network_printing_Bk_1);
            counter.Total = GetCounterFromList(749);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_750_network_printing_Bk_2);
            counter.Total = GetCounterFromList(750);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_751_network_printing_4C_L);
            counter.Total = GetCounterFromList(751);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_752_network_printing_4C_S);
            counter.Total = GetCounterFromList(752);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_753_network_printing_mono_L);
            counter.Total = GetCounterFromList(753);
            Statistic.AddCounter(printerDevice, counter);

            // Index 754 is paired with a member ending in Bk_S. As everywhere else, only the
            // literal decides which entry is read.
            counter = new Counter(CounterType.C_754_network_printing_Bk_S);
            counter.Total = GetCounterFromList(754);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_755_network_printing_4C_L_doublesided);
            counter.Total = GetCounterFromList(755);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_756_network_printing_4C_S_doublesided);
            counter.Total = GetCounterFromList(756);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_757_network_printing_Bk_L_doublesided);
            counter.Total = GetCounterFromList(757);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_758_network_printing_Bk_S_doublesided);
            counter.Total = GetCounterFromList(758);
            Statistic.AddCounter(printerDevice, counter);

            // The run from 759 to 774 is contiguous.
            counter = new Counter(CounterType.C_759_mobile_printing_total_1);
            counter.Total = GetCounterFromList(759);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_760_mobile_printing_total_2);
            counter.Total = GetCounterFromList(760);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_761_mobile_printing_L);
            counter.Total = GetCounterFromList(761);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_762_mobile_printing_S);
            counter.Total = GetCounterFromList(762);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_763_mobile_printing_4C_1);
            counter.Total = GetCounterFromList(763);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_764_mobile_printing_4C_2);
            counter.Total = GetCounterFromList(764);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_765_mobile_printing_Bk_1);
            counter.Total = GetCounterFromList(765);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_766_mobile_printing_Bk_2);
            counter.Total = GetCounterFromList(766);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_767_mobile_printing_4C_L);
            counter.Total = GetCounterFromList(767);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_768_mobile_printing_4C_S);
            counter.Total = GetCounterFromList(768);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_769_mobile_printing_Bk_L);
            counter.Total = GetCounterFromList(769);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_770_mobile_printing_Bk_S);
            counter.Total = GetCounterFromList(770);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_771_mobile_printing_4C_L_doublesided);
            counter.Total = GetCounterFromList(771);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_772_mobile_printing_4C_S_doublesided);
            counter.Total = GetCounterFromList(772);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_773_mobile_printing_Bk_L_doublesided);
            counter.Total = GetCounterFromList(773);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_774_mobile_printing_Bk_S_doublesided);
            counter.Total = GetCounterFromList(774);
            Statistic.AddCounter(printerDevice, counter);

            // Index 801 is read again after the Report summary. The 8xx run then skips 807 and
            // 808, 813 and 814, 817 to 820, and 823 and 824.
            counter = new Counter(CounterType.C_801_report_print_total_1);
            counter.Total = GetCounterFromList(801);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_802_report_print_total_2);
            counter.Total = GetCounterFromList(802);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_803_report_print_L);
            counter.Total = GetCounterFromList(803);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_804_report_print_S);
            counter.Total = GetCounterFromList(804);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_805_report_print_4C_1);
            counter.Total = GetCounterFromList(805);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_806_report_print_4C_2);
            counter.Total = GetCounterFromList(806);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_809_report_print_Bk_1);
            counter.Total = GetCounterFromList(809);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_810_report_print_Bk_2);
            counter.Total = GetCounterFromList(810);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_811_report_print_4C_L);
            counter.Total = GetCounterFromList(811);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_812_report_print_4C_S);
            counter.Total = GetCounterFromList(812);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_815_report_print_Bk_L);
            counter.Total = GetCounterFromList(815);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_816_report_print_Bk_S);
            counter.Total = GetCounterFromList(816);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_821_report_print_4C_L_doublesided);
            counter.Total = GetCounterFromList(821);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_822_report_print_4C_S_doublesided);
            counter.Total = GetCounterFromList(822);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_825_report_print_Bk_L_doublesided);
            counter.Total = GetCounterFromList(825);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_826_report_print_Bk_S_doublesided);
            counter.Total = GetCounterFromList(826);
            Statistic.AddCounter(printerDevice, counter);

            // The 9xx counters are sparse: 915 to 918, 921, 922, 929 and 930 are read here.
            counter = new Counter(CounterType.C_915_total_transmission_holdings_2_color);
            counter.Total = GetCounterFromList(915);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_916_total_transmission_holdings_2_Bk);
            counter.Total = GetCounterFromList(916);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_917_total_transmission_holdings_3_color);
            counter.Total = GetCounterFromList(917);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_918_total_transmission_holdings_3_Bk);
            counter.Total = GetCounterFromList(918);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_921_total_transmission_holdings_5_color);
            counter.Total = GetCounterFromList(921);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_922_total_transmission_holdings_5_Bk);
            counter.Total = GetCounterFromList(922);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_929_total_transmission_holdings_6_color);
            counter.Total = GetCounterFromList(929);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_930_total_transmission_holdings_6_Bk);
            counter.Total = GetCounterFromList(930);
            Statistic.AddCounter(printerDevice, counter);

            // Indices 937 to 940 are consecutive, then the list jumps to 945 and 946, which are
            // the last hand-written blocks before the enum loop.
            counter = new Counter(CounterType.C_937_box_explorations_color);
            counter.Total = GetCounterFromList(937);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_938_box_explorations_Bk);
            counter.Total = GetCounterFromList(938);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_939_remote_explorations_color);
            counter.Total = GetCounterFromList(939);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_940_remote_explorations_Bk);
            counter.Total = GetCounterFromList(940);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_945_explorations_of_transmission_color);
            counter.Total = GetCounterFromList(945);
            Statistic.AddCounter(printerDevice, counter);

            counter = new Counter(CounterType.C_946_explorations_of_transmission_Bk);
            counter.Total = GetCounterFromList(946);
            Statistic.AddCounter(printerDevice, counter);

            // Adds one counter for every member of CanonDeaultEngineExtraCounters, in the order
            // Enum.GetValues returns them, which is by underlying value. Unlike the blocks above,
            // the index is derived from the member name. Adding a member named C_ followed by
            // digits is enough to register a new counter, as long as CounterType has a member with
            // the same name.
            foreach (var item in Enum.GetValues(typeof(CanonDeaultEngineExtraCounters)))
            {
                // The CounterType member is found by the extra enum member's name, ignoring case.
                // If CounterType has no such name, Enum.Parse throws ArgumentException, and that
                // counter and every later extra counter are not added.
                counter = new Counter((CounterType)Enum.Parse(typeof(CounterType), item.ToString(), true));
                // Example: a member named C_175 would become "c_175", then "175", then 175.
                // Replace removes every occurrence of "c_", not only a leading one, and what
                // remains must be plain digits. A name such as C_175_x would leave "175_x", and
                // Convert.ToInt32 would throw FormatException.
                int index = Convert.ToInt32(item.ToString().ToLower().Replace("c_", ""));
                // The derived index goes through the same primary-then-secondary lookup as every
                // hand-written block, so a missing entry yields 0.
                counter.Total = GetCounterFromList(index);
                // Extra counters are registered after all hand-written ones, in enum order, and
                // each receives a fresh Counter instance.
                Statistic.AddCounter(printerDevice, counter);
            }
        }

        /// <summary>
        /// Returns the value stored under index v, preferring the primary table. The secondary
        /// table is used when the primary value is missing or exactly "0". If both tables are
        /// empty, the result is 0.
        /// </summary>
        private int GetCounterFromList(int v)
        {
            // This is the default when both tables are empty. In every other path,
            // TryGetValue overwrites it, with null on a miss.
            string value = "0";

            // Only when both tables are empty is the whole lookup skipped.
            if (_primaryCounterList.Count > 0 || _secundaryCounterList.Count > 0)
            {
                // Tries the key without a leading dot first, built by appending a dot and v; for v
                // = 114 that gives 1.3.6.1.4.1.1602.1.11.1.4.1.4.114. The walk stores whatever
                // form the helper returned, so the other spelling is the second attempt.
                if (_primaryCounterList.ContainsKey("1.3.6.1.4.1.1602.1.11.1.4.1.4." + v))
                {
                    // ContainsKey has just confirmed the key, so this TryGetValue finds it and
                    // value receives the stored text.
                    _primaryCounterList.TryGetValue("1.3.6.1.4.1.1602.1.11.1.4.1.4." + v, out value);
                }
                else
                {
                    // On a miss here, TryGetValue sets value to null, replacing the "0" default,
                    // and that null sends control into the secondary lookup below. Example: for v
                    // = 301 with neither spelling present, value becomes null.
                    _primaryCounterList.TryGetValue(".1.3.6.1.4.1.1602.1.11.1.4.1.4." + v, out value);
                }

                // The primary value is kept unless it is null or exactly the text "0". Example:
                // primary "12" returns 12 without touching the secondary table, while primary "0"
                // with secondary "37" returns 37. Text such as "00" does not match this test, so
                // it converts to 0 without the secondary table being tried.
                if (value == null || value == "0")
                {
                    // Uses the same undotted-then-dotted handling as the primary table. When the
                    // primary table is empty but the secondary is not, every lookup lands here,
                    // because the primary TryGetValue leaves value null.
                    if (_secundaryCounterList.ContainsKey("1.3.6.1.4.1.1602.1.11.1.3.1.4." + v))
                    {
                        _secundaryCounterList.TryGetValue("1.3.6.1.4.1.1602.1.11.1.3.1.4." + v, out value);
                    }
                    else
                    {
                        // A miss here leaves value null even if the primary table held "0". Both
                        // outcomes convert to 0 below, so the result is the same.
                        _secundaryCounterList.TryGetValue(".1.3.6.1.4.1.1602.1.11.1.3.1.4." + v, out value);
                    }
                }
            }

            // Convert.ToInt32 returns 0 for a null string, so an index missing from both tables
            // reads as 0. Text that is not an integer throws FormatException, and text outside the
            // Int32 range, such as "3000000000", throws OverflowException. Either exception passes
            // out through LoadCountersList.
            return Convert.ToInt32(value);
        }
    }
}
