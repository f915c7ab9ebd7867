/*
 * Groups dictionary words by length and builds one SpellNode per length. To find corrections, it
 * queries the nodes whose lengths lie within offset of the input and keeps words whose
 * Damerau-Levenshtein distance is at most offset, grouped by that distance. All words must be
 * added with AddWord before GenerateRoot runs, and GenerateRoot must run before GenerateCands.
 */
using System;
using System.Collections.Generic;

namespace PredictiveTyper.Model
{
    public class SpellChecker
    {
        Dictionary<int, List<String>> words;
        int maxLen;
        List<SpellNode> roots;


        public SpellChecker()
        {
            words = new Dictionary<int, List<string>>();
            maxLen = 0;
        }

        public void AddWord(String s)
        {
            int len = s.Length;
            if (!words.ContainsKey(len))
            {
                words.Add(len, new List<string>());
            }
            words[len].Add(s);
            if (len > maxLen)
                maxLen = len;
        }

        /// <summary>
        /// The index in roots equals word length, with null where no word has that length. The
        /// first word of each length becomes the node's root and is removed from the stored list,
        /// and the rest of that list is passed to the node.
        /// </summary>
        public void GenerateRoot()
        {
            roots = new List<SpellNode>();
            for(int i=0; i<= maxLen; i++)
            {
                if(words.ContainsKey(i))
                {
                    List<string> temp = words[i];
                    String root = temp[0];
                    temp.RemoveAt(0);
                    roots.Add(new SpellNode(root, temp));
                }
                else
                    roots.Add(null);
                
            }
        }

        public Dictionary<int, List<String>> GenerateCands(String s, int offset)
        {
            List<String> cands = new List<String>();
            int lower = s.Length;
            // Only lengths from s.Length - offset to s.Length + offset are searched, because the
            // distance is at least the length difference; "cat" with offset 1 checks lengths 2 to
            // 4.
            for(int i = -offset + lower; i <= offset+ lower; i++)
            {
                if (i >= 0 && i < roots.Count && roots[i] != null)
                {
                    cands.AddRange(roots[i].GenerateCands(s, offset));
                }
            }

            Dictionary<int, List<String>> sortedCands = new Dictionary<int, List<String>>();
            // Every distance from 0 to offset gets a list, possibly empty, so callers can index
            // any of them.
            for (int i = 0; i <= offset; i++)
                sortedCands.Add(i, new List<String>());
            foreach (String item in cands)
            {
                int dist = SpellNode.DamerauLevenshteinDistance(s, item);
                if (dist <= offset)
                    sortedCands[dist].Add(item);
            }
            return sortedCands;
        }
    }
}
