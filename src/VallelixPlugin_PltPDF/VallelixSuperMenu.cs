namespace ElroNex
{
    /// <summary>
    /// メニュー基底クラス。
    /// </summary>
    class VallelixSuperMenu
    {
        // メニュー追加済みフラグ
        protected bool IsAdded = false;
    }
}
