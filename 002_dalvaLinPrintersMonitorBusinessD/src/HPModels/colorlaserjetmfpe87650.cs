/*
 * Reads supplies, page counters and firmware data over SNMP for one multifunction color printer
 * model and records them on the device object passed in. The constructor stores that device in cj,
 * and every override reads from and writes to it through SnmpHelper and Statistic.
 * LoadSuppliesList runs the base loading first and then adds five paper-feed supplies. It then
 * walks the whole supply list and uses keywords in several languages, found in each description,
 * to set part numbers, colorant values and supply types. LoadCountersList runs two helper loaders,
 * drops one ScanToFlatbed counter, then adds per-size counters, rereading a size's total when it
 * comes back as zero.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.SnmpHelpers;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels.Engines;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using System.Linq;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.HPModels;

/// <summary>
/// Model-specific overrides of HPStatistics; each one fills in or returns data for the device held
/// in cj.
/// </summary>
public class ColorLaserJetMFPE87650 : HPStatistics
{
    /// <summary>
    /// Only stores the device; no SNMP query is made until an override is called, and every
    /// override works through cj.
    /// </summary>
    public ColorLaserJetMFPE87650(PrinterDevice printerDevice)
    {
        cj = printerDevice;
    }
    /// <summary>
    /// The five capability overrides set their flag to true without querying the device, so copier,
    /// fax, color, duplex and scan are reported for every device handled by this class.
    /// </summary>
    public override void GetIsCopier()
    {
        cj.IsCopier = true;
    }

    public override void GetIsFax()
    {
        cj.IsFax = true;
    }

    public override void GetIsColor()
    {
        cj.IsColor = true;
    }

    public override void GetIsDuplex()
    {
        cj.IsDuplex = true;
    }

    public override void GetIsScan()
    {
        cj.IsScan = true;
    }

    /// <summary>
    /// Builds the firmware string from two SNMP readings: each goes through HexToString, loses its
    /// first two characters, and the two parts are joined with "¬". For example, converted values
    /// "ab123" and "cd456" give "123¬456". Any exception, including a converted value shorter than
    /// two characters making Remove throw, returns an empty string rather than a partial result.
    /// </summary>
    public override string GetFirmwareVersion()
    {
        try
        {
            return HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.5.0", cj)).ToString().Remove(0, 2) + "¬" +
                HexToString(SnmpHelper.GetResponse(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.3.6.0", cj)).ToString().Remove(0, 2);
        }
        catch
        {
            return string.Empty;
        }
    }

    public override void LoadSuppliesList()
    {
        // Base loading runs before anything else, so any supplies it adds to cj.SuppliesList are
        // already there when the keyword pass at the end of this method walks that list.
        base.LoadSuppliesList();

        // Five paper-feed entries are read from consecutive indices 23 to 27 of one SNMP table,
        // the description from one column and the remaining level from another; each gets
        // MaxCapacity -2 and ColorantValue "NoApply".
        Supply charger = new Supply(SupplyType.PaperFeed);
        charger.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.23", cj).ToString();
        charger.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.23", cj);
        charger.Type = SupplyType.PaperFeed;
        charger.MaxCapacity = -2;
        // Only this first entry gets a part number at creation; the other four get one only if
        // they are on cj.SuppliesList and their description matches a keyword in the pass below.
        charger.PartNumber = GetPartNumberFromDescription(charger.Description);
        charger.ColorantValue = "NoApply";
        Statistic.AddSupply(cj, charger);

        // Index 24, built like the entry above but with no part number set here.
        Supply cs1 = new Supply(SupplyType.PaperFeed);
        cs1.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.24", cj).ToString();
        cs1.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.24", cj);
        cs1.Type = SupplyType.PaperFeed;
        cs1.MaxCapacity = -2;
        cs1.ColorantValue = "NoApply";
        Statistic.AddSupply(cj, cs1);

        // Index 25, same shape as index 24.
        Supply tc = new Supply(SupplyType.PaperFeed);
        tc.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.25", cj).ToString();
        tc.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.25", cj);
        tc.Type = SupplyType.PaperFeed;
        tc.MaxCapacity = -2;
        tc.ColorantValue = "NoApply";
        Statistic.AddSupply(cj, tc);

        // Index 26, same shape as index 24.
        Supply tct = new Supply(SupplyType.PaperFeed);
        tct.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.26", cj).ToString();
        tct.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.26", cj);
        tct.Type = SupplyType.PaperFeed;
        tct.MaxCapacity = -2;
        tct.ColorantValue = "NoApply";
        Statistic.AddSupply(cj, tct);

        // Index 27, the last of the five added entries.
        Supply wts = new Supply(SupplyType.PaperFeed);
        wts.Description = SnmpHelper.GetResponse(".1.3.6.1.2.1.43.11.1.1.6.1.27", cj).ToString();
        wts.StatusRemain = SnmpHelper.GetResponseInt32(".1.3.6.1.2.1.43.11.1.1.9.1.27", cj);
        wts.Type = SupplyType.PaperFeed;
        wts.MaxCapacity = -2;
        wts.ColorantValue = "NoApply";
        Statistic.AddSupply(cj, wts);

        // Iterates over a ToList copy of the list. Matching is case-insensitive through ToLower
        // and works by substring, so a short keyword such as "gul" or "sort" also hits inside a
        // longer word. Every supply needs a non-null Description, because ToLower is called on it
        // and nothing here catches the exception.
        foreach (Supply supply in cj.SuppliesList.ToList())
        {
            // A toner cartridge that names any of the four colors gets its part number from
            // GetPartNumberFromDescription, a different method from the private
            // GetPartnumberFromDescription below. A toner naming no color keeps the part number it
            // already had.
            if (supply.Type == SupplyType.TonerCartidge)
            {
                if (supply.Description.ToLower().Contains("black") || supply.Description.ToLower().Contains("negro") ||
                supply.Description.ToLower().Contains("preto") || supply.Description.ToLower().Contains("czarny") || supply.Description.ToLower().Contains("sort") ||
                supply.Description.ToLower().Contains("svart") || supply.Description.ToLower().Contains("negre") || supply.Description.ToLower().Contains("nero") ||
                supply.Description.ToLower().Contains("noir"))
                {
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
                if (supply.Description.ToLower().Contains("yellow") || supply.Description.ToLower().Contains("amarillo") || supply.Description.ToLower().Contains("amarelo")
                || supply.Description.ToLower().Contains("żółty") || supply.Description.ToLower().Contains("gul") || supply.Description.ToLower().Contains("groc")
                || supply.Description.ToLower().Contains("giallo") || supply.Description.ToLower().Contains("jaune"))
                {
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
                if (supply.Description.ToLower().Contains("cyan") || supply.Description.ToLower().Contains("cian") || supply.Description.ToLower().Contains("ciano") || supply.Description.ToLower().Contains("cyjan"))
                {
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
                if (supply.Description.ToLower().Contains("magenta"))
                {
                    supply.PartNumber = GetPartNumberFromDescription(supply.Description);
                }
            }
            // Developer supplies go through the same four color checks, but their part number
            // comes from the private GetPartnumberFromDescription defined at the end of this
            // class.
            if (supply.Type == SupplyType.Developer)
            {
                if (supply.Description.ToLower().Contains("black") || supply.Description.ToLower().Contains("negro") ||
                    supply.Description.ToLower().Contains("preto") || supply.Description.ToLower().Contains("czarny") || supply.Description.ToLower().Contains("sort") ||
                    supply.Description.ToLower().Contains("svart") || supply.Description.ToLower().Contains("negre") || supply.Description.ToLower().Contains("nero") ||
                    supply.Description.ToLower().Contains("noir"))
                {
                    supply.PartNumber = GetPartnumberFromDescription(supply.Description);
                }
                if (supply.Description.ToLower().Contains("yellow") || supply.Description.ToLower().Contains("amarillo") || supply.Description.ToLower().Contains("amarelo")
                || supply.Description.ToLower().Contains("żółty") || supply.Description.ToLower().Contains("gul") || supply.Description.ToLower().Contains("groc")
                || supply.Description.ToLower().Contains("giallo") || supply.Description.ToLower().Contains("jaune"))
                {
                    supply.PartNumber = GetPartnumberFromDescription(supply.Description);
                }
                if (supply.Description.ToLower().Contains("cyan") || supply.Description.ToLower().Contains("cian") || supply.Description.ToLower().Contains("ciano") || supply.Description.ToLower().Contains("cyjan"))
                {
                    supply.PartNumber = GetPartnumberFromDescription(supply.Description);
                }
                if (supply.Description.ToLower().Contains("magenta"))
                {
                    supply.PartNumber = GetPartnumberFromDescription(supply.Description);
                }
            }
            // For OPC supplies only a black match sets a part number, while every color match sets
            // ColorantValue. The four checks are independent, so a description naming two colors
            // keeps the value of the later check: one holding both "cyan" and "magenta" ends as
            // "Magenta".
            if (supply.Type == SupplyType.OPC)
            {
                if (supply.Description.ToLower().Contains("black") || supply.Description.ToLower().Contains("negro") ||
                    supply.Description.ToLower().Contains("preto") || supply.Description.ToLower().Contains("czarny") || supply.Description.ToLower().Contains("sort") ||
                    supply.Description.ToLower().Contains("svart") || supply.Description.ToLower().Contains("negre") || supply.Description.ToLower().Contains("nero") ||
                    supply.Description.ToLower().Contains("noir"))
                {
                    supply.PartNumber = GetPartnumberFromDescription(supply.Description);
                    supply.ColorantValue = "Black";
                }
                if (supply.Description.ToLower().Contains("yellow") || supply.Description.ToLower().Contains("amarillo") || supply.Description.ToLower().Contains("amarelo")
                || supply.Description.ToLower().Contains("żółty") || supply.Description.ToLower().Contains("gul") || supply.Description.ToLower().Contains("groc")
                || supply.Description.ToLower().Contains("giallo") || supply.Description.ToLower().Contains("jaune"))
                {
                    supply.ColorantValue = "Yellow";
                }
                if (supply.Description.ToLower().Contains("cyan") || supply.Description.ToLower().Contains("cian") || supply.Description.ToLower().Contains("ciano") || supply.Description.ToLower().Contains("cyjan"))
                {
                    supply.ColorantValue = "Cyan";
                }
                if (supply.Description.ToLower().Contains("magenta"))
                {
                    supply.ColorantValue = "Magenta";
                }
            }
            // From here on the checks apply to every supply whatever its type, and they run in
            // order, so when several match, the last Type assignment wins. For example, a
            // TonerCartidge described as "Toner Collection Unit X1" passes the toner checks
            // untouched, then matches "collection" and ends with part number "X1" and Type
            // WasterToner. A transfer cleaning unit match sets only the part number and keeps the
            // supply's type.
            if (supply.Description.ToLower().Contains("transfer cleaning unit") || supply.Description.ToLower().Contains("unidad de limpieza de transferencia") ||
                supply.Description.ToLower().Contains("transferir unidade de limpeza") || supply.Description.ToLower().Contains("jednostka czyszcząca transfer") ||
                supply.Description.ToLower().Contains("transfer rengøringsenhed") || supply.Description.ToLower().Contains("overføringsrengjøringsenhet") ||
                supply.Description.ToLower().Contains("unitat de neteja de transferència") || supply.Description.ToLower().Contains("unità di pulizia di trasferimento") ||
                supply.Description.ToLower().Contains("unité de nettoyage de transfert"))
            {
                supply.PartNumber = GetPartnumberFromDescription(supply.Description);
            }
            // A transfer belt match retypes the supply as Belt as well as setting its part number.
            if (supply.Description.ToLower().Contains("transfer belt") || supply.Description.ToLower().Contains("cinta de transferencia") ||
                supply.Description.ToLower().Contains("cinturao de transferencia") || supply.Description.ToLower().Contains("pasek transferu") ||
                supply.Description.ToLower().Contains("overførselsbælte") || supply.Description.ToLower().Contains("overføringsbelte") ||
                supply.Description.ToLower().Contains("corretja de transferència") || supply.Description.ToLower().Contains("cinghia di trasferimento") ||
                supply.Description.ToLower().Contains("courroie de transfert"))
            {
                supply.Type = SupplyType.Belt;
                supply.PartNumber = GetPartnumberFromDescription(supply.Description);
            }
            // A transfer roller match sets the part number, then the Type TransferRoller.
            if (supply.Description.ToLower().Contains("transfer rollers") || supply.Description.ToLower().Contains("rodillos de transferencia") ||
                supply.Description.ToLower().Contains("rolos de transferencia") || supply.Description.ToLower().Contains("rolki transferowe") ||
                supply.Description.ToLower().Contains("overføringsruller") || supply.Description.ToLower().Contains("overførselsruller") ||
                supply.Description.ToLower().Contains("rodets de transferència") || supply.Description.ToLower().Contains("rulli di trasferimento") ||
                supply.Description.ToLower().Contains("rouleaux de transfert"))
            {
                supply.PartNumber = GetPartnumberFromDescription(supply.Description);
                supply.Type = SupplyType.TransferRoller;
            }
            // A match on any of these words retypes the supply as WasterToner; a later pickup,
            // separation or fuser kit match can still change that type.
            if (supply.Description.ToLower().Contains("collection") || supply.Description.ToLower().Contains("colección") ||
                supply.Description.ToLower().Contains("colecao") || supply.Description.ToLower().Contains("kolekcja") ||
                supply.Description.ToLower().Contains("samling") || supply.Description.ToLower().Contains("kollektion") ||
                supply.Description.ToLower().Contains("collecció") || supply.Description.ToLower().Contains("collezione") ||
                supply.Description.ToLower().Contains("collection"))
            {
                supply.PartNumber = GetPartnumberFromDescription(supply.Description);
                supply.Type = SupplyType.WasterToner;
            }
            // Pickup descriptions become PaperFeed entries, the same type as the five entries
            // added at the start of this method.
            if (supply.Description.ToLower().Contains("pickup") || supply.Description.ToLower().Contains("recoger") ||
                supply.Description.ToLower().Contains("escolher") || supply.Description.ToLower().Contains("ulec poprawie") ||
                supply.Description.ToLower().Contains("saml op") || supply.Description.ToLower().Contains("plukke opp") ||
                supply.Description.ToLower().Contains("recollida") || supply.Description.ToLower().Contains("raccogliere") ||
                supply.Description.ToLower().Contains("recuperer"))
            {
                supply.PartNumber = GetPartnumberFromDescription(supply.Description);
                supply.Type = SupplyType.PaperFeed;
            }
            // Separation descriptions also become PaperFeed entries, with a part number from the
            // last word.
            if (supply.Description.ToLower().Contains("separation") || supply.Description.ToLower().Contains("separacion") ||
                supply.Description.ToLower().Contains("separacao") || supply.Description.ToLower().Contains("separacja") ||
                supply.Description.ToLower().Contains("adskillelse") || supply.Description.ToLower().Contains("atskillelse") ||
                supply.Description.ToLower().Contains("separacio") || supply.Description.ToLower().Contains("separazione") ||
                supply.Description.ToLower().Contains("séparation"))
            {
                supply.PartNumber = GetPartnumberFromDescription(supply.Description);
                supply.Type = SupplyType.PaperFeed;
            }
            // A fuser kit match changes only the Type; the part number stays as it was set earlier
            // in this pass or before it.
            if (supply.Description.ToLower().Contains("fuser kit") || supply.Description.ToLower().Contains("kit de fusor") ||
                supply.Description.ToLower().Contains("kit fusor") || supply.Description.ToLower().Contains("zestaw utrwalający") ||
                supply.Description.ToLower().Contains("fikseringssett") || supply.Description.ToLower().Contains("kit fusore") ||
                supply.Description.ToLower().Contains("kit de fusion"))
            {
                supply.Type = SupplyType.ImageFuserKit;
            }
        }
    }
    public override void LoadCountersList()
    {
        // The two helper loaders run on the same device before this method's own counters. The
        // ScanToFlatbed removal comes after them, so it also covers a counter they leave in
        // cj.CountersList.
        HPDefaultModel hpDefaultModel = new HPDefaultModel(cj);
        hpDefaultModel.LoadCountersList();
        HPDuplexEngine hpduplexengine = new HPDuplexEngine(cj);
        hpduplexengine.LoadCountersList();

        // Loops over a ToList copy, so Remove on the live list does not break the enumeration. The
        // break means only the first ScanToFlatbed counter found is removed; a second one would
        // stay.
        foreach (Counter item in cj.CountersList.ToList())
        {
            if (item.Type == CounterType.ScanToFlatbed)
            {
                cj.CountersList.Remove(item);
                break;
            }
        }

        // Letter, A4 and A5 add two readings per field: one at the size index (2, 26 or 25) and
        // one at that index plus 256 (258, 282 or 281). For example, Total readings of 100 and 20
        // give 120.
        Counter Letter = new Counter(CounterType.Letter);
        Letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.2.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.258.0", cj);
        Letter.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.2.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.258.0", cj);
        Letter.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.2.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.258.0", cj);
        // A Total of zero is replaced by a single reading from another table keyed by the same
        // size index. Mono and Color are not reread, so they can stay zero while Total is not.
        if (Letter.Total == 0)
        {
            Letter.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.2", cj);
        }
        // The counter is handed to Statistic.AddCounter whatever its readings, including when all
        // of them are zero.
        Statistic.AddCounter(cj, Letter);

        // Legal, Oficio, A3 and Custom read a single value per field, with the same zero-Total
        // fallback as Letter.
        Counter Legal = new Counter(CounterType.Legal);
        Legal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.3.0", cj);
        Legal.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.3.0", cj);
        Legal.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.3.0", cj);
        if (Legal.Total == 0)
        {
            Legal.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.3", cj);
        }
        Statistic.AddCounter(cj, Legal);

        Counter Oficio = new Counter(CounterType.Oficio);
        Oficio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.10.0", cj);
        Oficio.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.10.0", cj);
        Oficio.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.10.0", cj);
        if (Oficio.Total == 0)
        {
            Oficio.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.10", cj);
        }
        Statistic.AddCounter(cj, Oficio);

        // A4 sums indices 26 and 282, as Letter sums 2 and 258.
        Counter A4 = new Counter(CounterType.A4);
        A4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.26.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.282.0", cj);
        A4.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.26.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.282.0", cj);
        A4.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.26.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.282.0", cj);
        if (A4.Total == 0)
        {
            A4.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.26", cj);
        }
        Statistic.AddCounter(cj, A4);

        // A5 sums indices 25 and 281.
        Counter A5 = new Counter(CounterType.A5);
        A5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.25.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.281.0", cj);
        A5.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.25.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.281.0", cj);
        A5.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.25.0", cj) + SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.281.0", cj);
        if (A5.Total == 0)
        {
            A5.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.25", cj);
        }
        Statistic.AddCounter(cj, A5);

        // A3 reads index 27 only.
        Counter A3 = new Counter(CounterType.A3);
        A3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.27.0", cj);
        A3.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.27.0", cj);
        A3.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.27.0", cj);
        if (A3.Total == 0)
        {
            A3.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.27", cj);
        }
        Statistic.AddCounter(cj, A3);

        // Custom reads index 101 only and is the last counter added.
        Counter Custom = new Counter(CounterType.Custom);
        Custom.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.13.101.0", cj);
        Custom.Mono = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.1.101.0", cj);
        Custom.Color = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.1.16.1.38.2.101.0", cj);
        if (Custom.Total == 0)
        {
            Custom.Total = SnmpHelper.GetResponseInt32(".1.3.6.1.4.1.11.2.3.9.4.2.1.4.1.8.5.1.101.0", cj);
        }
        Statistic.AddCounter(cj, Custom);
    }
    /// <summary>
    /// Returns the text after the last space, trimmed. For "Toner Kit ABC123" the last space is at
    /// index 9, Remove(0, 9) leaves " ABC123", and trimming gives "ABC123". A description ending in
    /// a space gives an empty result, because only that space is left and trimming removes it. With
    /// no space at all, LastIndexOf returns -1, Remove throws, and the catch returns an empty
    /// string; a null description also ends in the catch.
    /// </summary>
    private string GetPartnumberFromDescription(string description)
    {
        try
        {
            int position = description.LastIndexOf(" ");
            return description.Remove(0, position).TrimStart().TrimEnd();
        }
        catch
        {
            return string.Empty;
        }
    }
}
