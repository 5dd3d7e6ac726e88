using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払実績表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES6400Condition : BEPelrinixConditionBase
    {
        /// <summary>支払予定日（開始）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>支払予定日（終了）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>最新の精算実績のみ出力するなら true</summary>
        public bool IsLatestResultOnly { get; set; }

        /// <summary>出力対象</summary>
        public ShiharaiTarget ShiharaiTarget { get; set; }

        /// <summary>部門グループのID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループのコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>支払先の名前の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 30;

        /// <summary>支払先の名前の枠の桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 30;
    }
}
