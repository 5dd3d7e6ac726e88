using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 在庫表（SA100）の表示順ごとのメニューです（印刷条件の表示順の値）。
    /// </summary>
    public static class MenuID
    {
        /// <summary>倉庫別・商品順</summary>
        public const KomokuID SA137 = KomokuID.KEI_HyoujiKatei1;

        /// <summary>商品別・倉庫順</summary>
        public const KomokuID SA138 = KomokuID.KEI_HyoujiKatei2;
    }
}
