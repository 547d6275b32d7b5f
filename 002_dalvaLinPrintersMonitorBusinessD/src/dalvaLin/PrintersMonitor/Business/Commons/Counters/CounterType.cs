/*
 * Gives each kind of counter a named int code, set explicitly on each member, so no value depends
 * on where its member is declared. Declaration order is not numeric order. The nine members
 * declared first take 1000–1008, and the next ones fill 1–999. Then come 2001–2155 without 2020,
 * 2101 and 2120, then 2156–2452, and eISOandJISA4W alone at 2453. Each value belongs to one
 * member, none is 0, and 1009–2000 are unused. With no [Flags] attribute and running-sequence
 * numbers, a member names one counter, and OR-ing two members yields another member's number, not
 * a set.
 */
namespace dalvaLin.PrintersMonitor.Business.Commons.Counters;

/// <summary>
/// Contador total
/// </summary>
public enum CounterType
{
    /// <summary>
    /// Total is declared first, but its 1000 is larger than every value from Print (1) to C_832
    /// (999). Enum.GetValues and Enum.GetNames order members by value, so they list it after C_832
    /// and just before Total_A4_Units (1001), not at the top. Sorting a list of CounterType values
    /// likewise compares these numbers, not declaration positions.
    /// </summary>
    Total = 1000,

    /// <summary>
    /// Total de unidades de papel comun.
    /// </summary>
    Total_A4_Units = 1001,

    /// <summary>
    /// Total de documentos que son impresos por ambos lados.
    /// </summary>
    Duplex_A3 = 1002,

    /// <summary>
    /// Unidades de copia de tamalo A3.
    /// </summary>
    Copy_A3_Units = 1003,

    /// <summary>
    /// Unidades de copia de tamanio A4.
    /// </summary>
    Copy_A4_Units = 1004,

    /// <summary>
    /// Unidades de impresión de tamanio A3.
    /// </summary>
    Print_A3_Units = 1005,

    /// <summary>
    /// Unidades de impresión de tamanio A4.
    /// </summary>
    Print_A4_Units = 1006,

    /// <summary>
    /// Unidades de Recibo de Fax de tamanio A3.
    /// </summary>
    FaxReceived_A3_Units = 1007,

    /// <summary>
    /// Unidades de Recibo de Fax de tamanio A4.
    /// </summary>
    FaxReceived_A4_Units = 1008,

    /// <summary>
    /// Total de impresiones realizadas en el dispositivo.
    /// </summary>
    Print = 1,

    /// <summary>
    /// Total de copias realizadas en el dispositivo.
    /// </summary>
    Copy = 2,

    /// <summary>
    /// Total de fax recibidos en el dispositivo.
    /// </summary>
    FaxReceived = 3,

    /// <summary>
    /// Total de imágenes digitalizadas realizadas en el dispositivo
    /// </summary>
    Scan = 4,

    /// <summary>
    /// Total de impresiones en papel A3 realizadas en el dispositivo
    /// </summary>
    A3 = 5,

    /// <summary>
    /// Total de impresiones en papel A4 realizadas en el dispositivo
    /// </summary>
    A4 = 6,

    /// <summary>
    /// Total de impresiones en papel A5 realizadas en el dispositivo
    /// </summary>
    A5 = 7,

    /// <summary>
    /// Total de impresiones en papel tamaño oficio realizadas en el dispositivo.
    /// </summary>
    Legal = 8,

    /// <summary>
    /// Total de impresiones en papel tamaño ejecutivo realizadas en el dispositivo.
    /// </summary>
    Executive = 9,

    /// <summary>
    /// Total de impresiones en papel “A3” y tamaños superiores (ISO A2, A1, A0, de impresoras en Europa) realizadas en el dispositivo.
    /// </summary>
    A3AndBiggerSizes = 10,

    /// <summary>
    /// Hojas impresas de tamaño carta.
    /// </summary>
    Letter = 11,

    /// <summary>
    /// Hojas dúplex impresas(2 impresiones en una sola hoja).
    /// </summary>
    Duplex = 12,

    /// <summary>
    /// Hojas de fax enviadas.
    /// </summary>
    FaxSent = 13,

    /// <summary>
    /// Hojas impresas A3.
    /// </summary>
    A3Print = 14,

    /// <summary>
    /// Hojas de copia A3.
    /// </summary>
    A3Copy = 15,

    /// <summary>
    /// Hojas impresas A4.
    /// </summary>
    A4Print = 16,

    /// <summary>
    /// Hojas de copia A4.
    /// </summary>
    A4Copy = 17,

    /// <summary>
    /// Hojas de fax A4 recibidas.
    /// </summary>
    A4FaxReceived = 18,

    /// <summary>
    /// Hojas de fax A3 recibidas.
    /// </summary>
    A3FaxReceived = 19,

    /// <summary>
    /// Contador General
    /// </summary>
    General = 20,

    /// <summary>
    /// Every member carries its own number, so moving a line does not renumber anything. A member
    /// added without "= n" would take the previous member's value plus one. PlotterGeneralm2 is 21,
    /// right after General (20), so an unnumbered line inserted after it would get 22, which
    /// PlotterGeneralMl already holds.
    /// </summary>
    PlotterGeneralm2 = 21,

    PlotterGeneralMl = 22,

    /// <summary>
    /// The _01 to _03 suffix is part of the name, not the value: ColorLevel_01 to ColorLevel_03 are
    /// 23–25. The same suffixes recur in CopyColorLevel_ (84–86), PrintColorLevel_ (87–89),
    /// A3ColorLevel_ (142–144) and A4ColorLevel_ (145–147). Within one group the levels are
    /// consecutive, so A3ColorLevel_01 (142) + 2 is 144, A3ColorLevel_03. Across groups the bases
    /// differ.
    /// </summary>
    ColorLevel_01 = 23,

    ColorLevel_02 = 24,

    ColorLevel_03 = 25,

    /// <summary>
    /// UnknownPaper is 26, not 0. No member has the value 0, yet default(CounterType) and any field
    /// of this type that was never set hold 0. Enum.IsDefined reports false for 0 and ToString
    /// returns "0", so an unset value does not read as UnknownPaper or as any other member.
    /// </summary>
    UnknownPaper = 26,

    B5 = 27,

    Folio = 28,

    Statement = 29,

    B4 = 30,

    Ledger = 31,

    A6 = 32,

    /// <summary>
    /// Entradas escaneadas para copiado
    /// </summary>

    ScanToCopy = 33,

    /// <summary>
    /// Entradas escaneadas para fax
    /// </summary>
    ScanToFax = 34,

    /// <summary>
    /// Entradas escaneadas para almacenamiento
    /// </summary>
    ScanToStorage = 35,

    /// <summary>
    /// Names joined by _plus_ hold single values, 36 and 37, not combinations of other members.
    /// Because the numbers are a running sequence, OR-ing members gives an unrelated member. Print
    /// (1) | Copy (2) is 3, which is FaxReceived, and BillMono_plus_ColorLevel_01 (36) |
    /// ColorLevel_01 (23) is 55, which is B3.
    /// </summary>
    BillMono_plus_ColorLevel_01 = 36,

    BillColor_plus_ColorLevel_02 = 37,

    /// <summary>
    /// Enum.Parse and Enum.TryParse match the whole name and, unless ignoreCase is passed, its
    /// exact case. So "A4_Letter" yields 38, "A4" yields 6 and "a4_letter" fails. A numeric string
    /// is accepted as well: "38" also yields A4_Letter.
    /// </summary>
    A4_Letter = 38,

    Large = 39,

    Small = 40,

    BusinessCard = 41,

    IdCard = 42,

    Card3x5 = 43,

    Card4x6 = 44,

    BookOriginal = 45,

    Hagaki = 46,

    Universal = 47,

    Custom = 48,

    Tabloid = 49,

    /// <summary>
    /// A2, A1 and A0 (50–52) are distinct from eISOandJISA2, eISOandJISA1 and eISOandJISA0
    /// (2200–2202). A3 (5) and A4 (6) are likewise distinct from eISOandJISA3 (2199) and
    /// eISOandJISA4 (2198). A value held under one of these names never compares equal to its
    /// look-alike, so code that handles both must name both.
    /// </summary>
    A2 = 50,

    A1 = 51,

    A0 = 52,

    B1 = 53,

    B2 = 54,

    B3 = 55,

    B6 = 56,

    B0 = 57,

    C0 = 58,

    C1 = 59,

    C2 = 60,

    C3 = 61,

    C4 = 62,

    C5 = 63,

    C6 = 64,

