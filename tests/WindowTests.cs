using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ReaderStandIn;
using WindowsApplication1;
using Xunit;

namespace ObteVex.Tests
{
    public class WindowTests
    {
        // Form1 -> ClouReaderAPI -> Reader -> stand-in over TCP, driven through the window's controls.
        [Fact]
        public void WindowConnectsReadsEpcAndTidStopsAndDisconnects()
        {
            Server server = Server.Start(0);
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                try { Drive(server.Port); }
                catch (Exception ex) { failure = ex; }
            });
            ui.IsBackground = true;
            // WinForms controls need a single-threaded apartment, so the form must be built on
            // this thread and not on the test thread.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // The timed Join turns a modal dialog blocking the UI thread into a failed assertion
            // instead of a hung run, and IsBackground keeps such a thread from holding the process
            // open.
            bool finished = ui.Join(TimeSpan.FromSeconds(120));
            server.Stop();
            Assert.True(finished, "the window hung (a MessageBox?)");
            // Rethrowing through ExceptionDispatchInfo keeps the UI thread's original stack trace.
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        private static void Drive(int port)
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                // Find searches nested controls too, and Single throws if a name is missing or
                // appears twice.
                T C<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();
                TextBox log = C<TextBox>("tb_DebugMsg");
                Button connect = C<Button>("btn_Conncet"), readEpc = C<Button>("btn_ReadEPC"),
                    readTid = C<Button>("btn_ReadTID"), stop = C<Button>("btn_Stop");

                C<ComboBox>("cb_ConnectType").SelectedIndex = 1;
                C<ComboBox>("tb_ConnParam").Text = "127.0.0.1:" + port;
                connect.PerformClick();
                Assert.Equal("Disconnect", connect.Text);
                Assert.True(readEpc.Enabled);

                // Ant1, single: each tag of antenna 1 once; antenna 2's and 4's tags are not read.
                C<CheckBox>("checkBox1").Checked = true;
                C<CheckBox>("checkBox2").Checked = false;
                C<RadioButton>("rb_Single").Checked = true;
                string[] ant1 = { Line(1, "E2806894000050123456A0B1", ""), Line(1, "E2806894000050123456A0B2", "") };
                // Single mode waits for two lines, then 1000 ms more, so any extra or repeated
                // read would show; lines are sorted because arrival order is not fixed.
                Assert.Equal(ant1, Read(log, readEpc, t => t.Length >= 2, 1000).OrderBy(l => l));

                // Ant1+Ant2, looped: their tags again and again, and no others.
                C<CheckBox>("checkBox2").Checked = true;
                C<RadioButton>("rb_While").Checked = true;
                // More than six lines proves reads repeat; Distinct then collapses the repeats
                // before comparing.
                string[] loop = Read(log, readEpc, t => t.Length > 6, 0);
                Assert.Equal(ant1.Concat(new[] { Line(2, "E2806894000050123456A0B3", "") }), loop.Distinct().OrderBy(l => l));
                StopAndAssertQuiet(log, stop);

                // TID, looped on Ant1+Ant2: the same tags with their TIDs.
                string[] tids =
                {
                    Line(1, "E2806894000050123456A0B1", "E20034120130F40012345678"),
                    Line(1, "E2806894000050123456A0B2", "E20034120130F400AABBCCDD"),
                    Line(2, "E2806894000050123456A0B3", "E20034120130F40022446688"),
                };
                Assert.Equal(tids, Read(log, readTid, t => t.Distinct().Count() >= 3, 300).Distinct().OrderBy(l => l));
                StopAndAssertQuiet(log, stop);

                // Ant4 alone (mask bit 8): only the antenna-4 tag.
                C<CheckBox>("checkBox1").Checked = false;
                C<CheckBox>("checkBox2").Checked = false;
                C<CheckBox>("checkBox4").Checked = true;
                C<RadioButton>("rb_Single").Checked = true;
                Assert.Equal(new[] { Line(4, "300833B2DDD9014000000004", "") }, Read(log, readEpc, t => t.Length >= 1, 1000));

                connect.PerformClick();
                Assert.Equal("Connect", connect.Text);
                Assert.False(readEpc.Enabled);
            }
        }

        /// <summary>
        /// An empty tid still leaves "TID:" at the end, as the log lines for EPC reads have it.
        /// </summary>
        private static string Line(int ant, string epc, string tid)
        {
            return "Antenna" + ant + "--EPC:" + epc + "  TID:" + tid;
        }

        // Clears the box, clicks, pumps until the tag lines satisfy until, then settleMs longer.
        private static string[] Read(TextBox log, Button button, Func<string[], bool> until, int settleMs)
        {
            log.Clear();
            button.PerformClick();
            Assert.True(Pump(() => until(Tags(log)), 10000), "tags did not arrive: " + log.Text);
            // A condition that is never true makes Pump a plain wait of settleMs that keeps
            // handling messages.
            Pump(() => false, settleMs);
            Assert.DoesNotContain("failed", log.Text);
            return Tags(log);
        }

        private static void StopAndAssertQuiet(TextBox log, Button stop)
        {
            stop.PerformClick();
            // Lines already on their way after Stop are let through first, then the box is cleared
            // and one quiet second must add no tag line.
            Pump(() => false, 500);
            Assert.DoesNotContain("failed", log.Text);
            log.Clear();
            Pump(() => false, 1000);
            Assert.Empty(Tags(log));
        }

        private static string[] Tags(TextBox log)
        {
            return log.Lines.Where(l => l.StartsWith("Antenna")).ToArray();
        }

        // Runs the message loop until the condition holds or the time is up.
        private static bool Pump(Func<bool> done, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                // Timing out returns false; only Read asserts on it, the other callers use Pump
                // just to wait.
                if (sw.ElapsedMilliseconds > ms)
                    return false;
                // Handles queued window messages, including updates to the log box, on this same
                // thread.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
