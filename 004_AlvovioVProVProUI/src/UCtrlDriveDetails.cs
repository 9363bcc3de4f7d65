using System;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Details pane of the Advanced drives view: the properties of the selected drive, or the
	/// totals of the selected drives.
	/// </summary>
	public class UCtrlDriveDetails : SymUserControl
	{
		private System.ComponentModel.IContainer components = null;
		private Label m_lblTitle;
		private ListView m_listProperties;
		private ColumnHeader m_colPropName;
		private ColumnHeader m_colPropValue;

		private VProConnection m_Connection;
		private Volume[] m_Volumes;

		public UCtrlDriveDetails()
		{
			InitializeComponent();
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
		/// The selected drives; null clears the pane.
		/// </summary>
		public Volume[] Volumes
		{
			set
			{
				m_Volumes = value;
				ShowProperties();
			}
		}

		private void AddProperty(string sKey, string sValue)
		{
			ListViewItem item = new ListViewItem(StringTable.GetString(sKey));
			item.SubItems.Add(sValue == null ? "" : sValue);
			m_listProperties.Items.Add(item);
		}

		private void ShowProperties()
		{
			// The update is ended after the catch, so a failing property read never leaves the
			// list frozen.
			m_listProperties.BeginUpdate();
			m_listProperties.Items.Clear();
			try
			{
				// Exactly one drive gets the full property set; null or an empty array leaves the
				// list empty.
				if (m_Volumes != null && m_Volumes.Length == 1)
				{
					Volume vol = m_Volumes[0];
					AddProperty("COL_VOLUMES_DRIVENAME", VProUtils.GetVolumeDisplayText(vol));
					AddProperty("LABEL_VOLUMEPROPERTY_FILESYSTEM", vol.FileSystem);
					AddProperty("COL_SIZE", UIMainUtils.GetSizeString(vol.Size));
					AddProperty("COL_VOLUMES_USEDSPACE", UIMainUtils.GetSizeString(vol.Size - vol.FreeSpace));
					// A LastImage that is not an IImage leaves the date blank.
					IImage lastImage = vol.LastImage as IImage;
					AddProperty("LABEL_VOLUMEPROPERTY_LASTIMAGEDATE", (lastImage != null) ? lastImage.Timestamp.ToLocalTime().ToString("g") : "");
				}
				else if (m_Volumes != null && m_Volumes.Length > 1)
				{
					// Several drives are summed: drives of 100 GB with 40 GB free and 50 GB with
					// 10 GB free give size 150 GB and used 100 GB. File system and last image date
					// are not shown for a selection.
					ulong size = 0, used = 0;
					string sNames = "";
					foreach (Volume vol in m_Volumes)
					{
						size += vol.Size;
						used += vol.Size - vol.FreeSpace;
						// Names are joined with ", " and no leading separator.
						sNames += (sNames.Length > 0 ? ", " : "") + VProUtils.GetVolumeDisplayText(vol);
					}
					AddProperty("COL_VOLUMES_DRIVENAME", sNames);
					AddProperty("COL_SIZE", UIMainUtils.GetSizeString(size));
					AddProperty("COL_VOLUMES_USEDSPACE", UIMainUtils.GetSizeString(used));
				}
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo(ex, "UCtrlDriveDetails.ShowProperties");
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
			// UCtrlDriveDetails
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.m_listProperties);
			this.Controls.Add(this.m_lblTitle);
			this.Name = "UCtrlDriveDetails";
			this.Size = new System.Drawing.Size(845, 200);
			this.ResumeLayout(false);
		}
	}
}
