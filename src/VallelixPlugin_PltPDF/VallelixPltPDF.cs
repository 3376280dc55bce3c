/*
 * Adds the CNWPDFPRINT command, which plots the active drawing's current layout to a PDF with the
 * DWG To PDF plotter and passes the file to an external program. PdfPrint takes the output folder
 * and the program path from the registry, names the PDF after the drawing, calls plot, then starts
 * the program. plot copies the layout's settings, swaps the device, validates them and drives the
 * publish engine, all inside one transaction.
 */
using System;
using System.Diagnostics;
using System.IO;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.AutoCAD.Runtime;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace ElroNex
{
    /// <summary>
    /// PDF出力コマンドクラス。
    /// 図面をPDFに出力し、Direct Print & Shareに渡す。
    /// </summary>
    public class VallelixPltPDF
    {
        /**********/
        /*	定数	*/
        /**********/
        #region 定数定義

        // PDF出力用のプロッタ
        const string PdfDevice = "DWG To PDF.pc3";

        #endregion

        /****************/
        /*	メソッド	*/
        /****************/
        #region CNWPDFPRINT

        [CommandMethod("CNWPDFPRINT")]
        public void PdfPrint()
        {
            // Any exception, from plotting or from starting the program, ends the command with the
            // same error box.
            try
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;

                // 出力先と印刷実行ファイルのパスを取得
                string outPath = VallelixRegAccess.GetRegOutputPath();
                string exePath = VallelixRegAccess.GetRegDirectPrintAndShare();
                // A missing path stops the command before plotting, so no PDF is written.
                if (outPath == null || exePath == null)
                {
                    VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.FatalError));
                    return;
                }

                // 図面名のPDFに出力
                string pdfPath = Path.Combine(outPath, Path.GetFileNameWithoutExtension(doc.Name) + ".pdf");
                plot(doc, pdfPath);
                VallelixDebug.DebugPrint(VallelixDebugLv.LvInfo, "PDF : {0}", pdfPath);

                // Direct Print & Shareを起動
                VallelixDebug.DebugPrint(VallelixDebugLv.LvInfo, "EXE : {0}", exePath);
                // Quoting keeps a path with spaces as one argument.
                Process.Start(exePath, "\"" + pdfPath + "\"");
            }
            catch (System.Exception ex)
            {
                VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.FatalError));
                return;
            }
        }

        #endregion
        #region plot

        // 現在のレイアウトをPDFファイルに出力
        private static void plot(Document doc, string pdfPath)
        {
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                // 現在のレイアウトを取得
                LayoutManager layMan = LayoutManager.Current;
                Layout lay = (Layout)tr.GetObject(layMan.GetLayoutId(layMan.CurrentLayout), OpenMode.ForRead);

                // レイアウトの設定をコピーし、PDF出力用のプロッタを設定
                PlotSettings pltSet = new PlotSettings(lay.ModelType);
                // Plotting from a copy leaves the layout's own settings unchanged; the copy only
                // overrides them for this plot.
                pltSet.CopyFrom(lay);
                PlotSettingsValidator.Current.SetPlotConfigurationName(pltSet, PdfDevice, null);
                VallelixDebug.DebugDumpPlotSet(pltSet);

                // 印刷情報を作成し、検証
                PlotInfo pltInfo = new PlotInfo();
                pltInfo.Layout = lay.ObjectId;
                pltInfo.OverrideSettings = pltSet;
                new PlotInfoValidator().Validate(pltInfo);

                // ファイルに出力
                using (PlotEngine pltEng = PlotFactory.CreatePublishEngine())
                {
                    // The begin and end calls must pair and nest as plot, document, page and
                    // graphics; true for plotToFile makes the engine write to pdfPath, with one
                    // copy.
                    pltEng.BeginPlot(null, null);
                    pltEng.BeginDocument(pltInfo, doc.Name, null, 1, true, pdfPath);
                    pltEng.BeginPage(new PlotPageInfo(), pltInfo, true, null);
                    pltEng.BeginGenerateGraphics(null);
                    pltEng.EndGenerateGraphics(null);
                    pltEng.EndPage(null);
                    pltEng.EndDocument(null);
                    pltEng.EndPlot(null);
                }

                tr.Commit();
            }
        }

        #endregion
    }
}
