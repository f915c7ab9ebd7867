/*
 * Keeps text snippets grouped in lists under a string key, and loads and saves them as a binary
 * file. GetInstance(fileName) reads a file and replaces the shared instance. The parameterless
 * GetInstance returns that instance, which is null until the loading overload has run. The file
 * holds a version double and a key count, then for each key its name, a snippet count and each
 * snippet's key, text and automatic flag. This is the layout Serialize writes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace PredictiveTyper.Model
{
    public class Snippets
    {
        /// <summary>
        /// Each list sits under its snippets' Key. GetSnippet lowercases its argument before
        /// looking up, so it only finds lists whose key is lowercase.
        /// </summary>
        private Dictionary<string, List<Snippet>> snippets;
        public Dictionary<string, List<Snippet>> AllSnippets
        {
            get { return snippets; }
            set { snippets = value; }
        }
        private static Snippets instance = null;
        /// <summary>
        /// Serialize writes this first. The constructor reads the stored version but does not act
        /// on it.
        /// </summary>
        private double fileVersion = 1.0;

        public static Snippets GetInstance()
        {
            return instance;
        }

        private Snippets(string fileName)
        {

            BinaryReader br = null;
            try
            {
                br = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read));
                double version = br.ReadDouble();
                int keyCount = br.ReadInt32();
                snippets = new Dictionary<string, List<Snippet>>();
                string key = "";
                for (int i = 0; i < keyCount; i++)
                {
                    key = br.ReadString();
                    // A key repeated in the file makes Add throw, which ends loading with the
                    // entries read so far.
                    snippets.Add(key, new List<Snippet>());
                    int count = br.ReadInt32();
                    for (int j = 0; j < count; j++)
                    {
                        // Arguments are evaluated left to right, so the reads follow the key,
                        // text, flag order Serialize writes.
                        snippets[key].Add(new Snippet(br.ReadString(), br.ReadString(), br.ReadBoolean()));
                    }
                }
            } catch(Exception ){

                // A missing file yields an empty store. A corrupt or partly written one keeps the
                // entries read before the failure, so that a later save does not lose them.
                if (snippets == null)
                    snippets = new Dictionary<string, List<Snippet>>();
            } finally
            {
                if (br != null)
                    br.Close();

            }
        }

        /// <summary>
        /// Each call builds a new store from the file and replaces the shared instance. References
        /// obtained earlier keep the old store.
        /// </summary>
        public static Snippets GetInstance(string fileName)
        {
            instance = new Snippets(fileName);
            return instance;
        }

        /// <summary>
        /// A missing key returns a fresh empty list, so adding to it changes nothing stored. A
        /// found key returns the stored list itself.
        /// </summary>
        public List<Snippet> GetSnippet(string key)
        {
            if (!snippets.ContainsKey(key.ToLower()))
            {
                return new List<Snippet>();
            }
            return snippets[key.ToLower()];
        }


        public bool DeleteSnippet(Snippet snippet)
        {
            // Returns true only when this snippet was in its key's list.
            if (snippets.ContainsKey(snippet.Key))
            {
                bool removed = snippets[snippet.Key].Remove(snippet);
                // An emptied list's key is removed, so Serialize never writes a key with zero
                // snippets.
                if (snippets[snippet.Key].Count == 0)
                {
                    snippets.Remove(snippet.Key);
                }
                return removed;
            }else
                return false;
        }

        /// <summary>
        /// Duplicates are judged by the list's Contains on Snippet. It returns false for a
        /// duplicate, and true when the snippet is added, creating the key's list on first use.
        /// </summary>
        public bool AddSnippet(Snippet snippet)
        {
            if (snippets.ContainsKey(snippet.Key))
            {
                if (!snippets[snippet.Key].Contains(snippet))
                {
                    snippets[snippet.Key].Add(snippet);
                    return true;
                }

                return false;
            }

            snippets.Add(snippet.Key, new List<Snippet>());
            snippets[snippet.Key].Add(snippet);

            return true;
        }

        public void Serialize(string fileName)
        {
            BinaryWriter bw = null;
            try
            {
                // FileMode.Create truncates the file; if writing fails part way, the error goes
                // to the caller.
                bw = new BinaryWriter(new FileStream(fileName, FileMode.Create));
                bw.Write(fileVersion);

                bw.Write(snippets.Count);
                foreach (KeyValuePair<string, List<Snippet>> entry in snippets)
                {
                    bw.Write(entry.Key);
                    bw.Write(entry.Value.Count);

                    for (int j = 0; j < entry.Value.Count; j++)
                    {
                        bw.Write(entry.Value[j].Key);
                        bw.Write(entry.Value[j].Text);
                        bw.Write(entry.Value[j].IsAutomatic);
                    }
                }
            }
            finally
            {
                if (bw != null)
                    bw.Close();
            }
        }
    }
}
