namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積書の出力の区分です。
    /// </summary>
    public class BEEstimate
    {
        /// <summary>
        /// 見積書の様式（101 以上は登録された様式 RAYM の番号 + 101）。
        /// </summary>
        public enum PrintType : short
        {
            /// <summary>未設定（応用紙として扱います）</summary>
            Nashi = 0,
            /// <summary>応用紙（出力項目・合計行を選べる白紙の様式）</summary>
            MEI_HYOJI = 1,
        }
    }
}
