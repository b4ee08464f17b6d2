using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// The many-to-many link between a user and a role, made of their two Guids.
    /// </summary>
    public class AspnetUsersInRoles
    {
        public Guid UserId { get; set; }
        public Guid RoleId { get; set; }

        public virtual AspnetRoles Role { get; set; }
        public virtual AspnetUsers User { get; set; }
    }
}
