/*
 * Makes a link label raise its link-click event when its mnemonic key is pressed.
 */
using System.Windows.Forms;



namespace Alvovio.VPro.VProUI
{
    public class MnemonicLinkLabel : LinkLabel
    {
        protected override bool ProcessMnemonic(char inputChar)
        {
            if(this.CanSelect && IsMnemonic(inputChar, this.Text))
            {
                // Event args are null here, so LinkClicked handlers must not read e.Link.
                OnLinkClicked(null);
                return true;
            }

            return false;
        }
    }
}
