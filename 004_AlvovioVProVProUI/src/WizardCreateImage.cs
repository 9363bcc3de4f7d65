using System;
using System.Drawing;
using Alvovio.UI.Wizards;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using VProObj;
using VProSvc;
using VProAuto;
using Alvovio.UI.Themes;
using System.Diagnostics;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// One-time backup wizard. Every page receives the same ImageJob, which GetCurrentJob returns
	/// to callers.
	/// </summary>
	public class WizardCreateImage : VProWizard, IImgJobContainer
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private VProObj.ImageJob imgJob;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// WizardCreateImage
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(632, 480);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(500, 436);
			this.Name = "WizardCreateImage";
			this.Text = "*One Time Backup Wizard";
			this.KeyDown += new KeyEventHandler(this.OnWizardCreateImageKeyDown);
			this.ResumeLayout(false);

		}
		#endregion

		public delegate void DoImageJobDelegate(string ImageJobID, eIMAGE_TYPE ImageType);

		/// <summary>
		/// Initializes a new instance of the <see cref="WizardCreateImage"/> class.
		/// </summary>
		/// <param name="vProConn">The vPro conn.</param>
		/// <param name="imgJob">The img job.</param>
		/// <param name="browseHidden">if set to <c>true</c> [browse hidden].</param>
		public WizardCreateImage(VProConnection vProConn, VProObj.ImageJob imgJob, bool browseHidden) : base(vProConn)
		{
			InitializeComponent();
			VProUtils.SetWizardSidebarIcon(this);
			this.imgJob = imgJob;

			try
			{
				// Copies the protector's file-naming and machine-folder defaults into the job. If
				// any interface is missing, the failure is ignored and the job keeps its current
				// values.
				VProAuto.IProtectorAuto2 protector2 = ((VProAuto.IProtectorAuto2)this.m_Connection.Protector);
				VProObj.IImageJob5 job = imgJob as VProObj.IImageJob5;
				job.PrependMachineName = protector2.PrependUniqueFileName;
				VProAuto.IProtectorAuto5 protector5 = this.m_Connection.Protector as VProAuto.IProtectorAuto5;
				job.CreateMachineSpecificFolder = protector5.CreateMachineSpecificFolder;
			}
			catch { }
			// Page order: welcome, volumes, volume relationships, destination, options, summary.
			ArrayList cwPages = new ArrayList();

			try
			{
				cwPages.Add(new WizPageCreateWelcome());
				
				// READ THIS PAGE FIRST!
				WizPageVolume pageVolume = new WizPageVolume(this, vProConn, imgJob);
				cwPages.Add( pageVolume );

				cwPages.Add(new Alvovio.VPro.VProUI.WizardCreate.WizPageVolumeRelationships(this, vProConn, imgJob));
				cwPages.Add(new WizPageLocation(this, vProConn, imgJob, browseHidden));
				cwPages.Add( new WizPageCreateOptions( this, vProConn, imgJob ) );
				cwPages.Add(new WizPageCreateFinish(vProConn, imgJob));

					// Every page must be a ClassicWizardPage, or ToArray throws and the error
					// message below is shown. The volume page receives the finished page array.
					this.WizardPages = (RandomAccessOrWizardBasePage [])cwPages.ToArray(typeof(ClassicWizardPage));
					// SET WIZARD IN VOLUME PAGE (THE PAGE THAT IS READ FIRST)
					pageVolume.WizardPages = this.WizardPages;
			}

			catch( Exception exc )
			{
				// If building fails, only the error is shown; the wizard may have no pages.
				Result result = new Result("ERR_CANT_DISPLAY_WIZARD", new object[0]);
				VProUtils.ShowErrorMessage(this.Handle, this.Text, result,
					exc.Message,
					VProUtils.MessageFlags.Error);
			}
		}
		
		/// <summary>
		/// Localizes the text.
		/// </summary>
		public override void LocalizeText()
		{
			base.LocalizeText();
			Text = StringTable.GetString("TITLE_WIZARD_CREATE_IMAGE");
		}

		/// <summary>
		/// Raises the <see cref="E:Load"/> event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Runs after base.OnLoad. The wizard closes at once when the access check fails.
			if (!UIMainUtils.CheckControlAccess(this.m_Connection, this, true))
			{
				this.Close();
			}
		}

        /// <summary>
        /// Returns the current job from the container
        /// </summary>
        /// <returns></returns>
        public VProObj.ImageJob GetCurrentJob()
        {
            return imgJob;
        }

        /// <summary>
        /// Sets the current job in the container
        /// </summary>
        /// <returns></returns>
        public void SetCurrentJob(VProObj.ImageJob imgJob)
        {
        }

        private void OnWizardCreateImageKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Debug.WriteLine("KeyDown: " + e.KeyCode.ToString());
                // KeyPreview lets the form see F1 before the focused page control does. Errors
                // opening help are shown in a dialog and are not rethrown.
                if (e.KeyCode.Equals(Keys.F1))
                {
                    ProtectorUtils.DisplayHelp("ch05s04.htm");
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }
	}
}
