namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 印刷条件で選んでいる条件（タイトル）の番号です。複数の条件（発行条件）を持つ帳票の条件画面が、先頭の条件に入れて次の起動で選び直します。
    /// </summary>
    public abstract partial class BEPelrinixConditionBase
    {
        /// <summary>選んでいる条件（タイトル）の番号</summary>
        public int SelectedIndex { get; set; }
    }
}
