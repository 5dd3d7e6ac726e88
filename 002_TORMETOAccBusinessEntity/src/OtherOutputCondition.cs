using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力項目エンティティ
    /// </summary>
    [Serializable]
    public partial class OtherOutputCondition : BusinessEntityBase
    {
        /// <summary>
        /// 別インスタンスと同じ内容にする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(OtherOutputCondition obj)
        {
            // Delegates to the base copy, so the flags below are copied only through the base
            // mechanism.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new OtherOutputCondition Clone()
        {
            // The cast holds as long as the base Clone returns an object of this runtime type.
            return (OtherOutputCondition)base.Clone();
        }

        /// <summary>
        /// 会社名
        /// </summary>
        public Boolean IsCompanyName { get; set; }

        /// <summary>
        /// ページ番号
        /// </summary>
        public Boolean IsPageNum { get; set; }

        /// <summary>
        /// 出力日付
        /// </summary>
        public Boolean IsOutputDate { get; set; }

        /// <summary>
        /// 出力担当者
        /// </summary>
        public Boolean IsOutputUser { get; set; }

        /// <summary>
        /// 入力日付
        /// </summary>
        public Boolean IsInputDate { get; set; }

        /// <summary>
        /// ラベル
        /// </summary>
        public Boolean IsLabel { get; set; }

        /// <summary>
        /// 合計行
        /// </summary>
        public Boolean IsTotalLine { get; set; }

        /// <summary>
        /// 入力担当者
        /// </summary>
        public Boolean IsInputUser { get; set; }

        /// <summary>
        /// 承認者
        /// </summary>
        public Boolean IsApprove { get; set; }

        /// <summary>
        /// ０円を含める
        /// </summary>
        public Boolean IsOutput0Yen { get; set; }

        /// <summary>
        /// 補助科目以下を含める
        /// </summary>
        public Boolean IsOmitHojo { get; set; }

        /// <summary>
        /// 出力単位金額一覧
        /// </summary>
        public Boolean IsMoneyList { get; set; }

        /// <summary>
        /// ファイル出力時にまとめる
        /// </summary>
        public Boolean IsCollect { get; set; }

        /// <summary>
        /// 仕訳件数表示
        /// </summary>
        public Boolean IsJournalCnt { get; set; }

        /// <summary>
        /// 月次表示で「1行開け、科目切替」時にページ送りを行う
        /// </summary>
        public Boolean IsChangingPageByMonthly { get; set; }

        /// <summary>
        /// 科目切替時にページ送りを行う
        /// </summary>
        public Boolean IsChangingPageByKmk { get; set; }

        /// <summary>
        /// 比較データに係る対前増減率を印刷
        /// </summary>
        public Boolean IsRatio { get; set; }

        /// <summary>
        /// 帳票に関わる問い合わせ・苦情などの情報はタイトル情報を印刷/ファイル出力
        /// </summary>
        public Boolean IsTitle { get; set; }

        /// <summary>
        /// バージョン情報を印刷
        /// </summary>
        public Boolean IsVersion { get; set; }

        /// <summary>
        /// 総勘定の間に集計科目印刷
        /// </summary>
        public Boolean IsInTran { get; set; }

        /// <summary>
        /// 資産共通項目は２ページにわたり印刷
        /// </summary>
        public Boolean IsAfter2Page { get; set; }

        /// <summary>
        /// ２行目も印刷
        /// </summary>
        public Boolean IsTwoLine { get; set; }

        /// <summary>
        /// 資産項目を横に並べて印刷
        /// </summary>
        public Boolean IsBSCrosswise { get; set; }

        /// <summary>
        /// 管理会計区分を印刷/ファイル出力　TRUE:印刷/ファイル出力　FALSE:印刷/ファイル出力しない
        /// </summary>
        public Boolean IsMgr { get; set; }

        /// <summary>
        /// 部門別を印刷/ファイル出力　TRUE:印刷/ファイル出力　FALSE:印刷/ファイル出力しない
        /// </summary>
        public Boolean IsBu { get; set; }

        /// <summary>
        /// 伝票はページ送りを行う
        /// </summary>
        public Boolean IsChangingPageBySlip { get; set; }

        /// <summary>
        /// 削除行を含める
        /// </summary>
        public Boolean IsDelLine { get; set; }

        /// <summary>
        /// 摘要サブタイトルを印刷/ファイル出力　TRUE:印刷/ファイル出力　FALSE:印刷/ファイル出力しない
        /// </summary>
        public Boolean IsRemark { get; set; }

        /// <summary>
        /// 正式名称を印刷/ファイル出力　TRUE:印刷/ファイル出力　FALSE:印刷/ファイル出力しない
        /// </summary>
        public Boolean IsKmkFormalName { get; set; }
        
        /// <summary>
        /// 月次予算対象期間を印刷/ファイル出力　TRUE:印刷/ファイル出力　FALSE:印刷/ファイル出力しない
        /// </summary>
        public Boolean IsBudgetDate { get; set; }

        /// <summary>
        /// 下位科目のみを印刷/ファイル出力　
        /// </summary>
        public Boolean IsOnlyBottomKmk { get; set; }

        /// <summary>
        /// 部門部門グループ計を印刷しない
        /// </summary>
        public Boolean IsOmitBuGroup { get; set; }

        /// <summary>
        /// その他項目出力
        /// </summary>
        public Boolean IsOtherOutputFileCollect { get; set; }

        /// <summary>
        /// 元号表示指定
        /// </summary>
        public Boolean IsDisplayGannen { get; set; }

        /// <summary>
        /// 残高0円を含める
        /// </summary>
        public Boolean IsOutput0Zan { get; set; }

        /// <summary>
        /// 2行開ける
        /// </summary>
        public Boolean Is12Line { get; set; }

        /// <summary>
        /// 決算書（計算書）用紙指定
        /// </summary>
        public Boolean IsFinancialStatementsPaper { get; set; } = true;

        /// <summary>
        /// 伝票同一時出力
        /// </summary>
        public Boolean IsSameSlip { get; set; } = true;

        /// <summary>
        /// 受入番号同一時出力
        /// </summary>
        public Boolean IsSameUkagai { get; set; } = true;


        /// <summary>
        /// デフォルトの設定値を設定する
        /// </summary>
        public OtherOutputCondition()
        {
        }
    }
}
