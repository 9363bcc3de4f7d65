using System;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Base of the controls that edit one kind of schedule (once, weekly, monthly): they read it
	/// from a task, write it back, and raise ControlValueChanged on each edit.
	/// </summary>
	public class UCtrlBaseSched : UserControl
	{
		public event EventHandler ControlValueChanged;

		/// <summary>
		/// Writes the control's schedule into the task; false when it is not valid.
		/// </summary>
		public virtual bool GetTaskProperties(ref VProScheduler.Task task)
		{
			return true;
		}

		/// <summary>
		/// Shows the task's schedule (the default one when task is null).
		/// </summary>
		public virtual void SetTaskProperties(VProScheduler.Task task)
		{
		}

		public void OnChanged(object sender, EventArgs e)
		{
			EventHandler handler = ControlValueChanged;
			if (handler != null)
				handler(this, e);
		}
	}
}
