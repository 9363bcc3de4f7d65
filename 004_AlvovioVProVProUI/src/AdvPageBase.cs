/*
 * Provides a base user control for pages that keep a connection, a title and a sidebar task group.
 * A cached set of five delegates subscribes the page to a connection's change events, and each
 * delegate routes to an empty virtual hook that derived pages override. Helpers enable or hide
 * sidebar tasks by an integer id kept in each item's Tag. Most virtual members do nothing or
 * return null by default.
 */
using System.Windows.Forms;

using Alvovio.UI.Controls;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Summary description for AdvPageBase.
    /// </summary>
    public class AdvPageBase : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private string m_sTitle;
        protected bool m_Initialized;
        protected VProConnection m_Connection;

        protected Alvovio.UI.Controls.SymSidebarGroup m_TaskGroup;

        #region construction/destruction

        public AdvPageBase()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Set after InitializeComponent so the theme colour replaces anything the applied
            // resources set.
            BackColor = Alvovio.UI.Themes.Enterprise.BaseDialog.ContentAreaBackgroundColor;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        /// <summary>
        /// These delegates are created once and reused, so the -= calls in
        /// RemoveComputerNodeChangeHandlers remove the same instances that += added.
        /// </summary>
        private VProConnection.AgentStatusChangedDelegate AgentStatusChangedDel;
        private VProConnection.JobCompletedChangedDelegate JobCompletedChangedDel;
        private VProConnection.VolumesChangedDelegate VolumesChangedDel;
        private VProConnection.ImageJobsChangedDelegate ImageJobsChangedDel;
        private VProConnection.StatusInfoChangedDelegate StatusInfoChangedDel;

        public void AddComputerNodeChangeHandlers(VProConnection vProConn)
        {
            // Unsubscribing first means calling Add twice for the same connection leaves one
            // subscription per event, not two.
            RemoveComputerNodeChangeHandlers(vProConn);
            // All five delegates are created together, so this one null check stands for the whole
            // set.
            if( AgentStatusChangedDel == null )
            {
                AgentStatusChangedDel = new VProConnection.AgentStatusChangedDelegate(OnAgentStatusChange);
                JobCompletedChangedDel = new VProConnection.JobCompletedChangedDelegate(OnJobCompletedChange);
                VolumesChangedDel = new VProConnection.VolumesChangedDelegate(OnVolumesChanged);
                ImageJobsChangedDel = new VProConnection.ImageJobsChangedDelegate(OnImageJobsChanged);
                StatusInfoChangedDel = new VProConnection.StatusInfoChangedDelegate(OnStatusInfoChanged);
            }
            vProConn.AgentStatusChanged += AgentStatusChangedDel;
            vProConn.JobCompletedChanged += JobCompletedChangedDel;
            vProConn.VolumesChanged += VolumesChangedDel;
            vProConn.ImageJobsChanged += ImageJobsChangedDel;
            vProConn.StatusInfoChanged += StatusInfoChangedDel;
        }

        public void RemoveComputerNodeChangeHandlers(VProConnection vProConn)
        {
            // A null delegate means Add has never run, so there is nothing to detach.
            if( AgentStatusChangedDel == null )
            {
                return;
            }
            vProConn.AgentStatusChanged -= AgentStatusChangedDel;
            vProConn.JobCompletedChanged -= JobCompletedChangedDel;
            vProConn.VolumesChanged -= VolumesChangedDel;
            vProConn.ImageJobsChanged -= ImageJobsChangedDel;
            vProConn.StatusInfoChanged -= StatusInfoChangedDel;
        }

        /// <summary>
        /// Empty by default; derived pages override this and the hooks below to react to the
        /// matching connection event.
        /// </summary>
        protected virtual void OnAgentStatusChange(VProConnection vProConn)
        {
        }

        protected virtual void OnJobCompletedChange(VProConnection vProConn)
        {
        }

        protected virtual void OnVolumesChanged(VProConnection vProConn)
        {
        }

        protected virtual void OnImageJobsChanged(VProConnection vProConn)
        {
        }

        /// <summary>
        /// Also receives a status text and an integer progress value from the event.
        /// </summary>
        protected virtual void OnStatusInfoChanged(VProConnection vProConn, string statusDescription, int statusProgress)
        {
        }

        #region properties

        public string Title
        {
            get { return m_sTitle; }
            set { m_sTitle = value; }
        }
        

        public SymSidebarGroup TaskGroup
        {
            get { return m_TaskGroup; }
            set { m_TaskGroup = value; }
        }
        #endregion

        #region methods

        /// <summary>
        /// Scans the task items for the first whose Tag equals id, changes only that one, and
        /// redraws the tree. Nothing happens when no group is set or it has no items.
        /// </summary>
        protected virtual void SetTaskEnabled(int id, bool enabled)
        {
            if (TaskGroup != null && TaskGroup.Nodes.Count > 0)
            {

                foreach (SymSidebarItem task in TaskGroup.Nodes)
                {
                    // Each Tag must hold a boxed int. Any other value makes this cast throw, and a
                    // null Tag throws as well.
                    if (((int)task.Tag) == id)
                    {
                        task.Enabled = enabled;
                        TaskGroup.TreeControl.Refresh();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same search as SetTaskEnabled, but toggles visibility. The tree is redrawn only when a
        /// match is found.
        /// </summary>
        protected virtual void SetTaskVisible(int id, bool visible)
        {
            if (TaskGroup != null && TaskGroup.Nodes.Count > 0)
            {

                foreach (SymSidebarItem task in TaskGroup.Nodes)
                {
                    if (((int)task.Tag) == id)
                    {
                        task.Visible = visible;
                        TaskGroup.TreeControl.Refresh();
                        break;
                    }
                }
            }
        }
        #endregion

        #region abstracted methods

        //used to prepare for activation.
        public virtual void Activate()
        {
        }
        #endregion

        #region virtual methods

        [System.ComponentModel.Browsable(false)]
        public virtual VProAuto.IProtectorAuto Protector
        {
            get
            {
                // Gives null rather than throwing when no connection has been assigned.
                if (m_Connection == null)
                {
                    return null;
                }
                return m_Connection.Protector;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual VProConnection Connection
        {
            // Assigning here does not subscribe to the connection's events;
            // AddComputerNodeChangeHandlers must be called separately.
            get { return m_Connection; }
            set { m_Connection = value;}
        }

        /// <summary>
        /// Empty hook for derived pages to override when volumes change.
        /// </summary>
        public virtual void VolumesChanged()
        {
        }

        /// <summary>
        /// Empty hook for derived pages to override when jobs change.
        /// </summary>
        public virtual void JobsChanged()
        {
        }

        /// <summary>
        /// Holds only a flag; derived pages decide when to set it, for example in Activate.
        /// </summary>
        public virtual bool Initialized
        {
            get { return m_Initialized; }
            set { m_Initialized = value; }
        }


        /// <summary>
        /// Returns null by default; derived pages may override it to supply their own items.
        /// </summary>
        public virtual System.Windows.Forms.MenuItem[] ToolMenuItems
        {
            get { return null; }
        }

        /// <summary>
        /// Same default as ToolMenuItems: null unless a derived page overrides it.
        /// </summary>
        public virtual System.Windows.Forms.MenuItem[] ViewMenuItems
        {
            get { return null; }
        }
        #endregion



        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvPageBase));
            this.SuspendLayout();
            // 
            // AdvPageBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "AdvPageBase";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
