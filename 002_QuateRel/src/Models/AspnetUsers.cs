using System;
using System.Collections.Generic;

namespace QuateRel.Models
{
    /// <summary>
    /// A user of one application, keyed by a Guid, with a name, a lowered name and a last-activity
    /// date kept as text rather than DateTime. Its roles are reached through AspnetUsersInRoles;
    /// the constructor starts that collection, the personalization rows and Funcionarios empty.
    /// </summary>
    public class AspnetUsers
    {
        public AspnetUsers()
        {
            AspnetPersonalizationPerUser = new HashSet<AspnetPersonalizationPerUser>();
            AspnetUsersInRoles = new HashSet<AspnetUsersInRoles>();
            Funcionarios = new HashSet<Funcionarios>();
        }

        public Guid UserId { get; set; }
        public Guid ApplicationId { get; set; }
        public string UserName { get; set; }
        public string LastActivityDate { get; set; }
        public string LoweredUserName { get; set; }

        public virtual AspnetApplications Application { get; set; }
        public virtual ICollection<AspnetPersonalizationPerUser> AspnetPersonalizationPerUser { get; set; }
        public virtual ICollection<AspnetUsersInRoles> AspnetUsersInRoles { get; set; }
        public virtual ICollection<Funcionarios> Funcionarios { get; set; }
    }
}
