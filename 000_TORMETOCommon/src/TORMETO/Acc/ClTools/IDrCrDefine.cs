namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳明細の借方・貸方で名前だけが違う列名と見出しです。DrDefineClass と CrDefineClass が実装します。
    /// </summary>
    public interface IDrCrDefine
    {
        /// <summary>科目列の列名</summary>
        string ColumnNameKmk { get; }
        /// <summary>税区分列の列名</summary>
        string ColumnNameTax { get; }
        /// <summary>明細の科目コード列名</summary>
        string BodyKmkCodeName { get; }
        /// <summary>明細の科目名列名</summary>
        string BodyKmkTextName { get; }
        /// <summary>明細の補助科目コード列名</summary>
        string BodyHojoCodeName { get; }
        /// <summary>明細の補助科目名列名</summary>
        string BodyHojoTextName { get; }
        /// <summary>明細の中科目コード列名</summary>
        string BodyCyuCodeName { get; }
        /// <summary>明細の中科目名列名</summary>
        string BodyCyuTextName { get; }
        /// <summary>明細の小科目コード列名</summary>
        string BodyShoCodeName { get; }
        /// <summary>明細の小科目名列名</summary>
        string BodyShoTextName { get; }
        /// <summary>明細の部門コード列名</summary>
        string BodyBuCodeName { get; }
        /// <summary>明細の部門名列名</summary>
        string BodyBuTextName { get; }
        /// <summary>明細の税区分コード列名</summary>
        string BodyTaxClassCodeName { get; }
        /// <summary>明細の税区分名列名</summary>
        string BodyTaxClassTextName { get; }
        /// <summary>明細の金額列名</summary>
        string BodyMoneyName { get; }
        /// <summary>明細の消費税額列名</summary>
        string BodyTaxMoneyName { get; }
        /// <summary>明細の税計算区分列名</summary>
        string BodyTaxCalcModeName { get; }
        /// <summary>科目列の見出し</summary>
        string KmkText { get; }
        /// <summary>科目／部門列の見出し</summary>
        string KmkAndBuText { get; }
        /// <summary>金額列の列名</summary>
        string ColumnNameMoney { get; }
        /// <summary>合計欄の金額列の列名</summary>
        string ColumnNameTotalMoney { get; }
        /// <summary>合計欄の合計金額セル名</summary>
        string FooterTotalName { get; }
        /// <summary>明細の比率セル名</summary>
        string BodyPercentName { get; }
        /// <summary>明細の % 記号セル名</summary>
        string PercentSymbolName { get; }
        /// <summary>金額列の見出し</summary>
        string MoneyText { get; }
    }
}
