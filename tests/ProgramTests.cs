/*
 * Tests the whole program end to end. Each test runs the assembly entry point on its own STA
 * thread and waits for a newly created main window. It then runs its checks on that window's
 * thread, closes the window and joins the thread. A one-element array carries any exception out of
 * the program thread. Checks read the form's controls, the bytes the Gpio object records per
 * register, new log lines and captured console output.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using sdpApi1;
using Xunit;

namespace SDP_Proj_1.Tests
{
    // Each test starts the program through its entry point, acts on the running window, then closes it.
    public class ProgramTests
    {
        const string Header = "register   spi_data   burn_data        fuse_offset     bit_num";

        /// <summary>
        /// A missing file counts as zero lines, so Skip on a saved count still works.
        /// </summary>
        static string[] Log()
        {
            return File.Exists("log_file.txt") ? File.ReadAllLines("log_file.txt") : new string[0];
        }

        static Thread StartProgram(Exception[] failure)
        {
            var thread = new Thread(() =>
            {
                // Any exception escaping the entry point is kept in failure[0] for the test thread
                // to assert on.
                try { typeof(Program).Assembly.EntryPoint.Invoke(null, null); }
                catch (Exception e) { failure[0] = e; }
            });
            // Windows Forms needs a single-threaded apartment for the window and its message loop.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        static void RunProgram(Action<Form1> act)
        {
            // Program.mainform survives from earlier tests, so the wait below compares against
            // this old reference to spot the new window.
            Form1 before = Program.mainform;
            var failure = new Exception[1];
            Thread thread = StartProgram(failure);
            // Stop waiting once the program has failed or a different form has a created handle,
            // since Invoke needs one.
            while (failure[0] == null && (Program.mainform == before || !Program.mainform.IsHandleCreated))
                Thread.Sleep(50);
            Assert.Null(failure[0]);
            try
            {
                // Controls may only be touched from the thread that created them, so the action
                // runs there and blocks until done.
                Program.mainform.Invoke((Action)(() => act(Program.mainform)));
            }
            finally
            {
                // Closing in finally ends the program even after a failed assertion, and Join
                // keeps the next test from overlapping this run.
                Program.mainform.Invoke((Action)Program.mainform.Close);
                thread.Join();
            }
            Assert.Null(failure[0]);
        }

        [Fact]
        public void StartShowsLinkAndFirstReadbackLogsHeaderAndDisconnectsOnClose()
        {
            // The log keeps lines from earlier runs, so only lines added after this count are
            // compared.
            int lines = Log().Length;
            RunProgram(form =>
            {
                Assert.Equal("USB connected", form.textBox1.Text);
                Assert.Equal(Color.Green, form.textBox1.BackColor);
                Assert.Equal("Part Disabled", form.textBox2.Text);
                Assert.Equal("DC offset Correction Disabled", form.textBox15.Text);
                Assert.Equal("Filter Corner = 36MHz", form.textBox16.Text);
                Assert.True(Program.mysdpbase.connected);
            });
            // Starting up and reading back once is expected to append exactly the column header.
            Assert.Equal(new[] { Header }, Log().Skip(lines));
            Assert.False(Program.mysdpbase.connected);

            // With no board, the error is shown and the program ends instead of failing on the missing board.
            Program.mysdpbase = null;
            SdpManager.boardAttached = false;
            var failure = new Exception[1];
            Thread thread = StartProgram(failure);
            try
            {
                Form message;
                // Waits for any open window other than the main form, which is the error message;
                // closing it lets the entry point return.
                while ((message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Program.mainform)) == null)
                    Thread.Sleep(50);
                message.Invoke((Action)message.Close);
                thread.Join();
            }
            finally
            {
                // Restored even on failure so later tests can connect.
                SdpManager.boardAttached = true;
            }
            Assert.Null(failure[0]);
        }

        [Fact]
        public void WriteSendsTheOptionsToRegister10AndReadsThemBack()
        {
            RunProgram(form =>
            {
                form.checkBox1.Checked = true;
                form.checkBox2.Checked = true;
                // Index 3 is 288MHz. The expected 0x93 splits into 0x80 part enable, 0x10 DC
                // offset and 0x03 corner index. The read test's 0x87 (part enabled, offset
                // disabled, index 7 Bypass) fits the same layout.
                form.comboBox1.SelectedIndex = 3;
                form.button1.PerformClick();
                Assert.Equal(0x93, Program.mygpio.registers[0x10]);
                Assert.Equal("Part Enabled", form.textBox2.Text);
                Assert.Equal("DC offset Correction Enabled", form.textBox15.Text);
                Assert.Equal("Filter Corner = 288MHz", form.textBox16.Text);

                form.checkBox1.Checked = false;
                form.checkBox2.Checked = false;
                form.button1.PerformClick();
                // With both boxes cleared, only the corner index 0x03 remains.
                Assert.Equal(0x03, Program.mygpio.registers[0x10]);
                Assert.Equal("Part Disabled", form.textBox2.Text);
                Assert.Equal("DC offset Correction Disabled", form.textBox15.Text);
            });
        }

        [Fact]
        public void ReadShowsWhatRegister10HoldsNow()
        {
            RunProgram(form =>
            {
                // Set directly without a Write, so the shown text must come from reading the
                // register now.
                Program.mygpio.registers[0x10] = 0x87;
                form.button2.PerformClick();
                Assert.Equal("Part Enabled", form.textBox2.Text);
                Assert.Equal("DC offset Correction Disabled", form.textBox15.Text);
                Assert.Equal("Filter Bypass Mode", form.textBox16.Text);
            });
        }

        [Fact]
        public void PickingAFilterCornerSetsTheWidthAndPrintsCompare()
        {
            // Console output is captured, then restored in finally so nothing leaks into other
            // tests.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                RunProgram(form =>
                {
                    form.comboBox1.SelectedIndex = 1;
                    Assert.Equal(16, Program.num_bits);
                });
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal("compare value is 0\n", output.ToString());
        }

        static readonly int[] VvaRegisters = { 0x500, 0x501, 0x502, 0x504, 0x505, 0x506, 0x508, 0x509, 0x50A };

        [Fact]
        public void VvaZeroWritesTheNineVvaRegisters()
        {
            RunProgram(form =>
            {
                form.button4.PerformClick();
                Assert.Equal(0x01, Program.mygpio.registers[0x408]);
                Assert.All(VvaRegisters, r => Assert.Equal(0x3F, Program.mygpio.registers[r]));
            });
        }

        [Fact]
        public void VvaGain0ClearsTheNineVvaRegisters()
        {
            RunProgram(form =>
            {
                // Presetting 0xFF proves the button writes zeros; a key that was never written
                // would make the lookup throw.
                foreach (int r in VvaRegisters)
                    Program.mygpio.registers[r] = 0xFF;
                form.button5.PerformClick();
                Assert.Equal(0x01, Program.mygpio.registers[0x408]);
                Assert.All(VvaRegisters, r => Assert.Equal(0x00, Program.mygpio.registers[r]));
            });
        }

        [Fact]
        public void BurnTrimStopLogsEachFuseBitStepThenDoesTheFinalBurn()
        {
            RunProgram(form =>
            {
                int lines = Log().Length;
                form.button15.PerformClick();
                // Each new log line is split on runs of spaces; per the header, column 3 is
                // fuse_offset and column 4 is bit_num.
                string[][] added = Log().Skip(lines)
                    .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
                Assert.Equal(15, added.Length);
                // Fifteen steps in three groups of five use offsets 3, 7 and F. Bit number 4
                // covers the first ten steps and 7 the last five.
                Assert.Equal("3 3 3 3 3 7 7 7 7 7 F F F F F", string.Join(" ", added.Select(c => c[3])));
                Assert.Equal("4 4 4 4 4 4 4 4 4 4 7 7 7 7 7", string.Join(" ", added.Select(c => c[4])));
                Assert.Equal(0x00, Program.mygpio.registers[0x408]);
                Assert.Equal(0x00, Program.mygpio.registers[0x409]);
                Assert.Equal(0x07, Program.mygpio.registers[0x40A]);
                Assert.Equal(0x80, Program.mygpio.registers[0x40B]);
            });
        }

        [Fact]
        public void TrimSetClearsRegister408()
        {
            RunProgram(form =>
            {
                // Preset to 0xFF so the check shows the button wrote zero.
                Program.mygpio.registers[0x408] = 0xFF;
                form.button16.PerformClick();
                Assert.Equal(0x00, Program.mygpio.registers[0x408]);
            });
        }
    }
}
