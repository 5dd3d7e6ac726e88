/*
 * Carries the conditions of the issuance request list. The request date selects the
 * electronic-record debts paid on that date, payee accounts come from the master by default, and
 * empty From and To codes leave the company-account range open.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発生記録請求一覧表の条件です。
    /// </summary>
    [Serializable]
    public class BES6800Condition : BEPelrinixConditionBase
    {
        /// <summary>記録請求日（この日が支払日の電子記録債務の支払が対象です）</summary>
        public IntDate Seikyubi { get; set; } = IntDate.None;

        /// <summary>支払先の口座を支払先マスターから読むなら true</summary>
        public bool IsMasterSansyo { get; set; } = true;

        /// <summary>会社口座コード（開始、空なら指定なし）</summary>
        public string KaisyaKozaCodeFrom { get; set; } = string.Empty;

        /// <summary>会社口座コード（終了、空なら指定なし）</summary>
        public string KaisyaKozaCodeTo { get; set; } = string.Empty;

        /// <summary>出力順</summary>
        public BES6800.OutputSortType OutputSort { get; set; }

        /// <summary>複製します。</summary>
        public new BES6800Condition Clone()
        {
            // Typed Clone that hides the base one. The cast expects base.Clone to keep the runtime
            // type.
            return (BES6800Condition)base.Clone();
        }
    }
}
