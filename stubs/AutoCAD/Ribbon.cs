// Stand-in for AutoCAD's managed API (not AutoCAD): the ribbon, which holds what it is given and draws nothing.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Autodesk.Windows;

namespace Autodesk.AutoCAD.Ribbon
{
    public static class RibbonServices
    {
        /// <summary>
        /// Created at start-up in this stub, whereas in AutoCAD it stays null until the ribbon's
        /// palette set has been created.
        /// </summary>
        public static RibbonPaletteSet RibbonPaletteSet { get; set; } = new RibbonPaletteSet();
    }

    public class RibbonPaletteSet
    {
        public RibbonControl RibbonControl { get; } = new RibbonControl();
    }
}

namespace Autodesk.Windows
{
    public class RibbonControl
    {
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
    }

    public class RibbonTab
    {
        public string Title { get; set; }

        public string Id { get; set; }

        public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();
    }

    public class RibbonPanel
    {
        public RibbonPanelSource Source { get; set; }
    }

    public class RibbonPanelSource
    {
        public string Title { get; set; }

        public List<RibbonRow> Rows { get; } = new List<RibbonRow>();
    }

    public class RibbonRow
    {
        public List<RibbonButton> Items { get; } = new List<RibbonButton>();
    }

    public enum RibbonItemSize
    {
        Standard,
        Large
    }

    public class RibbonButton
    {
        public string Text { get; set; }

        public bool ShowText { get; set; }

        public bool ShowImage { get; set; }

        public ImageSource Image { get; set; }

        public ImageSource LargeImage { get; set; }

        public Orientation Orientation { get; set; }

        public RibbonItemSize Size { get; set; }

        public string Description { get; set; }

#pragma warning disable 67
        public event RoutedEventHandler Click;
#pragma warning restore 67
    }
}
