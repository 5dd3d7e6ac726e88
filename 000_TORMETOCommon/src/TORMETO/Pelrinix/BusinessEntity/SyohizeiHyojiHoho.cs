namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 合計行の見出しの表示方法（税率を入れるか）です。
    /// </summary>
    public enum SyohizeiHyojiHoho
    {
        /// <summary>見出しのまま表示する（税率を入れない）</summary>
        表示しない = 0,

        /// <summary>見出しの「#」に税率を入れて表示する</summary>
        Aを表示 = 1,
        // H5100 の名前（別名・別の版の値）：税率ごとに見出しに税率を入れる、まとめて出す
        Betsugyo = Aを表示, Komoku = Aを表示, Zeiritsuwake = Aを表示,
        Sagokeiso = 表示しない,
        // S5200 の名前（別名・別の版の値）
        Hyouji = Aを表示,
    }
}
