namespace dalvaLin.PrintersMonitor.Business.Events.HtmlHelpers
{
    /// <summary>
    /// The section of a page that a label is looked for in, named by the text that opens it.
    /// </summary>
    public class Walk
    {
        public string Section { get; }

        public Walk(string section)
        {
            Section = section;
        }
    }
}