    /// <summary>
    /// CopyLarge (65) and CopySmall (66) are adjacent, as are PrintLarge (72) and PrintSmall (73),
    /// but other Large/Small pairs are not. ScanToCopyLarge is 105 while ScanToCopySmall is 151,
    /// and ListLarge is 82 while ListSmall is 153. So a Small member cannot be reached by adding
    /// one to its Large partner.
    /// </summary>
    CopyLarge = 65,

    CopySmall = 66,

    /// <summary>
    /// PrintFullColor (67) and Print2Color (68) sit between the Copy members at 65–66 and 69–71, so
    /// print and copy members interleave here. A range test from 69 to 71 catches CopyFullColor,
    /// Copy2Color and CopySingleColor but none of the Print ones.
    /// </summary>
    PrintFullColor = 67,

    Print2Color = 68,

    CopyFullColor = 69,

    Copy2Color = 70,

    CopySingleColor = 71,

    PrintLarge = 72,

    PrintSmall = 73,

    ScanToOther = 74,

    Other = 75,

    Fax = 76,
    List = 77,

    FaxSmall = 78,

    FaxLarge = 79,

    DuplexLarge = 80,

    ScanLarge = 81,

    ListLarge = 82,

    Person = 83,

    CopyColorLevel_01 = 84,

    CopyColorLevel_02 = 85,
    CopyColorLevel_03 = 86,
    PrintColorLevel_01 = 87,
    PrintColorLevel_02 = 88,
    PrintColorLevel_03 = 89,

    /// <summary>
    /// Digits in a Size name are part of the name only: Size85x13 is 90 and Size8x13 is 91. Later,
    /// Size8_5x14 (2417) and Size8x14 (139) are separate members. Parsing "Size85x13" succeeds,
    /// while "Size8_5x13" fails because no member has that name.
    /// </summary>
    Size85x13 = 90,

    Size8x13 = 91,
    Size11x17 = 92,
    Roc16k = 93,
    Size16k195x27 = 94,
    Size4x6 = 95,
    Size5x8 = 96,
    Size3x5 = 97,
    Com10 = 98,
    Size16k184x260mm = 99,

    Size10x15cm = 100,

    Size5x7 = 101,

    /// <summary>
    /// PostCardD (102), PostCard (2318), PostCardJIS_100x148 (2438) and PostCardDoble_148x200
    /// (2439) are four separate values. A comparison against one of them matches none of the
    /// others.
    /// </summary>
    PostCardD = 102,
    Monarch = 103,
    DL = 104,

    ScanToCopyLarge = 105,

    FaxDuplex = 106,

    /// <summary>
    /// A3Duplex (107) and Duplex_A3 (1002) differ only in word order, yet they are different
    /// values. A4Duplex is 126, DuplexLarge 80 and Duplex 12. Name-based matching therefore depends
    /// on the exact spelling.
    /// </summary>
    A3Duplex = 107,

    ScanToStorageLarge = 108,

    ScanSend = 109,

    SendTx = 110,

    /// <summary>
    /// Tray members are not consecutive: Tray_1 is 111, MPTray 112, Tray_2 124, and Tray_3 to
    /// Tray_5 are 2411–2413. C# allows CounterType + int, so Tray_1 + 1 compiles and yields 112,
    /// MPTray, not Tray_2.
    /// </summary>
    Tray_1 = 111,

    MPTray = 112,

    Large_Black = 113,

    Small_Black = 114,

    Large_FullColor = 115,

    Small_FullColor = 116,

    Document_Feeder = 117,

    /// <summary>
    /// FaxReceived_A3 (118), A3FaxReceived (19) and FaxReceived_A3_Units (1007) are three values.
    /// The A4 forms at 121, 18 and 1008 are three more. Copy_A3 (119) likewise differs from A3Copy
    /// (15) and Copy_A3_Units (1003).
    /// </summary>
    FaxReceived_A3 = 118,

    Copy_A3 = 119,

    Print_A3 = 120,

    FaxReceived_A4 = 121,

    Copy_A4 = 122,

    Print_A4 = 123,

    Tray_2 = 124,

    Report = 125,

    A4Duplex = 126,

    A4_Rotated = 127,

    /// <summary>
    /// Engine_Cycles (128) and Engine (2450) are separate values, so a switch or comparison on one
    /// does not catch the other.
    /// </summary>
    Engine_Cycles = 128,

    Envelope = 129,

    Legal_A4Long_Folio = 130,

    ScanToSMB = 131,

    ScanToUSB = 132,

    ScanToPC = 133,

    ScanToMail = 134,

    ScanToFTP = 135,

    ScanToFaxLarge = 136,

    ReportLarge = 137,

    Fax_A4_Units = 138,

    Size8x14 = 139,

    Size8x11 = 140,
    Banner = 141,

    A3ColorLevel_01 = 142,

    A3ColorLevel_02 = 143,

    A3ColorLevel_03 = 144,

    A4ColorLevel_01 = 145,

    A4ColorLevel_02 = 146,

    A4ColorLevel_03 = 147,

    /// <summary>
    /// SpotColor1 (148) and SpotColor2 (149) have their A3 and A4 forms far away, at 2159–2162.
    /// Their _A4_Units forms are at 2163–2164. None of these can be derived from the base member by
    /// arithmetic.
    /// </summary>
    SpotColor1 = 148,
    SpotColor2 = 149,

    ScanToStorageSmall = 150,

    ScanToCopySmall = 151,

    ScanToFaxSmall = 152,

    ListSmall = 153,

    /// <summary>
    /// The number after C_ in these names is not the value: C_71_black_toner_bottle is 154. The
    /// plain C_ members later in the enum skip name numbers taken here. There is no plain C_71 to
    /// C_74, and C_70 (588) is followed directly by C_75 (589).
    /// </summary>
    C_71_black_toner_bottle = 154,

    C_72_yellow_toner_bottle = 155,

    C_73_magenta_toner_bottle = 156,

    C_74_cyan_toner_bottle = 157,

    C_91_black_toner_bottle_1_10 = 158,

    C_92_yellow_toner_bottle_1_10 = 159,

    C_93_magenta_toner_bottle_1_10 = 160,

    C_94_cyan_toner_bottle_1_10 = 161,

    /// <summary>
    /// The descriptive C_ names rise by one value per line even where their name numbers jump.
    /// C_101_total_I, at 162, comes right after C_94_cyan_toner_bottle_1_10 at 161.
    /// </summary>
    C_101_total_I = 162,

    C_102_total_2 = 163,

    C_103_total_L = 164,

    C_104_total_S = 165,

    C_105_total_4C_1 = 166,

    C_106_total_4C_2 = 167,

    C_108_total_Bk_1 = 168,

    C_109_total_Bk_2 = 169,

    C_110_total_mono_L = 170,

    C_111_total_mono_S = 171,

    C_112_total_Bk_L = 172,

    C_113_total_Bk_S = 173,

    C_114_total_4C_mono_Bkdoublesided_total_1_doublesided = 174,

    C_115_total_2_doublesided = 175,

    C_116_L_doublesided = 176,

    C_117_S_doublesided = 177,

    C_118_total_mono_1 = 178,

    C_119_total_mono2 = 179,

    C_120_total_4C_L = 180,

    C_121_total_4C_S = 181,

    C_122_total_4C_mono_L = 182,

    C_123_total_4C_mono_S = 183,

    C_124_total_4C_mono_2 = 184,

    C_125_total_4C_mono_1 = 185,

    C_126_total_A1 = 186,

    C_127_total_A2 = 187,

    C_128_total_A_L = 188,

    C_129_total_A_S = 189,

    C_130_total_A_4C_1 = 190,

    C_131_total_A_4C_2 = 191,

    C_132_total_A_Bk_1 = 192,

    /// <summary>
    /// The descriptive run goes from C_132_total_A_Bk_1 (192) straight to C_134_total_A_mono_L
    /// (193). C_133 has no descriptive form. It is declared on its own at 518, at the head of the
    /// plain C_ block.
    /// </summary>
    C_134_total_A_mono_L = 193,

    C_135_total_A_mono_S = 194,

    C_136_total_A_Bk_L = 195,

    C_137_total_A_BK_S = 196,

    C_138_total_A1_doublesided = 197,

    C_139_total_A2_doublesided = 198,

    C_140_L_A_doublesided = 199,

    C_141_S_A_doublesided = 200,

    C_142_total_A_mono_1 = 201,

    C_143_total_A_mono_2 = 202,

    C_144_total_A_4C_L = 203,

    C_145_total_A_4C_S = 204,

