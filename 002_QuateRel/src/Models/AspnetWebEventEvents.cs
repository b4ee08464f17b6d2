using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A web event row holding only its text EventId.
    /// </summary>
    public class AspnetWebEventEvents
    {
        public string EventId { get; set; }
    }
}
