using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace dalvaLin.PrintersMonitor.Business.Commons.Events
{
    /// <summary>
    /// One discard rule: a wildcard pattern paired with an RFC type.
    /// </summary>
    [Serializable]
    public class EventRule
    {
        private int _rFCType;
        private string _ruleText;
        private Regex _regex;
        
        [XmlElement("RFCType", typeof(int))]
        public int RFCType
        {
            get { return _rFCType; }
            set { _rFCType = value; }
        }

        [XmlElement("RuleText", typeof(string))]
        public string RuleText
        {
            get { return _ruleText; }
            set { _ruleText = value; }
        }

        
        /// <summary>
        /// Each get builds a new Regex from RuleText. "*" means any run of text, "?" one character,
        /// and every other character is matched literally. The pattern is anchored only at the
        /// start, so "error*" also matches "error 5 jam". The pattern is lowercased to match the
        /// lowercased input.
        /// </summary>
        public Regex Regex
        {
            get
            {
                _regex = new Regex("^" + System.Text.RegularExpressions.Regex.Escape(_ruleText.ToLowerInvariant()).Replace("\\*", ".*").Replace("\\?", "."));
                return _regex;
            }
            set { _regex = value; }
        }

        public EventRule()
        {
            _rFCType = 0;
            _ruleText = "";
        }
    }

    [Serializable]
    public class EventsRulesManager
    {
        private List<EventRule> _eventsRules;

        [XmlArray("Rules")]
        [XmlArrayItem("EventsRules", typeof(EventRule))]
        public List<EventRule> EventsRules
        {
            get { return _eventsRules; }
            set { _eventsRules = value; }
        }

        public EventsRulesManager()
        {
            _eventsRules = new List<EventRule>();
        }

        /// <summary>
        /// True when any rule both matches the lowercased text and has the same RFC type. An empty
        /// rule list discards nothing, and a null ruleText throws.
        /// </summary>
        public bool DiscardEventRulesTest(string ruleText, int RFCType)
        {
            foreach (EventRule eventRule in _eventsRules)
            {
                ruleText = ruleText.ToLowerInvariant();

                if (eventRule.Regex.IsMatch(ruleText) && RFCType == eventRule.RFCType)
                {
                    return true;
                }
               
            }
            return false;
        }
    }
}
