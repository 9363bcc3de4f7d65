/*
 * Keeps a WinForms ListView in step with the backup image jobs or conversion jobs reported by a
 * VProConnection, and opens the dialogs and wizards that act on the selected or checked rows. The
 * Add...ToLists methods clear the view, rebuild it and reselect rows whose job IDs were selected
 * before. The Update... methods work in place instead: they mark every row stale in its Tag, clear
 * the mark for each job still reported, add rows for new jobs and then delete rows still marked. A
 * job ID stored by CreateFullBackup is used once by the next Update... call, which selects that
 * row. ConvertNow rebuilds the shared restorePointItems collection and points each included volume
 * at its newest complete restore point before the convert dialog opens.
 */
#region Using directives

using System;
using System.Collections;
using System.Security.Permissions;
using System.Windows.Forms;
using VProAuto;
using VProSvc;
using VProObj;

using Alvovio.UI.Controls;
using SUF = Alvovio.UI.Forms;
using Alvovio.Resources;
using System.Collections.Generic;

#endregion Using directives

namespace Alvovio.VPro.VProUI {

    /// <summary>
    /// Tracks a list of BackupNowItem in a listview, with functions to manage the input
    /// and output of BackupNowItems from this list.
    /// </summary>
    public class JobList {

        /// <summary>
        /// Private ArrangedItemsCollection<RestorePointItem> of the JobList.
        /// This hold references to all of the RestorePoints that the JobList uses
        /// to handle conversion functions.
        /// </summary>
        private ArrangedItemsCollection<RestorePointItem> restorePointItems = new ArrangedItemsCollection<RestorePointItem>();

        #region Properties

        /// <summary>
        /// Replaces the connection that every method reads. With null, AddItemsToLists and
        /// AddConvertItemsToLists return at once and leave the view alone. UpdateItems and
        /// UpdateConversionItems instead treat the job list as empty, so every row is marked stale
        /// and removed.
        /// </summary>
        public VProConnection Connection {
            set { m_Connection = value; }
            get { return m_Connection; }
        }

        #endregion Properties

        #region Events

        // Define the event handler delegate

        private event EventHandler selectedIndexChangedHandler;

        // Define the event that uses the delegate

        public event EventHandler selectedIndexChanged {
            // Handlers added here are run by the Add... and Update... methods after each rebuild.
            // Each delegate in the invocation list is invoked on its own with a null sender and
            // null event args, so handlers must not rely on either argument.
            add { selectedIndexChangedHandler += value; }
            remove { selectedIndexChangedHandler -= value; }
        }

        #endregion Events
        #region Variables

        /// <summary>
        /// Optional callbacks that are invoked like methods; a null field skips that step.
        /// AddItemsToLists and AddConvertItemsToLists call startStatus and then showStatus with the
        /// ready string and 0, and only when the rebuild finished without throwing.
        /// </summary>
        public StartStatus startStatus;
        public ShowStatus showStatus;

        /// <summary>
        /// ID of a job just created through CreateFullBackup. The next UpdateItems or
        /// UpdateConversionItems selects the row with this ID, deselects the others and resets the
        /// field to null, so it takes effect only once.
        /// </summary>
        private string m_sNewJobID;
        private VProConnection m_Connection;
        /// <summary>
        /// Set by ChangeConvertSchedule to the single selected convert row just before the schedule
        /// editor is opened for it.
        /// </summary>
        private ConvertNowItem jobItemChangeSchedule = null;
        /// <summary>
        /// The view whose rows this class manages. The foreach loops cast every row to
        /// BackupNowItem or ConvertNowItem, so each method expects the view to hold only the kind
        /// of row it works on.
        /// </summary>
        private ListView m_JobsListView;
        /// <summary>
        /// Parent window for every dialog and error message, and the window whose cursor shows the
        /// wait state during refreshes.
        /// </summary>
        private Form m_Form;


        #endregion Variables

        #region Constructor


        /// <summary>
        /// Only stores the three references. No jobs are loaded until an Add..., Update... or
        /// Refresh... method runs.
        /// </summary>
        public JobList(Form frm, VProConnection vProConn, ListView jobsListView) {
            m_Form = frm;
            m_Connection = vProConn;
            m_JobsListView = jobsListView;
        }

        #endregion Constructor
        #region Methods

