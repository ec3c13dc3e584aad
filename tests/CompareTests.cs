/*
 * Tests the project comparison frmCmpSearchMap and the pieces it rests on: reading a module line
 * and its configuration sections, choosing Modbus parameters by firmware, and the DCON name query.
 * The comparison tests build the window on a project file, let it load, then read the tree, which
 * holds one node per COM port and under it one node per module line ending in the comparison
 * status. Clicking a module node fills rhFile with the file's values and rhIO with the module's.
 * Node clicks go through the private click handler, and event handlers and temporary folders are
 * removed in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DCON_Utility_PC;
using LANNOTRA;
using Xunit;

namespace DCON_Utility_Pro_PC.Tests
{
    public class CompareTests : ProgramTest
    {
        /// <summary>
        /// Runs on the serial line stand-in with ADC8 at address 01, DIO16 at 02 and DAC4 at 03 of
        /// COM7, as the README's test command starts it.
        /// </summary>
        [Fact]
        public void TheExampleProjectIsComparedWithTheModulesOnTheLine()
        {
            // Records the port of each port node as it is added, in order; the handler is removed
            // in the finally below because the event is static and would keep calling it in later
            // tests.
            List<short> portNodes = new List<short>();
            Action<short> added = port => portNodes.Add(port);
            EventCenter.COMNodeAdded += added;
            // The example project is plain, so the password is empty; the path is passed with
            // backslashes only.
            frmCmpSearchMap compare = new frmCmpSearchMap(Path.Combine(RepoRoot, "examples", "example.txt").Replace('/', '\\'), "");
            TreeView tree = Field<TreeView>(compare, "treeV");
            try
            {
                Open(compare);
                // The wait ends once both port nodes exist and COM98, the port added second, holds
                // its one module node.
                Pump(20000, () => tree.Nodes.Count == 2 && tree.Nodes[1].Nodes.Count == 1);
            }
            finally
            {
                EventCenter.COMNodeAdded -= added;
            }

            AssertExampleTree(tree);
            // COM7 is added before COM98, the same order as the nodes in the tree.
            Assert.Equal(new short[] { 7, 98 }, portNodes);

            // The first line is split at TT, CC and FF, indented two spaces a letter of its title, and one.
            string indent = new string(' ', 13);
            // The expected lines end in an empty entry because the box's text ends with a line
            // break before it is split.
            string[] configuration = { "VERSION = A2.00", "CONFIG =", indent + "TT08 (+/-10 V)", indent + "CC06 (9600)",
                indent + "FF00 (engineering units)", "FILTER = 50 Hz rejection", "" };
            // The second module of COM7 is the one at 02 where DIO16 answered instead of ADC8, so
            // only the file's values are shown and rhIO stays empty.
            MethodInvokerClick(compare, tree.Nodes[0].Nodes[1]);
            Assert.Equal(configuration, Field<RichTextBox>(compare, "rhFile").Text.Split('\n'));
            Assert.Equal("", Field<RichTextBox>(compare, "rhIO").Text);
            // The first module, the ADC8 that loaded, fills rhIO with what the module holds; it
            // matches the file but for the filter, which the module reports as 60 Hz.
            MethodInvokerClick(compare, tree.Nodes[0].Nodes[0]);
            configuration[5] = "FILTER = 60 Hz rejection";
            Assert.Equal(configuration, Field<RichTextBox>(compare, "rhIO").Text.Split('\n'));
            compare.Close();
        }

        static void AssertExampleTree(TreeView tree)
        {
            // A port absent from the machine gets ":Not exist" after its name.
            Assert.Equal(new[] { "COM7", "COM98:Not exist" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
            // Each module node is " -", the model, then the settings as ToIOCommStr writes them
            // without the COM part, then the status; for example address 01, baud code 6 and
            // checksum 0 give "ADC-8:01:6:0:N81:DCON". A module where another answered shows the
            // answering name in brackets, and one with no answer at 04 is Not found.
            Assert.Equal(new[] {
                " -ADC-8:01:6:0:N81:DCON:Loaded",
                " -ADC-8:02:6:0:N81:DCON:[DIO16] Different module answered",
                " -DAC-4:03:6:1:N81:DCON:Loaded",
                " -DIO-16:04:6:0:N81:DCON:Not found" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text));
            // A module on a missing port is not queried; its status names the port number instead.
            Assert.Equal(" -DIO-16:01:6:0:N81:DCON:Port 98 does not exist", tree.Nodes[1].Nodes[0].Text);
        }

        /// <summary>
        /// Opens the comparison and lets it load the project, which it does at its first timer tick.
        /// </summary>
        static TreeView Load(frmCmpSearchMap compare)
        {
            Open(compare);
            // Waiting on the timer counter rather than on the tree's contents lets callers check
            // trees of any shape afterwards.
            Pump(20000, () => Field<int>(compare, "ticks") > 0);
            return Field<TreeView>(compare, "treeV");
        }

        /// <summary>
        /// Writes each line as openssl encrypts it with the password "secret", as the README says.
        /// </summary>
        static void WriteEncrypted(string file, IEnumerable<string> lines)
        {
            File.WriteAllLines(file, lines.Select(line =>
            {
                // Only the two comment markers stay plain; every other line, the section headers
                // of the configuration files included, is encrypted.
                if (line == "[COMMENT]" || line == "[END]") return line;
                // -a -A writes the result as base64 on one line, so each encrypted line stays one
                // line of the file, the form winPlatform.Decrypt reads back.
                ProcessStartInfo start = new ProcessStartInfo("openssl", "enc -aes-256-cbc -pbkdf2 -a -A -pass pass:secret");
                start.UseShellExecute = false;
                start.RedirectStandardInput = true;
                start.RedirectStandardOutput = true;
                using (Process openssl = Process.Start(start))
                {
                    // The line is written without a line break so no newline is encrypted with it,
                    // and closing input tells openssl its input has ended so ReadToEnd can return.
                    openssl.StandardInput.Write(line);
                    openssl.StandardInput.Close();
                    return openssl.StandardOutput.ReadToEnd();
                }
            }));
        }

        [Fact]
        public void AnEncryptedProjectIsComparedWithItsPassword()
        {
            // The folder has a fixed name and is deleted with all its files in the finally block.
            string folder = Path.Combine(Path.GetTempPath(), "dcon-encrypted");
            Directory.CreateDirectory(Path.Combine(folder, "config"));
            try
            {
                // The project file and both configuration files, under config with the project's
                // name, are encrypted from the examples folder, keeping its layout.
                foreach (string name in new[] { "example.txt", Path.Combine("config", "example.dat"), Path.Combine("config", "example.cfg") })
                    WriteEncrypted(Path.Combine(folder, name), File.ReadAllLines(Path.Combine(RepoRoot, "examples", name)));
                frmCmpSearchMap compare = new frmCmpSearchMap(Path.Combine(folder, "example.txt").Replace('/', '\\'), "secret");
                // With the right password the encrypted project must give exactly the tree of the
                // plain example.
                AssertExampleTree(Load(compare));
                compare.Close();
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Blank lines at the end, a description missing and one that is not split at TT, CC and
        /// FF, a Modbus line without its record and with fewer descriptions than parameters, and
        /// a click on another port while the project loads.
        /// </summary>
        [Fact]
        public void AnUnevenProjectLoadsWhole()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dcon-uneven");
            Directory.CreateDirectory(Path.Combine(folder, "config"));
            // The DIO16 and MRTU lines sit on port 98, which is missing, and the list ends in two
            // empty lines that must not become modules.
            File.WriteAllLines(Path.Combine(folder, "uneven.txt"), new[] { "[COMMENT]", "[END]", "ID;Alias;Firmware;Port;Address;Baudrate;Checksum;Format;Protocol",
                "DIO16;DIO-16;A1.00;98;01;6;0;N81;DCON", "ADC8;ADC-8;B1.10;98;02;6;0;N81;MRTU", "ADC8;ADC-8;A2.00;7;01;6;0;N81;DCON", "", "" });
            // The .dat sections hold the values and the .cfg sections their descriptions, each
            // section headed by the communication string and closed by END. DIO16 at 98:01 has
            // CONFIG and FILTER values but only a CONFIG description, and the MRTU section at
            // 98:02 has one parameter.
            File.WriteAllLines(Path.Combine(folder, "config", "uneven.dat"), new[] { "[COM98:01:6:0:N81:DCON]", "CONFIG=%0101400600", "FILTER=~01A1", "END",
                "[COM98:02:6:0:N81:MRTU]", "Type Code=40257", "END", "[COM7:01:6:0:N81:DCON]", "CONFIG=%0101080600", "END" });
            File.WriteAllLines(Path.Combine(folder, "config", "uneven.cfg"), new[] { "[COM98:01:6:0:N81:DCON]", "CONFIG=Type 40", "END",
                "[COM98:02:6:0:N81:MRTU]", "Type Code=Type 08", "END", "[COM7:01:6:0:N81:DCON]", "CONFIG=TT08 CC06 FF00", "END" });
            frmCmpSearchMap compare = new frmCmpSearchMap(Path.Combine(folder, "uneven.txt").Replace('/', '\\'), "");
            TreeView tree = Field<TreeView>(compare, "treeV");
            // When the COM7 node is added, the handler clicks the first port node, COM98, so a
            // click arrives while the load is still running.
            Action<short> click = port => { if (port == 7) MethodInvokerClick(compare, tree.Nodes[0]); };
            EventCenter.COMNodeAdded += click;
            try
            {
                Load(compare);
            }
            finally
            {
                EventCenter.COMNodeAdded -= click;
                Directory.Delete(folder, true);
            }

            // Ports appear in the order of their first module line, so COM98 comes first here,
            // unlike in the example project.
            Assert.Equal(new[] { "COM98:Not exist", "COM7" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
            Assert.Equal(new[] { " -DIO-16:01:6:0:N81:DCON:Port 98 does not exist", " -ADC-8:02:6:0:N81:MRTU:Port 98 does not exist" },
                tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text));
            Assert.Equal(" -ADC-8:01:6:0:N81:DCON:Loaded", tree.Nodes[1].Nodes[0].Text);
            MethodInvokerClick(compare, tree.Nodes[0].Nodes[0]);
            // The missing description leaves "FILTER = " empty, and "Type 40" is shown whole
            // because it has no TT, CC or FF to split at.
            Assert.Equal(new[] { "VERSION = A1.00", "CONFIG = Type 40", "FILTER = ", "" }, Field<RichTextBox>(compare, "rhFile").Text.Split('\n'));
            MethodInvokerClick(compare, tree.Nodes[0].Nodes[1]);
            // The Modbus module shows its one parameter, Type Code, with the description from its
            // .cfg section.
            Assert.Equal(new[] { "VERSION = B1.10", "Type Code = Type 08", "" }, Field<RichTextBox>(compare, "rhFile").Text.Split('\n'));
            compare.Close();
        }

        static void MethodInvokerClick(frmCmpSearchMap compare, TreeNode node)
        {
            // TreeView raises NodeMouseClick only from the mouse, so the form's handler is invoked
            // through reflection with a single left click on node and a null sender.
            compare.GetType().GetMethod("treeV_NodeMouseClick_1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(compare, new object[] { null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
        }

        [Fact]
        public void AModuleLineAndItsConfigurationSectionAreRead()
        {
            // Address 0A is read as hex, giving 10; E81 gives parity index 2, 8 data bits and 1
            // stop bit; MRTU is index 1 of the protocol names.
            CIO io = Utility.convertIOFromSearchInfo("DAC4;DAC-4;A1.00;7;0A;5;1;E81;MRTU");
            Assert.Equal(new[] { "DAC4", "DAC-4", "A1.00" }, new[] { io.module.ID, io.module.Aliases, io.module.configFirmware });
            Assert.Equal(new[] { 7, 10, 5, 1, 2, 8, 1, 1 }, new int[] { io.usePort, io.netAddress, io.useBaudrate, io.useChecksum,
                io.parityIndex, io.useDataBit, io.useStopBit, io.useProtocol });
            Assert.Equal((short)LANNOTRA.Parity.EventParity, io.useParity);
            // ToIOCommStr writes the address back as two hex digits, so the settings come out as
            // they went in.
            Assert.Equal("COM7:0A:5:1:E81:MRTU", Utility.ToIOCommStr(io));

            io = Utility.convertIOFromSearchInfo("ADC8;ADC-8;A2.00;7;02;6;0;N81;DCON");
            // The .dat lines come first and then the .cfg lines; the address 02 selects the
            // section of the second module of the example project.
            List<string> lines = new frmCmpSearchMap("", "").LoadSearchConfig(ref io, Path.Combine(RepoRoot, "examples", "example.txt").Replace('/', '\\'));
            Assert.Equal(new[] { "CONFIG=%0202080600", "FILTER=~02A0", "CONFIG=TT08 (+/-10 V) CC06 (9600) FF00 (engineering units)", "FILTER=50 Hz rejection" }, lines);
            Assert.Equal(new[] { "CONFIG", "FILTER" }, io.offlineTitleList);
            Assert.Equal(new[] { "%0202080600", "~02A0" }, io.offlineCmdList);
            Assert.Equal("50 Hz rejection", io.cmdDescList[1]);
            // GetCmd finds a command by its title and sets index to its place, 1 for FILTER; an
            // unknown title sets index to -1.
            int index = 0;
            Assert.Equal("~02A0", io.GetCmd("FILTER", ref index));
            Assert.Equal(1, index);
            io.GetCmd("ALARM", ref index);
            Assert.Equal(-1, index);
        }

        [Fact]
        public void TheModbusParametersFollowTheFirmware()
        {
            CIO io = Utility.convertIOFromSearchInfo("ADC8;ADC-8;A2.00;7;01;6;0;N81;MRTU");
            // LoadModuleINI gives true for the ADC-8 model and false for XYZ-1 at the end.
            Assert.True(Document.LoadModuleINI("ADC-8", ref io));
            io.module.Firmware = "B1.00";
            // With firmware B1.00 one Modbus parameter, Type Code, is kept, with exactly one
            // command, one record and one description.
            ParamenterSupport.CheckVersionSupport(ref io);
            Assert.Equal(new[] { "Type Code" }, io.modGETTitleList);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { io.modGETCmdList.Count, io.modGETRecList.Count, io.cmdDescList.Count });
            // MRTU is supported here, and the check leaves the one parameter in place.
            Assert.True(io.CheckProtocolSupport(ref io, false));
            Assert.Single(io.modGETTitleList);

            // Firmware A2.00 leaves no Modbus parameters, so MRTU is reported unsupported and the
            // reason with model and firmware is found in Trace.log.
            io.module.Firmware = "A2.00";
            ParamenterSupport.CheckVersionSupport(ref io);
            Assert.False(io.CheckProtocolSupport(ref io, true));
            Assert.Empty(io.modGETTitleList);
            Assert.Empty(io.modGETCmdList);
            Assert.Contains("ADC-8 firmware A2.00: MRTU not supported", File.ReadAllText(Path.Combine(AppPath, "system", "Trace.log")));
            Assert.False(Document.LoadModuleINI("XYZ-1", ref io));
        }

        /// <summary>
        /// The test is the module: on a line of its own (socat, under the modem-line stand-in that
        /// the README's test command preloads) it reads the request and sends the reply given.
        /// </summary>
        [Fact]
        public void TheNameQueryWithAndWithoutChecksumAndAWrongReply()
        {
            string device = Path.Combine(Path.GetTempPath(), "dcon-test-device");
            // socat links two pseudo terminals: the program opens port 8 on one end, and the test
            // reads and writes the other end, found at device.
            using (Process line = Process.Start("socat", "pty,link=/dev/ttyS8,raw,echo=0 pty,link=" + device + ",raw,echo=0"))
            {
                try
                {
                    // The wait ends once socat has made its link and port 8 can be found.
                    Pump(5000, () => File.Exists(device) && IOAPI.GetPacCOM(8) != null);
                    ClientPort port = new ClientPort(8);
                    Assert.True(port.Open());
                    // The open port goes into the pool so the query in Ask has port 8 to send on.
                    ClientPool.AddClientPortToPool(port);
                    using (SerialPort module = new SerialPort(device))
                    {
                        module.Open();
                        module.ReadTimeout = 2000;
                        // Without checksum the request is "$01M\r" and the reply "!01ADC8" gives
                        // ADC8; with checksum the request carries two more hex digits and the
                        // reply must carry its own, 82 here.
                        Assert.Equal(Tuple.Create("$01M\r", (short)SCANResult.NO_ERROR, "ADC8"), Ask(module, 0, "!01ADC8"));
                        Assert.Equal(Tuple.Create("$01MD2\r", (short)SCANResult.NO_ERROR, "ADC8"), Ask(module, 1, "!01ADC882"));
                        // A reply whose checksum digits are wrong, or one from address 02 when 01
                        // was asked, counts as no answer, PORT_NOT_CONNECTED.
                        Assert.Equal((short)SCANResult.PORT_NOT_CONNECTED, Ask(module, 1, "!01ADC883").Item2);
                        Assert.Equal((short)SCANResult.PORT_NOT_CONNECTED, Ask(module, 0, "!02ADC8").Item2);
                    }
                    port.Close();
                }
                finally
                {
                    // socat removes its links when it is asked to end, not when it is killed.
                    Process.Start("kill", line.Id.ToString()).WaitForExit();
                    // Waiting for socat to exit makes sure its links are gone before another test
                    // starts one.
                    line.WaitForExit();
                }
            }
        }

        static Tuple<string, short, string> Ask(SerialPort module, short checksum, string reply)
        {
            string request = null;
            // The thread plays the module: it reads one request up to CR and answers with reply
            // and CR while the main thread sends the name query.
            Thread answer = new Thread(() => { request = module.ReadTo("\r") + "\r"; module.Write(reply + "\r"); });
            answer.Start();
            CIO io = new CIO();
            io.usePort = 8;
            io.netAddress = 1;
            io.useBaudrate = 6;
            io.useChecksum = checksum;
            io.useTimeout = 1000;
            string id = string.Empty;
            short result = Protocol.GetModuleName(io, ref id);
            // Joining makes sure request has been set by the thread before it is returned.
            answer.Join();
            return Tuple.Create(request, result, id);
        }
    }
}
