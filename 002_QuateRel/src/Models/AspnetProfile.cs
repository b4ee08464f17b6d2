using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A profile row holding only the user's Guid.
    /// </summary>
    public class AspnetProfile
    {
        public Guid UserId { get; set; }
    }
}
