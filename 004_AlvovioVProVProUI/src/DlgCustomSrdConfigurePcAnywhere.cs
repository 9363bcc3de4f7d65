/*
 * A dialog for editing the pcAnywhere Thin Host options held in a ModifiableSrdSettings object
 * that the caller passes in. The constructor builds the controls, replaces their designer texts
 * with localized strings, fills the encryption combo box and then stores the settings. When the
 * form loads, the Load handler copies any stored options into the fields. OK checks that user name
 * and password are present, that the two password entries match, the length limits and the host
 * name characters, then writes the values into the settings and closes. The nested Encryption
 * class pairs each enum value with its display string so the combo box can show and match items.
 */
using System;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using System.Collections.Generic;

namespace Alvovio.VPro.VProUI
{
    // Summary:
    // Custom srd task UI for configuring the vPro provided SRD - pcAnywhere Thin Host.
    //
    public class DlgCustomSrdConfigurePcAnywhere : Alvovio.UI.Forms.BaseDialog
    {
        private System.ComponentModel.IContainer components;
        private SymButton m_btnCancel;
        private SymButton m_btnOK;
        private GroupBox m_gbLogOnCredentials;
        private GroupBox m_gbOptionalParams;
        private Label m_lblPassword;
        private TextBox m_tbUserName;
        private Label m_lblUserName;
        private Label m_lblLogOnCredentials;
        private TextBox m_tbPassword;
        private TextBox m_tbConfirmPassword;
        private Label m_lblConfirmPassword;
        private Label m_lblHostName;
        private TextBox m_tbHostName;
        private Label m_lblEncryptionLevel;
        private ComboBox m_comboEncryptionLevel;
        private SreApiWrapper m_UiInterface;
        /// <summary>
        /// The Load handler reads this object's PcAnywhereOptions, and OK writes the validated
        /// fields back into it; Load leaves the fields untouched when it or its PcAnywhereOptions
        /// is null.
        /// </summary>
        private ModifiableSrdSettings m_Settings;

