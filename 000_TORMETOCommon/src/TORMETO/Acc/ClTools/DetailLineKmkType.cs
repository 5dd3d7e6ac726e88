namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳明細の科目セルに入力している科目の段（補助・中科目・小科目）です。
    /// </summary>
    public enum DetailLineKmkType
    {
        /// <summary>科目だけ</summary>
        None = 0,
        /// <summary>補助科目</summary>
        Hojo = 1,
        /// <summary>中科目</summary>
        Cyu = 2,
        /// <summary>小科目</summary>
        Sho = 3,
    }
}
