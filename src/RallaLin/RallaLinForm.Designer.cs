namespace DalraTo
{
    partial class RallaLinForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._BackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this._btnCancel = new System.Windows.Forms.Button();
            this._Progress = new System.Windows.Forms.ProgressBar();
            this._lblMessage = new System.Windows.Forms.Label();
            this._folderBrowse = new System.Windows.Forms.FolderBrowserDialog();
            this._btnRetry = new System.Windows.Forms.Button();
            this._lnkDetails = new System.Windows.Forms.LinkLabel();
            this._pnlTop = new System.Windows.Forms.Panel();
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._btnGotoNinjaTrader = new System.Windows.Forms.Button();
            this._pnlMiddle = new System.Windows.Forms.Panel();
            this._txtDetails = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this._pnlTop.SuspendLayout();
            this._pnlBottom.SuspendLayout();
            this._pnlMiddle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _BackgroundWorker
            // 
            this._BackgroundWorker.WorkerReportsProgress = true;
            this._BackgroundWorker.WorkerSupportsCancellation = true;
            this._BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._BackgroundWorker_DoWork);
            this._BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._BackgroundWorker_RunWorkerCompleted);
            this._BackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this._BackgroundWorker_ProgressChanged);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(410, 53);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(100, 28);
            this._btnCancel.TabIndex = 0;
            this._btnCancel.Text = "&Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _Progress
            // 
            this._Progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._Progress.Location = new System.Drawing.Point(13, 7);
            this._Progress.Margin = new System.Windows.Forms.Padding(4);
            this._Progress.Name = "_Progress";
            this._Progress.Size = new System.Drawing.Size(497, 28);
            this._Progress.TabIndex = 1;
            // 
            // _lblMessage
            // 
            this._lblMessage.AutoSize = true;
            this._lblMessage.BackColor = System.Drawing.SystemColors.Control;
            this._lblMessage.ForeColor = System.Drawing.SystemColors.WindowText;
            this._lblMessage.Location = new System.Drawing.Point(9, 18);
            this._lblMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lblMessage.Name = "_lblMessage";
            this._lblMessage.Size = new System.Drawing.Size(121, 17);
            this._lblMessage.TabIndex = 2;
            this._lblMessage.Text = "Status message...";
            // 
            // _folderBrowse
            // 
            this._folderBrowse.Description = "Please select your NinjaTrader 7 directory";
            this._folderBrowse.RootFolder = System.Environment.SpecialFolder.Personal;
            this._folderBrowse.ShowNewFolderButton = false;
            // 
            // _btnRetry
            // 
            this._btnRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnRetry.AutoSize = true;
            this._btnRetry.Location = new System.Drawing.Point(309, 48);
            this._btnRetry.Margin = new System.Windows.Forms.Padding(4);
            this._btnRetry.Name = "_btnRetry";
            this._btnRetry.Size = new System.Drawing.Size(93, 33);
            this._btnRetry.TabIndex = 3;
            this._btnRetry.Text = "&Retry";
            this._btnRetry.UseVisualStyleBackColor = true;
            this._btnRetry.Click += new System.EventHandler(this._btnRetry_Click);
            // 
            // _lnkDetails
            // 
            this._lnkDetails.AutoSize = true;
            this._lnkDetails.Location = new System.Drawing.Point(448, 18);
            this._lnkDetails.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._lnkDetails.Name = "_lnkDetails";
            this._lnkDetails.Size = new System.Drawing.Size(63, 17);
            this._lnkDetails.TabIndex = 4;
            this._lnkDetails.TabStop = true;
            this._lnkDetails.Text = "Details...";
            this._lnkDetails.Visible = false;
            this._lnkDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lnkDetails_LinkClicked);
            // 
            // _pnlTop
            // 
            this._pnlTop.Controls.Add(this._lblMessage);
            this._pnlTop.Controls.Add(this._lnkDetails);
            this._pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlTop.Location = new System.Drawing.Point(0, 0);
            this._pnlTop.Margin = new System.Windows.Forms.Padding(4);
            this._pnlTop.Name = "_pnlTop";
            this._pnlTop.Size = new System.Drawing.Size(523, 43);
            this._pnlTop.TabIndex = 0;
            // 
            // _pnlBottom
            // 
            this._pnlBottom.Controls.Add(this._btnGotoNinjaTrader);
            this._pnlBottom.Controls.Add(this._Progress);
            this._pnlBottom.Controls.Add(this._btnRetry);
            this._pnlBottom.Controls.Add(this._btnCancel);
            this._pnlBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlBottom.Location = new System.Drawing.Point(0, 43);
            this._pnlBottom.Margin = new System.Windows.Forms.Padding(4);
            this._pnlBottom.MinimumSize = new System.Drawing.Size(507, 98);
            this._pnlBottom.Name = "_pnlBottom";
            this._pnlBottom.Size = new System.Drawing.Size(523, 98);
            this._pnlBottom.TabIndex = 6;
            // 
            // _btnGotoNinjaTrader
            // 
            this._btnGotoNinjaTrader.Location = new System.Drawing.Point(13, 53);
            this._btnGotoNinjaTrader.Margin = new System.Windows.Forms.Padding(4);
            this._btnGotoNinjaTrader.Name = "_btnGotoNinjaTrader";
            this._btnGotoNinjaTrader.Size = new System.Drawing.Size(147, 28);
            this._btnGotoNinjaTrader.TabIndex = 4;
            this._btnGotoNinjaTrader.Text = "Goto &NinjaTrader";
            this._btnGotoNinjaTrader.UseVisualStyleBackColor = true;
            this._btnGotoNinjaTrader.Visible = false;
            this._btnGotoNinjaTrader.Click += new System.EventHandler(this._btnGotoNinjaTrader_Click);
            // 
            // _pnlMiddle
            // 
            this._pnlMiddle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._pnlMiddle.Controls.Add(this._txtDetails);
            this._pnlMiddle.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlMiddle.Location = new System.Drawing.Point(0, 43);
            this._pnlMiddle.Margin = new System.Windows.Forms.Padding(4);
            this._pnlMiddle.Name = "_pnlMiddle";
            this._pnlMiddle.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this._pnlMiddle.Size = new System.Drawing.Size(523, 0);
            this._pnlMiddle.TabIndex = 6;
            // 
            // _txtDetails
            // 
            this._txtDetails.BackColor = System.Drawing.SystemColors.Control;
            this._txtDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtDetails.Location = new System.Drawing.Point(13, 12);
            this._txtDetails.Margin = new System.Windows.Forms.Padding(4);
            this._txtDetails.Multiline = true;
            this._txtDetails.Name = "_txtDetails";
            this._txtDetails.ReadOnly = true;
            this._txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtDetails.Size = new System.Drawing.Size(497, 0);
            this._txtDetails.TabIndex = 0;
            this._txtDetails.Visible = false;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this._pnlBottom);
            this.panel1.Controls.Add(this._pnlMiddle);
            this.panel1.Controls.Add(this._pnlTop);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(523, 188);
            this.panel1.TabIndex = 5;
            // 
            // RallaLinForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(523, 188);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximumSize = new System.Drawing.Size(541, 303);
            this.MinimumSize = new System.Drawing.Size(541, 180);
            this.Name = "RallaLinForm";
            this.Text = "SolraFen Setup";
            this.Load += new System.EventHandler(this.OnLoad);
            this._pnlTop.ResumeLayout(false);
            this._pnlTop.PerformLayout();
            this._pnlBottom.ResumeLayout(false);
            this._pnlBottom.PerformLayout();
            this._pnlMiddle.ResumeLayout(false);
            this._pnlMiddle.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.BackgroundWorker _BackgroundWorker;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.ProgressBar _Progress;
        private System.Windows.Forms.Label _lblMessage;
        private System.Windows.Forms.FolderBrowserDialog _folderBrowse;
        private System.Windows.Forms.Button _btnRetry;
        private System.Windows.Forms.LinkLabel _lnkDetails;
        private System.Windows.Forms.Panel _pnlTop;
        private System.Windows.Forms.Panel _pnlMiddle;
        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.TextBox _txtDetails;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button _btnGotoNinjaTrader;
    }
}
