namespace Alvovio.VPro.VProUI
{
    partial class UCtrlEvtPropPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlEvtPropPage));
            this.m_panelProperties = new System.Windows.Forms.Panel();
            this.m_labelDateValue = new System.Windows.Forms.Label();
            this.m_labelSourceValue = new System.Windows.Forms.Label();
            this.m_labelTypeValue = new System.Windows.Forms.Label();
            this.m_tbDescription = new System.Windows.Forms.TextBox();
            this.m_labelDate = new System.Windows.Forms.Label();
            this.m_labelType = new System.Windows.Forms.Label();
            this.m_labelSource = new System.Windows.Forms.Label();
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_tsEvents = new System.Windows.Forms.ToolStrip();
            this.m_lblEventDetailsTitle = new System.Windows.Forms.ToolStripLabel();
            this.m_panelProperties.SuspendLayout();
            this.m_tsEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelProperties
            // 
            resources.ApplyResources(this.m_panelProperties, "m_panelProperties");
            this.m_panelProperties.Controls.Add(this.m_labelDateValue);
            this.m_panelProperties.Controls.Add(this.m_labelSourceValue);
            this.m_panelProperties.Controls.Add(this.m_labelTypeValue);
            this.m_panelProperties.Controls.Add(this.m_tbDescription);
            this.m_panelProperties.Controls.Add(this.m_labelDate);
            this.m_panelProperties.Controls.Add(this.m_labelType);
            this.m_panelProperties.Controls.Add(this.m_labelSource);
            this.m_panelProperties.Controls.Add(this.m_labelDescription);
            this.m_panelProperties.Name = "m_panelProperties";
            // 
            // m_labelDateValue
            // 
            resources.ApplyResources(this.m_labelDateValue, "m_labelDateValue");
            this.m_labelDateValue.AutoEllipsis = true;
            this.m_labelDateValue.Name = "m_labelDateValue";
            this.m_labelDateValue.UseMnemonic = false;
            // 
            // m_labelSourceValue
            // 
            resources.ApplyResources(this.m_labelSourceValue, "m_labelSourceValue");
            this.m_labelSourceValue.AutoEllipsis = true;
            this.m_labelSourceValue.Name = "m_labelSourceValue";
            this.m_labelSourceValue.UseMnemonic = false;
            // 
            // m_labelTypeValue
            // 
            resources.ApplyResources(this.m_labelTypeValue, "m_labelTypeValue");
            this.m_labelTypeValue.AutoEllipsis = true;
            this.m_labelTypeValue.Name = "m_labelTypeValue";
            this.m_labelTypeValue.UseMnemonic = false;
            // 
            // m_tbDescription
            // 
            this.m_tbDescription.AcceptsReturn = true;
            resources.ApplyResources(this.m_tbDescription, "m_tbDescription");
            this.m_tbDescription.BackColor = System.Drawing.SystemColors.Control;
            this.m_tbDescription.Name = "m_tbDescription";
            this.m_tbDescription.ReadOnly = true;
            // 
            // m_labelDate
            // 
            resources.ApplyResources(this.m_labelDate, "m_labelDate");
            this.m_labelDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelDate.Name = "m_labelDate";
            // 
            // m_labelType
            // 
            resources.ApplyResources(this.m_labelType, "m_labelType");
            this.m_labelType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelType.Name = "m_labelType";
            // 
            // m_labelSource
            // 
            resources.ApplyResources(this.m_labelSource, "m_labelSource");
            this.m_labelSource.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelSource.Name = "m_labelSource";
            // 
            // m_labelDescription
            // 
            resources.ApplyResources(this.m_labelDescription, "m_labelDescription");
            this.m_labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelDescription.Name = "m_labelDescription";
            // 
            // m_tsEvents
            // 
            this.m_tsEvents.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblEventDetailsTitle});
            resources.ApplyResources(this.m_tsEvents, "m_tsEvents");
            this.m_tsEvents.Name = "m_tsEvents";
            // 
            // m_lblEventDetailsTitle
            // 
            resources.ApplyResources(this.m_lblEventDetailsTitle, "m_lblEventDetailsTitle");
            this.m_lblEventDetailsTitle.Name = "m_lblEventDetailsTitle";
            // 
            // UCtrlEvtPropPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_tsEvents);
            this.Controls.Add(this.m_panelProperties);
            resources.ApplyResources(this, "$this");
            this.Name = "UCtrlEvtPropPage";
            this.Load += new System.EventHandler(this.UCtrlEvtPropPage_Load);
            this.m_panelProperties.ResumeLayout(false);
            this.m_panelProperties.PerformLayout();
            this.m_tsEvents.ResumeLayout(false);
            this.m_tsEvents.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel m_panelProperties;
        private System.Windows.Forms.TextBox m_tbDescription;
        private System.Windows.Forms.Label m_labelDate;
        private System.Windows.Forms.Label m_labelType;
        private System.Windows.Forms.Label m_labelSource;
        private System.Windows.Forms.Label m_labelDescription;
        private System.Windows.Forms.ToolStrip m_tsEvents;
        private System.Windows.Forms.ToolStripLabel m_lblEventDetailsTitle;
        private System.Windows.Forms.Label m_labelDateValue;
        private System.Windows.Forms.Label m_labelSourceValue;
        private System.Windows.Forms.Label m_labelTypeValue;

    }
}
