/*
 * Shows a volume's capacity, free space and used space as a tilted two-color pie, with long and
 * short text labels and color legend swatches. Callers set VolumeSize and then VolumeFreeSpace.
 * Each setter stores its value, rewrites its labels and invalidates the pie panel, so pnlPie_Paint
 * redraws from the stored fields. The color properties also trigger a repaint, and HideChart
 * shrinks the control to its text part. Label captions are reloaded from the string table on Load,
 * and hovering the mount point label shows its full text in a tooltip.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace Alvovio.VPro.VProUI
{
    public class UCtrlVolAllocationChart : UserControl
    {
        /// <summary>
        /// Total bytes. Zero is allowed and makes the pie draw as fully used.
        /// </summary>
        private ulong ulVolumeSize;
        /// <summary>
        /// Free bytes. The used figure is always derived as ulVolumeSize minus this value, so the
        /// two fields are read together.
        /// </summary>
        private ulong ulVolumeFreeSpace;
        private Color clrUsedSpace = Color.Blue;
        private Color clrFreeSpace = Color.Fuchsia;
        /// <summary>
        /// The shadow colors fill the stacked layers drawn under the pie face and have no legend
        /// swatch.
        /// </summary>
        private Color clrUsedSpaceShadow = Color.DarkBlue;
        private Color clrFreeSpaceShadow = Color.Purple;
        private IContainer components;
        private Panel pnlLegendUsed;
        private Label lblUsed;
        private AutoFitLabel lblUsedLong;
        private AutoFitLabel lblUsedShort;
        private AutoFitLabel lblFreeShort;
        private AutoFitLabel lblFreeLong;
        private Label lblFree;
        private Panel pnlLegendFree;
        private Label lblBarTop;
        private Label lblBarBottom;
        private AutoFitLabel lblCapacityShort;
        private AutoFitLabel lblCapacityLong;
        private Label lblCapacity;
        private AutoFitLabel lblMountPoint;
        private Panel pnlPie;
        /// <summary>
        /// Shows the full mount point text, which lblMountPoint may cut short with an end ellipsis.
        /// </summary>
        private ToolTip m_tooltipDrive;

        public UCtrlVolAllocationChart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a 3D-looking disc: ten shadow layers are drawn, then a face on top, each split
        /// into a used slice and a free slice.
        /// </summary>
        private void pnlPie_Paint(object sender, PaintEventArgs e)
        {
            // The face ellipse is 12 pixels shorter than the panel, so the shadow layers, shifted
            // up to 10 pixels down, still fit inside it.
            Rectangle rc = new Rectangle(0, 0, pnlPie.Bounds.Width - 2, pnlPie.Bounds.Height - 12);
            // The fraction free is 0 to 1 when free does not exceed size. For example, 100 GB
            // total with 25 GB free gives free 0.25 and used 0.75.
            float free = ((ulVolumeSize == 0) ? 0f : (float)ulVolumeFreeSpace / ulVolumeSize);
            float used = 1f - free;
            // Both slices start at 180 degrees, the left edge. In the example, used sweeps 270
            // degrees clockwise and free sweeps -90 degrees counterclockwise, so together they
            // close the circle.
            float startUsed = 180f;
            float sweepUsed = used * 360f;
            float startFree = startUsed;
            float sweepFree = -free * 360f;
            using (SolidBrush bFreeSpace = new SolidBrush(clrFreeSpace))
            using (SolidBrush bUsedSpace = new SolidBrush(clrUsedSpace))
            using (SolidBrush bFreeSpaceShadow = new SolidBrush(clrFreeSpaceShadow))
            using (SolidBrush bUsedSpaceShadow = new SolidBrush(clrUsedSpaceShadow))
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Layers are drawn at offsets 10 down to 1 pixel, deepest first, so each one
                // overlaps the one below. The face at y=0 is painted last and covers their tops.
                for (int y = 10; y > 0; y--)
                {
                    e.Graphics.FillPie(bUsedSpaceShadow, 0f, y,
                                       pnlPie.Bounds.Width - 2, pnlPie.Bounds.Height - 12, startUsed, sweepUsed);
                    e.Graphics.FillPie(bFreeSpaceShadow, 0f, y,
                                       pnlPie.Bounds.Width - 2, pnlPie.Bounds.Height - 12, startFree, sweepFree);
                }
                e.Graphics.FillPie(bUsedSpace, rc, startUsed, sweepUsed);
                e.Graphics.FillPie(bFreeSpace, rc, startFree, sweepFree);
            }
        }

        /// <summary>
        /// Makes a compact version of the Volume Allocation Chart where space is limited
        /// by hiding the pie and the drive label.
        /// </summary>
        /// <param name="IsHide">boolean to determine if we are hiding it</param>
        public void HideChart(bool IsHide)
        {
            if (IsHide)
            {
                pnlPie.Hide();
                lblMountPoint.Hide();
            }
            else
            {
                pnlPie.Show();
                lblMountPoint.Show();
            }
        }

        /// <summary>
        /// If any lookup throws, the remaining captions keep their designer resource text.
        /// </summary>
        private void VolumeAllocationChart_Load(object sender, EventArgs e)
        {
            // need to do this explictly otherwise one or both of these labels do not get translated
            try
            {
                lblCapacity.Text = Alvovio.Resources.StringTable.GetString("LABEL_VAC_CAPACITY");
                lblFree.Text = Alvovio.Resources.StringTable.GetString("LABEL_VAC_FREESPACE");
                lblUsed.Text = Alvovio.Resources.StringTable.GetString("LABEL_VAC_USEDSPACE");
            }
            catch (Exception)
            {
                // Ignore all exceptions. This is a work around only.
            }
        }

        public ulong VolumeSize
        {
            get { return ulVolumeSize; }
            set
            {
                ulVolumeSize = value;
                // The current culture's info may be read-only, so a clone is changed instead. With
                // zero decimal digits, "n" gives a grouped whole number, for example 1234567 as
                // "1,234,567" under en-US.
                System.Globalization.NumberFormatInfo local = (System.Globalization.NumberFormatInfo)
                    System.Globalization.NumberFormatInfo.CurrentInfo.Clone();
                local.NumberDecimalDigits = 0;
                lblCapacityLong.Text = Alvovio.Resources.StringTable.Format("LABEL_VAC_BYTES",
                                                                                ulVolumeSize.ToString("n", local));
                // The long label holds the exact byte count, and this label holds the compact form
                // from GetSizeString.
                lblCapacityShort.Text = VPro.VProUI.UIMainUtils.GetSizeString(ulVolumeSize);
                pnlPie.Invalidate();
            }
        }

        public ulong VolumeFreeSpace
        {
            get { return ulVolumeFreeSpace; }
            set
            {
                // The used labels are computed from the current ulVolumeSize, so set VolumeSize
                // first. Setting VolumeSize afterwards leaves the used and free labels unchanged
                // until VolumeFreeSpace is set again.
                ulVolumeFreeSpace = value;
                System.Globalization.NumberFormatInfo local = (System.Globalization.NumberFormatInfo)
                    System.Globalization.NumberFormatInfo.CurrentInfo.Clone();
                local.NumberDecimalDigits = 0;
                lblFreeLong.Text = Alvovio.Resources.StringTable.Format("LABEL_VAC_BYTES",
                                                                            ulVolumeFreeSpace.ToString("n", local));
                lblUsedLong.Text = Alvovio.Resources.StringTable.Format("LABEL_VAC_BYTES",
                                                                            (ulVolumeSize - ulVolumeFreeSpace).
                                                                                ToString("n", local));
                lblFreeShort.Text = VPro.VProUI.UIMainUtils.GetSizeString(ulVolumeFreeSpace);
                lblUsedShort.Text = VPro.VProUI.UIMainUtils.GetSizeString(ulVolumeSize - ulVolumeFreeSpace);
                pnlPie.Invalidate();
            }
        }

        public Color UsedSpaceColor
        {
            get { return clrUsedSpace; }
            set
            {
                clrUsedSpace = value;
                // Keeps the legend swatch matching the pie slice color.
                pnlLegendUsed.BackColor = clrUsedSpace;
                pnlPie.Invalidate();
            }
        }

        public Color FreeSpaceColor
        {
            get { return clrFreeSpace; }
            set
            {
                clrFreeSpace = value;
                pnlLegendFree.BackColor = clrFreeSpace;
                pnlPie.Invalidate();
            }
        }

        public Color UsedSpaceShadowColor
        {
            get { return clrUsedSpaceShadow; }
            set
            {
                clrUsedSpaceShadow = value;
                pnlPie.Invalidate();
            }
        }

        public Color FreeSpaceShadowColor
        {
            get { return clrFreeSpaceShadow; }
            set
            {
                clrFreeSpaceShadow = value;
                pnlPie.Invalidate();
            }
        }

        /// <summary>
        /// The tooltip is not set here. The hover handler reads the current text each time, so it
        /// always shows the latest value.
        /// </summary>
        public string MountPoint
        {
            get { return lblMountPoint.Text; }
            set { lblMountPoint.Text = value; }
        }
        private void lblMountPoint_MouseHover(object sender, EventArgs e)
        {
            m_tooltipDrive.SetToolTip(lblMountPoint, lblMountPoint.Text);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns m_tooltipDrive, so disposing it also releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlVolAllocationChart));
            this.pnlLegendUsed = new System.Windows.Forms.Panel();
            this.lblUsed = new System.Windows.Forms.Label();
            this.lblFree = new System.Windows.Forms.Label();
            this.pnlLegendFree = new System.Windows.Forms.Panel();
            this.lblBarTop = new System.Windows.Forms.Label();
            this.lblBarBottom = new System.Windows.Forms.Label();
            this.lblCapacity = new System.Windows.Forms.Label();
            this.pnlPie = new System.Windows.Forms.Panel();
            this.m_tooltipDrive = new System.Windows.Forms.ToolTip(this.components);
            this.lblMountPoint = new Alvovio.VPro.VProUI.AutoFitLabel();
            this.lblCapacityShort = new Alvovio.VPro.VProUI.AutoFitLabel();
            this.lblCapacityLong = new Alvovio.VPro.VProUI.AutoFitLabel();
            this.lblFreeShort = new Alvovio.VPro.VProUI.AutoFitLabel();
            this.lblFreeLong = new Alvovio.VPro.VProUI.AutoFitLabel();
            this.lblUsedShort = new Alvovio.VPro.VProUI.AutoFitLabel();
            this.lblUsedLong = new Alvovio.VPro.VProUI.AutoFitLabel();
            this.SuspendLayout();
            // 
            // pnlLegendUsed
            // 
            this.pnlLegendUsed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pnlLegendUsed, "pnlLegendUsed");
            this.pnlLegendUsed.Name = "pnlLegendUsed";
            // 
            // lblUsed
            // 
            resources.ApplyResources(this.lblUsed, "lblUsed");
            this.lblUsed.Name = "lblUsed";
            // 
            // lblFree
            // 
            resources.ApplyResources(this.lblFree, "lblFree");
            this.lblFree.Name = "lblFree";
            // 
            // pnlLegendFree
            // 
            this.pnlLegendFree.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pnlLegendFree, "pnlLegendFree");
            this.pnlLegendFree.Name = "pnlLegendFree";
            // 
            // lblBarTop
            // 
            resources.ApplyResources(this.lblBarTop, "lblBarTop");
            this.lblBarTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBarTop.Name = "lblBarTop";
            // 
            // lblBarBottom
            // 
            resources.ApplyResources(this.lblBarBottom, "lblBarBottom");
            this.lblBarBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBarBottom.Name = "lblBarBottom";
            // 
            // lblCapacity
            // 
            resources.ApplyResources(this.lblCapacity, "lblCapacity");
            this.lblCapacity.Name = "lblCapacity";
            // 
            // pnlPie
            // 
            resources.ApplyResources(this.pnlPie, "pnlPie");
            this.pnlPie.Name = "pnlPie";
            this.pnlPie.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPie_Paint);
            // 
            // lblMountPoint
            // 
            this.lblMountPoint.AlignStyle = Alvovio.VPro.VProUI.AutoFitLabel.AlignStyles.Center;
            resources.ApplyResources(this.lblMountPoint, "lblMountPoint");
            this.lblMountPoint.EllipisStyle = Alvovio.VPro.VProUI.AutoFitLabel.EllipisStyles.End;
            this.lblMountPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMountPoint.Name = "lblMountPoint";
            this.lblMountPoint.UseMnemonic = false;
            this.lblMountPoint.MouseHover += new System.EventHandler(this.lblMountPoint_MouseHover);
            // 
            // lblCapacityShort
            // 
            this.lblCapacityShort.AlignStyle = Alvovio.VPro.VProUI.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblCapacityShort, "lblCapacityShort");
            this.lblCapacityShort.EllipisStyle = Alvovio.VPro.VProUI.AutoFitLabel.EllipisStyles.Path;
            this.lblCapacityShort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCapacityShort.Name = "lblCapacityShort";
            this.lblCapacityShort.UseMnemonic = false;
            // 
            // lblCapacityLong
            // 
            this.lblCapacityLong.AlignStyle = Alvovio.VPro.VProUI.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblCapacityLong, "lblCapacityLong");
            this.lblCapacityLong.EllipisStyle = Alvovio.VPro.VProUI.AutoFitLabel.EllipisStyles.End;
            this.lblCapacityLong.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCapacityLong.Name = "lblCapacityLong";
            this.lblCapacityLong.UseMnemonic = false;
            // 
            // lblFreeShort
            // 
            this.lblFreeShort.AlignStyle = Alvovio.VPro.VProUI.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblFreeShort, "lblFreeShort");
            this.lblFreeShort.EllipisStyle = Alvovio.VPro.VProUI.AutoFitLabel.EllipisStyles.Path;
            this.lblFreeShort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFreeShort.Name = "lblFreeShort";
            this.lblFreeShort.UseMnemonic = false;
            // 
            // lblFreeLong
            // 
            this.lblFreeLong.AlignStyle = Alvovio.VPro.VProUI.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblFreeLong, "lblFreeLong");
            this.lblFreeLong.EllipisStyle = Alvovio.VPro.VProUI.AutoFitLabel.EllipisStyles.End;
            this.lblFreeLong.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFreeLong.Name = "lblFreeLong";
            this.lblFreeLong.UseMnemonic = false;
            // 
            // lblUsedShort
            // 
            this.lblUsedShort.AlignStyle = Alvovio.VPro.VProUI.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblUsedShort, "lblUsedShort");
            this.lblUsedShort.EllipisStyle = Alvovio.VPro.VProUI.AutoFitLabel.EllipisStyles.Path;
            this.lblUsedShort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUsedShort.Name = "lblUsedShort";
            this.lblUsedShort.UseMnemonic = false;
            // 
            // lblUsedLong
            // 
            this.lblUsedLong.AlignStyle = Alvovio.VPro.VProUI.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblUsedLong, "lblUsedLong");
            this.lblUsedLong.EllipisStyle = Alvovio.VPro.VProUI.AutoFitLabel.EllipisStyles.End;
            this.lblUsedLong.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUsedLong.Name = "lblUsedLong";
            this.lblUsedLong.UseMnemonic = false;
            // 
            // UCtrlVolAllocationChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblCapacity);
            this.Controls.Add(this.lblFree);
            this.Controls.Add(this.lblUsed);
            this.Controls.Add(this.pnlPie);
            this.Controls.Add(this.lblMountPoint);
            this.Controls.Add(this.lblCapacityShort);
            this.Controls.Add(this.lblCapacityLong);
            this.Controls.Add(this.lblBarBottom);
            this.Controls.Add(this.lblBarTop);
            this.Controls.Add(this.lblFreeShort);
            this.Controls.Add(this.lblFreeLong);
            this.Controls.Add(this.pnlLegendFree);
            this.Controls.Add(this.lblUsedShort);
            this.Controls.Add(this.lblUsedLong);
            this.Controls.Add(this.pnlLegendUsed);
            this.Name = "UCtrlVolAllocationChart";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.VolumeAllocationChart_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
