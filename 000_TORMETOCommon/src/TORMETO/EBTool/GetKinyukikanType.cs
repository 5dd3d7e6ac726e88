namespace TORMETO.EBTool
{
    /// <summary>
    /// 会社口座（取扱金融機関）の探し方です。値は口座IDの指定として渡し、0 は ID を指定せずコードで１件探すことを表します。
    /// </summary>
    public static class GetKinyukikanType
    {
        /// <summary>コードで１件探す（ID の指定なし）</summary>
        public const int GetOne = 0;
    }
}
