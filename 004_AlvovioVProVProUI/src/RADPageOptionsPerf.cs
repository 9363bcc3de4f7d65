using System;
using System.Windows.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Options page for the speed of the agent's operations: the default speed that new
	/// operations start with, and an optional limit on the network throughput.
	/// </summary>
	public class RADPageOptionsPerf : Alvovio.UI.Forms.RandomAccessDialogPage
	{
		private const int SPEED_MIN = 1;
		private const int SPEED_MAX = 10;

		// is this user control fully initialized?
		private bool initialized;
		private System.ComponentModel.IContainer components = null;

		protected VProConnection m_Connection;

		private GroupBox m_gbDefaultPerformance;
		private Label m_lSlow;
		private TrackBar m_tbSpeed;
		private Label m_lFast;
		private Label m_lReduceSpeed;
		private CheckBox m_cbNetworkThrottle;
		private NumericUpDown m_nudNetworkThrottle;
		private Label m_lKBytesPerSecond;

		public RADPageOptionsPerf(VProConnection vProConn)
		{
			InitializeComponent();
			m_Connection = vProConn;
			LocalizeText();
		}

		public override void LocalizeText()
		{
			PageTitle = StringTable.GetString("TAB_AGENTPP_PERFORMANCE");
			HeaderTitle = StringTable.GetString("TAB_AGENTPP_PERFORMANCE");
			HeaderDescription = StringTable.GetString("RAD_PERFORMANCE_DESC");
			m_gbDefaultPerformance.Text = StringTable.GetString("GBX_DEFAULT_PERFORMANCE");
			m_lSlow.Text = StringTable.GetString("LABEL_SLOW");
			m_lFast.Text = StringTable.GetString("LABEL_FAST");
			m_lReduceSpeed.Text = StringTable.GetString("LABEL_REDUCE_OP_SPEED_IMPROVE");
			m_cbNetworkThrottle.Text = StringTable.GetString("LABEL_MAX_NETWORK_THROUGHPUT");
			m_lKBytesPerSecond.Text = StringTable.GetString("LABEL_KBYTES_PER_SECOND");
		}

		/// <summary>
		/// Shows the agent's settings; a network throughput of 0 means no limit.
		/// </summary>
		private void RADPageOptionsPerf_Load(object sender, EventArgs e)
		{
			try
			{
				VProAuto.IProtectorAuto protector = m_Connection.Protector;
				m_gbDefaultPerformance.Enabled = protector.IsThrottleAvailable;
				m_tbSpeed.Value = Math.Max(SPEED_MIN, Math.Min(SPEED_MAX, (int)protector.DefaultThrottle));

				uint networkThrottle = ((VProAuto.IProtectorAuto2)protector).NetworkThrottle;
				m_cbNetworkThrottle.Checked = networkThrottle > 0;
				if (networkThrottle > 0)
					m_nudNetworkThrottle.Value = Math.Min(m_nudNetworkThrottle.Maximum, networkThrottle);
			}
			catch (Exception ex)
			{
				Result res = new Result("ERR_OPTIONS_PERFORMANCE");
				VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
			}
			m_nudNetworkThrottle.Enabled = m_cbNetworkThrottle.Checked;
			initialized = true;
		}

		private void OnChanged(object sender, EventArgs e)
		{
			m_nudNetworkThrottle.Enabled = m_cbNetworkThrottle.Checked;
			if (initialized)
			{
				DlgParent.NotifyDataChanged(this);
			}
		}

		public override bool Apply()
		{
			if (!initialized)
				return true;

			if (!UIMainUtils.CheckControlAccess(m_Connection, this.ParentForm))
				return false;

			try
			{
				VProAuto.IProtectorAuto protector = m_Connection.Protector;
				if (m_gbDefaultPerformance.Enabled)
					protector.DefaultThrottle = (uint)m_tbSpeed.Value;
				((VProAuto.IProtectorAuto2)protector).NetworkThrottle =
					m_cbNetworkThrottle.Checked ? (uint)m_nudNetworkThrottle.Value : 0;
			}
			catch (Exception ex)
			{
				Result res = new Result("ERR_OPTIONS_PERFORMANCE");
				VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
				return false;
			}
			isDirty = false;
			return true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.m_gbDefaultPerformance = new GroupBox();
			this.m_lSlow = new Label();
			this.m_tbSpeed = new TrackBar();
			this.m_lFast = new Label();
			this.m_lReduceSpeed = new Label();
			this.m_cbNetworkThrottle = new CheckBox();
			this.m_nudNetworkThrottle = new NumericUpDown();
			this.m_lKBytesPerSecond = new Label();
			this.m_gbDefaultPerformance.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_tbSpeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_nudNetworkThrottle)).BeginInit();
			this.SuspendLayout();
			// 
			// m_gbDefaultPerformance
			// 
			this.m_gbDefaultPerformance.Controls.Add(this.m_lSlow);
			this.m_gbDefaultPerformance.Controls.Add(this.m_tbSpeed);
			this.m_gbDefaultPerformance.Controls.Add(this.m_lFast);
			this.m_gbDefaultPerformance.Controls.Add(this.m_lReduceSpeed);
			this.m_gbDefaultPerformance.Location = new System.Drawing.Point(8, 8);
			this.m_gbDefaultPerformance.Name = "m_gbDefaultPerformance";
			this.m_gbDefaultPerformance.Size = new System.Drawing.Size(320, 130);
			this.m_gbDefaultPerformance.TabIndex = 0;
			this.m_gbDefaultPerformance.TabStop = false;
			this.m_gbDefaultPerformance.Text = "*Default performance";
			// 
			// m_lSlow
			// 
			this.m_lSlow.AutoSize = true;
			this.m_lSlow.Location = new System.Drawing.Point(10, 28);
			this.m_lSlow.Name = "m_lSlow";
			this.m_lSlow.TabIndex = 0;
			this.m_lSlow.Text = "*Slow";
			// 
			// m_tbSpeed
			// 
			this.m_tbSpeed.LargeChange = 1;
			this.m_tbSpeed.Location = new System.Drawing.Point(50, 20);
			this.m_tbSpeed.Maximum = SPEED_MAX;
			this.m_tbSpeed.Minimum = SPEED_MIN;
			this.m_tbSpeed.Name = "m_tbSpeed";
			this.m_tbSpeed.Size = new System.Drawing.Size(210, 45);
			this.m_tbSpeed.TabIndex = 1;
			this.m_tbSpeed.Value = SPEED_MAX;
			this.m_tbSpeed.ValueChanged += new EventHandler(this.OnChanged);
			// 
			// m_lFast
			// 
			this.m_lFast.AutoSize = true;
			this.m_lFast.Location = new System.Drawing.Point(266, 28);
			this.m_lFast.Name = "m_lFast";
			this.m_lFast.TabIndex = 2;
			this.m_lFast.Text = "*Fast";
			// 
			// m_lReduceSpeed
			// 
			this.m_lReduceSpeed.Location = new System.Drawing.Point(10, 70);
			this.m_lReduceSpeed.Name = "m_lReduceSpeed";
			this.m_lReduceSpeed.Size = new System.Drawing.Size(300, 52);
			this.m_lReduceSpeed.TabIndex = 3;
			// 
			// m_cbNetworkThrottle
			// 
			this.m_cbNetworkThrottle.AutoSize = true;
			this.m_cbNetworkThrottle.Location = new System.Drawing.Point(8, 150);
			this.m_cbNetworkThrottle.Name = "m_cbNetworkThrottle";
			this.m_cbNetworkThrottle.TabIndex = 1;
			this.m_cbNetworkThrottle.Text = "*Maximum network throughput";
			this.m_cbNetworkThrottle.CheckedChanged += new EventHandler(this.OnChanged);
			// 
			// m_nudNetworkThrottle
			// 
			this.m_nudNetworkThrottle.Location = new System.Drawing.Point(26, 174);
			this.m_nudNetworkThrottle.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
			this.m_nudNetworkThrottle.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.m_nudNetworkThrottle.Name = "m_nudNetworkThrottle";
			this.m_nudNetworkThrottle.Size = new System.Drawing.Size(90, 20);
			this.m_nudNetworkThrottle.TabIndex = 2;
			this.m_nudNetworkThrottle.Value = new decimal(new int[] { 1024, 0, 0, 0 });
			this.m_nudNetworkThrottle.ValueChanged += new EventHandler(this.OnChanged);
			// 
			// m_lKBytesPerSecond
			// 
			this.m_lKBytesPerSecond.AutoSize = true;
			this.m_lKBytesPerSecond.Location = new System.Drawing.Point(122, 176);
			this.m_lKBytesPerSecond.Name = "m_lKBytesPerSecond";
			this.m_lKBytesPerSecond.TabIndex = 3;
			this.m_lKBytesPerSecond.Text = "*KBytes per second";
			// 
			// RADPageOptionsPerf
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.m_gbDefaultPerformance);
			this.Controls.Add(this.m_cbNetworkThrottle);
			this.Controls.Add(this.m_nudNetworkThrottle);
			this.Controls.Add(this.m_lKBytesPerSecond);
			this.Name = "RADPageOptionsPerf";
			this.Size = new System.Drawing.Size(340, 278);
			this.Load += new EventHandler(this.RADPageOptionsPerf_Load);
			this.m_gbDefaultPerformance.ResumeLayout(false);
			this.m_gbDefaultPerformance.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_tbSpeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_nudNetworkThrottle)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
