/*
 * Carries the choices of the transfer list and transfer request condition screen as a serializable
 * condition object. A new instance asks for display output, has no transfer date, reads payee
 * accounts from the payee master, and has no company-account range, since empty From and To codes
 * leave each end open. Transfer fees are output by default, the six BES6700 enum settings start at
 * their enum's zero value, and the other flags start false.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 振込一覧表・振込依頼書の条件です。
    /// </summary>
    [Serializable]
    public class BES6700Condition : BEPelrinixConditionBase
    {
        /// <summary>条件画面の用途（表示・印刷・ファイル・振込データ作成）</summary>
        public OutputCategoryType OutputCategoryType { get; set; } = OutputCategoryType.Display;

        /// <summary>振込日（この日が支払日の振込の支払が対象です）</summary>
        public IntDate Furikomibi { get; set; } = IntDate.None;

        /// <summary>支払先の口座を支払先マスターから読むなら true</summary>
        public bool IsMasterSansyo { get; set; } = true;

        /// <summary>会社口座コード（開始、空なら指定なし）</summary>
        public string KaisyaKozaCodeFrom { get; set; } = string.Empty;

        /// <summary>会社口座コード（終了、空なら指定なし）</summary>
        public string KaisyaKozaCodeTo { get; set; } = string.Empty;

        /// <summary>出力順</summary>
        public BES6700.OutputSortType OutputSort { get; set; }

        /// <summary>出力様式</summary>
        public BES6700.OutputYoshikiType OutputYoshiki { get; set; }

        /// <summary>用紙</summary>
        public BES6700.YoshiType Yoshi { get; set; }

        /// <summary>振込依頼書の用途</summary>
        public BES6700.OutputYotoType OutputYoto { get; set; }

        /// <summary>振込データの出力先</summary>
        public BES6700.OutputDesignationType OutputDesignation { get; set; }

        /// <summary>振込データの形式</summary>
        public BES6700.DataFormatType DataFormatType { get; set; }

        /// <summary>支払先の法人番号を出力するなら true</summary>
        public bool IsHojinBango { get; set; }

        /// <summary>振込手数料を出力するなら true</summary>
        public bool IsFurikomiTesuryo { get; set; } = true;

        /// <summary>取組指定日を出力するなら true</summary>
        public bool IsTorikumiShiteibi { get; set; }

        /// <summary>複製します。</summary>
        public new BES6700Condition Clone()
        {
            // Hides the base Clone with a typed result, so callers need no cast. A call made
            // through a BEPelrinixConditionBase reference still runs the base version. The cast
            // assumes base.Clone returns an object of this runtime type.
            return (BES6700Condition)base.Clone();
        }
    }
}
