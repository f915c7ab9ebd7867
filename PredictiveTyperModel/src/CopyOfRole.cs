/*
 * Holds a role's name and the period it is held: a start date, and an end date that stays at
 * DateTime.MaxValue until FinishRole sets it to the current time. Only the name can be changed
 * from outside after construction.
 */
using System;

namespace PredictiveTyper.Model
{
    /// <summary>
    /// Tem informação importante que partilham entre si, como o nome, as datas que estes pertenceram às Roles
    /// </summary>
    
    public abstract class CopyOfRole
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


        public CopyOfRole(DateTime start, string name)
        {
            this.roleStart = start;
            // DateTime.MaxValue stands for a role with no end yet. FinishRole later overwrites it,
            // and RoleEnd has no setter.
            this.roleEnd = DateTime.MaxValue;
            this.roleName = name;
        }


        public CopyOfRole(DateTime start, DateTime end, string name)
        {
            this.roleStart = start;
            this.roleEnd = end;
            this.roleName = name;
        }


        public void FinishRole()
        {
            this.roleEnd = DateTime.Now;
        }

    }
}
