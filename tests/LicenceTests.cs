/*
 * Checks the trial and key handling of WordDictBase, which keeps its state in a dictionary file. A
 * new file starts a trial of seven days, and a wrong product key or activation code changes
 * nothing read back from that file.
 */
using System.IO;
using PredictiveTyper.Model;
using Xunit;

namespace PredictiveTyper.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void TrialRunsSevenDaysAndAWrongProductKeyIsRefused()
        {
            string file = Path.Combine(ModelTests.TempFolder(), "dictionary.bin");
            WordDictBase dictionary = new WordDictBase(file);
            // On a new file the dictionary reports ready (1), and WordCount gives 7, the days of
            // the trial.
            Assert.Equal(1, dictionary.isReadyToUse());
            Assert.Equal(7, dictionary.WordCount());

            Assert.False(dictionary.CheckKey("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY"));
            dictionary.ApplyProductKey("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY");
            // A fresh WordDictBase on the same file still reports 1, so the refused key was not
            // stored.
            Assert.Equal(1, new WordDictBase(file).isReadyToUse());
        }

        [Fact]
        public void AWrongActivationCodeIsRefused()
        {
            string file = Path.Combine(ModelTests.TempFolder(), "dictionary.bin");
            WordDictBase dictionary = new WordDictBase(file);
            Assert.False(dictionary.ApplayRegistration("0123456789abcdef0123456789abcdef"));
            // Read back from the file, the refused code leaves the dictionary unregistered.
            Assert.False(new WordDictBase(file).CheckRegistration());
            Assert.Equal(1, new WordDictBase(file).isReadyToUse());
        }
    }
}
