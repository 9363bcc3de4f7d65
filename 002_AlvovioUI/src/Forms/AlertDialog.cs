/*
 * Builds a modal message box from a severity, caption, message and optional details, shows it, and
 * returns the DialogResult of the button pressed. The constructor fills in the icon, the link and
 * the details text, then lays the dialog out with a single OK button. The static Show* methods go
 * through ShowAlert, which replaces those buttons with the requested set, sets the header, shows
 * the form and disposes it. SetHeader and the Details toggle both rerun LayoutDialog, which stacks
 * the controls top to bottom and sizes the window to fit.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Alvovio.UI.Themes;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// The program's message box: a severity icon, an optional bold header, the message, a
	/// "more information" link, details that fold out, and the buttons MessageBoxButtons names.
	/// The Show* methods return the button pressed.
	/// </summary>
	public class AlertDialog : Form
	{
		/// <summary>
		/// Success and Critical have no icon of their own. GetSeverityIcon gives Critical the Error
		/// icon, and Success falls to the Information icon.
		/// </summary>
		public enum SeverityLevel
		{
			Information,
			Question,
			Warning,
			Error,
			Critical,
			Success,
		}

		/// <summary>
		/// Pixel height of the folded-out details box; showing it makes the window taller by this
		/// plus an 8-pixel margin.
		/// </summary>
		private const int DETAILS_HEIGHT = 120;

		private PictureBox pbIcon;
		private Label lblHeader;
		private Label lblMessage;
		private LinkLabel llMoreInfo;
		private System.Windows.Forms.Button btnDetails;
		private TextBox tbDetails;
		private FlowLayoutPanel panelButtons;
		/// <summary>
		/// Kept for llMoreInfo_LinkClicked, which opens it.
		/// </summary>
		private string moreInfoUrl;

		public AlertDialog(SeverityLevel severity, string caption, string message, string details,
			string moreInfoUrl, string moreInfoText, TreeNode detailsTree)
			: this(severity, caption, message, details, moreInfoUrl, moreInfoText, detailsTree, null)
		{
		}

		/// <summary>
		/// details, the exception's messages and the text of the detailsTree nodes make up the
		/// details that fold out; with none of them the Details button is hidden. The link shows
		/// moreInfoText (moreInfoUrl when empty) and opens moreInfoUrl.
		/// </summary>
		public AlertDialog(SeverityLevel severity, string caption, string message, string details,
			string moreInfoUrl, string moreInfoText, TreeNode detailsTree, Exception exception)
		{
			InitializeComponent();
			this.Text = caption;
			this.lblMessage.Text = message;
			this.pbIcon.Image = GetSeverityIcon(severity).ToBitmap();

			this.moreInfoUrl = moreInfoUrl;
			// The link is shown only when there is a URL to open; moreInfoText on its own does not
			// make it visible.
			bool hasLink = moreInfoUrl != null && moreInfoUrl.Length > 0;
			this.llMoreInfo.Visible = hasLink;
			this.llMoreInfo.Text = (moreInfoText != null && moreInfoText.Length > 0) ? moreInfoText : moreInfoUrl;

			StringBuilder sb = new StringBuilder();
			if (details != null && details.Length > 0)
			{
				sb.Append(details).Append(Environment.NewLine);
			}
			// Walks the whole InnerException chain, one message per line, outermost first.
			for (Exception e = exception; e != null; e = e.InnerException)
			{
				sb.Append(e.Message).Append(Environment.NewLine);
			}
			if (detailsTree != null)
			{
				AppendTree(sb, detailsTree, 0);
			}
			// TrimEnd drops the trailing newline. When details, exception and tree are all absent,
			// the text is empty and the Details button stays hidden.
			this.tbDetails.Text = sb.ToString().TrimEnd();
			this.btnDetails.Visible = this.tbDetails.Text.Length > 0;

			// Every dialog starts with a single OK button. ShowAlert and QuestionDialog replace it
			// by calling SetButtons again.
			SetButtons(MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
			LayoutDialog();
		}

		private static void AppendTree(StringBuilder sb, TreeNode node, int depth)
		{
			// Each node is indented two spaces per level below the root, so a grandchild line
			// starts with four spaces.
			sb.Append(new string(' ', depth * 2)).Append(node.Text).Append(Environment.NewLine);
			foreach (TreeNode child in node.Nodes)
			{
				AppendTree(sb, child, depth + 1);
			}
		}

		private static Icon GetSeverityIcon(SeverityLevel severity)
		{
			switch (severity)
			{
				case SeverityLevel.Question:
					return SystemIcons.Question;
				case SeverityLevel.Warning:
					return SystemIcons.Warning;
				case SeverityLevel.Error:
				case SeverityLevel.Critical:
					return SystemIcons.Error;
				default:
					return SystemIcons.Information;
			}
		}

		/// <summary>
		/// MessageBoxIcon.Hand and Stop share Error's value, and Exclamation shares Warning's, so
		/// they map the same way. Asterisk, Information and None all become Information.
		/// </summary>
		private static SeverityLevel GetSeverity(MessageBoxIcon icon)
		{
			switch (icon)
			{
				case MessageBoxIcon.Error:
					return SeverityLevel.Error;
				case MessageBoxIcon.Warning:
					return SeverityLevel.Warning;
				case MessageBoxIcon.Question:
					return SeverityLevel.Question;
				default:
					return SeverityLevel.Information;
			}
		}

		/// <summary>
		/// A null or empty header hides the label, and the message moves up to the top margin.
		/// </summary>
		private void SetHeader(string header)
		{
			lblHeader.Text = header;
			lblHeader.Visible = header != null && header.Length > 0;
			LayoutDialog();
		}

		/// <summary>
		/// Puts up the buttons for the choice, each closing the dialog with its own result.
		/// </summary>
		protected void SetButtons(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
		{
			DialogResult[] results;
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel:
					results = new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
					break;
				case MessageBoxButtons.AbortRetryIgnore:
					results = new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
					break;
				case MessageBoxButtons.YesNoCancel:
					results = new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
					break;
				case MessageBoxButtons.YesNo:
					results = new DialogResult[] { DialogResult.Yes, DialogResult.No };
					break;
				case MessageBoxButtons.RetryCancel:
					results = new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
					break;
				default:
					results = new DialogResult[] { DialogResult.OK };
					break;
			}

			// Clearing the panel and CancelButton lets the method run more than once, as it does
			// after the constructor.
			panelButtons.Controls.Clear();
			this.CancelButton = null;
			// The flow panel runs right to left, so the buttons are added last first.
			for (int i = results.Length - 1; i >= 0; i--)
			{
				System.Windows.Forms.Button button = new System.Windows.Forms.Button();
				button.DialogResult = results[i];
				button.Name = "btn" + results[i].ToString();
				button.Text = results[i].ToString();
				button.AutoSizeMode = AutoSizeMode.GrowOnly;
				button.AutoSize = true;
				button.Size = new Size(75, 23);
				panelButtons.Controls.Add(button);
				// The loop runs from the last result, so the last Cancel or No wins. For
				// YesNoCancel this is Cancel, not No. A lone OK button also answers Escape.
				// AbortRetryIgnore leaves CancelButton null.
				if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No || results.Length == 1)
				{
					if (this.CancelButton == null)
					{
						this.CancelButton = button;
					}
				}
			}

			int defaultIndex = (defaultButton == MessageBoxDefaultButton.Button3) ? 2 :
				(defaultButton == MessageBoxDefaultButton.Button2) ? 1 : 0;
			// A default button beyond the set falls back to the first one; for example, Button3
			// with OKCancel gives index 0.
			if (defaultIndex >= results.Length)
			{
				defaultIndex = 0;
			}
			// Controls hold the buttons in reverse order, so result i sits at index Length-1-i.
			// For example, YesNoCancel with Button2 picks Controls[1], which is No.
			System.Windows.Forms.Button accept = (System.Windows.Forms.Button)panelButtons.Controls[results.Length - 1 - defaultIndex];
			this.AcceptButton = accept;
			this.ActiveControl = accept;
			// Without a Cancel choice the window can't be closed from its title bar.
			this.ControlBox = Array.IndexOf(results, DialogResult.Cancel) >= 0 || results.Length == 1;
		}

		/// <summary>
		/// The text column starts at x=64, right of the 32-pixel icon at 16. The labels auto-size
		/// with a 360-pixel maximum width, so long text wraps and grows taller before Bottom is
		/// read. With the header hidden and a one-line message, top becomes max(message bottom, 48)
		/// + 12.
		/// </summary>
		private void LayoutDialog()
		{
			int textWidth = 360;
			int top = 16;
			if (lblHeader.Visible)
			{
				lblHeader.MaximumSize = new Size(textWidth, 0);
				lblHeader.Location = new Point(64, top);
				top = lblHeader.Bottom + 8;
			}
			lblMessage.MaximumSize = new Size(textWidth, 0);
			lblMessage.Location = new Point(64, top);
			top = Math.Max(lblMessage.Bottom, pbIcon.Bottom) + 12;
			if (llMoreInfo.Visible)
			{
				llMoreInfo.Location = new Point(64, top);
				top = llMoreInfo.Bottom + 12;
			}
			// The Details button and the button panel share one row; the panel's right-to-left
			// flow keeps its buttons at the right.
			btnDetails.Location = new Point(12, top);
			panelButtons.Location = new Point(12, top);
			panelButtons.Width = 64 + textWidth - 12;
			top = panelButtons.Bottom + 8;
			// Only a visible details box takes space, so folding it away shrinks the window again.
			if (tbDetails.Visible)
			{
				tbDetails.Location = new Point(12, top);
				tbDetails.Size = new Size(64 + textWidth - 12, DETAILS_HEIGHT);
				top = tbDetails.Bottom + 8;
			}
			// Width is always 436: the 64-pixel text column offset, 360 of text and a 12-pixel
			// right margin.
			this.ClientSize = new Size(64 + textWidth + 12, top);
		}

		private void btnDetails_Click(object sender, EventArgs e)
		{
			tbDetails.Visible = !tbDetails.Visible;
			// The arrows in the text show which way the next click folds the details.
			btnDetails.Text = tbDetails.Visible ? "<< Details" : "Details >>";
			LayoutDialog();
		}

		private void llMoreInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Process.Start is handed the URL string. Any exception is caught and dropped, so
				// a failed launch leaves the dialog open and unchanged.
				Process.Start(moreInfoUrl);
			}
			catch (Exception)
			{
			}
		}

		#region Show

		private static DialogResult ShowAlert(IWin32Window owner, SeverityLevel severity, string text, string caption,
			string header, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
		{
			// Simple alerts carry no details, link, tree or exception, so their Details button and
			// link stay hidden.
			return ShowAlert(owner, new AlertDialog(severity, caption, text, null, null, null, null, null), header, buttons, defaultButton);
		}

		private static DialogResult ShowAlert(IWin32Window owner, AlertDialog dialog, string header,
			MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
		{
			// The dialog is disposed once ShowDialog returns, so each instance is shown only once.
			using (dialog)
			{
				dialog.SetButtons(buttons, defaultButton);
				// SetHeader comes after SetButtons because it reruns LayoutDialog, placing the
				// header and new buttons together.
				dialog.SetHeader(header);
				// Without an owner, the CenterParent default has no parent to centre on, so the
				// dialog centres on the screen instead.
				if (owner == null)
				{
					dialog.StartPosition = FormStartPosition.CenterScreen;
				}
				return dialog.ShowDialog(owner);
			}
		}

		public static DialogResult Show(string text)
		{
			// An empty caption leaves the title bar blank; every overload fills its missing
			// arguments with defaults and ends in the owner-taking overload below.
			return Show(null, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(string text, string caption)
		{
			return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
		{
			return Show(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton)
		{
			return Show(null, text, caption, buttons, icon, defaultButton);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
			MessageBoxIcon icon)
		{
			return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
			MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return ShowAlert(owner, GetSeverity(icon), text, caption, null, buttons, defaultButton);
		}

		public static DialogResult ShowError(string caption, string message)
		{
			return ShowError(caption, message, null, null, null, null, null, null);
		}

		public static DialogResult ShowError(string caption, string message, IWin32Window owner)
		{
			return ShowError(caption, message, null, null, null, null, null, owner);
		}

		public static DialogResult ShowError(string caption, string message, Exception exception)
		{
			return ShowError(caption, message, null, exception, null, null, null, null);
		}

		public static DialogResult ShowError(string caption, string message, Exception exception, IWin32Window owner)
		{
			return ShowError(caption, message, null, exception, null, null, null, owner);
		}

		public static DialogResult ShowError(string caption, string message, string details, Exception exception,
			string moreInfoUrl, string moreInfoText, TreeNode detailsTree, IWin32Window owner)
		{
			// Error dialogs always get a single OK button and no header, whatever details they
			// carry.
			AlertDialog dialog = new AlertDialog(SeverityLevel.Error, caption, message, details, moreInfoUrl, moreInfoText, detailsTree, exception);
			return ShowAlert(owner, dialog, null, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Asks message under the bold header and returns the button pressed.
		/// </summary>
		public static DialogResult ShowQuestion(string caption, string message, string header, MessageBoxButtons buttons)
		{
			return ShowAlert(null, SeverityLevel.Question, message, caption, header, buttons, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult ShowSuccess(string caption, string message)
		{
			// Success shows the Information icon, because GetSeverityIcon has no case of its own
			// for it.
			return ShowAlert(null, SeverityLevel.Success, message, caption, null, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
		}

		#endregion

		/// <summary>
		/// Only the icon gets a fixed place and size here; LayoutDialog positions the other
		/// controls. Layout stays suspended until all controls are added.
		/// </summary>
		private void InitializeComponent()
		{
			this.pbIcon = new PictureBox();
			this.lblHeader = new Label();
			this.lblMessage = new Label();
			this.llMoreInfo = new LinkLabel();
			this.btnDetails = new System.Windows.Forms.Button();
			this.tbDetails = new TextBox();
			this.panelButtons = new FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// pbIcon
			// 
			this.pbIcon.Location = new Point(16, 16);
			this.pbIcon.Name = "pbIcon";
			this.pbIcon.Size = new Size(32, 32);
			this.pbIcon.SizeMode = PictureBoxSizeMode.CenterImage;
			// 
			// lblHeader
			// 
			this.lblHeader.AutoSize = true;
			this.lblHeader.Font = Enterprise.GetEnterpriseFont(10F, FontStyle.Bold);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Visible = false;
			// 
			// lblMessage
			// 
			this.lblMessage.AutoSize = true;
			this.lblMessage.Name = "lblMessage";
			// 
			// llMoreInfo
			// 
			this.llMoreInfo.AutoSize = true;
			this.llMoreInfo.Name = "llMoreInfo";
			this.llMoreInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llMoreInfo_LinkClicked);
			// 
			// btnDetails
			// 
			this.btnDetails.Name = "btnDetails";
			this.btnDetails.Size = new Size(90, 23);
			this.btnDetails.Text = "Details >>";
			this.btnDetails.Click += new EventHandler(this.btnDetails_Click);
			// 
			// tbDetails
			// 
			this.tbDetails.Multiline = true;
			this.tbDetails.Name = "tbDetails";
			this.tbDetails.ReadOnly = true;
			this.tbDetails.ScrollBars = ScrollBars.Vertical;
			this.tbDetails.Visible = false;
			// 
			// panelButtons
			// 
			this.panelButtons.AutoSize = true;
			this.panelButtons.AutoSizeMode = AutoSizeMode.GrowOnly;
			this.panelButtons.FlowDirection = FlowDirection.RightToLeft;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new Size(360, 30);
			// 
			// AlertDialog
			// 
			this.Controls.Add(this.pbIcon);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.llMoreInfo);
			this.Controls.Add(this.btnDetails);
			this.Controls.Add(this.tbDetails);
			this.Controls.Add(this.panelButtons);
			this.Font = Enterprise.GetEnterpriseFont(Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlertDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
