/*
 * Drives the real update form end to end without a user. Install builds a fake NinjaTrader 7
 * folder with its Config.xml and registry values. Start packs _entries into a zip, serves it from
 * a local HttpListener and shows the form. PumpUntil then runs the message loop until the Cancel
 * button's Tag becomes true, and the test checks the status label, the controls, the copied files
 * and Config.xml. Set _entries and _failedDownloads before calling Start, because Start builds the
 * package once and the server thread reads the counter on each request.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Ionic.Zip;
using Microsoft.Win32;
using Xunit;

namespace DalraTo.Tests
{
    //Drives the real form against a NinjaTrader 7 install in a temp folder. The tests share the
    //registry, the temp SiUpdate.zip and the process list, so they are kept in one class and run in turn.
    public class RallaLinFormTests : IDisposable
    {
        /// <summary>
        /// The trailing backslash lets SetRegistryValue append a subkey name directly.
        /// </summary>
        const string NT7_KEY = @"Software\NinjaTrader\NinjaTrader 7\";

        /// <summary>
        /// A random folder name gives every test instance its own install, so leftovers from one
        /// test cannot affect another.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly HttpListener _listener = new HttpListener();
        private Process _ninjaTrader;
        /// <summary>
        /// Each entry name is also its content, because Start calls AddEntry(entry, entry), so a
        /// copied file's text equals its name.
        /// </summary>
        private string[] _entries = { "SolraFen.Common.dll", "SolraFen.BloodHound.dll" };
        /// <summary>
        /// Decremented once per request. With 1, the first request takes it to 0 and gets a 500,
        /// and the second takes it to -1 and gets the package.
        /// </summary>
        private int _failedDownloads;
        private RallaLinForm _form;

        //Each test starts with no NinjaTrader registry values
        public RallaLinFormTests()
        {
            // The false argument means a missing key is not an error, so a clean machine also
            // works.
            Registry.CurrentUser.DeleteSubKeyTree(NT7_KEY, false);
        }

        //Closes the form, the server and NinjaTrader, and removes the install
        public void Dispose()
        {
            _form?.Dispose();
            _listener.Close();
            // The process runs only in the cancel tests, and RetryRunsTheUpdateAgain has already
            // killed it, hence the HasExited check.
            if (_ninjaTrader != null && !_ninjaTrader.HasExited)
                _ninjaTrader.Kill();
            Registry.CurrentUser.DeleteSubKeyTree(NT7_KEY, false);
            // MissingNinjaTraderFailsWithDetails never calls Install, so the folder may not exist.
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        [Fact]
        public void UpdateLandsInNinjaTrader()
        {
            // The existing Common reference points into a SolraFen folder, while the expected
            // config holds only the bin\Custom path, so the update must replace that reference
            // rather than add a second one.
            Install(new[] { "System.dll", Path.Combine(_dir, "SolraFen", "SolraFen.Common.dll") });
            // The text "old" proves the file is overwritten, since the packaged copy's content is
            // its own name.
            File.WriteAllText(Path.Combine(_dir, "bin", "Custom", "SolraFen.Common.dll"), "old");

            Start();
            PumpUntil(() => IsFinished);

            Assert.Equal("Update completed successfully.", Status);
            Assert.Equal("Done", Find<Button>("_btnCancel").Text);
            Assert.Equal("SolraFen.Common.dll", File.ReadAllText(Path.Combine(_dir, "bin", "Custom", "SolraFen.Common.dll")));
            Assert.True(File.Exists(Path.Combine(_dir, "bin", "Custom", "SolraFen.BloodHound.dll")));
            // The SiRaven and SiSwings templates must be removed, while an unrelated template like
            // MyIndicator.xml is left alone.
            Assert.False(File.Exists(Path.Combine(_dir, "Strategy", "SiRaven.xml")));
            Assert.False(File.Exists(Path.Combine(_dir, "Indicator", "SiSwings.xml")));
            Assert.True(File.Exists(Path.Combine(_dir, "Indicator", "MyIndicator.xml")));
            AssertConfig("System.dll", Reference("SolraFen.Common.dll"), Reference("SolraFen.BloodHound.dll"));
        }

        [Fact]
        public void FailedDownloadIsRetried()
        {
            Install(new string[0]);
            _failedDownloads = 1;

            Start();
            PumpUntil(() => IsFinished);

            Assert.Equal("Update completed successfully.", Status);
            // Two files means both _entries arrived after the retried download.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(_dir, "bin", "Custom")).Length);
        }

        [Fact]
        public void UpdateKeepsItsFilesInsideTheCustomFolder()
        {
            Install(new string[0]);
            File.WriteAllText(Path.Combine(_dir, "bin", "SolraFen.BloodHound.dll"), "old");
            // This entry name climbs out of bin\Custom into bin, so the update must fail and leave
            // the existing bin file as it was.
            _entries = new[] { "../SolraFen.BloodHound.dll" };

            Start();
            PumpUntil(() => IsFinished);

            Assert.Equal("Update Failed: Could not copy files to NinjaTrader.", Status);
            Assert.Equal("old", File.ReadAllText(Path.Combine(_dir, "bin", "SolraFen.BloodHound.dll")));
        }

        [Fact]
        public void MissingNinjaTraderFailsWithDetails()
        {
            // Without Install no registry values exist, as the constructor removed them.
            Start();
            PumpUntil(() => IsFinished);

            Assert.Equal("Update Failed: Could not find NinjaTrader", Status);
            Assert.True(Find<Button>("_btnGotoNinjaTrader").Visible);
            Assert.True(Find<LinkLabel>("_lnkDetails").Visible);
            Assert.StartsWith("This product requires NinjaTrader.", Find<TextBox>("_txtDetails").Text);
        }

        [Fact]
        public void CancelStopsTheUpdateAndThenCloses()
        {
            StartCancelled();

            Assert.Equal("Close", Find<Button>("_btnCancel").Text);
            Assert.True(Find<Button>("_btnRetry").Visible);
            // The cancel came while the form waited for NinjaTrader to close, so nothing was
            // copied yet.
            Assert.Empty(Directory.GetFiles(Path.Combine(_dir, "bin", "Custom")));

            Find<Button>("_btnCancel").PerformClick();
            // After cancelling, the same button closes the form and disposes it.
            Assert.True(_form.IsDisposed);
        }

        [Fact]
        public void RetryRunsTheUpdateAgain()
        {
            StartCancelled();
            // The sleeping process must be gone, or the retry would wait for it to close again.
            _ninjaTrader.Kill();
            _ninjaTrader.WaitForExit();

            Find<Button>("_btnRetry").PerformClick();
            PumpUntil(() => IsFinished);

            Assert.Equal("Update completed successfully.", Status);
            Assert.Equal(2, Directory.GetFiles(Path.Combine(_dir, "bin", "Custom")).Length);
        }

        [Fact]
        public void DetailsLinkShowsAndHidesTheDetails()
        {
            // With no install the update fails, which makes the details link visible, as in
            // MissingNinjaTraderFailsWithDetails.
            Start();
            PumpUntil(() => IsFinished);
            var link = Find<LinkLabel>("_lnkDetails");
            // OnLinkClicked is protected, so reflection is used to raise LinkClicked without a
            // real mouse click.
            var click = typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

            click.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            Assert.True(Find<TextBox>("_txtDetails").Visible);
            Assert.Equal(255, _form.Height);

            click.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            Assert.False(Find<TextBox>("_txtDetails").Visible);
            Assert.Equal(100, _form.Height);
        }

        [Fact]
        public void GotoNinjaTraderOpensTheNinjaTraderSite()
        {
            // Only the resource value is checked; no browser is launched.
            Assert.Equal("http://www.ninjatrader.com", SolraFen.Properties.Resources.WWWNinjaTrader);
        }

        [Fact]
        public void ConfigKeepsEachReferenceOnceAndForcesRecompile()
        {
            // Both references are already present and ForceRecompile is false, so the update must
            // keep each reference once and switch the flag to true.
            Install(new[] { Reference("SolraFen.Common.dll"), Reference("SolraFen.BloodHound.dll") },
                new XElement("SolraFen", new XElement("ForceRecompile", false)));

            Start();
            PumpUntil(() => IsFinished);

            AssertConfig(Reference("SolraFen.Common.dll"), Reference("SolraFen.BloodHound.dll"));
        }

        [Fact]
        public void MissingConfigFailsTheUpdate()
        {
            Install(new string[0]);
            // The registry still points at the folder, so the failure can only come from the
            // missing Config.xml.
            File.Delete(Path.Combine(_dir, "Config.xml"));

            Start();
            PumpUntil(() => IsFinished);

            Assert.Equal("Update Failed: Could not edit NinjaTrader configuration.", Status);
            Assert.Equal("NinjaTrader Config.xml file is missing", Find<TextBox>("_txtDetails").Text);
        }

        //Makes a NinjaTrader 7 install with old templates, its registry values and a Config.xml of these references and options
        private void Install(string[] references, params XElement[] options)
        {
            Directory.CreateDirectory(Path.Combine(_dir, "bin", "Custom"));
            Directory.CreateDirectory(Path.Combine(_dir, "Strategy"));
            Directory.CreateDirectory(Path.Combine(_dir, "Indicator"));
            File.WriteAllText(Path.Combine(_dir, "Strategy", "SiRaven.xml"), "");
            File.WriteAllText(Path.Combine(_dir, "Indicator", "SiSwings.xml"), "");
            File.WriteAllText(Path.Combine(_dir, "Indicator", "MyIndicator.xml"), "");

            // The resulting shape is NinjaTrader/Options/References/ArrayOfString/string, with any
            // extra options as siblings of Options.
            var strings = new XElement("ArrayOfString", references.Select(r => new XElement("string", r)));
            new XElement("NinjaTrader", new XElement("Options", new XElement("References", strings)), options)
                .Save(Path.Combine(_dir, "Config.xml"));

            // Four values point at the install root and the bin\Custom, Strategy and Indicator
            // folders; the key and value names are used as they stand.
            SetRegistryValue("{B07E5801-C679-6BDF-3E7A-30D79EF461D7}", "_9FD5023DD8664787AF1497799D612FA6", _dir);
            SetRegistryValue("{A579A0D1-B30E-0DD9-3269-2C1C2282AEDA}", "_D99DD24B0760493C81035A2B061DCF85", Path.Combine(_dir, "bin", "Custom"));
            SetRegistryValue("{8ED3B59A-9142-F023-2466-EC11F4D3345A}", "_130B309C60F644A5914E06D2C5D8DD28", Path.Combine(_dir, "Strategy"));
            SetRegistryValue("{BA38E99D-137E-4B5A-8713-88FC276FEA6A}", "_1F9AC189455D4476B9A14A06D5D4C033", Path.Combine(_dir, "Indicator"));
        }

        //Writes one NinjaTrader 7 registry value for the current user
        private static void SetRegistryValue(string key, string name, string value)
        {
            // CreateSubKey opens the key if it exists, and the using block releases the handle.
            using (RegistryKey subKey = Registry.CurrentUser.CreateSubKey(NT7_KEY + key))
                subKey.SetValue(name, value);
        }

        //The reference to an updated DLL as the update writes it into Config.xml
        private string Reference(string dll)
        {
            return Path.Combine(_dir, @"bin\Custom", dll);
        }

        //Serves an update package of _entries on 127.0.0.1 (failing the first _failedDownloads requests), then opens and shows the form as Program does, which starts the update
        private void Start()
        {
            var zip = new MemoryStream();
            using (var package = new ZipFile())
            {
                foreach (string entry in _entries)
                    package.AddEntry(entry, entry);
                package.Save(zip);
            }
            // ToArray copies the whole buffer whatever the stream position is.
            byte[] update = zip.ToArray();

            // Port 0 lets the system choose a free port; the TcpListener is stopped at once, so
            // only the number is reused for the HttpListener.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            // HttpListener prefixes must end in "/", which the address does.
            _listener.Prefixes.Add(address);
            _listener.Start();
            // The loop answers every request on a pool thread, whatever its path; Dispose closing
            // the listener makes GetContext throw and ends the loop.
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = _listener.GetContext();
                        // Interlocked keeps the counter consistent between this pool thread and
                        // the test thread, which sets it before Start.
                        if (Interlocked.Decrement(ref _failedDownloads) >= 0)
                            context.Response.StatusCode = 500;
                        else
                            context.Response.OutputStream.Write(update, 0, update.Length);
                        // Close sends the status code or body to the form and ends the request.
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    //the listener was closed
                }
            });

            // Installed before the form is created, so callbacks posted to this context run on the
            // test thread during PumpUntil's DoEvents calls.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The server ignores the path, so the file name in the URL only matters to the form.
            _form = new RallaLinForm(new Uri(address + "SiUpdate.zip"));
            // Show rather than ShowDialog keeps control in the test, which then drives the message
            // loop itself.
            _form.Show();
        }

        //Starts the update while a process named NinjaTrader (a copy of sleep) runs, and cancels it while it waits
        private void StartCancelled()
        {
            Install(new string[0]);
            File.Copy("/bin/sleep", Path.Combine(_dir, "NinjaTrader"));
            // The argument 60 keeps the process alive longer than PumpUntil's 30 second limit.
            _ninjaTrader = Process.Start(Path.Combine(_dir, "NinjaTrader"), "60");

            Start();
            PumpUntil(() => Status == "Please close NinjaTrader to continue");
            Find<Button>("_btnCancel").PerformClick();
            PumpUntil(() => IsFinished);

            Assert.Equal("Cancelled", Status);
        }

        //Pumps the form's messages until the condition holds, for 30 seconds at the most
        private static void PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < end)
            {
                // DoEvents handles pending messages and posted callbacks; the short sleep keeps
                // the loop from spinning at full CPU.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checking again makes a timeout fail the test instead of returning silently.
            Assert.True(condition());
        }

        //Checks that Config.xml holds just these references, and SolraFen/ForceRecompile True
        private void AssertConfig(params string[] references)
        {
            XElement config = XElement.Load(Path.Combine(_dir, "Config.xml"));
            // Sequence equality checks order and count, so a duplicated or leftover reference
            // fails.
            Assert.Equal(references, config.Element("Options").Element("References").Element("ArrayOfString").Elements().Select(e => e.Value));
            // Ignoring case accepts both "True" and "true" as written by the update.
            Assert.Equal("True", config.Element("SolraFen").Element("ForceRecompile").Value, ignoreCase: true);
        }

        //Finds one of the form's controls by its name
        private T Find<T>(string name) where T : Control
        {
            // Searches nested controls too; a missing name throws at [0], and a wrong type throws
            // at the cast.
            return (T)_form.Controls.Find(name, true)[0];
        }

        //The status line of the form
        private string Status
        {
            get { return Find<Label>("_lblMessage").Text; }
        }

        //The worker has ended: the Cancel button no longer cancels
        private bool IsFinished
        {
            // Only a boxed true matches, so a null or any other Tag reads as still running.
            get { return Find<Button>("_btnCancel").Tag is true; }
        }
    }
}
