/*
 * Holds the report's fixed caption labels as constants, plus static getters for captions whose
 * text comes from system settings. Each getter reads one name straight off the BESysInfo it is
 * given, with no caching or fallback. Each call therefore reflects what that instance holds at the
 * time, and callers must pass a non-null instance.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
    /// <summary>
    /// キャプション文字列定義
    /// </summary>
    internal static class CaptionNames
    {
        // ラベル
        internal const string Tokuisaki = "得意先";
        /// <summary>
        /// Unlike the getters below, these labels are fixed text and do not change with the system
        /// settings.
        /// </summary>
        internal const string YubinBango = "郵便番号";
        internal const string Jyusyo1 = "住所１";
        internal const string Jyusyo2 = "住所２";
        internal const string TelNo = "電話番号";
        internal const string FAXNo = "FAX番号";
        internal const string SeikyusakiCode = "請求先コード";
        internal const string Syohin = "商品";
        internal const string MasterKubun = "マスター区分";
        internal const string SyuShiresakiCode = "主仕入先コード";
        
        /// <summary>
        /// 得意先項目１名称の取得
        /// </summary>
        internal static string GetNameTokuisakiKubun1(BESysInfo sysInfo)
        {
            // Returns the configured name unchanged: a null sysInfo raises NullReferenceException,
            // and a null or empty setting passes through to the caller as is.
            return sysInfo.TokuisakiKubun1Mei;
        }

        /// <summary>
        /// 得意先項目２名称の取得
        /// </summary>
        internal static string GetNameTokuisakiKubun2(BESysInfo sysInfo)
        {
            return sysInfo.TokuisakiKubun2Mei;
        }

        /// <summary>
        /// 得意先項目３名称の取得
        /// </summary>
        internal static string GetNameTokuisakiKubun3(BESysInfo sysInfo)
        {
            return sysInfo.TokuisakiKubun3Mei;
        }

        /// <summary>
        /// 得意先項目４名称の取得
        /// </summary>
        internal static string GetNameTokuisakiKubun4(BESysInfo sysInfo)
        {
            return sysInfo.TokuisakiKubun4Mei;
        }

        /// <summary>
        /// 得意先項目５名称の取得
        /// </summary>
        internal static string GetNameTokuisakiKubun5(BESysInfo sysInfo)
        {
            // Customer items 1 through 5 each map to their own setting property, so adding a sixth
            // item needs both a property on BESysInfo and a new getter here.
            return sysInfo.TokuisakiKubun5Mei;
        }

        /// <summary>
        /// 入数名称の取得
        /// </summary>
        internal static string GetNameIrisu(BESysInfo sysInfo)
        {
            // The unit-quantity caption is user-configurable, so screens must fetch it through
            // this getter rather than a constant.
            return sysInfo.IrisuMei;
        }

        /// <summary>
        /// 商品項目１名称の取得
        /// </summary>
        internal static string GetNameSyohinKubun1(BESysInfo sysInfo)
        {
            // Product items 1 through 5 follow the same pattern as the customer items: a direct
            // read with no default when the setting is blank.
            return sysInfo.SyohinKubun1Mei;
        }

        /// <summary>
        /// 商品項目２名称の取得
        /// </summary>
        internal static string GetNameSyohinKubun2(BESysInfo sysInfo)
        {
            return sysInfo.SyohinKubun2Mei;
        }

        /// <summary>
        /// 商品項目３名称の取得
        /// </summary>
        internal static string GetNameSyohinKubun3(BESysInfo sysInfo)
        {
            return sysInfo.SyohinKubun3Mei;
        }

        /// <summary>
        /// 商品項目４名称の取得
        /// </summary>
        internal static string GetNameSyohinKubun4(BESysInfo sysInfo)
        {
            return sysInfo.SyohinKubun4Mei;
        }

        /// <summary>
        /// 商品項目５名称の取得
        /// </summary>
        internal static string GetNameSyohinKubun5(BESysInfo sysInfo)
        {
            // Same direct read as the other getters, with no validation of the returned name.
            return sysInfo.SyohinKubun5Mei;
        }
    }
}
