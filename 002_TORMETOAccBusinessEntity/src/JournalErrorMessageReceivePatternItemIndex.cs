namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳振替項目インデックス列挙体
    /// </summary>
    public enum JournalErrorMessageReceivePatternItemIndex
    {
        /// <summary>コード</summary>
        Code,
        /// <summary>名称</summary>
        Name,
        /// <summary>フリガナ</summary>
        Kana,
        /// <summary>利用・未使用区分</summary>
        UseMode,
        /// <summary>対応会社コード</summary>
        MgrCode,
        /// <summary>対応会社名</summary>
        MgrName,
        /// <summary>借方科目コード</summary>
        DrKmkCode,
        /// <summary>借方科目名</summary>
        DrKmkName,
        /// <summary>借方補助科目コード</summary>
        DrHojoCode,
        /// <summary>借方補助科目名</summary>
        DrHojoName,
        /// <summary>借方小分類科目コード</summary>
        DrShoCode,
        /// <summary>借方小分類科目名</summary>
        DrShoName,
        /// <summary>貸方科目コード</summary>
        CrKmkCode,
        /// <summary>貸方科目名</summary>
        CrKmkName,
        /// <summary>貸方補助科目コード</summary>
        CrHojoCode,
        /// <summary>貸方補助科目名</summary>
        CrHojoName,
        /// <summary>貸方小分類科目コード</summary>
        CrShoCode,
        /// <summary>貸方小分類科目名</summary>
        CrShoName,
        /// <summary>メッセージ（存在しない）</summary>
        Message,
    }

}
