/*
 * Runs a progress window through a chain of asynchronous recovery-disk build steps on a
 * SreApiWrapper, where each step is started from the completion event of the step before it. The
 * Load event calls StartWork, which opens a session. The open-done handler writes the license key,
 * injects plugins, and then starts driver mining or a queue of single-driver injections. Their
 * completion events lead to driver info generation and saving. After saving, either lights-out
 * setup or a media write runs, and its completion closes the session and the dialog. Every wrapper
 * event is re-entered on the UI thread with Invoke, and the cancel button's Enabled state also
 * serves as the close lock checked in OnFormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using System.Runtime.InteropServices;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Class representing the StorageResourcePlugin progress dialog.
    /// </summary>
    public class DlgCustomSrdProgress : BaseDialog
    {
        #region P. Constants

        /// <summary>
        /// The system Close command.
        /// </summary>
        private const int SC_CLOSE = 0xF060;

        /// <summary>
        /// The menu item is enabled.
        /// </summary>
        private const int MF_ENABLED = 0;

        /// <summary>
        /// The menu item is disabled and cannot be selected.
        /// </summary>
        private const int MF_DISABLED = 0x00000002;

        #endregion

        #region P. Fields

        /// <summary>
        /// Selected drivers to inject.
        /// </summary>
        private List<DriverItem> m_userSelectedDriversToInject = new List<DriverItem>();

        /// <summary>
        /// Flag set once the user selected drivers are ready to be injected.
        /// </summary>
        private bool m_bReadyToInjectUserDrivers = false;

        /// <summary>
        /// Flag to mark the write session as over.
        /// </summary>
        private bool isWriteSessionOver = false;

        /// <summary>
        /// Interface to interact with the Plugin SreApiWrapper.
        /// </summary>
        private SreApiWrapper m_UiInterface;

        /// <summary>
        /// Settings for this media modification.
        /// </summary>
        private ModifiableSrdSettings m_Settings;

        /// <summary>
        /// Function to invoke to show the progress.
        /// </summary>
        private SreApiWrapper.ShowProgressDelegate m_ShowProgressFunction;

        /// <summary>
        /// Function to invoke when the error occurs.
        /// </summary>
        private SreApiWrapper.ErrorHandlerDelegate m_ErrorHandlerFunction;

        /// <summary>
        /// Function to invoke when open session done.
        /// </summary>
        private SreApiWrapper.OpenSessionDoneDelegate
                                        m_OpenSessionDoneFunction;

        /// <summary>
        /// Function to invoke when drivers mine and inject done.
        /// </summary>
        private SreApiWrapper.MineAndInjectDriversDoneDelegate
                                        m_MineAndInjectDriversDoneFunction;

        /// <summary>
        /// Function to invoke when driver injection done.
        /// </summary>
        private SreApiWrapper.DriverInjectionDoneDelegate
                                        m_DriverInjectionDoneFunction;

        /// <summary>
        /// Function to invoke when driver information generation done.
        /// </summary>
        private SreApiWrapper.DriverInfoGenerateDoneDelegate
                                        m_DriverInfoGenerationDoneFunction;

        /// <summary>
        /// Function to invoke when session saving is done.
        /// </summary>
        private SreApiWrapper.SaveSessionDoneDelegate
                                        m_SaveSessionDoneFunction;

        /// <summary>
        /// Function to invoke when lights-out configuration installation is
        /// done.
        /// </summary>
        private SreApiWrapper.SetupLorDoneDelegate
                                        m_SetupLorDoneFunction;

        /// <summary>
        /// Function to invoke when write sesion is done.
        /// </summary>
        private SreApiWrapper.WriteSessionDoneDelegate
                                        m_WriteSessionDoneFunction;

        /// <summary>
        /// The current state of the SreApiWrapper.
        /// </summary>
        private SreApiWrapper.SreApiState m_currentState = 
                SreApiWrapper.SreApiState.None;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current state of the SreApiWrapper.
        /// </summary>
        public SreApiWrapper.SreApiState CurrentState
        {
            get { return m_currentState; }
            set { m_currentState = value; }
        }

        #endregion

        #region P. Construction

        /// <summary>
        /// Left empty: the captions are filled by LoadStrings, which the constructor calls with the
        /// caller's title.
        /// </summary>
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// To load the strings used in the dialog.
        /// </summary>
        /// <param name="title"></param>
        private void LoadStrings(string title)
        {
            // Replaces the designer's placeholder captions with string-table text. It reads
            // m_Settings, so it can only run after the constructor has assigned the settings.
            this.Text = title;
            m_lblProgressData.Text = "";
            m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            m_lblPleaseWait.Text =
                StringTable.GetString("UIM_CREATING_ALVOVIO_RECOVERY_DISK");
            grpProgress.Text = StringTable.GetString("GROUP_SRD_PROGRESS");
            // Only a USB target shows the caution message. For any other target the label is
            // blanked, so nothing appears under the progress group.
            if (m_Settings.WritableDeviceOptions.IsWritingToUSB)
            {
                lblNoOperationMessage.Text =
                    StringTable.GetString("UIM_MSG_SRD_AVOID_OPERATION");
            }
            else
            {
                lblNoOperationMessage.Text = string.Empty;
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="uiModifiableSrd"></param>
        /// <param name="settings"></param>
        /// <param name="title"></param>
        public DlgCustomSrdProgress(SreApiWrapper uiModifiableSrd, 
                                    ModifiableSrdSettings settings,
                                    string title)
        {
            // The controls must exist before LoadStrings and the event wiring below touch them.
            InitializeComponent();

            m_UiInterface = uiModifiableSrd;

            // To reset cancel flag.
            m_UiInterface.Cancel = false;

            m_Settings = settings;

            // Must follow the m_Settings assignment, because LoadStrings reads
            // WritableDeviceOptions.
            this.LoadStrings(title);
            // Defaults to No, so any close that does not pass through CloseProgressDialog(true)
            // reports failure to the caller.
            this.DialogResult = DialogResult.No;

            // To handle show progress event.
            m_ShowProgressFunction = new SreApiWrapper.ShowProgressDelegate(
                                                            OnShowProgress);
            // Each handler delegate is kept in a field so that DlgCustomSrdProgress_FormClosed can
            // remove the same instance. Wiring happens here, but no work starts until the Load
            // event calls StartWork.
            m_UiInterface.ShowProgressUpdated += m_ShowProgressFunction;

            // TO handle the error occured event.
            m_ErrorHandlerFunction = new SreApiWrapper.ErrorHandlerDelegate(
                                                            OnErrorHandler);
            m_UiInterface.ErrorOccured += m_ErrorHandlerFunction;

            // To handle the open session done event.
            m_OpenSessionDoneFunction = 
                new SreApiWrapper.OpenSessionDoneDelegate(OnOpenSessionDone);
            m_UiInterface.OpenSessionDone += m_OpenSessionDoneFunction;

            // To handle mine and inject drivers done event.
            m_MineAndInjectDriversDoneFunction = 
                new SreApiWrapper.MineAndInjectDriversDoneDelegate(
                    OnMineAndInjectDriversDone);
            m_UiInterface.MineAndInjectDriversDone += 
                m_MineAndInjectDriversDoneFunction;

            // To handle driver injection done event.
            m_DriverInjectionDoneFunction = 
                new SreApiWrapper.DriverInjectionDoneDelegate(
                                            OnDriverInjectionDone);
            m_UiInterface.DriverInjectionDone += m_DriverInjectionDoneFunction;

            // To handle the driver informations done event.
            m_DriverInfoGenerationDoneFunction =
                new SreApiWrapper.DriverInfoGenerateDoneDelegate(
                    OnDriverInfoXMLGenerateDone);
            m_UiInterface.DriverInfoXMLGenerateDone +=
                m_DriverInfoGenerationDoneFunction;

            // To handle the save session done event.
            m_SaveSessionDoneFunction =
                new SreApiWrapper.SaveSessionDoneDelegate(OnSaveSessionDone);
            m_UiInterface.SaveSessionDone += m_SaveSessionDoneFunction;

            // To handld the setup lor done event.
            m_SetupLorDoneFunction =
                new SreApiWrapper.SetupLorDoneDelegate(OnSetupLorDone);
            m_UiInterface.SetupLorDone += m_SetupLorDoneFunction;

            // To handld the write session done event.
            m_WriteSessionDoneFunction =
                new SreApiWrapper.WriteSessionDoneDelegate(
                    OnWriteSessionDone);
            m_UiInterface.WriteSessionDone += m_WriteSessionDoneFunction;
        }

        #endregion

        #region	P. Interface to SreApiWrapper

        /// <summary>
        /// To start the work of generating modified media.
        /// </summary>
        public void StartWork()
        {
            // OpenSession only starts the first step. Its result arrives later through
            // OnOpenSessionDone, or through OnErrorHandler if it fails.
            try
            {
                m_lblProgressStatus.Text =
                    StringTable.GetString("UIM_LABEL_OPENING_SESSION");
                m_UiInterface.m_currentOperationStatus = 
                        SreApiWrapper.SreApiState.OpeningSession;

                 bool userVariable;
                // The flag passed to OpenSession mirrors IsConfiguringLightsOut: true when
                // lights-out setup is requested, false otherwise.
                if (m_Settings.IsConfiguringLightsOut) {
                    userVariable = true;
                }
                else {
                    userVariable = false;
                }

                m_UiInterface.OpenSession(userVariable);

            }
            catch (Exception ex)
            {
                // An exception while starting shows the message with the exception text and then
                // abandons the session, so the dialog closes with DialogResult No.
                AlertDialog.Show(
                    StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.AbandonSession();
            }
        }

        #endregion

        #region P. Methods

        /// <summary>
        /// Abandon current session and close the progress dialog.
        /// </summary>
        private void AbandonSession()
        {
            // Cancel and the system Close item are re-enabled first because OnFormClosing refuses
            // any close while cancel is disabled; without this, the Close inside
            // CloseProgressDialog would be cancelled. The session is then closed on the wrapper
            // before the form closes with No.
            m_btnCancel.Enabled = true;
            this.EnableCloseButton(true);
            this.m_UiInterface.CloseSession();
            this.CloseProgressDialog(false);
        }

        /// <summary>
        /// Handls the 'OpenSessionDone' event - To open the session to start the work.
        /// </summary>
        private void OnOpenSessionDone()
        {
            // The wrapper may raise its events on another thread. The handler re-enters itself on
            // the UI thread through Invoke, which is synchronous, so the raising thread waits
            // until the handler has finished.
            if (InvokeRequired)
            {
                Invoke(new SreApiWrapper.OpenSessionDoneDelegate(OnOpenSessionDone));
                return;
            }
            try
            {
                m_lblProgressStatus.Text =
                    StringTable.GetString("UIM_LABEL_OPEN_SESSION_DONE");
                m_lblProgressData.Text = "";
                // Pauses one second so the "open session done" status stays on screen before the
                // next status replaces it.
                System.Threading.Thread.Sleep(1000);

                // From here until a success or abandon path re-enables them, the user can neither
                // cancel nor close the window.
                m_btnCancel.Enabled = false;
                this.EnableCloseButton(false);

                // A non-empty license key is written as licensekey.txt under Windows\Shell\V2i
                // inside the image. A null or empty key skips this step.
                if (!string.IsNullOrEmpty(m_Settings.LicensingOptions.LicenseKey))
                {
                    m_UiInterface.CreateFileInWim("Windows\\Shell\\V2i", "licensekey.txt", m_Settings.LicensingOptions.LicenseKey);
                }

                // Plugins are handed to the wrapper in one call. No plugin completion handler is
                // wired in this dialog, so the method continues straight on to the driver check.
                if (null != m_Settings.PluginsList &&
                    m_Settings.PluginsList.Count > 0)
                {
                    m_lblProgressStatus.Text =
                        StringTable.GetString("UIM_LABEL_INJECTING_PLUGINS");
                    m_UiInterface.m_currentOperationStatus = 
                        SreApiWrapper.SreApiState.InjectingPlugin;
                    InjectPluginFromList(m_Settings.PluginsList);
                }

                if (null != m_Settings.Drivers &&
                    m_Settings.Drivers.Count > 0)
                {
                    m_lblProgressStatus.Text =
                        StringTable.GetString("UIM_LABEL_MINING_DRIVERS");

                    // The wrapper splits the selected drivers into two lists. Drivers to inject
                    // directly are kept in m_userSelectedDriversToInject and used as a queue;
                    // drivers to mine and inject are started at once.
                    m_userSelectedDriversToInject =
                                m_UiInterface.GetDriversToInject(m_Settings.Drivers);

                    List<DriverItem> driversToMine =
                                    m_UiInterface.GetDriversToMineAndInject(m_Settings.Drivers);
                    // When there are drivers to mine, the direct-injection queue waits for
                    // OnMineAndInjectDriversDone. Meanwhile m_bReadyToInjectUserDrivers stays
                    // false, so OnDriverInjectionDone ignores its events.
                    if (0 != driversToMine.Count)
                    {
                        m_UiInterface.m_currentOperationStatus =
                                SreApiWrapper.SreApiState.MiningDrivers;
                        MineAndInjectDrivers(driversToMine);
                    }
                    else
                    {
                        // With nothing to mine, the queue starts immediately. The flag is set so
                        // later DriverInjectionDone events advance the queue, and the head driver
                        // is removed before injection so each driver is injected once. Example:
                        // queue [A, B] injects A here and leaves [B].
                        if (m_userSelectedDriversToInject.Count > 0)
                        {
                            m_lblProgressStatus.Text =
                                            StringTable.GetString("UIM_LABEL_INJECTING_DRIVERS");
                            m_UiInterface.m_currentOperationStatus =
                                    SreApiWrapper.SreApiState.InjectingDriver;
                            m_bReadyToInjectUserDrivers = true;

                            DriverItem driver = m_userSelectedDriversToInject[0];
                            m_userSelectedDriversToInject.RemoveAt(0);

                            InjectDriver(driver);
                        }
                    }
                }
                else
                {
                    // Without any drivers, the mining, injection and driver-info steps are skipped
                    // and the session is saved directly; OnSaveSessionDone takes over from there.
                    m_lblProgressStatus.Text =
                        StringTable.GetString("UIM_LABEL_SAVING_SESSION");
                    m_UiInterface.m_currentOperationStatus =
                        SreApiWrapper.SreApiState.SavingSession;
                    m_UiInterface.SaveSession(true, m_Settings);
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message,
                           this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.AbandonSession();
            }
        }

        /// <summary>
        /// Handles the 'OnMineAndInjectDriversDone' event - To take next action
        /// once the mining and injection of drivers is over.
        /// </summary>
        private void OnMineAndInjectDriversDone()
        {
            if (InvokeRequired)
            {
                Invoke(new SreApiWrapper.MineAndInjectDriversDoneDelegate(
                                                        OnMineAndInjectDriversDone));
                return;
            }
            try
            {
                // Pauses one second, then sets the flag so that later DriverInjectionDone events
                // may pop the queue. Until mining is done, those events are not acted on.
                System.Threading.Thread.Sleep(1000);
                m_bReadyToInjectUserDrivers = true;

                // With queued drivers, the head is removed and injected, and OnDriverInjectionDone
                // handles the rest. With an empty queue, driver info generation follows at once,
                // and its done event leads to saving.
                if (m_userSelectedDriversToInject.Count > 0)
                {
                    m_lblProgressStatus.Text =
                            StringTable.GetString("UIM_LABEL_INJECTING_DRIVERS");
                    DriverItem driver = m_userSelectedDriversToInject[0];
                    m_userSelectedDriversToInject.RemoveAt(0);

                    m_UiInterface.m_currentOperationStatus =
                            SreApiWrapper.SreApiState.InjectingDriver;

                    InjectDriver(driver);
                }
                else
                {
                    m_lblProgressStatus.Text =
                        StringTable.GetString("UIM_LABEL_GENERATING_DRIVER_DETAILS");
                    m_UiInterface.m_currentOperationStatus =
                            SreApiWrapper.SreApiState.GeneratingDriverInfo;
                    m_UiInterface.GenerateDriverInfoXMLFile();
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message,
                          this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.AbandonSession();
            }
        }

        /// <summary>
        /// Handles the 'OnDriverInjectionDone' event - To take next action
        /// once the injection of driver is over.
        /// </summary>
        private void OnDriverInjectionDone()
        {
            if (InvokeRequired)
            {
                Invoke(new SreApiWrapper.DriverInjectionDoneDelegate(OnDriverInjectionDone));
                return;
            }
            try
            {
                // Events are acted on only after the flag has been set by
                // OnMineAndInjectDriversDone or by the direct-inject branch of OnOpenSessionDone.
                // Example: after A is injected the queue is [B]; A's done pops and injects B; B's
                // done finds the queue empty and starts driver info generation.
                if (m_bReadyToInjectUserDrivers)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (m_userSelectedDriversToInject.Count > 0)
                    {
                        m_bReadyToInjectUserDrivers = true;
                        DriverItem driver = m_userSelectedDriversToInject[0];
                        m_userSelectedDriversToInject.RemoveAt(0);

                        m_UiInterface.m_currentOperationStatus =
                            SreApiWrapper.SreApiState.InjectingDriver;

                        InjectDriver(driver);
                    }
                    else
                    {
                        // The last completion in the queue hands over to
                        // GenerateDriverInfoXMLFile. Its done event is
                        // OnDriverInfoXMLGenerateDone, which saves the session.
                        m_lblProgressStatus.Text =
                                StringTable.GetString("UIM_LABEL_GENERATING_DRIVER_DETAILS");
                        m_UiInterface.m_currentOperationStatus =
                                    SreApiWrapper.SreApiState.GeneratingDriverInfo;
                        m_UiInterface.GenerateDriverInfoXMLFile();
                    }
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message,
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.AbandonSession();
            }
        }

        /// <summary>
        /// Handles the 'OnDriverInfoXMLGenerateDone' event - To save session once
        /// the driver xml file generation is over.
        /// </summary>
        private void OnDriverInfoXMLGenerateDone()
        {
            if (InvokeRequired)
            {
                Invoke(new SreApiWrapper.DriverInfoGenerateDoneDelegate(OnDriverInfoXMLGenerateDone));

                return;
            }
            try
            {
                // Uses the same SaveSession call as the no-driver branch in OnOpenSessionDone, so
                // both routes meet in OnSaveSessionDone.
                m_lblProgressStatus.Text =
                        StringTable.GetString("UIM_LABEL_SAVING_SESSION");
                m_UiInterface.m_currentOperationStatus =
                        SreApiWrapper.SreApiState.SavingSession;
                m_UiInterface.SaveSession(true, m_Settings);
            }
            catch (Exception ex)
            {
                AlertDialog.Show(StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message,
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.AbandonSession();
            }
        }

        /// <summary>
        /// Handles the 'OnSaveSessionDone' event - To take saved further steps
        /// once the session is saved after modification.
        /// </summary>
        private void OnSaveSessionDone()
        {
            if (InvokeRequired)
            {
                Invoke(new SreApiWrapper.SaveSessionDoneDelegate(OnSaveSessionDone));
                return;
            }
            try
            {
                m_lblProgressStatus.Text =
                        StringTable.GetString("UIM_LABEL_SAVE_SESSION_DONE");
                System.Threading.Thread.Sleep(1000);

                // Lights-out configuration replaces the media write. InstallLor targets the
                // staging area, and its done event ends the run, so no WriteSession call happens
                // on this branch.
                if (m_Settings.IsConfiguringLightsOut)
                {
                    m_lblProgressStatus.Text =
                        StringTable.GetString("UIM_LABEL_SETUP_LOR");
                    m_UiInterface.m_currentOperationStatus =
                                    SreApiWrapper.SreApiState.InstallingLor;

                    m_UiInterface.InstallLor(
                        m_UiInterface.GetStagingAreaDir(), false, m_Settings);
                }
                else
                {
                    m_lblProgressStatus.Text =
                        StringTable.GetString("UIM_LABEL_WRITING_SESSION");
                    m_UiInterface.m_currentOperationStatus =
                                    SreApiWrapper.SreApiState.WritingSession;

                    // For a CD target where the wrapper reports the drive as already holding a
                    // valid recovery disk, the user chooses Retry or Cancel. Cancel abandons the
                    // session; Retry continues to the write below without a second check.
                    if (m_Settings.WritableDeviceOptions.IsWritingToCd &&
                        m_UiInterface.IsValidSrd(m_Settings.WritableDeviceOptions.Drive))
                    {
                        DialogResult result = AlertDialog.Show(
                            StringTable.GetString("UIM_ERR_NON_ERASABLE_MEDIA"),
                            this.Text,
                            MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

                        if (result == DialogResult.Cancel)
                        {
                            this.AbandonSession();
                            return;
                        }
                    }

                    // With both USB and ISO selected, the first write goes to the drive with the
                    // ISO name and label, and OnWriteSessionDone then starts a second write. Every
                    // other combination passes the whole settings object instead.
                    if (m_Settings.WritableDeviceOptions.IsWritingToUSB
                        && m_Settings.WritableDeviceOptions.IsWritingToIso)
                    {
                        m_UiInterface.WriteSession(
                            m_Settings.WritableDeviceOptions.Drive,
                            m_Settings.WritableDeviceOptions.IsoName,
                            m_Settings.WritableDeviceOptions.Label);
                    }
                    else {

                        m_UiInterface.WriteSession(m_Settings);
                    }
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message,
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.AbandonSession();
            }
        }

        /// <summary>
        /// Handles the 'SetupLorDone' event - To take further steps once the
        /// lights-out configuration is installed.
        /// </summary>
        private void OnSetupLorDone()
        {
            // Reached only on the lights-out branch chosen in OnSaveSessionDone, so this is a
            // success exit.
            if (InvokeRequired)
            {
                Invoke(new SreApiWrapper.SetupLorDoneDelegate(OnSetupLorDone));
                return;
            }
            try
            {
                m_lblProgressStatus.Text =
                    StringTable.GetString("UIM_LABEL_SETUP_LOR_DONE");
                System.Threading.Thread.Sleep(1000);

                m_lblProgressStatus.Text =
                    StringTable.GetString("UIM_LABEL_CLOSING_SESSION");
                m_UiInterface.m_currentOperationStatus =
                    SreApiWrapper.SreApiState.ClosingSession;

                // The session is closed before cancel is re-enabled and the dialog closes with
                // Yes. The re-enable has to come before CloseProgressDialog, or OnFormClosing
                // would block the close.
                m_UiInterface.CloseSession();

                m_btnCancel.Enabled = true;
                this.EnableCloseButton(true);
                this.CloseProgressDialog(true);
            }
            catch (Exception ex)
            {
                AlertDialog.Show(StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message,
                           this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.AbandonSession();
            }
        }

        /// <summary>
        /// Handles the 'WriteSessionDone' event - To take further steps once
        /// writting is done.
        /// </summary>
        private void OnWriteSessionDone()
        {
            // This handler has no try block, so unlike the other steps an exception here does not
            // lead to AbandonSession.
            if (InvokeRequired)
            {
                Invoke(new SreApiWrapper.WriteSessionDoneDelegate(OnWriteSessionDone));
                return;
            }

            // In the USB plus ISO case the first completion sets isWriteSessionOver, starts a
            // second write with an empty drive string, and returns without closing. Example: the
            // first done event starts the second write; the second done event finds the flag true
            // and falls through to close. Any other target closes on its first completion.
            if (m_Settings.WritableDeviceOptions.IsWritingToUSB
                && m_Settings.WritableDeviceOptions.IsWritingToIso
                && !isWriteSessionOver)
            {
                isWriteSessionOver = true;
                System.Threading.Thread.Sleep(1000);
                m_UiInterface.WriteSession(
                    string.Empty,
                    m_Settings.WritableDeviceOptions.IsoName,
                    m_Settings.WritableDeviceOptions.Label);
                return;
            }

            m_lblProgressStatus.Text =
                StringTable.GetString("UIM_LABEL_WRITE_SESSION_DONE");
            System.Threading.Thread.Sleep(1000);

            // Reports the closing step and marks the wrapper state before the session is closed.
            m_lblProgressStatus.Text =
                StringTable.GetString("UIM_LABEL_CLOSING_SESSION");
            m_UiInterface.m_currentOperationStatus =
                SreApiWrapper.SreApiState.ClosingSession;

            m_UiInterface.CloseSession();

            m_btnCancel.Enabled = true;
            this.EnableCloseButton(true);
            // Cancel and the system Close item were re-enabled on the lines above, which lets
            // OnFormClosing allow this close.
            this.CloseProgressDialog(true);
        }

        /// <summary>
        /// To close this dialog.
        /// </summary>
        /// <param name="showSuccessDialog">
        /// true - show success dialog before closing.
        /// </param>
        private void CloseProgressDialog(bool showSuccessDialog)
        {
            // The flag only chooses the final status text and DialogResult: true gives Yes, false
            // gives No.
            if (showSuccessDialog)
            {
                m_lblProgressStatus.Text = StringTable.GetString("UIM_LABEL_CLOSE_SESSION_DONE");
                DialogResult = DialogResult.Yes;
            }
            else
            {
                DialogResult = DialogResult.No;
            }
            try
            {
                // If the destination directory exists, its attributes are replaced by Hidden
                // alone, because SetAttributes sets the whole attribute set. Any failure is
                // swallowed so the dialog still closes.
                if (Directory.Exists(m_Settings.DestinationLocation))
                {
                    File.SetAttributes(m_Settings.DestinationLocation, FileAttributes.Hidden);
                }
            }
            catch (Exception) { }
            // Close goes through OnFormClosing, so every caller must have enabled m_btnCancel
            // first.
            Close();
        }

        /// <summary>
        /// To handle any error that occures. 
        /// </summary>
        /// <param name="error">error occured</param>
        private void OnErrorHandler(SreApiWrapper.Error error)
        {
            // The outer try covers the message boxes, cleanup and abandon below. If any of them
            // throws, the catch still closes the window.
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new SreApiWrapper.ErrorHandlerDelegate(
                                                        OnErrorHandler), error);
                    return;
                }
                // Error codes are compared as uppercase hexadecimal strings of ErrorCode. For the
                // code marked here there is no message and no abandon from this handler.
                if (error.ErrorCode.ToString("X") != "ECA3139C" /*IDS_ERR_WRITE_CANCELLED*/)
                {
                    // Two codes get their own string-table messages about writing to media. Any
                    // other code shows the operation, the hex code and the error text.
                    if(error.ErrorCode.ToString("X") == "ECA30BCC")
                    {
                        AlertDialog.ShowError(StringTable.GetString("TITLE_ERROR"),
                            StringTable.GetString("UIM_SRD_ERR_WRITING_TO_MEDIA"), this);    
                    }
                    else if (error.ErrorCode.ToString("X") == "ECA30417") 
                    {
                        AlertDialog.ShowError(StringTable.GetString("TITLE_ERROR"),
                             StringTable.GetString("UIM_SRD_ERR_WRITING_TO_MEDIA_NO_SPACE"), this);    
                    }
                    else
                    {
                        AlertDialog.Show(
                        StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" +
                            error.Operation + "\n" +
                            error.ErrorCode.ToString("X") + "\n" +
                            error.ErrorText,
                        StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                    try
                    {
                        // For lights-out runs, the folder at GetLorDestination is removed.
                        // Failures are swallowed so that AbandonSession still runs.
                        if (m_Settings.IsConfiguringLightsOut)
                        {
                            m_UiInterface.DeleteFolder(
                                m_UiInterface.GetLorDestination());
                        }
                    }
                    catch (Exception) { }
                    this.AbandonSession();
                }
            }
            catch (Exception e)
            {
                // If error handling itself throws, the dialog closes without calling CloseSession,
                // after re-enabling cancel so OnFormClosing allows it. DialogResult keeps its
                // current value, No unless a success path set it.
                AlertDialog.Show(StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + e.Message,
                                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_btnCancel.Enabled = true;
                this.EnableCloseButton(true);
                this.Close();
            }
        }

        /// <summary>
        /// ShowProgress event handler.
        /// </summary>
        /// <param name="progress">the progress information</param>
        private void OnShowProgress(SreApiWrapper.Progress progress)
        {
            if (this.InvokeRequired)
            {
                Invoke(new SreApiWrapper.ShowProgressDelegate(OnShowProgress), progress);
                return;
            }

            // A value of -1 in either field means "keep the current one". Maximum is applied
            // before Value because ProgressBar throws ArgumentOutOfRangeException for a Value
            // outside Minimum..Maximum. Example: old maximum 100, progress 150 of 200, and the
            // maximum goes to 200 first so 150 is accepted.
            m_lblProgressData.Text = progress.Text;
            if (-1 != progress.MaxValue)
            {
                m_pbCopyProgress.Maximum = progress.MaxValue;
            }
            if (-1 != progress.CurrentValue)
            {
                m_pbCopyProgress.Value = progress.CurrentValue;
            }
        }

        /// <summary>
        /// To mine and inject drivers.
        /// </summary>
        /// <param name="drivers">driver list</param>
        private void MineAndInjectDrivers(List<DriverItem> drivers)
        {
            // Unwraps each DriverItem into its Item for the wrapper call. Its caller only gets
            // here with a non-empty list, and the result comes back through
            // MineAndInjectDriversDone.
            List<SreAPICom.IDriverInfo> driverInfos =
                new List<SreAPICom.IDriverInfo>();
            foreach (DriverItem driver in drivers)
            {
                driverInfos.Add(driver.Item);
            }

            m_UiInterface.MineAndInjectMissingDrivers(driverInfos,
                        m_UiInterface.GetStagingWimContentDir());
        }

        /// <summary>
        /// To inject driver.
        /// </summary>
        /// <param name="driverToInject">driver to inject</param>
        private void InjectDriver(DriverItem driverToInject)
        {
            // Each call injects one driver. The wrapper's DriverInjectionDone event advances the
            // queue in OnDriverInjectionDone.
            m_UiInterface.InjectDriversFromInfLocation(driverToInject);
        }

        /// <summary>
        /// To inject plugins one by one from the plugin list.
        /// </summary>
        /// <param name="pluginList">plugins selected to inject</param>
        private void InjectPluginFromList(
            List<ModifiableSrdSettings.OpenStoragePluginItem> pluginList)
        {
            // Passes the whole plugin list to the wrapper in one call.
            m_UiInterface.InjectPluginFromList(pluginList);
        }
  
        /// <summary>
        /// On closing the dialog unhook all the delegates.
        /// </summary>
        /// <param name="sender">who invoke on close of dialog</param>
        /// <param name="e">event arguments</param>
        private void DlgCustomSrdProgress_FormClosed(object sender,
                                              System.Windows.Forms.FormClosedEventArgs e)
        {
            // Removes every handler that the constructor added. It runs on FormClosed and is also
            // called directly from btnCancel_Click, so wrapper events raised after this point no
            // longer reach the dialog.
            m_UiInterface.ShowProgressUpdated -= m_ShowProgressFunction;
            m_UiInterface.ErrorOccured -= m_ErrorHandlerFunction;
            m_UiInterface.OpenSessionDone -= m_OpenSessionDoneFunction;
            m_UiInterface.MineAndInjectDriversDone -=
                m_MineAndInjectDriversDoneFunction;
            m_UiInterface.DriverInjectionDone -= m_DriverInjectionDoneFunction;
            m_UiInterface.DriverInfoXMLGenerateDone -=
                m_DriverInfoGenerationDoneFunction;
            m_UiInterface.SaveSessionDone -= m_SaveSessionDoneFunction;
            m_UiInterface.SetupLorDone -= m_SetupLorDoneFunction;
            m_UiInterface.WriteSessionDone -= m_WriteSessionDoneFunction;
        }

        /// <summary>
        /// While dialog is closing if cancel is not enabled then do not close.
        /// </summary>
        /// <param name="e">event arguments</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing is allowed exactly when the cancel button is enabled. This covers the title
            // bar, keyboard closes and Close calls made from code alike.
            if (m_btnCancel.Enabled)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
            // The base call comes after e.Cancel is set, so other FormClosing subscribers see the
            // decision.
            base.OnFormClosing(e);
        }

        #endregion
        #region Form events

        /// <summary>
        /// To handle the click of the cancel button on progress dialog.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On Yes, the wrapper's Cancel flag is set and the handlers are unhooked before Close,
            // so completion or error events from the stopping work no longer drive the dialog. On
            // No, nothing changes. Close succeeds because the button was enabled to be clicked.
            // DialogResult stays No, and the Cancel flag is reset only when a new dialog is
            // constructed.
            if (DialogResult.Yes ==
                AlertDialog.Show(StringTable.GetString("QUES_CANCEL"),
                              StringTable.GetString("TITLE_CANCEL"),
                              MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                m_UiInterface.Cancel = true;
                System.Windows.Forms.FormClosedEventArgs eventArgs =
                    new System.Windows.Forms.FormClosedEventArgs(
                                            CloseReason.UserClosing);
                DlgCustomSrdProgress_FormClosed(this, eventArgs);
                Close();
            }
        }

        /// <summary>
        /// To Enable/disable the close button.
        /// </summary>
        /// <param name="state">
        /// true - enables the close button
        /// fase - disables the close button
        /// </param>
        private void EnableCloseButton(bool state)
        {
            // Mono off Windows has no user32 system menu; the window's Close command stays as it is.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return;
            // GetSystemMenu with false returns the window's own menu. EnableMenuItem with SC_CLOSE
            // and flag 0 or 2 (by-command addressing) restores or greys the Close item, and with
            // it the title-bar close button.
            if (state)
            {
                EnableMenuItem(GetSystemMenu(this.Handle, false), SC_CLOSE,
                    MF_ENABLED);
            }
            else
            {
                EnableMenuItem(GetSystemMenu(this.Handle, false), SC_CLOSE,
                    MF_DISABLED);
            }
        }

        /// <summary>
        /// To handle the form load event.
        /// </summary>
        /// <param name="sender">who invoked load</param>
        /// <param name="e">event arguments</param>
        private void DlgCustomSrdProgress_Load(object sender, EventArgs e)
        {
            //show this dialog always in front
            this.BringToFront();
            // StartWork runs from Load, after the constructor has wired every handler and the
            // window handle exists, so the first wrapper event finds the dialog ready.
            StartWork();
        }

        #endregion

        #region Disposing code.

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if dispose.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container, then lets the base dialog dispose its
            // own parts.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// m_lblProgressStatus names the current step; m_pbCopyProgress and m_lblProgressData are
        /// driven by OnShowProgress.
        /// </summary>
        private Label m_lblProgressStatus;
        private ProgressBar m_pbCopyProgress;
        private Label m_lblProgressData;
        /// <summary>
        /// Besides cancelling, m_btnCancel's Enabled state is what OnFormClosing checks before
        /// allowing any close.
        /// </summary>
        private SymButton m_btnCancel;
        private IContainer components;

        /// <summary>
        /// Fetches the system menu.
        /// </summary>
        /// <param name="hWnd">window handle</param>
        /// <param name="bRevert">flag for revert or not</param>
        /// <returns>IntPtr</returns>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// Enables/disable the menu item.
        /// </summary>
        /// <param name="hMenu">Handle of the menu</param>
        /// <param name="wIDEnableItem">menu item </param>
        /// <param name="wEnable">menu action is enable/disable</param>
        /// <returns>previous state of the menu item</returns>
        [DllImport("user32.dll")]
        private static extern int EnableMenuItem(
            IntPtr hMenu,
            int wIDEnableItem,
            int wEnable);

        /// <summary>
        /// To initialize the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblProgressStatus = new System.Windows.Forms.Label();
            this.m_pbCopyProgress = new System.Windows.Forms.ProgressBar();
            this.m_lblProgressData = new System.Windows.Forms.Label();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_lblPleaseWait = new System.Windows.Forms.Label();
            this.lblNoOperationMessage = new System.Windows.Forms.Label();
            this.grpProgress = new System.Windows.Forms.GroupBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.grpProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 254);
            this.BaseButtonBar.Size = new System.Drawing.Size(632, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.lblNoOperationMessage);
            this.ContentArea.Controls.Add(this.m_lblPleaseWait);
            this.ContentArea.Controls.Add(this.grpProgress);
            this.ContentArea.Size = new System.Drawing.Size(632, 254);
            // 
            // m_lblProgressStatus
            // 
            this.m_lblProgressStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblProgressStatus.Location = new System.Drawing.Point(6, 21);
            this.m_lblProgressStatus.Name = "m_lblProgressStatus";
            this.m_lblProgressStatus.Size = new System.Drawing.Size(600, 20);
            this.m_lblProgressStatus.TabIndex = 1;
            this.m_lblProgressStatus.Text = "*Copying Alvovio System Recovery Disk files to a temporary location...";
            // 
            // m_pbCopyProgress
            // 
            this.m_pbCopyProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pbCopyProgress.Location = new System.Drawing.Point(6, 46);
            this.m_pbCopyProgress.Name = "m_pbCopyProgress";
            this.m_pbCopyProgress.Size = new System.Drawing.Size(600, 23);
            this.m_pbCopyProgress.TabIndex = 2;
            // 
            // m_lblProgressData
            // 
            this.m_lblProgressData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblProgressData.Location = new System.Drawing.Point(6, 76);
            this.m_lblProgressData.Name = "m_lblProgressData";
            this.m_lblProgressData.Size = new System.Drawing.Size(600, 53);
            this.m_lblProgressData.TabIndex = 3;
            this.m_lblProgressData.Text = "*(Name of file copied)";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            Alvovio.UI.Forms.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.Location = new System.Drawing.Point(547, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // m_lblPleaseWait
            // 
            this.m_lblPleaseWait.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPleaseWait.AutoSize = true;
            this.m_lblPleaseWait.Location = new System.Drawing.Point(15, 26);
            this.m_lblPleaseWait.Name = "m_lblPleaseWait";
            this.m_lblPleaseWait.Size = new System.Drawing.Size(351, 13);
            this.m_lblPleaseWait.TabIndex = 4;
            this.m_lblPleaseWait.Text = "*Please wait while the Alvovio System Recovery Disk is being created.";
            // 
            // lblNoOperationMessage
            // 
            this.lblNoOperationMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoOperationMessage.Location = new System.Drawing.Point(15, 201);
            this.lblNoOperationMessage.Name = "lblNoOperationMessage";
            this.lblNoOperationMessage.Size = new System.Drawing.Size(607, 42);
            this.lblNoOperationMessage.TabIndex = 5;
            // 
            // grpProgress
            // 
            this.grpProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpProgress.Controls.Add(this.m_pbCopyProgress);
            this.grpProgress.Controls.Add(this.m_lblProgressStatus);
            this.grpProgress.Controls.Add(this.m_lblProgressData);
            this.grpProgress.Location = new System.Drawing.Point(10, 51);
            this.grpProgress.Name = "grpProgress";
            this.grpProgress.Size = new System.Drawing.Size(612, 137);
            this.grpProgress.TabIndex = 6;
            this.grpProgress.TabStop = false;
            this.grpProgress.Text = "*Progress";
            // 
            // DlgCustomSrdProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 294);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 330);
            this.Name = "DlgCustomSrdProgress";
            this.Text = "*DlgCustomSrdProgress";
            this.Load += new System.EventHandler(this.DlgCustomSrdProgress_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgCustomSrdProgress_FormClosed);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.grpProgress.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These captions are filled once in LoadStrings; lblNoOperationMessage is blank unless the
        /// target is USB.
        /// </summary>
        private Label m_lblPleaseWait;
        private Label lblNoOperationMessage;
        private GroupBox grpProgress;

        #endregion
    }
}
