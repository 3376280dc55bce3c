/*
 * Base for ribbon menus that adds shared tab IDs and a lookup of a tab's position.
 * GetPlugInTabIndex scans the ribbon tabs in order and returns the index of the first one whose Id
 * matches, or -1 when none matches or the ribbon control is null. It reads RibbonPaletteSet
 * without a null check, so the palette set must already exist.
 */
using System;
using System.Windows.Controls;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.Windows;

namespace ElroNex
{
    class VallelixSuperRibbonMenu : VallelixSuperMenu
    {
        // カスタムタブのID定数。
        protected const string AcadPlugInTabId = "ACAD.RBN_00012112";
        protected const string VallelixTabId = "VALLELIX_RBN_IPF_DIRECT_PRINT";

        // PlugIn用Tabインデックス取得
        protected static Int16 GetPlugInTabIndex(string tabID)
        {
            Autodesk.Windows.RibbonControl ribbonControl = RibbonServices.RibbonPaletteSet.RibbonControl;
            Int16 tabIndex = -1;

            // Tabの取得
            if (ribbonControl != null)
            {
                for (Int16 tabCnt = 0; tabCnt < ribbonControl.Tabs.Count; tabCnt++)
                {
                    if (tabID == ribbonControl.Tabs[tabCnt].Id)
                    {
                        tabIndex = tabCnt;
                        break;
                    }
                }
            }

            return tabIndex;
        }
    }
}
