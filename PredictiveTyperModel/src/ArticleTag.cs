/*
 * Holds one named entity tag of kind person, location or organization, with a name, a list of
 * alternative names and a string ID. Equality rests only on the ID: Equals, ==, != and GetHashCode
 * all use it. As a result, List lookups such as Contains and Remove treat two instances with the
 * same ID as one tag, even when their names differ.
 */
using System;
using System.Collections.Generic;

namespace PredictiveTyper.Model
{
    [Serializable]
    public class ArticleTag
    {
        #region Public properties
        public String ID { get { return id; } }
        public enum TagType {PERSON,LOCATION,ORGANIZATION};
        public TagType Type{get{ return type;}}
        public String Name{get{ return name;}}
        public List<String> Aliases { get { return aliases; } }
        #endregion
        #region Constructor
        /// <summary>
        /// The aliases list is kept by reference, not copied, so later changes the caller makes to
        /// it show through Aliases.
        /// </summary>
        public ArticleTag(String name, TagType type,List<string> aliases,string id)
        { 
            this.name = name;
            this.type = type;
            this.id = id;
            this.aliases = aliases;
        }
        #endregion 
        #region Methods
        /// <summary>
        /// The ID is left unchanged, so the tag's equality and hash code stay the same after an
        /// update.
        /// </summary>
        public void UpdateTag(String name, TagType type, List<string> aliases)
        {
            this.name = name;
            this.type = type;
            this.aliases = aliases;
        }
        public override bool Equals(object tag)
        {
            if (tag == null)
            {
                return false;
            }
            if (!(tag is ArticleTag))
            {
                return false;
            }
            if ((tag as ArticleTag).ID == this.ID)
            {
                return true;
            }
            return false;
        }

        public static bool operator ==(ArticleTag a, ArticleTag b)
        {
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // Casting to object keeps these null tests from calling this operator again;
            // ReferenceEquals above has already returned true when both are null.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.id == b.id;
        }

        public static bool operator !=(ArticleTag a, ArticleTag b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            return this.id.GetHashCode();
        }

        public override String ToString()
        {
            return this.Name;
        }
        #endregion
        #region Private Attributes
        private string id;
        private TagType type;
        private String name;
        private List<String> aliases;
        #endregion
    }
}