    C_146_total_A_4C_mono_L = 205,

    C_147_total_A_4C_mono_S = 206,

    C_148_total_A_4C_mono_2 = 207,

    C_149_total_A_4C_mono_1 = 208,

    C_150_total_B1 = 209,

    C_151_total_B2 = 210,

    C_152_total_B_L = 211,

    C_153_total_B_S = 212,

    C_154_total_B_4C_1 = 213,

    C_155_total_B_4C_2 = 214,

    C_156_total_B_Bk_1 = 215,

    C_157_total_B_BK_2 = 216,

    C_158_total_B_mono_L = 217,

    C_159_total_B_mono_S = 218,

    C_160_total_B_Bk_L = 219,

    C_161_total_B_Bk_S = 220,

    C_162_total_B1_doublesided = 221,

    C_163_total_B2_doublesided = 222,

    C_164_L_B_doublesided = 223,

    C_165_S_B_doublesided = 224,

    C_166_total_B_mono_1 = 225,

    C_167_total_B_mono_2 = 226,

    C_168_total_B_4C_L = 227,

    C_169_total_B_4C_S = 228,

    C_170_total_B_4C_mono_L = 229,

    C_171_total_B_4C_mono_S = 230,

    C_172_total_B_4C_mono_2 = 231,

    C_173_total_B_4C_mono_1 = 232,

    /// <summary>
    /// The four toner members here take 233–236, right after C_173_total_B_4C_mono_1 at 232. C_174
    /// to C_180 appear only as plain members at 612–618, and C_185 onward from 619.
    /// </summary>
    C_181_Black_Toner_Unknown = 233,

    C_182_Yellow_Toner_Unknown = 234,

    C_183_Magenta_Toner_Unknown = 235,

    C_184_Cyan_Toner_Unknown = 236,

    C_201_copy_total_1 = 237,

    C_202_copy_total_2 = 238,

    C_203_copy_L = 239,

    C_204_copy_S = 240,

    C_206_copy_A_total_2 = 241,

    C_207_copy_A_L = 242,

    C_208_copy_A_S = 243,

    C_209_local_copy_total_1 = 244,

    C_210_local_copy_total_2 = 245,

    C_211_local_copy_L = 246,

    C_212_local_copy_S = 247,

    C_217_copy_4C_1 = 248,

    C_219_copy_mono_1 = 249,

    C_220_copy_mono_2 = 250,

    C_221_copy_Bk_1 = 251,

    C_222_copy_Bk_2 = 252,

    C_223_copy_4C_L = 253,

    C_224_copy_4C_S = 254,

    C_225_copy_mono_L = 255,

    C_226_copy_mono_S = 256,

    C_227_copy_Bk_L = 257,

    C_228_copy_Bk_S = 258,

    C_229_copy_4C_mono_L = 259,

    C_230_copy_4C_mono_S = 260,

    C_231_copy_4C_mono_2 = 261,

    C_232_copy_4C_mono_1 = 262,

    C_233_copy_4C_L_doublesided = 263,

    C_234_copy_4C_S_doublesided = 264,

    C_235_copy_mono_L_doublesided = 265,

    C_236_copy_mono_S_doublesided = 266,

    C_237_copy_Bk_L_doublesided = 267,

    C_238_copy_Bk_S_doublesided = 268,

    C_245_copy_A_4C_1 = 269,

    C_246_copy_A_4C_2 = 270,

    C_247_copy_A_mono_1 = 271,

    C_248_copy_A_mono_2 = 272,

    C_249_copy_A_Bk_1 = 273,

    C_250_copy_A_Bk_2 = 274,

    C_251_copy_A_4C_L = 275,

    C_252_copy_A_4C_S = 276,

    C_253_copy_A_mono_L = 277,

    C_254_copy_A_4C_S = 278,

    C_255_copy_A_Bk_L = 279,

    C_256_copy_A_Bk_S = 280,

    C_257_copy_A_4C_mono_L = 281,

    C_258_copy_A_4C_mono_S = 282,

    C_259_copy_A_4C_mono_2 = 283,

    C_260_copy_A_4C_mono_1 = 284,

    C_261_copy_A_4C_L_doublesided = 285,

    C_262_copy_A_4C_S_doublesided = 286,

    C_263_copy_A_mono_L_doublesided = 287,

    C_264_copy_A_mono_S_doublesided = 288,

    C_265_copy_A_Bk_L_doublesided = 289,

    C_266_copy_A_BK_S_doublesided = 290,

    C_273_local_copy_4C_1 = 291,

    C_274_local_copy_4C_2 = 292,

    C_275_local_copy_mono_1 = 293,

    C_276_local_copy_mono_2 = 294,

    C_277_local_copy_Bk_1 = 295,

    C_278_local_copy_Bk_2 = 296,

    C_279_local_copy_4C_L = 297,

    C_280_local_copy_4C_S = 298,

    C_281_local_copy_mono_L = 299,

    C_282_local_copy_mono_S = 300,

    C_283_local_copy_Bk_L = 301,

    C_284_local_copy_Bk_S = 302,

    C_285_local_copy_4C_mono_L = 303,

    C_286_local_copy_4C_mono_S = 304,

    C_287_local_copy_4C_mono_2 = 305,

    C_288_local_copy_4C_mono_1 = 306,

    C_289_local_copy_4C_L_doublesided = 307,

    C_290_local_copy_4C_S_doublesided = 308,

    C_291_local_copy_mono_L_doublesided = 309,

    C_292_local_copy_mono_S_doublesided = 310,

    C_293_local_copy_Bk_L_doublesided = 311,

    C_294_local_copy_Bk_S_doublesided = 312,

    C_301_print_total_1 = 313,

    C_302_print_total_2 = 314,

    C_303_print_L = 315,

    C_304_print_S = 316,

    C_305_print_A_total_1 = 317,

    C_306_print_A_total_2 = 318,

    C_307_print_A_L = 319,

    C_308_print_A_S = 320,

    C_309_print_4C_1 = 321,

    C_310_print_4C_2 = 322,

    C_311_print_mono_2 = 323,

    C_312_print_mono_2 = 324,

    C_313_print_Bk_1 = 325,

    C_314_print_Bk_2 = 326,

    C_315_print_4C_L = 327,

    C_316_print_4C_S = 328,

    C_317_print_mono_L = 329,

    C_318_print_mono_S = 330,

    C_319_print_Bk_L = 331,

    C_320_print_Bk_S = 332,

    C_321_print_4C_mono_L = 333,

    C_322_print_4C_mono_S = 334,

    C_323_print_4C_mono_2 = 335,

    C_324_print_4C_mono_1 = 336,

    C_325_print_4C_L_doublesided = 337,

    C_326_print_4C_S_doublesided = 338,

    C_327_print_mono_L_doublesided = 339,

    C_328_print_mono_S_doublesided = 340,

    C_329_print_Bk_L_doublesided = 341,

    C_330_print_Bk_S_doublesided = 342,

    C_331_PDL_print_total_1 = 343,

    C_332_PDL_print_total_2 = 344,

    C_333_PDL_print_L = 345,

    C_334_PDL_print_S = 346,

    C_335_PDL_print_4C_1 = 347,

    C_336_PDL_print_4C_2 = 348,

    C_337_PDL_print_mono_1 = 349,

    C_338_PDL_print_mono_2 = 350,

    C_339_PDL_print_Bk_1 = 351,

    C_340_PDL_print_Bk_2 = 352,

    C_341_PDL_print_4C_L = 353,

    C_342_PDL_print_4C_S = 354,

    C_343_PDL_print_mono_L = 355,

    C_344_PDL_print_mono_S = 356,

    C_345_PDL_print_Bk_L = 357,

    C_346_PDL_print_Bk_S = 358,

    C_351_PDL_print_4C_L_doublesided = 359,

    C_352_PDL_print_mono_L_doublesided = 360,

    C_353_PDL_print_mono_S_doublesided = 361,

    C_354_PDL_print_Bk_L_doublesided = 362,

    C_355_PDL_print_Bk_S_doublesided = 363,

    C_401_copy_print_4C_L = 364,

    C_402_copy_print_4C_S = 365,

    C_403_copy_print_Bk_L = 366,

    C_404_copy_print_Bk_S = 367,

    C_405_copy_print_Bk_2 = 368,

    C_406_copy_print_Bk_1 = 369,

    C_407_copy_print_4C_mono_L = 370,

    C_408_copy_print_4C_mono_S = 371,

    C_409_copy_print_4C_mono_2 = 372,

    C_410_copy_print_4C_mono1 = 373,

