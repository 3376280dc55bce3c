/*
 * Adds a custom ribbon tab with one button that starts the plug-in's PDF print command. Initialize
 * only subscribes to the application Idle event. On the first idle call at which the ribbon
 * palette set exists, the handler unsubscribes and builds the tab, so the ribbon control is ready
 * before it is touched. The inherited IsAdded flag stops add from inserting a second tab and lets
 * Terminate remove the tab only if it was added.
 */
using System;
using System.Windows;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.Windows;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace ElroNex
{
    class VallelixSubRibbonMenu2009 : VallelixSuperRibbonMenu
    {
        #region メンバ変数

        private RibbonTab RbnTab;

        #endregion

        #region Initialize, Terminate

        internal void Initialize()
        {
            // リボンの作成並びに追加を行う場合、
            // リボンコントロールの取得が行われたことを確認する為に、
            // アイドル中にリボン関連オブジェクトの作成を行う。
            Application.Idle += new EventHandler(OnIdle);
        }

        internal void Terminate()
        {
            remove();
        }

        #endregion
        #region OnIdle

        // アイドル時に呼び出される処理
        public void OnIdle(Object sender, EventArgs e)
        {
            // リボンパレットセットが作成されるまで、次のアイドルを待つ
            if (RibbonServices.RibbonPaletteSet == null)
            {
                return;
            }

            // Removing a new delegate for the same method detaches the original subscription,
            // because delegates compare by target and method. Without this the handler would keep
            // running on every idle.
            Application.Idle -= new EventHandler(OnIdle);

            add();
        }

        #endregion
        #region add, remove

        // メニューを追加
        private void add()
        {
            try
            {
                if (!IsAdded)
                {
                    // Builds the tab from the inside out: the button goes into a row, the row into
                    // a panel source, the source into a panel, and the panel into a tab that gets
                    // the fixed VallelixTabId. Text and images come from localized resources and
                    // are null if a lookup fails.
                    RibbonButton RbnBtn = new RibbonButton();
                    RbnBtn.Text = VallelixLocalize.GetResourceString(VallelixResources.PrintPrev);
                    RbnBtn.ShowText = true;
                    RbnBtn.ShowImage = true;      
                    RbnBtn.Image = VallelixResources.GetImage(VallelixLocalize.GetResourceImage(VallelixResources.LongIcon));
                    RbnBtn.LargeImage = VallelixResources.GetImage(VallelixLocalize.GetResourceImage(VallelixResources.LongIcon));
                    RbnBtn.Orientation = System.Windows.Controls.Orientation.Vertical;
                    RbnBtn.Size = RibbonItemSize.Standard;
                    RbnBtn.Description = VallelixLocalize.GetResourceString(VallelixResources.Tip);
                    RbnBtn.Click += new RoutedEventHandler(OnClick);

                    RibbonRow RbnRow = new RibbonRow();
                    RbnRow.Items.Add(RbnBtn);

                    RibbonPanelSource RbnSrc = new RibbonPanelSource();
                    RbnSrc.Title = VallelixLocalize.GetResourceString(VallelixResources.Panel);
                    RbnSrc.Rows.Add(RbnRow);

                    // Ribbon Panel
                    RibbonPanel RbnPan = new RibbonPanel();
                    RbnPan.Source = RbnSrc;

                    // リボンタブの追加
                    this.RbnTab = new RibbonTab();
                    this.RbnTab.Title = VallelixLocalize.GetResourceString(VallelixResources.Tab);
                    this.RbnTab.Id = VallelixTabId;
                    this.RbnTab.Panels.Add(RbnPan);

                    // メニューをリボンに追加
                    RibbonControl RbnCtrl = RibbonServices.RibbonPaletteSet.RibbonControl;
                    RbnCtrl.Tabs.Add(RbnTab);
                    // Set only after the tab is in the ribbon, so a failure anywhere above leaves
                    // IsAdded false and shows the fatal-error box.
                    IsAdded = true;
                }
            }
            catch (Exception ex)
            {
                VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.FatalError));
                return;
            }
        }

        // メニューを取り除く
        private void remove()
        {
            try
            {
                // The palette set may already be gone at shutdown, hence the null-conditional. If
                // it is null the tab is not removed and IsAdded stays true.
                RibbonControl RbnCtrl = RibbonServices.RibbonPaletteSet?.RibbonControl;
                if (IsAdded && RbnCtrl != null)
                {
                    RbnCtrl.Tabs.Remove(RbnTab);
                    IsAdded = false;
                }
            }
            catch (Exception ex)
            {
                VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.FatalError));
                return;
            }
        }

        #endregion
        #region OnClick

        // 印刷コマンド実行
        private void OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                RibbonButton btn = sender as RibbonButton;
                Document doc = Application.DocumentManager.MdiActiveDocument;
                if ((btn != null) && (doc != null))
                {
                    // Runs the command as if typed; the trailing space acts as Enter, and the
                    // leading dot and underscore request the built-in, non-localized command name.
                    // The other arguments activate the document, do not wrap up an inactive
                    // document, and turn off echo.
                    doc.SendStringToExecute("._CNWPDFPRINT ", true, false, false);
                }
            }
            catch (Exception ex)
            {
                VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.FatalError));
                return;
            }

        }

        #endregion

    }
}
