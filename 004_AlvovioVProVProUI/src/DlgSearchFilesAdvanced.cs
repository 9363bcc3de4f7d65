/*
 * Shows an advanced search dialog that turns file name, folder, date and size choices into a
 * RestoreSelector, and turns an existing selector back into those choices. The constructor runs
 * InitializeComponent and then LocalizeText, which loads the localized operator and unit strings
 * and fills the drop-downs, including a look-in list built from the local fixed drives, their
 * volumes, predefined folders and a browse entry. A caller sets SearchSelector before showing the
 * dialog. OnLoad decodes that selector into the controls, and OK_Click builds a new selector that
 * the caller reads back from the same property. The localized operator strings are the keys that
 * both directions compare combo box text against, and m_bCancelClose lets OK_Click keep the dialog
 * open when a folder is rejected.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.VPro;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using VProObj;
using VProAuto;
using FileBackup;
using Alvovio.VPro.VProUI;
using Microsoft.Win32;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Dialog for the advanced file search options.
    /// </summary>
    public class DlgSearchFilesAdvanced : BaseDialog
    {
        /// <summary>
        /// Sentinel start for an open-ended "before" range. OK_Click stores it as the start, and
        /// OnLoad recognises "before" by comparing the local start against this exact value.
        /// </summary>
        static private DateTime m_dtMin = new DateTime(1900, 1, 1);
        /// <summary>
        /// Sentinel end for an open-ended "after" range. OnLoad detects "after" by an exact match
        /// against this value, after the On and Before tests have failed.
        /// </summary>
        static private DateTime m_dtMax = new DateTime(9000, 1, 1);

        private SymButton m_btnOK;
        private SymButton m_btnCancel;

        /// <summary>
        /// Set by OK_Click when validation fails. The OK button carries DialogResult.OK and
        /// OK_Click also calls Close, so the form would close anyway. FormClosing reads this flag
        /// to cancel that close, then clears it so the next close attempt is not blocked.
        /// </summary>
        bool m_bCancelClose = false;

        /// <summary>
        /// Becomes true only after LocalizeText has run to the end. If an exception cuts the run
        /// short, the flag stays false and a later call tries again.
        /// </summary>
        bool m_bLocalizedCalled = false;

        /// <summary>
        /// Passed to ProtectorUtils when looking up volumes for the look-in list and when checking
        /// whether a chosen folder is on a fixed drive.
        /// </summary>
        private VProConnection m_Connection;
        private IProtectorAuto m_Protector;

        private System.ComponentModel.IContainer components;
        private ComboBox m_cobFolderName;
        private Label m_lblFolderName;
        private Label m_lblFileName;
        private CheckBox m_chbIncludeSubfolders;
        private Label m_lblFileTime;
        private Label m_lblFileSize;
        private ComboBox m_cbFileSizeUnit2;
        private NumericUpDown m_numFileSize2;
        private ComboBox m_cbFileSizeOperator;
        private ComboBox m_cbFileSizeUnit1;
        private DateTimePicker m_dtFileTime2;
        private DateTimePicker m_dtFileTime1;
        private TextBox m_tbFileName;
        private NumericUpDown m_numFileSize1;
        private DateTimePicker m_dtFileDate2;
        private DateTimePicker m_dtFileDate1;
        private ComboBox m_cbFileTimeOperator;
        private ComboBox m_cbFileNameOperator;
        private Label m_lblNote;
        private FolderBrowserDialog m_folderBrowserDialog;
        /// <summary>
        /// Constructor...
        /// </summary>
        public DlgSearchFilesAdvanced(VProConnection vProConn)
        {
            // The connection is stored even when null. m_Protector is read from it only when a
            // connection is given, so with a null connection m_Protector stays null.
            m_Connection = vProConn;
            if (vProConn != null)
            {
                m_Protector = m_Connection.Protector;
            }

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must follow InitializeComponent, because LocalizeText writes to the labels and combo
            // boxes that InitializeComponent creates.
            LocalizeText();
        }

        // Localize
        private string m_sOPERATOR_CONTAINS;
        /// <summary>
        /// These operator strings are both the items shown in the combo boxes and the values that
        /// OnLoad, OK_Click and the SelectedIndexChanged handlers compare the combo text against.
        /// If an item text differs from its field, none of the operator branches match.
        /// </summary>
        private string m_sOPERATOR_EQUALS;
        private string m_sOPERATOR_STARTS_WITH;
        private string m_sOPERATOR_ENDS_WITH;
        /// <summary>
        /// The look-in entries in display order. Index 0 is the "local drives" entry with folder
        /// name "*". OnLoad and FolderName_SelectionChangeCommitted fall back to index 0 as the
        /// default choice.
        /// </summary>
        private ArrayList m_alLookIn;

        private string m_sOPERATOR_DATETIME_ANY_TIME;
        private string m_sOPERATOR_DATETIME_ON;
        private string m_sOPERATOR_DATETIME_BEFORE;
        private string m_sOPERATOR_DATETIME_AFTER;
        /// <summary>
        /// The date Between and size Between fields load the same string key. They never clash,
        /// because each is only compared with the text of its own combo box.
        /// </summary>
        private string m_sOPERATOR_DATETIME_BETWEEN;

        private string m_sOPERATOR_FILESIZE_ANY_SIZE;
        private string m_sOPERATOR_FILESIZE_LESS_THAN;
        private string m_sOPERATOR_FILESIZE_GREATER_THAN;
        private string m_sOPERATOR_FILESIZE_BETWEEN;
        private string m_sMSG_KILOBYTES;
        private string m_sMSG_MEGABYTES;
        private string m_sMSG_GIGABYTES;
        /// <summary>
        /// Binary multipliers used to turn a size count and unit into bytes and back. 1024 * 1024 *
        /// 1024 is 1,073,741,824, which still fits in int before it is widened to ulong.
        /// </summary>
        private ulong m_ulKilo = 1024;
        private ulong m_ulMega = 1024 * 1024;
        private ulong m_ulGiga = 1024 * 1024 * 1024;

        /// <summary>
        /// Replaces the designer placeholder texts and items with localized strings and builds the
        /// look-in list. Each combo box is cleared before it is filled, so the designer items such
        /// as "Does not contain" never reach the user. Any exception is swallowed, which leaves the
        /// remaining controls with their placeholder text.
        /// </summary>
        public override void LocalizeText()
        {
            // After one complete run, later calls return at once. This keeps the look-in list and
            // the volume lookups from being rebuilt.
            if (m_bLocalizedCalled)
            {
                return;
            }
            
            try 
            {
                // General...
                this.Text = StringTable.GetString("UIM_TITLE_WINDOW_ADVANCED_SRCH_OPTIONS");
                
                this.m_folderBrowserDialog.Description = StringTable.GetString("UIM_TITLE_BROWSE_FOLDER_TO_SEARCH");

                m_sOPERATOR_CONTAINS = StringTable.GetString("UIM_DROPLIST_CONTAINS");
                m_sOPERATOR_EQUALS = StringTable.GetString("UIM_DROPLIST_IS");
                m_sOPERATOR_STARTS_WITH = StringTable.GetString("UIM_DROPLIST_STARTS_WITH");
                m_sOPERATOR_ENDS_WITH = StringTable.GetString("UIM_DROPLIST_ENDS_WITH");

                m_sOPERATOR_DATETIME_ANY_TIME = StringTable.GetString("UIM_DROPLIST_ANY_TIME");
                m_sOPERATOR_DATETIME_ON = StringTable.GetString("UIM_DROPLIST_ON");
                m_sOPERATOR_DATETIME_BEFORE = StringTable.GetString("UIM_DROPLIST_BEFORE");
                m_sOPERATOR_DATETIME_AFTER = StringTable.GetString("UIM_DROPLIST_AFTER");
                m_sOPERATOR_DATETIME_BETWEEN = StringTable.GetString("UIM_DROPLIST_BETWEEN");

                m_sOPERATOR_FILESIZE_ANY_SIZE = StringTable.GetString("UIM_DROPLIST_ANY_SIZE");
                m_sOPERATOR_FILESIZE_LESS_THAN = StringTable.GetString("UIM_DROPLIST_LESS_THAN");
                m_sOPERATOR_FILESIZE_GREATER_THAN = StringTable.GetString("UIM_DROPLIST_GREATER_THAN");
                m_sOPERATOR_FILESIZE_BETWEEN = StringTable.GetString("UIM_DROPLIST_BETWEEN");

                m_sMSG_KILOBYTES = StringTable.GetString("MSG_KILOBYTES");
                m_sMSG_MEGABYTES = StringTable.GetString("MSG_MEGABYTES");
                m_sMSG_GIGABYTES = StringTable.GetString("UIM_MSG_GIGABYTES");

                // Controls

                this.m_lblNote.Text = StringTable.GetString("UIM_MSG_ENTER_SEARCH_CRITERIA_BELOW");

			    // The name operators are added in the order Contains, Is, Starts with, Ends with.
			    // OnLoad selects index 0 by default, so Contains is the default name operator.
			    this.m_lblFileName.Text = StringTable.GetString("LABEL_NAME_N");
                this.m_cbFileNameOperator.Items.Clear();
                this.m_cbFileNameOperator.Items.Add(m_sOPERATOR_CONTAINS);
                this.m_cbFileNameOperator.Items.Add(m_sOPERATOR_EQUALS);
                this.m_cbFileNameOperator.Items.Add(m_sOPERATOR_STARTS_WITH);
                this.m_cbFileNameOperator.Items.Add(m_sOPERATOR_ENDS_WITH);

                this.m_lblFolderName.Text = StringTable.GetString("UIM_BTN_LOOK_IN");
                FolderSelection fsel = null;
                m_alLookIn = new ArrayList();

                // The drive list is used twice: once joined into the text of the "local drives"
                // entry, and once to add one entry per drive whose volume can be found.
                string[] fds = UIMainUtils.GetLocalFixedDrives();

                System.Text.StringBuilder sbDrives = new System.Text.StringBuilder();
                foreach (string drive in fds)
                {
                    // A separator goes only between drives, so drives C and D become "C;D". An
                    // empty drive list gives an empty string.
                    if (sbDrives.Length > 0)
                    {
                        sbDrives.Append(";");
                    }
                    sbDrives.Append(drive);
                }

                // The folder name "*" marks the "search all local drives" entry. OK_Click maps it
                // to an empty Folder on the selector.
                fsel = new FolderSelection(StringTable.Format("UIM_LIST_ITEM_LOCAL_DRIVES", sbDrives.ToString()), "*");
                m_alLookIn.Add(fsel);

                VProObj.Volume vol;
                foreach (string drive in fds)
                {
                    // Drives for which GetVolume returns null get no entry of their own. They are
                    // still included in the "local drives" text above.
                    vol = ProtectorUtils.GetVolume(m_Connection, drive);
                    if (vol != null)
                    {
                        fsel = new FolderSelection(VProUtils.GetVolumeDisplayText(vol), drive);
                        m_alLookIn.Add(fsel);
                    }
                }
                
                FolderSelection[] predefinedFolders = UIMainUtils.GetPredefinedFolders();
                foreach (FolderSelection folder in predefinedFolders)
                {
                    // Macros are resolved before the folders are listed. This lets OnLoad match a
                    // selector's stored folder against these names with a plain case-insensitive
                    // comparison.
                    folder.FolderName = UIMainUtils.ResolveMacros(folder.FolderName);
                    m_alLookIn.Add(folder);
                }

                // An empty folder name marks the Browse entry. FolderName_SelectionChangeCommitted
                // opens the folder browser when an item with an empty name is chosen. The entry is
                // added last, so it sits at the end of the list.
                fsel = new FolderSelection(StringTable.GetString("UIM_LIST_ITEM_BROWSE"), "");
                m_alLookIn.Add(fsel);

                this.m_cobFolderName.Items.Clear();
                foreach (FolderSelection folder in m_alLookIn)
                {
                    this.m_cobFolderName.Items.Add(folder);
                }

                this.m_chbIncludeSubfolders.Text = StringTable.GetString("UIM_LABEL_INCLUDE_SUBFOLDERS");

                m_lblFileTime.Text = StringTable.GetString("UIM_BTN_FILE_DATE");

                this.m_cbFileTimeOperator.Items.Clear();
                this.m_cbFileTimeOperator.Items.Add(m_sOPERATOR_DATETIME_ANY_TIME);
                this.m_cbFileTimeOperator.Items.Add(m_sOPERATOR_DATETIME_ON);
                this.m_cbFileTimeOperator.Items.Add(m_sOPERATOR_DATETIME_BEFORE);
                this.m_cbFileTimeOperator.Items.Add(m_sOPERATOR_DATETIME_AFTER);
                this.m_cbFileTimeOperator.Items.Add(m_sOPERATOR_DATETIME_BETWEEN);

                m_lblFileSize.Text = StringTable.GetString("UIM_BTN_FILE_SIZE");

                this.m_cbFileSizeOperator.Items.Clear();
                this.m_cbFileSizeOperator.Items.Add(m_sOPERATOR_FILESIZE_ANY_SIZE);
                this.m_cbFileSizeOperator.Items.Add(m_sOPERATOR_FILESIZE_LESS_THAN);
                this.m_cbFileSizeOperator.Items.Add(m_sOPERATOR_FILESIZE_GREATER_THAN);
                this.m_cbFileSizeOperator.Items.Add(m_sOPERATOR_FILESIZE_BETWEEN);

                this.m_cbFileSizeUnit1.Items.Clear();
                this.m_cbFileSizeUnit1.Items.Add(m_sMSG_KILOBYTES);
                this.m_cbFileSizeUnit1.Items.Add(m_sMSG_MEGABYTES);
                this.m_cbFileSizeUnit1.Items.Add(m_sMSG_GIGABYTES);

                this.m_cbFileSizeUnit2.Items.Clear();
                this.m_cbFileSizeUnit2.Items.Add(m_sMSG_KILOBYTES);
                this.m_cbFileSizeUnit2.Items.Add(m_sMSG_MEGABYTES);
                this.m_cbFileSizeUnit2.Items.Add(m_sMSG_GIGABYTES);

                // Buttons
                this.m_btnOK.Text = StringTable.GetString("UIM_BUTTON_SEARCH");
	            this.m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
	            // Set only at the end of the try block, so a run that throws part way through is
	            // not counted as done.
	            m_bLocalizedCalled = true;
            }
            catch (System.Exception) 
            {
            }
        }

        /// <summary>
        /// Sets default selections first, then overwrites them from m_sel when a selector was
        /// supplied. Setting SelectedIndex on the time and size operator combos raises their
        /// SelectedIndexChanged handlers, which enable only the pickers that the chosen operator
        /// uses. Any exception is reported with the ERR_SEARCHING_DATABASE message and the
        /// exception text.
        /// </summary>
        private void OnLoad(Object sender, System.EventArgs e)
        {
            try
            {
                int index = -1;
                string sOperator;

                // Initialize Value here...
                this.m_cbFileNameOperator.SelectedIndex = 0;

                // Index 0 is the "local drives" entry. It stays selected when the selector has no
                // folder.
                this.m_cobFolderName.SelectedIndex = 0;

                this.m_cbFileTimeOperator.SelectedIndex = 0;

                this.m_cbFileSizeOperator.SelectedIndex = 0;
                this.m_cbFileSizeUnit1.SelectedIndex = 0;
                this.m_cbFileSizeUnit2.SelectedIndex = 0;

                // from search selector...
                sOperator = "";
                // Both time pickers start at today's midnight. Only a decoded date range below
                // replaces them.
                this.m_dtFileTime1.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                this.m_dtFileTime2.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                if (m_sel != null)
                {
                    // Name...
                    // Only the first pattern is shown.
                    Array patterns = m_sel.GetPatterns();
                    if (patterns != null)
                    {
                        foreach (string pattern in patterns)
                        {
                            sOperator = "";
                            String name = "";
                            // Decodes one wildcard pattern back into an operator and text. "*abc*"
                            // gives Contains "abc", "abc*" gives Starts with "abc", "*abc" gives
                            // Ends with "abc", and anything else, including a lone "*", gives Is.
                            // The length checks keep "*" and "**" out of the Contains branch: "**"
                            // falls through to Starts with, with the text "*".
                            if (pattern.StartsWith("*") && pattern.EndsWith("*") && pattern.Length > 2)
                            {
                                sOperator = m_sOPERATOR_CONTAINS;
                                name = pattern.Substring(1, pattern.Length - 2);
                            }
                            else if (pattern.EndsWith("*") && pattern.Length > 1)
                            {
                                sOperator = m_sOPERATOR_STARTS_WITH;
                                name = pattern.Substring(0, pattern.Length - 1);
                            }
                            else if (pattern.StartsWith("*") && pattern.Length > 1)
                            {
                                sOperator = m_sOPERATOR_ENDS_WITH;
                                name = pattern.Substring(1, pattern.Length - 1);
                            }
                            else
                            {
                                sOperator = m_sOPERATOR_EQUALS;
                                name = pattern;
                            }
                            // If the localized operator text is not found in the combo box, the
                            // earlier default selection is kept, but the name text is still filled
                            // in.
                            index = m_cbFileNameOperator.FindStringExact(sOperator);
                            if (index != -1)
                            {
                                this.m_cbFileNameOperator.SelectedIndex = index;
                            }
                            this.m_tbFileName.Text = name;
                            // Only the first pattern is decoded. Any further patterns in the
                            // selector are ignored by the dialog.
                            break;
                        }
                    }

                    // Folder...
                    string folder = UIMainUtils.NormalizePath(m_sel.Folder);
                    // An empty stored folder means all local drives, so the default index 0 is
                    // left in place.
                    if (folder != null && folder.Length > 0)
                    {
                        bool bFound;
                        bFound = false;
                        foreach (FolderSelection fsel in this.m_cobFolderName.Items)
                        {
                            // The comparison ignores case and compares FolderName, not the display
                            // text. Each volume entry's FolderName is the bare drive string.
                            if (string.Compare(fsel.FolderName, folder, true) == 0)
                            {
                                this.m_cobFolderName.SelectedItem = fsel;
                                bFound = true;
                                break;
                            }
                        }
                        if (!bFound)
                        {
                            // A folder that matches no listed entry is added as a new item, using
                            // the path as both display text and folder name, so it can be shown
                            // selected.
                            FolderSelection fsel = new FolderSelection(folder, folder);
                            this.m_cobFolderName.Items.Add(fsel);
                            this.m_cobFolderName.SelectedItem = fsel;
                        }
                    }

                    this.m_chbIncludeSubfolders.Checked = m_sel.IncludeSubFolders;

                    // File time...
                    DateTime dtStart;
                    DateTime dtEnd;
                    m_sel.GetDateRange(out dtStart, out dtEnd);
                    sOperator = "";
                    // A year of 1601 on either end of the range is treated as no date filter, and
                    // the operator falls to Any time.
                    if (!dtStart.Year.Equals(1601) && !dtEnd.Year.Equals(1601))
                    {
                        // OK_Click stores times in UTC, so they are converted back to local time
                        // before being compared with the local sentinels and midnight.
                        DateTime localtoStart = dtStart.ToLocalTime();
                        DateTime localtoEnd = dtEnd.ToLocalTime();

                        // A range that starts at local midnight and lasts exactly one day reads
                        // back as On. For example, a day D stored as D 00:00 to D+1 00:00 matches
                        // here. A Between range with those exact bounds is also shown as On,
                        // because this test runs first.
                        if ((localtoStart.AddDays(1) == localtoEnd) && (localtoStart.Hour == 0) && (localtoStart.Minute == 0) && (localtoStart.Second == 0))
                        {
                            sOperator = m_sOPERATOR_DATETIME_ON;
                            this.m_dtFileDate1.Value = localtoStart;
                            this.m_dtFileTime1.Value = localtoStart;
                        }
                        else if (localtoStart == m_dtMin)
                        {
                            // For Before, the meaningful value is the end, so the end is shown in
                            // the first date and time pickers.
                            sOperator = m_sOPERATOR_DATETIME_BEFORE;
                            this.m_dtFileDate1.Value = localtoEnd;
                            this.m_dtFileTime1.Value = localtoEnd;
                        }
                        else if (localtoEnd == m_dtMax)
                        {
                            sOperator = m_sOPERATOR_DATETIME_AFTER;
                            this.m_dtFileDate1.Value = localtoStart;
                            this.m_dtFileTime1.Value = localtoStart;
                        }
                        else
                        {
                            // Only Between fills the second date and time pickers. With the other
                            // operators they keep their defaults and stay disabled.
                            sOperator = m_sOPERATOR_DATETIME_BETWEEN;
                            this.m_dtFileDate1.Value = localtoStart;
                            this.m_dtFileTime1.Value = localtoStart;

                            this.m_dtFileDate2.Value = localtoEnd;
                            this.m_dtFileTime2.Value = localtoEnd;
                        }
                    }
                    else
                    {
                        sOperator = m_sOPERATOR_DATETIME_ANY_TIME;
                    }
                    index = m_cbFileTimeOperator.FindStringExact(sOperator);
                    if (index != -1)
                    {
                        this.m_cbFileTimeOperator.SelectedIndex = index;
                    }


                    // File size...
                    ulong ulStart;
                    ulong ulEnd;
                    m_sel.GetSizeRange(out ulStart, out ulEnd);
                    sOperator = "";

                    int iSize1 = 0;
                    string s1 = null;
                    int iSize2 = 0;
                    string s2 = null;
                    string sUnit = null;
                    int iNum = 0;

                    // The size range mirrors OK_Click. Less than stores count×unit−1 as the end,
                    // Greater than stores count×unit+1 as the start with ulong.MaxValue as the
                    // end, and Between does both. So 1 is added back to an end and subtracted from
                    // a start before the value is turned into a count and unit.
                    if (ulStart == 0 && ulEnd == 0)
                    {
                        sOperator = m_sOPERATOR_FILESIZE_ANY_SIZE;
                    }
                    else if (ulStart == 0 && ulEnd != 0)
                    {
                        sOperator = m_sOPERATOR_FILESIZE_LESS_THAN;
                        // Worked example: Less than 5 MB was stored as an end of 5,242,879. Adding
                        // 1 gives 5,242,880, and GetUnitAndNumber returns 5 with the MB string.
                        GetUnitAndNumber(ulEnd + 1, out sUnit, out iNum);
                        iSize1 = iNum;
                        s1 = sUnit;
                    }
                    else if (ulStart != 0 && ulEnd == ulong.MaxValue)
                    {
                        sOperator = m_sOPERATOR_FILESIZE_GREATER_THAN;
                        // Worked example: Greater than 10 KB was stored as a start of 10,241.
                        // Subtracting 1 gives 10,240, which reads back as 10 KB.
                        GetUnitAndNumber(ulStart - 1, out sUnit, out iNum);
                        iSize1 = iNum;
                        s1 = sUnit;
                    }
                    else
                    {
                        // Anything that is not any-size, less-than or greater-than is decoded as
                        // Between. That includes a zero start with a zero end excluded, and a
                        // non-zero start with a finite end.
                        sOperator = m_sOPERATOR_FILESIZE_BETWEEN;
                        GetUnitAndNumber(ulStart - 1, out sUnit, out iNum);
                        iSize1 = iNum;
                        s1 = sUnit;

                        GetUnitAndNumber(ulEnd + 1, out sUnit, out iNum);
                        iSize2 = iNum;
                        s2 = sUnit;
                    }

                    // Keep the stored size within the range of the NumericUpDown control.
                    if (((decimal)iSize1) > m_numFileSize1.Maximum)
                    {
                        // Both size boxes have a maximum of 999. A larger count, such as 2000 GB,
                        // is capped to 999 before it is assigned, because NumericUpDown.Value
                        // throws when given a value outside Minimum..Maximum.
                        iSize1 = (int)m_numFileSize1.Maximum;
                    }
                    else if (((decimal)iSize1) < m_numFileSize1.Minimum)
                    {
                        iSize1 = (int)m_numFileSize1.Minimum;
                    }
                    this.m_numFileSize1.Value = iSize1;

                    // s1 stays null for Any size, which leaves the default unit selection (index
                    // 0) unchanged.
                    if (s1 != null)
                    {
                        index = m_cbFileSizeUnit1.FindStringExact(s1);
                        if (index != -1)
                        {
                            this.m_cbFileSizeUnit1.SelectedIndex = index;
                        }
                    }

                    // Keep the stored size within the range of the NumericUpDown control.
                    if (((decimal)iSize2) > m_numFileSize2.Maximum)
                    {
                        iSize2 = (int)m_numFileSize2.Maximum;
                    }
                    else if (((decimal)iSize2) < m_numFileSize2.Minimum)
                    {
                        iSize2 = (int)m_numFileSize2.Minimum;
                    }

                    // For every operator except Between, iSize2 is 0 and the second size box is
                    // reset to 0.
                    this.m_numFileSize2.Value = iSize2;

                    if (s2 != null)
                    {
                        index = m_cbFileSizeUnit2.FindStringExact(s2);
                        if (index != -1)
                        {
                            this.m_cbFileSizeUnit2.SelectedIndex = index;
                        }
                    }

                    // The operator is selected last. Its SelectedIndexChanged handler then enables
                    // the size boxes and units that were just filled.
                    index = m_cbFileSizeOperator.FindStringExact(sOperator);
                    if (index != -1)
                    {
                        this.m_cbFileSizeOperator.SelectedIndex = index;
                    }

                }
                // Don't select the whole folder text, so that a stray
                // keystroke does not replace it by accident.
                this.m_cobFolderName.SelectionStart = 1;
                this.m_cobFolderName.SelectionLength = 1;
                this.ActiveControl = this.m_cobFolderName;
            } 
            catch (Exception ex)
            {
                // The same error text is used for any failure while decoding the selector into the
                // controls. The dialog stays open, with whatever controls were already set.
                Result r = new Result("ERR_SEARCHING_DATABASE");
                VProUtils.ShowErrorMessage(
                                            this.Handle,
                                            this.Text,
                                            r,
                                            ex.Message,
                                            VProUtils.MessageFlags.Error);
            }
        }

        private void Close_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        // Member...
        RestoreSelector m_sel;
        /// <summary>
        /// The caller sets this before the dialog is shown, so OnLoad can decode it. After OK, it
        /// returns the new selector that OK_Click built, not the one passed in. After Cancel, it
        /// still returns whatever the caller set.
        /// </summary>
        public RestoreSelector SearchSelector
        {
            get
            {
                return m_sel;
            }
            set
            {
                m_sel = value;
            }
        }

        /// <summary>
        /// Exposes the open-start sentinel so code outside the dialog can recognise a Before range.
        /// </summary>
        public static DateTime MinDate
        {
            get
            {
                return m_dtMin;
            }
        }
        /// <summary>
        /// Exposes the open-end sentinel so code outside the dialog can recognise an After range.
        /// </summary>
        public static DateTime MaxDate
        {
            get
            {
                return m_dtMax;
            }
        }

        /// <summary>
        /// Builds a new RestoreSelector from the controls, section by section: name pattern,
        /// folder, date range, then size range. Each part is set only when the user gave a value
        /// for it. A rejected folder sets m_bCancelClose and returns before Close, so the date and
        /// size parts are not set.
        /// </summary>
        private void OK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // File name...
                m_sel = new RestoreSelector();
                String sOperator = null;

                // Pattern...
                if (this.m_tbFileName.Text.Length > 0)
                {
                    sOperator = this.m_cbFileNameOperator.Text;

                    // An empty name text adds no pattern. Otherwise the operator wraps the text in
                    // "*" wildcards, which OnLoad later strips again.
                    if (sOperator == m_sOPERATOR_CONTAINS)
                    {
                        m_sel.AddPattern("*" + this.m_tbFileName.Text + "*");
                    }
                    else if (sOperator == m_sOPERATOR_EQUALS)
                    {
                        m_sel.AddPattern(this.m_tbFileName.Text);
                    }
                    else if (sOperator == m_sOPERATOR_STARTS_WITH)
                    {
                        m_sel.AddPattern(this.m_tbFileName.Text + "*");
                    }
                    else if (sOperator == m_sOPERATOR_ENDS_WITH)
                    {
                        m_sel.AddPattern("*" + this.m_tbFileName.Text);
                    }
                }

                // Folder...
                if (this.m_cobFolderName.Text.Length > 0)
                {
                    // The combo text is trimmed in place before it is read.
                    m_cobFolderName.Text = this.m_cobFolderName.Text.Trim();
                    FolderSelection fsel = this.m_cobFolderName.SelectedItem as FolderSelection;
                    // A null SelectedItem means the user typed a path instead of choosing an
                    // entry. Typed text must pass the character check, which cancels the close
                    // when it fails.
                    if (fsel == null)
                    {
                        if (!ProtectorUtils.AreFolderCharactersValid(m_cobFolderName.Text, this.Text))
                        {
                            m_bCancelClose = true;
                            return;
                        }
                        fsel = new FolderSelection(m_cobFolderName.Text);
                    }

                    // The "local drives" entry is stored as an empty Folder. OnLoad reads an empty
                    // Folder back as index 0.
                    if (fsel.FolderName == "*")
                    {
                        m_sel.Folder = "";
                    }
                    else
                    {
                        string folder = fsel.FolderName;
                        // Any folder other than the all-drives entry must be on a fixed drive.
                        // Otherwise an error is shown and the dialog stays open.
                        if (!ProtectorUtils.IsDriveFixed(m_Connection, folder))
                        {
                            AlertDialog.Show(this, StringTable.Format("UIM_ERR_PATH_NOT_LOCAL", folder), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            m_bCancelClose = true;
                            return;
                        }
                        m_sel.Folder = fsel.FolderName;
                    }
                    // The subfolder flag is stored only when some folder text was entered.
                    m_sel.IncludeSubFolders = m_chbIncludeSubfolders.Checked;
                }


                // File time
                sOperator = this.m_cbFileTimeOperator.Text;

                // These Now values are only placeholders. They are used only if the operator text
                // matches none of the branches below while bTimeEnabled is still true.
                DateTime dtStart = DateTime.Now;
                DateTime dtEnd = DateTime.Now;
                bool bTimeEnabled = true;

                DateTime dt;

                if (sOperator == m_sOPERATOR_DATETIME_ANY_TIME)
                {
                    bTimeEnabled = false;
                }
                else if (sOperator == m_sOPERATOR_DATETIME_ON)
                {
                    dt = this.m_dtFileDate1.Value;
                    // On ignores the time picker and covers the whole local day from midnight to
                    // the next midnight. This is the exact shape that OnLoad checks for to show On
                    // again.
                    dtStart = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0, 0);
                    dtEnd = dtStart.AddDays(1);
                }
                else if (sOperator == m_sOPERATOR_DATETIME_BEFORE)
                {
                    dtStart = m_dtMin;

                    dt = this.m_dtFileDate1.Value;
                    DateTime dt2 = this.m_dtFileTime1.Value;
                    // The date comes from the date picker and the hour, minute and second come
                    // from the time picker. Milliseconds are set to 0.
                    dtEnd = new DateTime(dt.Year, dt.Month, dt.Day, dt2.Hour, dt2.Minute, dt2.Second, 0);
                }
                else if (sOperator == m_sOPERATOR_DATETIME_AFTER)
                {
                    dt = this.m_dtFileDate1.Value;
                    DateTime dt2 = this.m_dtFileTime1.Value;
                    dtStart = new DateTime(dt.Year, dt.Month, dt.Day, dt2.Hour, dt2.Minute, dt2.Second, 0);

                    dtEnd = m_dtMax;
                }
                else if (sOperator == m_sOPERATOR_DATETIME_BETWEEN)
                {
                    DateTime dtEndTime;
                    dt = this.m_dtFileDate1.Value;
                    DateTime dt2 = this.m_dtFileTime1.Value;
                    dtStart = new DateTime(dt.Year, dt.Month, dt.Day, dt2.Hour, dt2.Minute, dt2.Second, 0);

                    dtEndTime = this.m_dtFileDate2.Value;
                    DateTime dt4 = this.m_dtFileTime2.Value;
                    dtEnd = new DateTime(dtEndTime.Year, dtEndTime.Month, dtEndTime.Day, dt4.Hour, dt4.Minute, dt4.Second, 0);

                    // Reversed bounds are swapped, so the stored start is never later than the
                    // stored end.
                    if (dtStart > dtEnd)
                    {
                        DateTime dttemp = dtStart;
                        dtStart = dtEnd;
                        dtEnd = dttemp;
                    }
                }

                if (bTimeEnabled)
                {
                    // Times are stored in UTC. OnLoad applies ToLocalTime to read them back.
                    DateTime dtuStart = dtStart.ToUniversalTime();
                    DateTime dtuEnd = dtEnd.ToUniversalTime();
                    m_sel.SetDateRange(dtuStart, dtuEnd);

                }

                // file size
                sOperator = this.m_cbFileSizeOperator.Text;

                ulong ulKilo = this.m_ulKilo;
                ulong ulMega = this.m_ulMega;
                ulong ulGiga = this.m_ulGiga;

                ulong ulMin = 0;
                ulong ulMax = 0;

                ulong iTemp = 0;
                
                bool bSizeEnabled = true;

                // The unit string maps to a byte multiplier. If the text matches no known unit,
                // iTemp stays 0 and every computed size is built from 0.
                string sUnit1 = m_cbFileSizeUnit1.Text;
                if (sUnit1 == this.m_sMSG_KILOBYTES)
                {
                    iTemp = ulKilo;
                }
                else if (sUnit1 == this.m_sMSG_MEGABYTES)
                {
                    iTemp = ulMega;
                }
                else if (sUnit1 == this.m_sMSG_GIGABYTES)
                {
                    iTemp = ulGiga;
                }

                if (sOperator == m_sOPERATOR_FILESIZE_ANY_SIZE)
                {
                    bSizeEnabled = false;
                }
                else if (sOperator == m_sOPERATOR_FILESIZE_LESS_THAN)
                {
                    ulMin = 0;
                    // With a count of 0, ulMax stays 0, so the range stored is (0, 0). That is the
                    // same pair OnLoad reads back as Any size.
                    if (this.m_numFileSize1.Value != 0)
                    {
                        // Less than N units stores N×unit−1 as an inclusive maximum. For example,
                        // 5 MB gives 5,242,879.
                        ulMax = iTemp * (ulong)m_numFileSize1.Value - 1;
                    }
                }
                else if (sOperator == m_sOPERATOR_FILESIZE_GREATER_THAN)
                {
                    // Greater than N units stores N×unit+1 as an inclusive minimum, with
                    // ulong.MaxValue as the open end that OnLoad looks for. For example, 10 KB
                    // gives 10,241.
                    ulMin = iTemp * (ulong)m_numFileSize1.Value + 1;
                    ulMax = ulong.MaxValue;
                }
                else if (sOperator == m_sOPERATOR_FILESIZE_BETWEEN)
                {

                    ulong iTemp2 = 0;
                    string sUnit2 = m_cbFileSizeUnit2.Text;
                    if (sUnit2 == this.m_sMSG_KILOBYTES)
                    {
                        iTemp2 = ulKilo;
                    }
                    else if (sUnit2 == this.m_sMSG_MEGABYTES)
                    {
                        iTemp2 = ulMega;
                    }
                    else if (sUnit2 == this.m_sMSG_GIGABYTES)
                    {
                        iTemp2 = ulGiga;
                    }

                    // Between treats both bounds as exclusive, so the stored range is
                    // count1×unit1+1 to count2×unit2−1. For example, 1 MB to 5 MB gives 1,048,577
                    // to 5,242,879. Reversed bounds are swapped.
                    ulMin = iTemp * (ulong)m_numFileSize1.Value + 1;
                    ulMax = iTemp2 * (ulong)m_numFileSize2.Value - 1;
                    if (ulMax < ulMin)
                    {
                        ulong ulTemp = ulMin;
                        ulMin = ulMax;
                        ulMax = ulTemp;
                    }
                }

                if (bSizeEnabled)
                {
                    m_sel.SetSizeRange(ulMin, ulMax);
                }

                // Closing here still goes through FormClosing. m_bCancelClose is false on this
                // path, so the close goes ahead.
                Close();
            }
            catch (Exception ex)
            {
                // A failure while building the selector is reported with the same message used by
                // OnLoad.
                Result r = new Result("ERR_SEARCHING_DATABASE");
                VProUtils.ShowErrorMessage(
                                            this.Handle,
                                            this.Text,
                                            r,
                                            ex.Message,
                                            VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Enables only the pickers the chosen date operator uses. On needs just the first date,
        /// Before and After need the first date and time, Between needs both pairs, and Any time
        /// disables all four.
        /// </summary>
        private void FileTimeOperator_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                bool dateEnabled = false;
                bool timeEnabled = false;

                bool dateEnabled2 = false;
                bool timeEnabled2 = false;


                String sOperator = this.m_cbFileTimeOperator.Text;
                if (sOperator == m_sOPERATOR_DATETIME_ANY_TIME)
                {
                }
                else if (sOperator == m_sOPERATOR_DATETIME_ON)
                {
                    dateEnabled = true;
                }
                else if (sOperator == m_sOPERATOR_DATETIME_BEFORE)
                {
                    dateEnabled = true;
                    timeEnabled = true;
                }
                else if (sOperator == m_sOPERATOR_DATETIME_AFTER)
                {
                    dateEnabled = true;
                    timeEnabled = true;
                }
                else if (sOperator == m_sOPERATOR_DATETIME_BETWEEN)
                {
                    dateEnabled = true;
                    timeEnabled = true;

                    dateEnabled2 = true;
                    timeEnabled2 = true;
                }
                this.m_dtFileDate1.Enabled = dateEnabled;
                this.m_dtFileTime1.Enabled = timeEnabled;

                this.m_dtFileDate2.Enabled = dateEnabled2;
                this.m_dtFileTime2.Enabled = timeEnabled2;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enables only the size boxes and unit lists the chosen size operator uses. Less than and
        /// Greater than use the first pair, Between uses both pairs, and Any size disables all
        /// four.
        /// </summary>
        private void FileSizeOperator_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                bool bSize1Enabled = false;
                bool bUnit1Enabled = false;

                bool bSize2Enabled = false;
                bool bUnit2Enabled = false;

                String sOperator = this.m_cbFileSizeOperator.Text;
                if (sOperator == m_sOPERATOR_FILESIZE_ANY_SIZE)
                {
                }
                else if (sOperator == m_sOPERATOR_FILESIZE_LESS_THAN)
                {
                    bSize1Enabled = true;
                    bUnit1Enabled = true;
                }
                else if (sOperator == m_sOPERATOR_FILESIZE_GREATER_THAN)
                {
                    bSize1Enabled = true;
                    bUnit1Enabled = true;
                }
                else if (sOperator == m_sOPERATOR_FILESIZE_BETWEEN)
                {
                    bSize1Enabled = true;
                    bUnit1Enabled = true;

                    bSize2Enabled = true;
                    bUnit2Enabled = true;
                }

                this.m_numFileSize1.Enabled = bSize1Enabled;
                this.m_cbFileSizeUnit1.Enabled = bUnit1Enabled;

                this.m_numFileSize2.Enabled = bSize2Enabled;
                this.m_cbFileSizeUnit2.Enabled = bUnit2Enabled;


            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks the largest unit in which the size is at least one whole unit, and returns the
        /// count by integer division, dropping any remainder. For example, 2,097,152 bytes gives 2
        /// MB, and 512 bytes gives 0 KB. The unit is returned as the localized string, so OnLoad
        /// can find it in the unit combos with FindStringExact.
        /// </summary>
        private void GetUnitAndNumber(ulong ulSize, out string sUnit, out int iNum)
        {
            // Starting with GB gives the largest unit first. A result of 0 means the size is below
            // one GB, so the next smaller unit is tried.
            iNum = (int)(ulSize / this.m_ulGiga);
            if (iNum > 0)
            {
                sUnit = this.m_sMSG_GIGABYTES;
                return;
            }

            iNum = (int)(ulSize / this.m_ulMega);
            if (iNum > 0)
            {
                sUnit = this.m_sMSG_MEGABYTES;
                return;
            }

            iNum = (int)(ulSize / this.m_ulKilo);
            sUnit = this.m_sMSG_KILOBYTES;
        }

        /// <summary>
        /// Runs only when the user commits a choice in the folder list. Choosing the Browse entry,
        /// which has an empty folder name, opens a folder browser. A chosen fixed-drive folder is
        /// added to the list and selected. Cancelling, or choosing a folder that is not on a fixed
        /// drive, sets the selection back to the local drives entry at index 0.
        /// </summary>
        private void FolderName_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            FolderSelection fsel = this.m_cobFolderName.SelectedItem as FolderSelection;
            if (fsel != null && fsel.FolderName.Length == 0)
            {
                DlgFileFolderBrowser folderBrowserDialog = new DlgFileFolderBrowser();
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)  
                {
                    string folder = folderBrowserDialog.Folder;
                    if (!ProtectorUtils.IsDriveFixed(m_Connection, folder))
                    {
                        AlertDialog.Show(this, 
                                         StringTable.Format("UIM_ERR_PATH_NOT_LOCAL", folder), 
                                         this.Text, 
                                         MessageBoxButtons.OK, 
                                         MessageBoxIcon.Error);
                        m_cobFolderName.SelectedIndex = 0;
                        return;
                    }
                    // Each successful browse adds another list entry, with the path as both its
                    // display text and its folder name.
                    fsel = new FolderSelection(folder, folder);
                    this.m_cobFolderName.Items.Add(fsel);
                    this.m_cobFolderName.SelectedItem = fsel;
                }
                else
                {
                    this.m_cobFolderName.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Cancels the close when OK_Click rejected the input, and clears the flag every time, so
        /// one rejection blocks only one close.
        /// </summary>
        private void DlgSearchFilesAdvanced_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
   			this.m_lblFolderName = new System.Windows.Forms.Label();
			this.m_lblFileName = new System.Windows.Forms.Label();
			this.m_chbIncludeSubfolders = new System.Windows.Forms.CheckBox();
			this.m_lblFileTime = new System.Windows.Forms.Label();
			this.m_lblFileSize = new System.Windows.Forms.Label();
			this.m_cobFolderName = new System.Windows.Forms.ComboBox();
			this.m_cbFileSizeUnit2 = new System.Windows.Forms.ComboBox();
			this.m_numFileSize2 = new System.Windows.Forms.NumericUpDown();
			this.m_cbFileSizeOperator = new System.Windows.Forms.ComboBox();
			this.m_cbFileSizeUnit1 = new System.Windows.Forms.ComboBox();
			this.m_dtFileTime2 = new System.Windows.Forms.DateTimePicker();
			this.m_dtFileTime1 = new System.Windows.Forms.DateTimePicker();
            this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.m_tbFileName = new System.Windows.Forms.TextBox();
			this.m_numFileSize1 = new System.Windows.Forms.NumericUpDown();
			this.m_dtFileDate2 = new System.Windows.Forms.DateTimePicker();
			this.m_dtFileDate1 = new System.Windows.Forms.DateTimePicker();
			this.m_cbFileTimeOperator = new System.Windows.Forms.ComboBox();
			this.m_cbFileNameOperator = new System.Windows.Forms.ComboBox();
			this.m_lblNote = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_numFileSize2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numFileSize1)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 243);
			this.BaseButtonBar.Size = new System.Drawing.Size(544, 40);
			// 
			// ContentArea
			// 
            this.ContentArea.Controls.Add(this.m_lblFolderName);
 			this.ContentArea.Controls.Add(this.m_lblFileName);
			this.ContentArea.Controls.Add(this.m_chbIncludeSubfolders);
			this.ContentArea.Controls.Add(this.m_lblFileTime);
			this.ContentArea.Controls.Add(this.m_lblFileSize);
			this.ContentArea.Controls.Add(this.m_cobFolderName);
			this.ContentArea.Controls.Add(this.m_cbFileSizeUnit2);
			this.ContentArea.Controls.Add(this.m_numFileSize2);
			this.ContentArea.Controls.Add(this.m_cbFileSizeOperator);
			this.ContentArea.Controls.Add(this.m_cbFileSizeUnit1);
			this.ContentArea.Controls.Add(this.m_dtFileTime2);
			this.ContentArea.Controls.Add(this.m_dtFileTime1);
			this.ContentArea.Controls.Add(this.m_tbFileName);
			this.ContentArea.Controls.Add(this.m_numFileSize1);
			this.ContentArea.Controls.Add(this.m_dtFileDate2);
			this.ContentArea.Controls.Add(this.m_dtFileDate1);
			this.ContentArea.Controls.Add(this.m_cbFileTimeOperator);
			this.ContentArea.Controls.Add(this.m_cbFileNameOperator);
			this.ContentArea.Controls.Add(this.m_lblNote);
            this.ContentArea.Size = new System.Drawing.Size(544, 243);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(381, 10);
			this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 18;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(462, 10);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 19;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			this.m_btnCancel.Click += new System.EventHandler(this.Close_Click);
			// 
			// m_lblFolderName
			// 
			this.m_lblFolderName.Location = new System.Drawing.Point(8, 66);
			this.m_lblFolderName.Name = "m_lblFolderName";
			this.m_lblFolderName.Size = new System.Drawing.Size(176, 24);
			this.m_lblFolderName.TabIndex = 22;
			this.m_lblFolderName.Text = "*Look in:";
			this.m_lblFolderName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblFileName
			// 
			this.m_lblFileName.Location = new System.Drawing.Point(8, 34);
			this.m_lblFileName.Name = "m_lblFileName";
			this.m_lblFileName.Size = new System.Drawing.Size(176, 24);
			this.m_lblFileName.TabIndex = 38;
			this.m_lblFileName.Text = "*Name:";
			this.m_lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_chbIncludeSubfolders
			// 
			this.m_chbIncludeSubfolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chbIncludeSubfolders.AutoSize = true;
			this.m_chbIncludeSubfolders.Checked = true;
			this.m_chbIncludeSubfolders.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chbIncludeSubfolders.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_chbIncludeSubfolders.Location = new System.Drawing.Point(208, 90);
			this.m_chbIncludeSubfolders.Name = "m_chbIncludeSubfolders";
			this.m_chbIncludeSubfolders.Size = new System.Drawing.Size(125, 18);
			this.m_chbIncludeSubfolders.TabIndex = 24;
			this.m_chbIncludeSubfolders.Text = "*Include sub-folders";
			// 
			// m_lblFileTime
			// 
			this.m_lblFileTime.Location = new System.Drawing.Point(8, 114);
			this.m_lblFileTime.Name = "m_lblFileTime";
			this.m_lblFileTime.Size = new System.Drawing.Size(176, 24);
			this.m_lblFileTime.TabIndex = 25;
			this.m_lblFileTime.Text = "*File date/time:";
			this.m_lblFileTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblFileSize
			// 
			this.m_lblFileSize.Location = new System.Drawing.Point(8, 178);
			this.m_lblFileSize.Name = "m_lblFileSize";
			this.m_lblFileSize.Size = new System.Drawing.Size(176, 24);
			this.m_lblFileSize.TabIndex = 31;
			this.m_lblFileSize.Text = "*File size:";
			this.m_lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cobFolderName
			// 
			this.m_cobFolderName.AllowDrop = true;
			this.m_cobFolderName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cobFolderName.Location = new System.Drawing.Point(192, 66);
			this.m_cobFolderName.MaxLength = 512;
			this.m_cobFolderName.Name = "m_cobFolderName";
			this.m_cobFolderName.Size = new System.Drawing.Size(344, 21);
			this.m_cobFolderName.TabIndex = 23;
			this.m_cobFolderName.SelectionChangeCommitted += new System.EventHandler(this.FolderName_SelectionChangeCommitted);
			// 
			// m_cbFileSizeUnit2
			// 
			this.m_cbFileSizeUnit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFileSizeUnit2.Enabled = false;
			this.m_cbFileSizeUnit2.Items.AddRange(new object[] {
            "*KB",
            "*MB",
            "*GB"});
			this.m_cbFileSizeUnit2.Location = new System.Drawing.Point(427, 210);
			this.m_cbFileSizeUnit2.Name = "m_cbFileSizeUnit2";
			this.m_cbFileSizeUnit2.Size = new System.Drawing.Size(109, 21);
			this.m_cbFileSizeUnit2.TabIndex = 36;
			// 
			// m_numFileSize2
			// 
			this.m_numFileSize2.Enabled = false;
			this.m_numFileSize2.Location = new System.Drawing.Point(329, 210);
			this.m_numFileSize2.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.m_numFileSize2.Name = "m_numFileSize2";
			this.m_numFileSize2.Size = new System.Drawing.Size(88, 20);
			this.m_numFileSize2.TabIndex = 35;
			// 
			// m_cbFileSizeOperator
			// 
			this.m_cbFileSizeOperator.AllowDrop = true;
			this.m_cbFileSizeOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFileSizeOperator.Items.AddRange(new object[] {
            "*Less than",
            "*Greater than"});
			this.m_cbFileSizeOperator.Location = new System.Drawing.Point(192, 178);
			this.m_cbFileSizeOperator.Name = "m_cbFileSizeOperator";
			this.m_cbFileSizeOperator.Size = new System.Drawing.Size(130, 21);
			this.m_cbFileSizeOperator.TabIndex = 32;
			this.m_cbFileSizeOperator.SelectedIndexChanged += new System.EventHandler(this.FileSizeOperator_SelectedIndexChanged);
			// 
			// m_cbFileSizeUnit1
			// 
			this.m_cbFileSizeUnit1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFileSizeUnit1.Enabled = false;
			this.m_cbFileSizeUnit1.Items.AddRange(new object[] {
            "*KB",
            "*MB",
            "*GB"});
			this.m_cbFileSizeUnit1.Location = new System.Drawing.Point(427, 178);
			this.m_cbFileSizeUnit1.Name = "m_cbFileSizeUnit1";
			this.m_cbFileSizeUnit1.Size = new System.Drawing.Size(109, 21);
			this.m_cbFileSizeUnit1.TabIndex = 34;
			// 
			// m_dtFileTime2
			// 
			this.m_dtFileTime2.Enabled = false;
			this.m_dtFileTime2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.m_dtFileTime2.Location = new System.Drawing.Point(427, 146);
			this.m_dtFileTime2.Name = "m_dtFileTime2";
			this.m_dtFileTime2.ShowUpDown = true;
			this.m_dtFileTime2.Size = new System.Drawing.Size(109, 20);
			this.m_dtFileTime2.TabIndex = 30;
			// 
			// m_dtFileTime1
			// 
			this.m_dtFileTime1.Enabled = false;
			this.m_dtFileTime1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.m_dtFileTime1.Location = new System.Drawing.Point(427, 114);
			this.m_dtFileTime1.Name = "m_dtFileTime1";
			this.m_dtFileTime1.ShowUpDown = true;
			this.m_dtFileTime1.Size = new System.Drawing.Size(109, 20);
			this.m_dtFileTime1.TabIndex = 28;
			// 
			// m_tbFileName
			// 
            this.m_tbFileName.Location = new System.Drawing.Point(329, 34);
            this.m_tbFileName.MaxLength = 512;
			this.m_tbFileName.Name = "m_tbFileName";
			this.m_tbFileName.Size = new System.Drawing.Size(207, 20);
			this.m_tbFileName.TabIndex = 21;
			// 
			// m_numFileSize1
			// 
			this.m_numFileSize1.Enabled = false;
			this.m_numFileSize1.Location = new System.Drawing.Point(329, 178);
			this.m_numFileSize1.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.m_numFileSize1.Name = "m_numFileSize1";
			this.m_numFileSize1.Size = new System.Drawing.Size(88, 20);
			this.m_numFileSize1.TabIndex = 33;
			// 
			// m_dtFileDate2
			// 
			this.m_dtFileDate2.Enabled = false;
			this.m_dtFileDate2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.m_dtFileDate2.Location = new System.Drawing.Point(329, 146);
			this.m_dtFileDate2.Name = "m_dtFileDate2";
			this.m_dtFileDate2.Size = new System.Drawing.Size(88, 20);
			this.m_dtFileDate2.TabIndex = 29;
			// 
			// m_dtFileDate1
			// 
			this.m_dtFileDate1.Enabled = false;
			this.m_dtFileDate1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.m_dtFileDate1.Location = new System.Drawing.Point(329, 114);
			this.m_dtFileDate1.Name = "m_dtFileDate1";
			this.m_dtFileDate1.Size = new System.Drawing.Size(88, 20);
			this.m_dtFileDate1.TabIndex = 27;
			// 
			// m_cbFileTimeOperator
			// 
			this.m_cbFileTimeOperator.AllowDrop = true;
			this.m_cbFileTimeOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFileTimeOperator.Items.AddRange(new object[] {
            "*On",
            "*Before",
            "*After"});
			this.m_cbFileTimeOperator.Location = new System.Drawing.Point(192, 114);
			this.m_cbFileTimeOperator.Name = "m_cbFileTimeOperator";
			this.m_cbFileTimeOperator.Size = new System.Drawing.Size(130, 21);
			this.m_cbFileTimeOperator.TabIndex = 26;
			this.m_cbFileTimeOperator.SelectedIndexChanged += new System.EventHandler(this.FileTimeOperator_SelectedIndexChanged);
			// 
			// m_cbFileNameOperator
			// 
			this.m_cbFileNameOperator.AllowDrop = true;
			this.m_cbFileNameOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbFileNameOperator.Items.AddRange(new object[] {
            "*Contains",
            "*Does not contain",
            "*Starts with",
            "*Ends with"});
			this.m_cbFileNameOperator.Location = new System.Drawing.Point(192, 34);
			this.m_cbFileNameOperator.Name = "m_cbFileNameOperator";
			this.m_cbFileNameOperator.Size = new System.Drawing.Size(130, 21);
			this.m_cbFileNameOperator.TabIndex = 39;
			// 
			// m_lblNote
			// 
			this.m_lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblNote.AutoSize = true;
			this.m_lblNote.Location = new System.Drawing.Point(8, 10);
			this.m_lblNote.Name = "m_lblNote";
			this.m_lblNote.Size = new System.Drawing.Size(150, 13);
			this.m_lblNote.TabIndex = 37;
			this.m_lblNote.Text = "*Enter the search items below.";
			// 
			// DlgSearchFilesAdvanced
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(544, 283);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgSearchFilesAdvanced";
			this.Text = "*Advanced Search";
			this.Load += new System.EventHandler(this.OnLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgSearchFilesAdvanced_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_numFileSize2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numFileSize1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
