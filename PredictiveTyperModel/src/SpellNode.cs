/*
 * Builds a search tree over a word list for finding words near a query. Each node holds one word
 * and, at child index d, a subtree of the words whose approximate distance from it is d. Both
 * building and searching use DamerauLevenshteinDistanceApprox. GenerateCands visits only children
 * whose index lies near the query's distance from the node. The class also offers a full
 * Damerau-Levenshtein distance as a static helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PredictiveTyper.Model
{
    public class SpellNode
    {
        private string word;
        private List<SpellNode> childs;

        public SpellNode(string word, List<string> childs)
        {
            // Interning makes equal words share one string instance across nodes. An empty list
            // leaves childs null, which GenerateCands treats as a leaf.
            this.word = string.Intern(word);
            if (childs.Count > 0)
            {
                GenerateChilds(childs);
            }

        }

        private void GenerateChilds(List<string> childs)
        {
            // Groups the words by distance from this node's word. max is the largest distance
            // seen, so childs gets indexes 0..max.
            Dictionary<int, List<string>> d = new Dictionary<int, List<string>>();
            int i;
            int max = 0;
            for (int j = 0; j < childs.Count; j++)
            {
                i = DamerauLevenshteinDistanceApprox(this.word, childs[j]);
                if (i > max)
                {
                    max = i;
                }
                if (!d.ContainsKey(i))
                {
                    d.Add(i, new List<string>());
                }
                d[i].Add(childs[j]);
            }
            this.childs = new List<SpellNode>();
            // Slot j holds the subtree for distance j, or null when no word has it. The first word
            // of a group becomes that child's word and the rest go below it. E.g. node "cat" with
            // "act", "cot", "dog" gets distances 0, 2 and 6, so childs is [act, null, cot, null,
            // null, null, dog].
            for (int j = 0; j <= max; j++)
            {
                if (d.ContainsKey(j))
                {
                    List<string> list = d[j];
                    if (list.Count == 0)
                    {
                        this.childs.Add(null);
                    }
                    else
                    {
                        string ss = list[0];
                        list.RemoveAt(0);
                        this.childs.Add(new SpellNode(ss, list));
                    }
                }
                else
                {
                    this.childs.Add(null);
                }
            }
        }

        public List<string> GenerateCands(string s, int offset)
        {
            List<string> res = new List<string>();
            // With offset k, the node's word is kept when its distance from s is at most 2k, and
            // only children at indexes i-2k..i+2k are searched. E.g. query "cot" at node "cat"
            // with k=1: i=2, so "cat" is kept and slots 0 to 4 are visited.
            int i = DamerauLevenshteinDistanceApprox(this.word, s);
            if (i <= offset * 2)
            {
                res.Add(word);
            }
            if (this.childs == null)
            {
                return res;
            }
            for (int j = i - offset * 2; j <= i + offset * 2; j++)
            {
                if (j >= 0 && j < this.childs.Count && this.childs[j] != null)
                {
                    res.AddRange(this.childs[j].GenerateCands(s, offset));
                }
            }

            return res;
        }

        /// <summary>
        /// Counts target characters absent from source's character set, plus distinct source
        /// characters never seen in target. Order is ignored. E.g. "cat" to "cart" gives 1, and
        /// "ab" to "ba" gives 0. It is not symmetric: "a" to "bb" gives 3, but "bb" to "a" gives 2.
        /// </summary>
        public static int DamerauLevenshteinDistanceApprox(string source, string target)
        {
            HashSet<char> hs1 = new HashSet<char>();
            HashSet<char> hs2;
            int i;
            int limit;
            for (i = 0, limit = source.Length; i < limit; i++)
            {
                hs1.Add(source[i]);
            }
            hs2 = new HashSet<char>(hs1);

            int res = 0;

            for (i = 0, limit = target.Length; i < limit; i++)
            {
                if (hs1.Contains(target[i]))
                {
                    hs2.Remove(target[i]);
                }
                else
                {
                    res++;
                }
            }

            return res + hs2.Count;

        }

        /// <summary>
        /// Edit distance allowing insertions, deletions, substitutions and swaps of adjacent
        /// characters, with other edits between swapped characters. The matrix is shifted by one
        /// row and column so that row and column 0 can hold the INF border.
        /// </summary>
        public static int DamerauLevenshteinDistance(String source, String target)
        {
            if (String.IsNullOrEmpty(source))
            {
                if (String.IsNullOrEmpty(target))
                    return 0;
                return target.Length;
            }
            if (String.IsNullOrEmpty(target)) return source.Length;

            int lenSource = source.Length;
            int lenTarget = target.Length;
            int[,] matrix = new int[lenSource + 2, lenTarget + 2];
            // INF, the sum of both lengths, exceeds any real distance, so the border never wins a
            // Min.
            int INF = lenSource + lenTarget;
            matrix[0, 0] = INF;
            for (int i = 0; i <= lenSource; i++)
            {
                matrix[i + 1, 1] = i;
                matrix[i + 1, 0] = INF;
            }
            for (int j = 0; j <= lenTarget; j++)
            {
                matrix[1, j + 1] = j;
                matrix[0, j + 1] = INF;
            }

            // last_row maps each character to the last source row where it occurred, or 0 for
            // none. last_match_col is the last target column in this row that matched source[i-1].
            SortedDictionary<Char, int> last_row = new SortedDictionary<Char, int>();

            foreach (Char cs in (source + target))
                if (!last_row.ContainsKey(cs))
                    last_row.Add(cs, 0);

            for (int i = 1; i <= lenSource; i++)
            {
                int last_match_col = 0;
                for (int j = 1; j <= lenTarget; j++)
                {
                    int i1 = last_row[target[j - 1]];
                    int j1 = last_match_col;
                    if (source[i - 1] == target[j - 1])
                    {
                        matrix[i + 1, j + 1] = matrix[i, j];
                        last_match_col = j;
                    }
                    else
                    {
                        matrix[i + 1, j + 1] = Math.Min(matrix[i, j], Math.Min(matrix[i + 1, j], matrix[i, j + 1])) + 1;
                    }
                    // Swap case: the cost at the earlier matching cell (i1, j1), plus the source
                    // characters skipped between, one swap, and the target characters skipped
                    // between. E.g. "ab" to "ba" gives 1.
                    matrix[i + 1, j + 1] = Math.Min(matrix[i + 1, j + 1], matrix[i1, j1] + (i - i1 - 1) + 1 + (j - j1 - 1));
                }
                last_row[source[i - 1]] = i;
            }
            return matrix[lenSource + 1, lenTarget + 1];

        }



    }
}
