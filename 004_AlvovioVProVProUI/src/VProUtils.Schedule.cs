using System;
using System.Text;
using Alvovio.Resources;
using VProScheduler;
using VProSvc;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Schedule texts and default schedules.
	/// </summary>
	public static partial class VProUtils
	{
		/// <summary>
		/// One line for each shown schedule ("schedule - next run") and one for each event that
		/// also starts the job.
		/// </summary>
		public static string GetScheduleSummaryText(eIMAGE_TYPE type, eINTERVAL baseInterval, Task baseTask, bool bShowBase,
			Task incTask, bool bShowInc, object[] eventMonitors)
		{
			StringBuilder sb = new StringBuilder();
			if (bShowBase && baseTask != null)
				sb.Append(GetConvertScheduleSummaryText(baseTask)).Append("\n");
			if (bShowInc && incTask != null)
				sb.Append(GetConvertScheduleSummaryText(incTask)).Append("\n");
			if (bShowInc && baseTask != null && incTask != null)
			{
				string newSet = GetBaseIntervalString((uint)baseInterval);
				if (newSet != null)
					sb.Append(newSet).Append("\n");
			}
			if (eventMonitors != null)
			{
				foreach (object monitor in eventMonitors)
					sb.Append(monitor).Append("\n");
			}
			if (sb.Length == 0)
				sb.Append(StringTable.GetString("MSG_NO_SCHEDULE"));
			return sb.ToString();
		}

		/// <summary>
		/// "schedule - next run" of one task.
		/// </summary>
		public static string GetConvertScheduleSummaryText(Task task)
		{
			return StringTable.Format("SCHEDULE_DESCRIPTION_FORMAT2", task.DisplayName, ProtectorUtils.GetNextRunTimeString(task));
		}

		/// <summary>
		/// When a new recovery point set starts; null for intervals that have no text.
		/// </summary>
		public static string GetBaseIntervalString(uint baseInterval)
		{
			if (baseInterval == (uint)eINTERVAL.eINTERVAL_WEEKLY)
				return StringTable.GetString("MSG_START_NEW_SET_WEEKLY");
			if (baseInterval == (uint)eINTERVAL.eINTERVAL_MONTHLY)
				return StringTable.GetString("MSG_START_NEW_SET_MONTHLY");
			return null;
		}

		/// <summary>
		/// Fills the tasks given with the default schedule of the image type: a base backup every
		/// week, or for recovery point sets a new set every month (baseTask) with a point each
		/// weekday (base2Task); all at 19:00.
		/// </summary>
		public static void GetDefaultSchedule(eIMAGE_TYPE type, object job, Task baseTask, Task base2Task)
		{
			DateTime start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 0, 0).ToUniversalTime();
			bool bBaseOnly = (type == eIMAGE_TYPE.IMAGE_FULL || type == eIMAGE_TYPE.IMAGE_BASE);
			if (baseTask != null)
			{
				baseTask.RepeatInterval = bBaseOnly ? eINTERVAL.eINTERVAL_WEEKLY : eINTERVAL.eINTERVAL_MONTHLY;
				baseTask.AddRepeatDay(bBaseOnly ? (short)DAYSOFWEEK.MONDAY : (short)1);
				baseTask.StartDateTime = start;
				baseTask.Enabled = true;
			}
			if (base2Task != null)
			{
				base2Task.RepeatInterval = eINTERVAL.eINTERVAL_WEEKLY;
				for (DAYSOFWEEK day = DAYSOFWEEK.MONDAY; day <= DAYSOFWEEK.FRIDAY; day++)
					base2Task.AddRepeatDay((short)day);
				base2Task.StartDateTime = start;
				base2Task.Enabled = true;
			}
		}

		/// <summary>
		/// A conversion runs every week, Monday at 19:00.
		/// </summary>
		public static void GetDefaultConversionSchedule(Task task)
		{
			GetDefaultSchedule(eIMAGE_TYPE.IMAGE_FULL, null, task, null);
		}
	}
}
