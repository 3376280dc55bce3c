/*
 * Reads the plug-in's settings from the Windows registry under SOFTWARE in a chosen hive. GetValue
 * is the shared primitive: it maps a VallelixRegKey to a hive, opens SOFTWARE\keyName and returns
 * the named value, or null when the key is missing. GetRegLocaleID chains three lookups to find
 * the locale of the running AutoCAD release. GetRegOutputPath and GetRegDirectPrintAndShare read
 * paths and accept them only if checkPath confirms a writable folder or an existing file.
 */
using System;
using Microsoft.Win32;
using Autodesk.AutoCAD.ApplicationServices;
using System.IO;

namespace ElroNex
{
    /// <summary>
    /// レジストリアクセスクラス。
    /// </summary>
    internal static class VallelixRegAccess
    {
        /****************/
        /*	メソッド	*/
        /****************/
        #region GetRegLocaleID

        /***********************************************************************************/
        /*	機能	　：	ローケールIDのレジストリの値を取得する。				       */
        /*	戻り値　：	ローケールID。												       */
        /*				(取得できない場合はnull。)									       */
        /***********************************************************************************/
        internal static string GetRegLocaleID()
        {
            // 戻り値作成用
            string retVal = null;

            // Hardcopyの値の名前
            string strHardcopyKey = null;

            // サブキー名
            string strKeyName;

            try
            {
                // ローケールID取得用テーブルのサブキー名を作成する
                string strVersion = Application.Version.ToString();
                // The first four characters of the version string form the release key, so a
                // version starting 18.0 gives Autodesk\AutoCAD\R18.0\. The CurVer value under it
                // in the current user hive names the installed product key.
                string strRelease = strVersion.Substring(0, 4);
                strKeyName = "Autodesk\\AutoCAD\\R" + strRelease + "\\";

                // ローケールID取得用のサブキー名を作成する。
                string strCurVer = VallelixRegAccess.GetValue(VallelixRegKey.Rkey_CurrentUser,
                                                          strKeyName,
                                                          "CurVer");

                // ローケールID取得用Hardcopyサブキー名を作成する
                RegistryKey xregKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Autodesk\\Hardcopy");
                // Lists the value names of the Hardcopy key and keeps the one equal to the release
                // key plus the upper-cased CurVer. That name is then opened as a subkey under
                // SOFTWARE to read LocaleID. A missing Hardcopy key or CurVer throws a
                // NullReferenceException, and the catch below turns it into null.
                string[] xStrSubkeys = xregKey.GetValueNames();
                xregKey.Close();
                foreach (string xStr in xStrSubkeys)
                {
                    if (xStr.Equals(strKeyName + strCurVer.ToUpper()))
                    {
                        strHardcopyKey = xStr;
                        break;
                    }
                }

                // ローケールIDを取得する
                retVal = VallelixRegAccess.GetValue(VallelixRegKey.Rkey_LocalMachine,
                                               strHardcopyKey,
                                               "LocaleID");
            }
            catch (Exception ex)
            {
                retVal = null;
            }

            return retVal;
        }

        #endregion
        #region GetRegOutputPath

        /***********************************************************************************/
        /*	機能	　:	出力先のパスを取得する。							       */
        /*	引数	　:	なし										    			   */
        /*	戻り値	　:	out_Path : 出力先のパス										   */
        /*				(取得できない場合はnull。)									       */
        /***********************************************************************************/
        internal static string GetRegOutputPath()
        {
            // Tries three sources in order and keeps the first that names an existing folder this
            // process can write to: the per-user setting, then the machine-wide setting, then the
            // TEMP environment variable. Returns null when none qualifies.
            string retPath = null;

            /* ユーザの設定を取得 */
            retPath = GetValue(VallelixRegKey.Rkey_CurrentUser,
                               "Canon\\imagePROGRAF Direct Print & Share\\Settings",
                               "AutoCadDataFolder");
            /* 取得結果が不正 */
            if (!checkPath(retPath, true))
            {
                /* 共通設定を取得 */
                retPath = GetValue(VallelixRegKey.Rkey_LocalMachine,
                                   "Canon\\imagePROGRAF Direct Print & Share\\Settings",
                                   "AutoCadDataFolder");
                /* 取得結果が不正 */
                if (!checkPath(retPath, true))
                {
                    /* 一時ファイルフォルダを取得 */
                    retPath = System.Environment.GetEnvironmentVariable("TEMP");
                    /* 取得結果が不正 */
                    if (!checkPath(retPath, true))
                    {
                        retPath = null;
                    }
                }
            }

            return retPath;
        }

        #endregion
        #region GetRegDirectPrintAndShare

