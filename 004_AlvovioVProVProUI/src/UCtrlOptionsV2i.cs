/*
 * Lays out the designer-built split size, description, compression and password option controls.
 */
using System;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI {
	public partial class UCtrlOptionsV2i : UserControl {
		public UCtrlOptionsV2i() {
			InitializeComponent();
		}

		private void cmbxEncrypt_SelectedIndexChanged(object sender, EventArgs e) {

		}
	}
}
