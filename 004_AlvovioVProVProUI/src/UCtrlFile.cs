/*
 * Lays out the designer-built filename, browse and network credential controls.
 */
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI {
	public partial class UCtrlFile : UserControl {
		public UCtrlFile() {
			InitializeComponent();
		}
	}
}
