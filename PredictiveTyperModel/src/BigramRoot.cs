/*
 * Stores word counts in a two-level dictionary keyed first by a word's first three characters and
 * then by the rest, and each entry is a BigramNode that also holds the words seen after it. Every
 * lookup and update splits the word the same way, so "hello" lives under "hel" then "lo", and "at"
 * lives under "at" then the empty string. A word must be added with AddWord before AddBigram can
 * attach followers to it. Prefix queries rebuild full words by joining the two keys, and Serialize
 * and UnserializeChilds write and read the whole table, nodes included, in one matching order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace PredictiveTyper.Model
{
    //predstavlja osnovni cvor u stablu bigram-a
    public class BigramRoot
    {
        private Dictionary<String, Dictionary<String, BigramNode>> bigrams;

        /// <summary>
        /// Every split and the full-key branch in GetWordsByPrefix depend on this length.
        /// </summary>
        private static int KEY_LENGTH = 3;
        /// <summary>
        /// Words shorter than the key length become the key themselves: "ab" gives "ab" with an
        /// empty remainder, while "word" gives "wor".
        /// </summary>
        private static String GetKey(String text)
        {
            if (text.Length < KEY_LENGTH)
                return text;
            return text.Substring(0, KEY_LENGTH);
        }

        public BigramRoot()
        {
            bigrams = new Dictionary<string, Dictionary<string, BigramNode>>();
        }

        /// <summary>
        /// A new word starts a node with the given count; an existing word has its count raised and
        /// keeps its followers.
        /// </summary>
        public void AddWord(String text, int occurences)
        {
            String key = GetKey(text);
            String rem = "";
            if (key.Length < text.Length)
            {
                rem = text.Substring(key.Length);
            }

            if (!bigrams.ContainsKey(key))
                bigrams.Add(key, new Dictionary<string, BigramNode>());

            if (!bigrams[key].ContainsKey(rem))
                bigrams[key].Add(rem, new BigramNode(occurences));
            else
                bigrams[key][rem].Occurences += occurences;
        }

        /// <summary>
        /// Missing words are ignored. The entry is removed once its count drops below 1, taking its
        /// followers with it, but the first-level dictionary is left in place even when it becomes
        /// empty.
        /// </summary>
        public void RemoveWord(String text, int occurences)
        {
            String key = GetKey(text);
            String rem = "";
            if (key.Length < text.Length)
            {
                rem = text.Substring(key.Length);
            }
            if (!bigrams.ContainsKey(key))
                return;

            if (!bigrams[key].ContainsKey(rem))
                return;
            bigrams[key][rem].Occurences -= occurences;
            if (bigrams[key][rem].Occurences < 1)
                bigrams[key].Remove(rem);
        }

        /// <summary>
        /// Followers of a word not yet added are silently dropped, so the parent needs AddWord
        /// first.
        /// </summary>
        public void AddBigram(String parent, String text, int occurences)
        {
            if (HasWord(parent))
                GetBigramNode(parent).AddChild(text, occurences);
        }

        /// <summary>
        /// Takes 1 from the second word's own count as well as from the pair: removing
        /// ("the","cat") lowers "cat" by one and the "cat" follower under "the" by one.
        /// </summary>
        public void RemoveBigram(String w1, String w2)
        {
            RemoveWord(w2, 1);
            if (HasWord(w1))
                GetBigramNode(w1).RemoveChild(w2,1);
        }

        public bool HasWord(String text)
        {
            String key = GetKey(text);
            String rem = "";
            if (key.Length < text.Length) 
            {
                rem = text.Substring(key.Length);
            }

            if (!bigrams.ContainsKey(key))
                return false;
            return bigrams[key].ContainsKey(rem);
        }

        public int WordCount(String text)
        {
            String key = GetKey(text);
            String rem = "";
            if (key.Length < text.Length)
            {
                rem = text.Substring(key.Length);
            }

            if (!bigrams.ContainsKey(key))
                return 0;

            if (bigrams[key].ContainsKey(rem))
                return bigrams[key][rem].Occurences;
            else
                return 0;
        }

        /// <summary>
        /// Returns the live node, so changes made through it alter the table; returns null when the
        /// word is absent.
        /// </summary>
        public BigramNode GetBigramNode(String text)
        {
            String key = GetKey(text);
            String rem = "";
            if (key.Length < text.Length)
            {
                rem = text.Substring(key.Length);
            }

            if (!bigrams.ContainsKey(key))
                return null;

            if (bigrams[key].ContainsKey(rem))
                return bigrams[key][rem];
            else
                return null;
        }


        /// <summary>
        /// The parent is dereferenced without a check, so callers pass a node they have already
        /// confirmed with HasWord.
        /// </summary>
        public Dictionary<String,int> GetBigramsByPrefix(BigramNode parent, String text)
        {
            return parent.GetChildsByPrefix(text);
        }

        /// <summary>
        /// A prefix of three or more characters scans only its one first-level bucket and filters
        /// remainders by the rest of the prefix; shorter prefixes scan every key that starts with
        /// the prefix.
        /// </summary>
        public Dictionary<String,int> GetWordsByPrefix(String text)
        {
            Dictionary<String, int> sugestions = new Dictionary<string, int>();
            String key = GetKey(text);
            String rem = "";
            if (key.Length < text.Length)
            {
                rem = text.Substring(key.Length);
            }

            // For example, "helx" with no "hel" bucket returns an empty result at once.
            if (key.Length==KEY_LENGTH && !bigrams.ContainsKey(key))
                return sugestions;
            if(key.Length==KEY_LENGTH)
            {
                if (bigrams.ContainsKey(key))
                {
                    foreach (KeyValuePair<string, BigramNode> d in bigrams[key])
                    {
                        if (d.Key.StartsWith(rem, StringComparison.InvariantCulture))
                        {
                            sugestions.Add(key + d.Key, d.Value.Occurences);
                        }
                    }
                }
            }
            else
                foreach (KeyValuePair<string, Dictionary<string, BigramNode>> v in bigrams)
                {
                    // For "he", keys "hel" and "her" (and a stored short word "he") all match, and
                    // every remainder under them is returned; an empty prefix therefore returns
                    // every stored word with its count.
                    if (v.Key.StartsWith(key, StringComparison.InvariantCulture))
                    {
                        foreach (KeyValuePair<string, BigramNode> d in v.Value)
                        {
                            sugestions.Add(v.Key + d.Key, d.Value.Occurences);
                        }
                    }
                }
            return sugestions;
        }

        /// <summary>
        /// For each bucket this writes the key and the entry count, then for each entry its own
        /// count, its remainder and the node's follower block, in exactly the order
        /// UnserializeChilds reads them.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(bigrams.Count);
            foreach (KeyValuePair<String, Dictionary<string, BigramNode>> v in bigrams)
            {
                bw.Write(v.Key);
                bw.Write(v.Value.Count);
                foreach (KeyValuePair<string, BigramNode> d in v.Value)
                {
                    bw.Write(d.Value.Occurences);
                    bw.Write(d.Key);
                    d.Value.Serialize(bw);
                }
            }
        }

        /// <summary>
        /// Collects words seen more than five times and maps each to 1 rather than to its count, so
        /// a word with 6 occurrences is included and one with 5 is not.
        /// </summary>
        public Dictionary<String, int> GetAllWord()
        {
            Dictionary<String, int> sugestions = new Dictionary<string, int>();

            foreach (KeyValuePair<string, Dictionary<string, BigramNode>> v in bigrams)
            {
                foreach (KeyValuePair<string, BigramNode> d in v.Value)
                {
                    String k = v.Key + d.Key;
                    if (!sugestions.ContainsKey(k) && d.Value.Occurences > 5)
                    {
                        sugestions.Add(k, 1);
                    }
                }
            }

            return sugestions;

            
        }

        /// <summary>
        /// Replaces the whole table. Each node is built from the count read first, the remainder
        /// comes next, and then the node reads its own follower block, mirroring Serialize.
        /// </summary>
        public void UnserializeChilds(BinaryReader br)
        {
            bigrams = new Dictionary<String, Dictionary<string, BigramNode>>();
            int size = br.ReadInt32();
            for (int i = 0; i < size; i++)
            {
                String key = br.ReadString();
                bigrams.Add(key, new Dictionary<string, BigramNode>());
                int size2 = br.ReadInt32();
                for (int j = 0; j < size2; j++)
                {
                    BigramNode temp = new BigramNode(br.ReadInt32());
                    bigrams[key].Add(String.Intern(br.ReadString()), temp);
                    temp.UnserializeChilds(br);
                }
            }
            GC.Collect();
        }
    }
}
