using System;
using System.Text;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;

namespace Alvovio.VPro.VProUI
{
    public partial class DlgConfirmRestoreComputerDetails : BaseDialog 
    {
        public DlgConfirmRestoreComputerDetails(string confirmText)
        {
            InitializeComponent();
            // The text is set before LoadStrings, and the localization that runs afterwards never
            // touches the summary.
            m_tbSummary.Text = confirmText;
            LoadStrings();
        }

        public override void LocalizeText()
        {
            // intentionally do nothing
            // needed since this is a base control -- and since this control was localized
            // when loaded from the other control -- we don't want to localize it again.
        }

		private void LoadStrings()
		{
            this.Text = StringTable.GetString("TITLE_RESTORE_MY_COMPUTER");
            m_lblDesc.Text = StringTable.GetString("LABEL_RECOVERY_SUMMARY");
			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            m_btnCustom.Text = StringTable.GetString("BUTTON_CUSTOM_BACKUP_C");
            m_lblExplainCustom.Text = StringTable.GetString("LABEL_CLICK_CUSTOM_RECOVERY_OPTIONS");

            // Buttons are aligned after their localized texts are set, because text length drives
            // their auto-sized width.
            ButtonAligner aligner = new ButtonAligner();
            aligner.AddControl(m_btnOK);
            aligner.AddControl(m_btnCancel);
            aligner.AddControl(m_btnCustom);
            aligner.Layout();
        }

        bool m_Activated = false;
        private void DlgConfirmRestoreComputer2_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the dialog regains focus; the flag makes focus and
            // deselection happen only once, so later selections by the user are kept.
            if (!m_Activated)
            {
                int[] list = { 0x8 };
                // EM_SETTABSTOPS takes its tab width in dialog template units, so one entry of 8
                // sets every tab stop in the summary box to that width. It needs a created window
                // handle, which is why it runs here and not in the constructor.
                VProUtils.SendMessage(m_tbSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, list);
                m_btnOK.Focus();
                // set once to deselect, never deselect again
                // cannot do this in Constructor or Loaded because that is too early.
                m_tbSummary.SelectionLength = 0;
                m_Activated = true;
            }
        }
    }
}
