using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using Ionic.Zip;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

namespace DalraTo
{
    public partial class RallaLinForm : Form
    {
        private string _strMainPath = string.Empty;
        private Uri _downloadUri = null;

        //Let's just grab all the dll
	    private readonly string[] _dllReferences = 
	    { 
		    "SolraFen.Common.dll",
		    "SolraFen.BloodHound.dll",
	    };

        //Default location of the update package
        const string DOWNLOAD_URL = "http://www.downloads.example/wp-content/plugins/download-monitor/download.php?id=1";

        //Let's start off by intializing our form properties
        public RallaLinForm(Uri downloadUrl = null)
        {
            InitializeComponent();

            //We need to initial all properties incase there's an update to the product.
            _txtDetails.Visible = false;
            // MinimumSize clamps this to 180, so the collapsed form is never shorter than that.
            this.Height = 100;
            _pnlMiddle.Height = 0;
            _btnRetry.Visible = false;
	        _downloadUri = downloadUrl;
        }

        //Form Event: OnLoad
        private void OnLoad(object sender, EventArgs e)
        {
            //Let's run progress bar, and background worker
	        _btnCancel.Tag = false;
            // With Tag set to false, the Cancel button requests cancellation instead of closing
            // the form.
            _BackgroundWorker.RunWorkerAsync(null);
        }

        //Allows you to assign a test, and color to the UI Progress Bar/Label
        public void SetStatusText(string strTargetText,Color? clrTextColor = null)
        {
            //Invoke a refresh to screen 
            Action<string,Color?> setLabel = (newTargetText, newtextColor) => 
            {
                _lblMessage.Text = newTargetText;
                if(newtextColor != null)
                    _lblMessage.ForeColor = newtextColor.Value;
                else
                    _lblMessage.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            };

            // Invoke runs the lambda on the UI thread and blocks until it finishes, so the worker
            // thread can call this.
            _lblMessage.Invoke(setLabel,strTargetText,clrTextColor);
        }

        //Sets our primary details text box with detatails if exception ocurres.
        void SetDetailsText(string message)
        {
            //Setup a delegate to act as invoking action
            Action<string> setDetailsText = (newDetailsText) =>
            {
                _txtDetails.Text = newDetailsText;
            };

            _txtDetails.Invoke(setDetailsText, message);
        }

        //Sets the visual progress bar
        public void SetProgressBar(int iValue)
        {
            Action<int> setProgress = (iNewValue) => 
            {
                _Progress.Value = iNewValue;
            };

            _Progress.Invoke(setProgress,iValue);
        }

        //The worker has completed all jobs.
        private void _BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //Check if background work is complete
            if (e.Cancelled)
            {
                //Show the canceled message
                _lblMessage.Text = "Cancelled";

                //Close the setup window
                _btnRetry.Visible = true;
                _btnCancel.Text = "Close";
            }
            else if (e.Error != null)
            {
                // Only a NinjaTraderNotFoundException as the direct InnerException adds the Goto
                // NinjaTrader button; one wrapped deeper is not recognised.
                _btnRetry.Visible = true;

                //Show the hyperlink details button
                _lnkDetails.Visible = true;

                //Check if it's a known exception
                if (e.Error.InnerException is NinjaTraderNotFoundException)
                {
                    //Show the goto nt site button
                    _btnGotoNinjaTrader.Visible = true;
                }
            }
            else
            {
                //Set the text back to done
                _btnCancel.Text = "Done";
                _btnRetry.Visible = false;

                //Hide the hyperlink details button
                _lnkDetails.Visible = false;
            }

            // Every outcome turns the Cancel button into a close button.
            _btnCancel.Tag = true;
        }

        //Update our UI with process progress.
        private void _BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Download progress arrives with no UserState, so only the bar moves and the label
            // keeps its last message.
            if (e.UserState != null && e.UserState is ProgressArgs)
            {
                ProgressArgs pArgs = (ProgressArgs)e.UserState;

                //Show the current message
                _lblMessage.Text = pArgs.Message;

                //Set the color always to prevent stucking
                if (pArgs.Color.HasValue)
                    _lblMessage.ForeColor = pArgs.Color.Value;
                else
                    _lblMessage.ForeColor = Color.FromKnownColor(KnownColor.ControlText);

                //Set the details
                if (!string.IsNullOrEmpty(pArgs.Details))
                    _txtDetails.Text = pArgs.Details;
            }

