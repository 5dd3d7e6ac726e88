namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 集計方法
    /// </summary>
    public enum CalcWay {

        /// <summary>集計なし</summary>
        None = 0,

        /// <summary>下位構成科目に対する集計</summary>
        WithChildKmk

    }

}
