/*
 * Shows FTP transfer options (passive or active connection mode, retry count, timeout in seconds
 * and default port) as a page of a random-access dialog, with captions taken from the string
 * table. The constructor builds the controls, stores the connection and its protector, then
 * replaces the designer placeholder captions. Each numeric box selects its whole text on entry. On
 * leave, an empty or out-of-range entry is reset to a bound, a range error is shown and focus is
 * taken back. Change events reach the dialog parent only after the Load event has set the
 * initialized flag, so values assigned during construction never mark the page dirty.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using Alvovio.UI;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	public partial class RADPageOptionsFtp : Alvovio.UI.Forms.RandomAccessDialogPage
	{
        // is this user control fully initialized?
        private bool initialized;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// The connection given to the constructor; it may be null, in which case m_Protector stays
        /// unset.
        /// </summary>
        protected VProConnection m_Connection;
        VProAuto.IProtectorAuto m_Protector;

        private Form parentForm;
        private Label m_labelConnectionMethod;
        private RadioButton m_radioPassiveMode;
        private RadioButton m_radioActiveMode;
        private Label m_labelRetryCount;
        private NumericUpDown m_nudRetryCount;
        private Label m_labelSeconds;
        private NumericUpDown m_nudTimeoutSec;
        private Label m_labelTimeoutSec;
        private NumericUpDown m_nudDefaultPort;
        private Label m_labelDefaultPort;

		public RADPageOptionsFtp(Form parentFrm, VProConnection vProConn)
		{
			// The controls must exist before LocalizeText assigns their Text, so this call comes
			// first.
			InitializeComponent();
            parentForm = parentFrm;
            m_Connection = vProConn;
            // A null connection is accepted here, so the Protector is only read when there is one.
            if(vProConn != null)
            {
                m_Protector = vProConn.Protector;
            }
            // Replaces the designer captions, which start with "*", with string-table text.
            LocalizeText();
        }

        #region implements RandomAccessDialogPage
        public override void LocalizeText()
        {
			PageTitle = StringTable.GetString("RAD_TITLE_FTP");
			PageGroup = StringTable.GetString("TAB_AGENTPP_DESTINATIONS");
			HeaderTitle = StringTable.GetString("RAD_TITLE_FTP");
			HeaderDescription = StringTable.GetString("RAD_FTP_DESC");
            m_labelConnectionMethod.Text = StringTable.GetString("LABEL_FTP_CONNECTION_METHOD");
            m_radioPassiveMode.Text = StringTable.GetString("RADIO_FTP_PASSIVE_MODE");
            m_radioActiveMode.Text = StringTable.GetString("RADIO_FTP_ACTIVE_MODE");
            m_labelRetryCount.Text = StringTable.GetString("LABEL_FTP_RETRY_COUNT");
            m_labelTimeoutSec.Text = StringTable.GetString("LABEL_FTP_TIMEOUT");
            m_labelSeconds.Text = StringTable.GetString("LABEL_UNIT_SECONDS");
            m_labelDefaultPort.Text = StringTable.GetString("LABEL_FTP_DEFAULTPORT");

		}
        #endregion

        /// <summary>
        /// The controls keep their designer values; from here on a change marks the page dirty.
        /// </summary>
        private void RADPageOptionsFtp_Load(object sender, System.EventArgs e)
        {
            initialized = true;
        }

        private void m_nudRetryCount_Enter(object sender, System.EventArgs e)
        {
            // Selecting the full text lets a typed number replace the current value instead of
            // being inserted into it.
            m_nudRetryCount.Select( 0, m_nudRetryCount.Text.Length);
        }

        private void m_nudTimeoutSec_Enter( object sender, System.EventArgs e)
        {
            m_nudTimeoutSec.Select( 0, m_nudTimeoutSec.Text.Length);		
        }

        private void OnChanged( object sender, System.EventArgs e)
        {
            // Before Load sets the flag, events raised while the controls are being set up are
            // ignored.
            if (initialized)
            {
                DlgParent.NotifyDataChanged(this);
            }
        }

        private void m_nudRetryCount_Leave(object sender, System.EventArgs e)
        {
            int RetryCount = 0;
            int TextLength = 0;

            try
            {
                // Text is read on its own because a cleared box has empty Text while Value still
                // holds the last accepted number; the TextLength check below catches that case.
                TextLength = m_nudRetryCount.Text.Length;
                // If parsing throws, the empty catch leaves RetryCount at 0, which falls into the
                // error branch below.
                RetryCount = System.Int32.Parse(m_nudRetryCount.Value.ToString());
            }
            catch
            {
            }

            // The designer sets Minimum to 1 and leaves Maximum at the NumericUpDown default of
            // 100, so this range matches the control's own bounds. Example: clearing the box gives
            // TextLength 0, so Text and Value become 1, the 1–100 error is shown and focus returns
            // here.
            if (RetryCount < 1 || RetryCount > 100 || TextLength == 0)
            {
                if (TextLength == 0)
                {
                    m_nudRetryCount.Text = "1";
                    m_nudRetryCount.Value = 1;
                }
                else if (m_nudRetryCount.Value < 1)
                {
                    m_nudRetryCount.Text = "1";
                    m_nudRetryCount.Value = 1;
                }
                else if (m_nudRetryCount.Value > 100)
                {
                    m_nudRetryCount.Text = "100";
                    m_nudRetryCount.Value = 100;
                }

                // The caption comes from the ParentForm property of the control, not from the
                // parentForm field.
                UI.Forms.AlertDialog.Show(StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 1, 100), ParentForm.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // Focus goes back to the box so the corrected value is in front of the user.
                m_nudRetryCount.Focus();
            }
        }

        private void m_nudTimeoutSec_KeyLeave(object sender, System.EventArgs e)
        {
            int TimeoutSec = 0;
            int TextLength = 0;
            try
            {
                TextLength = m_nudTimeoutSec.Text.Length;
                TimeoutSec = System.Int32.Parse(m_nudTimeoutSec.Value.ToString());
            }
            catch
            {
            }

            // The 1–600 range matches the Minimum and Maximum set in the designer; an emptied box
            // becomes 1.
            if (TimeoutSec < 1 || TimeoutSec > 600 || TextLength == 0)
            {
                if (TextLength == 0)
                {
                    m_nudTimeoutSec.Text = "1";
                    m_nudTimeoutSec.Value = 1;
                }
                else if (m_nudTimeoutSec.Value < 1)
                {
                    m_nudTimeoutSec.Text = "1";
                    m_nudTimeoutSec.Value = 1;
                }
                else if (m_nudTimeoutSec.Value > 600)
                {
                    m_nudTimeoutSec.Text = "600";
                    m_nudTimeoutSec.Value = 600;
                }

                UI.Forms.AlertDialog.Show(StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 1, 600), ParentForm.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                m_nudTimeoutSec.Focus();
            }
        }

        /// <summary>
        /// This handler is bound to KeyDown, so each keystroke marks the page dirty even before the
        /// typed text has become Value and raised ValueChanged.
        /// </summary>
        private void OnChanged(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (initialized)
            {
                DlgParent.NotifyDataChanged(this);
            }
        }

        private void m_nudDefaultPort_Enter(object sender, EventArgs e)
        {
            // Same whole-text selection as the other numeric boxes.
            m_nudDefaultPort.Select(0, m_nudDefaultPort.Text.Length);		
        }

        private void m_nudDefaultPort_KeyLeave(object sender, EventArgs e)
        {
            int DefaultPort = 0;
            int TextLength = 0;
            try
            {
                TextLength = m_nudDefaultPort.Text.Length;
                DefaultPort = System.Int32.Parse(m_nudDefaultPort.Value.ToString());
            }
            catch
            {
            }
            
            // The 1–65535 range matches the designer bounds; the default is 21. An emptied box is
            // reset to 1, not to that default.
            if (DefaultPort < 1 || DefaultPort > 65535 || TextLength == 0)
            {
                if (TextLength == 0)
                {
                    m_nudDefaultPort.Text = "1";
                    m_nudDefaultPort.Value = 1;
                }
                else if (m_nudDefaultPort.Value < 1)
                {
                    m_nudDefaultPort.Text = "1";
                    m_nudDefaultPort.Value = 1;
                }
                else if (m_nudDefaultPort.Value > 65535)
                {
                    m_nudDefaultPort.Text = "65535";
                    m_nudDefaultPort.Value = 65535;
                }

                Alvovio.UI.Forms.AlertDialog.Show(Alvovio.Resources.StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 1, 65535), ParentForm.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                m_nudDefaultPort.Focus();
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_labelConnectionMethod = new System.Windows.Forms.Label();
            this.m_radioPassiveMode = new System.Windows.Forms.RadioButton();
            this.m_radioActiveMode = new System.Windows.Forms.RadioButton();
            this.m_labelRetryCount = new System.Windows.Forms.Label();
            this.m_nudRetryCount = new System.Windows.Forms.NumericUpDown();
            this.m_labelTimeoutSec = new System.Windows.Forms.Label();
            this.m_nudTimeoutSec = new System.Windows.Forms.NumericUpDown();
            this.m_labelSeconds = new System.Windows.Forms.Label();
            this.m_nudDefaultPort = new System.Windows.Forms.NumericUpDown();
            this.m_labelDefaultPort = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudRetryCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudTimeoutSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDefaultPort)).BeginInit();
            this.SuspendLayout();
            // 
            // m_labelConnectionMethod
            // 
            this.m_labelConnectionMethod.AutoSize = true;
            this.m_labelConnectionMethod.Location = new System.Drawing.Point(7, 7);
            this.m_labelConnectionMethod.Name = "m_labelConnectionMethod";
            this.m_labelConnectionMethod.Size = new System.Drawing.Size(106, 13);
            this.m_labelConnectionMethod.TabIndex = 0;
            this.m_labelConnectionMethod.Text = "*Connection method:";
            // 
            // m_radioPassiveMode
            // 
            this.m_radioPassiveMode.AutoSize = true;
            this.m_radioPassiveMode.Checked = true;
            this.m_radioPassiveMode.Location = new System.Drawing.Point(7, 28);
            this.m_radioPassiveMode.Name = "m_radioPassiveMode";
            this.m_radioPassiveMode.Size = new System.Drawing.Size(95, 17);
            this.m_radioPassiveMode.TabIndex = 1;
            this.m_radioPassiveMode.TabStop = true;
            this.m_radioPassiveMode.Text = "*&Passive mode";
            this.m_radioPassiveMode.UseVisualStyleBackColor = true;
            this.m_radioPassiveMode.Click += new System.EventHandler(this.OnChanged);
            // 
            // m_radioActiveMode
            // 
            this.m_radioActiveMode.AutoSize = true;
            this.m_radioActiveMode.Location = new System.Drawing.Point(7, 56);
            this.m_radioActiveMode.Name = "m_radioActiveMode";
            this.m_radioActiveMode.Size = new System.Drawing.Size(88, 17);
            this.m_radioActiveMode.TabIndex = 2;
            this.m_radioActiveMode.Text = "*&Active mode";
            this.m_radioActiveMode.UseVisualStyleBackColor = true;
            this.m_radioActiveMode.Click += new System.EventHandler(this.OnChanged);
            // 
            // m_labelRetryCount
            // 
            this.m_labelRetryCount.AutoSize = true;
            this.m_labelRetryCount.Location = new System.Drawing.Point(7, 84);
            this.m_labelRetryCount.Name = "m_labelRetryCount";
            this.m_labelRetryCount.Size = new System.Drawing.Size(69, 13);
            this.m_labelRetryCount.TabIndex = 3;
            this.m_labelRetryCount.Text = "*&Retry count:";
            // 
            // m_nudRetryCount
            // 
            this.m_nudRetryCount.Location = new System.Drawing.Point(7, 105);
            this.m_nudRetryCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_nudRetryCount.Name = "m_nudRetryCount";
            this.m_nudRetryCount.Size = new System.Drawing.Size(82, 20);
            this.m_nudRetryCount.TabIndex = 4;
            this.m_nudRetryCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.m_nudRetryCount.Enter += new System.EventHandler(this.m_nudRetryCount_Enter);
            this.m_nudRetryCount.ValueChanged += new System.EventHandler(this.OnChanged);
            this.m_nudRetryCount.Leave += new System.EventHandler(this.m_nudRetryCount_Leave);
            this.m_nudRetryCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnChanged);
            // 
            // m_labelTimeoutSec
            // 
            this.m_labelTimeoutSec.AutoSize = true;
            this.m_labelTimeoutSec.Location = new System.Drawing.Point(7, 133);
            this.m_labelTimeoutSec.Name = "m_labelTimeoutSec";
            this.m_labelTimeoutSec.Size = new System.Drawing.Size(52, 13);
            this.m_labelTimeoutSec.TabIndex = 5;
            this.m_labelTimeoutSec.Text = "*&Timeout:";
            // 
            // m_nudTimeoutSec
            // 
            this.m_nudTimeoutSec.Location = new System.Drawing.Point(7, 154);
            this.m_nudTimeoutSec.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.m_nudTimeoutSec.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_nudTimeoutSec.Name = "m_nudTimeoutSec";
            this.m_nudTimeoutSec.Size = new System.Drawing.Size(82, 20);
            this.m_nudTimeoutSec.TabIndex = 6;
            this.m_nudTimeoutSec.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.m_nudTimeoutSec.Enter += new System.EventHandler(this.m_nudTimeoutSec_Enter);
            this.m_nudTimeoutSec.ValueChanged += new System.EventHandler(this.OnChanged);
            this.m_nudTimeoutSec.Leave += new System.EventHandler(this.m_nudTimeoutSec_KeyLeave);
            this.m_nudTimeoutSec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnChanged);
            // 
            // m_labelSeconds
            // 
            this.m_labelSeconds.AutoSize = true;
            this.m_labelSeconds.Location = new System.Drawing.Point(91, 158);
            this.m_labelSeconds.Name = "m_labelSeconds";
            this.m_labelSeconds.Size = new System.Drawing.Size(51, 13);
            this.m_labelSeconds.TabIndex = 7;
            this.m_labelSeconds.Text = "*seconds";
            // 
            // m_nudDefaultPort
            // 
            this.m_nudDefaultPort.Location = new System.Drawing.Point(7, 208);
            this.m_nudDefaultPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.m_nudDefaultPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_nudDefaultPort.Name = "m_nudDefaultPort";
            this.m_nudDefaultPort.Size = new System.Drawing.Size(82, 20);
            this.m_nudDefaultPort.TabIndex = 9;
            this.m_nudDefaultPort.Value = new decimal(new int[] {
            21,
            0,
            0,
            0});
            this.m_nudDefaultPort.Enter += new System.EventHandler(this.m_nudDefaultPort_Enter);
            this.m_nudDefaultPort.ValueChanged += new System.EventHandler(this.OnChanged);
            this.m_nudDefaultPort.Leave += new System.EventHandler(this.m_nudDefaultPort_KeyLeave);
            this.m_nudDefaultPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnChanged);
            // 
            // m_labelDefaultPort
            // 
            this.m_labelDefaultPort.AutoSize = true;
            this.m_labelDefaultPort.Location = new System.Drawing.Point(7, 187);
            this.m_labelDefaultPort.Name = "m_labelDefaultPort";
            this.m_labelDefaultPort.Size = new System.Drawing.Size(69, 13);
            this.m_labelDefaultPort.TabIndex = 8;
            this.m_labelDefaultPort.Text = "*Default &port:";
            // 
            // RADPageOptionsFtp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_nudDefaultPort);
            this.Controls.Add(this.m_labelDefaultPort);
            this.Controls.Add(this.m_labelConnectionMethod);
            this.Controls.Add(this.m_radioPassiveMode);
            this.Controls.Add(this.m_radioActiveMode);
            this.Controls.Add(this.m_nudTimeoutSec);
            this.Controls.Add(this.m_labelSeconds);
            this.Controls.Add(this.m_labelTimeoutSec);
            this.Controls.Add(this.m_nudRetryCount);
            this.Controls.Add(this.m_labelRetryCount);
            this.HeaderDescription = "RAD_FTP_DESC";
            this.HeaderTitle = "RAD_TITLE_FTP";
            this.Name = "RADPageOptionsFtp";
            this.PageGroup = "TAB_AGENTPP_DESTINATIONS";
            this.PageTitle = "RAD_TITLE_FTP";
            this.Size = new System.Drawing.Size(366, 317);
            this.Load += new System.EventHandler(this.RADPageOptionsFtp_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_nudRetryCount_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.m_nudRetryCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudTimeoutSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDefaultPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
	}
}
