using System;
using System.DirectoryServices;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using Alvovio.Resources;
using NetFwTypeLib;
using System.ServiceProcess;

namespace Alvovio.VPro.VProUI
{
    // Helper class for converting .Net DateTime objects into
    //  more user-friendly representations
    public class DateTimeString
    {
        public DateTimeString(DateTime dTime)
        {
            // m_fmt is static and filled by the first instance, so every DateTimeString shares one
            // format object for the life of the process.
            if (m_fmt == null)
            {
                m_fmt = VProUtils.GetFixedDateTimeFormatInfo();
            }
            m_dTime = dTime;
        } // DateTimeString


       
        /// <summary>
        /// Long form used for last-run and next-run displays. Past times give a "today at",
        /// "yesterday at" or full date phrase followed by a relative age in parentheses. Future
        /// times give an absolute description that gets coarser the farther off it is.
        /// </summary>
        public String DateString
        {
            get
            {
                DateTime now = System.DateTime.Now;
                // days is read once here, but iDaysFromToday reads the clock again, so a call made
                // exactly at midnight can see a different day than now.
                int days = iDaysFromToday;

                // A time equal to now counts as past, so it goes down the "ago" branches rather
                // than the "today at" future branch.
                if (now.Ticks >= m_dTime.Ticks)
                {
                    if (days == 0)
                    {

                        // Today
                        String sReturn = StringTable.Format("UIM_MSG_TODAY_AT_TIME", m_dTime.ToString("t", m_fmt));
                        // Only the hour fields are compared here, not elapsed minutes, so 3:59 to
                        // 4:01 gives 1. That case is handled by the minute check below.
                        int iHourDiff = now.Hour - m_dTime.Hour;

                        if (iHourDiff > 1)
                        {
                            sReturn += " (" + StringTable.Format("UIM_MSG_HOURS_AGO", iHourDiff) + ")";
                        }
                        else if (iHourDiff == 1)
                        {
                            // An hour ago, so we need to make sure if crosses the 24 mark.
                            // For example, 4:05 now, 3:15 ago should not be 1 hour, but
                            // 1 hour, 50 minutes ago.  Add 60 minutes to the time to make the time
                            // difference come out correctly.
                            int iMinutesDiff = now.Minute + (60 - m_dTime.Minute);

                            // When the hour field differs by one, the real gap runs from 1 to 119
                            // minutes. Anything of 60 or more is shown as "one hour ago". For
                            // example, 3:15 to 4:05 gives 5 + (60 - 15) = 50 minutes, which is
                            // shown as 50 minutes ago.
                            if (iMinutesDiff > 59)
                            {
                                sReturn += " (" + StringTable.GetString("UIM_MSG_ONE_HOUR_AGO") + ")";
                            }
                            else if (iMinutesDiff == 1)
                            {
                                sReturn += " (" + StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO") + ")";
                            }
                            else
                            {
                                sReturn += " (" + StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutesDiff) + ")";
                            }
                        }
                        else
                        {
                            // The hour fields are equal here, so the gap is under an hour and is a
                            // plain difference of the minute fields. A difference of 0 is shown as
                            // "0 minutes ago".
                            int iMinutesDiff = now.Minute - m_dTime.Minute;
                            if (iMinutesDiff == 1)
                            {
                                sReturn += " (" + StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO") + ")";
                            }
                            else
                            {
                                sReturn += " (" + StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutesDiff) + ")";
                            }
                        }

                        return sReturn;
                    }

