/*
 * A named category with a fixed ID. Only the name can change: through UpdateName, or directly by
 * subclasses through the protected field.
 */
using System;

namespace PredictiveTyper.Model
{
    [Serializable]
    public class Category
    {
        protected string name;
        private string id;

        public string Name
        {
            get { return name; }
        }

        public string ID
        {
            get { return id; }
        }

        public Category(string name, string id)
        {
            this.name = name;
            this.id = id;
        }

        public void UpdateName(string name)
        {
            this.name = name;
        }
    }
}
