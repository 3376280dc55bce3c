/*
 * Holds the resource keys that the plug-in looks up through its localizing class, and turns a GDI
 * bitmap into a WPF image that the ribbon can show.
 */
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ElroNex
{
    /// <summary>
    /// リソースID一覧。
    /// </summary>
    internal static class VallelixResources
    {
        /**********/
        /*	定数	*/
        /**********/
        #region リソースID

        internal const string FatalError = "FatalError";
        internal const string MsgBoxInfo = "MsgBoxInfo";
        internal const string MsgBoxWarn = "MsgBoxWarn";
        internal const string MsgBoxErr  = "MsgBoxErr";
        internal const string PrintPrev  = "PrintPrev";
        internal const string Tip        = "Tip";
        internal const string Panel      = "Panel";
        internal const string Tab        = "Tab";
        internal const string LongIcon   = "LongIcon";

        #endregion

        /****************/
        /*	メソッド	*/
        /****************/
        #region GetImage

        // ビットマップをリボン用のイメージに変換する
        internal static ImageSource GetImage(System.Drawing.Bitmap bmp)
        {
            MemoryStream stream = new MemoryStream();
            bmp.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            // Rewinds after saving, or decoding would start at the end of the stream.
            stream.Position = 0;

            // OnLoad decodes the whole image now, so the returned frame no longer needs the
            // stream.
            return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
        }

        #endregion
    }
}
