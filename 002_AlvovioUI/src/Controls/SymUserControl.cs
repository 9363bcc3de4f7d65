using System;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// Base user control: localizes its texts once, when it is first loaded.
	/// </summary>
	public class SymUserControl : UserControl
	{
		public SymUserControl()
		{
		}

		/// <summary>
		/// Sets the control's texts. Derived controls override it to set their texts from the
		/// string table and call the base first.
		/// </summary>
		public virtual void LocalizeText()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			LocalizeText();
			base.OnLoad(e);
		}
	}
}