    C_411_copy_print_L = 374,

    C_412_copy_print_S = 375,

    C_413_copy_print_2 = 376,

    C_414_copy_print_1 = 377,

    C_415_copy_print_mono_L = 378,

    C_416_copy_print_mono_S = 379,

    C_417_copy_print_4C_L_doublesided = 380,

    C_418_copy_print_4C_S_doublesided = 381,

    C_419_copy_print_mono_L_doublesided = 382,

    C_420_copy_print_mono_S_doublesided = 383,

    C_421_copy_print_Bk_L_doublesided = 384,

    C_422_copy_print_Bk_S_doublesided = 385,

    C_501_scan_total_1_copy_scan_total_4 = 386,

    C_502_scan_total_2 = 387,

    C_503_scan_L_copy_scan_L_4 = 388,

    C_504_scan_S_copy_scan_S_4 = 389,

    C_505_Bk_scan_total_1_copy_scan_Bk = 390,

    C_506_Bk_scan_total_2_ = 391,

    C_507_Bk_scan_L_copy_scan_Bk_L = 392,

    C_508_Bk_scan_S_copy_scan_Bk_S = 393,

    C_509_color_scan_total_1_copy_scan_4C_ = 394,

    C_510_color_scan_total_2_ = 395,

    C_511_copy_scan_L_copy_scan_4C_L = 396,

    C_512_color_scan_S_copy_scan_4C_S = 397,

    C_601_box_print_total_1 = 398,

    C_602_box_print_total_2 = 399,

    C_603_box_print_L = 400,

    C_604_box_print_S = 401,

    C_605_box_print_4C_1 = 402,

    C_606_box_print_4C_2 = 403,

    C_607_box_print_mono_1 = 404,

    C_608_box_print_mono_2 = 405,

    C_609_box_print_Bk_1 = 406,

    C_610_box_print_Bk_2 = 407,

    C_611_box_print_4C_L = 408,

    C_612_box_print_4C_S = 409,

    C_613_box_print_mono_L = 410,

    C_614_box_print_mono_S = 411,

    C_615_box_print_Bk_L = 412,

    C_616_box_print_Bk_S = 413,

    C_617_box_print_4C_mono_L = 414,

    C_618_box_print_4C_mono_S = 415,

    C_619_box_print_4C_mono_2 = 416,

    C_620_box_print_4C_mono_1 = 417,

    C_621_box_print_4C_L_doublesided = 418,

    C_622_box_print_4C_S_doublesided = 419,

    C_623_box_print_mono_L_doublesided = 420,

    C_624_box_print_mono_S_doublesided = 421,

    C_625_box_print_Bk_L_doublesided = 422,

    C_626_box_print_Bk_S_doublesided = 423,

    C_631_memory_media_printingtotal_1 = 424,

    C_632_memory_media_printingtotal_2 = 425,

    C_633_memory_media_printing_L = 426,

    C_634_memory_media_printing_S = 427,

    C_635_memory_media_printing_4C_1 = 428,

    C_636_memory_media_printing_4C_2 = 429,

    C_639_memory_media_printing_Bk_1 = 430,

    C_640_memory_media_printing_Bk_2 = 431,

    C_641_memory_media_printing_4C_L = 432,

    C_642_memory_media_printing_4C_S = 433,

    C_645_memory_media_printing_mono_L = 434,

    C_646_memory_media_printing_mono_S = 435,

    C_651_memory_media_printing_4C_L_doublesided = 436,

    C_652_memory_media_printing_4C_S_doublesided = 437,

    C_655_memory_media_printing_Bk_L_doublesided = 438,

    C_656_memory_media_printing_Bk_S_doublesided = 439,

    C_701_received_file_printtotal_1 = 440,

    C_702_received_file_printtotal_2 = 441,

    C_703_received_file_print_L = 442,

    C_704_received_file_print_S = 443,

    C_705_received_file_print_4C_1 = 444,

    C_706_received_file_print_4C_2 = 445,

    C_709_received_file_print_Bk_1 = 446,

    C_710_received_file_print_Bk_2 = 447,

    C_711_received_file_print4C_L = 448,

    C_712_received_file_print_4C_S = 449,

    C_715_received_file_print_mono_L = 450,

    C_716_received_file_print_mono_S = 451,

    C_721_received_file_print_4C_L_doublesided = 452,

    C_722_received_file_print_4C_S_doublesided = 453,

    C_725_received_file_print_Bk_L_doublesided = 454,

    C_726_received_file_print_Bk_S_doublesided = 455,

    C_743_network_printing_total_1 = 456,

    C_744_network_printing_total_2 = 457,

    C_745_network_printing_L = 458,

    C_746_network_printing_S = 459,

    C_747_network_printing_4C_1 = 460,

    C_748_network_printing_4C_2 = 461,

    C_749_network_printing_Bk_1 = 462,

    C_750_network_printing_Bk_2 = 463,

    C_751_network_printing_4C_L = 464,

    C_752_network_printing_4C_S = 465,

    C_753_network_printing_mono_L = 466,

    C_754_network_printing_Bk_S = 467,

    C_755_network_printing_4C_L_doublesided = 468,

    C_756_network_printing_4C_S_doublesided = 469,

    C_757_network_printing_Bk_L_doublesided = 470,

    C_758_network_printing_Bk_S_doublesided = 471,

    C_759_mobile_printing_total_1 = 472,

    C_760_mobile_printing_total_2 = 473,

    C_761_mobile_printing_L = 474,

    C_762_mobile_printing_S = 475,

    C_763_mobile_printing_4C_1 = 476,

    C_764_mobile_printing_4C_2 = 477,

    C_765_mobile_printing_Bk_1 = 478,

    C_766_mobile_printing_Bk_2 = 479,

    C_767_mobile_printing_4C_L = 480,

    C_768_mobile_printing_4C_S = 481,

    C_769_mobile_printing_Bk_L = 482,

    C_770_mobile_printing_Bk_S = 483,

    C_771_mobile_printing_4C_L_doublesided = 484,

    C_772_mobile_printing_4C_S_doublesided = 485,

    C_773_mobile_printing_Bk_L_doublesided = 486,

    C_774_mobile_printing_Bk_S_doublesided = 487,

    C_801_report_print_total_1 = 488,

    C_802_report_print_total_2 = 489,

    C_803_report_print_L = 490,

    C_804_report_print_S = 491,

    C_805_report_print_4C_1 = 492,

    C_806_report_print_4C_2 = 493,

    C_809_report_print_Bk_1 = 494,

    C_810_report_print_Bk_2 = 495,

    C_811_report_print_4C_L = 496,

    C_812_report_print_4C_S = 497,

    C_815_report_print_Bk_L = 498,

    C_816_report_print_Bk_S = 499,

    C_821_report_print_4C_L_doublesided = 500,

    C_822_report_print_4C_S_doublesided = 501,

    C_825_report_print_Bk_L_doublesided = 502,

    C_826_report_print_Bk_S_doublesided = 503,

    /// <summary>
    /// The C_9xx descriptive members at 504–517 are the last of this run below 1000. The gaps in
    /// their name sequence, such as C_919 and C_920, appear later as plain members at 2083 and
    /// 2084.
    /// </summary>
    C_915_total_transmission_holdings_2_color = 504,

    C_916_total_transmission_holdings_2_Bk = 505,

    C_917_total_transmission_holdings_3_color = 506,

    C_918_total_transmission_holdings_3_Bk = 507,

    C_921_total_transmission_holdings_5_color = 508,

    C_922_total_transmission_holdings_5_Bk = 509,

    C_929_total_transmission_holdings_6_color = 510,

    C_930_total_transmission_holdings_6_Bk = 511,

    C_937_box_explorations_color = 512,

    C_938_box_explorations_Bk = 513,

    C_939_remote_explorations_color = 514,

    C_940_remote_explorations_Bk = 515,

    C_945_explorations_of_transmission_color = 516,

    C_946_explorations_of_transmission_Bk = 517,

    /// <summary>
    /// C_133 opens the plain block at 518. From here to C_832 (999), values rise by one per line,
    /// while name numbers skip those already used by descriptive members. So the value cannot be
    /// computed from the name.
    /// </summary>
    C_133 = 518,

    /// <summary>
    /// C_1 is 519, not 1. Casting (CounterType)1 or parsing "1" yields Print, while parsing "C_1"
    /// yields the member with value 519. The number in a C_ name is never this member's value.
    /// </summary>
    C_1 = 519,

    C_2 = 520,

    C_3 = 521,

    C_4 = 522,

    C_5 = 523,

