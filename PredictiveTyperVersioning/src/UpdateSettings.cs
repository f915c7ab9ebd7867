/*
 * Loads three URL lists from a UTF-8 text file, in the order version-check, update, model, with
 * each list written as a count line followed by that many URL lines.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace PredictiveTyper.Versioning {
    public class UpdateSettings {
        private List<string> checkVersionUrls;

        public List<string> CheckVersionUrls {
            get { return checkVersionUrls; }
            set { checkVersionUrls = value; }
        }

        private List<string> updateUrlS;

        public List<string> UpdateUrlS {
            get { return updateUrlS; }
            set { updateUrlS = value; }
        }

        private List<string> modelUrlS;

        public List<string> ModelUrlS {
            get { return modelUrlS; }
            set { modelUrlS = value; }
        }

        public UpdateSettings(string fileName) {
            using (StreamReader sr = new StreamReader(fileName, Encoding.UTF8)) {
                Int32 n;
                string line = sr.ReadLine();
                // Convert.ToInt32 gives 0 for null, so a missing count line yields an empty list,
                // while a non-numeric line throws FormatException.
                n = Convert.ToInt32(line);
                this.checkVersionUrls = new List<string>();
                // Example: lines "2", "a ", " b", "0", "1", "c" give [a, b], [] and [c], with
                // spaces trimmed; a file shorter than a count makes ReadLine return null and Trim
                // throw.
                for (int i = 0; i < n; i++) {
                    this.checkVersionUrls.Add(sr.ReadLine().Trim());
                }

                line = sr.ReadLine();
                n = Convert.ToInt32(line);
                this.updateUrlS = new List<string>();
                for (int i = 0; i < n; i++) {
                    this.updateUrlS.Add(sr.ReadLine().Trim());
                }

                line = sr.ReadLine();
                n = Convert.ToInt32(line);
                this.modelUrlS = new List<string>();
                for (int i = 0; i < n; i++) {
                    this.modelUrlS.Add(sr.ReadLine().Trim());
                }
            }
        }
    }
}
