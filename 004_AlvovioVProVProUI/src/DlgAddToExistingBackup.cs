/*
 * A dialog for protecting the volumes the caller passes in. It either adds them to an existing
 * backup job or starts a new backup definition. The constructor joins the volume names into the
 * heading label and fills the combo box with jobs that support incremental backups. On OK with
 * "add to existing", the new volume IDs are appended to the chosen job, and each new volume gets
 * its own copy of the first existing volume's location. The job is then checked, and its volume
 * list is rolled back if a check fails. Otherwise a full-image job is created and handed to the
 * add-protection wizard.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VProObj;
using VProSvc;
using VProAuto;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Themes;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Lets the user add volumes to an existing backup definition or define a new one.
	/// </summary>
	public class DlgAddToExistingBackup : VProDialog
	{
		#region privates
		/// <summary>
		/// Holds the caller's list unchanged; the constructor and the OK handler cast every element
		/// to Volume.
		/// </summary>
		ArrayList m_alVolumes;
						
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_lSelectBackup;
		private System.Windows.Forms.RadioButton m_rbDefineNew;
		private System.Windows.Forms.RadioButton m_rbAddToExisting;
		private System.Windows.Forms.ComboBox m_cbExistingBaseBackups;
		private System.Windows.Forms.Label m_lDirections;
		private System.Windows.Forms.Label m_lAddVolume;
		private SymButton m_OKButton;
		private SymButton m_MyCancelButton;
		#endregion

		#region Constructors/Destructors

		public DlgAddToExistingBackup(VProConnection vProConn, ArrayList alVolumes) : base(vProConn)
		{
			InitializeComponent();

			m_lAddVolume.Font = UI.Themes.Enterprise.GetEnterpriseFont(FontStyle.Bold);
            
			// Save off the volumes to protect
			m_alVolumes = alVolumes;

			// take the volume passed in and build it into a string

			string strVol = "";

			// Puts "; " only between names, so volumes named C and D give "C; D". An empty list
			// gives an empty string.
			int i = 0;
			foreach (Volume vol in m_alVolumes)
			{
                strVol += vol.DisplayName;
                if (i + 1 < m_alVolumes.Count)
                {
                    strVol += "; ";
                }
                i++;
			}
			
			m_lAddVolume.Text = Alvovio.Resources.StringTable.Format("UIM_LABEL_ADD_PROTECTION_TO",strVol);

			// Fill up the AddToExisting list with existing "Backup Dirves" definitions.

			ImageJob[] jobs = m_Connection.Jobs;
			ImageJobBaseItem newItem;

			m_cbExistingBaseBackups.BeginUpdate();
			m_cbExistingBaseBackups.Items.Clear();
			if( jobs != null )
			{
				foreach( ImageJob job in jobs )
				{
					// Only jobs with incremental support are listed. The first one added is
					// preselected, so the selection is null only when no job qualifies or Jobs is
					// null.
					if( job.IncrementalSupport )
					{
						newItem = new ImageJobBaseItem(job);
						m_cbExistingBaseBackups.Items.Add( newItem );
						if( m_cbExistingBaseBackups.Items.Count == 1 )
						{
							m_cbExistingBaseBackups.SelectedItem = newItem;
						}
					}
				}
			}
			m_cbExistingBaseBackups.EndUpdate();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Any exception while setting captions or laying out buttons is swallowed. The button
		/// aligner runs after the captions are assigned.
		/// </summary>
		public override void LocalizeText()
		{
			try 
			{
				Text = Alvovio.Resources.StringTable.GetString("TITLE_ADD_PROTECTION");
                m_lDirections.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_ADD_TO_EXISTING_DESC");
                m_lSelectBackup.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_SELECT_BACKUP_DEFINITION");
                m_rbAddToExisting.Text = Alvovio.Resources.StringTable.GetString("UIM_RB_ADD_TO_EXISTING");
                m_rbDefineNew.Text = Alvovio.Resources.StringTable.GetString("UIM_RB_DEFINE_NEW");
				m_OKButton.Text = Alvovio.Resources.StringTable.GetString("BUTTON_OK");					
				m_MyCancelButton.Text = Alvovio.Resources.StringTable.GetString("BUTTON_CANCEL");

				ButtonAligner buttonAligner = new ButtonAligner();
				buttonAligner.AddControl( m_OKButton );
				buttonAligner.AddControl( m_MyCancelButton );
				buttonAligner.Layout();
			}
			catch (Exception) 
			{
			}
		}
		#endregion

		#region privates
		private void m_OKButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(m_rbAddToExisting.Checked)
				{
					Cursor = Cursors.WaitCursor;

					ImageJobBaseItem ijItem = (ImageJobBaseItem) m_cbExistingBaseBackups.SelectedItem;	
                    // A null selection happens when the combo box is empty. The method returns
                    // before the job is touched, and the finally block resets the cursor.
                    if (ijItem == null)
                    {
                        Cursor = Cursors.Default;
                        AlertDialog.Show(ParentForm, StringTable.GetString("UIM_ERR_MUST_SELECT_EXISTING_BACKUP"), 
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Add the volume to this BaseBackup using the ImageJobBaseItem's Job.
                    ImageJob job = ijItem.ImageJob;

					object[] jobVols = (object[]) job.Volumes;
					// One index, i, runs through both loops, so the new IDs follow the existing
					// ones. For example, 2 existing and 1 added give length 3, with the new ID at
					// index 2.
					object[] newVols = new object[jobVols.Length + m_alVolumes.Count];

					int i = 0;

					IImageLocation existingLocation = null;
					for( int j = 0; j < jobVols.Length; j++ )
					{
						newVols[i] = jobVols[j];

						// need to make sure that this is a valid volume

						try
						{
							// If any existing volume is missing, invalid, or throws on lookup, the
							// method returns before the job is changed. DialogResult then stays
							// unset and the dialog remains open.
							Volume vol = m_Connection.GetVolume((string)jobVols[j]);

							// volume is not valid, we don't allow a job with an invalid volume

							if(vol == null || !vol.Valid)
							{
								AlertDialog.Show(this,
									StringTable.Format("UIM_ERR_JOB_CONTAINS_INVALID_VOLUMES", job.DisplayName), 
									this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
							}
						}
						catch
						{
							AlertDialog.Show(this, 
								StringTable.Format("UIM_ERR_JOB_CONTAINS_INVALID_VOLUMES", job.DisplayName), 
								this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						    return;
						}

						// Cache the destination of the first volume so we can additional ones

						if(existingLocation == null)
						{
							existingLocation = job.get_Location((string)jobVols[j]);
						}

						i++;
					}

					IProtectorAuto2 iprotect = (IProtectorAuto2)m_Connection.Protector;

					for(int k = 0; k < m_alVolumes.Count; k++)
					{
						Volume addVol = (m_alVolumes[k] as Volume);

						newVols[i] = VProUtils.GetVolumeID(addVol);
						// Each added volume gets a separate copy, so the locations do not share
						// one object. The cast throws into the outer catch if the copy is not a
						// FolderLocation.
						FolderLocation newLocation = (FolderLocation)existingLocation.Copy();
						
						// Set the file spec first, otherwise any change to the path will cause it to be reset

						newLocation.FileSpec = addVol.GeneratedFilename;

						IFolderLocation2 newLocation2 = newLocation as IFolderLocation2;
						if (newLocation2 != null)
						{
							newLocation2.GUIDValue = 
								VProUtils.GetVolumeGUIDForFilePath(newLocation.Path);
						}

						// This registers the location under the same ID that was written into
						// newVols just above.
						job.set_Location(VProUtils.GetVolumeID(addVol), newLocation);

						i++;
					}
                    // Now set the protected volumes for the job.
					job.Volumes = newVols;

                    FolderLocation fl = existingLocation as FolderLocation;
					if (fl != null)
					{
						string destinationPath = fl.Path;
						// The check runs against the combined list now on the job. If it returns
						// true, the original list is restored and the dialog stays open.
						if (ProtectorUtils.CheckDestinationSameAsSource( m_Connection, this, destinationPath, (object[])job.Volumes))
						{
							job.Volumes = jobVols;
							return;
						}
					}

                    // This restores the original volume list and cursor before returning when the
                    // destination fails validation.
                    if (!UIMainUtils.ValidateBackupDestination(m_Connection, this, job))
                    {
                        job.Volumes = jobVols;
                        Cursor = Cursors.Default;   
                        return;
                    }

					// A locked or managed job also gets its original volume list back.
					if (VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, job))
					{
                        job.Volumes = jobVols;
                        return;
					}

                    // The job is submitted only after every check has passed, and the locations
                    // are synced only after that.
                    m_Connection.Protector.AddImageJob(job);
					VProUtils.SyncLocations(m_Connection, job);
				}
				else
				{
					// create a new backup definition and bring it up in the wizard UI with the volume pre-checked
					ImageJob ijNew = new ImageJobClass();
					// Errors while filling volume IDs are swallowed, so the wizard still opens and
					// may show no volumes.
					ijNew.Type = eIMAGE_TYPE.IMAGE_FULL;
					ijNew.IncrementalSupport = false;
					ijNew.Reason = eIMAGE_REASON.REASON_USER;
					try
					{
						int i = 0;
						object[] newVols = new object[ m_alVolumes.Count ];
						foreach( Volume vol in m_alVolumes )
						{
							newVols[i++] = VProUtils.GetVolumeID( vol );
						}
						ijNew.Volumes = newVols;
					}
					catch( Exception )
					{
					}

					// The flag is cleared only while the wizard is shown modally. This dialog then
					// closes with OK whatever the wizard's result.
					m_bIsTopmostWindow = false;
			        
					WizardAddProtection dlgWizard = new WizardAddProtection(m_Connection, ijNew, false, true );
					dlgWizard.ShowDialog( this );
					m_bIsTopmostWindow = true;
				}
			}
			catch (Exception ex)
			{
                // Any exception is reported here. The return skips setting DialogResult, and the
                // finally block still resets the cursor on every path.
                Result r = new Result("ERR_ADDING_PROTECTION");
                VProUtils.ShowErrorMessage(Handle, Text, r, 
                    ex.Message, VProUtils.MessageFlags.Error);
                return;
			}
            finally
            {
                Cursor = Cursors.Default;   
            }

		    // Reached only after a successful add or after the wizard closes.
		    DialogResult = DialogResult.OK;
		    Close();
		}

		private void m_MyCancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// The OK handler chooses its branch from the radio button's state, not from whether the
		/// combo box is enabled.
		/// </summary>
		private void m_rbAddToExisting_Click(object sender, System.EventArgs e)
		{
			m_cbExistingBaseBackups.Enabled = true;
		}

		private void m_rbDefineNew_Click(object sender, System.EventArgs e)
		{
			m_cbExistingBaseBackups.Enabled = false;
		}
		
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are released only on an explicit dispose, not from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// "Add to existing" starts checked, so the combo box starts enabled. OK is the
        /// AcceptButton, and Cancel is both the CancelButton and carries DialogResult.Cancel. The
        /// "*" captions are overwritten by LocalizeText, and the heading is also overwritten by the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lSelectBackup = new System.Windows.Forms.Label();
            this.m_rbDefineNew = new System.Windows.Forms.RadioButton();
            this.m_rbAddToExisting = new System.Windows.Forms.RadioButton();
            this.m_cbExistingBaseBackups = new System.Windows.Forms.ComboBox();
            this.m_lDirections = new System.Windows.Forms.Label();
            this.m_lAddVolume = new System.Windows.Forms.Label();
            this.m_OKButton = new Alvovio.UI.Controls.SymButton();
            this.m_MyCancelButton = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_OKButton);
            this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 227);
            this.BaseButtonBar.Size = new System.Drawing.Size(408, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lSelectBackup);
            this.ContentArea.Controls.Add(this.m_rbDefineNew);
            this.ContentArea.Controls.Add(this.m_rbAddToExisting);
            this.ContentArea.Controls.Add(this.m_cbExistingBaseBackups);
            this.ContentArea.Controls.Add(this.m_lDirections);
            this.ContentArea.Controls.Add(this.m_lAddVolume);
            this.ContentArea.Size = new System.Drawing.Size(408, 227);
            // 
            // m_lSelectBackup
            // 
            this.m_lSelectBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lSelectBackup.Location = new System.Drawing.Point(38, 141);
            this.m_lSelectBackup.Name = "m_lSelectBackup";
            this.m_lSelectBackup.Size = new System.Drawing.Size(360, 16);
            this.m_lSelectBackup.TabIndex = 3;
            this.m_lSelectBackup.Text = "*Select the backup definition:";
            // 
            // m_rbDefineNew
            // 
            this.m_rbDefineNew.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rbDefineNew.BackColor = System.Drawing.Color.Transparent;
            this.m_rbDefineNew.Location = new System.Drawing.Point(11, 189);
            this.m_rbDefineNew.Name = "m_rbDefineNew";
            this.m_rbDefineNew.Size = new System.Drawing.Size(384, 24);
            this.m_rbDefineNew.TabIndex = 5;
            this.m_rbDefineNew.TabStop = true;
            this.m_rbDefineNew.Text = "*Define a new backup";
            this.m_rbDefineNew.UseVisualStyleBackColor = false;
            this.m_rbDefineNew.Click += new System.EventHandler(this.m_rbDefineNew_Click);
            // 
            // m_rbAddToExisting
            // 
            this.m_rbAddToExisting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rbAddToExisting.BackColor = System.Drawing.Color.Transparent;
            this.m_rbAddToExisting.Checked = true;
            this.m_rbAddToExisting.Location = new System.Drawing.Point(14, 61);
            this.m_rbAddToExisting.Name = "m_rbAddToExisting";
            this.m_rbAddToExisting.Size = new System.Drawing.Size(384, 24);
            this.m_rbAddToExisting.TabIndex = 1;
            this.m_rbAddToExisting.TabStop = true;
            this.m_rbAddToExisting.Text = "*Add drives to an existing backup definition";
            this.m_rbAddToExisting.UseVisualStyleBackColor = false;
            this.m_rbAddToExisting.Click += new System.EventHandler(this.m_rbAddToExisting_Click);
            // 
            // m_cbExistingBaseBackups
            // 
            this.m_cbExistingBaseBackups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbExistingBaseBackups.FormattingEnabled = true;
            this.m_cbExistingBaseBackups.ItemHeight = 13;
            this.m_cbExistingBaseBackups.Location = new System.Drawing.Point(38, 157);
            this.m_cbExistingBaseBackups.Name = "m_cbExistingBaseBackups";
            this.m_cbExistingBaseBackups.Size = new System.Drawing.Size(320, 21);
            this.m_cbExistingBaseBackups.TabIndex = 4;
            // 
            // m_lDirections
            // 
            this.m_lDirections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDirections.BackColor = System.Drawing.Color.Transparent;
            this.m_lDirections.Location = new System.Drawing.Point(38, 85);
            this.m_lDirections.Name = "m_lDirections";
            this.m_lDirections.Size = new System.Drawing.Size(360, 48);
            this.m_lDirections.TabIndex = 2;
            this.m_lDirections.Text = "*Back up the selected drives at the same time and to the same location as another" +
    " backup that you have already defined.";
            // 
            // m_lAddVolume
            // 
            this.m_lAddVolume.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lAddVolume.BackColor = System.Drawing.Color.Transparent;
            this.m_lAddVolume.Location = new System.Drawing.Point(14, 13);
            this.m_lAddVolume.Name = "m_lAddVolume";
            this.m_lAddVolume.Size = new System.Drawing.Size(384, 48);
            this.m_lAddVolume.TabIndex = 0;
            this.m_lAddVolume.Text = "*Add protection to the following drives: {0}";
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_OKButton, true);
            this.m_OKButton.Location = new System.Drawing.Point(246, 10);
            this.m_OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "*&OK";
            this.m_OKButton.UseVisualStyleBackColor = false;
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_MyCancelButton
            // 
            this.m_MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_MyCancelButton, true);
            this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_MyCancelButton.Location = new System.Drawing.Point(327, 10);
            this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_MyCancelButton.Name = "m_MyCancelButton";
            this.m_MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_MyCancelButton.TabIndex = 1;
            this.m_MyCancelButton.Text = "*&Cancel";
            this.m_MyCancelButton.UseVisualStyleBackColor = false;
            this.m_MyCancelButton.Click += new System.EventHandler(this.m_MyCancelButton_Click);
            // 
            // DlgAddToExistingBackup
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_MyCancelButton;
            this.ClientSize = new System.Drawing.Size(408, 267);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAddToExistingBackup";
            this.Text = "*Add Protection";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