    C_6 = 524,

    C_7 = 525,

    C_8 = 526,

    C_9 = 527,

    C_10 = 528,

    C_11 = 529,

    C_12 = 530,

    C_13 = 531,

    C_14 = 532,

    C_15 = 533,

    C_16 = 534,

    C_17 = 535,

    C_18 = 536,

    C_19 = 537,

    C_20 = 538,

    C_21 = 539,

    C_22 = 540,

    C_23 = 541,

    C_24 = 542,

    C_25 = 543,

    C_26 = 544,

    C_27 = 545,

    C_28 = 546,

    C_29 = 547,

    C_30 = 548,

    C_31 = 549,

    C_32 = 550,

    C_33 = 551,

    C_34 = 552,

    C_35 = 553,

    C_36 = 554,

    C_37 = 555,

    C_38 = 556,

    C_39 = 557,

    C_40 = 558,

    C_41 = 559,

    C_42 = 560,

    C_43 = 561,

    C_44 = 562,

    C_45 = 563,

    C_46 = 564,

    C_47 = 565,

    C_48 = 566,

    C_49 = 567,

    C_50 = 568,

    C_51 = 569,

    C_52 = 570,

    C_53 = 571,

    C_54 = 572,

    C_55 = 573,

    C_56 = 574,

    C_57 = 575,

    C_58 = 576,

    C_59 = 577,

    C_60 = 578,

    C_61 = 579,

    C_62 = 580,

    C_63 = 581,

    C_64 = 582,

    C_65 = 583,

    C_66 = 584,

    C_67 = 585,

    C_68 = 586,

    C_69 = 587,

    C_70 = 588,

    C_75 = 589,

    C_76 = 590,

    C_77 = 591,

    C_78 = 592,

    C_79 = 593,

    C_80 = 594,

    C_81 = 595,

    C_82 = 596,

    C_83 = 597,

    C_84 = 598,

    C_85 = 599,

    C_86 = 600,

    C_87 = 601,

    C_88 = 602,

    C_89 = 603,

    C_90 = 604,

    /// <summary>
    /// C_95 (605) follows C_90 (604) directly. Names C_91 to C_94 exist only as the toner-bottle
    /// members at 158–161.
    /// </summary>
    C_95 = 605,

    C_96 = 606,

    C_97 = 607,

    C_98 = 608,

    C_99 = 609,

    C_100 = 610,

    /// <summary>
    /// C_107 is 611 and is followed by C_174 at 612. The names in between, C_108 to C_173, exist
    /// only in descriptive form at 168–232.
    /// </summary>
    C_107 = 611,

    C_174 = 612,

    C_175 = 613,

    C_176 = 614,

    C_177 = 615,

    C_178 = 616,

    C_179 = 617,

    C_180 = 618,

    C_185 = 619,

    C_186 = 620,

    C_187 = 621,

    C_188 = 622,

    C_189 = 623,

    C_190 = 624,

    C_191 = 625,

    C_192 = 626,

    C_193 = 627,

    C_194 = 628,

    C_195 = 629,

    C_196 = 630,

    C_197 = 631,

    C_198 = 632,

    C_199 = 633,

    C_200 = 634,

    C_205 = 635,

    C_213 = 636,

    C_214 = 637,

    C_215 = 638,

    C_216 = 639,

    C_218 = 640,

    C_239 = 641,

    C_240 = 642,

    C_241 = 643,

    C_242 = 644,

    C_243 = 645,

    C_244 = 646,

    C_267 = 647,

    C_268 = 648,

    C_269 = 649,

    C_270 = 650,

    C_271 = 651,

    C_272 = 652,

    C_295 = 653,

    C_296 = 654,

    C_297 = 655,

    C_298 = 656,

    C_299 = 657,

    C_300 = 658,

    C_347 = 659,

    C_348 = 660,

    C_349 = 661,

    C_350 = 662,

    C_356 = 663,

    C_357 = 664,

    C_358 = 665,

    C_359 = 666,

    C_360 = 667,

    C_361 = 668,

    C_362 = 669,

    C_363 = 670,

    C_364 = 671,

    C_365 = 672,

    C_366 = 673,

    C_367 = 674,

    C_368 = 675,

    C_369 = 676,

    C_370 = 677,

    C_371 = 678,

    C_372 = 679,

    C_373 = 680,

    C_374 = 681,

    C_375 = 682,

    C_376 = 683,

    C_377 = 684,

    C_378 = 685,

    C_379 = 686,

    C_380 = 687,

    C_381 = 688,

    C_382 = 689,

    C_383 = 690,

    C_384 = 691,

    C_385 = 692,

    C_386 = 693,

    C_387 = 694,

    C_388 = 695,

    C_389 = 696,

    C_390 = 697,

    C_391 = 698,

    C_392 = 699,

    C_393 = 700,

    C_394 = 701,

    C_395 = 702,

    C_396 = 703,

    C_397 = 704,

    C_398 = 705,

    C_399 = 706,

    C_400 = 707,

    C_423 = 708,

    C_424 = 709,

    C_425 = 710,

    C_426 = 711,

    C_427 = 712,

    C_428 = 713,

    C_429 = 714,

    C_430 = 715,

    C_431 = 716,

    C_432 = 717,

    C_433 = 718,

    C_434 = 719,

    C_435 = 720,

    C_436 = 721,

    C_437 = 722,

    C_438 = 723,

    C_439 = 724,

    C_440 = 725,

    C_441 = 726,

    C_442 = 727,

    C_443 = 728,

    C_444 = 729,

    C_445 = 730,

    C_446 = 731,

    C_447 = 732,

    C_448 = 733,

    C_449 = 734,

    C_450 = 735,

    C_451 = 736,

    C_452 = 737,

    C_453 = 738,

    C_454 = 739,

    C_455 = 740,

    C_456 = 741,

    C_457 = 742,

    C_458 = 743,

    C_459 = 744,

    C_460 = 745,

    C_461 = 746,

    C_462 = 747,

    C_463 = 748,

    C_464 = 749,

    C_465 = 750,

    C_466 = 751,

    C_467 = 752,

    C_468 = 753,

    C_469 = 754,

    C_470 = 755,

    C_471 = 756,

    C_472 = 757,

    C_473 = 758,

    C_474 = 759,

    C_475 = 760,

    C_476 = 761,

    C_477 = 762,

    C_478 = 763,

    C_479 = 764,

    C_480 = 765,

    C_481 = 766,

    C_482 = 767,

    C_483 = 768,

    C_484 = 769,

    C_485 = 770,

    C_486 = 771,

    C_487 = 772,

    C_488 = 773,

    C_489 = 774,

    C_490 = 775,

    C_491 = 776,

    C_492 = 777,

    C_493 = 778,

    C_494 = 779,

    C_495 = 780,

    C_496 = 781,

    C_497 = 782,

    C_498 = 783,

    C_499 = 784,

    C_500 = 785,

    C_513 = 786,

    C_514 = 787,

    C_515 = 788,

    C_516 = 789,

    C_517 = 790,

    C_518 = 791,

    C_519 = 792,

    C_520 = 793,

    C_521 = 794,

    C_522 = 795,

    C_523 = 796,

    C_524 = 797,

    C_525 = 798,

    C_526 = 799,

    C_527 = 800,

    C_528 = 801,

    C_529 = 802,

    C_530 = 803,

    C_531 = 804,

    C_532 = 805,

    C_533 = 806,

    C_534 = 807,

    C_535 = 808,

    C_536 = 809,

    C_537 = 810,

    C_538 = 811,

    C_539 = 812,

    C_540 = 813,

    C_541 = 814,

    C_542 = 815,

    C_543 = 816,

    C_544 = 817,

    C_545 = 818,

    C_546 = 819,

    C_547 = 820,

    C_548 = 821,

    C_549 = 822,

    C_550 = 823,

    C_551 = 824,

    C_552 = 825,

    C_553 = 826,

    C_554 = 827,

    C_555 = 828,

    C_556 = 829,

    C_557 = 830,

    C_558 = 831,

    C_559 = 832,

    C_560 = 833,

    C_561 = 834,

    C_562 = 835,

    C_563 = 836,

    C_564 = 837,

    C_565 = 838,

    C_566 = 839,

    C_567 = 840,

    C_568 = 841,

    C_569 = 842,

    C_570 = 843,

    C_571 = 844,

    C_572 = 845,

    C_573 = 846,

    C_574 = 847,

    C_575 = 848,

    C_576 = 849,

    C_577 = 850,

    C_578 = 851,

    C_579 = 852,

    C_580 = 853,