        // Summary:
        //  Constructor.
        //
        public DlgCustomSrdConfigurePcAnywhere(SreApiWrapper uiModifiableSrd, ModifiableSrdSettings settings, string title)
        {
            // Must run before LoadStrings, because LoadStrings writes into the controls created
            // here.
            InitializeComponent();
            // Clears the text boxes and rebuilds the combo items, overwriting the designer texts
            // before the form is shown.
            LoadStrings(title);

            // The settings are not read here; the Load handler reads them when the form is first
            // shown, after construction has finished.
            m_UiInterface = uiModifiableSrd;
            m_Settings = settings;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Called whether or not disposing is true, so the base dialog still releases its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every text and combo item set here is overwritten by LoadStrings, so visible wording has
        /// to be changed in the string table, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCancel = new SymButton();
            this.m_btnOK = new SymButton();
            this.m_gbLogOnCredentials = new GroupBox();
            this.m_tbConfirmPassword = new TextBox();
            this.m_lblConfirmPassword = new Label();
            this.m_tbPassword = new TextBox();
            this.m_lblPassword = new Label();
            this.m_tbUserName = new TextBox();
            this.m_lblUserName = new Label();
            this.m_lblLogOnCredentials = new Label();
            this.m_gbOptionalParams = new GroupBox();
            this.m_comboEncryptionLevel = new ComboBox();
            this.m_lblEncryptionLevel = new Label();
            this.m_tbHostName = new TextBox();
            this.m_lblHostName = new Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_gbLogOnCredentials.SuspendLayout();
            this.m_gbOptionalParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 381);
            this.BaseButtonBar.Size = new System.Drawing.Size(393, 39);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_gbOptionalParams);
            this.ContentArea.Controls.Add(this.m_gbLogOnCredentials);
            this.ContentArea.Size = new System.Drawing.Size(393, 381);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btnCancel.Location = new System.Drawing.Point(306, 9);
            this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btnOK.Location = new System.Drawing.Point(225, 9);
            this.m_btnOK.Margin = new Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 24);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // m_gbLogOnCredentials
            // 
            this.m_gbLogOnCredentials.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_gbLogOnCredentials.Controls.Add(this.m_tbConfirmPassword);
            this.m_gbLogOnCredentials.Controls.Add(this.m_lblConfirmPassword);
            this.m_gbLogOnCredentials.Controls.Add(this.m_tbPassword);
            this.m_gbLogOnCredentials.Controls.Add(this.m_lblPassword);
            this.m_gbLogOnCredentials.Controls.Add(this.m_tbUserName);
            this.m_gbLogOnCredentials.Controls.Add(this.m_lblUserName);
            this.m_gbLogOnCredentials.Controls.Add(this.m_lblLogOnCredentials);
            this.m_gbLogOnCredentials.Location = new System.Drawing.Point(8, 13);
            this.m_gbLogOnCredentials.Name = "m_gbLogOnCredentials";
            this.m_gbLogOnCredentials.Size = new System.Drawing.Size(377, 237);
            this.m_gbLogOnCredentials.TabIndex = 0;
            this.m_gbLogOnCredentials.TabStop = false;
            this.m_gbLogOnCredentials.Text = "*Log on Credentials";
            // 
            // m_tbConfirmPassword
            // 
            this.m_tbConfirmPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_tbConfirmPassword.Location = new System.Drawing.Point(6, 205);
            this.m_tbConfirmPassword.Name = "m_tbConfirmPassword";
            this.m_tbConfirmPassword.Size = new System.Drawing.Size(365, 20);
            this.m_tbConfirmPassword.TabIndex = 6;
            this.m_tbConfirmPassword.Text = "*Mypassword";
            this.m_tbConfirmPassword.UseSystemPasswordChar = true;
            // 
            // m_lblConfirmPassword
            // 
            this.m_lblConfirmPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblConfirmPassword.AutoSize = true;
            this.m_lblConfirmPassword.Location = new System.Drawing.Point(6, 188);
            this.m_lblConfirmPassword.Name = "m_lblConfirmPassword";
            this.m_lblConfirmPassword.Size = new System.Drawing.Size(94, 13);
            this.m_lblConfirmPassword.TabIndex = 5;
            this.m_lblConfirmPassword.Text = "*Confirm password";
            // 
            // m_tbPassword
            // 
            this.m_tbPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_tbPassword.Location = new System.Drawing.Point(6, 156);
            this.m_tbPassword.Name = "m_tbPassword";
            this.m_tbPassword.Size = new System.Drawing.Size(365, 20);
            this.m_tbPassword.TabIndex = 4;
            this.m_tbPassword.Text = "*Mypassword";
            this.m_tbPassword.UseSystemPasswordChar = true;
            // 
            // m_lblPassword
            // 
            this.m_lblPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblPassword.AutoSize = true;
            this.m_lblPassword.Location = new System.Drawing.Point(6, 139);
            this.m_lblPassword.Name = "m_lblPassword";
            this.m_lblPassword.Size = new System.Drawing.Size(60, 13);
            this.m_lblPassword.TabIndex = 3;
            this.m_lblPassword.Text = "*Password:";
            // 
            // m_tbUserName
            // 
            this.m_tbUserName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_tbUserName.Location = new System.Drawing.Point(6, 107);
            this.m_tbUserName.Name = "m_tbUserName";
            this.m_tbUserName.Size = new System.Drawing.Size(365, 20);
            this.m_tbUserName.TabIndex = 2;
            this.m_tbUserName.Text = "*Sample user name";
            // 
            // m_lblUserName
            // 
            this.m_lblUserName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblUserName.AutoSize = true;
            this.m_lblUserName.Location = new System.Drawing.Point(6, 90);
            this.m_lblUserName.Name = "m_lblUserName";
            this.m_lblUserName.Size = new System.Drawing.Size(67, 13);
            this.m_lblUserName.TabIndex = 1;
            this.m_lblUserName.Text = "*User Name:";
            // 
            // m_lblLogOnCredentials
            // 
            this.m_lblLogOnCredentials.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblLogOnCredentials.Location = new System.Drawing.Point(6, 16);
            this.m_lblLogOnCredentials.Name = "m_lblLogOnCredentials";
            this.m_lblLogOnCredentials.Size = new System.Drawing.Size(365, 58);
            this.m_lblLogOnCredentials.TabIndex = 0;
            this.m_lblLogOnCredentials.Text = "*Enter a user name and password for authenticating to the pcAnywhere Thin Host. Users will be prompted for these credentials when they attempt to connect to the pcAnywhere Thin Host.";
            // 
            // m_gbOptionalParams
            // 
            this.m_gbOptionalParams.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_gbOptionalParams.Controls.Add(this.m_comboEncryptionLevel);
            this.m_gbOptionalParams.Controls.Add(this.m_lblEncryptionLevel);
            this.m_gbOptionalParams.Controls.Add(this.m_tbHostName);
            this.m_gbOptionalParams.Controls.Add(this.m_lblHostName);
            this.m_gbOptionalParams.Location = new System.Drawing.Point(8, 256);
            this.m_gbOptionalParams.Name = "m_gbOptionalParams";
            this.m_gbOptionalParams.Size = new System.Drawing.Size(377, 112);
            this.m_gbOptionalParams.TabIndex = 1;
            this.m_gbOptionalParams.TabStop = false;
            this.m_gbOptionalParams.Text = "*Optional parameters";
            // 
            // m_comboEncryptionLevel
            // 
            this.m_comboEncryptionLevel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_comboEncryptionLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_comboEncryptionLevel.FormattingEnabled = true;
            this.m_comboEncryptionLevel.Items.AddRange(new object[] {
            "*<None>",
            "*pcAnywhere encoding",
            "*Symmetric, RC4"});
            this.m_comboEncryptionLevel.Location = new System.Drawing.Point(6, 83);
            this.m_comboEncryptionLevel.Name = "m_comboEncryptionLevel";
            this.m_comboEncryptionLevel.Size = new System.Drawing.Size(213, 21);
            this.m_comboEncryptionLevel.TabIndex = 3;
            // 
            // m_lblEncryptionLevel
            // 
            this.m_lblEncryptionLevel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblEncryptionLevel.AutoSize = true;
            this.m_lblEncryptionLevel.Location = new System.Drawing.Point(6, 66);
            this.m_lblEncryptionLevel.Name = "m_lblEncryptionLevel";
            this.m_lblEncryptionLevel.Size = new System.Drawing.Size(89, 13);
            this.m_lblEncryptionLevel.TabIndex = 2;
            this.m_lblEncryptionLevel.Text = "*Encryption level:";
            // 
            // m_tbHostName
            // 
            this.m_tbHostName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_tbHostName.Location = new System.Drawing.Point(6, 36);
            this.m_tbHostName.Name = "m_tbHostName";
            this.m_tbHostName.Size = new System.Drawing.Size(365, 20);
            this.m_tbHostName.TabIndex = 1;
            this.m_tbHostName.Text = "*Sample host name";
            // 
            // m_lblHostName
            // 
            this.m_lblHostName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblHostName.AutoSize = true;
            this.m_lblHostName.Location = new System.Drawing.Point(6, 19);
            this.m_lblHostName.Name = "m_lblHostName";
            this.m_lblHostName.Size = new System.Drawing.Size(65, 13);
            this.m_lblHostName.TabIndex = 0;
            this.m_lblHostName.Text = "*Host name:";
            // 
            // DlgCustomSrdConfigurePcAnywhere
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 420);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgCustomSrdConfigurePcAnywhere";
            this.Text = "DlgCustomSrdConfigrePcAnywhere";
            this.Load += new System.EventHandler(this.DlgCustomSrdConfigurePcAnywhere_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.m_gbLogOnCredentials.ResumeLayout(false);
            this.m_gbLogOnCredentials.PerformLayout();
            this.m_gbOptionalParams.ResumeLayout(false);
            this.m_gbOptionalParams.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Left empty because localization is done once by LoadStrings from the constructor.
        /// </summary>
        public override void LocalizeText()
        {
        }

        // Summary:
        //  Loads the localized strings into the controls.
        //
        private void LoadStrings(string title)
        {
            // The caption comes from the caller rather than from the string table.
            this.Text = title;
            m_gbLogOnCredentials.Text = StringTable.GetString("LABEL_GROUP_LOGON_CREDENTIALS");
            m_lblLogOnCredentials.Text = StringTable.GetString("LABEL_LOGON_CREDENTIALS_TEXT");
            m_lblUserName.Text = StringTable.GetString("LABEL_USER_NAME");
            // Emptying the boxes means a dialog with no stored options starts blank rather than
            // showing the designer sample text.
            m_tbUserName.Text = "";
            m_lblPassword.Text = StringTable.GetString("LABEL_PASSWORD");
            m_tbPassword.Text = "";
            m_lblConfirmPassword.Text = StringTable.GetString("LABEL_CONFIRM_PASSWORD");
            m_tbConfirmPassword.Text = "";
            m_gbOptionalParams.Text = StringTable.GetString("LABEL_GROUP_OPTIONAL_PARAMS");
            m_lblHostName.Text = StringTable.GetString("LABEL_HOST_NAME");
            m_tbHostName.Text = "";
            m_lblEncryptionLevel.Text = StringTable.GetString("LABEL_ENCRYPTION_LEVEL");
            m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            m_btnOK.Text = StringTable.GetString("BUTTON_OK");
            // Replaces the three designer strings with Encryption objects; the Load handler
            // selects by Encryption and OK casts SelectedItem to Encryption, so both depend on
            // this.
            AddEncryptionLevelsToComboBox();
        }
  
        // Summary:
        //  Event handler for when the window is ready to load its controls.
        //
        private void DlgCustomSrdConfigurePcAnywhere_Load(object sender, System.EventArgs e)
        {
            // When this is false the fields keep what LoadStrings set: empty text boxes and index
            // 0 (None) in the combo.
            if (m_Settings != null && m_Settings.PcAnywhereOptions != null)
            {
                // If either stored value is empty, both fields are left empty. A stored user
                // name without a password is therefore not shown.
                if ( (string.IsNullOrEmpty(m_Settings.PcAnywhereOptions.UserName)) ||
                    (string.IsNullOrEmpty(m_Settings.PcAnywhereOptions.Password)) )
                {
                    m_tbUserName.Text = "";
                    m_tbPassword.Text = "";
                }
                else
                {
                    m_tbUserName.Text = m_Settings.PcAnywhereOptions.UserName;
                    m_tbPassword.Text = m_Settings.PcAnywhereOptions.Password;
                }
                // Copying the password into the confirmation box lets stored credentials pass the
                // mismatch check in OK without retyping.
                m_tbConfirmPassword.Text = m_tbPassword.Text;
                m_tbHostName.Text = m_Settings.PcAnywhereOptions.HostName;
                // A fresh instance works because the combo locates the item through Equals, which
                // compares levels only; a stored Symmetric selects the third item. A stored level
                // outside the three enum values makes the Encryption constructor throw
                // ArgumentException.
                m_comboEncryptionLevel.SelectedItem = new Encryption(m_Settings.PcAnywhereOptions.EncryptionLevel);
            }
        }

        // Summary:
        //  Adds the pcAnywhere encryption levels to the combobox
        //
        private void AddEncryptionLevelsToComboBox()
        {
            // Clear the combobox items.
            m_comboEncryptionLevel.Items.Clear();

            // Add the encryption levels to the combobox in the order detailed in VProDefs.idl.
            // This is the order reflected in PCAHOST.EXE command line grammar.
            m_comboEncryptionLevel.Items.Add(new Encryption(PcAnywhereEncryptionLevels.None));
            // Items go in enum value order, so each index equals its level's numeric value; index
            // 0, the default chosen below, is None.
            m_comboEncryptionLevel.Items.Add(new Encryption(PcAnywhereEncryptionLevels.pcAnywhere));
            m_comboEncryptionLevel.Items.Add(new Encryption(PcAnywhereEncryptionLevels.Symmetric));

            // Set the default encryption level.
            m_comboEncryptionLevel.SelectedIndex = 0;
        }

        // Summary:
        //  Button event handler for OK button. Validates the input and then saves
        //  the pcAnywhere options to the settings.
        //
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Validate input. UserName and password are manadatory fields.
            if (string.IsNullOrEmpty(m_tbUserName.Text) || string.IsNullOrEmpty(m_tbPassword.Text))
            {
                // One message covers both missing fields; focus then goes to the first empty one,
                // the user name if it is empty and the password otherwise.
                AlertDialog.Show(
                    StringTable.GetString("ERR_USERNAME_PASSWORD_REQUIRED"),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (string.IsNullOrEmpty(m_tbUserName.Text))
                {
                    m_tbUserName.Focus();
                }
                else
                {
                    m_tbPassword.Focus();
                }
                return;
            }

            // Plain string equality, so the comparison is case-sensitive: "Abc" and "abc" count as
            // a mismatch.
            if (m_tbPassword.Text != m_tbConfirmPassword.Text)
            {
                AlertDialog.Show(
                    StringTable.GetString("LABEL_PASSWORD_MISMATCH"),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_tbPassword.Focus();
                return;
            }

            // Runs only after the presence and match checks; a failure gives one generic message
            // that does not say which field was at fault.
            if (!ValidatePcAnyWhereOptions())
            {
                AlertDialog.Show(
                    StringTable.GetString("ERR_INVALID_THINHOST_CONFIG"),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Inputs validated. Save the pcAnywhere parameters to the settings.
            m_Settings.PcAnywhereOptions.UserName = m_tbUserName.Text;
            // Settings are written only after every check passes; each failure returns earlier,
            // leaving the settings unchanged and the dialog open.
            m_Settings.PcAnywhereOptions.Password = m_tbPassword.Text;
            m_Settings.PcAnywhereOptions.HostName = m_tbHostName.Text;
            // The cast works because every combo item is an Encryption and the DropDownList style
            // allows no typed text.
            m_Settings.PcAnywhereOptions.EncryptionLevel = ((Encryption)m_comboEncryptionLevel.SelectedItem).EncryptionLevel;

            // Close the window.
            this.Close();
        }

        //Summary:
        //  Validates the PcAnywhere options entered by the user. If the options are invalid then
        //  returns false else returns true.
        private bool ValidatePcAnyWhereOptions()
        {
            // In PCHOST.EXE the username and password together should contain less than 255 chars.
            // Enforcing that rule here.
            const int MAX_UPASSCHARS = 128;
            // Equals 256; the checks below use >=, so a 255-character user name passes and a
            // 256-character one fails.
            const int MAX_UPASSLENGTH = 2 * MAX_UPASSCHARS;
            // Also 256, so the password has the same limit as the user name.
            const int MAX_CENTNAMELENGTH = 2 * MAX_UPASSCHARS;
            // With >= below, host names of up to 29 characters pass and a 30-character one fails.
            const int MAX_HOSTNAMELENGTH = 30;

            if (m_tbUserName.Text.Length >= MAX_UPASSLENGTH)
            {
                return false;
            }

            if (m_tbPassword.Text.Length >= MAX_CENTNAMELENGTH)
            {
                return false;
            }

            if (m_tbHostName.Text.Length >= MAX_HOSTNAMELENGTH)
            {
                return false;
            }

            string HostNameCtl = m_tbHostName.Text;
            char[] HostNameData = HostNameCtl.ToCharArray();

            // Only these characters are rejected. Letters, digits, space, '.', '-', '_' and '%'
            // are allowed, so "pc-01.lab" passes and "pc#1" fails on '#'. An empty host name has
            // no characters and passes, which keeps the host name optional.
            string InvalidChars = "~!@#$^&*()=+[]{}\\|;:'\",<>/?";
            foreach (char item in HostNameData)
            {
                if (InvalidChars.Contains(item.ToString()))
                {
                    return false; 
                }
            }

            return true;                
        }

        // Summary:
        //  Button event handler for Cancel button. Closes the window.
        //
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without touching m_Settings, so nothing entered in the dialog is kept.
            this.Close();
        }

        // Summary:
        //  Object binding pcAnywhere encryption levels enum to a string. 
        //  As methods on enums cannot be overloaded and .ToString() cannot be overridden,
        //  to achieve the intended results an object with an enum and a string needs to be wrapped.
        // Implementing ToString() on the class since that is more convenient when rendering the combo box values.
        //
        internal class Encryption
        {
            /// <summary>
            /// Set in the constructor and the EncryptionLevel setter, each time together with
            /// m_EncryptionString, so ToString always matches the level.
            /// </summary>
            private PcAnywhereEncryptionLevels m_EncryptionLevel;
            private string m_EncryptionString;

            // Summary:
            //  Constructor.
            //
            internal Encryption(PcAnywhereEncryptionLevels encryptionLevel)
            {
                m_EncryptionLevel = encryptionLevel;
                // The display string is looked up once here, so a level outside the enum throws
                // while the object is being built.
                m_EncryptionString = GetEncryptionTypeString(m_EncryptionLevel);
            }

            // Summary:
            //  Returns the string representation of the PcAnywhereEncryptionLevels enum.
            //
            private string GetEncryptionTypeString(PcAnywhereEncryptionLevels encryptionLevel)
            {
                // Every branch below either assigns or throws, so this initial value is never
                // returned.
                string encString = "*Missing";

                switch (encryptionLevel)
                {
                    case PcAnywhereEncryptionLevels.None:
                        encString = StringTable.GetString("CBX_PCANYWHERE_ENCRYPTION_LEVEL_NONE");
                        break;

                    case PcAnywhereEncryptionLevels.pcAnywhere:
                        encString = StringTable.GetString("CBX_PCANYWHERE_ENCRYPTION_LEVEL_PCANYWHERE");
                        break;

                    case PcAnywhereEncryptionLevels.Symmetric:
                        encString = StringTable.GetString("CBX_PCANYWHERE_ENCRYPTION_LEVEL_SYMMETRIC");
                        break;

                    default:
                        // Reached for numeric values outside 0 to 2, such as a stored integer 5
                        // cast to the enum.
                        throw new System.ArgumentException("Invalid pcAnywhere encryption type: " + encryptionLevel.ToString());
                }

                return encString;
            }

            // Summary:
            //  Returns the encryption level enum.
            //
            public PcAnywhereEncryptionLevels EncryptionLevel
            {
                get
                {
                    return m_EncryptionLevel;
                }
                set
                {
                    m_EncryptionLevel = value;
                    // Refreshing the string keeps ToString in step when the level changes after
                    // construction.
                    m_EncryptionString = GetEncryptionTypeString(value);
                }
            }

            // Summary:
            //  To return the object in a string format. It returns the
            //  string representation of the enum.
            //
            public override string ToString()
            {
                return m_EncryptionString;
            }

            // Summary:
            //  Returns true if the Encryption objects are the same.
            //
            public override bool Equals(object obj)
            {
                // Since the enums the only member of the class are unique (there is no case
                // where there are two "NONE" enums encapsulated within two different
                // instances of the Encryption class).
                if (this.EncryptionLevel == ((Encryption)obj).EncryptionLevel)
                {
                    // Equality depends only on the level, not on the display string; this is what
                    // lets the Load handler select an existing combo item with a newly built
                    // instance.
                    return true;
                }
                return false;
            }

            // Summary:
            //  Overrides GetHashCode to avoid compiler warning
            //
            public override int GetHashCode()
            {
                // Built from the same level that Equals compares, so objects that are equal also
                // share a hash code.
                return EncryptionLevel.GetHashCode();
            }
        }

        // Summary:
        // Enum representing the pcAnywhere encryption levels.
        //
        public enum PcAnywhereEncryptionLevels
        {
            /// <summary>
            /// These numeric values match the combo indexes set up in
            /// AddEncryptionLevelsToComboBox.
            /// </summary>
            None=0,
            pcAnywhere=1,
            Symmetric=2
        }
        [Serializable]
        public class PcAnywhereEncryptionItem
        {
            public bool ShowValue
            {
                get
                {
                    return m_showValue;
                }
                set
                {
                    m_showValue = value;
                }
            }
            private bool m_showValue;
            public KeyValuePair<PcAnywhereEncryptionLevels, string> Item
            {
                get
                {
                    return m_Item;
                }
                set
                {
                    m_Item = value;
                }
            }
            private KeyValuePair<PcAnywhereEncryptionLevels, string> m_Item;
            /// <summary>
            /// Leaves ShowValue false and Item at its default, a None key with a null value, so
            /// ToString returns "None".
            /// </summary>
            public PcAnywhereEncryptionItem()
            {
            }

            public PcAnywhereEncryptionItem(KeyValuePair<PcAnywhereEncryptionLevels, string> item)
            {
                this.Item = item;
                // The one-argument form shows the pair's string value by default.
                this.ShowValue = true;
            }
            public PcAnywhereEncryptionItem(KeyValuePair<PcAnywhereEncryptionLevels, string> item, bool showValue)
            {
                this.Item = item;
                this.ShowValue = showValue;
            }
            public override string ToString()
            {
                string itemKey;
                // When ShowValue is false the text is the enum name (for example "Symmetric");
                // when true it is the pair's string value.
                if ( false == ShowValue )
                {
                    itemKey = m_Item.Key.ToString();
                }
                else
                {
                    itemKey = m_Item.Value.ToString();
                }
                return itemKey;
            }
        }
    }
}
