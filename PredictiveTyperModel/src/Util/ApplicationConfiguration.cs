/*
 * GetInstance builds a new object on each call, either from a BinaryFormatter file or from a
 * default holding one English model. Serialize writes the whole object back. No instance is
 * cached, so separate calls return separate objects, and changes to one are not seen through
 * another until it is saved and read again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PredictiveTyper.Util
{
    /// <summary>
    /// The installed language models, keyed by language name, saved with BinaryFormatter.
    /// </summary>
    [Serializable]
    public class ApplicationConfiguration
    {
        [Serializable]
        public class ModelDescriptor
        {
            public string Name;
            public string File;
            public double Version;

            public ModelDescriptor(string name, string file, double version)
            {
                this.Name = name;
                this.File = file;
                this.Version = version;
            }
        }

        /// <summary>
        /// In the default, the key matches the descriptor's Name: "English" maps to ("English",
        /// "English", 1.0).
        /// </summary>
        public Dictionary<string, ModelDescriptor> AvailableModels = new Dictionary<string, ModelDescriptor>();

        /// <summary>
        /// Reads the file on every call; a missing or unreadable file gives the model shipped in
        /// data/.
        /// </summary>
        public static ApplicationConfiguration GetInstance(string fileName)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    return (ApplicationConfiguration)new BinaryFormatter().Deserialize(fs);
                }
            }
            catch (Exception)
            {
                ApplicationConfiguration config = new ApplicationConfiguration();
                // Any exception ends up here, including a missing file, a corrupt stream or a file
                // holding another type, which fails the cast.
                config.AvailableModels.Add("English", new ModelDescriptor("English", "English", 1.0));
                return config;
            }
        }

        public void Serialize(string fileName)
        {
            // FileMode.Create overwrites an existing file of that name.
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fs, this);
            }
        }
    }
}
