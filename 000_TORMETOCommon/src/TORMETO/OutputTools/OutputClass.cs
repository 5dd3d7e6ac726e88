namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力項目の区分（エレメント）です。
    /// </summary>
    public enum OutputClass
    {
        Header,
        Body,
        Footer,
        Global,

        // 帳票プログラムの呼び名（見出しはヘッダ、明細はボディ）
        Title = Header,
        Report = Body,
    }
}
