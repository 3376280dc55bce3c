/*
 * Debug-only tracing for the plug-in. DebugInit stores a destination mask and a level mask in
 * static fields. When file output is selected, it also points the default trace listener at a log
 * file beside the plug-in assembly. DebugPrint then fills numbered placeholders and sends the text
 * to the active drawing's command line, to the log file with a timestamp, or to both. Every entry
 * point is marked Conditional on DEBUG, so without that symbol the calls are dropped and the
 * fields keep their defaults.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;

using Autodesk.AutoCAD.DatabaseServices;

namespace ElroNex
{
    /// <summary>
    /// デバッグ用クラス。
    /// </summary>
    internal static class VallelixDebug
    {
        /**********/
        /*	変数	*/
        /**********/
        #region メンバ変数

        // デバッグログの出力先
        static string DebugLogPath;

        // 出力先情報
        static VallelixDebugDst DbgDst;

        // 出力レベル情報
        static VallelixDebugLv DbgLv;

        #endregion

        /****************/
        /*	メソッド	*/
        /****************/
        #region メソッド

        #region デバッグ初期化

        // デバッグ情報を初期化
        [Conditional("DEBUG")]
        internal static void DebugInit(VallelixDebugDst dst, VallelixDebugLv lv)
        {
            DbgDst = dst;
            DbgLv = lv;
            
            // ファイル出力がONなら初期化する
            if ((DbgDst & VallelixDebugDst.DstFile) != 0)
            {
                // The log path swaps the assembly file's extension, so a plug-in at C:\x\P.dll
                // logs to C:\x\P.log. Only a FileNotFoundException is caught here, and it is
                // reported on the command line.
                try
                {
                    // ログ出力先を作成
                    DebugLogPath = Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".log");

                    //ファイル出力が指定されている場合、ログファイル出力先を指定する。
                    DefaultTraceListener trcMgr = (DefaultTraceListener)Trace.Listeners["Default"];
                    trcMgr.LogFileName = DebugLogPath;
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    // トレースファイルへの出力に失敗した場合、
                    // エラーメッセージをコマンドラインに出力する。
                    VallelixMessage.CmdLineMessage(ex.FileName + "が見つかりません。");
                }
            }
        }

        #endregion デバック情報を初期化
        #region デバッグ出力

        // デバッグ情報を出力
        [Conditional("DEBUG")]
        internal static void DebugPrint(VallelixDebugLv lv, string format, params object[] args)
        {
            // デバッグ情報を編集
            string tmpStr = format;
            // Placeholders are replaced literally rather than through string.Format. With format
            // "n={0} m={1}" and args 3 and "a" the result is "n=3 m=a", while a form such as
            // {0:N2} is left as written.
            for (Int16 cnt = 0; cnt < args.Length; cnt++)
            {
                tmpStr = tmpStr.Replace("{" + cnt + "}", args[cnt].ToString());
            }

            //AutoCADコマンドラインに出力
            if (((DbgDst & VallelixDebugDst.DstAcad) != 0) && ((DbgLv & lv) != 0))
            {
                // Output needs both the destination bit and the level bit. With DbgLv set to LvAll
                // (7) and lv set to LvError (4), 7 & 4 = 4, so the message is shown.
                VallelixMessage.CmdLineMessage(tmpStr);
            }

            //ログファイルに出力
            if (((DbgDst & VallelixDebugDst.DstFile) != 0) && ((DbgLv & lv) != 0))
            {
                Trace.WriteLine(getDateTime() + " " + tmpStr);
            }
        }

        #endregion デバッグ情報を出力
        #region デバッグ出力(PlotSettings)

        // PlotSettings情報を出力
        [Conditional("DEBUG")]
        internal static void DebugDumpPlotSet(PlotSettings pltSet)
        {
            // 何もしない
        }

        #endregion デバッグ情報を出力

        #region ローカルメソッド
        #region 日付の取得

        /// <summary>
        /// Builds the bracketed timestamp that prefixes log lines: two-digit year, month, day and
        /// 24-hour time. On a formatting failure it reports the message and returns null, and the
        /// log line then starts with just the space.
        /// </summary>
        static string getDateTime()
        {
            string retVal = null;

            // 現在時刻を取得する
            System.DateTime nt = System.DateTime.Now;
            try
            {
                // [yy.MM.dd HH:mm:ss]
                retVal = "[" + nt.ToString("yy.MM.dd HH:mm:ss") + "]";
            }
            catch (Exception ex)
            {
                VallelixMessage.CmdLineMessage(ex.Message);
                return null;
            }

            return retVal;
        }

        #endregion

        #endregion
        #endregion
    }
}
