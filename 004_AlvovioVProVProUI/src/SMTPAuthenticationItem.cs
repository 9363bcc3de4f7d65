/*
 * Pairs display text with an SMTP authentication mechanism, so a list control shows the text
 * through ToString and callers read the mechanism back from the selected item.
 */
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Forms;


namespace Alvovio.VPro.VProUI
{
	using NotifyHandler;

	internal class SMTPAuthenticationItem
	{
		public SMTPAuthenticationItem(string text, NotifyHandler.ePQ_NOTIFY_SMTP_AUTHENTICATION mechanism) 
		{ 
			m_sText = text;
			m_Mechanism = mechanism;
		}

		public NotifyHandler.ePQ_NOTIFY_SMTP_AUTHENTICATION  Mechanism 
		{ 
			get { return m_Mechanism; }
		}

		public override string ToString() 
		{ 
			return m_sText; 
		}

		private string m_sText;
		private NotifyHandler.ePQ_NOTIFY_SMTP_AUTHENTICATION  m_Mechanism;
	}
}