    C_581 = 854,

    C_582 = 855,

    C_583 = 856,

    C_584 = 857,

    C_585 = 858,

    C_586 = 859,

    C_587 = 860,

    C_588 = 861,

    C_589 = 862,

    C_590 = 863,

    C_591 = 864,

    C_592 = 865,

    C_593 = 866,

    C_594 = 867,

    C_595 = 868,

    C_596 = 869,

    C_597 = 870,

    C_598 = 871,

    C_599 = 872,

    C_600 = 873,

    C_627 = 874,

    C_628 = 875,

    C_629 = 876,

    C_630 = 877,

    C_637 = 878,

    C_638 = 879,

    C_643 = 880,

    C_644 = 881,

    C_647 = 882,

    C_648 = 883,

    C_649 = 884,

    C_650 = 885,

    C_653 = 886,

    C_654 = 887,

    C_657 = 888,

    C_658 = 889,

    C_659 = 890,

    C_660 = 891,

    C_661 = 892,

    C_662 = 893,

    C_663 = 894,

    C_664 = 895,

    C_665 = 896,

    C_666 = 897,

    C_667 = 898,

    C_668 = 899,

    C_669 = 900,

    C_670 = 901,

    C_671 = 902,

    C_672 = 903,

    C_673 = 904,

    C_674 = 905,

    C_675 = 906,

    C_676 = 907,

    C_677 = 908,

    C_678 = 909,

    C_679 = 910,

    C_680 = 911,

    C_681 = 912,

    C_682 = 913,

    C_683 = 914,

    C_684 = 915,

    C_685 = 916,

    C_686 = 917,

    C_687 = 918,

    C_688 = 919,

    C_689 = 920,

    C_690 = 921,

    C_691 = 922,

    C_692 = 923,

    C_693 = 924,

    C_694 = 925,

    C_695 = 926,

    C_696 = 927,

    C_697 = 928,

    C_698 = 929,

    C_699 = 930,

    C_700 = 931,

    C_707 = 932,

    C_708 = 933,

    C_713 = 934,

    C_714 = 935,

    C_717 = 936,

    C_718 = 937,

    C_719 = 938,

    C_720 = 939,

    C_723 = 940,

    C_724 = 941,

    C_727 = 942,

    C_728 = 943,

    C_729 = 944,

    C_730 = 945,

    C_731 = 946,

    C_732 = 947,

    C_733 = 948,

    C_734 = 949,

    C_735 = 950,

    C_736 = 951,

    C_737 = 952,

    C_738 = 953,

    C_739 = 954,

    C_740 = 955,

    C_741 = 956,

    C_742 = 957,

    C_775 = 958,

    C_776 = 959,

    C_777 = 960,

    C_778 = 961,

    C_779 = 962,

    C_780 = 963,

    C_781 = 964,

    C_782 = 965,

    C_783 = 966,

    C_784 = 967,

    C_785 = 968,

    C_786 = 969,

    C_787 = 970,

    C_788 = 971,

    C_789 = 972,

    C_790 = 973,

    C_791 = 974,

    C_792 = 975,

    C_793 = 976,

    C_794 = 977,

    C_795 = 978,

    C_796 = 979,

    C_797 = 980,

    C_798 = 981,

    C_799 = 982,

    C_800 = 983,

    C_807 = 984,

    C_808 = 985,

    C_813 = 986,

    C_814 = 987,

    C_817 = 988,

    C_818 = 989,

    C_819 = 990,

    C_820 = 991,

    C_823 = 992,

    C_824 = 993,

    C_827 = 994,

    C_828 = 995,

    C_829 = 996,

    C_830 = 997,

    C_831 = 998,

    /// <summary>
    /// C_832, at 999, is the last member below 1000. The next plain C_ member, C_834, is 2001, and
    /// nothing uses 1009–2000. So (CounterType)1500 compiles but names no member, and it prints as
    /// "1500".
    /// </summary>
    C_832 = 999,


    /// <summary>
    /// C_834 opens the second plain block at 2001. Values follow declaration order but keep no
    /// fixed offset from the name number. C_834 to C_852 are 2001–2019, an offset of 1167 each.
    /// </summary>
    C_834 = 2001,

    C_835 = 2002,

    C_836 = 2003,

    C_837 = 2004,

    C_838 = 2005,

    C_839 = 2006,

    C_840 = 2007,

    C_841 = 2008,

    C_842 = 2009,

    C_843 = 2010,

    C_844 = 2011,

    C_845 = 2012,

    C_846 = 2013,

    C_847 = 2014,

    C_848 = 2015,

    C_849 = 2016,

    C_850 = 2017,

    C_851 = 2018,

    C_852 = 2019,

    /// <summary>
    /// 2020 has no member, so the offset grows to 1168: C_853 is 853 + 1168 = 2021.
    /// </summary>
    C_853 = 2021,

    C_854 = 2022,

    C_855 = 2023,

    C_856 = 2024,

    C_857 = 2025,

    C_858 = 2026,

    C_859 = 2027,

    C_860 = 2028,

    C_861 = 2029,

    C_862 = 2030,

    C_863 = 2031,

    C_864 = 2032,

    C_865 = 2033,

    C_866 = 2034,

    C_867 = 2035,

    C_868 = 2036,

    C_869 = 2037,

    C_870 = 2038,

    C_871 = 2039,

    C_872 = 2040,

    C_873 = 2041,

    C_874 = 2042,

    C_875 = 2043,

    C_876 = 2044,

    C_877 = 2045,

    C_878 = 2046,

    C_879 = 2047,

    C_880 = 2048,

    C_881 = 2049,

    C_882 = 2050,

    C_883 = 2051,

    C_884 = 2052,

    C_885 = 2053,

    C_886 = 2054,

    C_887 = 2055,

    C_888 = 2056,

    C_889 = 2057,

    C_890 = 2058,

    C_891 = 2059,

    C_892 = 2060,

    C_893 = 2061,

    C_894 = 2062,

    C_895 = 2063,

    C_896 = 2064,

    C_897 = 2065,

    C_898 = 2066,

    C_899 = 2067,

    C_900 = 2068,

    C_901 = 2069,

    C_902 = 2070,

    C_903 = 2071,

    C_904 = 2072,

    C_905 = 2073,

    C_906 = 2074,

    C_907 = 2075,

    C_908 = 2076,

    C_909 = 2077,

    C_910 = 2078,

    C_911 = 2079,

    C_912 = 2080,

    C_913 = 2081,

    C_914 = 2082,

    C_919 = 2083,

    C_920 = 2084,

    C_923 = 2085,

    C_924 = 2086,

    C_925 = 2087,

    C_926 = 2088,

    C_927 = 2089,

    C_928 = 2090,

    C_931 = 2091,

    C_932 = 2092,

    C_933 = 2093,

    C_934 = 2094,

    C_935 = 2095,

    C_936 = 2096,

    C_941 = 2097,

    C_942 = 2098,

    C_943 = 2099,

    C_944 = 2100,

    /// <summary>
    /// C_944 is 2100 and C_947 is 2102, so 2101 has no member. The names C_945 and C_946 are
    /// descriptive members at 516 and 517.
    /// </summary>
    C_947 = 2102,

    /// <summary>
    /// This value follows C_947 (2102) and is not shared with any other member.
    /// </summary>
    C_948 = 2103,

    C_949 = 2104,

    C_950 = 2105,

    C_951 = 2106,

    C_952 = 2107,

    C_953 = 2108,

    C_954 = 2109,

    C_955 = 2110,

    C_956 = 2111,

    C_957 = 2112,

    C_958 = 2113,

    C_959 = 2114,

    C_960 = 2115,

    C_961 = 2116,

    C_962 = 2117,

    C_963 = 2118,

    C_964 = 2119,

    /// <summary>
    /// C_964 is 2119 and C_965 is 2121, so 2120 has no member. A loop casting every number from
    /// 2001 to 2155 therefore meets three values, 2020, 2101 and 2120, for which Enum.IsDefined
    /// returns false.
    /// </summary>
    C_965 = 2121,

    C_966 = 2122,

    C_967 = 2123,

    C_968 = 2124,

    C_969 = 2125,

    C_970 = 2126,

    C_971 = 2127,

    C_972 = 2128,

    C_973 = 2129,

    C_974 = 2130,

    C_975 = 2131,

    C_976 = 2132,

    C_977 = 2133,

    C_978 = 2134,

    C_979 = 2135,

    C_980 = 2136,

    C_981 = 2137,

    C_982 = 2138,

    C_983 = 2139,

    C_984 = 2140,

