using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A path keyed by a Guid, with the shared and the per-user personalization rows that carry its
    /// PathId. The constructor starts both collections empty, so neither begins as null.
    /// </summary>
    public class AspnetPaths
    {
        public AspnetPaths()
        {
            AspnetPersonalizationAllUsers = new HashSet<AspnetPersonalizationAllUsers>();
            AspnetPersonalizationPerUser = new HashSet<AspnetPersonalizationPerUser>();
        }

        public Guid PathId { get; set; }

        public virtual ICollection<AspnetPersonalizationAllUsers> AspnetPersonalizationAllUsers { get; set; }
        public virtual ICollection<AspnetPersonalizationPerUser> AspnetPersonalizationPerUser { get; set; }
    }
}
