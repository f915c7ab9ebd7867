/*
 * Records a sequence of words with an occurrence count and a probability. It compares n-grams by
 * count, so lists of them can be sorted by frequency.
 */
using System;

namespace PredictiveTyper.Model
{
    public class NGram: IComparable<NGram>
    {
        private float probability;

        public float Probability {
            get { return probability; }
            set { probability = value; }
        }
        private int occurences;

        public int Occurences {
            get { return occurences; }
            set { occurences = value; }
        }
        
        private string[] words;

        public string[] Words {
            get { return words; }
            set { words = value; }
        }
        private int order;
        
        public NGram(int order, string[] words)
        {
            this.order = order;
            this.words = words;
            // A new n-gram counts as seen once.
            this.occurences = 1;
        }
        
        /// <summary>
        /// Joins the words with '|', e.g. {"the","big","dog"} gives "the|big|dog".
        /// </summary>
        public string Key {
            get { 
                return string.Join("|",words);
            }
        }
        /// <summary>
        /// Drops the last word: {"the","big","dog"} gives "the|big", and a single word gives an
        /// empty string.
        /// </summary>
        public string ParentKey {
            get { 
                return string.Join("|",words,0,words.Length-1);
            }
        }
        
        /// <summary>
        /// Ascending by Occurences, so List.Sort puts the rarest first.
        /// </summary>
        public int CompareTo(NGram rhs){
            return this.Occurences.CompareTo(rhs.Occurences);
        }
        
        
    }
}
