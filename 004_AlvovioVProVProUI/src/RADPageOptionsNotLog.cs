/*
 * Edits the log-file notification handler held by the connection's protector. Load fetches the
 * handler under one key and maps its type bit flags into three check boxes, its priority filter
 * into a combo, and its path and size limit into the text box and spinner. Apply checks access,
 * validates the path and size, writes the filters, size and path into the same handler object,
 * stores it back under that key, then sends a test notification. The initialized flag, set at the
 * end of Load, stops change events from marking the page dirty while Load fills it in. Until Load
 * has run, Apply returns true without saving anything. Picking the "no messages" priority clears
 * and disables the check boxes; picking another priority puts their saved states back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using NotifyHandler;
using VProAuto;
using VProObj;
using Alvovio.UI.Controls;

namespace Alvovio.VPro.VProUI
{
    public class RADPageOptionsNotLog : RandomAccessDialogPage
    {
        #region Constants

        /// <summary>
        /// Key used both to read the handler in Load and to write it back in Apply, so the two must
        /// match.
        /// </summary>
        private const string CLSID_NOTIFY_HANDLER_LOGFILE = "{DEA10B34-4AC8-4EF6-8D29-2EB23F552FC9}";

        #endregion

        #region Variables
        #region Display
        private System.ComponentModel.IContainer components;
        private CheckBox m_checkInformation;
        private CheckBox m_checkWarnings;
        private CheckBox m_checkErrors;
        private ComboBox m_cbPriority;
        private Label m_labelPriority;
        private Label m_labelFile;
        private TextBox m_tbFile;
        private Label m_labelMaxSize;
        private Label m_labelKB;
        private NumericUpDown m_nudMaxSize;
        private bool browseHidden = true;
        private SymButton m_btnBrowse;
        private GroupBox m_gbPriorityLevel;
        #endregion


        #region Other Member Variables
        /// <summary>
        /// Set at the end of Load even when Load hit an error. Before that, change handlers skip
        /// DlgParent.NotifyDataChanged and Apply saves nothing.
        /// </summary>
        bool initialized;
        protected VProConnection m_Connection;
        /// <summary>
        /// Fetched in Load and changed in place by Apply before being stored back through the
        /// NotificationHandler indexer.
        /// </summary>
        protected INotifyHandler m_Handler;

        /// <summary>
        /// Check states remembered when the None priority disables the boxes, and restored when
        /// another priority is picked.
        /// </summary>
        private bool m_bErrorCheck = true;
        private bool m_bWarningCheck = true;
        private bool m_bInfoCheck = true;

        /// <summary>
        /// Combo items are compared by reference against SelectedItem, so these exact instances
        /// must be the ones added to the combo. None carries NOTIFY_PRIORITY_UNKNOWN.
        /// </summary>
        private NotificationPriorityItem m_npiNone;
        private NotificationPriorityItem m_npiHigh;
        private NotificationPriorityItem m_npiMedium;
        private NotificationPriorityItem m_npiLow;

        private int m_iMaxSize;

        #endregion Other Member Variables
        #endregion Variables

        #region Constructors
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The "*" texts are replaced by LoadStrings. The spinner is limited to 100–1048576 and
        /// starts at 100, and the same bounds are checked again in the Leave handler and in Apply.
        /// </summary>
        private void InitializeComponent()
        {
            m_checkInformation = new CheckBox();
            m_checkWarnings = new CheckBox();
            m_checkErrors = new CheckBox();
            m_cbPriority = new ComboBox();
            m_labelPriority = new Label();
            m_labelFile = new Label();
            m_tbFile = new TextBox();
            m_labelMaxSize = new Label();
            m_labelKB = new Label();
            m_nudMaxSize = new NumericUpDown();
            m_btnBrowse = new SymButton();
            m_gbPriorityLevel = new GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudMaxSize)).BeginInit();
            this.m_gbPriorityLevel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_checkInformation
            // 
            this.m_checkInformation.AutoSize = true;
            this.m_checkInformation.Location = new System.Drawing.Point(21, 118);
            this.m_checkInformation.Name = "m_checkInformation";
            this.m_checkInformation.Size = new System.Drawing.Size(83, 18);
            this.m_checkInformation.TabIndex = 9;
            this.m_checkInformation.Text = "*Information";
            this.m_checkInformation.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_checkWarnings
            // 
            this.m_checkWarnings.AutoSize = true;
            this.m_checkWarnings.Location = new System.Drawing.Point(21, 94);
            this.m_checkWarnings.Name = "m_checkWarnings";
            this.m_checkWarnings.Size = new System.Drawing.Size(76, 18);
            this.m_checkWarnings.TabIndex = 8;
            this.m_checkWarnings.Text = "*Warnings";
            this.m_checkWarnings.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_checkErrors
            // 
            this.m_checkErrors.AutoSize = true;
            this.m_checkErrors.Location = new System.Drawing.Point(21, 70);
            this.m_checkErrors.Name = "m_checkErrors";
            this.m_checkErrors.Size = new System.Drawing.Size(60, 18);
            this.m_checkErrors.TabIndex = 7;
            this.m_checkErrors.Text = "*Errors";
            this.m_checkErrors.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_cbPriority
            // 
            this.m_cbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPriority.FormattingEnabled = true;
            this.m_cbPriority.Location = new System.Drawing.Point(7, 38);
            this.m_cbPriority.Name = "m_cbPriority";
            this.m_cbPriority.Size = new System.Drawing.Size(250, 22);
            this.m_cbPriority.TabIndex = 6;
            this.m_cbPriority.SelectedIndexChanged += new System.EventHandler(this.OnPriorityChanged);
            // 
            // m_labelPriority
            // 
            this.m_labelPriority.AutoSize = true;
            this.m_labelPriority.Location = new System.Drawing.Point(7, 21);
            this.m_labelPriority.Name = "m_labelPriority";
            this.m_labelPriority.Size = new System.Drawing.Size(115, 14);
            this.m_labelPriority.TabIndex = 5;
            this.m_labelPriority.Text = "*Minimum priority level:";
            // 
            // m_labelFile
            // 
            this.m_labelFile.AutoSize = true;
            this.m_labelFile.Location = new System.Drawing.Point(7, 166);
            this.m_labelFile.Name = "m_labelFile";
            this.m_labelFile.Size = new System.Drawing.Size(89, 14);
            this.m_labelFile.TabIndex = 10;
            this.m_labelFile.Text = "*Log file location:";
            // 
            // m_tbFile
            // 
            this.m_tbFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_tbFile.Location = new System.Drawing.Point(10, 183);
            this.m_tbFile.Name = "m_tbFile";
            this.m_tbFile.Size = new System.Drawing.Size(221, 20);
            this.m_tbFile.TabIndex = 11;
            this.m_tbFile.TextChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_labelMaxSize
            // 
            this.m_labelMaxSize.AutoSize = true;
            this.m_labelMaxSize.Location = new System.Drawing.Point(7, 213);
            this.m_labelMaxSize.Name = "m_labelMaxSize";
            this.m_labelMaxSize.Size = new System.Drawing.Size(98, 14);
            this.m_labelMaxSize.TabIndex = 12;
            this.m_labelMaxSize.Text = "*Maximum file size:";
            // 
            // m_labelKB
            // 
            this.m_labelKB.AutoSize = true;
            this.m_labelKB.Location = new System.Drawing.Point(96, 233);
            this.m_labelKB.Name = "m_labelKB";
            this.m_labelKB.Size = new System.Drawing.Size(25, 14);
            this.m_labelKB.TabIndex = 14;
            this.m_labelKB.Text = "*KB";
            // 
            // m_nudMaxSize
            // 
            this.m_nudMaxSize.Location = new System.Drawing.Point(10, 230);
            this.m_nudMaxSize.Maximum = new decimal(new int[] {
            1048576,
            0,
            0,
            0});
            this.m_nudMaxSize.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_nudMaxSize.Name = "m_nudMaxSize";
            this.m_nudMaxSize.Size = new System.Drawing.Size(82, 20);
            this.m_nudMaxSize.TabIndex = 15;
            this.m_nudMaxSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_nudMaxSize.ValueChanged += new System.EventHandler(this.m_nudMaxSize_ValueChanged);
            this.m_nudMaxSize.Leave += new System.EventHandler(this.m_nudMaxSize_Leave);
            this.m_nudMaxSize.KeyDown += new KeyEventHandler(this.m_nudMaxSize_KeyDown);
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(238, 182);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 16;
            this.m_btnBrowse.Text = "*Bro&wse...";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_gbPriorityLevel
            // 
            this.m_gbPriorityLevel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.m_gbPriorityLevel.Controls.Add(this.m_checkErrors);
            this.m_gbPriorityLevel.Controls.Add(this.m_checkWarnings);
            this.m_gbPriorityLevel.Controls.Add(this.m_checkInformation);
            this.m_gbPriorityLevel.Controls.Add(this.m_cbPriority);
            this.m_gbPriorityLevel.Controls.Add(this.m_labelPriority);
            this.m_gbPriorityLevel.Location = new System.Drawing.Point(7, 7);
            this.m_gbPriorityLevel.Name = "m_gbPriorityLevel";
            this.m_gbPriorityLevel.Size = new System.Drawing.Size(322, 147);
            this.m_gbPriorityLevel.TabIndex = 17;
            this.m_gbPriorityLevel.TabStop = false;
            this.m_gbPriorityLevel.Text = "*Priority Level";
            // 
            // RADPageOptionsNotLog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_gbPriorityLevel);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_nudMaxSize);
            this.Controls.Add(this.m_labelKB);
            this.Controls.Add(this.m_labelMaxSize);
            this.Controls.Add(this.m_tbFile);
            this.Controls.Add(this.m_labelFile);
            this.HeaderDescription = "LABEL_OPTIONS_NOTIFY_LOGFILE_DESC";
            this.HeaderTitle = "SHORT_NAME_LOG_FILE_NOTIFICATION";
            this.Name = "RADPageOptionsNotLog";
            this.PageGroup = "TAB_AGENTPP_NOTIFICATIONS";
            this.PageTitle = "SHORT_NAME_LOG_FILE_NOTIFICATION";
            this.Size = new System.Drawing.Size(340, 278);
            this.Load += new System.EventHandler(this.RADPageOptionsNotLog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_nudMaxSize)).EndInit();
            this.m_gbPriorityLevel.ResumeLayout(false);
            this.m_gbPriorityLevel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Ctors
        public RADPageOptionsNotLog( VProConnection conn )
        {
            this.m_Connection = conn;
            InitializeComponent();
            // Must follow InitializeComponent because it sets control texts and creates the
            // priority items that Load adds to the combo.
            LoadStrings();
        }
        #endregion Ctors

        #region LocalizeText
        /// <summary>
        /// Purpose: Localize: User Interface Strings.
        /// </summary>
        public override void LocalizeText()
        {
        }
        #endregion LocalizeText

        #region LoadStrings
        /// <summary>
        /// Replaces the designer's placeholder texts with strings from StringTable and builds the
        /// four priority items used by Load, Apply and OnPriorityChanged.
        /// </summary>
        private void LoadStrings()
        {
            PageTitle = StringTable.GetString("SHORT_NAME_LOG_FILE_NOTIFICATION");
            PageGroup = StringTable.GetString("TAB_AGENTPP_NOTIFICATIONS");

            HeaderTitle = StringTable.GetString("SHORT_NAME_LOG_FILE_NOTIFICATION");
            HeaderDescription = StringTable.GetString("LABEL_OPTIONS_NOTIFY_LOGFILE_DESC");

            m_gbPriorityLevel.Text = StringTable.GetString("LABEL_NOTIFY_PRIORITY_LEVEL");
            m_labelPriority.Text = StringTable.GetString("LABEL_NOTIFY_MIN_PRIORITY_LEVEL");
            m_checkErrors.Text = StringTable.GetString("LABEL_NOTIFY_ERRORS");
            m_checkWarnings.Text = StringTable.GetString("LABEL_NOTIFY_WARNINGS");
            m_checkInformation.Text = StringTable.GetString("LABEL_NOTIFY_INFORMATION");

            m_npiNone = new NotificationPriorityItem(StringTable.GetString("LABEL_NO_MESSAGES"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_UNKNOWN);
            m_npiHigh = new NotificationPriorityItem(StringTable.GetString("LABEL_HIGH"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH);
            m_npiMedium = new NotificationPriorityItem(StringTable.GetString("LABEL_MEDIUM"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM);
            m_npiLow = new NotificationPriorityItem(StringTable.GetString("LABEL_LOW"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW);
            Text = StringTable.GetString("TITLE_LOG_FILE_NOTIFICATION_PROP");
            m_labelFile.Text = StringTable.GetString("LABEL_LOG_FILE_LOCATION");
            m_labelMaxSize.Text = StringTable.GetString("LABEL_MAX_FILE_SIZE");
            m_labelKB.Text = StringTable.GetString("LABEL_KB");
            m_btnBrowse.Text = StringTable.GetString("BUTTON_BROWSE");
        }
        # endregion LoadStrings

        #region RADPageOptionsNotLog_Load
        private void RADPageOptionsNotLog_Load(object sender, EventArgs e)
        {
            try
            {
                // The items are added before the handler is read so that the SelectedItem
                // assignments below find them. The list order is Low, Medium, High, None.
                m_cbPriority.Items.AddRange(new NotificationPriorityItem[] { m_npiLow, m_npiMedium, m_npiHigh, m_npiNone });

                // The cast gives null if no handler is stored under the key or it is not an
                // INotifyLog, and the whole block below is then skipped.
                m_Handler = m_Connection.Protector.NotificationHandler[CLSID_NOTIFY_HANDLER_LOGFILE] as NotifyHandler.INotifyLog;
                if (null != m_Handler)
                {
                    // Each box is checked when its bit is set in TypeFilter. For example, a filter
                    // with the ERROR and INFO bits gives Errors and Information checked and
                    // Warnings clear.
                    if (null != m_checkErrors)
                        m_checkErrors.Checked = ((int)m_Handler.TypeFilter & (int)VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR) == (int)VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR;
                    if (null != m_checkWarnings)
                        m_checkWarnings.Checked = ((int)m_Handler.TypeFilter & (int)VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING) == (int)VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING;
                    if (null != m_checkInformation)
                        m_checkInformation.Checked = ((int)m_Handler.TypeFilter & (int)VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO) == (int)VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO;

                    // Any value other than Low, Medium or High, UNKNOWN included, selects None.
                    // Setting SelectedItem fires OnPriorityChanged, which runs before initialized
                    // is set and so does not mark the page dirty.
                    if ((int)m_Handler.PriorityFilter == ((int)VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW))
                        m_cbPriority.SelectedItem = m_npiLow;
                    else if ((int)m_Handler.PriorityFilter == ((int)VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM))
                        m_cbPriority.SelectedItem = m_npiMedium;
                    else if ((int)m_Handler.PriorityFilter == ((int)VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH))
                        m_cbPriority.SelectedItem = m_npiHigh;
                    else
                        m_cbPriority.SelectedItem = m_npiNone;

                    // With no type checked nothing would be logged, so None is shown, which also
                    // disables the boxes through OnPriorityChanged.
                    if (!(m_checkErrors.Checked || m_checkWarnings.Checked || m_checkInformation.Checked) && m_cbPriority.SelectedItem != m_npiNone)
                        m_cbPriority.SelectedItem = m_npiNone;
                }

                NotifyHandler.INotifyLog logSettings = null;

                if (null != m_Handler)
                    logSettings = (NotifyHandler.INotifyLog)m_Handler;

                if (null != logSettings)
                {
                    // The two parts are joined with no separator added. For example, FilePath
                    // "C:\Logs\" and FileName "app.log" show as "C:\Logs\app.log". Apply strips
                    // the same FileName back off.
                    m_tbFile.Text = logSettings.FilePath + logSettings.FileName;
                    // A stored size outside the spinner's 100–1048576 range makes the Value setter
                    // throw, which lands in the catch after the path text has already been set.
                    m_nudMaxSize.Value = System.Convert.ToInt32(logSettings.MaxSize.ToString());
                    m_iMaxSize = logSettings.MaxSize.ToString().Length;
                }

                m_nudMaxSize.ValueChanged += new EventHandler(m_nudMaxSize_ValueChanged);

            }
            catch (Exception ex)
            {
                // The error is reported but initialized is still set below, so the page stays
                // usable with whatever was filled in.
                Result res = new Result("ERR_AGENT_PROPERTIES");
                VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
            }

            initialized = true;
        }
        #endregion RADPageOptionsNotLog_Load

        #region Apply Button
        /// <summary>
        /// Returns false at the first failed step and leaves isDirty unchanged. The steps run in
        /// order: access lock, path checks, writing the filters and size into the handler, storing
        /// the handler, then the test notification.
        /// </summary>
        public override bool Apply()
        {
            if (!initialized)
                return true;

            // Abort if we can't grab the read/write lock.
            if (!UIMainUtils.CheckControlAccess(m_Connection, null))
                return false;

            if (m_tbFile.Text.Length == 0)
            {
                AlertDialog.Show(StringTable.GetString("ERR_LOG_FILE_LOCATION_REQUIRED"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_tbFile.Focus();
                return false;
            }
            else
            {
                string path = m_tbFile.Text;
                // Only local paths are supported.
                if (path.StartsWith(@"\"))
                {
                    // A leading backslash, as in "\\host\share\log", is rejected before any
                    // location lookup.
                    AlertDialog.Show(StringTable.GetString("ERR_LOG_FILE_NETWORK_LOCATION"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_tbFile.Focus();
                    return false;
                }
                // GetLocationType can rewrite path through ref; the rewritten value is what later
                // gets validated and expanded. If it returns null, the shared template location is
                // used.
                FolderLocation loc = ProtectorUtils.GetLocationType(m_Connection, ref path);
                if (null == loc)
                    loc = ProtectorUtils.s_FolderLocTemplate;

                if (null != loc)
                {
                    // Path is set on the object returned by Copy(), not on the location or
                    // template returned above.
                    loc = (FolderLocation)((IFolderLocation)loc).Copy();
                    loc.Path = path;
                }

                bool bCreateFolder = false;
                LocationConstraints constraints = new LocationConstraints();
                constraints.Context = eLOCATION_CONTEXT.eLOCATION_CONTEXT_OTHER;
                // A new GUID FileSpec is set on each Apply before the filename for the constraints
                // is read. ExternalLocation uses DisplayFilename; other locations use
                // NextFilename.
                loc.FileSpec = System.Guid.NewGuid().ToString();
                constraints.Filename = loc is ExternalLocation ? loc.DisplayFilename : loc.NextFilename;

                if (!ProtectorUtils.ValidateLocation(m_Connection, ParentForm, loc, constraints, ref bCreateFolder, null))
                {
                    m_tbFile.Focus();
                    return false;
                }

                if (!ProtectorUtils.AreFolderCharactersValid(path, Text))
                {
                    m_tbFile.Focus();
                    return false;
                }

                try
                {
                    // Expands the path to a full one; for example, "C:\Logs\..\Temp\" becomes
                    // "C:\Temp\". Invalid characters or format make GetFullPath throw, which shows
                    // the error below.
                    m_tbFile.Text = System.IO.Path.GetFullPath(path);
                }
                catch
                {
                    AlertDialog.Show(this,
                        StringTable.Format("UIM_ERR_INVALID_PATH_SPECIFIED", m_tbFile.Text),
                        Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    m_tbFile.Focus();

                    return false;
                }


            }

            try
            {
                // Mirrors Load: if no type is checked, the priority saved is None.
                if (!(m_checkErrors.Checked || m_checkWarnings.Checked || m_checkInformation.Checked))
                    m_cbPriority.SelectedItem = m_npiNone;

                NotificationPriorityItem npi = m_cbPriority.SelectedItem as NotificationPriorityItem;
                if (null != npi)
                    m_Handler.PriorityFilter = npi.Priority;

                // Each unchecked box contributes UNKNOWN to the OR. For example, Errors and
                // Information checked gives ERROR | UNKNOWN | INFO.
                m_Handler.TypeFilter =
                    (m_checkErrors.Checked ? VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR : VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_UNKNOWN) |
                    (m_checkWarnings.Checked ? VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING : VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_UNKNOWN) |
                    (m_checkInformation.Checked ? VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO : VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_UNKNOWN);

                NotifyHandler.INotifyLog logSettings = null;

                if (null != m_Handler)
                {
                    logSettings = (NotifyHandler.INotifyLog)m_Handler;

                    try
                    {
                        // If the value is out of range or the text is empty, the stored size is
                        // put back in the spinner and MaxSize is left alone. Apply still
                        // continues, and only a failed conversion returns false.
                        uint sizeVal = System.Convert.ToUInt32(m_nudMaxSize.Value);
                        if (sizeVal < 100 || sizeVal > 1048576 || m_nudMaxSize.Text.Length == 0)
                        {
                            AlertDialog.Show(StringTable.Format("ERR_NUMBER_NOT_IN_RANGE",
                                            100, 1048576), Text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            m_nudMaxSize.Focus();
                            m_nudMaxSize.Value = System.Convert.ToInt32(logSettings.MaxSize.ToString());
                        }
                        else
                        {
                            logSettings.MaxSize = sizeVal;
                        }
                    }
                    catch
                    {
                        // Reached when the conversion to uint throws; this aborts Apply.
                        AlertDialog.Show(StringTable.Format("ERR_NUMBER_NOT_IN_RANGE",
                                            1, 999999999), Text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        m_nudMaxSize.Focus();
                        return false;
                    }

                    // FileName is not set here. Loading shows FilePath and FileName joined together,
                    // so a trailing stored FileName is removed before the text goes into FilePath.
                    string filePath = m_tbFile.Text;
                    string fileName = logSettings.FileName;
                    if (!String.IsNullOrEmpty(fileName) && filePath.EndsWith(fileName, StringComparison.OrdinalIgnoreCase))
                        filePath = filePath.Substring(0, filePath.Length - fileName.Length);
                    logSettings.FilePath = filePath;
                }
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_VALIDATING_SETTINGS");
                VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);

                return false;
            }

            try
            {
                // Stores the changed handler back under the same key it was read from.
                m_Connection.Protector.NotificationHandler[CLSID_NOTIFY_HANDLER_LOGFILE] = m_Handler;
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            try
            {
                // A low-priority information message is sent through the new settings. If it
                // fails, Yes accepts the settings anyway, and No returns false even though the
                // handler has already been stored.
                m_Connection.Protector.Notify(VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO, VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW, 0,
                     StringTable.GetString("NOTIFY_TEST_SUBJECT"), StringTable.GetString("NOTIFY_TEST_SOURCE"));
            }
            catch (Exception ex)
            {
                if (DialogResult.Yes != AlertDialog.Show(StringTable.Format("ERR_TESTING_NOTIFY_SETTINGS", VProUtils.GetErrorMessage(ex.Message, false)),
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return false;
                }
            }

            // Cleared only after every step succeeded or the user accepted a failed test.
            isDirty = false;
            return true;
        }
        #endregion

        #region Changed Events

        /// <summary>
        /// Shared by the check boxes and the path text box. It reports a change only after Load has
        /// finished.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            if (initialized)
                DlgParent.NotifyDataChanged(this);
        }

        /// <summary>
        /// The Enabled state of the Errors box shows whether states are already saved. They are
        /// saved only while the boxes are enabled, so picking None twice does not overwrite them
        /// with the cleared values. For example, with Errors and Warnings checked, None saves true,
        /// true, false and clears all three boxes; High then restores them. Clearing the boxes also
        /// fires OnChanged.
        /// </summary>
        private void OnPriorityChanged(object sender, EventArgs e)
        {
            bool enableCheck = false;
            NotificationPriorityItem npi = m_cbPriority.SelectedItem as NotificationPriorityItem;
            if (npi == m_npiNone)
            {
                enableCheck = false;
                if (m_checkErrors.Enabled)
                {
                    m_bErrorCheck = m_checkErrors.Checked;
                    m_bWarningCheck = m_checkWarnings.Checked;
                    m_bInfoCheck = m_checkInformation.Checked;
                    m_checkErrors.Checked = false;
                    m_checkWarnings.Checked = false;
                    m_checkInformation.Checked = false;
                }
            }
            else
            {
                enableCheck = true;
                if (!m_checkErrors.Enabled)
                {
                    m_checkErrors.Checked = m_bErrorCheck;
                    m_checkWarnings.Checked = m_bWarningCheck;
                    m_checkInformation.Checked = m_bInfoCheck;
                }
            }

            m_checkErrors.Enabled = enableCheck;
            m_checkWarnings.Enabled = enableCheck;
            m_checkInformation.Enabled = enableCheck;

            if (initialized)
                DlgParent.NotifyDataChanged(this);
        }

        private void m_nudMaxSize_ValueChanged(object sender, EventArgs e)
        {
            if (initialized)
                DlgParent.NotifyDataChanged(this);
        }

        #endregion Changed Events

        #region Browse Button
        /// <summary>
        /// A case-insensitive compare of the local machine name with ConnectedComputer decides
        /// where the browser starts: Network Neighborhood when they differ, Desktop otherwise. The
        /// current text is passed in, a null result leaves the text unchanged, and a new value
        /// fires OnChanged.
        /// </summary>
        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                bool bRemoteConnection = !(0 == String.Compare(System.Environment.MachineName, m_Connection.Protector.ConnectedComputer, true));

                FolderID folderID = FolderID.Desktop;

                if (bRemoteConnection)
                    folderID = FolderID.NetworkNeighborhood;

                string chosenPath = ProtectorUtils.ShellBrowseForFolder(ParentForm, StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION"),
                                        BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle, folderID, browseHidden, m_tbFile.Text);
                if (null != chosenPath)
                    m_tbFile.Text = chosenPath;
            }
            catch (Exception ex)
            {

                Result res = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, res, ex.Message, VProUtils.MessageFlags.Error);
            }

        }
        #endregion

        #region Media Size
        /// <summary>
        /// Pulls the spinner back into 100–1048576 when focus leaves it: empty text becomes 100,
        /// values below become 100, and values above become 1048576. Then it shows the range error
        /// and refocuses the spinner.
        /// </summary>
        private void m_nudMaxSize_Leave(object sender, EventArgs e)
        {

            int iMaxSize = m_nudMaxSize.Text.Length;

            if (m_nudMaxSize.Value < 100 || m_nudMaxSize.Value > 1048576 || iMaxSize == 0)
            {
                if (iMaxSize == 0)
                {
                    m_nudMaxSize.Text = "100";
                    m_nudMaxSize.Value = 100;
                }
                else if (m_nudMaxSize.Value < 100)
                {
                    m_nudMaxSize.Value = 100;
                }
                else
                {
                    m_nudMaxSize.Value = 1048576;
                }

                AlertDialog.Show(StringTable.Format("ERR_NUMBER_NOT_IN_RANGE",
                    100, 1048576), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_nudMaxSize.Focus();

            }
        }

        /// <summary>
        /// Marks the page changed on any key press, so typed text that has not yet been committed
        /// to Value still enables Apply.
        /// </summary>
        private void m_nudMaxSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (initialized)
                DlgParent.NotifyDataChanged(this);

        }
        #endregion  

    }
}
