/*
 * Ties a category to its parent main category, which is set once in the constructor and shown
 * before the category's own name in ToString.
 */
using System;

namespace PredictiveTyper.Model
{
    [Serializable]
    public class SubCategory : Category
    {
        private MainCategory parent;
        public MainCategory Parent
        {
            get 
            { 
                return parent;
            }
        }

        public SubCategory(string name, string id, MainCategory parent)
            : base(name, id)
        {
            this.parent = parent;
        }

        public override string ToString()
        {
            // Example: parent "Sport" and name "Tennis" give "Sport -> Tennis".
            return parent.Name + " -> " + name;
        }
    }
}
