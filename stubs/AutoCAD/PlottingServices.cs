// Stand-in for AutoCAD's managed API (not AutoCAD): plotting. Its engine renders nothing:
// plotted to a file, a document becomes a blank one-page PDF.
using System;
using System.IO;
using System.Text;

using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.PlottingServices
{
    public class PlotInfo
    {
        public ObjectId Layout { get; set; }

        public PlotSettings OverrideSettings { get; set; }

        public bool IsValidated { get; internal set; }
    }

    public class PlotInfoValidator
    {
        public void Validate(PlotInfo info)
        {
            // Only marks the info as validated; AutoCAD's validator also checks the override
            // settings against the device and throws when they cannot be plotted.
            info.IsValidated = true;
        }
    }

    public class PlotPageInfo
    {
    }

    public static class PlotFactory
    {
        public static PlotEngine CreatePublishEngine()
        {
            return new PlotEngine();
        }
    }

    public class PlotEngine : IDisposable
    {
        private string FileName;

        public void BeginPlot(object plotProgress, object parameters)
        {
        }

        public void BeginDocument(PlotInfo plotInfo, string documentName, object parameters, int copies, bool plotToFile, string fileName)
        {
            if (!plotInfo.IsValidated)
            {
                throw new InvalidOperationException("The PlotInfo is not validated.");
            }
            // With plotToFile false nothing is written, where AutoCAD would send the plot to the
            // device.
            FileName = plotToFile ? fileName : null;
        }

        public void BeginPage(PlotPageInfo pageInfo, PlotInfo plotInfo, bool lastPage, object parameters)
        {
        }

        public void BeginGenerateGraphics(object parameters)
        {
        }

        public void EndGenerateGraphics(object parameters)
        {
        }

        public void EndPage(object parameters)
        {
        }

        public void EndDocument(object parameters)
        {
            if (FileName == null)
            {
                return;
            }

            // A blank A4 page, with the cross-reference table that a PDF reader looks up.
            string[] objects = { "<</Type/Catalog/Pages 2 0 R>>", "<</Type/Pages/Kids[3 0 R]/Count 1>>", "<</Type/Page/Parent 2 0 R/MediaBox[0 0 842 595]>>" };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            StringBuilder xref = new StringBuilder("xref\n0 4\n0000000000 65535 f \n");
            for (int i = 0; i < objects.Length; i++)
            {
                xref.Append(pdf.Length.ToString("D10") + " 00000 n \n");
                pdf.Append((i + 1) + " 0 obj" + objects[i] + "endobj\n");
            }
            int start = pdf.Length;
            pdf.Append(xref).Append("trailer<</Size 4/Root 1 0 R>>\nstartxref\n" + start + "\n%%EOF\n");
            File.WriteAllText(FileName, pdf.ToString(), Encoding.ASCII);
        }

        public void EndPlot(object parameters)
        {
        }

        public void Dispose()
        {
        }
    }
}
