namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の設計書の編集で使う決まった文字列です。
    /// </summary>
    public static class LayoutEditorKey
    {
        /// <summary>取引の当事者が同じ事業者のとき、事業者番号の代わりに出す文字列</summary>
        public const string SameEnterprise_OutputString = "【同一事業者】";
    }
}
