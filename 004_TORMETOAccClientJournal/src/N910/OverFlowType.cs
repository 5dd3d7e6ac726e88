namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>
    /// 金額のあふれ状態です（入力できる範囲 TableDefine.MinLimit〜MaxLimit に対して）。
    /// </summary>
    public enum OverFlowType
    {
        /// <summary>範囲内</summary>
        Nomal = 0,
        /// <summary>下限より小さい</summary>
        Min,
        /// <summary>上限より大きい</summary>
        Max,
    }
}
