/*
 * Decides whether the installed .NET Framework meets a minimum version by reading the NDP setup
 * tree under HKEY_LOCAL_MACHINE. CheckFrameworkVersionSatisfied is the entry point. For 4.5 and
 * above it reads the numeric Release value under v4\Full and compares it with fixed thresholds.
 * For versions from 1.0 up to 4.5 it first accepts any 4.5-or-later install, then falls back to
 * comparing version subkey names as strings. Each check reports its result text through a ref
 * string, which the entry point logs once in its finally block.
 */
using Microsoft.Win32;
using System;

namespace NorraTor.Function
{
    public class DotNetFrameworkUtil
    { 
        #region 从注册表SOFTWARE\Microsoft\NET Framework Setup\NDP\    获取到的版本信息

        /// <summary>
        /// Walks each subkey whose name starts with "v" and writes its version to the console. Keys
        /// with a Version value of their own are done after that line; keys without one have their
        /// child subkeys listed one level down.
        /// </summary>
        private static void GetVersionFromRegistry()
        {
            // Opens the registry key for the .NET Framework entry. 
            using (RegistryKey ndpKey =
                RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "").
                OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    if (versionKeyName.StartsWith("v"))
                    {

                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                        string version = (string)versionKey.GetValue("Version", "");
                        string sp = versionKey.GetValue("SP", "").ToString();
                        string Install = versionKey.GetValue("Install", "").ToString();
                        if (Install == "") //No install info; it must be in a child subkey
                            System.Console.WriteLine(versionKeyName + "  " + version);
                        else
                        {
                            // An installed entry (Install "1") is printed here only when it also
                            // has an SP value, so Install "1" without SP prints nothing at this
                            // level.
                            if (sp != "" && Install == "1")
                            {

                                System.Console.WriteLine(versionKeyName + "  " + version + "  SP" + sp);
                            }

                        }

                        // A non-empty Version means this key described the release itself, so its
                        // children are not inspected.
                        if (version != "")
                        {
                            continue;
                        }

                        foreach (string subKeyName in versionKey.GetSubKeyNames())
                        {
                            RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                            version = (string)subKey.GetValue("Version", "");
                            // sp is refreshed only when the child has a Version, so a child
                            // without one reuses the parent's sp in its output.
                            if (version != "") sp = subKey.GetValue("SP", "").ToString();
                            Install = subKey.GetValue("Install", "").ToString();
                            if (Install == "") // No install info; it must be later. 
                                System.Console.WriteLine(versionKeyName + "  " + version);
                            else
                            {
                                if (sp != "" && Install == "1")
                                {
                                    System.Console.WriteLine("  " + subKeyName + "  " + version + "  SP" + sp);

                                }
                                else if (Install == "1")
                                {
                                    System.Console.WriteLine("  " + subKeyName + "  " + version);

                                }

                            }
                        }

                    }
                }
            }
        }

        #endregion

        #region 从值获取到的版本信息获取其对应的版本信息

        /// <summary>
        /// 获取4.5及4.5以后版本
        /// </summary>
        /// <returns></returns>
        public static bool Get45orlaterFromRegistry(ref string msg, float version = 4.5f)
        {
            // Declared outside the try so that finally can close it even when opening the key or
            // reading Release throws.
            RegistryKey ndpKey = null;
            try
            {
                ndpKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "").
                OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\");
                // If the Full key is missing, OpenSubKey gives null and GetValue throws; the catch
                // turns that into false with the exception text. A missing Release value converts
                // to 0 and fails the threshold check.
                int releaseKey = Convert.ToInt32(ndpKey.GetValue("Release"));

                return CheckFor45DotVersion(releaseKey, version, ref msg);
            }
            catch (Exception ex)
            {
                msg = "出现异常（Get45orlaterFromRegistry）：" + ex.Message;
                return false;
            }
            finally
            {
                if (ndpKey != null)
                {
                    ndpKey.Close();
                    ndpKey = null;
                }
            }
        }

        /// <summary>
        /// The first test rejects a release below the minimum for the requested version; for 4.5
        /// the bound is 0, so the ladder below decides. Example: asking for 4.7 with Release 394802
        /// gives 394802 &lt; 460798, so the result is false. Asking for 4.5 with Release 378675
        /// passes the first test, fails 393295 and 379893, and returns true with "4.5.1 or later".
        /// </summary>
        private static bool CheckFor45DotVersion(int releaseKey, float version, ref string msg)
        {
            // The least Release value of 4.8, 4.7 and 4.6, for a version asked for above 4.5.
            if (releaseKey < (version >= 4.8f ? 528040 : version >= 4.7f ? 460798 : version >= 4.6f ? 393295 : 0))
            {
                msg = "No " + version + " or later version detected";
                return false;
            }
            if (releaseKey >= 393295)
            {
                msg = "4.6 or later";
                return true;
            }
            if ((releaseKey >= 379893))
            {
                msg = "4.5.2 or later";
                return true;
            }
            if ((releaseKey >= 378675))
            {
                msg = "4.5.1 or later";
                return true;
            }
            if ((releaseKey >= 378389))
            {
                msg = "4.5 or later";
                return true;
            }
            // A release below 378389 means no 4.5-family install.
            msg = "No 4.5 or later version detected";
            return false;
        }

        /// <summary>
        /// 获取4.5以下的指定框架版本号
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static bool GetBelow45FromRegistry(float version, ref string msg)
        {
            // Kept outside the try so finally can close it on every path.
            RegistryKey v3nRegistry = null;
            try
            {
                string strRegPath = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";
                v3nRegistry = Registry.LocalMachine.OpenSubKey(strRegPath);
                //获取.NET Framework版本信息
                string[] v3nArr = v3nRegistry.GetSubKeyNames();
                foreach (string v3n in v3nArr)
                {
                    if (v3n.StartsWith("v"))
                    {
                        // "v" + version turns 3.5f into "v3.5" and 2.0f into "v2". Any subkey name
                        // that sorts at or after it matches; for example "v4" beats "v3.5" because
                        // '4' sorts after '3'. The first match found ends the search.
                        if (string.Compare(v3n, "v" + version) == 1 || string.Compare(v3n, "v" + version) == 0)
                        {
                            msg = "符合要求的版本号：" + v3n;
                            return true;
                        }
                    }
                }
                msg = "未找到设定的或更高版本的.NET framework";
                return false;
            }
            catch (Exception ex)
            {
                msg = "检测系统.NET framework版本号出错:" + ex.Message;
                return false;
            }
            finally
            {
                if (v3nRegistry != null)
                {
                    v3nRegistry.Close();
                    v3nRegistry = null;
                }
            }
        }

        // <summary>
        /// 软件启动时调用此方法检查.NET framework框架是否符合条件
        /// </summary>
        /// <param name="softname">软件名称</param>
        /// <param name="version">该名称的软件所需求的.NET Framework的最低要求版本号</param>
        /// <returns></returns>
        public static bool CheckFrameworkVersionSatisfied(string softname, float version)
        {
            CLLog.Info("软件产品为：" + softname + ", 该产品对.NET framework的版本最低要求是：" + "v" + version);
            // Holds whichever message the last check wrote. The finally logs it on every return;
            // on the invalid-version path it stays null, so nothing extra is logged.
            string errMsg = null;

            try
            {
                // 4.5f is exactly representable, so a request for 4.5 always takes this branch
                // rather than the one below.
                if (version >= 4.5)
                {
                    return Get45orlaterFromRegistry(ref errMsg, version);
                }
                else if (version < 4.5 && version >= 1.0f)
                {
                    //要求的是4.5以下的某个版本，而系统中已安装版本最高的框架是.NET 4.5版本，则表示已符合条件
                    if (Get45orlaterFromRegistry(ref errMsg))
                    {
                        return true;
                    }
                    // When no 4.5+ install exists, this call overwrites the message left by the
                    // first check, so only the below-4.5 result is logged.
                    return GetBelow45FromRegistry(version, ref errMsg);
                }
                else
                {
                    // Covers requests below 1.0 and NaN, since NaN fails both earlier comparisons.
                    CLLog.Error("所需求.NET framework的版本号有误");
                    return false;
                }
            }
            finally
            {
                if (!string.IsNullOrEmpty(errMsg))
                {
                    CLLog.Info(errMsg);
                }
            }

        }

        #endregion
    }
    /// <summary>
    /// A callback signature that takes no arguments and returns nothing.
    /// </summary>
    public delegate void eventFunc();
}
