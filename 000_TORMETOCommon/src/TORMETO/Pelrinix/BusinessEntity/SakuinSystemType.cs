/*
 * Tells a reference (index) screen which system opened it: 0 all systems, 1 sales management, 2
 * stock management. Each alias equals one of these three. Code that branches on the value sees
 * only 0, 1 or 2 and cannot tell aliases such as Shohin and Hanbai apart.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 参照画面（索引）を開くシステムの種類です。
    /// 呼び出し側は一つの値をいくつかの名前で呼びます（別名は同じ値です）。
    /// </summary>
    public enum SakuinSystemType
    {
        /// <summary>すべてのシステム</summary>
        All = 0,
        Code = All,
        Pelrinix = All,
        Tormeto600 = All,
        Kanri = All,
        MSystem = All,
        SmsSakuin = All,
        TMS = All,
        SMS = All,
        ZMSTSMS = All,
        HanyoSaiyo = All,
        SA100 = All,
        Anl = All,
        GroupKaikei = All,
        /// <summary>販売管理</summary>
        Hanbai = 1,
        URISHO = Hanbai,
        UriageKanri = Hanbai,
        Uriage = Hanbai,
        HanbaiKanri = Hanbai,
        HanbaiPelrinixFree = Hanbai,
        Shohin = Hanbai,
        Syohin = Hanbai,
        Hinban = Hanbai,
        /// <summary>在庫管理</summary>
        Zaiko = 2,
        Konpo = Zaiko,
        Konp11 = Zaiko,
        BankP1andKonpPc = Zaiko,
        Bank11 = Zaiko,
        SHIRESAKI = Zaiko,
        Kyuyo = Zaiko,
    }
}
