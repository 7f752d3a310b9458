/*
 * Builds a small tree in the temp folder whose folder names are patient and image set ids, runs
 * FormMain's rename in move or copy mode over it, and checks the renamed folders and the counts
 * and notes in the info text. The constructor gives each test a fresh tree, and Dispose removes it
 * together with the _ReadCopy sibling that copy mode writes. Run loads ImageBank, sets path and
 * mode, clicks buttonDoWork and pumps messages until the button is enabled again, which marks the
 * end of the work.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static ImageBank.ExportTool.Tests.Ui;

namespace ImageBank.ExportTool.Tests
{
    // Renames a tree named by the ids of the stand-in's ImageBank database, loaded by picking it.
    public class FolderTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the Guid gives every test its own root.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "ImageBankData" + Guid.NewGuid().ToString("N"));

        public FolderTests()
        {
            // The tests expect 1225 to become Anna Berg, with image set 42 holding the one file
            // and an unknown 99; 197001011234 to become Erik Lund with 43; and 196512241111 to
            // become Olof Ek, with no image sets.
            Directory.CreateDirectory(Path.Combine(root, "1225", "42"));
            File.WriteAllText(Path.Combine(root, "1225", "42", "a.dcm"), "image");
            Directory.CreateDirectory(Path.Combine(root, "1225", "99"));
            Directory.CreateDirectory(Path.Combine(root, "197001011234", "43"));
            Directory.CreateDirectory(Path.Combine(root, "196512241111"));
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
            if (Directory.Exists(root + "_ReadCopy"))
                Directory.Delete(root + "_ReadCopy", true);
        }

        string Run(string mode)
        {
            using (FormMain form = StartAndOk())
            {
                Pick(form, "ImageBank");
                Find<TextBox>(form, "textBoxPath").Text = root;
                AnsweringDialogs(() => Find<Button>(form, "buttonSetPath").PerformClick());
                Find<RadioButton>(form, mode).Checked = true;

                // With a WinForms synchronization context on this thread, work that posts back to
                // the UI thread can run during the DoEvents calls below.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                var work = Find<Button>(form, "buttonDoWork");
                work.PerformClick();
                // 3000 rounds of 10 ms cap the wait at about 30 seconds; if time runs out, the
                // info text is returned as it stands.
                for (int i = 0; i < 3000 && !work.Enabled; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                return Info(form);
            }
        }

        [Fact]
        public void RenameInPlaceNamesPatientAndImageSetFolders()
        {
            string info = Run("radioButtonMove");

            Assert.True(File.Exists(Path.Combine(root, "Berg, Anna (19800315-1234)", "2011-01-05(42), CT-head", "a.dcm")));
            Assert.True(Directory.Exists(Path.Combine(root, "Lund, Erik (197001011234)", "2012-02-06(43)")));
            Assert.True(Directory.Exists(Path.Combine(root, "Ek, Olof (196512241111)")));
            Assert.Equal(3, Directory.GetDirectories(root).Length);
            Assert.Contains("Antal namnbyten genomförda på Patienter: 3", info);
            Assert.Contains("Antal namnbyten genomförda på ImageSets: 2", info);
        }

        [Fact]
        public void CopyBuildsRenamedTreeBesideSource()
        {
            Run("radioButtonCopy");

            string copy = root + "_ReadCopy";
            Assert.True(File.Exists(Path.Combine(copy, "Berg, Anna (19800315-1234)", "2011-01-05(42), CT-head", "a.dcm")));
            Assert.True(Directory.Exists(Path.Combine(copy, "Lund, Erik (197001011234)", "2012-02-06(43)")));
            Assert.Equal(3, Directory.GetDirectories(copy).Length);
            Assert.True(File.Exists(Path.Combine(root, "1225", "42", "a.dcm")));
            // In copy mode the source keeps its three id-named folders and its file.
            Assert.Equal(3, Directory.GetDirectories(root).Length);
        }

        [Fact]
        public void ExistingTargetAndUnknownImageSetAreLeftAndLogged()
        {
            // Taking Erik's target name beforehand makes his rename collide, so his id folder must
            // stay and the clash must be logged.
            Directory.CreateDirectory(Path.Combine(root, "Lund, Erik (197001011234)"));

            string info = Run("radioButtonMove");

            Assert.True(Directory.Exists(Path.Combine(root, "197001011234")));
            Assert.Contains("PatientDirectory exists, not renamed: " + root, info);
            Assert.True(Directory.Exists(Path.Combine(root, "Berg, Anna (19800315-1234)", "99")));
            Assert.Matches("ImageSetDirectory exists, not renamed: .*99\r?\n", info);
        }

        [Fact]
        public void FolderDialogsSetSourceAndTarget()
        {
            using (FormMain form = StartAndOk())
            {
                Find<TextBox>(form, "textBoxPath").Text = root;
                AnsweringDialogs(() => Find<Button>(form, "buttonSetPath").PerformClick());
                Assert.Equal(root, Find<TextBox>(form, "textBoxPath").Text);
                Assert.Contains("Sökvägen innehåller 3 undermappar.", Info(form));

                Find<RadioButton>(form, "radioButtonCopy").Checked = true;
                Find<TextBox>(form, "textBoxTargetPath").Text = root;
                AnsweringDialogs(() => Find<Button>(form, "buttonSetTargetPath").PerformClick());
                // The target is expected to become a folder named ImageBankData_ReadCopy inside
                // the chosen one.
                Assert.Equal(root + "\\ImageBankData_ReadCopy", Find<TextBox>(form, "textBoxTargetPath").Text);
            }
        }
    }
}