                    if (days == 1)
                    {
                        // Yesterday.  This should only be checked against the time that
                        // we go to yesterday at, so its still plausible that someone scheduled
                        // something for 10:05 pm, and its 9:15 now. This needs to show
                        // yesterday:  X hours ago, not today X hours ago.
                        String sReturn = StringTable.Format("UIM_MSG_YESTERDAY_AT_TIME", m_dTime.ToString("t",
                            m_fmt));
                        // Yesterday has no hour difference to subtract directly, so 24 hours are
                        // added. For example, a backup at 22:05 yesterday seen at 09:15 today
                        // gives 9 + (24 - 22) = 11 hours ago.
                        int iHourDiff = now.Hour + (24 - m_dTime.Hour);
                        // With days equal to 1 the adjusted hour count is at least 1. It can only
                        // be 1 when m_dTime is at 23:xx and now is in the 00:xx hour, which is the
                        // case the minute logic below covers.
                        if (iHourDiff > 1)
                        {
                            sReturn += " (" + StringTable.Format("UIM_MSG_HOURS_AGO", iHourDiff) + ")";
                        }
                        else if (iHourDiff == 1)
                        {
                            // An hour ago, so we need to make sure if crosses the 24 mark.
                            // For example, 4:05 now, 3:15 ago should not be 1 hour, but
                            // 1 hour, 50 minutes ago.  Add 60 minutes to the time to make the time
                            // difference come out correctly.
                            int iMinutesDiff = now.Minute + (60 - m_dTime.Minute);

                            if (iMinutesDiff > 59)
                            {
                                sReturn += " (" + StringTable.GetString("UIM_MSG_ONE_HOUR_AGO") + ")";
                            }
                            else if (iMinutesDiff == 1)
                            {
                                sReturn += " (" + StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO") + ")";
                            }
                            else
                            {
                                sReturn += " (" + StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutesDiff) + ")";
                            }
                        }
                        else
                        {
                            int iMinutesDiff = now.Minute - m_dTime.Minute;
                            if (iMinutesDiff == 1)
                            {
                                sReturn += " (" + StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO") + ")";
                            }
                            else
                            {
                                sReturn += " (" + StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutesDiff) + ")";
                            }
                        }

                        return sReturn;
                    }
                    else
                    {
                        // Let's say you set up a schedule backup this morning, and you are running it
                        // by hand right now.  We should show how recently the last successful backup
                        // was, not today, N days ago.
                        String sReturn = m_dTime.ToString("g", m_fmt);
                        sReturn = sReturn + " (" + StringTable.Format("UIM_MSG_DAYS_AGO", days) + ")";
                        return sReturn;
                    }
                }

                // From here on m_dTime is in the future, for example a scheduled backup, so the
                // text names when it will happen and gives no relative count.
                if (days == 0)
                {

                    // Today
                    return StringTable.Format("UIM_MSG_TODAY_AT_TIME", m_dTime.ToString("t", m_fmt));
                }

                if (days == 1)
                {
                    // Tomorrow
                    return StringTable.Format("UIM_MSG_TOMORROW_AT_TIME", m_dTime.ToString("t",
                        m_fmt));
                }

                // Under a week ahead, the weekday name is enough to identify the date without
                // showing the month.
                if (days < 7)
                {
                    // Within a week
                    return m_dTime.ToString("dddd") + " " + m_dTime.ToString("t", m_fmt);
                }

                // Under a year ahead, "m" gives the month and day without the year. Because days
                // counts 365 per year, this can include a date just under a year ahead.
                if (days < 365)
                {
                    // Within a year
                    return m_dTime.ToString("m") + " " + m_dTime.ToString("t", m_fmt);
                }

                // Farther off than one year
                return m_dTime.ToString("g", m_fmt);
            }
        }
        /// <summary>
        /// Short form for recovery points. Past times give only a relative age. Future times are
        /// formatted the same way as in DateString.
        /// </summary>
        public String RecoveryDateString
        {
            get
            {
                DateTime now = System.DateTime.Now;
                int days = iDaysFromToday;
                if (now.Ticks >= m_dTime.Ticks)
                {
                    if (days == 0)
                    {
                        // Today
                        int iHourDiff = now.Hour - m_dTime.Hour;
                        if (iHourDiff > 1)
                        {
                            return StringTable.Format("UIM_MSG_HOURS_AGO", iHourDiff);

                        }
                        else if (iHourDiff == 1)
                        {
                            // An hour ago, so we need to make sure if crosses the 24 mark.
                            // For example, 4:05 now, 3:15 ago should not be 1 hour, but
                            // 1 hour, 50 minutes ago.  Add 60 minutes to the time to make the time
                            // difference come out correctly.
                            int iMinutesDiff = now.Minute + (60 - m_dTime.Minute);

                            if (iMinutesDiff > 59)
                            {
                                return StringTable.GetString("UIM_MSG_ONE_HOUR_AGO");

                            }
                            else if (iMinutesDiff == 1)
                            {
                                return StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO");

                            }
                            else
                            {
                                return StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutesDiff);

                            }
                        }
                        else
                        {
                            int iMinutesDiff = now.Minute - m_dTime.Minute;
                            if (iMinutesDiff == 1)
                            {
                                return StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO");
                            }
                            else
                            {
                                return StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutesDiff);
                            }
                        }
                    }
                    else if (days == 1)
                    {
                        // Yesterday.  This should only be checked against the time that
                        // we go to yesterday at, so its still plausible that someone scheduled
                        // something for 10:05 pm, and its 9:15 now. This needs to show
                        // yesterday:  X hours ago, not today X hours ago.
                        int iHourDiff = now.Hour + (24 - m_dTime.Hour);
                        return StringTable.Format("UIM_MSG_YESTERDAY_HOURS_AGO", iHourDiff);
                    }
                    else
                    {
                        // Two or more calendar days back, only the day count is shown, with no
                        // time of day.
                        return StringTable.Format("UIM_MSG_DAYS_AGO", days);
                    }
                }

                if (days == 0)
                {
                    // Today
                    return StringTable.Format("UIM_MSG_TODAY_AT_TIME", m_dTime.ToString("t", m_fmt));
                }

                if (days == 1)
                {
                    // Tomorrow
                    return StringTable.Format("UIM_MSG_TOMORROW_AT_TIME", m_dTime.ToString("t",
                        m_fmt));
                }

                if (days < 7)
                {
                    // Within a week
                    return m_dTime.ToString("dddd") + " " + m_dTime.ToString("t", m_fmt);
                }

                if (days < 365)
                {
                    // Within a year
                    return m_dTime.ToString("m") + " " + m_dTime.ToString("t", m_fmt);
                }

                // Farther off than one year
                return m_dTime.ToString("g", m_fmt);
            }
        }

        /// <summary>
        /// Whole calendar days between now and m_dTime, never negative; callers compare now with
        /// m_dTime themselves to tell past from future.
        /// </summary>
        public int iDaysFromToday
        {
            get
            {
                DateTime now = System.DateTime.Now;

                if (now.Ticks >= m_dTime.Ticks)
                {
                    // Now is the future
                    if (now.Year == m_dTime.Year)
                    {
                        // Within one year the count is by calendar day, not by elapsed 24-hour
                        // periods: 23:50 yesterday to 00:10 today is 1 day even though only 20
                        // minutes have passed.
                        return (now.DayOfYear - m_dTime.DayOfYear);
                    }

                    // The day is in the previous year.
                    int iNumFullYears = (now.Year - m_dTime.Year);
                    // Counts the days between two dates in different years as a flat 365 per full
                    // year between them, plus the days left in the earlier year and the days into
                    // the later year. For example, from 30 December (day 364) of one year to 2
                    // January (day 2) of the next gives 0 * 365 + 2 + (365 - 364) = 3. Leap days
                    // are not counted, so results near year boundaries can be off by one.
                    int iDaysFromYears = ((iNumFullYears - 1) * 365);
                    iDaysFromYears += now.DayOfYear;
                    iDaysFromYears += (365 - m_dTime.DayOfYear);
                    return iDaysFromYears;
                }
                else
                {
                    // Now is the past
                    if (now.Year == m_dTime.Year)
                    {
                        return (m_dTime.DayOfYear - now.DayOfYear);
                    }

                    // We need to skip a year or two
                    int iNumFullYears = (m_dTime.Year - now.Year);
                    // This mirrors the past-date branch with now and m_dTime swapped, so the
                    // result is always a non-negative count of days, whichever side of now m_dTime
                    // falls on.
                    int iDaysFromYears = ((iNumFullYears - 1) * 365);
                    iDaysFromYears += m_dTime.DayOfYear;
                    iDaysFromYears += (365 - now.DayOfYear);
                    return iDaysFromYears;
                }
            }
        }

        public DateTime dTime
        {
            get
            {
                return m_dTime;
            }
        }
        private DateTime m_dTime;
        private static DateTimeFormatInfo m_fmt;
    } // DateTimeString


    //
    // Helper class for notifications combobox
    //
    class NotificationPriorityItem
    {
        /// <summary>
        /// text is what the combo box shows through ToString. priority is the value read back when
        /// an item is picked.
        /// </summary>
        public NotificationPriorityItem(string text, VProSvc.ePQ_NOTIFY_PRIORITY priority)
        {
            m_sText = text;
            m_Priority = priority;
        }

        public VProSvc.ePQ_NOTIFY_PRIORITY Priority
        {
            get
            {
                return m_Priority;
            }
        }

        /// <summary>
        /// Combo boxes call ToString to get the label, so this must return the display text only.
        /// </summary>
        public override string ToString()
        {
            return m_sText;
        }

        private string m_sText;
        private VProSvc.ePQ_NOTIFY_PRIORITY m_Priority;
    }    

    //
    // This is a wrapper class to wrap the ability to call into
    //  individual license entitlements on a server.
    //
    public class LicensingAbilities
    {
        /// <summary>
        /// Each abilities interface is cast with "as", so an agent that lacks a newer interface
        /// leaves that field null, and the properties fall back to defaults. With a null connection
        /// every field stays null.
        /// </summary>
        public LicensingAbilities(VProConnection currentConnection)
        {
            try
            {
                // A null connection leaves connection null too, which IsLimitedOptionProduct and
                // IsLocalComputer treat as the local computer.
                if (currentConnection != null)
                {
                    connection = currentConnection;
                    auto4 = connection.Protector as VProAuto.IProtectorAuto4;
                    abilities3 = connection.Protector.Abilities as VProObj.IAgentAbilities3;
                    abilities4 = connection.Protector.Abilities as VProObj.IAgentAbilities4;
                    abilities5 = connection.Protector.Abilities as VProObj.IAgentAbilities5;
                }
            }
            catch (Exception)
            {
                // Don't think anything needs to go here...
            }
        }

		// Are the CD/DVD locations entitled?
		public bool IsCdDvdLocationsEnabled
		{
			get
			{
				try
				{

					// Every ability getter follows this pattern. It returns false or an empty
					// string when the interface is missing or the call throws, so a missing or
					// failing agent reads as not entitled.
					return (abilities3 != null ? abilities3.CdDvdLocations: false);

				}
				catch (Exception)
				{
					// Don't think anything needs to go here...
				}
				return false;
			}
		}

        //
        // Try to get the CPS Url
        //
        public string CPSUrl
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.CPSUrl: string.Empty);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return string.Empty;
            }
        }

        // Are we entitled to take drive copy images?
        public bool IsDriveCopyEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.DriveCopyCanBeEnabled : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to file and folder backup?
        public bool IsFileAndFolderBackupEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.FileAndFolderBackup : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to using Google?
        public bool IsGoogleDesktopEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.GoogleDesktop : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Should we see the Google Plugin Status Window?
        public bool IsGooglePluginStatusEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.GooglePluginStatus : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Will PEL hardware independent restores even work?
        public bool IsHardwareIndependentRestoreEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.HardwareIndependentRestore : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Does image compression have any effect?
        public bool IsImageCompressionEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.ImageCompression : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }


        // Does image encryption have any effect?
        public bool IsImageEncryptionEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.ImageEncryption : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are Image Phase command files supported?
        public bool IsImagePhaseCommandFilesEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.ImagePhaseCommandFiles : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to take incremental images?
        public bool IsIncrementalImagesEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.IncrementalImages : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to lights out restore?
        public bool IsLightsOutRestoreEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.LightsOutRestore : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

		// Get LightsOutRestore BCDGuid
		public string LightsOutRestoreBCDGuid
		{
			get
			{
				try
				{
					return (abilities3 != null ? abilities3.LightsOutRestoreBCDGuid : string.Empty);
				}
				catch (Exception)
				{
					// Don't think anything needs to go here...
				}

				return string.Empty;
			}
		}

		// Get LightsOutRestore Path
		public string LightsOutRestorePath
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.LightsOutRestorePath : string.Empty);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }

                return string.Empty;
            }
        }

		// Get LightsOutRestore residency status
		public bool IsLightsOutRestoreReadyEnabled
		{
			get
			{
				try
				{
					return (abilities3 != null ? abilities3.LightsOutRestoreReady : false);
				}
				catch (Exception)
				{
					// Don't think anything needs to go here...
				}
				return false;
			}
		}

		// Get LightsOutRestore Version
		public string LightsOutRestoreVersion
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.LightsOutRestoreVersion : string.Empty);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return string.Empty;
            }
        }

        // Are we entitled to off site CPS locations?
        public bool IsNetworkLocationsEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.NetworkLocations : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Is this the local computer?
        private bool IsLocalComputer()
        {
            try
            {
                // With no connection, the console is assumed to be managing the local computer.
                if (connection == null)
                {
                    return true;
                }

                return connection.IsLocalComputer;
            }
            catch (Exception)
            {
                // Don't think anything needs to go here...
            }
            return true;
        }

        private string GetLicenseType()
        {
            string agentLicenseType = string.Empty;

            try
            {
                VProObj.AgentLicense iLicense = null;
                // get_LicenseEx is tried first. If the cast or the call fails, the older License
                // property is used instead.
                try
                {
                    VProAuto.IProtectorAuto2 proAuto = (VProAuto.IProtectorAuto2)connection.Protector;
                    iLicense = (VProObj.AgentLicense)proAuto.get_LicenseEx(null, null);
                }
                catch
                {
                    iLicense = (VProObj.AgentLicense)connection.Protector.License;
                }

                // The license type is read only from IAgentLicense3. Otherwise the result stays
                // empty.
                VProObj.IAgentLicense3 iLicense3 = iLicense as VProObj.IAgentLicense3;

                if (iLicense3 != null)
                {
                    agentLicenseType = iLicense3.LicenseType;
                }
            }
            catch (Exception)
            {
                // Don't think anything needs to go here...
            }

            return agentLicenseType;
        }

        //
        // Is this person a limited option product that has been upgraded to full?
        //
        public bool IsLimitedOptionProductUpgradedToFull()
        {
            // This check is no longer supported; a limited option product is never treated as upgraded.
            return false;
        }


        //
        // Is this person a limited option product?
        //
        public bool IsLimitedOptionProduct()
        {
            try
            {
                if (connection != null)
                {
                    // auto4 comes from an "as" cast and can be null even when connection is set. A
                    // null reference then lands in the catch and gives false.
                    string licenseModel = auto4.OptionLicensingModel;

                    // A null or empty model is treated the same as the "none" model. Any other
                    // value, compared without regard to case, means limited option licensing.
                    if ((licenseModel != null) && (licenseModel.Length > 0))
                    {
                        if (string.Compare(licenseModel, VProConsts.LICENSING_MODEL_NONE, true) != 0)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // With no connection, the flag comes from a local app setting, and only the
                    // exact string "1" means limited.
                    string iAppData = VProUtils.ReadAppData(VProConsts.SETTING_LIMITED_OPTION_LICENSE);
                    return iAppData == "1";
                }
            }
            catch
            {
            }
            return false;
        }

        // Are we entitled to Physical-2-Virtual?
        public bool IsP2VEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.PhysicalToVirtualAvailable : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }


        // Are we entitled to remote management?
        public bool IsRemoteManagementEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.RemoteManagement : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to raw rollback?
        public bool IsRollbackEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.Rollback : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to Recovery Tools on Disk?
        public bool IsSRDOnDiskEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.SRDOnDisk : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to Table of Contents Generation?
        public bool IsTOCEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.TableOfContentsGeneration : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to off site TSM locations?
        public bool IsTSMLocationsEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.TSMLocations : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to Volume copy?
        public bool IsVolumeCopyEnabled
        {
            get
            {
                try
                {
                    return (abilities3 != null ? abilities3.VolumeCopy : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to Backup Scheduling?
        public bool IsBackupSchedulingEnabled
        {
            get
            {
                try
                {
                    // Scheduling is the one ability that defaults to allowed when the agent lacks
                    // IAgentAbilities4. It is reported as false only if reading it throws.
                    return (abilities4 != null ? abilities4.BackupScheduling : true);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to off site copy?
        public bool IsOffsiteCopyEnabled
        {
            get
            {
                try
                {
                    return (abilities4 != null ? abilities4.OffsiteCopy : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }

        // Are we entitled to data dedupe?
        public bool IsDataDedupeEnabled
        {
            get
            {
                try
                {
                    return (abilities5 != null ? abilities5.DataDedupe : false);
                }
                catch (Exception)
                {
                    // Don't think anything needs to go here...
                }
                return false;
            }
        }


        private VProConnection connection;
        private VProObj.IAgentAbilities3 abilities3;
        private VProObj.IAgentAbilities4 abilities4;
        private VProObj.IAgentAbilities5 abilities5;
        private VProAuto.IProtectorAuto4 auto4;
    }
} // namespace Alvovio.VPro.VProUI
