using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// キャッシュフロー精算表の画面で利用者プロファイルに残す設定です。
    /// </summary>
    public class CFProfileData
    {
        /// <summary>参照する科目の計算方式（直接法・間接法）</summary>
        public CFCalcType CFCalcType { get; set; }
    }
}
