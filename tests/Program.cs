/*
 * Holds the shared base for the dialog tests and one class of start-up tests. Since xUnit builds a
 * new instance for every test, the ProgramTest constructor runs first each time: it removes files
 * earlier runs wrote, copies back the shipped settings and empties the program's static lists.
 * Tests then show a form through Open, which pumps its messages, and read its private controls by
 * name through Field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DCON_Utility_PC;
using LANNOTRA;
using Xunit;

// The dialogs share the program's settings files and static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DCON_Utility_Pro_PC.Tests
{
    /// <summary>
    /// Each test starts from the settings the program ships, with nothing that earlier runs wrote.
    /// </summary>
    public abstract class ProgramTest
    {
        protected static readonly string AppPath = Platform.GetAppPath();
        /// <summary>
        /// Four levels above the application folder; the constructor copies the shipped settings
        /// from its src/system folder.
        /// </summary>
        protected static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppPath, "..", "..", "..", ".."));

        protected ProgramTest()
        {
            string system = Path.Combine(AppPath, "system");
            // File.Delete does nothing when the file is absent, but Directory.Delete throws when
            // the folder is missing, hence the Exists check on the next line.
            File.Delete(Path.Combine(system, "Tool.ini"));
            File.Delete(Path.Combine(system, "Trace.log"));
            if (Directory.Exists(Path.Combine(system, "lang", "English"))) Directory.Delete(Path.Combine(system, "lang", "English"), true);
            foreach (string name in new[] { "System.ini", "Language.lst" })
                File.Copy(Path.Combine(RepoRoot, "src", "system", name), Path.Combine(system, name), true);
            // These static lists outlive a single test in the same process, so they are emptied by
            // hand.
            ClientPool.clientList.Clear();
            OffLineIO.ioList.Clear();
        }

        protected static T Field<T>(object owner, string name)
        {
            // Looks the field up on the runtime type only; a wrong name makes GetField return null
            // and the call throw, and a wrong T throws InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Lets the form handle its messages (Load, timers) until done says so, or ms have passed.
        /// </summary>
        protected static void Pump(int ms, Func<bool> done = null)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // done is checked before each pass, so a condition that is already true returns at
            // once; with the 10 ms sleep, Pump(200) makes about twenty passes.
            while (DateTime.Now < end && (done == null || !done()))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        protected static T Open<T>(T form) where T : Form
        {
            // Show returns at once, so the 200 ms of pumping lets Load and early timer ticks run
            // before the test reads the controls.
            form.Show();
            Pump(200);
            return form;
        }
    }

    public class StartTests : ProgramTest
    {
        [Fact]
        public void WithoutAKnownVerbTheStartPrintsTheVerbs()
        {
            // Runs the built program under mono with the argument help, captured through a
            // redirected output stream.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppPath, "DCON_Utility_Pro_PC.exe") + "\" help");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process program = Process.Start(start))
            {
                string output = program.StandardOutput.ReadToEnd();
                // Reading to the end before waiting keeps a full output pipe from stalling the
                // child process.
                program.WaitForExit();
                // The expected text includes the argument names VERSION and FILE that follow their
                // verbs.
                foreach (string verb in new[] { "comport", "language", "faq", "whatsnew", "comment VERSION", "comments FILE", "compare FILE", "87pn" })
                    Assert.Contains(verb, output);
            }
        }

        [Fact]
        public void TheSplashPictureIsPaintedBeforeItCloses()
        {
            frmBMP splash = new frmBMP();
            int painted = 0;
            Field<PictureBox>(splash, "pBox").Paint += (sender, e) => painted++;
            // ShowDialog returns only once the splash closes, so the test depends on it closing
            // without input, and the count covers every paint until then.
            splash.ShowDialog();
            Assert.NotEqual(0, painted);
        }
    }
}
