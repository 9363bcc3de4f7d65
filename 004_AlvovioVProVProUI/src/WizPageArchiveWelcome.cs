/*
 * Opening page of a wizard. The constructor builds the labels and gives the title the bold
 * wizard-header font. LocalizeText replaces the placeholder label text with string-table entries.
 */
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Themes;
using Alvovio.UI.Wizards;

namespace Alvovio.VPro.VProUI
{
    public partial class WizPageArchiveWelcome : ClassicWizardPage
    {
        public WizPageArchiveWelcome()
        {
            InitializeComponent();

            // The font can only be set after InitializeComponent, because the label does not exist
            // before that.
            lblWelcome.Font = Enterprise.GetEnterpriseFont(
                VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
        }

        public override void LocalizeText()
        {            
            lblWelcome.Text = StringTable.GetString("LABEL_ARCHIVE_WELCOME_TITLE");
            lblWelcomeExplain.Text = StringTable.GetString("LABEL_ARCHIVE_WELCOME_TEXT");
            m_lblClickNext.Text = StringTable.GetString("CW_WELCOME_CLICK_NEXT");
        }
    } // class
}
