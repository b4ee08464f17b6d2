using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A role of one application, keyed by a Guid, with a name and a lowered name.
    /// AspnetUsersInRoles holds its user links and is started empty by the constructor.
    /// </summary>
    public class AspnetRoles
    {
        public AspnetRoles()
        {
            AspnetUsersInRoles = new HashSet<AspnetUsersInRoles>();
        }

        public Guid RoleId { get; set; }
        public Guid ApplicationId { get; set; }
        public string RoleName { get; set; }
        public string LoweredRoleName { get; set; }

        public virtual AspnetApplications Application { get; set; }
        public virtual ICollection<AspnetUsersInRoles> AspnetUsersInRoles { get; set; }
    }
}
