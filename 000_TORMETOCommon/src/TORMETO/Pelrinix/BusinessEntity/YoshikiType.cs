namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 明細書の様式（自由な設計書・帳票定型）です。
    /// </summary>
    public enum YoshikiType
    {
        /// <summary>様式の指定なし（設計書のとおり）</summary>
        NotSet = 0,

        /// <summary>帳票定型（専用用紙）</summary>
        帳票定型 = 1,
        // S5200 の名前（別名・別の版の値）：帳票定型でない様式
        Kakuryo = NotSet,
    }
}
