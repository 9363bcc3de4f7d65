/*
 * Shows a two-column property list for whichever history entry was last handed to it: a recovery
 * point image or a file and folder backup. Setting Image or ffh stores the object, drops or keeps
 * the other one, and rebuilds the list through ShowProperties. CurrentObject adds the type and
 * drives rows for an image only when it is a RestorePointItem, so it must be set before Image for
 * those rows to appear. AddProperty looks each row name up in the string table.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Details pane of the Advanced history view: the properties of the selected recovery point or
	/// file and folder backup.
	/// </summary>
	public class UCtrlHistDetails : SymUserControl
	{
		private System.ComponentModel.IContainer components = null;
		private Label m_lblTitle;
		private ListView m_listProperties;
		private ColumnHeader m_colPropName;
		private ColumnHeader m_colPropValue;

		private VProConnection m_Connection;
		/// <summary>
		/// Read only while an image is shown. Changing it alone does not rebuild the list.
		/// </summary>
		private object m_CurrentObject;
		private VProObj.Image m_Image;
		private FileFolderHistory m_ffh;
		private bool m_bCalledFromManager;

		public UCtrlHistDetails()
		{
			InitializeComponent();
			// This runs after InitializeComponent because the label must exist before its font can
			// be replaced.
			m_lblTitle.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, System.Drawing.FontStyle.Bold);
			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			m_lblTitle.Text = StringTable.GetString("HEADER_DETAILS");
			m_colPropName.Text = StringTable.GetString("COL_PROPERTY");
			m_colPropValue.Text = StringTable.GetString("COL_VALUE");
		}

		public VProConnection Connection
		{
			set { m_Connection = value; }
		}

		/// <summary>
		/// The selected row of the history list.
		/// </summary>
		public object CurrentObject
		{
			get { return m_CurrentObject; }
			set { m_CurrentObject = value; }
		}

		/// <summary>
		/// The image of the selected recovery point; null clears the pane.
		/// </summary>
		public VProObj.Image Image
		{
			get { return m_Image; }
			set
			{
				m_Image = value;
				// Setting an image always drops the backup, so the image branch is the one shown.
				// Setting null leaves both empty and clears the pane.
				m_ffh = null;
				ShowProperties();
			}
		}

		/// <summary>
		/// The selected file and folder backup.
		/// </summary>
		public FileFolderHistory ffh
		{
			get { return m_ffh; }
			set
			{
				m_ffh = value;
				// A null backup keeps any stored image, so the pane falls back to showing that
				// image.
				if (value != null)
					m_Image = null;
				ShowProperties();
			}
		}

		public bool IsCalledFromManager
		{
			get { return m_bCalledFromManager; }
			set { m_bCalledFromManager = value; }
		}

		private void AddProperty(string sKey, string sValue)
		{
			// sKey is a string table key, not the text shown. A null value becomes an empty cell.
			ListViewItem item = new ListViewItem(StringTable.GetString(sKey));
			item.SubItems.Add(sValue == null ? "" : sValue);
			m_listProperties.Items.Add(item);
		}

		private void ShowProperties()
		{
			m_listProperties.BeginUpdate();
			// The rows are cleared before the try. EndUpdate runs after the catch, so a property
			// that throws leaves the rows added so far, and the list still redraws.
			m_listProperties.Items.Clear();
			try
			{
				// Null when the selected history row is not a RestorePointItem; the type and
				// drives rows are then skipped.
				RestorePointItem rpItem = m_CurrentObject as RestorePointItem;
				if (m_Image != null)
				{
					// "g" gives the short date and short time in the current culture, after
					// conversion to local time.
					AddProperty("LABEL_IMAGEPROPERTY_DATE", m_Image.Timestamp.ToLocalTime().ToString("g"));
					if (rpItem != null)
					{
						AddProperty("COL_TYPE", rpItem.CreationType);
						AddProperty("COL_DRIVES", rpItem.Contents);
					}
					AddProperty("COL_SIZE", UIMainUtils.GetSizeString(m_Image.Size));
					AddProperty("LABEL_IMAGEPROPERTY_LOCATION", VProUtils.GetLocationDisplayFilename(m_Image.Location));
					AddProperty("UIM_LABEL_EVENTPROPERTY_DESCRIPTION", m_Image.Description);
				}
				else if (m_ffh != null)
				{
					AddProperty("LABEL_IMAGEPROPERTY_DATE", m_ffh.ModDate.ToLocalTime().ToString("g"));
					AddProperty("COL_NAME", m_ffh.DisplayName);
					// BackupSize is cast to ulong, the type GetSizeString takes here.
					AddProperty("COL_SIZE", UIMainUtils.GetSizeString((ulong)m_ffh.BackupSize));
					AddProperty("LABEL_IMAGEPROPERTY_LOCATION", m_ffh.Destination);
				}
			}
			catch (Exception ex)
			{
				// Failures are only logged with the method name; the user sees no message.
				ProtectorUtils.OutputDebugInfo(ex, "UCtrlHistDetails.ShowProperties");
			}
			m_listProperties.EndUpdate();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.m_lblTitle = new Label();
			this.m_listProperties = new ListView();
			this.m_colPropName = new ColumnHeader();
			this.m_colPropValue = new ColumnHeader();
			this.SuspendLayout();
			// 
			// m_lblTitle
			// 
			this.m_lblTitle.Dock = DockStyle.Top;
			this.m_lblTitle.Name = "m_lblTitle";
			this.m_lblTitle.Size = new System.Drawing.Size(845, 22);
			this.m_lblTitle.TabIndex = 0;
			this.m_lblTitle.Text = "*Details";
			this.m_lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_listProperties
			// 
			this.m_listProperties.Columns.AddRange(new ColumnHeader[] { this.m_colPropName, this.m_colPropValue });
			this.m_listProperties.Dock = DockStyle.Fill;
			this.m_listProperties.FullRowSelect = true;
			this.m_listProperties.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.m_listProperties.Name = "m_listProperties";
			this.m_listProperties.TabIndex = 1;
			this.m_listProperties.UseCompatibleStateImageBehavior = false;
			this.m_listProperties.View = View.Details;
			// 
			// m_colPropName
			// 
			this.m_colPropName.Text = "*Property";
			this.m_colPropName.Width = 200;
			// 
			// m_colPropValue
			// 
			this.m_colPropValue.Text = "*Value";
			this.m_colPropValue.Width = 500;
			// 
			// UCtrlHistDetails
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.m_listProperties);
			this.Controls.Add(this.m_lblTitle);
			this.Name = "UCtrlHistDetails";
			this.Size = new System.Drawing.Size(845, 200);
			this.ResumeLayout(false);
		}
	}
}
