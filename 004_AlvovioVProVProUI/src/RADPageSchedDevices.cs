/*
 * Lets the user add or remove a push-button event trigger on a backup image job. The constructor
 * builds the controls and fills in the localized captions. The Load handler then checks the box if
 * the job already holds a PushButtonBackupMonitor, shows it when VProUtils.IsSolvarelFound
 * succeeds, and enables it only if the protector lists the push-button monitor as supported.
 * Checkbox changes are reported to the parent dialog only after loading completes. Apply saves
 * nothing; SetDetails writes the checkbox state back into the job's EventMonitors array.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using System.Text;



using Alvovio.Resources;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{

	public class RADPageSchedDevices : RandomAccessDialogPage
	{
            /// <summary>
            /// Name matched by string equality against each entry of the protector's
            /// SupportedEventMonitors in Load.
            /// </summary>
            public const String EVENT_MONITOR_PUSHBUTTON  = "EventPushButton";

            /// <summary>
            /// Set at the end of Load so that checking the box while loading, which raises
            /// CheckedChanged, is not reported to the parent dialog.
            /// </summary>
            private bool m_bInitialized;
            private VProConnection  m_Connection;
            private VProObj.ImageJob m_ImageJob;
            private System.Windows.Forms.Form parentForm;

		public RADPageSchedDevices(System.Windows.Forms.Form parentFrm,VProConnection conn,  VProObj.ImageJob ij)
		{
			InitializeComponent();
			parentForm = parentFrm;
                        m_ImageJob = ij;
                        m_Connection = conn;
                        LoadStrings();

		}

		#region LocalizeText
		/// <summary>
		/// Leaves the text as is; the captions are set once by LoadStrings, called from the
		/// constructor.
		/// </summary>
		public override void LocalizeText()
		{
		}
		#endregion

		private void LoadStrings()
		{
			PageTitle        = StringTable.GetString("TAB_EXTERNAL_DEVICES");
			PageGroup        = StringTable.GetString("TITLE_EVENT_TRIGGERS");
			HeaderTitle      = StringTable.GetString("TAB_EXTERNAL_DEVICES");
			HeaderDescription= StringTable.GetString("UIM_TAB_MSG_TRIGGERS");
                        m_lTriggerDesc.Text = StringTable.GetString("UIM_MSG_TRIGGERS_DESC");
			m_cbSolvarelOneTouch.Text = StringTable.GetString("UIM_MSG_MAXTORONETOUCH"); 
                        m_lSolvarelTrademark.Text = StringTable.GetString("UIM_MSG_SOLVAREL_ONETOUCH_TRADEMARK"); 
		}

		private void RADPageSchedDevices_Load(object sender, System.EventArgs e)
		{
                    // Starts disabled; only a match in SupportedEventMonitors further down turns
                    // it on.
                    m_cbSolvarelOneTouch.Enabled = false; 
               
                    object[] ev;
                    // The cast throws InvalidCastException if EventMonitors is not an object[],
                    // and a null result is skipped, as in SetDetails.
                    ev = (object[])m_ImageJob.EventMonitors;
                    if (ev != null)
                    foreach (EventMonitors.IEventMonitor e1 in ev)
                    { 
                        if (e1 is EventMonitors.PushButtonBackupMonitor)
                        {
                            // Setting Checked here raises CheckedChanged, but OnChanged ignores it
                            // because m_bInitialized is still false.
                            m_cbSolvarelOneTouch.Checked = true;
                        }
                      }
                   
                   

                   
                    // Dont show solvarel hyperlinks if no solvarel drive connected
                    if (VProUtils.IsSolvarelFound(m_Connection,m_ImageJob) == true)
                    {
                        m_cbSolvarelOneTouch.Visible = true;
                        m_lSolvarelTrademark.Visible = true;
                    }
                  
                   
                    
                    // enable the option only if the push button monitor is supported
                    object[] supportedMonitors = m_Connection.Protector.SupportedEventMonitors as object[];
                    // With no matching name the box keeps the state it was loaded with but cannot
                    // be edited.
                    foreach (String Monitor in supportedMonitors)
                    {
                        if (Monitor == EVENT_MONITOR_PUSHBUTTON)
                        {
                            m_cbSolvarelOneTouch.Enabled = true;
                        }                       
                    }

                   
                    

                    m_bInitialized = true; 



		}


		/// <summary>
		/// Uses the same test that makes the checkbox and trademark label visible in Load.
		/// </summary>
		public bool IsPageAvailable()
		{
		    return VProUtils.IsSolvarelFound(m_Connection,m_ImageJob);
		}
	
		#region IRandomAccessPage Members

		/// <summary>
		/// Returns true without saving; the job is changed only through SetDetails.
		/// </summary>
		public override bool Apply()
		{
		    return true;
		}

		#endregion

        private void OnChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialized == true)
            {
                DlgParent.NotifyDataChanged(this);   
            }
       }




    public void SetDetails()
	{
		Result resultFunc;
  


                // Rebuilds the monitor list without push-button entries, then uses the checkbox to
                // decide whether to write it. For example, ev = [A, P, B] with the box cleared
                // gives sList = [A, B], which replaces the job's array. With the box checked, the
                // method returns and the array stays [A, P, B].
                bool needsSolvarel = m_cbSolvarelOneTouch.Checked;
                object[] ev = (object[])m_ImageJob.EventMonitors;
                bool solvarelFound = false;
                    ArrayList sList= new ArrayList();
                    if (ev != null)
                    {
                        foreach (object e1 in ev)
                        {
                            if (e1 is EventMonitors.PushButtonBackupMonitor)
                            {
                                solvarelFound = true;
                            }
                            else
                            {
                                sList.Add(e1); 
                            }
                        }
                    }
                   
                    // Handles four cases. Checked and present does nothing. Checked and absent
                    // appends a new monitor. Unchecked and present writes the list with every
                    // push-button entry removed. Unchecked and absent writes nothing.
                    if (needsSolvarel == true)
                    {
                        if (solvarelFound == true)
                        // no update needed
                        {
                            return;

                        }
                        else
                        {
                            // Appended after the kept monitors, so the other monitors keep their
                            // order.
                            sList.Add(new EventMonitors.PushButtonBackupMonitorClass());
                            try
                            {
                                m_ImageJob.EventMonitors = sList.ToArray();
                            }
                            catch (Exception exc)
                            {
                                // A failed write is shown as an error message with the exception
                                // text and is not rethrown.
                                resultFunc = new Result("ERR_SAVING_SCHEDULE");
                                VProUtils.ShowErrorMessage(Handle, Text, resultFunc, exc.Message, VProUtils.MessageFlags.Error);
                            }
                        }
                    }
                    else if (solvarelFound == true)
                    {
                        try
                        {
                            m_ImageJob.EventMonitors = sList.ToArray();
                        }
                        catch (Exception exc)
                        {
                            resultFunc = new Result("ERR_SAVING_SCHEDULE");
                            VProUtils.ShowErrorMessage(Handle, Text, resultFunc, exc.Message, VProUtils.MessageFlags.Error);
                        }

                    }
                
                    
                   
    }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.m_lSolvarelTrademark = new System.Windows.Forms.Label();
            this.m_cbSolvarelOneTouch = new System.Windows.Forms.CheckBox();
            this.m_lTriggerDesc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lSolvarelTrademark
            // 
            this.m_lSolvarelTrademark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lSolvarelTrademark.Location = new System.Drawing.Point(14, 91);
            this.m_lSolvarelTrademark.Name = "m_lSolvarelTrademark";
            this.m_lSolvarelTrademark.Size = new System.Drawing.Size(371, 32);
            this.m_lSolvarelTrademark.TabIndex = 53;
            this.m_lSolvarelTrademark.Text = "*Solvarel OneTouch is a trademark of Solvarel Corporation.";
            this.m_lSolvarelTrademark.Visible = false;
            // 
            // m_cbSolvarelOneTouch
            // 
            this.m_cbSolvarelOneTouch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbSolvarelOneTouch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbSolvarelOneTouch.Location = new System.Drawing.Point(14, 63);
            this.m_cbSolvarelOneTouch.Name = "m_cbSolvarelOneTouch";
            this.m_cbSolvarelOneTouch.Size = new System.Drawing.Size(371, 24);
            this.m_cbSolvarelOneTouch.TabIndex = 51;
            this.m_cbSolvarelOneTouch.Text = "*Solvarel OneTouch  is pressed";
            this.m_cbSolvarelOneTouch.Visible = false;
            this.m_cbSolvarelOneTouch.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_lTriggerDesc
            // 
            this.m_lTriggerDesc.Location = new System.Drawing.Point(14, 14);
            this.m_lTriggerDesc.Name = "m_lTriggerDesc";
            this.m_lTriggerDesc.Size = new System.Drawing.Size(365, 40);
            this.m_lTriggerDesc.TabIndex = 44;
            this.m_lTriggerDesc.Text = "*In addition to the scheduled backup, create a backup recovery point in response" +
                " to the following event triggers:";
            // 
            // RADPageSchedDevices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lSolvarelTrademark);
            this.Controls.Add(this.m_cbSolvarelOneTouch);
            this.Controls.Add(this.m_lTriggerDesc);
            this.HeaderDescription = @"UIM_TAB_TITLE_SCHEDULING";
            this.HeaderTitle = @"RAD_TITLE_GENERAL";
            this.Name = "RADPageSchedDevices";
            this.PageGroup = @"TAB_AGENTPP_DEFAULTS";
            this.PageTitle = @"UIM_TAB_TITLE_SCHEDULING";
            this.Size = new System.Drawing.Size(400, 299);
            this.Load += new System.EventHandler(this.RADPageSchedDevices_Load);
            this.ResumeLayout(false);

		}
		#endregion

        private System.ComponentModel.IContainer components;
        private Label m_lSolvarelTrademark;
        /// <summary>
        /// Hidden in the designer until Load makes it visible; its CheckedChanged event goes to
        /// OnChanged.
        /// </summary>
        private CheckBox m_cbSolvarelOneTouch;
        private Label m_lTriggerDesc;
	}

}
