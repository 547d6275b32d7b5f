/*
 * Pins down the behaviour of the library's shared types through their public members: the wildcard
 * discard rules of EventsRulesManager, the date parsing and saved flag of Event, the difference
 * check between two SupplyReading snapshots, the uniqueness of CounterType values, the status
 * arithmetic of Supply, and the label-to-value lookups of HtmlParser and HtmlHelper. Small
 * builders (Rules, Reading, Historic) create the inputs so each assertion reads as one case. The
 * saved-flag test reaches the private _isSaved field by reflection, so renaming that field breaks
 * the test.
 */
using System.Reflection;
using dalvaLin.PrintersMonitor.Business.Commons.Counters;
using dalvaLin.PrintersMonitor.Business.Commons.Events;
using dalvaLin.PrintersMonitor.Business.Commons.Supplies;
using dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers;
using Xunit;

namespace dalvaLin.PrintersMonitor.Tests
{
    /// <summary>
    /// The rules of the library's core types: discard rules, events, supply readings, supplies and
    /// counter types.
    /// </summary>
    public class CommonsTests
    {
        /// <summary>
        /// Builds a manager whose EventsRules holds one EventRule per (text, RFC type) pair, in the
        /// order given.
        /// </summary>
        private static EventsRulesManager Rules(params (string text, int rfcType)[] rules)
        {
            var manager = new EventsRulesManager();
            manager.EventsRules.AddRange(rules.Select(r => new EventRule { RuleText = r.text, RFCType = r.rfcType }));
            return manager;
        }

        [Fact]
        public void Discard_rules_match_wildcards_from_the_start_ignoring_case_and_need_the_same_type()
        {
            EventsRulesManager manager = Rules(("Toner*low", 808), ("Jam in tray ?", 8));

            // Matching starts at the beginning of the text and ignores case, and text may follow
            // the last matched part: both "TONER black LOW" and "toner low, order now" match
            // "Toner*low", while "Black toner low" does not start with "toner".
            Assert.True(manager.DiscardEventRulesTest("TONER black LOW", 808));
            Assert.True(manager.DiscardEventRulesTest("toner low, order now", 808));
            Assert.False(manager.DiscardEventRulesTest("Black toner low", 808));
            // The same text under a different RFC type is not discarded.
            Assert.False(manager.DiscardEventRulesTest("Toner low", 3));
            Assert.True(manager.DiscardEventRulesTest("Jam in tray 2", 8));
            // ? needs exactly one character, so text that ends right after the space does not
            // match.
            Assert.False(manager.DiscardEventRulesTest("Jam in tray ", 8));
            // With no rules, nothing is discarded.
            Assert.False(new EventsRulesManager().DiscardEventRulesTest("Toner low", 808));
            // Characters other than * and ? are taken literally.
            Assert.True(Rules(("Toner (black*", 808)).DiscardEventRulesTest("Toner (black) low", 808));
            // The dot is literal, so it does not stand for the x.
            Assert.False(Rules(("Tray 1.", 8)).DiscardEventRulesTest("Tray 1x", 8));
        }

