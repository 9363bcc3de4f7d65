/*
 * Shows a feature as an icon, a bold link-styled name and a description, and raises a single
 * FeatureClicked event when either the icon or the name is clicked. The three properties read and
 * write the child controls directly, so the control keeps no state of its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using Alvovio.UI.Controls;
using Alvovio.UI.Themes;
namespace Alvovio.VPro.VProUI.UserControls {
    public partial class UCtrlFeature : System.Windows.Forms.UserControl {
        public UCtrlFeature() {
            InitializeComponent();

            // This runs after InitializeComponent, so this font replaces any font the designer set
            // on the name link.
            m_llName.Font = Enterprise.GetEnterpriseFont(
                VProConsts.FONT_SIZE_PAGE_LINK, FontStyle.Bold);
        }

        public string FeatureName {
            get {
                return m_llName.Text;
            }
            set {
                m_llName.Text = value;
            }
        }
        public string FeatureDescription {
            get {
                return m_lblDescription.Text;
            }
            set {
                m_lblDescription.Text = value;
            }
        }
        public Image FeatureImage {
            get {
                return m_llIcon.Image;
            }
            set {
                m_llIcon.Image = value;
            }
        }

        private void Icon_Click(object sender, EventArgs e) {
            OnFeatureClicked();
        }
        private void Name_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            OnFeatureClicked();
        }
        public delegate void FeatureClickedDelegate();
        public event FeatureClickedDelegate FeatureClicked;
        /// <summary>
        /// Calls each subscriber in turn and does nothing when there are none; an exception from
        /// one handler stops the rest.
        /// </summary>
        private void OnFeatureClicked() {
            if (FeatureClicked != null) {
                foreach (FeatureClickedDelegate d in FeatureClicked.GetInvocationList()) {
                    d();
                }

            }
        }
    }
}
