/*
 * Provides a wizard form that can be bound to a VProConnection. When a connection is supplied, it
 * subscribes to the agent status event on load, validates the connection, and closes itself if not
 * connected. It unsubscribes when the form closes. Status events from other threads are marshalled
 * onto the UI thread, and events for other connections are ignored. A COM failure while reading
 * the agent status is reported as a lost connection and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;

namespace Alvovio.VPro.VProUI
{
    /// ****************************************************************************
    /// <summary>
    /// VPro replacement for the CMS ClassicWizard
    /// </summary>
    public class VProWizard : ClassicWizard
    {
        #region Protected Member Variables

        /// <summary>
        /// Stays null with the parameterless constructor, and then OnLoad skips both the event
        /// subscription and the validation.
        /// </summary>
        protected VProConnection m_Connection;

        #endregion Protected Member Variables

        /// ***************************************************
        /// <summary>
        /// Constructor
        /// </summary>
        public VProWizard() : base()
        {
            InitializeComponent();
            // Only this constructor sets the title; the connection constructor leaves Text to
            // derived classes.
            Text = Resources.StringTable.GetString("VPRO_CLASSICWIZARD");
            ProductUrl = VProUtils.GetProductLogoUrl();
            VProUtils.FixupWizardAttributes(this);
        }

        public VProWizard( VProConnection vProConn ) : base()
        {
            m_Connection = vProConn;
            InitializeComponent();
            ProductUrl = VProUtils.GetProductLogoUrl();
            VProUtils.FixupWizardAttributes(this);
        }

        protected override void OnClosing (System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing (e);
        }

        protected override void OnLoad( EventArgs e )
        {
            if ( m_Connection != null )
            {
                // The delegate is kept in a field so that OnFormClosing can remove this exact
                // instance from the event.
                AgentStatusChangedDel = new VProConnection.AgentStatusChangedDelegate (OnAgentStatusChange);
                m_Connection.AgentStatusChanged += AgentStatusChangedDel;
                if ( !ValidateConnection() )
                {
                    // Returning here skips base.OnLoad, so the base wizard's load logic does not
                    // run for a form that is being closed.
                    Close();
                    return;
                }
            }
            base.OnLoad(e);
        }

        protected bool ValidateConnection()
        {
            if ( m_Connection != null )
            {
                // The wait cursor covers the blocking ValidateConnection call, and IsConnected is
                // read afterwards as its outcome.
                Cursor = Cursors.WaitCursor;
                m_Connection.ValidateConnection();
                Cursor = Cursors.Default;
                return m_Connection.IsConnected;
            }
            return false;
        }

        protected override void OnFormClosing (FormClosingEventArgs e)
        {
            // The delegate is only assigned in OnLoad when a connection exists, so a non-null
            // delegate implies m_Connection is set.
            if ( AgentStatusChangedDel != null )
            {
                m_Connection.AgentStatusChanged -= AgentStatusChangedDel;
            }

            base.OnFormClosing (e);
        }

        private VProConnection.AgentStatusChangedDelegate AgentStatusChangedDel;

        /// <summary>
        /// Static, so it is shared by every wizard instance: while one lost-connection alert is
        /// open, further COM failures in any wizard return without showing another.
        /// </summary>
        static bool bThreadEntered = false;
        void OnAgentStatusChange(VProConnection vProConn)
        {
            if (vProConn == null)
            {
                return;
            }

            try
            {
                // Events may arrive on a worker thread; Invoke re-enters this method on the form's
                // thread and blocks until that call finishes.
                if (InvokeRequired)
                {
                    this.Invoke(new VProConnection.AgentStatusChangedDelegate(
                        OnAgentStatusChange), new object[] { vProConn });
                    return;
                }

                // Different connections, quit out..
                if ( vProConn != m_Connection )
                    return;

                // The cursor is reset to Default at the end of the method after the normal path
                // and after either catch.
                Cursor = Cursors.AppStarting;
 
                VProObj.AgentStatus nAgentStatus = (VProObj.AgentStatus) m_Connection.Protector.Status;

            }
            catch ( System.Runtime.InteropServices.COMException )
            {
                if ( bThreadEntered )
                {
                    return;
                }
                // The flag is set before the modal alert and cleared only after Close, so COM
                // failures raised during the dialog are suppressed.
                bThreadEntered = true;

                AlertDialog.Show( Resources.StringTable.GetString("ERR_CONNECTION_LOST"), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                this.Close();
                bThreadEntered = false;
            }
            catch(Exception excp)
            {
                string   sMsgChain = VProUtils.GetErrorMessage(excp.Message, false );
                Exception excp2 = excp;
                while ( excp2.InnerException != null )
                {
                    sMsgChain += "\n" + excp2.InnerException.Message;
                    excp2 = excp2.InnerException;
                }
            }

            Cursor = Cursors.Default;
        }

        #region Component Designer generated code
        /// ***************************************************
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // btnFinish
            // 
            btnFinish.Location = new System.Drawing.Point(448, 2);
            btnFinish.Size = new System.Drawing.Size(80, 23);
            // 
            // btnNext
            // 
            btnNext.Location = new System.Drawing.Point(448, 2);
            btnNext.Size = new System.Drawing.Size(80, 23);
            // 
            // btnBack
            // 
            btnBack.Location = new System.Drawing.Point(368, 2);
            btnBack.Size = new System.Drawing.Size(80, 23);
            // 
            // btnCancel
            // 
            btnCancel.Size = new System.Drawing.Size(80, 23);
            // 
            // VProWizard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(632, 480);
            this.Name = "VProWizard";
            this.ShowProgress = false;
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
