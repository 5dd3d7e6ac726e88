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
    }
}
