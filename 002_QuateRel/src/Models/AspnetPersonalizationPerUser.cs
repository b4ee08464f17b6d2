using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A personalization row with its own Guid, tying one path to one user through PathId and
    /// UserId.
    /// </summary>
    public class AspnetPersonalizationPerUser
    {
        public Guid Id { get; set; }
        public Guid PathId { get; set; }
        public Guid UserId { get; set; }

        public virtual AspnetPaths Path { get; set; }
        public virtual AspnetUsers User { get; set; }
    }
}
