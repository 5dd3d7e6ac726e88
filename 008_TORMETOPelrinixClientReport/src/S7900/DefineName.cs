using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S7900
{
    /// <summary>帳票クラスの一時的な定数の置き場</summary>
    internal static class DefineName
    {
        #region 一時的な定数

        /// <remarks>一時的な置き場</remarks>
        internal const string ZensyaGokei = "全社合計";
        /// <remarks>一時的な置き場</remarks>
        internal const string BumonGroup = "部門ｸﾞﾙｰﾌﾟ";
        /// <remarks>一時的な置き場</remarks>
        internal const string TantoBumon = "担当部門";
        /// <remarks>一時的な置き場</remarks>
        internal const string SyuTantoBumon = "主担当部門";
        /// <remarks>一時的な置き場</remarks>
        internal const string Shire = "仕入";
        /// <remarks>一時的な置き場</remarks>
        internal const string ShireIgai = "仕入以外";
        /// <remarks>一時的な置き場</remarks>
        internal const string Kaikakekin = "買掛金";
        /// <remarks>一時的な置き場</remarks>
        internal const string Mibaraikin = "未払金";
        /// <remarks>一時的な置き場</remarks>
        internal const string Maebaraikin = "前払金";
        #endregion
    }
}
