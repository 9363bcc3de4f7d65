/*
 * Warns the user when a selected volume in a list belongs to an Exchange server.
 * VerifyAnyExchangeServerBackups walks the list's selected VolumeItem entries, shows one warning
 * dialog owned by ParentForm at the first Exchange volume it finds, and then stops. Set ParentForm
 * before the call so the dialog has an owner.
 */
using System;
using System.Windows.Forms;
using VProObj;
using VProAuto;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    public  class ExchangeServerBackup
    {
        private IWin32Window parentForm;

        public IWin32Window ParentForm
        {
            get { return parentForm; }
            set { parentForm = value; }
        }


        protected IProtectorAuto protector;

        public ExchangeServerBackup( IProtectorAuto protector)
        {
            this.protector = protector;
        }

        

        /// <summary>
        /// The result is true on every path, so the warning dialog is the only visible effect.
        /// </summary>
        public bool VerifyAnyExchangeServerBackups(ListView listToCheck)
        {
            bool returnResult = true;

            VProObj.IVolume2 volume;
            string productName;
            string messageTemplate;
            string message;
            foreach (VolumeItem item in listToCheck.SelectedItems)
            {
                try
                {
                    // An item whose Volume is not IVolume2 gives null here. The exception that
                    // follows is caught below, so that item is skipped.
                    volume = item.Volume as VProObj.IVolume2;
                    if (volume.IsExchangeServer)
                    {
                        AgentInfo aboutAgent = (VProObj.AgentInfo)protector.About;
                        productName = UIMainUtils.GetProductName();
                        messageTemplate = StringTable.Format("STR_EXCHANGE_SERVER_MESSAGE", UIMainUtils.GetProductName());
                        // Removes the two-character text backslash-n wherever it appears literally
                        // in the formatted resource string.
                        message = messageTemplate.Replace("\\n", System.String.Empty);
                        AlertDialog.Show(parentForm, message, productName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Stops at the first Exchange volume, so several selected Exchange volumes
                        // still give a single warning.
                        break;

                    }
                }
                catch (Exception )
                { 
                }

            }

            return returnResult;
        }

    }
}
