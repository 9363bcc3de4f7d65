/*
 * Shows the result of an easy setup for one or two backup jobs and asks whether to back up now or
 * on schedule. The constructor stores the jobs, builds the controls and fills them through
 * LoadStrings, which picks a one-row or two-row layout by which jobs are non-null. Each row's
 * hover handlers build a tooltip from that row's labels. The caller reads RunNow after the dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.VPro.VProUI.Properties;
using VProObj;
using VProScheduler;


namespace Alvovio.VPro.VProUI
{
    public partial class DlgEasySetupComplete : Alvovio.UI.Forms.BaseDialog
    {
        /// <summary>
        /// Either job may be null. LoadStrings tests them in order: both, image only, file/folder
        /// only.
        /// </summary>
        VProObj.ImageJob m_ijImage;
        VProObj.ImageJob m_ijFileFolder;

        /// <summary>
        /// Set only in OK_Click, so closing through the hidden Cancel button or the window leaves
        /// RunNow false.
        /// </summary>
        bool m_bRunNow = false;

        /// <summary>
        /// One tooltip per row, so each row's hover text is set on its own tooltip.
        /// </summary>
        ToolTip m_tooltip1;
        ToolTip m_tooltip2;

        public DlgEasySetupComplete( VProObj.ImageJob ijImage, VProObj.ImageJob ijFileFolder )
        {
            m_ijImage = ijImage;
            m_ijFileFolder = ijFileFolder;



            // Must run first, since the font changes and LoadStrings touch the controls it
            // creates. Bolding before LoadStrings means the auto-sized widths that ResizeJobName
            // compares are those of the bold text.
            InitializeComponent();
            m_lblJob1.Font = new Font( m_lblJob1.Font.FontFamily, m_lblJob1.Font.Size, FontStyle.Bold );
            m_lblJob2.Font = new Font( m_lblJob2.Font.FontFamily, m_lblJob2.Font.Size, FontStyle.Bold );

            LoadStrings();

            // Create ToolTip and associate with multi/single job labels and images
            m_tooltip1 = new ToolTip();
            m_tooltip2 = new ToolTip();
        }

        public override void LocalizeText()
        {
        }

        void LoadStrings()
        {
            // The empty catch drops any exception, so labels after the failing step keep their
            // designer text.
            try
            {
                Text = Alvovio.Resources.StringTable.GetString( "UIM_TITLE_FIRST_BACKUP" );
                m_lblDesc.Text = Alvovio.Resources.StringTable.Format( "UIM_MSG_EASY_SETUP_SUCCESS",
                                                                        UIMainUtils.GetProductName() );

                m_lblWhatNow.Text = Alvovio.Resources.StringTable.GetString( "UIM_MSG_EASY_SETUP_WHAT_NOW" );
                m_rbRunNow.Text = Alvovio.Resources.StringTable.GetString( "UIM_LABEL_RUN_NOW" );
                m_rbRunLater.Text = Alvovio.Resources.StringTable.GetString( "UIM_LABEL_RUN_LATER" );
                m_btnOK.Text = Alvovio.Resources.StringTable.GetString( "BUTTON_OK" );

                // Both jobs are shown, and each row is aligned by its own ControlAligner.
                if( m_ijImage != null && m_ijFileFolder != null )
                {
                    m_lblJob1.Text = m_ijImage.DisplayName + " - ";
                    m_lblJob2.Text = m_ijFileFolder.DisplayName + " - ";
                    SetNextRunText( m_lblNextRun1, m_ijImage );
                    SetNextRunText( m_lblNextRun2, m_ijFileFolder );

                    ResizeJobName( m_lblJob1, m_lblNextRun1 );
                    ResizeJobName( m_lblJob2, m_lblNextRun2 );

                    Alvovio.UI.Controls.ControlAligner containerMultiple = new Alvovio.UI.Controls.ControlAligner();
                    containerMultiple.AddControls( m_lblJob1, m_lblNextRun1 );
                    containerMultiple.LayoutColumn2( false );

                    containerMultiple = new Alvovio.UI.Controls.ControlAligner();
                    containerMultiple.AddControls( m_lblJob2, m_lblNextRun2 );
                    containerMultiple.LayoutColumn2( false );
                }
                else if( m_ijImage != null )
                {
                    // The single-job case reuses row 1 and hides every row 2 control.
                    m_pbSched2.Visible = false;
                    m_lblJob1.Text = m_ijImage.DisplayName + " - ";

                    m_lblJob2.Visible = false;
                    SetNextRunText( m_lblNextRun1, m_ijImage );
                    ResizeJobName( m_lblJob1, m_lblNextRun1 );
                    m_lblNextRun2.Visible = false;

                    Alvovio.UI.Controls.ControlAligner containerSingle = new Alvovio.UI.Controls.ControlAligner();
                    containerSingle.AddControls( m_lblJob1, m_lblNextRun1 );
                    containerSingle.LayoutColumn2();

                }
                else if( m_ijFileFolder != null )
                {
                    m_pbSched2.Visible = false;
                    m_lblJob1.Text = m_ijFileFolder.DisplayName + " - ";

                    m_lblJob2.Visible = false;
                    SetNextRunText( m_lblNextRun1, m_ijFileFolder );
                    ResizeJobName( m_lblJob1, m_lblNextRun1 );
                    m_lblNextRun2.Visible = false;

                    Alvovio.UI.Controls.ControlAligner containerSingle = new Alvovio.UI.Controls.ControlAligner();
                    containerSingle.AddControls( m_lblJob1, m_lblNextRun1 );
                    containerSingle.LayoutColumn2();

                    // Row 2 is hidden, so its folder icon is copied into row 1 to match the
                    // file/folder job.
                    m_pbSched1.Image = m_pbSched2.Image;

                }


            }
            catch { }
        }

        void SetNextRunText( Control ctrl, VProObj.ImageJob ij )
        {
            // If the incremental task is null or not a Task, the label reads as not scheduled.
            Task task = ij.IncrementalTask as Task;
            if( task != null )
            {
                DateTime nextRun = task.NextRunTime;
                // NextRunTime is converted to local time, and only its date part is shown.
                DateTimeString nextRunString = new DateTimeString( nextRun.ToLocalTime() );
                ctrl.Text = Alvovio.Resources.StringTable.Format( "UIM_MSG_NEXT_RUN", nextRunString.DateString );
            }
            else
                ctrl.Text = Alvovio.Resources.StringTable.GetString( "IMAGEJOB_NOT_SCHEDULED" );
        }


        /// <summary>
        /// Narrows the job-name label so the name and next-run labels fit inside the form. For
        /// example, with Width 480 and X 98, maxWidth is 375; a 300-wide name plus a 100-wide
        /// next-run label gives 400, so the name shrinks to 275 and AutoEllipsis truncates it. The
        /// width never drops below 10.
        /// </summary>
        void ResizeJobName( Control ctrlJobName, Control ctrlNextRun )
        {
            // 7 is the pixels from the form's right edge
            int maxWidth = Width - ctrlJobName.Location.X - 7;
            int combinedWidth = ctrlJobName.Width + ctrlNextRun.Width;
            if( combinedWidth > maxWidth )
            {
                ctrlJobName.AutoSize = false;
                int newWidth = maxWidth - ctrlNextRun.Width;
                if( newWidth < 10 )
                    newWidth = 10;

                ctrlJobName.Width = newWidth;
            }  

        }


        void OK_Click( object sender, EventArgs e )
        {
            // Read here because the radio choice is only kept when OK is pressed.
            m_bRunNow = m_rbRunNow.Checked;
            Close();
        }

        private void EasySetupCompleteForm_Load( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// True only when OK was pressed with the run-now option checked.
        /// </summary>
        public bool RunNow { get { return m_bRunNow; } }

        private void Cancel_Click( object sender, EventArgs e )
        {
            // Reached through the off-screen Cancel button, which the form uses as its
            // CancelButton, so Escape closes the dialog.
            Close();
        }

        void Job1_MouseHover( object sender, EventArgs e )
        {
            // The job label already ends in " - ", so the tooltip reads as name, dash, next run.
            // This shows the full text even when the name is cut off.
            string strJob = m_lblJob1.Text + m_lblNextRun1.Text;
            Control ctrlHover = sender as Control;
            if( ctrlHover != null )
            {
                // include both job name and next run time.
                m_tooltip1.SetToolTip( ctrlHover, strJob );
            }
        }

        void Job2_MouseHover( object sender, EventArgs e )
        {
            // Same as Job1_MouseHover, but for the second row's controls and tooltip.
            string strJob = m_lblJob2.Text + m_lblNextRun2.Text;
            Control ctrlHover = sender as Control;
            if( ctrlHover != null )
            {
                // include both job name and next run time.
                m_tooltip2.SetToolTip( ctrlHover, strJob );
            }
        }



    }


}
