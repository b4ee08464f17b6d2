using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// One shared personalization row, keyed and linked by its PathId.
    /// </summary>
    public class AspnetPersonalizationAllUsers
    {
        public Guid PathId { get; set; }

        public virtual AspnetPaths Path { get; set; }
    }
}
