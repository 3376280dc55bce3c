/*
 * Forwards the plug-in's add and remove menu calls to one ribbon menu object, created with this
 * manager and kept for its lifetime, so RemoveAll terminates the same object that AddAll
 * initialized.
 */
namespace ElroNex
{
    /// <summary>
    /// メニュー管理クラス。
    /// </summary>
    class VallelixMenuManage
    {
        /************************/
        /*	メンバ変数			*/
        /************************/

        // リボンメニュー
        private VallelixSubRibbonMenu2009 RibbonMenu = new VallelixSubRibbonMenu2009();

        /************************/
        /*	メソッド			*/
        /************************/
        #region AddAll, RemoveAll

        // 全メニューを追加
        internal void AddAll()
        {
            RibbonMenu.Initialize();
        }

        // 全メニューを取り除く
        internal void RemoveAll()
        {
            RibbonMenu.Terminate();
        }

        #endregion
    }
}
