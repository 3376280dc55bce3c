/*
 * Shows user messages in two ways: a modal Windows Forms message box whose title and icon follow
 * the message type, and a line written to the active drawing's command line. Both methods swallow
 * their own exceptions, so a failure to display a message never reaches the caller.
 */
using System;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace ElroNex
{
    /// <summary>
    /// メッセージ出力を行う。
    /// </summary>
    internal static class VallelixMessage
    {
        /****************/
        /*	メソッド	*/
        /****************/
        #region メソッド
        #region MsgBox

        internal static void MsgBox(VallelixMsgType type, string msg)
        {
            // メッセージボックスのアイコン
            MessageBoxIcon msgBoxIcon = MessageBoxIcon.None;

            // メッセージバーの表示タイプ
            string msgType = null;

            //メッセージボックス表示
            switch (type)
            {
                // The title comes from localized resources and is null if the lookup failed.
                // MsgTypeNone matches no case, so it leaves no title and no icon.
                case VallelixMsgType.MsgTypeInfo :
                    msgType = VallelixLocalize.GetResourceString(VallelixResources.MsgBoxInfo);
                    msgBoxIcon = MessageBoxIcon.Asterisk;
                    break;
                case VallelixMsgType.MsgTypeWarning :
                    msgType = VallelixLocalize.GetResourceString(VallelixResources.MsgBoxWarn);
                    msgBoxIcon = MessageBoxIcon.Exclamation;
                    break;
                case VallelixMsgType.MsgTypeError :
                    msgType = VallelixLocalize.GetResourceString(VallelixResources.MsgBoxErr);
                    msgBoxIcon = MessageBoxIcon.Error;
                    break;
            }

            // メッセージ出力
            try
            {
                System.Windows.Forms.MessageBox.Show(msg, msgType, MessageBoxButtons.OK, msgBoxIcon);
            }
            catch (Exception ex)
            {
                // ここではエラーメッセージは出さない
                return;
            }
        }

        #endregion
        #region CmdLineMessage

        internal static void CmdLineMessage(string msg)
        {
            try
            {
                // The message is written only when a drawing is active and has an editor; with no
                // document open it is dropped. The added line breaks keep it separate from the
                // current prompt text.
                if (Application.DocumentManager.MdiActiveDocument != null &&
                    Application.DocumentManager.Count                   != 0 &&
                    Application.DocumentManager.MdiActiveDocument.Editor  != null)
                {
                    Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n" + msg + "\n");
                }
            }
            catch (Exception ex)
            {
                // ここではエラーメッセージは出さない
            }
        }

        #endregion
        #endregion
    }
}
