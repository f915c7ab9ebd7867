/*
 * Defines a role named "Journalist" that tracks which main categories the journalist is
 * responsible for. The list starts empty, and a category whose ID is already present is rejected.
 */
using System;
using System.Collections.Generic;

namespace PredictiveTyper.Model
{
    [Serializable]
    public class Journalist: Role
    {
        private List<MainCategory> responsibility;

        public List<MainCategory> Responsibility
        {
            // Returns the same list instance that AddCategory checks and fills.
            get { return responsibility; }
        }

        public Journalist(DateTime start)
            : base(start, "Journalist")
        {
            responsibility = new List<MainCategory>();
        }

        public Journalist(DateTime start, DateTime end)
            : base(start, end, "Journalist")
        {
            responsibility = new List<MainCategory>();
        }

        public void AddCategory(MainCategory category)
        {
            // Duplicates are found by ID, not by reference, so two separate MainCategory objects
            // with the same ID count as the same category. Throwing leaves the list unchanged.
            foreach (MainCategory mc in responsibility)
            {
                if (mc.ID == category.ID)
                {
                    throw new Exception("Responsibility already assigned.");
                }
            }
            responsibility.Add(category);
        }

        /// <summary>
        /// Empties the list without ending the role, so categories can be assigned again
        /// afterwards.
        /// </summary>
        public void ClearResponsabilities()
        {
            responsibility.Clear();
        }

    }
}