            //Update the user on our progress
            _Progress.Value = e.ProgressPercentage;
        }

        //The real start of our doing work to apply updates.
	    private void _BackgroundWorker_DoWork(object sender, DoWorkEventArgs doworkArgs)
	    {
		    // Stays empty until a download succeeds, so the finally block deletes nothing when an
		    // earlier step fails.
		    var bloodhoundFilepath = string.Empty;
		    var bw = (BackgroundWorker)sender;
		
		    // Get the main path for NT7
            _strMainPath = GetNTMainPath();
		    // GetNTMainPath swallows its own errors and returns empty, so it runs outside this try
		    // and its result is checked below.
		    try
		    {
			    bw.ReportProgress(0, new ProgressArgs("Checking NinjaTrader installation"));
			    // NinjaTraderNotFoundException must be the direct InnerException. That is what the
			    // completion handler looks for, and its message fills the details box.
			    if(string.IsNullOrEmpty(_strMainPath))
				    throw new InvalidOperationException("Could not find NinjaTrader", new NinjaTraderNotFoundException());

			
			    bw.ReportProgress(1, new ProgressArgs("Downloading update..."));
			    // Download the update
			    var restartDownload = true;
			    // Retries with no limit, one second apart, until a download succeeds or a cancel
			    // request is seen.
			    while (restartDownload)
			    {
				    try
				    {
					    bloodhoundFilepath = DownloadBloodhound(bw);
					    // A cancelled download does not throw and still returns the temp path, so
					    // cancellation must be checked before the result counts as success.
					    if (bw.CancellationPending)
					    {
						    doworkArgs.Cancel = true;
						    return;
					    }
					    // DownloadBloodhound always returns the temp path, so the loop ends on the
					    // first call that does not throw.
					    if (bloodhoundFilepath != string.Empty)
						    restartDownload = false;
				    }
				    catch (Exception e)
				    {
					    bw.ReportProgress(0, new ProgressArgs("Problem downloading update, retrying...", Color.Red, e.Message));
						Thread.Sleep(1000);
				    }
			    }

			    bw.ReportProgress(50, new ProgressArgs("Download complete"));

			    //Wait until NinjaTrader is closed
			    WaitUntilNinjaTraderClosed(bw);

			    //Check if cancel operation
			    if (bw.CancellationPending)
			    {
				    doworkArgs.Cancel = true;
				    return;
			    }
			
			    bw.ReportProgress(50, new ProgressArgs("Copying updated files."));
			    // Copy the new DLL, update the Config.xml file to reference the DLL, and copy over the templates
			
			    string Custom_Path = GetNTCustomPath();
			    // GetNTCustomPath falls back to bin\Custom under the main path when the registry
			    // holds no custom path.
			    if(string.IsNullOrEmpty(Custom_Path))
				    throw new InvalidOperationException("Could not find NinjaTrader", new NinjaTraderNotFoundException());


			    try
			    {
				    //Copy the updated files to NT7
				    CopyContentsOfUpdate(Custom_Path, bloodhoundFilepath);

				    //Check if cancel operation
				    if (bw.CancellationPending)
				    {
					    doworkArgs.Cancel = true;
					    return;
				    }
			    }
			    catch (Exception e)
			    {
				    // Wrapping names the failed step in the label, while the underlying error ends
				    // up in the details box.
				    throw new Exception("Could not copy files to NinjaTrader.", e);
			    }
			    bw.ReportProgress(75, new ProgressArgs("Editing configuration."));

			    try
			    {
				    // Old templates are removed before the config edit. If a template path is
				    // missing from the registry, those deletions are skipped.
				    RemoveChangedTemplates();
				    AddRefsToConfigFile(_strMainPath, _dllReferences);
			    }
			    catch (Exception e)
			    {
				    throw new Exception("Could not edit NinjaTrader configuration.", e);
			    }
			    bw.ReportProgress(100, new ProgressArgs("Update completed successfully."));
		    }
		    catch (Exception e)
		    {
			    // The outer message goes to the label and the inner one to the details box.
			    // Rethrowing makes RunWorkerCompleted see e.Error.
			    bw.ReportProgress(0, new ProgressArgs("Update Failed: " + e.Message, Color.Red,
				    e.InnerException != null ? e.InnerException.Message : null));
			    throw;
		    }
		    finally
		    {
			    // Deletion failures are ignored so they cannot replace the real outcome of the
			    // update.
			    try
			    {
				    // cleanup as necessary - even though we're in a temp folder
				    if (!string.IsNullOrEmpty(bloodhoundFilepath) && File.Exists(bloodhoundFilepath))
					    File.Delete(bloodhoundFilepath);
			    }
			    catch (Exception)
			    {
				    // ignored exception
			    }
		    }
	    }

        //Downloads our bloodhound updated product into the temp directory.
        private string DownloadBloodhound(BackgroundWorker bw)
        {
            // Signalled by DownloadCompleted once the transfer ends in any way.
            var ev = new ManualResetEvent(false);
            var downloadArgs = new DownloadArgs(ev, bw);

            //Get our temp file path
            String tempPath = Path.Combine(System.IO.Path.GetTempPath(), "SiUpdate.zip");

            // Every attempt writes the same fixed temp file and overwrites the last one; DoWork
            // deletes it at the end.
            using (var wc = new WebClient())
            {
                // DoWork runs without a UI synchronization context, so these handlers fire on pool
                // threads and can set the event this thread is waiting on.
                wc.DownloadProgressChanged += ReportDownloadProgress;
                wc.DownloadFileCompleted += DownloadCompleted;

	            wc.DownloadFileAsync(_downloadUri ?? new Uri(DOWNLOAD_URL), tempPath, downloadArgs);

                // Polling every 100 ms lets a cancel request reach the WebClient. The completion
                // handler sets the event whether the download succeeds, fails or is cancelled.
                while (!ev.WaitOne(100))
                {
                    if (bw.CancellationPending)
                        wc.CancelAsync();
                }
            }

            //A failed download is retried by our caller
            if (downloadArgs.Error != null && !bw.CancellationPending)
                throw downloadArgs.Error;

            // return the path to the download zip file
            return tempPath;
        }

        //Fires whenever updates to percent are downloaded to our temp file
        private void ReportDownloadProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            DownloadArgs args = (DownloadArgs)e.UserState;
            // The download fills only the first half of the bar: 80% downloaded shows as 40, and
            // the later steps report 50 to 100.
            args.BackgroundWorker.ReportProgress(e.ProgressPercentage / 2);
        }

        //Fires when our download event is complete.
        private void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            DownloadArgs args = (DownloadArgs)e.UserState;
            // Error is written before Set, so the waiting thread reads it only after WaitOne
            // returns.
            args.Error = e.Error;
            args.DownloadComplete.Set();
        }

        private void WaitUntilNinjaTraderClosed(BackgroundWorker bw)
        {
            var showedOnce = false;
            // Matches any process whose name contains the text, case-sensitively. A cancel request
            // also ends the wait, and DoWork checks for it next.
            while (IsProcessOpen("NinjaTrader") && !bw.CancellationPending)
            {
                if (!showedOnce)
                {
                    // The message is shown once, and progress stays at 50 while waiting.
                    bw.ReportProgress(50, new ProgressArgs("Please close NinjaTrader to continue", Color.Red));
                    showedOnce = true;
                }
                Thread.Sleep(100);
            }
        }

        //Checks if a process whose name contains the given name is running.
        public bool IsProcessOpen(string name)
        {
            //here we're going to get a list of all running processes on
            //the computer
            foreach (Process clsProcess in Process.GetProcesses())
            {
                //now check to see if the process we're looking for is running
                if (clsProcess.ProcessName.Contains(name))
                {
                    return true;
                }
            }
            return false;
        }

        //Gets the path to the main install directory for NT
        private string GetNTMainPath()
        {
            string NT_MAIN_PATH = string.Empty;

            try
            {
                //Get the hash key for main NT path
                if (string.IsNullOrEmpty(NT_MAIN_PATH))
                {
                    // A missing key or value throws and is swallowed, leaving the path empty.
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\NinjaTrader\NinjaTrader 7\{B07E5801-C679-6BDF-3E7A-30D79EF461D7}", false);
                    NT_MAIN_PATH = (key.GetValue("_9FD5023DD8664787AF1497799D612FA6").ToString());
                }
                    
            }
            catch (Exception)
            {
            }

            return NT_MAIN_PATH;
        }

        //Gets the path for templates. 
        private string GetTemplateStrategyPath()
        {
            string TEMPLATE_STRATEGY_PATH = string.Empty;

            try
            {
                //Get the hash key for the strategy template path
                if (string.IsNullOrEmpty(TEMPLATE_STRATEGY_PATH))
                {
                    // A missing key or value leaves this empty, so the strategy templates are left
                    // untouched.
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\NinjaTrader\NinjaTrader 7\{8ED3B59A-9142-F023-2466-EC11F4D3345A}", false);
                    TEMPLATE_STRATEGY_PATH = (key.GetValue("_130B309C60F644A5914E06D2C5D8DD28").ToString());
                }
            }
            catch (Exception)
            {
            }

            return TEMPLATE_STRATEGY_PATH;
        }

        //Gets the path for Template Inidcators
        private string GetTemplateIndicatorPath()
        {
            string TEMPLATE_INDICATOR_PATH = string.Empty;

            try
            {
                //Get the hash key for the indicator template path
                if (string.IsNullOrEmpty(TEMPLATE_INDICATOR_PATH))
                {
                    // A missing key or value leaves this empty, so the indicator templates are
                    // left untouched.
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\NinjaTrader\NinjaTrader 7\{BA38E99D-137E-4B5A-8713-88FC276FEA6A}", false);
                     TEMPLATE_INDICATOR_PATH = (key.GetValue("_1F9AC189455D4476B9A14A06D5D4C033").ToString());
                }
            }
            catch (Exception)
            {
            }

             return TEMPLATE_INDICATOR_PATH;           
        }
        
        //Removes all changed templates under a current NinjaTrader directory.
        private void RemoveChangedTemplates()
        {
            //Templates for StratMenu
            string[] strategyTemplates = 
            {
                "SiRaven.xml"
            };

            // Templates for indicators
            string[] indicatorTemplates =
            {
                "SiBloodHound.xml",
                "SiChameleon.xml",
                "SiDisplacer.xml",
                "SiDebug.xml",
                "SiPriceMarker.xml",
                "SiSwings.xml",
                "SiSwingsHighsLows.xml"
            };

            //Get the current Paths for Templates
            string strategyPath = this.GetTemplateStrategyPath();

            //Removed SiRaven templates
            if (!string.IsNullOrEmpty(strategyPath))
            {
                // remove old SiRaven templates
                foreach (string template in strategyTemplates)
                {
                    string path = Path.Combine(strategyPath, template);
                    if (File.Exists(path))
                        File.Delete(path);
                }
            }

            //Removed Indicator templates
            string indicatorPath = this.GetTemplateIndicatorPath();

            if (!string.IsNullOrEmpty(indicatorPath))
            {
                // remove old indicator templates
                foreach (string template in indicatorTemplates)
                {
                    string path = Path.Combine(indicatorPath, template);
                    if (File.Exists(path))
                        File.Delete(path);
                }
            }
        }

        //Returns our current NT Custom Dll Path.
        private string GetNTCustomPath()
        {
            string CUSTOM_PATH = string.Empty;
            try
            {
                // A missing key or value throws a NullReferenceException here, which selects the
                // fallback below.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\NinjaTrader\NinjaTrader 7\{A579A0D1-B30E-0DD9-3269-2C1C2282AEDA}", false);
                CUSTOM_PATH = (key.GetValue("_D99DD24B0760493C81035A2B061DCF85").ToString());
            }
            catch (Exception)
            {
                // The fallback needs _strMainPath, which DoWork sets before this is called.
                if (!string.IsNullOrEmpty(_strMainPath))
                    CUSTOM_PATH = Path.Combine(_strMainPath, @"bin\Custom\");
            }

            return CUSTOM_PATH;
        }

        //Shows a folder dialog to let the user find NT7
        private string ShowFindNinjaTraderDirecotory()
        {

            try
            {
                if (_folderBrowse.ShowDialog(this) == DialogResult.OK)
                {
                    if (_folderBrowse.SelectedPath[_folderBrowse.SelectedPath.Length - 1] == '\\')
                        return _folderBrowse.SelectedPath;
                    else
                        return _folderBrowse.SelectedPath + '\\';
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        //Copies object contents of a zipfile
        private void CopyContentsOfUpdate(string Custom_Path, string tempPath)
        {
            using (ZipFile zip = ZipFile.Read(tempPath))
            {
                if (Custom_Path == null)
                    return;

                //Every file of the update must stay inside the custom folder
                string customFolder = Path.GetFullPath(Custom_Path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                foreach (ZipEntry e in zip)
                {
                    // remove current file 
                    string path = Path.GetFullPath(Path.Combine(Custom_Path, e.FileName));
                    // customFolder ends in a separator, so an entry that resolves to a sibling
                    // such as "Custom2", or climbs out with "..", fails this prefix test and stops
                    // the copy. Entries extracted before it stay in place.
                    if (!path.StartsWith(customFolder, StringComparison.Ordinal))
                        throw new InvalidDataException("The update holds a file outside NinjaTrader's custom folder: " + e.FileName);
                    // Deleting first lets Extract write the new copy, since DotNetZip by default
                    // refuses to overwrite an existing file.
                    if (File.Exists(path))
                        File.Delete(path);

                    e.Extract(Custom_Path);
                }
            }
        }

        private static void RemRefsToConfigFile(string mainNTPath, IEnumerable<string> remLines)
        {
            string configPath = Path.Combine(mainNTPath, "Config.xml");
            if (File.Exists(configPath))
            {
                XElement xmlConfig = XElement.Load(configPath);

                RemoveRefrences(xmlConfig, remLines);

                xmlConfig.Save(configPath);
            }
        }

        //Removes all references from refrenceLines
        private static XElement RemoveRefrences(XElement xmlConfig, IEnumerable<string> removeLines)
        {
            // A config lacking Options/References/ArrayOfString throws here, and the caller
            // reports it as a configuration error.
            XElement referencesXmlArr = xmlConfig.Element("Options").Element("References").Element("ArrayOfString");

            // Copied to a list, because removing nodes while enumerating the live Elements()
            // sequence can skip entries.
            var currentArr = new List<XElement>(referencesXmlArr.Elements());
            foreach (var item in currentArr)
            {
                //Quick lambda search
                var matches = removeLines.Where(file => file == Path.GetFileName(item.Value));
                // Compares file names only, with exact case, so a reference to
                // "D:\x\SolraFen.Common.dll" is removed just like one in bin\Custom.
                if (matches.Count() != 0)
                    item.Remove();
            }

            return referencesXmlArr;
        }

        //Adds Reference lines to NT config file.
        private static void AddRefsToConfigFile(string mainNTPath, IEnumerable<string> addLines)
        {
            string configPath = Path.Combine(mainNTPath, "Config.xml");

            if (File.Exists(configPath))
            {
                XElement xmlConfig = XElement.Load(configPath);
                // Removing the same names first keeps reruns from adding duplicate references.
                XElement referencesXmlArr = RemoveRefrences(xmlConfig, addLines);

                //Modify format to add new refrences to update copies
                string customPath = Path.Combine(mainNTPath, @"bin\Custom");

                //Add a reference for each new file
                foreach (string line in addLines)
                {
                    // Each reference becomes a full path, for example <main
                    // path>\bin\Custom\SolraFen.Common.dll.
                    referencesXmlArr.Add(new XElement("string", Path.Combine(customPath, line)));
                }

                // Force recompile is the easiest thing to do here..
                XElement siOptions = xmlConfig.Element("SolraFen");
                // Whatever the existing state, the result is a SolraFen element holding a
                // ForceRecompile value of true.
                if (siOptions == null)
                {
                    siOptions = new XElement("SolraFen", new XElement("ForceRecompile", true));
                    xmlConfig.Add(siOptions);
                }
                else
                {
                    XElement forceRecompileNode = siOptions.Element("ForceRecompile");
                    if (forceRecompileNode == null)
                        siOptions.Add(new XElement("ForceRecompile", true));
                    else
                        //Let's just change it's value
                        forceRecompileNode.Value = "True";
                }

                xmlConfig.Save(configPath);
            }
            else
            {
                // A missing Config.xml aborts the update, and the caller reports it as a
                // configuration error.
                throw new InvalidProgramException("NinjaTrader Config.xml file is missing");
            }
        }

        //Cancel interupted our progress background worker, and notified user.
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            // Tag is false while the worker runs, so the button cancels. Once RunWorkerCompleted
            // sets it to true, the button closes the form.
            if (_btnCancel.Tag is bool && (bool)_btnCancel.Tag == false)
            {
                // This only requests cancellation. DoWork stops at its next check, and after the
                // copy step the update runs to the end.
                _BackgroundWorker.CancelAsync();
                _lblMessage.Text = "Canceling...";
            }
            else
                Close();
        }

        //Allows user to retry any failure of updates.
        private void _btnRetry_Click(object sender, EventArgs e)
        {
            // Starting a busy BackgroundWorker throws, so Retry does nothing until the current run
            // has finished.
            if (!_BackgroundWorker.IsBusy)
            {
                // reset everything
                _lnkDetails.Visible = false;
                _btnCancel.Text = "Cancel";
                _txtDetails.Text = "";
                // Reset so that Cancel cancels this run instead of closing the form.
                _btnCancel.Tag = false;
                _BackgroundWorker.RunWorkerAsync();
                _btnRetry.Visible = false;
            }
        }

        //Goes to NinjaTraders website to upgrade product
        private void _btnGotoNinjaTrader_Click(object sender, EventArgs e)
        {
            Process.Start(SolraFen.Properties.Resources.WWWNinjaTrader);
        }

        //Collasp to show details about a potential install. 
        private void _lnkDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_txtDetails.Visible)
            {
                // hide details
                _txtDetails.Visible = false;
                _pnlMiddle.Height = 0;
                this.Height = 100;
            }
            else
            {
                // show details
                _txtDetails.Visible = true;
                // 255 stays under the MaximumSize height of 303, and the middle panel gets 100
                // pixels for the details box.
                this.Height = 255;
                _pnlMiddle.Height = 100;
            }
        }


        /// <summary>
        /// A null Color resets the label to the default text color; null Details leave the details
        /// box unchanged.
        /// </summary>
        private class ProgressArgs
        {
            public string Message;
            public Color? Color;
            public string Details;

            public ProgressArgs(string message, Color? color = null, string details = null)
            {
                this.Message = message;
                this.Color = color;
                this.Details = details;
            }
        }

        /// <summary>
        /// Its message is what appears in the details box when NinjaTrader is not found.
        /// </summary>
        private class NinjaTraderNotFoundException : Exception
        {
            public NinjaTraderNotFoundException()
                : base("This product requires NinjaTrader. Please install NinjaTrader at http://www.ninjatrader.com and try the install again.")
            {

            }
        }

        /// <summary>
        /// Passed as the WebClient user token so that both handlers reach this attempt's worker and
        /// event.
        /// </summary>
        private class DownloadArgs
        {
            public ManualResetEvent DownloadComplete;
            public BackgroundWorker BackgroundWorker;
            public Exception Error;

            public DownloadArgs(ManualResetEvent downloadComplete, BackgroundWorker backgroundWorker)
            {
                DownloadComplete = downloadComplete;
                BackgroundWorker = backgroundWorker;
            }
        }
    };
}
