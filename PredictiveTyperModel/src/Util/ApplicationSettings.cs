/*
 * Holds the user's preferences and window state as public fields whose defaults come from the
 * field initializers, so a new instance is the reset state. One static instance is shared.
 * GetInstance() creates it on demand, while GetInstance(fileName) always replaces it. Serialize
 * writes the whole object back. AddRecent and FilterRecent keep RecentDocuments ordered and free
 * of missing files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PredictiveTyper.Util
{
    /// <summary>
    /// The user's settings, kept in one instance and saved with BinaryFormatter.
    /// </summary>
    [Serializable]
    public class ApplicationSettings
    {
        private static ApplicationSettings instance;

        public bool AutoCheckUpdates = true;
        public int SuggestionsCount = 5;
        public bool EnableBackup = true;
        public bool EnableLearning = true;
        public bool EnableHistory = true;
        public bool ShowTips = true;
        public bool CompleteSpace = false;
        public bool CompletePeriod = false;
        public bool CompleteComma = false;
        public bool CompleteEnter = true;
        public bool CompleteNumber = true;
        public string CurrentLangugeFile = "English";
        public string CurrentLanguggeName = "English";
        public Point FormLocation = new Point(50, 50);
        public Point FormSize = new Point(900, 700);
        public bool IsMaximized = false;
        /// <summary>
        /// MinValue comes before any real date, so any comparison with the current time treats it
        /// as long past.
        /// </summary>
        public DateTime LastUpdateCheck = DateTime.MinValue;
        public DateTime LastUpdatePrompt = DateTime.MinValue;
        public bool UpdateExists = false;
        public bool UpdateUpdaterExists = false;
        public int RunCount = 0;
        public List<string> RecentDocuments = new List<string>();

        public static ApplicationSettings GetInstance()
        {
            if (instance == null)
            {
                instance = new ApplicationSettings();
            }
            return instance;
        }

        /// <summary>
        /// Loads the settings from the file; a missing or unreadable file gives the defaults.
        /// </summary>
        public static ApplicationSettings GetInstance(string fileName)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // Loading, or falling back to defaults, replaces any instance made earlier.
                    // Code still holding the old object does not see the new values.
                    instance = (ApplicationSettings)new BinaryFormatter().Deserialize(fs);
                }
            }
            catch (Exception)
            {
                instance = new ApplicationSettings();
            }
            return instance;
        }

        public void Serialize(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fs, this);
            }
        }

        /// <summary>
        /// Puts the file first in the recent list, once.
        /// </summary>
        public void AddRecent(string fileName)
        {
            // Removing before inserting keeps one entry per name. For example, [b, a, c] with a
            // added gives [a, b, c], and a new name simply goes to the front. Nothing here limits
            // the list's length.
            RecentDocuments.Remove(fileName);
            RecentDocuments.Insert(0, fileName);
        }

        public void FilterRecent()
        {
            // Drops entries whose file no longer exists on disk and keeps the rest in their order.
            RecentDocuments.RemoveAll(file => !File.Exists(file));
        }
    }
}
