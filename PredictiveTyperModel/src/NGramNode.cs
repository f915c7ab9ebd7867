/*
 * Implements a node of an n-gram tree that stores a probability and holds child nodes keyed by
 * text. Children start in one flat bucket named "all". Once that bucket passes 3000 entries, the
 * node switches for good to a two-level layout: first by the text's first two characters, then by
 * the remainder. Insertion, lookup and prefix search each branch on the hierarchy flag to read the
 * matching layout. Serialize and UnserializeChilds walk the tree depth-first in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace PredictiveTyper.Model
{
    public class NGramNode: IComparable<NGramNode>
    {
        private bool hierarchy;
        private float probability;
        /// <summary>
        /// The outer key is "all" in flat mode, or a prefix of up to two characters in hierarchy
        /// mode. The inner key is the full text in flat mode, or the remainder after that prefix.
        /// </summary>
        private Dictionary<string, Dictionary<string, NGramNode>> childs;

        /// <summary>
        /// Splits off the bucket key. For example, "the" gives key "th" with rest "e", while "a" is
        /// its own key with an empty rest.
        /// </summary>
        private static string GetKey(string text)
        {
            if (text.Length < 2)
            {
                return text;
            }

            return text.Substring(0, 2);
        }

        public float Probability
        {
            get { return probability; }
        }

        /// <summary>
        /// Assigning a map does not change the hierarchy flag, so the new map must already use the
        /// layout the flag expects.
        /// </summary>
        internal Dictionary<string, Dictionary<string, NGramNode>> Childs
        {
            get { return childs; }
            set { childs = value; }
        }

        public NGramNode(float probability)
        {
            this.probability = probability;

            childs = new Dictionary<string, Dictionary<string, NGramNode>>();
            // Flat mode reads and writes this bucket without checking that it exists, so it is
            // created up front.
            childs.Add("all", new Dictionary<string, NGramNode>());
        }

        public int CompareTo(NGramNode rhs)
        {
            // Orders nodes by probability in ascending order.
            return this.probability.CompareTo(rhs.probability);
        }

        private void AddChildHierarchy(string text, float probability)
        {
            string key = GetKey(text);
            string rest = "";
            if (key.Length < text.Length)
            {
                rest = text.Substring(key.Length);
            }

            if (!childs.ContainsKey(key))
            {
                childs.Add(key, new Dictionary<string, NGramNode>());
            }

            // If a child already exists for this text, it is kept and its probability is not
            // updated.
            if(!childs[key].ContainsKey(rest)){
                childs[key].Add(rest, new NGramNode(probability));
            }
        }

        private void AddChildFlat(string text, float probability)
        {
            if (!childs["all"].ContainsKey(text))
            {
                childs["all"].Add(text, new NGramNode(probability));
            }
            // This check runs after every flat insert, so adding the 3001st distinct text triggers
            // the conversion.
            if (childs["all"].Count > 3000)
            {
                MakeHierarchy();
            }
        }

        public void AddChild(string text, float probability)
        {
            if (hierarchy)
            {
                AddChildHierarchy(text, probability);
            }
            else
            {
                AddChildFlat(text, probability);
            }
        }

        /// <summary>
        /// Moves every existing child node object into the prefix/remainder layout; for example,
        /// "house" ends up in childs["ho"]["use"].
        /// </summary>
        private void MakeHierarchy()
        {
            Dictionary<string, Dictionary<string, NGramNode>> tmp = childs;
            childs = new Dictionary<string, Dictionary<string, NGramNode>>();
            hierarchy = true;

            foreach (KeyValuePair<string, Dictionary<string, NGramNode>> pair in tmp)
            {
                foreach (KeyValuePair<string, NGramNode> pair2 in pair.Value)
                {
                    string key = GetKey(pair2.Key);
                    string rest = "";
                    if (key.Length < pair2.Key.Length)
                    {
                        rest = pair2.Key.Substring(key.Length);
                    }

                    if (!childs.ContainsKey(key))
                    {
                        childs.Add(key, new Dictionary<string, NGramNode>());
                    }

                    // These adds cannot collide, because prefix plus remainder rebuilds each
                    // distinct original key.
                    childs[key].Add(rest, pair2.Value);
                }
            }

            hierarchy = true;
        }

        public bool HasChild(string text)
        {
            if (!hierarchy)
            {
                return childs["all"].ContainsKey(text);
            }
            else
            {
                string key = GetKey(text);
                string rest = "";
                if (key.Length < text.Length)
                {
                    rest = text.Substring(key.Length);
                }
                if (childs.ContainsKey(key) && childs[key].ContainsKey(rest))
                {
                    return true;
                }
            }
            return false;
        }

        public NGramNode GetChild(string text)
        {
            if (!hierarchy)
            {
                if (childs["all"].ContainsKey(text))
                {
                    return childs["all"][text];
                }
            }
            else
            {
                string key = GetKey(text);
                string rest = "";
                if (key.Length < text.Length)
                {
                    rest = text.Substring(key.Length);
                }

                if (childs.ContainsKey(key) && childs[key].ContainsKey(rest))
                {
                    return childs[key][rest];
                }
            }

            return null;
        }

        public Dictionary<string, NGramNode> GetChildsByPrefix(string text)
        {
            Dictionary<string, NGramNode> resp = new Dictionary<string, NGramNode>();
            // In flat mode the whole bucket is scanned linearly.
            if (!hierarchy)
            {
                foreach (KeyValuePair<string, NGramNode> pair in childs["all"])
                {
                    if (pair.Key.StartsWith(text, StringComparison.InvariantCulture))
                    {
                        resp.Add(pair.Key, pair.Value);
                    }
                }
            }
            else
            {
                string key = GetKey(text);
                string rest = "";
                if (key.Length < text.Length)
                {
                    rest = text.Substring(key.Length);
                }

                // For text of two or more characters, only that prefix's bucket is scanned. For
                // example, "hou" checks childs["ho"] for remainders starting with "u".
                if(key.Length == 2){
                    if (childs.ContainsKey(key))
                    {
                        foreach (KeyValuePair<string, NGramNode> pair in childs[key])
                        {
                            if (pair.Key.StartsWith(rest, StringComparison.InvariantCulture))
                            {
                                resp.Add(key + pair.Key, pair.Value);
                            }
                        }
                        return resp;
                    }
                    return resp;
                }

                // For text shorter than two characters, every bucket whose key starts with it is
                // included, so "" returns all children. Result keys are rebuilt as the bucket key
                // plus the remainder.
                foreach (KeyValuePair<string, Dictionary<string, NGramNode>> pair1 in childs)
                {
                    if (pair1.Key.StartsWith(key, StringComparison.InvariantCulture))
                    {
                        foreach (KeyValuePair<string, NGramNode> pair2 in pair1.Value)
                        {
                            resp.Add(pair1.Key + pair2.Key, pair2.Value);
                        }
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// Writes, for each node, the hierarchy flag and the bucket count. Then, for each bucket,
        /// it writes the key and the entry count, and for each entry the child's probability, its
        /// text and its subtree. The probability of the node this is called on is not written.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(hierarchy);
            bw.Write(childs.Count);
            foreach (KeyValuePair<string, Dictionary<string, NGramNode>> pair in childs)
            {
                bw.Write(pair.Key);
                bw.Write(pair.Value.Count);
                foreach (KeyValuePair<string, NGramNode> pair1 in pair.Value)
                {
                    bw.Write(pair1.Value.probability);

                    bw.Write(pair1.Key);

                    pair1.Value.Serialize(bw);
                }
            }
        }

        /// <summary>
        /// Reads only the children. This node's own probability comes from its constructor, which
        /// matches Serialize.
        /// </summary>
        public void UnserializeChilds(BinaryReader br)
        {
            hierarchy = br.ReadBoolean();
            // Discards any existing children, including the default "all" bucket.
            childs = new Dictionary<string, Dictionary<string, NGramNode>>();
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                string key = br.ReadString();
                childs.Add(key, new Dictionary<string,NGramNode>());

                int count1 = br.ReadInt32();
                for (int j = 0; j < count1; j++)
                {
                    // The probability is read before the text because it was written first. The
                    // constructor call runs before ReadString in the Add below, which keeps that
                    // order.
                    NGramNode nGramNode = new NGramNode(br.ReadSingle());
                    childs[key].Add(br.ReadString(), nGramNode);

                    nGramNode.UnserializeChilds(br);
                }
            }
        }
    }
}
