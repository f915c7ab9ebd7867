/*
 * An unchanging key/text pair with an automatic flag. The flag takes no part in Equals or
 * GetHashCode, so an automatic and a manual snippet with the same key and text count as one entry
 * in sets and dictionaries.
 */
using System;

namespace PredictiveTyper.Model
{
    /// <summary>
    /// A text that replaces its key; two snippets are equal when key and text are.
    /// </summary>
    public class Snippet
    {
        private string key;
        private string text;
        private bool isAutomatic;

        public string Key
        {
            get { return key; }
        }

        public string Text
        {
            get { return text; }
        }

        public bool IsAutomatic
        {
            get { return isAutomatic; }
        }

        public Snippet(string key, string text, bool isAutomatic)
        {
            this.key = key;
            this.text = text;
            this.isAutomatic = isAutomatic;
        }

        public override bool Equals(object obj)
        {
            Snippet other = obj as Snippet;
            return other != null && other.key == key && other.text == text;
        }

        public override int GetHashCode()
        {
            // The newline separator keeps pairs such as ("ab", "c") and ("a", "bc") from hashing
            // the same joined string.
            return (key + "\n" + text).GetHashCode();
        }

        public override string ToString()
        {
            return key + " - " + text;
        }
    }
}