    C_985 = 2141,

    C_986 = 2142,

    C_987 = 2143,

    C_988 = 2144,

    C_989 = 2145,

    C_990 = 2146,

    C_991 = 2147,

    C_992 = 2148,

    C_993 = 2149,

    C_994 = 2150,

    C_995 = 2151,

    C_996 = 2152,

    C_997 = 2153,

    C_998 = 2154,

    /// <summary>
    /// C_999, at 2155, ends the second plain block.
    /// </summary>
    C_999 = 2155,


    /// <summary>
    /// Total_m starts the run from 2156 to 2452 directly after C_999. An unnumbered member added
    /// after C_999 would therefore take 2156 and share it with Total_m. Enum.GetName and ToString
    /// on a shared value may then return either name.
    /// </summary>
    Total_m = 2156,

    Copy_m = 2157,

    Print_m = 2158,

    SpotColor1_A3 = 2159,

    SpotColor1_A4 = 2160,

    SpotColor2_A3 = 2161,

    SpotColor2_A4 = 2162,

    SpotColor1_A4_Units = 2163,

    SpotColor2_A4_Units = 2164,

    White1_A4_Units = 2165,

    Clear1_A4_Units = 2166,

    White2_A4_Units = 2167,

    Clear2_A4_Units = 2168,

    A4Dimplex = 2169,

    A3Dimplex = 2170,

    A4Simplex = 2171,

    A3Simplex = 2172,

    /// <summary>
    /// The members starting with a lowercase e run from 2173 to 2283, plus eISOandJISA4W at 2453.
    /// Several repeat a word used by older members: eUSExecutive (2173) against Executive (9),
    /// eLedger (2183) against Ledger (31), and eFolio (2181) against Folio (28).
    /// </summary>
    eUSExecutive = 2173,

    eUSLetter = 2174,

    eUSLegal = 2175,

    eUSEDP = 2176,

    eEuropeanEDP = 2177,

    eReservedDoNotUse = 2178,

    eUSGovernmentLetter = 2179,

    eUSGovernmentLegal = 2180,

    eFolio = 2181,

    eFoolscap = 2182,

    eLedger = 2183,

    eCSize = 2184,

    eDSize = 2185,

    eESize = 2186,

    eStatement = 2187,

    eSuperB = 2188,

    eROC16K = 2189,

    eJISExecutive = 2190,

    eROC8K = 2191,

    eISOandJISA10 = 2192,

    eISOandJISA9 = 2193,

    eISOandJISA8 = 2194,

    eISOandJISA7 = 2195,

    eISOandJISA6 = 2196,

    eISOandJISA5 = 2197,

    /// <summary>
    /// eISOandJISA4 (2198) has related members with R, WR and W suffixes: eISOandJISA4R at 2268,
    /// eISOandJISA4WR at 2278 and eISOandJISA4W at 2453. A test on 2198 alone matches none of those
    /// three.
    /// </summary>
    eISOandJISA4 = 2198,

    eISOandJISA3 = 2199,

    eISOandJISA2 = 2200,

    eISOandJISA1 = 2201,

    eISOandJISA0 = 2202,

    eISOandJIS2A0 = 2203,

    eISOandJIS4A0 = 2204,

    ePRC8K270X390 = 2205,

    ePRC16K195X270 = 2206,

    ePRC8K260X368 = 2207,

    eJISB10 = 2208,

    eJISB9 = 2209,

    eJISB8 = 2210,

    eJISB7 = 2211,

    eJISB6 = 2212,

    eJISB5 = 2213,

    eJISB4 = 2214,

    eJISB3 = 2215,

    eJISB2 = 2216,

    eJISB1 = 2217,

    eJISB0 = 2218,

    eISOB10 = 2219,

    eISOB9 = 2220,

    eISOB8 = 2221,

    eISOB7 = 2222,

    eISOB6 = 2223,

    eISOB5 = 2224,

    eISOB4 = 2225,

    eISOB3 = 2226,

    eISOB2 = 2227,

    eISOB1 = 2228,

    eISOB0 = 2229,

    eJapansePostcardSingle = 2230,

    eJapansePostcardDouble = 2231,

    eISOA6Postcard = 2232,

    eIndexCard4x6 = 2233,

    eIndexCard5x8 = 2234,

    ePhoto4x6 = 2235,

    eJapanesePostcardWithTab = 2236,

    eIndexCard3x5 = 2237,

    eMonarch = 2238,

    eCommercial10 = 2239,

    eCatalog = 2240,

    eNo10Envelope = 2241,

    ePRC16K184X260 = 2242,

    eInternationalDL = 2243,

    eInternationalC5 = 2244,

    eInternationalC6 = 2245,

    eInternationalC4 = 2246,

    eInternationalB5 = 2247,

    eCustom = 2248,

    eEnvelope9 = 2249,

    eCustomCard = 2250,

    eUSEnvelopeA2 = 2251,

    eJapanseEnvLong3 = 2252,

    eJapanseEnvLong4 = 2253,

    eJapaneseEnv2 = 2254,

    ePhoto10x15 = 2255,

    ePhotoCabinet = 2256,

    ePhotoLSizeCard = 2257,

    eIndexCard5x7 = 2258,

    ePhotoESizeCard = 2259,

    ePhotoKGSizeCard = 2260,

    ePhoto2ESizeCard = 2261,

    ePhoto2LSizeCard = 2262,

    eUSExecutiveR = 2263,

    eUSLetterR = 2264,

    eROC16KR = 2265,

    eISOandJISA6R = 2266,

    eISOandJISA5R = 2267,

    eISOandJISA4R = 2268,

    eJISBR6R = 2269,

    eJISB5R = 2270,

    eStatementR = 2271,

    eAnyCustomSize = 2272,

    eAnySize = 2273,

    eCustomRoll = 2274,

    eUnknownMediaSize = 2275,

    eStatementWR = 2276,

    eJISB5WR = 2277,

    eISOandJISA4WR = 2278,

    eISOandJISA5WR = 2279,

    eUSLetterWR = 2280,

    eJISB4W = 2281,

    eJISB5W = 2282,

    /// <summary>
    /// The value right after this one, 2284, already belongs to eISOandJISA5W. A member inserted
    /// after this line without a value would take 2284 and share it. One inserted after
    /// eISOandJISA4W would take 2454, which is free.
    /// </summary>
    eISOandJISA3W = 2283,

    /// <summary>
    /// This takes 2453, the first value after the last member, so it no longer shares 2283 with
    /// eISOandJISA3W. The members after it keep their values: eISOandJISA5W is 2284 and
    /// eUSLetterW is 2287.
    /// </summary>
    eISOandJISA4W = 2453,

    /// <summary>
    /// eISOandJISA5W (2284) follows eISOandJISA3W (2283) in value. So a range test from eJISB4W
    /// (2281) to eUSLetterW (2287) covers the W members declared around it but leaves out
    /// eISOandJISA4W at 2453.
    /// </summary>
    eISOandJISA5W = 2284,

    eStatementW = 2285,

    eLedgerW = 2286,

    eUSLetterW = 2287,


    /// <summary>
    /// FaxIncorporated takes 2288, right after eUSLetterW (2287).
    /// </summary>
    FaxIncorporated = 2288,

    Size8x10 = 2289,

    /// <summary>
    /// Simplex (2290) is a separate member from A4Simplex (2171) and A3Simplex (2172). The three
    /// never compare equal.
    /// </summary>
    Simplex = 2290,

    White1_A3 = 2291,

    White1_A4 = 2292,

    Clear1_A4 = 2293,

    White2_A4 = 2294,

    Clear2_A4 = 2295,

    Clear1_A3 = 2296,

    White2_A3 = 2297,

    Clear2_A3 = 2298,

    ScanToHD = 2299,

    Others = 2300,

    Size_8K = 2301,

    Size_16K = 2302,

    A3_Full_Color = 2303,

    General_Office_Accent = 2304,

    Accent = 2305,

    Other_Accent = 2306,

    /// <summary>
    /// C_833 sits at 2307, among descriptive members, not between C_832 (999) and C_834 (2001) as
    /// its name order suggests. It is the only plain C_ member outside 518–999 and 2001–2155.
    /// </summary>
    C_833 = 2307,

    Other_Paper = 2308,

    Document_Filing = 2309,

    ADF1 = 2310,

    ADF2 = 2311,

    Replace_Count_Pick_up_Roller = 2312,

    Replace_Count_Reverse_Roller = 2313,

    Reset_Count_Scheduled_Maintenance = 2314,

    B5_Executive = 2315,

