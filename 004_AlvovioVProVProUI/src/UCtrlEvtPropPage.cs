/*
 * Shows one event's date, source, type and message in read-only labels and a text box. Setting
 * Event stores the item and calls ShowProperties. ShowProperties does nothing until the control is
 * created and re-posts itself to the UI thread when called from another thread. It then fills the
 * fields and aligns each value beside its caption. Load calls ShowProperties again, so an event
 * assigned before creation still appears.
 */
using System;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.VPro;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI {
	public partial class UCtrlEvtPropPage : SymUserControl {
		/// <summary>
		/// Holds the last assigned event; null leaves every value field blank.
		/// </summary>
		private EventItem m_Event;

		public UCtrlEvtPropPage() {
			InitializeComponent();

			m_lblEventDetailsTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, System.Drawing.FontStyle.Bold);

			LoadStrings();
		}

		public override void LocalizeText() {
			/*******************************************************
			 * NOTE:
			 *	Don't include properties set at design time.
			 *	Visual Studio will localize these.
			 *******************************************************/
		}

		private void LoadStrings() {
			m_lblEventDetailsTitle.Text = StringTable.GetString("HEADER_DETAILS");
			m_labelDate.Text = StringTable.Format("LABEL_EVENTPROPERTY_DATE", "");
			m_labelDescription.Text = StringTable.GetString("LABEL_EVENTPROPERTY_DESCRIPTION");
			m_labelSource.Text = StringTable.Format("LABEL_EVENTPROPERTY_SOURCE", "");
			m_labelType.Text = StringTable.Format("LABEL_EVENTPROPERTY_TYPE", "");

			m_labelDateValue.Text = "";
			m_labelTypeValue.Text = "";
			m_labelDateValue.Text = "";
		}

		public EventItem Event {
			get {
				return m_Event;
			}
			set {
				m_Event = value;
				ShowProperties();
			}
		}

		private void ShowProperties() {
			// BeginInvoke needs a window handle, so before creation the event is kept and shown
			// at Load.
			if (!Created) {
				ProtectorUtils.OutputDebugInfo("UCtrlEvtPropPage ShowProperties not created yet");
				return;
			}
			// Cross-thread calls are queued asynchronously, so the caller returns before the
			// fields change.
			if (this.InvokeRequired) {
				this.BeginInvoke(new MethodInvoker(this.ShowProperties));
				return;
			}
			try {
				SuspendLayout();
				string szType;
				// Fields are cleared first, so a null event or a failure below leaves no stale
				// values.
				m_tbDescription.Text = "";
				m_labelSourceValue.Text = "";
				m_labelDateValue.Text = "";
				m_labelTypeValue.Text = "";

				if (m_Event != null) {
					// Error and warning get their own titles; any other entry type shows as
					// information.
					switch (m_Event.EntryType) {
						case VProObj.eEVENTLOG_TYPE.EVENTLOG_ERROR_TYPE:
							szType = StringTable.GetString("TITLE_ERROR");
							break;
						case VProObj.eEVENTLOG_TYPE.EVENTLOG_WARNING_TYPE:
							szType = StringTable.GetString("TITLE_WARNING");
							break;
						default:
							szType = StringTable.GetString("TITLE_INFORMATION");
							break;
					}
					m_tbDescription.Text = ProtectorUtils.FixLineFeeds(m_Event.Message);

					// Caption and value pairs are collected, with the description caption added
					// without a value, before LayoutColumn2 positions the value column.
					ControlAligner aligner = new ControlAligner();
					m_labelDateValue.Text = m_Event.TimeGenerated.ToString();
					aligner.AddControls(m_labelDate, m_labelDateValue);

					m_labelSourceValue.Text = m_Event.Source;
					aligner.AddControls(m_labelSource, m_labelSourceValue);

					m_labelTypeValue.Text = szType;
					aligner.AddControls(m_labelType, m_labelTypeValue);

					aligner.AddControls(m_labelDescription, null);

					aligner.LayoutColumn2();
				}
			} catch (Exception ex) {
				// Errors are shown in a message box rather than rethrown.
				Result res = new Result("ERR_EVENT_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
			} finally {
				// Matches the SuspendLayout above; false skips an immediate layout pass.
				ResumeLayout(false);
			}
		}

		private void UCtrlEvtPropPage_Load(object sender, EventArgs e) {
			// Gives the read-only description box the same background as the control.
			m_tbDescription.BackColor = this.BackColor;
			ShowProperties();
		}
	}
}
