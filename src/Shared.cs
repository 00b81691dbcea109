using System;

namespace Obsalin.Shared
{
    /// <summary>A listing page whose contact is still to be read.</summary>
    public class LeadTarget
    {
        public string Url { get; set; }
    }

    public class Lead
    {
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Url { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Url { get; set; }
        public string Message { get; set; }
    }
}
