/*
 * Shows a home-page pane with a text link and an image link for sending feedback, and a label with
 * the date feedback was last sent. Both links lead to one handler, which prompts for feedback and
 * then refreshes the label. The label is also refreshed through a static feedback-time event that
 * the pane subscribes to on Load. All three controls start disabled and are enabled only when a
 * non-null connection is set, and the designer's placeholder texts marked "*" are replaced by
 * LoadStrings.
 */
using System;
using System.Windows.Forms;
using Alvovio.VPro.VProUI;
using Alvovio.UI.Themes;
using System.Drawing;
using Alvovio.UI.Controls;
namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Homepage pane for Product Feedback
	/// </summary>
	public class PaneFeedback : Alvovio.UI.Controls.HomePagePane
	{
		private System.ComponentModel.IContainer components;
		private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llSendFeedbackImage;
		private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llSendFeedback;
		private System.Windows.Forms.Label m_lblLastFeedback;
		private ToolTip m_tooltip;
		/// <summary>
		/// Keeps the delegate that was subscribed to the static VProUtils.FeedbackTimeChanged
		/// event.
		/// </summary>
		private VProUtils.FeedbackTimeChangedDelegate FeedbackTimeHasChangedDel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_llSendFeedbackImage = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
			this.m_llSendFeedback = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
			this.m_lblLastFeedback = new System.Windows.Forms.Label();
			this.ContentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add(this.m_lblLastFeedback);
			this.ContentPanel.Controls.Add(this.m_llSendFeedbackImage);
			this.ContentPanel.Controls.Add(this.m_llSendFeedback);
			this.ContentPanel.Padding = new System.Windows.Forms.Padding(3);
			this.ContentPanel.Size = new System.Drawing.Size(250, 74);
			// 
			// symDropDownButton
			// 
			this.symDropDownButton.ArrowAccent = true;
			this.symDropDownButton.ArrowDirection = Alvovio.UI.Controls.SymDropDownButton.Direction.Down;
			this.symDropDownButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.symDropDownButton.Font = new System.Drawing.Font("Arial", 9F);
			this.symDropDownButton.Location = new System.Drawing.Point(223, 0);
			this.symDropDownButton.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(234)))), ((int)(((byte)(221)))));
			this.symDropDownButton.Name = "symDropDownButton";
			this.symDropDownButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.symDropDownButton.Size = new System.Drawing.Size(15, 26);
			this.symDropDownButton.TabIndex = 2;
			this.symDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_llSendFeedbackImage
			// 
			this.m_llSendFeedbackImage.BackColor = System.Drawing.Color.Transparent;
			this.m_llSendFeedbackImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_llSendFeedbackImage.Enabled = false;
			this.m_llSendFeedbackImage.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.send_feedback_16;
			this.m_llSendFeedbackImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_llSendFeedbackImage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llSendFeedbackImage.Location = new System.Drawing.Point(14, 7);
			this.m_llSendFeedbackImage.Name = "m_llSendFeedbackImage";
			this.m_llSendFeedbackImage.Size = new System.Drawing.Size(21, 18);
			this.m_llSendFeedbackImage.TabIndex = 8;
			this.m_llSendFeedbackImage.Click += new System.EventHandler(this.SendFeedbackImage_Click);
			this.m_llSendFeedbackImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SendFeedback_LinkClicked);
			// 
			// m_llSendFeedback
			// 
			this.m_llSendFeedback.AutoSize = true;
			this.m_llSendFeedback.BackColor = System.Drawing.Color.Transparent;
			this.m_llSendFeedback.Enabled = false;
			this.m_llSendFeedback.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llSendFeedback.Location = new System.Drawing.Point(35, 7);
			this.m_llSendFeedback.Name = "m_llSendFeedback";
			this.m_llSendFeedback.Size = new System.Drawing.Size(96, 13);
			this.m_llSendFeedback.TabIndex = 9;
			this.m_llSendFeedback.TabStop = true;
			this.m_llSendFeedback.Text = "*Send Feedback...";
			this.m_llSendFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SendFeedback_LinkClicked);
			// 
			// m_lblLastFeedback
			// 
			this.m_lblLastFeedback.AutoSize = true;
			this.m_lblLastFeedback.Enabled = false;
			this.m_lblLastFeedback.Location = new System.Drawing.Point(35, 28);
			this.m_lblLastFeedback.Name = "m_lblLastFeedback";
			this.m_lblLastFeedback.Size = new System.Drawing.Size(78, 13);
			this.m_lblLastFeedback.TabIndex = 10;
			this.m_lblLastFeedback.Text = "*Sent: <never>";
			// 
			// PaneFeedback
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.HeaderText = "*Product Feedback";
			this.Name = "PaneFeedback";
			this.Size = new System.Drawing.Size(250, 100);
			this.Load += new System.EventHandler(this.PaneFeedback_Load);
			this.ContentPanel.ResumeLayout(false);
			this.ContentPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		
		#endregion
		public PaneFeedback()
		{
			InitializeComponent();
            this.m_llSendFeedback.Font = Enterprise.GetEnterpriseFont(9.75F, System.Drawing.FontStyle.Regular);
			this.m_tooltip = new ToolTip();
			// The tooltip text is looked up and set again on every hover.
			this.m_llSendFeedback.MouseHover += new EventHandler(this.SendFeedback_MouseHover);
		}

		/// <summary>
		/// Localize strings
		/// </summary>
		public void LoadStrings()
		{
			this.HeaderText = Resources.StringTable.GetString("HEADER_PRODUCT_FEEDBACK");
			this.m_llSendFeedback.Text = Resources.StringTable.GetString("LINK_SENDFEEDBACK");
			this.SetLastFeedback();
		}

		private void SendFeedback_MouseHover(object sender, EventArgs e)
		{
			this.m_tooltip.SetToolTip(this.m_llSendFeedback, Resources.StringTable.GetString("TOOLTIP_SENDFEEDBACK"));
		}

		private void SendFeedbackImage_Click(object sender, EventArgs e)
		{
			// Passing null arguments is harmless because SendFeedback_LinkClicked does not read
			// them.
			this.SendFeedback_LinkClicked(null, null);
		}

		private void SendFeedback_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			VProUtils.PromptForFeedback(this);
			// Refreshes the label directly after the prompt, in addition to the refresh from the
			// static event.
			this.SetLastFeedback();
		}

		private void PaneFeedback_Load(object sender, EventArgs e)
		{
			//get localized strings
			this.LoadStrings();

			//setup feedback time notification
			FeedbackTimeHasChangedDel = new VProUtils.FeedbackTimeChangedDelegate(OnFeedbackTimeChanged);
			VProUtils.FeedbackTimeChanged += FeedbackTimeHasChangedDel;
		}

		private void OnFeedbackTimeChanged()
		{
			this.SetLastFeedback();
		}

		/// <summary>
		/// enable/disable the links
		/// </summary>
		/// <param name="bConnected"></param>
		public void SetConnected(bool bConnected)
		{
			this.m_llSendFeedback.Enabled = bConnected;
			this.m_llSendFeedbackImage.Enabled = bConnected;
			this.m_lblLastFeedback.Enabled = bConnected;
		}

		private void SetLastFeedback()
		{
			DateTime dtLastFeedback = VProUtils.GetLastFeedbackTime();
			string strLastFeedback = Alvovio.Resources.StringTable.GetString("MSG_NEVER");
			// DateTime.MinValue means no feedback time is recorded, and the label then shows the
			// localized "never" text. Any other value is converted to local time and shown as a
			// short date.
			if (dtLastFeedback != DateTime.MinValue)
			{
				strLastFeedback = dtLastFeedback.ToLocalTime().ToShortDateString();
			}
			this.m_lblLastFeedback.Text = Resources.StringTable.Format("MSG_LAST_FEEDBACK", strLastFeedback);
		}

		/// <summary>
		/// Sets the current connection (affects whether the links are enabled)
		/// </summary>
		public VProUI.VProConnection Connection
		{
			set
			{
				// Any non-null connection enables the links and the label, and null disables them;
				// the setter keeps no reference to the connection.
				this.SetConnected(value != null);
			}
		}
	}
}
