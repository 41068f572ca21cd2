/*
 * Reply describing a timer on an object, with integer counters, a start stamp held as a long, and
 * status and object identifiers as strings. TimerObjectAttributes separately names a table and its
 * status, start and end date columns.
 */
using Newtonsoft.Json;

namespace CYSANOR.PortableCore.ResponseEntities
{
    public class TimerResponse : ResponseEntityBase
    {
        /// <summary>
        /// Timer state for an object; nothing here fixes the units of these values.
        /// </summary>
        public int TimerValue { get; set; }

        public int TimerPauseValue { get; set; }

        public int TimerPauseValueContinuing { get; set; }

        public long TimerDateStart { get; set; }

        public string TimerStatusCode { get; set; }

        public string TimerObjectTypeID { get; set; }

        public string TimerObjectID { get; set; }
    }

    public class TimerObjectAttributes
    {
        public string TableName { get; set; }
        public string TimerStatusColumnName { get; set; }
        public string StartDateColumnName { get; set; }
        public string EndDateColumnName { get; set; }
    }
}
