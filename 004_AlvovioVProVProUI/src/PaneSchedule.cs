/*
 * Shows a home-page pane with a status picture and a linked status message for the computer held
 * by a VProConnection. Setting Connection or calling the public UpdateStatusIcon only raises a
 * flag; once the pane has loaded, the Application.Idle handler clears that flag and redraws the
 * picture, the panel color and the message from the connection's overall status. The message link
 * and the customize links then act on what that redraw stored: the remedy in m_action and the
 * connection's policy and problem volume. The Load handler subscribes the idle handler and Dispose
 * removes it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using System.Runtime.InteropServices;
using Alvovio.UI;

namespace Alvovio.VPro.VProUI
{
    public class PaneSchedule : Alvovio.UI.Controls.HomePagePane
    {
        private System.ComponentModel.IContainer components;
        private Alvovio.VPro.VProUI.PaneScheduleClientRect clientPanel;
        private System.Windows.Forms.Panel pnlStatusTextAreaBorder;
        private System.Windows.Forms.LinkLabel m_lblStatusText;
        private Alvovio.VPro.VProUI.PanelHomeStatusText pnlStatusTextArea;
        private PanelHomeStatus m_pnlStatusImage;
        private System.Windows.Forms.Panel pnlIconArea;
        private MnemonicLinkLabel m_llCustomizeNote;
        /// <summary>
        /// Kept only by the Connection setter and read by every redraw and link handler; it is null
        /// until a caller sets it.
        /// </summary>
        private VProConnection m_Connection;
        /// <summary>
        /// Remedy returned by the last green, yellow or red redraw and passed to
        /// VProUtils.FixStatusProblem when the message link is clicked.
        /// </summary>
        private VProUtils.REMEDY_ACTION m_action;
        /// <summary>
        /// True while a redraw is pending; set by UpdateStatusIcon() and cleared by the idle
        /// handler before it redraws.
        /// </summary>
        private bool m_bUpdateStatus;
        /// <summary>
        /// Built in code rather than by the designer and added to the header only on Load; every
        /// redraw hides it, so the note below the message is the link that shows.
        /// </summary>
        private LinkLabel m_llCustomize;

        [DllImport("user32.dll", CharSet=CharSet.Unicode)]
        private static extern short GetKeyState(Keys nVirtKey);

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Application.Idle is a static event, so without this removal it would keep a
                // reference to the disposed pane and keep calling it.
                Application.Idle -= new System.EventHandler( this.Application_Idle );
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
        private void InitializeComponent()
        {
            this.clientPanel = new Alvovio.VPro.VProUI.PaneScheduleClientRect();
            this.pnlStatusTextAreaBorder = new System.Windows.Forms.Panel();
            this.m_llCustomizeNote = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.m_lblStatusText = new System.Windows.Forms.LinkLabel();
            this.pnlStatusTextArea = new Alvovio.VPro.VProUI.PanelHomeStatusText();
            this.pnlIconArea = new System.Windows.Forms.Panel();
            this.m_pnlStatusImage = new Alvovio.VPro.VProUI.PanelHomeStatus();
            this.ContentPanel.SuspendLayout();
            this.clientPanel.SuspendLayout();
            this.pnlStatusTextAreaBorder.SuspendLayout();
            this.pnlIconArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(658, 22);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.clientPanel);
            this.ContentPanel.Size = new System.Drawing.Size(658, 261);
            this.ContentPanel.Resize += new EventHandler(this.ContentPanel_Resize);
            // 
            // clientPanel
            // 
            this.clientPanel.Controls.Add(this.pnlStatusTextAreaBorder);
            this.clientPanel.Controls.Add(this.pnlIconArea);
            this.clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientPanel.Location = new System.Drawing.Point(0, 0);
            this.clientPanel.Name = "clientPanel";
            this.clientPanel.Size = new System.Drawing.Size(658, 261);
            this.clientPanel.StatusColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.clientPanel.TabIndex = 0;
            // 
            // pnlStatusTextAreaBorder
            // 
            this.pnlStatusTextAreaBorder.BackColor = System.Drawing.Color.Transparent;
            this.pnlStatusTextAreaBorder.Controls.Add(this.m_llCustomizeNote);
            this.pnlStatusTextAreaBorder.Controls.Add(this.m_lblStatusText);
            this.pnlStatusTextAreaBorder.Controls.Add(this.pnlStatusTextArea);
            this.pnlStatusTextAreaBorder.Location = new System.Drawing.Point(273, 0);
            this.pnlStatusTextAreaBorder.Name = "pnlStatusTextAreaBorder";
            this.pnlStatusTextAreaBorder.Size = new System.Drawing.Size(372, 255);
            this.pnlStatusTextAreaBorder.TabIndex = 5;
            // 
            // m_llCustomizeNote
            // 
            this.m_llCustomizeNote.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.m_llCustomizeNote.Location = new System.Drawing.Point(0, 221);
            this.m_llCustomizeNote.Name = "m_llCustomizeNote";
            this.m_llCustomizeNote.Size = new System.Drawing.Size(372, 34);
            this.m_llCustomizeNote.TabIndex = 4;
            this.m_llCustomizeNote.TabStop = true;
            this.m_llCustomizeNote.Text = "*Note: You can customize the status reporting level here.";
            this.m_llCustomizeNote.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.m_llCustomizeNote.Visible = false;
            this.m_llCustomizeNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CustomizeStatus_LinkClicked);
            // 
            // m_lblStatusText
            // 
            this.m_lblStatusText.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.m_lblStatusText.BackColor = System.Drawing.Color.Transparent;
            this.m_lblStatusText.ForeColor = System.Drawing.Color.Black;
            this.m_lblStatusText.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.m_lblStatusText.Location = new System.Drawing.Point(2, 91);
            this.m_lblStatusText.Name = "m_lblStatusText";
            this.m_lblStatusText.Size = new System.Drawing.Size(369, 130);
            this.m_lblStatusText.TabIndex = 3;
            this.m_lblStatusText.Text = "This  computer is currently protected by Selsarex Save and Restore.  All recommended" +
                " drives, files and folders are being backed up on a regular schedule.";
            this.m_lblStatusText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_lblStatusText_LinkClicked);
            // 
            // pnlStatusTextArea
            // 
            this.pnlStatusTextArea.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.pnlStatusTextArea.BackColor = System.Drawing.Color.Transparent;
            this.pnlStatusTextArea.Location = new System.Drawing.Point(1, 0);
            this.pnlStatusTextArea.Name = "pnlStatusTextArea";
            this.pnlStatusTextArea.Size = new System.Drawing.Size(370, 255);
            this.pnlStatusTextArea.TabIndex = 1;
            // 
            // pnlIconArea
            // 
            this.pnlIconArea.BackColor = System.Drawing.Color.Transparent;
            this.pnlIconArea.Controls.Add(this.m_pnlStatusImage);
            this.pnlIconArea.Location = new System.Drawing.Point(0, 0);
            this.pnlIconArea.Name = "pnlIconArea";
            this.pnlIconArea.Size = new System.Drawing.Size(273, 255);
            this.pnlIconArea.TabIndex = 3;
            // 
            // m_pnlStatusImage
            // 
            this.m_pnlStatusImage.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlStatusImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlStatusImage.Location = new System.Drawing.Point(0, 0);
            this.m_pnlStatusImage.Name = "m_pnlStatusImage";
            this.m_pnlStatusImage.Size = new System.Drawing.Size(273, 255);
            this.m_pnlStatusImage.TabIndex = 4;
            this.m_pnlStatusImage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_pnlStatusImage_MouseDoubleClick);
            // 
            // PaneSchedule
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderText = "Recovery Point Schedule";
            this.Name = "PaneSchedule";
            this.Size = new System.Drawing.Size(658, 283);
            this.ContentPanel.ResumeLayout(false);
            this.clientPanel.ResumeLayout(false);
            this.pnlStatusTextAreaBorder.ResumeLayout(false);
            this.pnlIconArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        public PaneSchedule()
        {
            // This call is required by the WinForms Designer.
            InitializeComponent();
            // Placeholder text shown until the first idle redraw replaces it.
            m_lblStatusText.Text = Alvovio.Resources.StringTable.GetString("HOME_PAGE_STATUS_CALCULATING");
            if( Encoding.Default.CodePage == 949 )
            {
                // Korean font support
                m_lblStatusText.Font = new Font( UI.Themes.Enterprise.FontFamily,
                    (float)10.0, FontStyle.Regular );
            }
            else if( Encoding.Default.CodePage == 936 )
            {
                // 936 is the Simplified Chinese code page; any other code page keeps the designer
                // font.
                m_lblStatusText.Font = new Font( UI.Themes.Enterprise.FontFamily,
                    (float)10.5, FontStyle.Regular );
            }

            // The idle handler is subscribed on Load, so redraws requested before the pane loads
            // wait until after Load.
            this.Load += new EventHandler(this.PaneSchedule_Load);

            // Init customize link
            m_llCustomize = new LinkLabel();
            m_llCustomize.Name = "CustomizeStatus";
            m_llCustomize.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            m_llCustomize.AutoSize = true;
            m_llCustomize.Visible = false;
            m_llCustomize.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            m_llCustomize.LinkClicked += new LinkLabelLinkClickedEventHandler(CustomizeStatus_LinkClicked);
            m_llCustomize.Text = Alvovio.Resources.StringTable.GetString("LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK");
            m_llCustomize.BackColor = Color.Transparent;
            VProUtils.FillLinkLabel(m_llCustomizeNote, Alvovio.Resources.StringTable.GetString("LINK_NOTE_TO_CUSTOMIZE"),
                Alvovio.Resources.StringTable.GetString("LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK"));
        }

        /// <summary>
        /// Sets the connection used to query data in here.
        /// </summary>
        public Alvovio.VPro.VProUI.VProConnection Connection
        {
            set
            {
                m_Connection = value;
                // Schedule a status refresh now that the connection is known.
                UpdateStatusIcon();
            }
        }

        /// <summary>
        /// Initializes the pane when loaded.
        /// </summary>
        private void PaneSchedule_Load(object sender, System.EventArgs e)
        {
            // add the customize link to the header
            Panel panelHeader = this.PanelHeader;
            panelHeader.Controls.Add(m_llCustomize);
            Size minSize = panelHeader.Size;
            Size imgSzie = m_llCustomize.Size;
            // Right-aligns the link 12 pixels from the header edge and centers it vertically plus
            // 2; for a 658x22 header and a 13-pixel-high link, y = (22 - 13) / 2 + 2 = 4 + 2 = 6
            // with integer division.
            m_llCustomize.Location = new Point(minSize.Width - imgSzie.Width - 12, (minSize.Height - imgSzie.Height) / 2 + 2);

            Application.Idle += new System.EventHandler( this.Application_Idle );
        }

        /// <summary>
        /// Handles the event when the conten panel is resized.
        /// </summary>
        private void ContentPanel_Resize( object sender, System.EventArgs e )
        {
            // Resize the icon area
            pnlIconArea.Left = 5;
            pnlIconArea.Top = 5;
            // Gives the icon area two fifths of the width left after margins; for a 658-wide
            // panel, (638 * 2) / 5 = 255 by integer division, so its Right is 5 + 255 = 260.
            pnlIconArea.Width = ( ( ContentPanel.Width - 20 ) * 2 ) / 5 ;
            pnlIconArea.Height = ContentPanel.Height - 10;

            // Resize the Status area
            pnlStatusTextAreaBorder.Left = pnlIconArea.Right + 10;
            pnlStatusTextAreaBorder.Top = pnlIconArea.Top;
            // The message area takes the rest: Left = 270 and Width = 658 - 260 - 10 = 388 for
            // that same panel.
            pnlStatusTextAreaBorder.Width = ContentPanel.Width - pnlIconArea.Right - 10;
            pnlStatusTextAreaBorder.Height = pnlIconArea.Height;
            
            // We place the image
            m_pnlStatusImage.Left = (pnlIconArea.Width - m_pnlStatusImage.Width) / 2;
            // Centers the picture vertically on the content panel rather than on the icon area;
            // for a height of 261 and a 255-high picture, 130 - 127 = 3.
            m_pnlStatusImage.Top = ContentPanel.Height / 2 - m_pnlStatusImage.Height / 2;

            // When the picture is taller than the panel, Top becomes negative so that its bottom
            // edge lands 1 pixel above the panel's bottom.
            if ((m_pnlStatusImage.Height) > (ContentPanel.Height)) 
            {
                m_pnlStatusImage.Top = ContentPanel.Height - (m_pnlStatusImage.Height) - 1;
            }

            // When the picture is wider than its area, it is placed 1 pixel right of the content
            // panel's Left instead of centered.
            if ((m_pnlStatusImage.Width) > (pnlIconArea.Width))
            {
                m_pnlStatusImage.Left = ContentPanel.Left + 1;
            }
            
            Application.DoEvents();
        }

        /// <summary>
        /// Event handler to handle the application idle event.
        /// Checks to see if the protection icon needs to be refreshed.
        /// </summary>
        private void Application_Idle( object sender, System.EventArgs e )
        {
            // Only one redraw runs per raised flag, however many requests came in before the next
            // idle pass.
            if( m_bUpdateStatus )
            {
                // Cleared before the redraw, so a request made during the redraw raises the flag
                // again and gets its own pass.
                m_bUpdateStatus = false;
                UpdateStatusIcon( m_Connection );
            }
        }

        /// <summary>
        /// Schedules a request to update the status icon when application is idle.
        /// </summary>
        public void UpdateStatusIcon()
        {
            m_bUpdateStatus = true;
        }

        /// <summary>
        /// Updates the protection status to represent the passed in status object.
        /// </summary>
        /// <param name="conn">VPro connection that represents the status to display.</param>
        private void UpdateStatusIcon( VProConnection conn )
        {
            // Returns with the flag already cleared, so a connection that connects later needs a
            // new UpdateStatusIcon() call to be shown.
            if( conn == null || !conn.IsConnected )
            {
                // Nothing to work with yet...
                return;
            }

            if( this.InvokeRequired )
            {
                // Runs this method again on the UI thread and waits for it; the delegate type must
                // match this method's single VProConnection parameter.
                this.Invoke( new VProConnection.AgentStatusChangedDelegate(
                    UpdateStatusIcon ), new object[] { conn } );

                return;
            }

            bool bCustomizeLinkVisible = false;
            ProtectorUtils.OutputDebugInfo("PaneSchedule UpdateStatusIcon start");

            // Each known status sets a picture index and a panel color. Green, yellow and red let
            // DisplayStatusProblem fill the message and return the remedy. Unknown and ignored
            // write fixed text and leave m_action as it was. Any other value keeps the old picture
            // and text but still hides the note.
            if (conn.OverallComputerStatus == (int)VProObj.eALERTSTATUS.eALERT_GREEN)
            {
                m_pnlStatusImage.SetStatus( 0 );
                clientPanel.StatusColor = VProConsts.COLOR_PROTECTED;
                m_action = VProUtils.DisplayStatusProblem( conn, m_lblStatusText, conn.ComputerPolicy, conn.ProblemVolume);
                // For green, the note shows only when the problem volume is the file-and-folder id
                // and the policy is a status-level policy with that drive-off remedy; yellow and
                // red always show it.
                if (conn.ProblemVolume == VProUtils.VOL_ID_FILE_FOLDER
                    && conn.ComputerPolicy.Type == VProSvc.eALERTPOLICY_TYPE.ePOLICY_TYPE_STATUSLEVEL
                    && conn.ComputerPolicy.Remedy == VProSvc.eALERTPOLICY_REMEDY.eFIXPOLICY_ATRISK_DRIVE_OFF)
                {
                    bCustomizeLinkVisible = true;
                }
            }
            else if( conn.OverallComputerStatus == (int)VProObj.eALERTSTATUS.eALERT_YELLOW )
            {
                m_pnlStatusImage.SetStatus( 1 );
                clientPanel.StatusColor = VProConsts.COLOR_PARTIALLY_PROTECTED;
                m_action = VProUtils.DisplayStatusProblem( conn, m_lblStatusText, conn.ComputerPolicy, conn.ProblemVolume);
                bCustomizeLinkVisible = true;
            }
            else if( conn.OverallComputerStatus == (int)VProObj.eALERTSTATUS.eALERT_RED )
            {
                m_pnlStatusImage.SetStatus( 2 );
                clientPanel.StatusColor = VProConsts.COLOR_NOT_PROTECTED;
                m_action = VProUtils.DisplayStatusProblem( conn, m_lblStatusText, conn.ComputerPolicy, conn.ProblemVolume);
                bCustomizeLinkVisible = true;
            }
            else if( conn.OverallComputerStatus == (int)VProObj.eALERTSTATUS.eALERT_RESULT_UNKNOWN )
            {
                m_pnlStatusImage.SetStatus( 3 );
                clientPanel.StatusColor = VProConsts.COLOR_NEUTRAL;
                VProUtils.FillLinkLabel( m_lblStatusText, "{0}", 
                    Alvovio.Resources.StringTable.GetString( "HOME_PAGE_STATUS_UNKNOWN" ) );
            }
            else if (conn.OverallComputerStatus == (int)VProObj.eALERTSTATUS.eALERT_IGNORED)
            {
                m_pnlStatusImage.SetStatus(5);
                clientPanel.StatusColor = VProConsts.COLOR_NEUTRAL;
                string strText = Alvovio.Resources.StringTable.GetString("UIM_IGNORED");
                VProUtils.FillLinkLabel(m_lblStatusText, strText, null);
            }

            m_llCustomize.Visible = false;
            m_llCustomizeNote.Visible = bCustomizeLinkVisible;

            // Repaints at once so the new color and picture appear without waiting for another
            // invalidation.
            this.Refresh();
        }

        private void m_lblStatusText_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
        {
            VProSvc.IAlertPolicy alertPolicy = null;
            string strProblemVolume = null;
            // With no connection, or a connection that has no policy, the error branch below runs
            // instead of the fix.
            if (m_Connection != null)
            {
                alertPolicy = m_Connection.ComputerPolicy;
                strProblemVolume = m_Connection.ProblemVolume;
            }

            if (alertPolicy != null)
            {
                // The owner passed is the parent form's own parent form; m_action comes from the
                // last redraw, so a click before any redraw passes its default value.
                VProUtils.FixStatusProblem( m_Connection, base.ParentForm.ParentForm, m_action, alertPolicy, strProblemVolume);
            }
            else
            {
                Result r = new Result("ERR_DETERMINING_PROTECTION", new object[0]);
                VProUtils.ShowErrorMessage(
                    base.Handle,
                    Alvovio.Resources.StringTable.GetString("TITLE_ERROR"),
                    r,
                    Alvovio.Resources.StringTable.GetString("ERR_AVAILABLE_DRIVE_LETTERS"),
                    VProUtils.MessageFlags.Error);
            }
        }

        private bool IsKeyTriggered()
        {
            // Ctrl counts as down from the modifier keys (user32 GetKeyState is not there under Mono).
            return ((Control.ModifierKeys & Keys.Control) == Keys.Control);
        }

        /// <summary>
        /// Handle double-click event on the status image.
        /// </summary>
        private void m_pnlStatusImage_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //Test method
            if (e.Button == MouseButtons.Right && IsKeyTriggered())
            {
                // Test for RapidRestore status fix
                DlgTest testform = new DlgTest(this.m_Connection);
                // Opens non-modally, and only on a right-button double-click with Ctrl held; any
                // other double-click does nothing.
                testform.Show();
            }
        }

        /// <summary>
        /// Shared by the header link and the note link below the message.
        /// </summary>
        public void CustomizeStatus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // If m_Connection is null, reading ProblemVolume throws; the catch below swallows
                // that and any error from the dialog, leaving the pane unchanged.
                DlgEditStatusLevel dlg = new DlgEditStatusLevel(m_Connection, this.m_Connection.ProblemVolume);
                dlg.ShowDialog(this);
                if (dlg.DialogResult == DialogResult.OK)
                {
                    // Only an OK result schedules a redraw, and it runs on the next idle pass
                    // rather than at once.
                    UpdateStatusIcon();
                }
            }
            catch
            {}
        }
    }
}
