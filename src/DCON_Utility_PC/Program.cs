/*
 * Main runs one dialog chosen by its first argument and prints what that dialog leaves behind. It
 * first checks the argument against the verb table, then hooks error reporting to standard error
 * and shows the splash picture. Next it loads the system settings and shows the release notes when
 * those settings allow. A later argument names the file or password for the dialogs that take
 * them.
 */
using System;
using System.Windows.Forms;
using LANNOTRA;

namespace DCON_Utility_PC
{
    /// <summary>
    /// The start: the splash picture, the release notes unless the user turned them off, then the
    /// dialog that the first argument names; what that dialog hands back is printed.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Verbs are matched exactly by Array.IndexOf, so case matters: "FAQ" gets the usage text.
        /// </summary>
        static readonly string[] verbs = { "comport", "language", "faq", "whatsnew", "comment", "comments", "compare", "87pn" };

        [STAThread]
        static void Main(string[] args)
        {
            // Missing arguments become empty strings, so "compare FILE" passes an empty password.
            string verb = args.Length > 0 ? args[0] : string.Empty;
            string file = args.Length > 1 ? args[1] : string.Empty;
            string pwd = args.Length > 2 ? args[2] : string.Empty;
            // An unknown or missing verb stops here, before any registry, settings or dialog work.
            if (Array.IndexOf(verbs, verb) < 0)
            {
                Console.WriteLine("Usage: DCON_Utility_Pro_PC.exe comport | language | faq | whatsnew | comment VERSION"
                    + " | comments FILE [PASSWORD] | compare FILE [PASSWORD] | 87pn");
                return;
            }
            // The fix needs WMI and Windows accounts, so it runs on Windows alone.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                LANNOTRA.Registry.FixReigstry(Application.ExecutablePath);
            // Subscribed before any dialog opens, so errors raised by EventCenter.Raise are logged
            // and also reach standard error.
            EventCenter.ErrorRaised += (message, title) => Console.Error.WriteLine(title + ": " + message);

            Application.EnableVisualStyles();
            new frmBMP().ShowDialog();
            // This sets Var.showWhatsNew, so it must run before the next line reads it.
            Document.LoadSystemPara();
            if (Var.showWhatsNew) new frmWhatsNew(Platform.GetAppPath()).ShowDialog();

            switch (verb)
            {
                case "comport":
                    frmComportOption comport = new frmComportOption();
                    comport.ShowDialog();
                    Console.WriteLine("COM" + comport.activePort);
                    break;
                case "language":
                    new frmLanguage().ShowDialog();
                    break;
                case "faq":
                    new frmFAQ(Platform.GetAppPath() + "\\FAQ\\").ShowDialog();
                    break;
                case "whatsnew":
                    new frmWhatsNew(Platform.GetAppPath()).ShowDialog();
                    break;
                case "comment":
                case "comments":
                    // "comments" passes true and "comment" false; both print the lines of
                    // saveDescr afterwards.
                    frmDesc desc = new frmDesc(file, verb == "comments", pwd);
                    desc.ShowDialog();
                    foreach (string line in desc.saveDescr) Console.WriteLine(line);
                    break;
                case "compare":
                    new frmCmpSearchMap(file, pwd).ShowDialog();
                    break;
                case "87pn":
                    new frm87Pn().ShowDialog();
                    foreach (CIO io in OffLineIO.ioList)
                    {
                        // The baud shown is the code, not the rate: 10 stands for 115200.
                        Console.WriteLine("{0} address={1} checksum={2} baud code={3} slots={4} addressing mode={5}", io.module.ID,
                            io.netAddress, io.useChecksum, io.useBaudrate, io.module.slotCount, io.ruAddrMode ? "ON" : "OFF");
                    }
                    break;
            }
        }
    }
}
