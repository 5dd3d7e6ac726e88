namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 配賦の仮科目の行で、科目の下に入力する段（補助か中科目か）です。
    /// </summary>
    public enum KmkState
    {
        /// <summary>科目だけ</summary>
        None = 0,
        /// <summary>補助科目</summary>
        Hojo = 1,
        /// <summary>中科目</summary>
        Cyu = 2,
    }
}
