/*
 * Defines which amount columns the balance, billing and settlement reports print. Most members are
 * second names for the first four values (0 to 3), so several reports can use their own names
 * while storing the same integers. Only ZeikomiShire (8001), Shiredaka (8002) and Nothing (24000)
 * add new values.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売掛金残高表に出す売上の金額の欄です（条件画面の選択肢の順）。
    /// </summary>
    public enum AmountDisplayType
    {
        /// <summary>税抜売上高、消費税等、税込売上高</summary>
        ZeiNuki = 0,
        /// <summary>
        /// Members that share a value cannot be separate case labels in one switch. ToString on
        /// such a value may return any of its names, so compare values, not names.
        /// </summary>
        Inclusive = ZeiNuki, Zeinuki = ZeiNuki,
        /// <summary>税抜売上高、消費税等</summary>
        ZeiKomi = 1,
        Zeikomi = ZeiKomi,
        /// <summary>税込売上高、内消費税等</summary>
        Both = 2,
        ZeikomiZeinuki = Both, Zeihikumi = Both,
        /// <summary>税込売上高</summary>
        None = 3,
        // S7400 の名前（別名・別の版の値）：買掛金・未払金残高表の仕入の金額の欄
        // （None は税抜・消費税・税込の３欄、Both は税込と内消費税）
        Syohizei = None,
        Betsusho = Both, SyohizeiNuki = Both, UchizeiShow = Both,
        /// <summary>税込仕入高だけ（買掛金・未払金残高表）</summary>
        ZeikomiShire = 8001,
        Komi = ZeikomiShire,
        /// <summary>税抜仕入高と消費税（買掛金・未払金残高表）</summary>
        Shiredaka = 8002,
        Sotomen = Shiredaka,
        // H5200 の名前（別名）：請求一覧表の売上高の表示方法
        Excluded = ZeiKomi, KazeiZeikomi = ZeiKomi,
        Included = Both, KazeiOnly = Both,
        UchiTax = None, NotDisplay = None,
        // S5200 の名前（別名・別の版の値）：仕入先精算一覧表の仕入高の表示方法（S5200・H5200 の条件画面は選択肢の順番を値にする）
        All = ZeiNuki,
        Nuki = ZeiKomi, ShirenukiSyohizeiTo = ZeiKomi,
        ZeikomiUchiSyohizeiTo = Both,
        Uchi = None, ZeikomiShiredaka = None,
        /// <summary>仕入高を選んでいない（S5200）</summary>
        Nothing = 24000,
    }
}
