/*
 * Wraps a BigramRoot together with the model's order, total word count and name, and reads or
 * writes them as one binary file. A model is built either from its parts or from a file. The file
 * constructor catches every error. WordCount and HasWord pass straight to the root, so they need
 * Bigrams to be non-null.
 */
using System;
using System.IO;

namespace PredictiveTyper.Model
{
    /// <summary>
    /// A word-pair model: the order, the total word count and the name, then the BigramRoot.
    /// </summary>
    public class LangModel
    {
        private BigramRoot bigrams;
        private int order;
        private int totalOccurences;
        private string name;

        public BigramRoot Bigrams
        {
            get { return bigrams; }
        }

        public int Order
        {
            get { return order; }
        }

        public int TotalOccurences
        {
            get { return totalOccurences; }
        }

        public LangModel(BigramRoot bigrams, int order, int totalOccurences, string name)
        {
            this.bigrams = bigrams;
            this.order = order;
            this.totalOccurences = totalOccurences;
            this.name = name;
        }

        /// <summary>
        /// Loads a saved model; a missing or unreadable file leaves Bigrams null.
        /// </summary>
        public LangModel(string fileName)
        {
            try
            {
                // Fields are read in the order Serialize writes them: two Int32 values, a
                // length-prefixed string, then the root's children.
                using (BinaryReader br = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read)))
                {
                    order = br.ReadInt32();
                    totalOccurences = br.ReadInt32();
                    name = br.ReadString();
                    BigramRoot root = new BigramRoot();
                    root.UnserializeChilds(br);
                    // The root is stored only after all its children are read. After a failure,
                    // however, order, total and name may still hold the values read before the
                    // error.
                    bigrams = root;
                }
            }
            catch (Exception)
            {
                bigrams = null;
            }
        }

        public void AddTotalOccurences(int count)
        {
            totalOccurences += count;
        }

        public void Serialize(string fileName)
        {
            // FileMode.Create replaces any existing file of that name. A failure while writing can
            // leave a partly written file.
            using (BinaryWriter bw = new BinaryWriter(new FileStream(fileName, FileMode.Create)))
            {
                bw.Write(order);
                bw.Write(totalOccurences);
                bw.Write(name);
                bigrams.Serialize(bw);
            }
        }

        public int WordCount(string word)
        {
            return bigrams.WordCount(word);
        }

        public bool HasWord(string word)
        {
            return bigrams.HasWord(word);
        }
    }
}
