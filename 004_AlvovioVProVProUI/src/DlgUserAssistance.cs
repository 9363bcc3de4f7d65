using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.VPro.VProUI.Properties;
using Alvovio.UI.Themes;

using LogoSize = Alvovio.UI.Themes.Enterprise.LogoSize;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// User Assistance Dialog.
    /// </summary>
    public partial class DlgUserAssistance : Alvovio.UI.Forms.BaseDialog
    {
        #region Variables

        /// <summary>
        /// List of UCtrlUserAssistanceItem objects to be loaded in the Main Dialog.
        /// Each Item corresponds to a different User Assistance option.
        /// </summary>
        List<UCtrlUserAssistanceItem> uaHelpItemList; 

        #endregion // Variables

        #region Methods

        /// <summary>
        /// Create DlgUserAssistance object.
        /// </summary>
        public DlgUserAssistance()
        {
            // InitializeComponent must run before LoadStrings, because LoadStrings sets images on
            // controls that InitializeComponent creates.
            InitializeComponent();
            LoadStrings();

            // Hide the main Protector Dialog's button bar.
            this.ContentArea.Controls.Remove(this.BaseButtonBar);

            // Create all the Help Item controls.
            CreateUAHelpItems();
            // The order of the list is the order of the table cells. The table has 2 columns and 3
            // rows and fills row by row. Because CreateUAHelpItems always adds Product Help, the
            // count here is at least 1 after construction.
            if ((uaHelpItemList != null) && (uaHelpItemList.Count > 0))
            {
                // Display all the Help Items.
                this.userAssistanceTableLayoutPanel.Controls.AddRange(uaHelpItemList.ToArray());
            }
        }

        /// <summary>
        /// Add a Help Item to be displayed in the Main Dialog.
        /// Initialize the UCtrlUserAssistanceItem to view configuration details for a specific item.
        /// </summary>
        /// <param name="name">Control's name.</param>
        /// <param name="icon">Image which will appear in the top left corner of item.</param>
        /// <param name="header">Link text that will go in <a href> link tags.  Will appear on a second line, below description.</param>
        /// <param name="description">Text that will appear on the first line.</param>
        /// <param name="sURL">URL of the website to be viewed by the user.</param>
        /// <param name="hEvent">Event to be fired when final link is clicked.</param>
        private void AddHelpItem(string name, System.Drawing.Image icon, string header, string description, string sURL, System.EventHandler hEvent)
        {
            // Configure User Assistance item.
            UCtrlUserAssistanceItem uaHelpItem = new UCtrlUserAssistanceItem(name);
            uaHelpItem.Header = header;
            uaHelpItem.Description = description;
            uaHelpItem.HelpItemIcon = icon;
            uaHelpItem.URL = sURL;

            // Tie together the item click and control event.
            uaHelpItem.OnItemClick += hEvent;

            // Add item to the list for drawing at the end.
            uaHelpItemList.Add(uaHelpItem);
        }

        /// <summary>
        /// Create a Help Item for each of the options the users will be provided in the Main Dialog.
        /// </summary>
        private void CreateUAHelpItems()
        {
            // A new list is made here, so calling this again drops the earlier items from the list
            // but not from the table.
            uaHelpItemList = new List<UCtrlUserAssistanceItem>();

            // Product Help
            AddHelpItem("Product_Help", Properties.Resources.Product_Help,
                        StringTable.GetString("UA_PRODUCT_HELP_LINK"), StringTable.GetString("UA_PRODUCT_HELP_DESC"), null,
                        new System.EventHandler(this.OnProductHelpItemClick));

            // One variable is reused for every tile. Each branch assigns it before IsUrlValid
            // reads it, so a URL from an earlier tile never carries over to a later one.
            string sURL = null;
            if (VProUIConfig.UseConsumerURLs)
            {
                // UseConsumerURLs is read again for every tile, and it chooses between the two
                // resource keys of that tile.
                sURL = VProUtils.GetString("PRODUCT_URL_USER_FORUM_GHOST");
            }
            else
            {
                sURL = VProUtils.GetString("PRODUCT_URL_USER_FORUM_BACKUP_EXEC");
            }
            
            // User Forum
            if (IsUrlValid(sURL))
            {
                // A tile whose URL fails IsUrlValid is left out entirely, so the tiles after it
                // move up one cell. For example, a missing forum URL puts Users Guide in the first
                // row, next to Product Help.
                AddHelpItem("User_Forum", Properties.Resources.UserForums,
                            StringTable.GetString("UA_USER_FORUM_LINK"), StringTable.GetString("UA_USER_FORUM_DESC"),
                            sURL,
                            new System.EventHandler(this.OnLaunchUrlHelpItemClick));
            }

            if (VProUIConfig.UseConsumerURLs)
            {
                sURL = VProUtils.GetString("PRODUCT_URL_USERS_GUIDE_GHOST");
            }
            else
            {
                sURL = VProUtils.GetString("PRODUCT_URL_USERS_GUIDE_BACKUP_EXEC");
            }

            // Users Guide
            if (IsUrlValid(sURL))
            {
                AddHelpItem("Users_Guide", Properties.Resources.UsersGuide,
                            StringTable.GetString("UA_USERS_GUIDE_LINK"), StringTable.GetString("UA_USERS_GUIDE_DESC"),
                            sURL,
                            new System.EventHandler(this.OnLaunchUrlHelpItemClick));
            }

            if (VProUIConfig.UseConsumerURLs)
            {
                sURL = VProUtils.GetString("PRODUCT_URL_TECH_CENTER_GHOST");
            }
            else
            {
                sURL = VProUtils.GetString("PRODUCT_URL_TECH_CENTER_BACKUP_EXEC");
            }

            // Tech Center
            if (IsUrlValid(sURL))
            {
                AddHelpItem("Tech_Center", Properties.Resources.TechCenter,
                            StringTable.GetString("UA_TECH_CENTER_LINK"), StringTable.GetString("UA_TECH_CENTER_DESC"),
                            sURL,
                            new System.EventHandler(this.OnLaunchUrlHelpItemClick));
            }

            if (VProUIConfig.UseConsumerURLs)
            {
                sURL = VProUtils.GetString("PRODUCT_URL_KNOWLEDGE_BASE_GHOST");
            }
            else
            {
                sURL = VProUtils.GetString("PRODUCT_URL_KNOWLEDGE_BASE_BACKUP_EXEC");
            }

            // Knowledge Base
            if (IsUrlValid(sURL))
            {
                AddHelpItem("Knowledge_Base", Properties.Resources.Knowledge_Base,
                            StringTable.GetString("UA_KNOWLEDGE_BASE_LINK"), StringTable.GetString("UA_KNOWLEDGE_BASE_DESC"),
                            sURL,
                            new System.EventHandler(this.OnLaunchUrlHelpItemClick));
            }

            if (VProUIConfig.UseConsumerURLs)
            {
                sURL = VProUtils.GetString("PRODUCT_URL_WHITE_PAPERS_GHOST");
            }
            else
            {
                sURL = VProUtils.GetString("PRODUCT_URL_WHITE_PAPERS_BACKUP_EXEC");
            }

            // White Papers
            if (IsUrlValid(sURL))
            {
                AddHelpItem("White_Papers", Properties.Resources.WhitePaper,
                            StringTable.GetString("UA_WHITE_PAPERS_LINK"), StringTable.GetString("UA_WHITE_PAPERS_DESC"),
                            sURL,
                            new System.EventHandler(this.OnLaunchUrlHelpItemClick));
            }

            if (VProUIConfig.UseConsumerURLs)
            {
                sURL = VProUtils.GetString("PRODUCT_URL_TECHNICAL_SUPPORT_GHOST");
            }
            else
            {
                sURL = VProUtils.GetString("PRODUCT_URL_TECHNICAL_SUPPORT_BACKUP_EXEC");
            }

            // Technical Support
            if (IsUrlValid(sURL))
            {
                AddHelpItem("Technical_Support", Properties.Resources.TechSupport,
                            StringTable.GetString("UA_TECHNICAL_SUPPORT_LINK"), StringTable.GetString("UA_TECHNICAL_SUPPORT_DESC"),
                            sURL,
                            new System.EventHandler(this.OnLaunchUrlHelpItemClick));
            }

            if (VProUIConfig.UseConsumerURLs)
            {
                sURL = VProUtils.GetString("PRODUCT_URL_CUSTOMER_SERVICE_GHOST");
            }
            else
            {
                sURL = VProUtils.GetString("PRODUCT_URL_CUSTOMER_SERVICE_BACKUP_EXEC");
            }

            // Customer Service
            if (IsUrlValid(sURL))
            {
                AddHelpItem("Customer_Service", Properties.Resources.CustomerService,
                            StringTable.GetString("UA_CUSTOMER_SERVICE_LINK"), StringTable.GetString("UA_CUSTOMER_SERVICE_DESC"),
                            sURL,
                            new System.EventHandler(this.OnLaunchUrlHelpItemClick));
            }
        }


        /// <summary>
        /// Update the URL for a particular Help Item control.
        /// </summary>
        /// <param name="sName">Name of the control to update.</param>
        /// <param name="sUrl">New URL to set in the specified control.</param>
        public void UpdateUrl(string sName, string sUrl)
        {
            // The match is on the name passed to AddHelpItem, such as "User_Forum", and only the
            // first match changes. A name that does not match, or a tile dropped for an invalid
            // URL, makes this call do nothing. The list is non-null only after the constructor has
            // run.
            foreach (UCtrlUserAssistanceItem item in uaHelpItemList)
            {
                if (item.Name == sName)
                {
                    item.URL = sUrl;
                    break;
                }
            }
        }

        /// <summary>  
        /// Name:			IsUrlValid
        /// Description:	check if the URL is valid, it should be strings such as http://
        /// Return			true if succeeded, otherwise false
        /// </summary>
        private bool IsUrlValid(string sURL)
        {
            // We could also validate with Uri.IsWellFormedUriString(), but it doesn't
            // allow spaces and reports URIs containing spaces as invalid.
            if ((null == sURL) || (sURL.Length < 2))
            {
                // Only null or strings shorter than 2 characters are rejected. Any other string
                // passes, including one with spaces or without a scheme. Process.Start gets such a
                // string later.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Nothing to localize in this dialog.
        /// </summary>
        public override void LocalizeText()
        {
        }


        /// <summary>
        /// Load all of the strings to be displayed in the main User Assistance Dialog.
        /// </summary>
        protected virtual void LoadStrings()
        {
            this.mainDlgPictureBox.Image = Properties.Resources.UA_Window;
            
            this.Text = StringTable.GetString("USER_ASSISTANCE_TITLE");

            this.m_pbProductLogo.Image = Enterprise.GetProductLogo(LogoSize.Big);
            // Adding the logo to the picture box takes it out of ContentArea. Its transparent
            // background then shows the dialog image behind it instead of the ContentArea
            // background.
            mainDlgPictureBox.Controls.Add(this.m_pbProductLogo);
        }

        /// <summary>
        /// Fires when clicked to open the Product Help.
        /// </summary>
        /// <param name="sender">The frame item control that we want to launch a URL from.</param>
        /// <param name="e">The event associated with a click on a Frame item control.</param>
        [SecurityPermission(SecurityAction.LinkDemand)]
        protected virtual void OnProductHelpItemClick(object sender, System.EventArgs e)
        {
            // Launch Product Help
            ProtectorUtils.DisplayHelp(null);
        }

        /// <summary>
        /// Fires when a Help Item is clicked which needs to launch a URL in the user's default browser.
        /// </summary>
        /// <param name="sender">The frame item control that we want to launch a URL from.</param>
        /// <param name="e">The event associated with a click on a Frame item control.</param>
        [SecurityPermission(SecurityAction.LinkDemand)]
        protected virtual void OnLaunchUrlHelpItemClick(object sender, System.EventArgs e)
        {
            // A sender of any other type is ignored.
            UCtrlUserAssistanceItem uaHelpItem = sender as UCtrlUserAssistanceItem;
            if (uaHelpItem != null)
            {
                // Get the URL and launch in web browser
                string sURL = uaHelpItem.URL;
                // Product Help has a null URL and its own handler, so it never reaches this point.
                // The check also covers an empty URL set through UpdateUrl.
                if ((sURL != null) && (sURL.Length > 0))
                {
                    // Best effort to launch our web page.
                    try
                    {
                        // A URL passed to Process.Start opens through the shell in the default
                        // browser. Any failure is swallowed, so a bad link does nothing when
                        // clicked.
                        System.Diagnostics.Process.Start(sURL);
                    }
                    catch
                    {
                    }
                }
            }
        }

        #region Control Events

        /// <summary>
        /// Event to be fired when the Closed button is clicked.
        /// Closes the dialog.
        /// </summary>
        /// <param name="sender">Object which the event was fired on.</param>
        /// <param name="e">Event to be fired.</param>
        private void Cancel_Click(object sender, System.EventArgs e)
        {
            // m_btnCancel sits off-screen at (-1000, -1000) and is the form's CancelButton, so
            // Escape reaches this handler.
            this.Close();
        }

        /// <summary>
        /// This is an event that is created to open the product logo URL in the
        /// browser when the logo image (in the bottom left corner) is clicked
        /// </summary>
        /// <param name="sender">Sender is the image control that was clicked</param>
        /// <param name="e">additional args, no args passed for this click event</param>
        private void m_pbProductLogo_Click(Object sender, EventArgs e)
        {
            string strURL = VProUtils.GetProductLogoUrl();           
            
            //in case there is no URL don't do anything.
            if (String.IsNullOrEmpty(strURL))
            {
                // No logo URL means the click does nothing, even though the cursor still shows a
                // hand.
                return;
            }

            // Best effort to launch our web page.
            try
            {                
                // Any failure to launch is swallowed, the same as for the tiles.
                System.Diagnostics.Process.Start(strURL);
            }
            catch
            {
            }
            
        }

        #endregion

        #endregion // Methods
    }
}
