/*
 * Entry point that AutoCAD creates when the plug-in loads. The constructor sets up debug output
 * and localization before creating the menu manager, so localized resources are ready before any
 * menu is built. Initialize and Terminate then add and remove all menus through that manager.
 */
using Autodesk.AutoCAD.Runtime;

namespace ElroNex
{
    public class VallelixMain : IExtensionApplication
    {
        /************************/
        /*	メンバ変数			*/
        /************************/

        // メニュー管理クラス
        private VallelixMenuManage MenuMan;

        /************************/
        /*	メソッド			*/
        /************************/
        #region コンストラクタ

        public VallelixMain()
        {
            // デバッグ情報初期化
            VallelixDebug.DebugInit(VallelixDebugDst.DstAll, VallelixDebugLv.LvAll);

            // システム情報初期化
            VallelixLocalize.Initialize();

            // メニュー管理クラス
            MenuMan = new VallelixMenuManage();
        }

        #endregion
        #region 初期化

        /// <summary>
        /// IExtensionApplicationインターフェースに定義されている必要がある初期化処理。
        /// AutoCADにより、コマンドがフィルタされるために必要。
        /// </summary>
        public void Initialize()
        {
            MenuMan.AddAll();
        }

        #endregion
        #region 終了
        /// <summary>
        /// IExtensionApplicationインターフェースに定義されている必要がある終了処理
        /// </summary>
        public void Terminate()
        {
            MenuMan.RemoveAll();
        }

        #endregion
    }
}
