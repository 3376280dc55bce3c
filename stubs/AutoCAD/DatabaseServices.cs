// Stand-in for AutoCAD's managed API (not AutoCAD): a drawing's database, as far as the plug-in uses it.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class PlotSettings
    {
    }
}
