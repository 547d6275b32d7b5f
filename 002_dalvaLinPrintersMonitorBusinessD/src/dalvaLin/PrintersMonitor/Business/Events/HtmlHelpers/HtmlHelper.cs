using System;
using System.Net.Http;

namespace dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers
{
    /// <summary>
    /// Downloads a page and reads the numbers written to the right of its labels, section by
    /// section.
    /// </summary>
    public class HtmlHelper
    {
        public string Content { get; set; }

        /// <summary>
        /// The number found by the last GetValueAtRigthOf.
        /// </summary>
        public int ValueBuffer { get; private set; }

        public HtmlHelper()
        {
            Content = string.Empty;
        }

        /// <summary>
        /// Loads the page into Content; false when it cannot be had.
        /// </summary>
        public bool Download(string url)
        {
            try
            {
                Content = new HttpInspector(url).RequestHTML();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void ClearAll()
        {
            ValueBuffer = 0;
        }

        /// <summary>
        /// The first number after the label that follows the walk's section in Content, case
        /// ignored; false when the section, the label or a number after it is missing.
        /// </summary>
        public bool GetValueAtRigthOf(string label, Walk walk)
        {
            string text = Content.ToLowerInvariant();
            int section = text.IndexOf(walk.Section.ToLowerInvariant());
            int position = section < 0 ? -1 : text.IndexOf(label.ToLowerInvariant(), section);

            if (position < 0 || !HtmlParser.TryReadNumberAfter(text, position + label.Length, out int value))
            {
                return false;
            }

            ValueBuffer = value;
            return true;
        }
    }
}
