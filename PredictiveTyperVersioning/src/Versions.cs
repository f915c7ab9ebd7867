/*
 * Holds the program and updater version numbers, both 1 by default, and stores them in a file as
 * two binary doubles, program version first.
 */
using System.IO;

namespace PredictiveTyper.Versioning {
    public class Versions {
        private double programVersion = 1;

        public double ProgramVersion {
            get { return programVersion; }
            set { programVersion = value; }
        }
        private double updaterVersion = 1;

        public double UpdaterVersion {
            get { return updaterVersion; }
            set { updaterVersion = value; }
        }

        public Versions() {
        }
        /// <summary>
        /// Reads the layout Serialize writes; a file under 16 bytes makes ReadDouble throw
        /// EndOfStreamException.
        /// </summary>
        public Versions(string fileName) {
            using (BinaryReader b = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read))) {
                programVersion = b.ReadDouble();
                updaterVersion = b.ReadDouble();
            }
        }
        public void Serialize(string fileName) {
            // FileMode.Create replaces any existing file.
            BinaryWriter b = new BinaryWriter(new FileStream(fileName, FileMode.Create));
            b.Write(programVersion);
            b.Write(updaterVersion);
            b.Close();
        }
    }
}
