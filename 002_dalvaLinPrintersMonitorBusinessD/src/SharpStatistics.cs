/*
 * Picks the statistics reader for a Sharp printer by its model name and returns it typed as the
 * shared abstract base. The static factory first resolves the device's model, then matches it
 * without regard to case against a fixed table of model strings, each mapped to a concrete reader
 * class. Any model not in the table gets a generic engine, so the factory never returns null.
 * Several model strings share one class, so adding a model may only need a new case label rather
 * than a new class.
 */
using dalvaLin.PrintersMonitor.Business.Commons.Printer;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels;
using dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels.Engines;

namespace dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers;

/// <summary>
/// Abstract, so callers only ever hold one of the concrete model classes that the factory below
/// builds. It sits between Statistic and those classes, so it is where Sharp-wide behaviour can
/// live.
/// </summary>
public abstract class SharpStatistics : Statistic
{

    /// <summary>
    /// Internal, so only code in this assembly can call it. The device is passed to the chosen
    /// class's constructor, so the reader and the caller share the same device object.
    /// </summary>
    internal static SharpStatistics GetSharpInstance(PrinterDevice printerDevice)
    {

        // Runs before the switch because the switch reads Model. It is passed by ref, so the local
        // printerDevice may point at a different object afterwards, and that object is the one the
        // reader receives.
        Statistic.LoadModelName(ref printerDevice);

        // Stays null only until the switch runs. Every branch, the default included, assigns a new
        // instance.
        SharpStatistics statistics = null;

        // Lowercasing makes the match ignore case. For example, "MX-2700N" becomes "mx-2700n" and
        // picks MX2700. A null Model throws a NullReferenceException here before any reader is
        // built. Case labels must be written in lowercase or they can never match.
        switch (printerDevice.Model.ToLower())
        {
            // Stacked labels send three model strings to one class, so these models are read the
            // same way.
            case "mx-2700n": case "mx-4500n": case "mx-2300n":
                statistics = new MX2700(printerDevice);
                break;
            case "mx-5111n":
                statistics = new MX5111n(printerDevice);
                break;
            case "ar-m318":
                statistics = new M318(printerDevice);
                break;
            // Note that "mx-m363u" goes to M450N, while "mx-m363n" further down has its own class,
            // MXM363N.
            case "mx-m450n": case "mx-m363u":
                statistics = new M450N(printerDevice);
                break;
            case "mx-m700n":
                statistics = new M700N(printerDevice);
                break;
            case "mx-m363n":
                statistics = new MXM363N(printerDevice);
                break;
            // Three models share the M207 reader.
            case "ar-m207": case "ar-m237": case "mx-m200d":
                statistics = new M207(printerDevice);
                break;
            case "mx-2610n":
                statistics = new MX2610(printerDevice);
                break;
            // "mx-c401" reuses the MX2610 class, the same one used for "mx-2610n".
            case "mx-c401":
                statistics = new MX2610(printerDevice);
                break;
            case "mx-2010u":
                statistics = new MX2010U(printerDevice);
                break;
            case "mx-3100n":
                statistics = new MX3100N(printerDevice);
                break;
            case "mx-c382sc":
                statistics = new MXC382SC(printerDevice);
                break;
            case "mx-4110n":
                statistics = new MX4110N(printerDevice);
                break;
            case "mx-c300w":
                statistics = new MXC300W(printerDevice);
                break;
            case "mx-3501n":
                statistics = new MX3501N(printerDevice);
                break;
            case "mx-3610n":
                statistics = new MX3610N(printerDevice);
                break;
            case "mx-m310n":
                statistics = new MXM310N(printerDevice);
                break;
            case "mx-m503n":
                statistics = new MXM503N(printerDevice);
                break;
            case "mx-m623n":
                statistics = new MXM623N(printerDevice);
                break;
            case "mx-m753n":
                statistics = new MXM753N(printerDevice);
                break;
            case "mx-2614n":
                statistics = new MX2614N(printerDevice);
                break;
            case "mx-4100n":
                statistics = new MX4100N(printerDevice);
                break;
            case "mx-m354n":
                statistics = new MXM354N(printerDevice);
                break;
            case "mx-m350n":
                statistics = new MXM350N(printerDevice);
                break;
            case "ar-m258":
                statistics = new ARM258(printerDevice);
                break;
            case "ar-m355n":
                statistics = new ARM355N(printerDevice);
                break;
            case "mx-m314n":
                statistics = new MXM314N(printerDevice);
                break;
            case "mx-2640n":
                statistics = new MX2640N(printerDevice);
                break;
            case "mx-c250":
                statistics = new MXC250(printerDevice);
                break;
            case "mx-m453n":
                statistics = new MXM453N(printerDevice);
                break;
            case "mx-c301w":
                statistics = new MXC301W(printerDevice);
                break;
            case "mx-c301":
                statistics = new MXC301(printerDevice);
                break;
            case "mx-2600n":
                statistics = new MX2600(printerDevice);
                break;
            case "mx-c381":
                statistics = new MXC381(printerDevice);
                break;
            case "mx-3110n":
                statistics = new MX3110N(printerDevice);
                break;
            case "mx-c300p":
                statistics = new MXC300P(printerDevice);
                break;
            case "mx-b382":
                statistics = new MXB382(printerDevice);
                break;
            case "mx-b382sc":
                statistics = new MXB382SC(printerDevice);
                break;
            case "mx-3640n":
                statistics = new MX3640N(printerDevice);
                break;
            case "mx-2310u":
                statistics = new MX2310U(printerDevice);
                break;
            case "mx-3070n":
                statistics = new MX3070N(printerDevice);
                break;
            case "mx-3570n":
                statistics = new MX3570N(printerDevice);
                break;
            case "mx-4140n":
                statistics = new MX4140N(printerDevice);
                break;
            case "mx-4070n":
                statistics = new MX4170N(printerDevice);
                break;
            case "mx-5140n":
                statistics = new MX5140N(printerDevice);
                break;
            case "mx-2616n":
                statistics = new MX2616N(printerDevice);
                break;
            case "mx-2615n":
                statistics = new MX2615N(printerDevice);
                break;
            case "mx-m365n":
                statistics = new MXM365N(printerDevice);
                break;
            case "mx-3050n":
                statistics = new MX3050N(printerDevice);
                break;
            case "bp-30c25":
                statistics = new BP30C25(printerDevice);
                break;

            case "mx-m905":
                statistics = new MXM905(printerDevice);
                break;
            case "mx-5071":
                statistics = new MX5071(printerDevice);
                break;
            case "mx-3071":
                statistics = new MX3071(printerDevice);
                break;
            case "mx-m4051":
                statistics = new MXM4051(printerDevice);
                break;
            case "mx-c607p":
                statistics = new MXC607P(printerDevice);
                break;
            case "mx-6051":
                statistics = new MX6051(printerDevice);
                break;
            case "mx-b456w":
                statistics = new MXB456W(printerDevice);
                break;
            case "mx-b356w":
                statistics = new MXB356W(printerDevice);
                break;
            case "mx-m1056":
                statistics = new MXM1056(printerDevice);
                break;
            case "bp-70c31":
                statistics = new BP70C31(printerDevice);
                break;
            case "bp-70c65":
                statistics = new BP70C65(printerDevice);
                break;
            case "mx-5141n":
                statistics = new MX5141N(printerDevice);
                break;
            case "bp-70m31":
                statistics = new BP70M31(printerDevice);
                break;
            case "bp-70c55":
                statistics = new BP70C55(printerDevice);
                break;

            case "mx-2651":
                // Qualified from the global namespace root because this class sits under a
                // different namespace than the ones imported at the top. Without the qualification
                // the name would not resolve.
                statistics = new global::Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels.MX2651(printerDevice);
                break;

            case "bp-c533wd":
                // Resolved by its fully qualified name for the same reason as the case above.
                statistics = new global::Bravivio.dalvaLin.PrintersMonitor.Business.DeviceStatistics.Manufacturers.SharpModels.BPC533WD(printerDevice);
                break;

            // Default Engine Model
            default:
                // The fallback for any model string not listed above, including an empty one. For
                // example, "mx-9999" matches no label and gets SharpDefaultEngine, so an unknown
                // device still returns a reader.
                statistics = new SharpDefaultEngine(printerDevice);
                break;
        }

        // Always non-null unless one of the constructors throws, so callers do not need a null
        // check.
        return statistics;
    }

    /// <summary>
    /// Adds nothing to Statistic's counter loading. Because it is still overridable, each model
    /// class can replace it, and calling base there runs Statistic's version.
    /// </summary>
    public override void LoadCountersList()
    {
        base.LoadCountersList();
    }

    /// <summary>
    /// Passes straight through to Statistic's supplies loading, the same way counter loading does
    /// above. Model classes override this one to change how supplies are read.
    /// </summary>
    public override void LoadSuppliesList()
    {
        base.LoadSuppliesList();
    }
}
