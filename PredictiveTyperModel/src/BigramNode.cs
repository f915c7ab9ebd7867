/*
 * Holds one word's occurrence count and a map from the words that followed it to how often each
 * did, forming the second level of the bigram table that BigramRoot keeps. Follower counts are
 * added and subtracted one word at a time, and a follower is dropped once its count falls below 1.
 * Followers can also be listed by prefix. Serialize writes only the follower block, because the
 * node's own count is written by the caller ahead of it; UnserializeChilds must therefore be
 * called on a node already built with that count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace PredictiveTyper.Model
{
    /// <summary>
    /// Nodes compare by their own occurrence count only; the follower maps play no part in the
    /// ordering.
    /// </summary>
    public class BigramNode : IComparable<BigramNode>
    {
        private int occurences;

        public int Occurences
        {
            get { return occurences; }
            set { occurences = value; }
        }
        /// <summary>
        /// Maps each follower word to the number of times it was seen after this node's word;
        /// RemoveChild deletes any entry that drops below 1, so stored values stay at 1 or more.
        /// </summary>
        private Dictionary<String, int> childs;

        internal Dictionary<String, int> Childs
        {
            get { return childs; }
            set { childs = value; }
        }

        public BigramNode(int occurences)
        {
            this.occurences = occurences;
            childs = new Dictionary<string, int>();
        }

        public int CompareTo(BigramNode rhs)
        {
            return this.occurences.CompareTo(rhs.occurences);
        }

        /// <summary>
        /// Counts accumulate: adding "b" with 2 and then with 3 leaves "b" at 5.
        /// </summary>
        public void AddChild(String text, int occurences)
        {
            if (!childs.ContainsKey(text))
                childs.Add(text,occurences);
            else
                childs[text] += occurences;
        }

        /// <summary>
        /// Unknown followers are ignored; a count of 2 minus 3 gives -1, which is below 1, so the
        /// entry is removed rather than kept negative.
        /// </summary>
        public void RemoveChild(String text, int occurences)
        {
            if (!childs.ContainsKey(text))
                return;
            childs[text] -= occurences;
            if (childs[text] < 1)
                childs.Remove(text);
        }
        
        public bool HasChild(String text)
        {
                return childs.ContainsKey(text);
        }

        /// <summary>
        /// Returns the same string that was passed in when it is a known follower, otherwise null;
        /// no count comes back.
        /// </summary>
        public String GetChild(String text)
        {
            if (childs.ContainsKey(text))
                return text;
            return null;
        }


        /// <summary>
        /// Returns a new dictionary, so changing the result does not touch this node; an empty
        /// prefix matches every follower.
        /// </summary>
        public Dictionary<String,int> GetChildsByPrefix(String text)
        {
            Dictionary<String, int> result = new Dictionary<string, int>();
            foreach (KeyValuePair<string,int> s in childs)
            {
                if (s.Key.StartsWith(text, StringComparison.InvariantCulture))
                    result.Add(s.Key,s.Value);
            }
            return result;

        }

        /// <summary>
        /// Writes an Int32 follower count, then a length-prefixed string and an Int32 value for
        /// each follower, in the order UnserializeChilds reads them back.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(childs.Count);
            foreach (KeyValuePair<string, int> bc in childs)
            {
                bw.Write(bc.Key);
                bw.Write(bc.Value);
            }
        }

        

        public void UnserializeChilds(BinaryReader br)
        {
            childs = new Dictionary<String, int>();
            int numberOfChilds = br.ReadInt32();
            for(int i=0; i<numberOfChilds; i++)
            {
                // Interning lets equal follower strings loaded into many nodes share one instance.
                String key = String.Intern(br.ReadString());
                childs.Add(key, br.ReadInt32());
            }
        }

    }
}