        [Fact]
        public void Event_dates_that_do_not_parse_become_now_and_every_setter_clears_IsSaved()
        {
            // DateSolved receives text that is not a date, so it is replaced by the current time;
            // the check below allows a minute of slack.
            var anEvent = new Event { DateRaised = "2020/03/04 15:06:07", DateSolved = "not a date" };

            Assert.Equal("2020/03/04 15:06:07", anEvent.DateRaised);
            Assert.True((DateTime.Now - DateTime.Parse(anEvent.DateSolved)).Duration() < TimeSpan.FromMinutes(1));
            anEvent.DateRaised = "soon";
            Assert.True((DateTime.Now - DateTime.Parse(anEvent.DateRaised)).Duration() < TimeSpan.FromMinutes(1));

            // Reflection reaches the private flag so each writable property can be tested in turn:
            // set the flag, write the property back with its own value, and expect IsSaved to be
            // false, which shows that even an unchanged write clears it. ID is left out of the
            // loop.
            FieldInfo isSaved = typeof(Event).GetField("_isSaved", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (PropertyInfo property in typeof(Event).GetProperties().Where(p => p.CanWrite && p.Name != nameof(Event.ID)))
            {
                isSaved.SetValue(anEvent, true);
                property.SetValue(anEvent, property.GetValue(anEvent));
                Assert.False(anEvent.IsSaved, property.Name);
            }
        }

        private static SupplyReading Reading(params SupplyHistoric[] supplies)
        {
            return new SupplyReading { SuppliesHistorics = supplies.ToList() };
        }

        /// <summary>
        /// Builds one historic entry; the description defaults to "Toner", so only entries that
        /// need another one name it.
        /// </summary>
        private static SupplyHistoric Historic(string clientControlId, string colour, int type, int status, string description = "Toner")
        {
            return new SupplyHistoric { ClientControlID = clientControlId, ColorValue = colour, SupplyTypeID = type, StatusRemain = status, Description = description };
        }

        [Fact]
        public void Supply_readings_differ_by_count_by_client_id_or_by_type_and_colour()
        {
            // These entries have client ids, so they are matched by id regardless of order: a
            // missing entry, a changed status (40 to 39) or a new id (.3) each count as a
            // difference, while the same two entries reversed do not.
            SupplyReading byId = Reading(Historic(".1", "black", 3, 50), Historic(".2", "cyan", 3, 40));

            Assert.True(byId.AreThereDifs(Reading(Historic(".1", "black", 3, 50))));
            Assert.False(byId.AreThereDifs(Reading(Historic(".2", "cyan", 3, 40), Historic(".1", "black", 3, 50))));
            Assert.True(byId.AreThereDifs(Reading(Historic(".1", "black", 3, 50), Historic(".2", "cyan", 3, 39))));
            Assert.True(byId.AreThereDifs(Reading(Historic(".1", "black", 3, 50), Historic(".3", "cyan", 3, 40))));

            // With empty ids the entries are matched by type and colour instead; the drum and belt
            // share type 9 and NoApply and differ only in description and status.
            SupplyReading byType = Reading(Historic("", "black", 3, 50), Historic("", "NoApply", 9, 80, "Drum"), Historic("", "NoApply", 9, 70, "Belt"));

            Assert.False(byType.AreThereDifs(Reading(Historic("", "NoApply", 9, 70, "Belt"), Historic("", "black", 3, 50), Historic("", "NoApply", 9, 80, "Drum"))));
            Assert.True(byType.AreThereDifs(Reading(Historic("", "black", 3, 49), Historic("", "NoApply", 9, 80, "Drum"), Historic("", "NoApply", 9, 70, "Belt"))));
            // Changing only the type, from 3 to 5, with the same colour and status is a
            // difference.
            Assert.True(byType.AreThereDifs(Reading(Historic("", "black", 5, 50), Historic("", "NoApply", 9, 80, "Drum"), Historic("", "NoApply", 9, 70, "Belt"))));
            // Two empty readings show no difference.
            Assert.False(Reading().AreThereDifs(Reading()));
        }

        [Fact]
        public void Counter_types_each_have_a_number_of_their_own()
        {
            CounterType[] types = Enum.GetValues<CounterType>();

            // Distinct collapses enum members that share a number, so equal counts mean no two
            // members share one.
            Assert.Equal(types.Length, types.Distinct().Count());
        }

        [Fact]
        public void Supply_status_is_the_level_share_of_a_known_capacity_else_the_level()
        {
            var supply = new Supply { MaxCapacity = 8000, Level = 2000 };
            // A capacity of 8000 and a level of 2000 give 2000 / 8000 = 25 percent.
            supply.CalcStatusSupply();
            Assert.Equal(25, supply.StatusRemain);

            supply = new Supply { MaxCapacity = -2, Level = 40 };
            // A negative capacity is treated as unknown, so the level of 40 is taken as the
            // status.
            supply.CalcStatusSupply();
            Assert.Equal(40, supply.StatusRemain);

            supply = new Supply { MaxCapacity = 100, Level = -3 };
            // A negative level passes through unchanged as -3, even with a capacity of 100.
            supply.CalcStatusSupply();
            Assert.Equal(-3, supply.StatusRemain);

            // The three-argument form stores capacity and level itself; with false the status is
            // the share held, 150 / 200 = 75, and with true the share used, 100 - 75 = 25.
            supply.CalcStatusSupply(200, 150, false);
            Assert.Equal((200, 150, 75), (supply.MaxCapacity, supply.Level, supply.StatusRemain));
            supply.CalcStatusSupply(200, 150, true);
            Assert.Equal(25, supply.StatusRemain);
        }

        [Fact]
        public void Page_values_are_the_numbers_right_of_their_labels()
        {
            // With true the parser lower-cases the content and drops tags and spaces, as the
            // Content check shows.
            var parser = new HtmlParser("<tr><td>A4</td><td>1.250</td></tr><tr><td>Duplex Total Page:</td><td>12</td></tr><td>a4 color</td><td>30</td>", true);
            Assert.Equal("a41.250duplextotalpage:12a4color30", parser.Content);
            // GetAllValuesAtRigthOf adds up every number right of a label starting with "a4":
            // 1.250 read as 1250 plus 30 from "a4color" gives 1280.
            Assert.True(parser.GetAllValuesAtRigthOf("a4"));
            Assert.Equal(1280, parser.ValueBuffer);
            // A label with no number after it yields false.
            Assert.False(new HtmlParser("<td>Letter</td>", false).GetAllValuesAtRigthOf("letter"));

            var helper = new HtmlHelper { Content = "<h2>Printer</h2>Black 700 Total 1000<h2>Duplex</h2>Total 400" };
            // Walk("duplex") moves past the "duplex" heading first, so the total found is 400
            // rather than the printer's 1000; a walk target absent from the content ("fax") yields
            // false.
            Assert.True(helper.GetValueAtRigthOf("total", new Walk("duplex")));
            Assert.Equal(400, helper.ValueBuffer);
            Assert.False(helper.GetValueAtRigthOf("black", new Walk("fax")));
        }
    }
}
