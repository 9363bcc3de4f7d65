/*
 * Last page of the conversion wizard. Activate builds a read-only summary from the other pages and
 * decides whether to offer the run-now option. Finish sends system-to-virtual-disk and
 * virtual-disk-to-volume conversions to CallConvertSystem. That method either adds a conversion
 * job or runs the conversion dialog, depending on the agent version and the wizard mode. All of
 * this assumes the parent is a WizardConvert with a current job.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VProAuto;
using VProObj;
using VProScheduler;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;

namespace Alvovio.VPro.VProUI
{
    public partial class WizPageConvertFinish : ClassicWizardPage
    {
        public WizPageConvertFinish()
        {
            InitializeComponent();

            m_lblFinish.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(
                VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
        }

        public override void LocalizeText()
        {
            m_lblFinish.Text = Alvovio.Resources.StringTable.GetString("LABEL_CONVERT_FINISH");
            m_tbSummary.Text = "*Summary goes here.";
            m_cbRunConvertNow.Text = Alvovio.Resources.StringTable.GetString("CB_CONVERT_FINISH_RUNJOBNOW");
            HeaderDescription = Alvovio.Resources.StringTable.GetString("LABEL_CONVERT_FINISH_TITLE");
        }

        /// <summary>
        /// Returns an empty string, so this page adds nothing to the summary that Activate builds,
        /// which skips empty entries.
        /// </summary>
        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Errors are only traced, so the page still shows with whatever was filled in before the
        /// failure.
        /// </summary>
        public override void Activate()
        {
            try
            {
                // Set the tab stops of the summary box.
                const int EM_SETTABSTOPS = 0xCB;
                int[] params2 = new int[] { 8 };
                // EM_SETTABSTOPS with a single value sets a tab stop every 8 dialog-template
                // units.
                VProUtils.SendMessage(m_tbSummary.Handle, EM_SETTABSTOPS, 1, params2);

                WizardConvert wizParent = (WizardConvert)wizardParent;

                IP2vSystemInfo jobInfo = wizParent.GetCurrentJob();

                StringBuilder sb = new StringBuilder();
                // Pages with ShowPage false, or whose ToString is empty, are skipped. Every other
                // page adds its text and a line break.
                foreach (RandomAccessOrWizardBasePage p in wizParent.WizardPages)
                {
                    string sSummary = p.ShowPage ? p.ToString() : string.Empty;
                    if (sSummary.Length > 0)
                        sb.AppendLine(sSummary);
                }

                m_tbSummary.Text = sb.ToString();

                // Run now is offered when scheduling a P2V job or when not creating a job. It is
                // then hidden and unchecked for a task with no repeat interval. Example:
                // IsCreateJob true with IsScheduleP2VJob false hides and unchecks it.
                pictureBoxRunNow.Visible = m_cbRunConvertNow.Visible =
                    (WizardConvert.IsScheduleP2VJob || !WizardConvert.IsCreateJob);
                m_cbRunConvertNow.Enabled = m_cbRunConvertNow.Visible;

                if (m_cbRunConvertNow.Visible)
                {
                    IP2vSystemInfo2 j2 = jobInfo as IP2vSystemInfo2;
                    Task task = j2.Task as Task;

                    if ((task != null) && (task.RepeatInterval == eINTERVAL.eINTERVAL_NONE))
                    {
                        m_cbRunConvertNow.Checked = false;
                        m_cbRunConvertNow.Visible = false;
                        pictureBoxRunNow.Visible = false;
                    }

                    if (m_cbRunConvertNow.Visible)
                        m_cbRunConvertNow.Focus();
                }
                else
                    m_cbRunConvertNow.Checked = false;
            }
            catch (Exception x)
            {
                Trace.WriteLine(x);
            }
        }

        /// <summary>
        /// Returns false only when the conversion throws, after showing the message. The previous
        /// cursor is restored in all cases.
        /// </summary>
        private bool CallConvertSystem()
        {
            bool bRetVal = true;

            Cursor tmpCursor = Cursor;

            WizardConvert wizParent = (WizardConvert)wizardParent;
            VProObj.IP2vSystemInfo info = wizParent.GetCurrentJob();

            try
            {
                Cursor = Cursors.WaitCursor;

                if (WizardConvert.IsAgentVersion85)
                {
                    VProAuto.IProtectorAuto6 p = wizParent.Protector as VProAuto.IProtectorAuto6;

                    // For LSR, we have to call SetOptions before before we can call AddConversionJob.
                    VProObj.IP2vSystemInfo2 info2 = info as VProObj.IP2vSystemInfo2;
                    info2.Options = info2.Options; // This init the p2vprotectorinfo.

                    // Creating an unscheduled job runs the dialog at once and adds no job.
                    // Otherwise the job is added and its locations synced. It is then run right
                    // away only if the run-now box is checked, and Activate unchecks that box
                    // whenever it hides it.
                    if (WizardConvert.IsCreateJob && !WizardConvert.IsScheduleP2VJob)
                    {
                        UIMainUtils.RunConvertImageJobDlg(Handle, p, info, false, false);
                    }
                    else
                    {
                        p.AddConversionJob(info);
                        VProUtils.SyncLocations(wizParent.Connection, info);
                        if (m_cbRunConvertNow.Checked)
                        {
                            UIMainUtils.RunConvertImageJobDlg(Handle, p, info, false, false);
                        }
                    }
                }
                else
                {
                    // Older agents always take the immediate dialog path, so the run-now box has
                    // no effect here.
                    IProtectorAuto4 p = (wizParent.Protector as IProtectorAuto4);
                    UIMainUtils.RunConvertImageJobDlg(Handle, p, info, false, false);
                }
            }
            catch (Exception x)
            {
                Trace.WriteLine(x);
                AlertDialog.Show(x.Message, x.GetType().ToString(),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                bRetVal = false;
            }
            finally
            {
                Cursor = tmpCursor;
            }

            return bRetVal;
        }

        public override bool Finish()
        {
            Cursor tmpCursor = Cursor;

            WizardConvert wizParent = (WizardConvert)wizardParent;
            if ((wizParent.ConversionType == WizardConvert.CVT_SYSTEM_TO_VIRTDISK)
              || (wizParent.ConversionType == WizardConvert.CVT_VIRTDISK_TO_VOL))
            {
                return CallConvertSystem();
            }
            else
                AlertDialog.Show("Convert Recovery Point Wizard: Under Cosntruction",
                "Not Implemented", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button1);

            return true;
        }
    }
}
