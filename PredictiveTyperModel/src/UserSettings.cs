/*
 * Holds a user's suggestion options, which default to showing suggestions with at most five of
 * them. The setters accept any value without checking it.
 */
using System;

namespace PredictiveTyper.Model
{
    [Serializable]
    public class UserSettings
    {
        private int maxSuggestion = 5;
        private bool showSuggestion = true;

        public int MaxSuggestion
        {
            get { return maxSuggestion; }
            set { maxSuggestion = value; }
        }

        public bool ShowSuggestion
        {
            get { return showSuggestion; }
            set { showSuggestion = value; }
        }
    }
}
