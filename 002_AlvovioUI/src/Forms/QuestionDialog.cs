using System;
using System.Windows.Forms;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// An AlertDialog that asks a question: ShowDialog returns the button pressed.
	/// </summary>
	public class QuestionDialog : AlertDialog
	{
		public QuestionDialog(string caption, string question, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
			: base(SeverityLevel.Question, caption, question, null, null, null, null, null)
		{
			SetButtons(buttons, defaultButton);
		}
	}
}