        /***********************************************************************************/
        /*	機能	　:	印刷実行ファイルのパスを取得する。						       */
        /*	引数	　:	なし										    			   */
        /*	戻り値	　:	印刷実行ファイルのパス										   */
        /*				(取得できない場合はnull。)									       */
        /***********************************************************************************/
        internal static string GetRegDirectPrintAndShare()
        {
            // The executable path is accepted only if the file exists; no write test is made.
            string retPath = null;

            /* 通常の印刷実行ファイルのパス */
            retPath = GetValue(VallelixRegKey.Rkey_LocalMachine,
                               "Canon\\imagePROGRAF Direct Print & Share\\Installation",
                               "ExePath");
            /* 取得結果が不正 */
            if (!checkPath(retPath, false))
            {
                retPath = null;
            }

            return retPath;
        }

        #endregion
        #region GetValue

        /*************************************************************/
        /* 機能	：	指定されたベースキー以下から値を取得する		 */
        /* 引数	：	baseKey...ベースキー						 */
        /*		　  keyName...サブキー名						 */
        /*			valName...値の名前							 */
        /* 戻り値：	指定されたキーの（値の名前に対応する）値		 */
        /*************************************************************/
        internal static string GetValue(VallelixRegKey baseKey, string keyName, string valName)
        {
            string retStr = null;
            // Every lookup is rooted at SOFTWARE, so keyName is relative to it. OpenSubKey returns
            // null for a missing key, and the resulting NullReferenceException is caught so null
            // is returned.
            string guideSubKey = "SOFTWARE\\" + keyName;
            try
            {
                // An enum value outside the listed hives makes getBaseKey return null, which fails
                // the same way and also yields null.
                RegistryKey xregKeyGuide = getBaseKey(baseKey).OpenSubKey(guideSubKey);
                retStr = (string)xregKeyGuide.GetValue(valName);
                xregKeyGuide.Close();
            }
            catch (System.NullReferenceException ex)
            {
                // サブキーが存在しない場合はnullを返す。
            }
            return retStr;
        }

        /*****************************************/
        /* 機能	：	ベースキーを変換する			 */
        /* 引数	：	ベースキー	ベースキー			 */
        /* 戻り値：	ベースキー	ベースキー			 */
        /*****************************************/
        private static RegistryKey getBaseKey(VallelixRegKey baseKey)
        {
            // Maps each VallelixRegKey member to the matching predefined registry root.
            switch (baseKey)
            {
                case VallelixRegKey.Rkey_ClassesRoot:
                    return Registry.ClassesRoot;
                case VallelixRegKey.Rkey_CurrentConfig:
                    return Registry.CurrentConfig;
                case VallelixRegKey.Rkey_CurrentUser:
                    return Registry.CurrentUser;
                case VallelixRegKey.Rkey_LocalMachine:
                    return Registry.LocalMachine;
                case VallelixRegKey.Rkey_PerformanceData:
                    return Registry.PerformanceData;
                case VallelixRegKey.Rkey_Users:
                    return Registry.Users;
            }
            return null;
        }

        #endregion
        #region checkPath

        /*****************************************/
        /* 機能	：	取得したパスの正誤チェック		 */
        /* 引数	：	ディレクトリパス					 */
        /* 戻り値：	true : 正、 false : 誤	 */
        /*****************************************/
        private static bool checkPath(string path, bool pathFlg)
        {
            // pathFlg selects the test. True requires an existing directory that also passes the
            // write test; false requires an existing file. A null path always fails.
            bool retVal = true;

            // 正誤チェック
            if (path == null)
            {
                retVal = false;
            }
            else
            {
                if (pathFlg)
                {
                    if (!Directory.Exists(path))
                    {
                        retVal = false;
                    }
                    else
                    {
                        if (!checkWritePermission(path))
                        {
                            retVal = false;
                        }
                    }
                }
                else
                {
                    if (!System.IO.File.Exists(path))
                    {
                        retVal = false;
                    }
                }
            }

            return retVal;
        }

        /************************************/
        /*	機能	：出力パスが書き込み可能か？	*/
        /*	引数	：パス							*/
        /*	戻り値	：true : 可能、false : 不可能	*/
        /************************************/
        private static bool checkWritePermission(string path)
        {
            try
            {
                // Tests writability by creating and then deleting temp.tmp in the folder;
                // FileMode.Create overwrites any existing file of that name. Only
                // UnauthorizedAccessException counts as not writable, and other I/O exceptions
                // propagate to the caller.
                string tmpPath = path + "\\temp.tmp";
                FileStream fs = new FileStream(tmpPath, System.IO.FileMode.Create);
                fs.Close();

                if (System.IO.File.Exists(tmpPath))
                {
                    System.IO.File.Delete(tmpPath);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
