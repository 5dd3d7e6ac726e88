namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 明細の単位区分です（システム管理の単位区分１～５の名称で出します）。
    /// </summary>
    public enum PkbnType
    {
        /// <summary>単位区分なし</summary>
        None = 0,
        /// <summary>単位区分１</summary>
        Tani1 = 1,
        /// <summary>単位区分２</summary>
        Tani2 = 2,
        /// <summary>単位区分３</summary>
        Tani3 = 3,
        /// <summary>単位区分４</summary>
        Tani4 = 4,
        /// <summary>単位区分５</summary>
        Tani5 = 5,
        // S4A00 の名前（別名・別の版の値）
        One = Tani1,
        Two = Tani2,
        Three = Tani3,
        Four = Tani4,
        Five = Tani5,
        // S5100 の名前（別名・別の版の値）
        /// <summary>数量に小数の桁を持つ単位（本支区分）</summary>
        Seido = 8000,
        本支区分 = Seido,
        // H5100 の名前（別名・別の版の値）：単位を使う（数量の小数桁は行のもの）、区分なし
        TaniUse = Seido, Kihonnn = Seido,
        Nashi = None,
        // S5200 の名前（別名・別の版の値）
        Shohinmei = 本支区分,
    }
}