        /// <summary>
        /// Adds each ImageJob from the VProConnection to the JobList probiding the 
        /// JobList with a BackupNowItem eqivalent of each of the jobs.
        /// </summary>
        public void AddItemsToLists(ArrayList alSelectedJobItems) {
            // Returns before the try when there is no connection or protector, so the current rows
            // and selection stay as they are and no handlers are notified.
            if (m_Connection == null || m_Connection.Protector == null) {
                return;
            }
            try {
                ArrayList jobItems = new ArrayList();
                // Keeps the rows that were selected before the clear, so jobs with the same IDs
                // can be selected again in the rebuilt list. The old items are kept only for their
                // ImageJob IDs.
                if (m_JobsListView.SelectedItems.Count != 0) {
                    foreach (BackupNowItem item in m_JobsListView.SelectedItems) {
                        jobItems.Add(item);
                    }
                }
                // BeginUpdate is paired with the EndUpdate in finally, so the view repaints once,
                // even when reading the jobs throws partway through.
                m_JobsListView.BeginUpdate();
                m_JobsListView.Items.Clear();
                bool bSelected = false;

                // Jobs is cast to object[]. A null result leaves the view empty after the clear,
                // and the fallback selection below then has nothing to pick.
                var imageJobs = (object[]) m_Connection.Jobs;

                if (imageJobs != null) {
                    foreach (ImageJob imageJob in imageJobs) {
                        // Each row gets a protection type from its job. A VMDK job gets 1 whatever
                        // its incremental flag. A non-VMDK job with IncrementalSupport gets 4, and
                        // every other job gets 2. The same mapping is repeated in
                        // AddItemsToMissedBackupLists and UpdateItems, and the fallback selection
                        // below looks for 4.
                        int nProtectionType;
                        if (imageJob.Type == eIMAGE_TYPE.kImageTypeVmdk) {
                            nProtectionType = 1;
                        } else if (imageJob.IncrementalSupport) {
                            nProtectionType = 4;
                        } else {
                            nProtectionType = 2;
                        }
                        BackupNowItem backupNowItem = new BackupNowItem(m_Connection, null, imageJob, nProtectionType);
                        backupNowItem.ShowProperties();
                        this.m_JobsListView.Items.Add(backupNowItem);
                        // A row is selected when its job ID matches a row selected before the
                        // rebuild, or an ImageJob in alSelectedJobItems. Several rows can end up
                        // selected, and Focused is set on each match in turn.
                        foreach (BackupNowItem item in jobItems) {
                            if (imageJob.ID == item.ImageJob.ID) {
                                backupNowItem.Selected = true;
                                backupNowItem.Focused = true;
                                bSelected = true;
                                break;
                            }
                        }
                        // alSelectedJobItems must hold ImageJob objects, because each entry is
                        // cast in the foreach. A null or empty list skips this check, as
                        // RefreshData does by passing null.
                        if (alSelectedJobItems != null && alSelectedJobItems.Count != 0) {
                            foreach (ImageJob selectedImageJob in alSelectedJobItems) {
                                if (imageJob.ID == selectedImageJob.ID) {
                                    backupNowItem.Selected = true;
                                    backupNowItem.Focused = true;
                                    bSelected = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // With nothing reselected, the first row with protection type 4 is selected. If no
                // row has type 4, the view is left with no selection at all.
                if (!bSelected && m_JobsListView.Items.Count > 0) {
                    foreach (BackupNowItem backupNowItem in m_JobsListView.Items) {
                        if (backupNowItem.iProtectionType == 4) {
                            backupNowItem.Selected = true;
                            backupNowItem.Focused = true;
                            break;
                        }
                    }
                }
                // Reached only when the rebuild completed. Callers get the ready status only on
                // success.
                if (startStatus != null) {
                    startStatus();
                }
                if (showStatus != null) {
                    showStatus(StringTable.GetString("UIM_STATUS_READY"), 0);
                }
            } catch (System.UnauthorizedAccessException ex) {
                // Access errors and all other failures show different message keys. Rows added
                // before the exception stay in the view.
                Result result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception ex) {
                Result result = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            } finally {
                // Runs after success and after a caught failure. It closes the update batch and
                // then notifies every selectedIndexChanged handler, so listeners refresh even when
                // loading failed.
                m_JobsListView.EndUpdate();
                if (selectedIndexChangedHandler != null) {
                    foreach (EventHandler OnToggleMRUListView in selectedIndexChangedHandler.GetInvocationList()) {
                        OnToggleMRUListView.Invoke(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Adds each ConvertJob from the VProConnection to the JobList probiding the 
        /// JobList with a ConvertNowItem eqivalent of each of the jobs.
        /// </summary>
        public void AddConvertItemsToLists(ArrayList alSelectedJobItems) {
            // Same guard as AddItemsToLists: with no connection or protector, the view, its
            // selection and its listeners are left untouched.
            if (m_Connection == null || m_Connection.Protector == null) {
                return;
            }
            try {
                ArrayList jobItems = new ArrayList();
                if (m_JobsListView.SelectedItems.Count != 0) {
                    // Each selected row is cast to ConvertNowItem, so the view is expected to
                    // already hold conversion rows when this rebuild starts.
                    foreach (ConvertNowItem item in m_JobsListView.SelectedItems) {
                        jobItems.Add(item);
                    }
                }
                m_JobsListView.BeginUpdate();
                m_JobsListView.Items.Clear();
                bool bSelected = false;

                // A null result from GetConversionJobs leaves the view empty after the clear.
                List<IP2vSystemInfo> lstConversionJob = null;
                if (m_Connection != null) {
                    lstConversionJob = m_Connection.GetConversionJobs();
                }

                if (lstConversionJob != null) {
                    foreach (IP2vSystemInfo convertJob in lstConversionJob) {
                        // Every conversion row is built with protection type 2. No per-job mapping
                        // is applied here, unlike for image jobs.
                        int nProtectionType = 2;
                        ConvertNowItem convertNowItem = new ConvertNowItem(m_Connection, null, convertJob, nProtectionType);
                        convertNowItem.ShowProperties();
                        this.m_JobsListView.Items.Add(convertNowItem);
                        // Rows selected before the rebuild are matched by ConvertJob ID, so a job
                        // keeps its selection across the clear.
                        foreach (ConvertNowItem item in jobItems) {
                            if (convertJob.ID == item.ConvertJob.ID) {
                                convertNowItem.Selected = true;
                                convertNowItem.Focused = true;
                                bSelected = true;
                                break;
                            }
                        }

                        if (alSelectedJobItems != null && alSelectedJobItems.Count != 0) {
                            // alSelectedJobItems must contain P2vSystemInfoClass objects. Each one
                            // is compared by ID with the current conversion job.
                            foreach (P2vSystemInfoClass convertJobInfo in alSelectedJobItems) {
                                if (convertJob.ID == convertJobInfo.ID) {
                                    convertNowItem.Selected = true;
                                    convertNowItem.Focused = true;
                                    bSelected = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Unlike the image-job version, the fallback does not filter by type. It selects
                // the first row, and the loop stops after one pass.
                if (!bSelected && m_JobsListView.Items.Count > 0) {
                    foreach (ConvertNowItem convertNowItem in m_JobsListView.Items) {
                        convertNowItem.Selected = true;
                        convertNowItem.Focused = true;
                        break;
                    }
                }

                // Status callbacks run only after a rebuild that did not throw.
                if (startStatus != null) {
                    startStatus();
                }
                if (showStatus != null) {
                    showStatus(StringTable.GetString("UIM_STATUS_READY"), 0);
                }
            } catch (System.UnauthorizedAccessException ex) {
                // The error keys match those used for image jobs.
                Result result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception ex) {
                Result result = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            } finally {
                // As in AddItemsToLists, the batch is closed and every handler is notified whether
                // or not loading succeeded.
                m_JobsListView.EndUpdate();
                if (selectedIndexChangedHandler != null) {
                    foreach (EventHandler OnToggleMRUListView in selectedIndexChangedHandler.GetInvocationList()) {
                        OnToggleMRUListView.Invoke(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Adds each missed backup ImageJob from the VProConnection to the JobList probiding the 
        /// JobList with a BackupNowItem eqivalent of each of the jobs.
        /// </summary>
        public void AddItemsToMissedBackupLists(ArrayList alSelectedJobItems) {
            // Only the protector is checked. The view is neither cleared nor put in an update
            // batch, so rows are added after whatever the view already holds.
            if (m_Connection.Protector == null) {
                return;
            }
            try {
                // The protector is cast to IProtectorAuto4 to reach MissedBackupImageJobs. A
                // protector without that interface throws InvalidCastException, which the general
                // catch reports as a read error.
                VProAuto.IProtectorAuto4 protectorAuto = (VProAuto.IProtectorAuto4) m_Connection.Protector;
                var jobs = (object[]) protectorAuto.MissedBackupImageJobs;

                if (jobs != null) {
                    // Uses the same protection-type mapping as AddItemsToLists. Rows use
                    // ShowMissedBackupProperties, and no selection, status callback or change
                    // notification follows.
                    foreach (ImageJob job in jobs) {
                        int nProtectionType;
                        if (job.Type == eIMAGE_TYPE.kImageTypeVmdk) {
                            nProtectionType = 1;
                        } else if (job.IncrementalSupport) {
                            nProtectionType = 4;
                        } else {
                            nProtectionType = 2;
                        }
                        BackupNowItem item = new BackupNowItem(m_Connection, null, job, nProtectionType);
                        item.ShowMissedBackupProperties();
                        this.m_JobsListView.Items.Add(item);
                    }
                }
            } catch (System.UnauthorizedAccessException _Ex) {
                // Rows added before an exception stay in the view.
                Result _Result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            }
        }


        /// <summary>
        /// Finds and processes all the items that have changed or have been created and removed and updates
        /// the JobList accordingly.
        /// </summary>
        public void UpdateItems() {
            try {
                // Reconciles in place instead of clearing, so rows for jobs that still exist keep
                // their place and their selection.
                m_JobsListView.BeginUpdate();
                object[] JobsList = null;
                if (m_Connection != null) {
                    JobsList = (object[]) m_Connection.Jobs;
                }
                // Recorded before anything changes, so a list that goes from empty to non-empty
                // gets its first row selected further down.
                bool bWasEmpty = (m_JobsListView.Items.Count == 0);
                // Mark phase: every current row is tagged true, which means stale until a reported
                // job with the same ID clears it.
                foreach (BackupNowItem item in m_JobsListView.Items) {
                    item.Tag = true;
                }
                if (JobsList != null) {
                    // Each reported job is matched to a row by ImageJob ID. A match stores the
                    // fresh job on the row, redraws it and clears its stale mark. For example,
                    // rows A and B with reported jobs B and C give: B updated, C added, A left
                    // marked and removed below.
                    foreach (var job in JobsList) {
                        bool bNew = true;
                        foreach (BackupNowItem item in this.m_JobsListView.Items) {
                            if (((ImageJob) item.ImageJob).ID == ((ImageJob) job).ID) {
                                item.Tag = false;
                                item.ImageJob = (ImageJob) job;
                                bNew = false;
                                item.ShowProperties();
                                break;
                            }
                        }
                        // A job with no matching row gets a new row, using the same type mapping
                        // as AddItemsToLists. Its Tag is set to false so the sweep below keeps it.
                        if (bNew) {
                            int nProtectionType;
                            if (((ImageJob) job).Type == eIMAGE_TYPE.kImageTypeVmdk) {
                                nProtectionType = 1;
                            } else if (((ImageJob) job).IncrementalSupport) {
                                nProtectionType = 4;
                            } else {
                                nProtectionType = 2;
                            }
                            BackupNowItem item = new BackupNowItem(m_Connection, null, (ImageJob) job, nProtectionType);
                            item.Tag = false;
                            item.ShowProperties();
                            this.m_JobsListView.Items.Add(item);
                        }
                    }
                }

                // Sweep phase: rows still tagged true belong to jobs no longer reported. They are
                // deselected and focus is cleared before they are removed.
                foreach (BackupNowItem item in m_JobsListView.Items) {
                    if ((bool) item.Tag) {
                        item.Selected = false;
                        item.Focused = false;
                        this.m_JobsListView.Items.Remove(item);
                    }
                }
                // A pending new job ID wins over the default choice. Its row is selected and
                // focused, every other row is deselected, and the ID is then cleared.
                if (m_sNewJobID != null) {
                    foreach (BackupNowItem item in this.m_JobsListView.Items) {
                        if (((ImageJob) item.ImageJob).ID == m_sNewJobID) {
                            item.Selected = true;
                            item.Focused = true;
                        } else {
                            item.Selected = false;
                        }
                    }
                    m_sNewJobID = null;
                } else if (m_JobsListView.Items.Count > 0) {
                    // If the list was empty and has data in it now insert select
                    // the first item.
                    //
                    if (bWasEmpty || m_JobsListView.SelectedItems.Count == 0) {
                        m_JobsListView.Items[0].Selected = true;
                        m_JobsListView.Items[0].Focused = true;
                    }
                }
                // Handlers are notified inside the try. A failed update therefore skips the
                // notification, while the Add... methods notify from finally.
                if (selectedIndexChangedHandler != null) {
                    foreach (EventHandler OnToggleMRUListView in selectedIndexChangedHandler.GetInvocationList()) {
                        OnToggleMRUListView.Invoke(null, null);
                    }
                }
            } catch (System.UnauthorizedAccessException _Ex) {
                // Access errors show a message, but any other exception is dropped without one.
                // The finally block still closes the update batch.
                Result _Result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception) {
            } finally {
                this.m_JobsListView.EndUpdate();
            }
        }

        /// <summary>
        /// Finds and processes all the items that have changed or have been created and removed and updates
        /// the JobList accordingly.
        /// </summary>
        public void UpdateConversionItems() {
            try {
                // Same mark-and-sweep reconcile as UpdateItems, applied to conversion jobs and
                // ConvertNowItem rows.
                m_JobsListView.BeginUpdate();
                List<IP2vSystemInfo> JobsList = null;
                if (m_Connection != null) {
                    JobsList = m_Connection.GetConversionJobs();
                }
                // Captured before the mark phase so that an empty list which gains rows selects
                // its first one.
                bool bWasEmpty = (m_JobsListView.Items.Count == 0);
                // Every row starts marked stale. Only rows matched by a reported conversion job
                // are cleared.
                foreach (ConvertNowItem item in m_JobsListView.Items) {
                    item.Tag = true;
                }
                if (JobsList != null) {
                    foreach (var job in JobsList) {
                        bool bNew = true;

                        // A match on ConvertJob ID replaces the row's job with the fresh object
                        // and redraws it. New jobs fall through to be added below.
                        foreach (ConvertNowItem item in m_JobsListView.Items) {
                            if (item.ConvertJob.ID == ((IP2vSystemInfo) job).ID) {

                                item.Tag = false;
                                item.ConvertJob = (IP2vSystemInfo) job;
                                bNew = false;
                                item.ShowProperties();
                                break;
                            }
                        }
                        if (bNew) {
                            // New conversion rows always use protection type 2, as in
                            // AddConvertItemsToLists. Tag false keeps them out of the sweep.
                            int nProtectionType = 2;
                            ConvertNowItem item = new ConvertNowItem(m_Connection, null, (IP2vSystemInfo) job, nProtectionType);
                            item.Tag = false;
                            item.ShowProperties();
                            this.m_JobsListView.Items.Add(item);
                        }
                    }
                }

                // Rows still marked after matching are deselected and removed, so deleted
                // conversion jobs disappear from the view.
                foreach (ConvertNowItem item in m_JobsListView.Items) {
                    if ((bool) item.Tag) {
                        item.Selected = false;
                        item.Focused = false;
                        this.m_JobsListView.Items.Remove(item);
                    }
                }
                // Consumes the pending new-job ID in the same way as UpdateItems: that row alone
                // is selected, then the ID is cleared.
                if (m_sNewJobID != null) {
                    foreach (ConvertNowItem item in this.m_JobsListView.Items) {
                        if (item.ConvertJob.ID == m_sNewJobID) {
                            item.Selected = true;
                            item.Focused = true;
                        } else {
                            item.Selected = false;
                        }
                    }
                    m_sNewJobID = null;
                } else if (m_JobsListView.Items.Count > 0) {
                    // If the list was empty and has data in it now insert select
                    // the first item.
                    //
                    if (bWasEmpty || m_JobsListView.SelectedItems.Count == 0) {
                        m_JobsListView.Items[0].Selected = true;
                        m_JobsListView.Items[0].Focused = true;
                    }
                }
                // Notification runs only when the update did not throw.
                if (selectedIndexChangedHandler != null) {
                    foreach (EventHandler OnToggleMRUListView in selectedIndexChangedHandler.GetInvocationList()) {
                        OnToggleMRUListView.Invoke(null, null);
                    }
                }
            } catch (System.UnauthorizedAccessException _Ex) {
                // Only access errors are reported; other exceptions are dropped silently.
                Result _Result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception) {
            } finally {
                this.m_JobsListView.EndUpdate();
            }
        }

        /// <summary>
        /// Refreshes the data that is used for the jobs
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand)]
        public void RefreshData() {
            // Shows the wait cursor, asks the connection to rescan disks and then rebuilds the
            // image-job rows with no extra selection list. Only rows selected before the refresh
            // are selected again. AddItemsToLists reports its own errors, so these catches mainly
            // see failures from the rescan. The finally block always restores the default cursor.
            try {
                m_Form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (m_Connection != null) {
                    m_Connection.RescanDisks();
                }
                AddItemsToLists(null);
            } catch (System.UnauthorizedAccessException _Ex) {
                Result _Result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } finally {
                m_Form.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Refreshes the data that is used for the jobs
        /// </summary>
        public void RefreshConversionData() {
            // Unlike RefreshData, no disk rescan comes before the rebuild. Only the conversion
            // rows are reloaded, with the wait cursor shown for the duration.
            try {
                m_Form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                AddConvertItemsToLists(null);
            } catch (System.UnauthorizedAccessException _Ex) {
                Result _Result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } finally {
                m_Form.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Calls ProtectorUtils.RunConvertJobDlg for the selected convert images
        /// </summary>
        public void ConvertNow() {
            // Stops before any message or dialog of its own when CheckControlAccess returns false.
            if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form, true)) {
                return;
            }
            try {
                // An empty selection shows an error and does nothing else.
                if (m_JobsListView.SelectedItems.Count == 0) {
                    SUF::AlertDialog.Show(m_Form,
                                          StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_BACKUP"),
                                          StringTable.GetString("TITLE_ERROR"),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Error);
                    return;
                }
                bool blockScheduling = false;

                // counter starts at 1, so blockScheduling is true for every selected row except
                // the last. For example, with three rows selected, the first two dialogs get true
                // and the third gets false.
                int counter = 1;
                int numImageJobs = m_JobsListView.SelectedItems.Count;

                IP2vSystemInfo convertJob = null;
                foreach (ConvertNowItem selectedConvertNowItem in m_JobsListView.SelectedItems) {

                    if (counter < numImageJobs) {
                        blockScheduling = true;
                    } else {
                        blockScheduling = false;
                    }

                    counter++;
                    convertJob = selectedConvertNowItem.ConvertJob;

                    // Rewrites the job's volume source locations to the newest restore points
                    // before the dialog sees the job. BuildImageCollection runs again for each
                    // selected job, so each dialog works from a freshly scanned collection.
                    GetLastestImagesForVolumes(convertJob);

                    // Opens one convert dialog per selected row, in selection order. If a dialog
                    // throws, the remaining rows are skipped and the read-error message is shown.
                    ProtectorUtils.RunConvertJobDlg(m_Form.Handle,
                                                    m_Connection.Protector,
                                                    convertJob,
                                                    false,
                                                    blockScheduling);
                }
            } catch (System.UnauthorizedAccessException _Ex) {
                Result _Result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            }
        }
        /// <summary>
        /// Updates virtual disk volumes with default file paths for the latest available
        /// restore points
        /// </summary>
        /// <param name="convertJob"></param>
        private void GetLastestImagesForVolumes(IP2vSystemInfo convertJob) {
            // restorePointItems is rebuilt first because GetLatestRecoveryPoint reads only that
            // collection. A job with no disks returns early. Disks not flagged CreateVirtualDisk,
            // and volumes not flagged IncludeInVirtualDisk, keep their current source location.
            // Any exception is swallowed: volumes updated before it keep their new location and
            // the rest are skipped.
            try {
                BuildImageCollection();
                object[] oDisks = convertJob.Disks as object[];
                if (oDisks == null || oDisks.Length == 0) {
                    return;
                }

                foreach (IP2vDiskInfo oDisk in oDisks) {
                    if (oDisk.CreateVirtualDisk && oDisk.Volumes != null) {
                        object[] oVolumes = oDisk.Volumes as object[];
                        foreach (IP2vVolumeInfo oVolume in oVolumes) {

                            if (oVolume.IncludeInVirtualDisk) {
                                UpdateVolumeWithLatestRP(oVolume);
                            }
                        }
                    }
                }
            } catch { }
        }

        /// <summary>
        /// Builds a collection of ImageRestorePoint objects for each volume
        /// </summary>
        private void BuildImageCollection() {
            // Groups every image of every volume into RestorePointItem entries, one entry for each
            // distinct pair of local timestamp and upper-cased folder path.
            try {
                // Clear the list
                //
                restorePointItems.Clear();

                // The collection was cleared just before, so it reflects only the volumes reported
                // now. A failure partway leaves a partial collection and shows the volume-history
                // error.
                object[] volumes = m_Connection.Volumes;
                if (volumes != null) {
                    foreach (Volume volume in volumes) {
                        // get a list of images
                        //
                        object[] images = (object[]) volume.Images;

                        RestorePointItem currentItem = null;
                        // Check each archive for a matching image
                        //
                        foreach (Image image in images) {
                            // An image whose time and folder match an existing entry is added to
                            // that entry along with its volume. Otherwise it starts a new entry.
                            // For example, volumes C and D each with an image at 10:00 in the same
                            // folder give one entry holding both images.
                            currentItem = GetRestorePointItemWithMatchingTime(image);
                            if (currentItem == null) {
                                // add item to list
                                currentItem = new RestorePointItem(m_Connection, volume, image);
                                restorePointItems.Add(currentItem);
                            } else {
                                currentItem.addImage(volume, image);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // Reported here rather than passed on, so GetLastestImagesForVolumes continues
                // with whatever was collected.
                Result _Result = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Gets the point in the list that has a matching timestamp.
        /// Used to group the archives for a given time.
        /// </summary>
        /// <param name="theImage"></param>
        /// <returns>RestorePointItem</returns>
        private RestorePointItem GetRestorePointItemWithMatchingTime(Image theImage) {
            // A null image never matches, so the caller treats it as the start of a new entry.
            if (theImage == null) {
                return null;
            }
            try {
                // The image location is cast to FolderLocation. For any other location type the
                // cast throws, the empty catch swallows it and null is returned, so the image is
                // treated as unmatched.
                string archiveLocation = ((FolderLocation) theImage.Location).Path.ToUpper();
                // Only the image's timestamp is converted to local time. Paths are compared after
                // upper-casing both sides, so matching on the path ignores case.
                DateTime archiveTime = theImage.Timestamp.ToLocalTime();

                foreach (RestorePointItem item in restorePointItems) {
                    if (archiveTime == item.Timestamp
                     && archiveLocation == item.Location.ToUpper()) {
                        return item;
                    }
                }
            } catch { }
            return null;
        }

        /// <summary>
        /// Updates the source location for the volume with the latest restore
        /// point info
        /// </summary>
        /// <param name="volume"></param>
        private void UpdateVolumeWithLatestRP(IP2vVolumeInfo volume) {
            // Parses the restore point's DisplayFilename into the volume's existing SourceLocation
            // object. When no qualifying restore point exists, the location is left as it was.
            ImageRestorePoint latestRP = GetLatestRecoveryPoint(volume);
            if (latestRP != null) {
                // Update the volume source location with the latest for this volume
                //
                volume.SourceLocation.Parse(latestRP.Location.DisplayFilename);
            }
        }

        /// <summary>
        /// Returns the latest available restore point for a volume
        /// </summary>
        /// <param name="volume">volume to be searched for</param>
        /// <returns>latest restore point or null</returns>
        private ImageRestorePoint GetLatestRecoveryPoint(IP2vVolumeInfo volume) {
            // beginningOfToday holds the current time, but only its Date part is used below. Any
            // restore point dated today or earlier qualifies.
            DateTime beginningOfToday = DateTime.Now;
            ImageRestorePoint latestRP = null;
            foreach (RestorePointItem restorePoint in restorePointItems) {
                // Incomplete restore points are never chosen, even when they are the newest.
                if (restorePoint.ImageState == eIMAGE_STATE.kImageStateIncomplete) {
                    continue;
                }
                DateTime rpTime = restorePoint.Timestamp;
                // Compares the ticks of the two calendar dates. A restore point whose date is
                // after today is skipped.
                if (rpTime.Date.Ticks <= beginningOfToday.Date.Ticks) {
                    foreach (ImageRestorePoint volumeRestorePoint in restorePoint.alImageRestorePoints) {
                        if (volumeRestorePoint.Volume != null) {
                            // Inside a qualifying entry, each volume restore point whose Volume.ID
                            // equals the job volume's VolumeID is a candidate. A strictly later
                            // Image.Timestamp replaces the current choice, so on equal times the
                            // first one found stays. For example, candidates at 09:00, 11:00 and
                            // 10:00 leave the 11:00 one.
                            if (volumeRestorePoint.Volume.ID == volume.VolumeID) {

                                //we have found a restore point, test if it is newer than the last RP
                                //found
                                if (latestRP != null) {
                                    //if the last rp was older then save the new one off
                                    if (volumeRestorePoint.Image.Timestamp > latestRP.Image.Timestamp) {
                                        latestRP = volumeRestorePoint;
                                    }
                                } else {
                                    latestRP = volumeRestorePoint;
                                }
                            }
                        }
                    }
                }
            }
            return latestRP;
        }

        /// <summary>
        /// Attempts to get a volume from the protector's volume collection that matches
        /// one of the volumes in the logical volume
        /// </summary>
        /// <param name="p2vVolume"></param>
        /// <returns></returns>
        private Volume FindVolume(IP2vVolumeInfo p2vVolume) {
            // Linear search of the connection's volumes by ID. Returns the first match, or null
            // when nothing matches or the connection reports no volumes.
            Volume volume = null;
            object[] volumes = m_Connection.Volumes;
            if (volumes != null) {
                foreach (Volume vol in volumes) {
                    if (p2vVolume.VolumeID == vol.ID) {
                        volume = vol;
                        break;
                    }
                }
            }
            return volume;
        }

        /// <summary>
        /// Calls ProtectorUtils.RunJobDlg for the selected backup
        /// </summary>
        public void BackupNow() {
            // Stops before showing any message when CheckControlAccess returns false.
            if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form, true)) {
                return;
            }
            try {
                if (m_JobsListView.SelectedItems.Count == 0) {
                    SUF::AlertDialog.Show(m_Form,
                                          StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_BACKUP"),
                                          StringTable.GetString("TITLE_ERROR"),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Error);
                    return;
                }
                bool blockScheduling = false;

                // Same rule as ConvertNow: every selected row except the last is run with
                // blockScheduling true.
                int counter = 1;
                int numImageJobs = m_JobsListView.SelectedItems.Count;

                foreach (BackupNowItem item in m_JobsListView.SelectedItems) {

                    if (counter < numImageJobs) {
                        blockScheduling = true;
                    } else {
                        blockScheduling = false;
                    }

                    counter++;

                    // Chooses the image type passed to RunJobDlg. VMDK jobs keep their own type.
                    // Incremental-capable jobs already of type IMAGE_INCREMENT run as increments.
                    // Other incremental-capable jobs go through the IncrementalIndex check below.
                    // Jobs without incremental support run as IMAGE_FULL.
                    if (item.ImageJob.Type == eIMAGE_TYPE.kImageTypeVmdk) {
                        ProtectorUtils.RunJobDlg(m_Form.Handle,
                                                 m_Connection.Protector,
                                                 item.ImageJob,
                                                 item.ImageJob.Type,
                                                 false,
                                                 blockScheduling);
                    } else if (item.ImageJob.IncrementalSupport) {
                        if (item.ImageJob.Type == eIMAGE_TYPE.IMAGE_INCREMENT) {
                            ProtectorUtils.RunJobDlg(m_Form.Handle,
                                                     m_Connection.Protector,
                                                     item.ImageJob,
                                                     eIMAGE_TYPE.IMAGE_INCREMENT,
                                                     false,
                                                     blockScheduling);
                        } else {
                            // The threshold is strict: an IncrementalIndex of 89 runs
                            // IMAGE_INCREMENT, while 90 or more runs IMAGE_BASE.
                            if (item.ImageJob.IncrementalIndex < 90) {
                                ProtectorUtils.RunJobDlg(m_Form.Handle,
                                                         m_Connection.Protector,
                                                         item.ImageJob,
                                                         eIMAGE_TYPE.IMAGE_INCREMENT,
                                                         false,
                                                         blockScheduling);
                            } else {
                                ProtectorUtils.RunJobDlg(m_Form.Handle,
                                                         m_Connection.Protector,
                                                         item.ImageJob,
                                                         eIMAGE_TYPE.IMAGE_BASE,
                                                         false,
                                                         blockScheduling);
                            }
                        }
                    } else {
                        ProtectorUtils.RunJobDlg(m_Form.Handle,
                                                 m_Connection.Protector,
                                                 item.ImageJob,
                                                 eIMAGE_TYPE.IMAGE_FULL,
                                                 false,
                                                 blockScheduling);
                    }
                }
            } catch (System.UnauthorizedAccessException _Ex) {
                Result _Result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Acts on checked rows rather than selected ones. Each job is launched with the same type
        /// choice and blockScheduling rule as BackupNow, and its row is then taken out of the view.
        /// </summary>
        public void MissedBackupNow() {
            try {
                if (m_JobsListView.CheckedItems.Count == 0) {
                    SUF::AlertDialog.Show(m_Form,
                                          StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_CHKBOX_BACKUP"),
                                          StringTable.GetString("TITLE_ERROR"),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Error);
                    return;
                }
                bool blockScheduling = false;

                int counter = 1;
                // Counted once before the loop, so the last checked row is the only one run with
                // blockScheduling false.
                int numImageJobs = m_JobsListView.CheckedItems.Count;

                foreach (BackupNowItem item in m_JobsListView.CheckedItems) {

                    if (counter < numImageJobs) {
                        blockScheduling = true;
                    } else {
                        blockScheduling = false;
                    }

                    counter++;

                    // Same branch order as BackupNow: VMDK first, then incremental support, then
                    // full.
                    if (item.ImageJob.Type == eIMAGE_TYPE.kImageTypeVmdk) {
                        ProtectorUtils.RunJobDlg(m_Form.Handle,
                                                 m_Connection.Protector,
                                                 item.ImageJob,
                                                 item.ImageJob.Type,
                                                 false,
                                                 blockScheduling);
                    } else if (item.ImageJob.IncrementalSupport) {
                        if (item.ImageJob.Type == eIMAGE_TYPE.IMAGE_INCREMENT) {
                            ProtectorUtils.RunJobDlg(m_Form.Handle,
                                                     m_Connection.Protector,
                                                     item.ImageJob,
                                                     eIMAGE_TYPE.IMAGE_INCREMENT,
                                                     false,
                                                     blockScheduling);
                        } else {
                            // As in BackupNow, an IncrementalIndex of 89 gives an increment and 90
                            // gives a base image.
                            if (item.ImageJob.IncrementalIndex < 90) {
                                ProtectorUtils.RunJobDlg(m_Form.Handle,
                                                         m_Connection.Protector,
                                                         item.ImageJob,
                                                         eIMAGE_TYPE.IMAGE_INCREMENT,
                                                         false,
                                                         blockScheduling);
                            } else {
                                ProtectorUtils.RunJobDlg(m_Form.Handle,
                                                         m_Connection.Protector,
                                                         item.ImageJob,
                                                         eIMAGE_TYPE.IMAGE_BASE,
                                                         false,
                                                         blockScheduling);
                            }
                        }
                    } else {
                        ProtectorUtils.RunJobDlg(m_Form.Handle,
                                                 m_Connection.Protector,
                                                 item.ImageJob,
                                                 eIMAGE_TYPE.IMAGE_FULL,
                                                 false,
                                                 blockScheduling);
                    }

                    // A row is removed only after its RunJobDlg call returns. An exception ends
                    // the loop and leaves that row, and any later ones, in the view.
                    m_JobsListView.Items.Remove(item);
                }
            } catch (System.UnauthorizedAccessException _Ex) {
                Result _Result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Creates a full backup and adds it to the list.
        /// </summary>
        public void CreateFullBackup() {
            // Stores the new ID only when a job was created, so a cancelled wizard leaves any
            // pending ID untouched. The new row appears and is selected on the next UpdateItems
            // call.
            string sID = CreateFullBackup(m_Connection, m_Form);
            if (sID != null) {
                m_sNewJobID = sID;
            }
        }

        /// <summary>
        /// Creates a full backup and adds it to the list.
        /// </summary>
        public static string CreateFullBackup(VProConnection vProConn, Form parentForm) {
            // Returns null when access is refused, when the wizard yields no job or when an
            // exception is reported.
            string newJobID = null;
            try {
                if (!UIMainUtils.CheckControlAccess(vProConn, parentForm)) {
                    return newJobID;
                }
                // The parent's m_bIsTopmostWindow flag is cleared while the modal wizard is open
                // and set back once it closes.
                if (parentForm != null && parentForm is VProDialog) {
                    ((VProDialog) parentForm).m_bIsTopmostWindow = false;
                }

                // Built with no existing job, so the wizard creates a new protection. After
                // ShowDialog returns, GetCurrentJob gives the job it made, or null.
                WizardAddProtection wizAddProtection = new WizardAddProtection(vProConn, null, false, true);
                wizAddProtection.ShowInTaskbar = false;
                wizAddProtection.ShowDialog(parentForm);

                if (parentForm != null && parentForm is VProDialog) {
                    ((VProDialog) parentForm).m_bIsTopmostWindow = true;
                }

                var newJob = wizAddProtection.GetCurrentJob();

                if (newJob != null) {
                    newJobID = newJob.ID;
                }
            } catch (System.UnauthorizedAccessException _Ex) {
                Result _Result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_ADDING_PROTECTION");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } finally {
                // The default cursor is restored on every path, including the early return when
                // access is refused.
                parentForm.Cursor = System.Windows.Forms.Cursors.Default;
            }
            return newJobID;
        }

        /// <summary>
        /// Calls UIMainUtils.EditSchedule to edit the schedule of the selected backup.
        /// </summary>
        public void ChangeSchedule() {
            try {
                // With no selection an error is shown. With exactly one row selected the schedule
                // editor opens. Two or more selected rows do nothing.
                if (m_JobsListView.SelectedItems.Count == 0) {
                    SUF::AlertDialog.Show(m_Form,
                                          StringTable.GetString("UIM_MSG_MUST_SELECT_A_PROTECTION"),
                                          StringTable.GetString("TITLE_ERROR"),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Error);
                    return;
                }
                // The selected row is cast with as to BackupNowItem before being handed to
                // EditSchedule.
                if (m_JobsListView.SelectedItems.Count == 1) {
                    BackupNowItem item = m_JobsListView.SelectedItems[0] as BackupNowItem;
                    UIMainUtils.EditSchedule(m_Connection, m_Form, item);
                }
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_EDITING_SCHEDULE");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Calls UIMainUtils.EditConvertJobSchedule to edit the schedule of the selected P2V conversion job.
        /// </summary>
        public void ChangeConvertSchedule() {
            // Same rule as ChangeSchedule: an error when nothing is selected, the editor for
            // exactly one row, and nothing for several rows.
            try {
                if (m_JobsListView.SelectedItems.Count == 0) {
                    SUF::AlertDialog.Show(m_Form,
                                          StringTable.GetString("UIM_MSG_MUST_SELECT_A_CONVERSION"),
                                          StringTable.GetString("TITLE_ERROR"),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Error);
                    return;
                }

                if (m_JobsListView.SelectedItems.Count == 1) {

                    // The row is kept in jobItemChangeSchedule and then passed to
                    // EditConvertJobSchedule.
                    jobItemChangeSchedule = m_JobsListView.SelectedItems[0] as ConvertNowItem;
                    UIMainUtils.EditConvertJobSchedule(m_Connection, m_Form, jobItemChangeSchedule);
                }
            } catch (Exception _Ex) {
                Result result = new Result("ERR_EDITING_CONVERSION_SCHEDULE");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, _Ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Opens the edit wizard for the selected backup or conversion job.
        /// </summary>
        public void EditImageJob() {
            try {
                // Stops silently when CheckControlAccess returns false.
                if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form)) {
                    return;
                }

                // Only a single selection is edited. The row is tried as both kinds with as, and
                // whichever cast succeeds picks the backup path or the conversion path.
                if (m_JobsListView.SelectedItems.Count == 1) {

                    BackupNowItem item = m_JobsListView.SelectedItems[0] as BackupNowItem;
                    ConvertNowItem convItem = m_JobsListView.SelectedItems[0] as ConvertNowItem;

                    if (item != null) // editing a backup
                    {
                        // The topmost flag is cleared before the lock check and the wizard, and
                        // set back after the wizard closes.
                        if (m_Form != null && m_Form is VProDialog) {
                            ((VProDialog) m_Form).m_bIsTopmostWindow = false;
                        }
                        // check if the job is being edited by another user before continuing
                        if (VProUtils.IsJobLockedOrManaged(m_Form, m_Form.Text, m_Connection, item.ImageJob)) {
                            return;
                        }
                        WizardAddProtection wizAddProtection = new WizardAddProtection(m_Connection, item.ImageJob, false, false);
                        wizAddProtection.ShowInTaskbar = false;
                        // Cancelling the wizard reloads the rows from the connection with
                        // UpdateItems. Any other result enables the job on the protector by its
                        // ID.
                        if (wizAddProtection.ShowDialog(m_Form) == DialogResult.Cancel) {
                            UpdateItems();
                        } else {
                            m_Connection.Protector.EnableImageJob(item.ImageJob.ID);
                        }
                        if (m_Form != null && m_Form is VProDialog) {
                            ((VProDialog) m_Form).m_bIsTopmostWindow = true;
                        }
                    } else if (convItem != null) // editing a conversion job
                    {
                        if (m_Form != null && m_Form is VProDialog) {
                            ((VProDialog) m_Form).m_bIsTopmostWindow = false;
                        }
                        // check if the job is being edited by another user before continuing
                        if (VProUtils.IsJobLockedOrManaged(m_Form, m_Form.Text, m_Connection, convItem.ConvertJob)) {
                            return;
                        }

                        // editing ESX2 P2V jobs is not yet supported
                        VProObj.IP2vSystemInfo2 sys_info = convItem.ConvertJob as VProObj.IP2vSystemInfo2;
                        // Jobs whose options are VMDK disk options with the VMDK_TARGET_ESX target
                        // get an error with a help link instead of the wizard.
                        VProObj.IVmdkDiskOptions vmdk_opts = sys_info.Options as VProObj.IVmdkDiskOptions;
                        if ((vmdk_opts != null) && (vmdk_opts.TargetProduct == VProObj.eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX)) {
                            SUF.AlertDialog.ShowError(m_Form.Text,
                                                      StringTable.GetString("ERR_EDIT_CONVERSION_ESX2"),
                                                      null,
                                                      null,
                                                      StringTable.GetString("ERR_EDIT_CONVERSION_ESX2_HELP_URL"),
                                                      null,
                                                      null,
                                                      m_Form);
                            return;
                        }

                        // The conversion wizard is shown without a parent form argument, and its
                        // result is not checked.
                        WizardConvert wizConvert = new WizardConvert(m_Connection, convItem.ConvertJob, false);
                        wizConvert.ShowInTaskbar = false;
                        wizConvert.ShowDialog();

                        if (m_Form != null && m_Form is VProDialog) {
                            ((VProDialog) m_Form).m_bIsTopmostWindow = true;
                        }
                    }
                }
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_EDITING_IMAGEJOB");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Edits Offsite
        /// </summary>
        public void EditOffsite() {
            try {
                if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form)) {
                    return;
                }
                if (m_JobsListView.SelectedItems.Count == 1) {
                    // Direct cast: the selected row must be a BackupNowItem, otherwise the cast
                    // throws and the editing-error message is shown.
                    BackupNowItem item = (BackupNowItem) m_JobsListView.SelectedItems[0];
                    if (m_Form != null && m_Form is VProDialog) {
                        ((VProDialog) m_Form).m_bIsTopmostWindow = false;
                    }
                    // check if the job is being edited by another user before continuing
                    if (VProUtils.IsJobLockedOrManaged(m_Form, m_Form.Text, m_Connection, item.ImageJob)) {
                        return;
                    }
                    // When the job's location is optical, or its next file is on a CD drive,
                    // offsite may only be edited if it is already configured. In that case a
                    // warning is shown and the dialog still opens; otherwise an error is shown and
                    // the method returns.
                    IImageLocation location = ProtectorUtils.GetBackupLocationObject(item.ImageJob);
                    if (location is OpticalLocation || ProtectorUtils.IsDriveCD(m_Connection, location.NextFilename)) {
                        if (VProUtils.IsOffsiteConfigured(item.ImageJob)) {
                            SUF::AlertDialog.Show(StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE"),
                                                  m_Form.Text,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Warning);
                        } else {
                            SUF::AlertDialog.Show(StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE_TERSE"),
                                                  m_Form.Text,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);

                            return;
                        }
                    }
                    // Opens the offsite settings dialog as a modal child of m_Form for the
                    // selected job.
                    DlgOffsiteSettings dlgOffsite = new DlgOffsiteSettings(m_Connection, item.ImageJob, true);
                    dlgOffsite.ShowDialog(m_Form);
                    if (m_Form != null && m_Form is VProDialog) {
                        ((VProDialog) m_Form).m_bIsTopmostWindow = true;
                    }
                }
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_EDITING_IMAGEJOB");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Removes selected Image Jobs
        /// </summary>
        public void RemoveImageJob() {
            // Collects the IDs of the selected rows, which must all be BackupNowItem, and passes
            // them to the static overload. An empty selection arrives there as an empty list, and
            // nothing happens.
            ArrayList alJobIDs = new ArrayList();
            foreach (BackupNowItem item in m_JobsListView.SelectedItems) {
                alJobIDs.Add(item.ImageJob.ID);
            }
            RemoveImageJob(m_Connection, m_Form, alJobIDs);
        }

        /// <summary>
        /// Removes selected Image Jobs
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="parentForm"></param>
        /// <param name="alJobIDs"></param>
        public static void RemoveImageJob(VProConnection conn, Form parentForm, ArrayList alJobIDs) {
            // Static so callers without a JobList instance can remove jobs by ID.
            try {
                if (!UIMainUtils.CheckControlAccess(conn, parentForm)) {
                    return;
                }
                // An empty list shows no prompt and removes nothing. Otherwise the user must
                // answer Yes to continue.
                if (alJobIDs.Count != 0) {
                    if (DialogResult.Yes ==
                        SUF::AlertDialog.Show(parentForm,
                                              StringTable.GetString("UIM_QUES_REMOVE_SELECTED_IMAGEJOBS"),
                                              StringTable.GetString("TITLE_REMOVE_PROTECTION"),
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question)) {
                        parentForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        parentForm.Refresh();

                        // check if the job is being edited by another user before continuing
                        foreach (string sID in alJobIDs) {
                            // Every ID is checked before anything is removed. If any one job is
                            // locked or managed, the method returns and none of the jobs are
                            // removed.
                            if (VProUtils.IsJobLockedOrManaged(parentForm, parentForm.Text, conn, conn.Protector.get_ImageJob(sID))) {
                                return;
                            }
                        }
                        // All IDs go to the connection in a single call once every lock check has
                        // passed.
                        conn.RemoveImageJobs(alJobIDs);
                    }
                }
            } catch (System.UnauthorizedAccessException _Ex) {
                Result _Result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_REMOVING_IMAGEJOB");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } finally {
                // The default cursor is restored on every path, including the early lock-check
                // return.
                parentForm.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Removes selected Convert Jobs
        /// </summary>
        public void RemoveConvertJob() {
            // Collects IDs from the selected rows, which must all be ConvertNowItem, for the
            // static overload.
            ArrayList alJobIDs = new ArrayList();
            foreach (ConvertNowItem item in m_JobsListView.SelectedItems) {
                alJobIDs.Add(item.ConvertJob.ID);
            }
            RemoveConvertJob(m_Connection, m_Form, alJobIDs);
        }

        /// <summary>
        /// Removes selected Convert Jobs
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="parentForm"></param>
        /// <param name="alJobIDs"></param>
        public static void RemoveConvertJob(VProConnection conn, Form parentForm, ArrayList alJobIDs) {
            try {
                if (!UIMainUtils.CheckControlAccess(conn, parentForm)) {
                    return;
                }
                // An empty list does nothing. Otherwise the user must confirm with Yes.
                if (alJobIDs.Count != 0) {
                    if (DialogResult.Yes ==
                        SUF::AlertDialog.Show(parentForm,
                                              StringTable.GetString("UIM_QUES_REMOVE_SELECTED_CONVERTJOBS"),
                                              StringTable.GetString("TITLE_REMOVE_CONVERSION"),
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question)) {
                        parentForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                        parentForm.Refresh();

                        // check if the job is being edited by another user before continuing
                        foreach (string sID in alJobIDs) {
                            // The protector is cast to IProtectorAuto6 to fetch each conversion
                            // job for the lock check. As with image jobs, one locked or managed
                            // job cancels the whole removal.
                            if (VProUtils.IsJobLockedOrManaged(parentForm, parentForm.Text, conn, ((IProtectorAuto6) conn.Protector).GetConversionJob(sID))) {
                                return;
                            }
                        }
                        // Removes all the listed conversion jobs in one call to the connection.
                        conn.RemoveConvertJobs(alJobIDs);
                    }
                }
            } catch (System.UnauthorizedAccessException _Ex) {
                Result _Result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } catch (Exception _Ex) {
                Result _Result = new Result("ERR_REMOVING_CONVERSIONJOB");
                VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, _Result, _Ex.Message, VProUtils.MessageFlags.Error);
            } finally {
                // The default cursor is restored on every path, including the early lock-check
                // return.
                parentForm.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion Methods

    }
}
