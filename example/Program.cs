/*
 * Acts as AutoCAD from the command line: opens the drawing named first, loads the plug-in, runs
 * each later argument as a command, then unloads it.
 */
using Autodesk.AutoCAD.ApplicationServices;

namespace ElroNex
{
    /// <summary>
    /// AutoCADの役をする例。
    /// 引数 : 図面名 [コマンド...]
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // 図面を開く
            Document doc = Application.DocumentManager.Open(args[0]);

            // プラグインをロード
            VallelixMain plugIn = new VallelixMain();
            plugIn.Initialize();

            // コマンドを入力
            for (int cnt = 1; cnt < args.Length; cnt++)
            {
                // The trailing space ends each command, as Enter would.
                doc.SendStringToExecute(args[cnt] + " ", true, false, true);
            }

            // プラグインをアンロード
            plugIn.Terminate();
        }
    }
}
