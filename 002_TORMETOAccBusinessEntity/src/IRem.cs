namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 退避インターフェース
    /// </summary>
    public interface IRem
    {
        /// <summary>退避概略</summary>
        string Summary { get; set; }

        /// <summary>退避ラベルＩＤ</summary>
        int LabelId { get; set; }

        /// <summary>退避ラベル名称</summary>
        string LabelString { get; set; }

        /// <summary>退避項目種別（内部取引種別） </summary>
        InTranType InTranType { get; set; }

        /// <summary>退避番号１</summary>
        string Number1 { get; set; }

        /// <summary>退避番号２</summary>
        string Number2 { get; set; }
    }
}
