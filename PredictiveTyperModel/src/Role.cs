/*
 * Defines an abstract base for a role with a start time, an end time and a name. A role created
 * without an end gets DateTime.MaxValue, and FinishRole closes it at the current local time.
 */
using System;

namespace PredictiveTyper.Model
{
    [Serializable]
    public abstract class Role
    {
        private DateTime roleStart;
        private DateTime roleEnd;
        private string roleName;

        public DateTime RoleStart
        {
            get { return roleStart; }
        }

        public DateTime RoleEnd
        {
            get { return roleEnd; }
        }

        public string RoleName
        {
            get { return roleName; }
            set { roleName = value; }
        }

        public Role(DateTime start, string name)
        {
            this.roleStart = start;
            // MaxValue serves as the end of a role that has not finished yet.
            this.roleEnd = DateTime.MaxValue;
            this.roleName = name;
        }

        public Role(DateTime start, DateTime end, string name)
        {
            this.roleStart = start;
            this.roleEnd = end;
            this.roleName = name;
        }

        public void FinishRole()
        {
            // Uses local time and overwrites any end given to the constructor, even if that end
            // was earlier.
            this.roleEnd = DateTime.Now;
        }
    }
}
