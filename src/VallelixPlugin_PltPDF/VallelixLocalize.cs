/*
 * Resolves the culture used for the plug-in's resource strings and images. Initialize must run
 * first: it creates the ResourceManager over the embedded Resource table and picks a culture. It
 * tries the AutoCAD locale ID from the registry, then the installed Windows UI culture, then
 * en-US. GetResourceString and GetResourceImage look entries up in that culture and return null on
 * any failure, including when Initialize has not run.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace ElroNex
{
    /// <summary>
    /// ローカライズクラス。
    /// </summary>
    internal static class VallelixLocalize
    {
        /**********/
        /*	定数	*/
        /**********/
        #region 定数定義

        const string ResourcePath = "ElroNex.Resources.Resource";

        #endregion

        /**********/
        /*	変数	*/
        /**********/
        #region メンバ変数

        // culture文字列格納
        static String CulStr;

        // culture情報格納
        static CultureInfo CulInfo;

        // リソースマネージャインスタンス
        static ResourceManager ResMan;

        #endregion

        /****************/
        /*	メソッド	*/
        /****************/
        #region Initialize

        internal static void Initialize()
        {
            try
            {
                ResMan = new ResourceManager(ResourcePath, typeof(VallelixLocalize).Assembly);

                // Both sources give a hexadecimal LCID string that getCulture maps. The installed
                // culture is converted with base 16, so LCID 1036 becomes "40c", which getCulture
                // upper-cases to "40C" and maps to fr-FR.
                CulStr = getCulture(VallelixRegAccess.GetRegLocaleID());
                if (CulStr == null)
                {
                    CulStr = getCulture(System.Convert.ToString(CultureInfo.InstalledUICulture.LCID, 16));
                }
                if (CulStr == null)
                {
                    CulStr = "en-US";
                }
                // If a step here throws, CulInfo stays null. ResourceManager lookups with a null
                // culture then use the current UI culture.
                CulInfo = new CultureInfo(CulStr);
            }
            catch (Exception ex)
            {
                // エラーメッセージ
                VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, GetResourceString(VallelixResources.FatalError));
            }
        }

        #endregion

        /************************/
        /*	非公開メソッド		*/
        /************************/
        #region getCulture

        private static string getCulture(string id)
        {
            // Maps a hexadecimal locale ID, compared case-insensitively, to a culture name for the
            // listed languages. Null or unlisted IDs return null so the caller moves on to its
            // next source. Both 416 and 816 map to pt-BR.
            string ret = null;

            if (id == null)
            {
                return ret;
            }

            switch (id.ToUpper())
            {
                // locale_id	  LANGUAGE
                case "411" :		// 411	Japanese
                    ret = "ja-JP";
                    break;
                case "409" :		// 409	English
                    ret = "en-US";
                    break;
                case "40C" :		// 40C Française
                    ret = "fr-FR";
                    break;
                case "410" :		// 410	Italiano
                    ret = "it-IT";
                    break;
                case "407" :		// 407	Deutsch
                    ret = "de-DE";
                    break;
                case "40A" :		// 40A	Español
                    ret = "es-ES";
                    break;
                case "804" :		// 804	中国語（中国）
                    ret = "zh-CN";
                    break;
                case "412" :		// 412	한국어
                    ret = "ko-KR";
                    break;
                case "419" :		// 419	русской
                    ret = "ru-RU";
                    break;
                case "416" :		// 416	Português（ブラジル）
                case "816" :
                    ret = "pt-BR";
                    break;
                default :
                    ret = null;
                    break;
            }

            return ret;
        }
        #endregion

        /************************/
        /*	公開メソッド		*/
        /************************/
        #region リソース取得

        internal static string GetResourceString(string resid)
        {
            try
            {
                // Returns null instead of throwing. Callers such as MsgBox and the ribbon builder
                // use the result directly as a title or label.
                return ResMan.GetString(resid, CulInfo);
            }
            catch(Exception ex)
            {
                // ここではエラーメッセージは出さない
                return null;
            }
        }

        internal static System.Drawing.Bitmap GetResourceImage(string resid)
        {
            try
            {
                // A resource that is not a Bitmap makes the cast throw. That exception is caught
                // like a missing resource, giving null.
                return (System.Drawing.Bitmap)ResMan.GetObject(resid, CulInfo);
            }
            catch (Exception ex)
            {
                // ここではエラーメッセージは出さない
                return null;
            }
        }

        #endregion
    }
}
