using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 条件画面の分類項目（集計項目）のうち、入力を求める項目が決まっているものの項目IDです。
    /// </summary>
    public static class BuruiType
    {
        /// <summary>部門（部門グループの入力が要ります）</summary>
        public const KomokuID Bumon = KomokuID.Key1_Bumon;
    }
}
