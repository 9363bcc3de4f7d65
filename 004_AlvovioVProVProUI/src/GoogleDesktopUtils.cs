/*
 * Static helpers that read per-user registry keys of a desktop search application and its plugin
 * component, and that start two agent executables to register the plugin. EnableGoogleDesktop
 * combines a setting read from the connection's protector object with the plugin check, so the
 * feature is on only when both agree. Every helper swallows exceptions and returns false, except
 * the register call, which returns true.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;

namespace Alvovio.VPro.VProUI
{
    public class GoogleDesktopUtils
    {

        public static bool GoogleDesktop_IsInstalled()
        {
            bool bInstalled = false;

            string Url = null;

            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Google\Google Desktop\API"))
                {
                    if (key != null)
                    {
                        // A missing value comes back as an empty string, so the application counts
                        // as installed only when search_url holds non-empty text.
                        Url = (string)key.GetValue("search_url",string.Empty);
                    }
                }
                if (Url != null && Url.Length > 0)
                {
                        bInstalled = true;
                }
            }
            catch
            {
            }
            return bInstalled;
        }

        public static bool GoogleDesktop_IsRunning()
        {
            int Active = 0;

            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Google\Google Desktop"))
                {
                    if (key != null)
                    {
                        // If the value is stored as a non-integer type, this cast throws; the
                        // exception is caught and the method returns false, as it does for any
                        // value other than 1.
                        Active = (int)key.GetValue("system_active", 0);
                    }
                }
                if (Active == 1)
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        public static bool GoogleDesktop_IsPluginInstalled()
        {
            string value = @"{E255E6AF-7602-4BC4-8A82-F6F9E6FD4575}";
            string path = @"Software\Google\Google Desktop\Components\" + value;

            try
            {
                // Only whether the key exists under the current user's component list matters;
                // none of its values are read.
                using (RegistryKey key2 = Registry.CurrentUser.OpenSubKey(path))
                {
                    if (key2 != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        // Registers the GD end-points and launcher 
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public static bool GoogleDesktop_RegisterPlugin()
        {
            try
            {
                string path = VProUtils.GetInstallPath();
                // Both registration tools are started with the argument Register and are not
                // waited on; launch failures are swallowed, and the method returns true either
                // way.
                Process.Start(path + "Agent/GDPluginRegister.exe", "Register");
                Process.Start(path + "Agent/GDUrlLauncher.exe", "Register");
            }
            catch (System.Exception)
            {
            }
            return true;
        }

        public static bool EnableGoogleDesktop(VProConnection conn)
        {
            bool bEnable = false;

            try
            {
                // If the protector does not implement IProtectorAuto4, this cast throws and the
                // method returns false.
                VProAuto.IProtectorAuto4 auto4 = (VProAuto.IProtectorAuto4)conn.Protector;
                if (auto4.EnableGoogleDesktop == true && GoogleDesktop_IsPluginInstalled())
                {
                    bEnable = true;
                }
            }
            catch
            {
            }
            return bEnable;
        }
    }
}