    B6_B6Env = 2316,

    JamCounter = 2317,

    PostCard = 2318,

    Total_Black_and_White = 2319,

    Total_Full_Color = 2320,

    Total_Two_Color = 2321,

    Total_Single_Color = 2322,

    /// <summary>
    /// Total_Square_Meters, Total_Square_Feet and Total_Square_Centimeters (2323–2325) and
    /// Total_Millimeters (2443) are four separate members. A value keeps the unit named by the
    /// member it is held under.
    /// </summary>
    Total_Square_Meters = 2323,

    Total_Square_Feet = 2324,

    Total_Square_Centimeters = 2325,

    ScanToNetwork = 2326,

    ScanToADFSimplex = 2327,

    ScanToFlatbed = 2328,

    ScanToADFDuplex = 2329,

    ScanToHost = 2330,

    ScanToSent = 2331,

    ScanToNetworkSmall = 2332,

    ScanToNetworkLarge = 2333,

    /// <summary>
    /// Total_1 (2334) and Total_2 (2335) are not Total (1000) plus an offset. Likewise, Total_Large
    /// (2336) and Total_Small (2337) are unrelated in value to the Large and Small members at 39
    /// and 40.
    /// </summary>
    Total_1 = 2334,

    Total_2 = 2335,

    Total_Large = 2336,

    Total_Small = 2337,

    Total_Black_1 = 2338,

    Total_Single_Color_Large = 2339,

    Total_Single_Color_Small = 2340,

    Total_Black_Large = 2341,

    Total_Black_Small = 2342,

    Total_1_2_Sided = 2343,

    Total_Single_Color_1 = 2344,

    Total_Full_Color__Single_Color_Large = 2345,

    Total_Full_Color__Single_Color_Small = 2346,

    Total_A2 = 2347,

    Total_A_Black_2 = 2348,

    Total_A_Full_Color__Single_Color_2 = 2349,

    /// <summary>
    /// Copy_Total_1 (2350), CopyTotal (2424) and C_201_copy_total_1 (237) are three different
    /// members. A lookup by one never returns a value held under another.
    /// </summary>
    Copy_Total_1 = 2350,

    Copy_Total_2 = 2351,

    Copy_Large = 2352,

    Copy_Black_2 = 2353,

    Copy_Full_Color__Single_Color_Large = 2354,

    Copy_Full_Color__Single_Color_Small = 2355,

    Copy_Full_Color__Single_Color_2 = 2356,

    Copy_Full_Color__Single_Color_1 = 2357,

    /// <summary>
    /// Print_Total_1 (2358) likewise differs from C_301_print_total_1 (313), PrintSheets (2399) and
    /// Print (1).
    /// </summary>
    Print_Total_1 = 2358,

    Print_Full_Color__Single_Color_Large = 2359,

    Print_Full_Color__Single_Color_Small = 2360,

    Print_Full_Color__Single_Color_1 = 2361,

    Copy__Print_Full_Color_Large = 2362,

    Copy__Print_Full_Color_Small = 2363,

    Scan_Total_1 = 2364,

    Receive_Print_Total_1 = 2365,

    Receive_Print_Total_2 = 2366,

    Receive_Print_Full_Color_Large = 2367,

    Receive_Print_Full_Color_Small = 2368,

    Receive_Print_Black_Large = 2369,

    Receive_Print_Black_Small = 2370,

    Receive_Print_Black_Large_2_Sided = 2371,

    Receive_Print_Black_Small_2_Sided = 2372,

    ScanToCopyFromADF = 2373,

    ScanToCopyFromFlatbed = 2374,

    ScanToNetworkFromADF = 2375,

    ScanToNetworkFromFlatbed = 2376,

    ScanToAdf = 2377,

    ScanToUnknonw = 2378,

    DigitalSend = 2379,

    DigitalRecieve = 2380,

    LocalStorage = 2381,

    ScanToFaxImageSend = 2382,

    ScanToFaxImpressions = 2383,

    ScanToFolder = 2384,

    ScanToJam = 2385,

    ScanToFaxReceived = 2386,

    ScanToFaxSent = 2387,

    ScanToFaxSentEmbedded = 2388,

    ScanToSentInternet = 2389,

    ScanToFaxSentServer = 2390,

    PrintToFaxEmbedded = 2391,

    PrintToFaxInternet = 2392,

    /// <summary>
    /// FaxSent_Job (2393) and FaxReceived_Job (2394) are separate from FaxSent (13) and FaxReceived
    /// (3).
    /// </summary>
    FaxSent_Job = 2393,

    FaxReceived_Job = 2394,

    ScanToADFFront = 2395,

    ScanToADFBack = 2396,

    A3PrintSheets = 2397,

    A3CopySheets = 2398,

    PrintSheets = 2399,

    CopySheets = 2400,

    Pages_scanned = 2401,

    Powered_on = 2402,

    Transport_on_hours = 2403,

    Front_lamp_on_hours = 2404,

    Rear_lamp_on_hours = 2405,

    A6_Hagaki = 2406,

    BlankPages = 2407,

    ADF = 2408,

    LetterLandScape = 2409,

    A5LandScape = 2410,

    /// <summary>
    /// Tray_3 to Tray_5 are consecutive at 2411–2413, so Tray_3 + 2 is Tray_5. The same step from
    /// Tray_2 lands elsewhere: Tray_2 (124) + 1 is 125, which is Report.
    /// </summary>
    Tray_3 = 2411,

    Tray_4 = 2412,

    Tray_5 = 2413,

    Envelopefeeder = 2414,

    Size5_5x8_5 = 2415,

    Size8_5x11 = 2416,

    Size8_5x14 = 2417,

    Oficio = 2418,

    A4_Mono_color = 2419,

    A3_Mono_color = 2420,

    A3_Ledger = 2421,

    Duplex_Sheet = 2422,

    LargePrint_Sheet = 2423,

    CopyTotal = 2424,

    /// <summary>
    /// C_149_Thermal_head_Times (2425) shares its leading C_149 with C_149_total_A_4C_mono_1 (208).
    /// C_150_Thermal_head_Lines (2426) shares C_150 with C_150_total_B1 (209). Matching members by
    /// the C_ prefix alone therefore finds two candidates.
    /// </summary>
    C_149_Thermal_head_Times = 2425,

    C_150_Thermal_head_Lines = 2426,

    C_178_Standard_devices_Lines = 2427,

    /// <summary>
    /// C_198_Powered_on (2428) is distinct from plain C_198 (632) and from Powered_on (2402).
    /// </summary>
    C_198_Powered_on = 2428,

    /// <summary>
    /// C_148_Thermal_head_Times is 2429, after C_198_Powered_on (2428), so in this group the value
    /// follows the line, not the name number. It also shares C_148 with C_148_total_A_4C_mono_2
    /// (207).
    /// </summary>
    C_148_Thermal_head_Times = 2429,

    Letter_Copy = 2430,

    A4_Copy = 2431,

    Oficio_Copy = 2432,

    /// <summary>
    /// A4_Units (2433) is separate from Total_A4_Units (1001) and Fax_A4_Units (138).
    /// </summary>
    A4_Units = 2433,

    Fax_Embutido = 2434,

    /// <summary>
    /// ScanTotal (2435) is separate from Scan_Total_1 (2364) and Scan (4).
    /// </summary>
    ScanTotal = 2435,

    Declaration5_5x8_5 = 2436,

    RA4_2_15x305 = 2437,

    PostCardJIS_100x148 = 2438,

    PostCardDoble_148x200 = 2439,

    Oficio_216x340 = 2440,

    Size16k_197x273 = 2441,

    DigitalSendPag = 2442,

    Total_Millimeters = 2443,

    Size12x18 = 2444,

    Highlight_Color_Level = 2445,

    Business_Color_Level = 2446,

    Graphics_Color_Level = 2447,

    A4LandScape = 2448,

    Total_Page = 2449,

    Engine = 2450,

    /// <summary>
    /// Total_All_Papers (2451) is the last member of the 2156 run declared before TotalByColor.
    /// Since the highest value is 2453, an array indexed by value needs 2454 slots. Of those, 0,
    /// 1009–2000, 2020, 2101 and 2120 would have no member.
    /// </summary>
    Total_All_Papers = 2451,

    /// <summary>
    /// TotalByColor is 2452; only eISOandJISA4W (2453) is higher. Enum.Parse and a cast from int
    /// both accept numbers that have no member, so a value read from storage must be checked with
    /// Enum.IsDefined before it is treated as a known counter.
    /// </summary>
    TotalByColor = 2452
}
