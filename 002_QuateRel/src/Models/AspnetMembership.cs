using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A membership row holding a user Guid and a salt text, tied to one application by
    /// ApplicationId.
    /// </summary>
    public class AspnetMembership
    {
        public Guid UserId { get; set; }
        public string PasswordSalt { get; set; }
        public Guid ApplicationId { get; set; }

        public virtual AspnetApplications Application { get; set; }
    }
}
