using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 日報印刷(明細)レイアウトの明細部情報
    /// </summary>
	/// <remarks>
	/// copy() , clone() 処理用
	/// </remarks>
    internal class BEInputDatePrintBody : BusinessEntityBase
    {
        #region フィールド

        #endregion


        #region プロパティ

        /// <summary>
        /// データの入力区分
        /// <remarks>
        /// 通常伝票はここに１が入る。
        /// ビット追加伝票は２など。
        /// データ印刷しない場合は０が入る
        /// </remarks>
        /// </summary>
        [ToStringParameter]
        public DataType Type { get; set; }

        /// <summary>
        /// 次票以降用タイトル
        /// </summary>
        [ToStringParameter]
        public string TotalLabel { get; set; }

        /// <summary>
        /// データの伝票ID
        /// </summary>
        [ToStringParameter]
        public int DenpId { get; set; }

        /// <summary>
        /// データの伝票日付
        /// </summary>
        [ToStringParameter]
        public IntDate DenpDate { get; set; }

        /// <summary>
        /// データの伝票番号
        /// </summary>
        [ToStringParameter]
        public int DenpNum { get; set; }

        /// <summary>
        /// 入力者
        /// </summary>
        [ToStringParameter]
        public string InputUserName { get; set; }

        /// <summary>
        /// 入力者のマネージャー
        /// </summary>
        [ToStringParameter]
        public string InputUserMgr { get; set; }

        /// <summary>
        /// 入力者の部グループ名
        /// </summary>
        [ToStringParameter]
        public string InputUserBuGroup { get; set; }

        /// <summary>
        /// 伝票摘要
        /// </summary>
        [ToStringParameter]
        public string Rem { get; set; }

        /// <summary>
        /// 明細番号１
        /// </summary>
        [ToStringParameter]
        public string Number1 { get; set; }

        /// <summary>
        /// 明細番号２
        /// </summary>
        [ToStringParameter]
        public string Number2 { get; set; }

        /// <summary>
        /// 借方勘定科目コード
        /// </summary>
        [ToStringParameter]
        public string DrKmkCode { get; set; }

        /// <summary>
        /// 借方勘定科目名
        /// </summary>
        [ToStringParameter]
        public string DrKmkName { get; set; }

        /// <summary>
        /// 借方補助科目コード
        /// </summary>
        [ToStringParameter]
        public string DrHojoCode { get; set; }

        /// <summary>
        /// 借方補助科目名
        /// </summary>
        [ToStringParameter]
        public string DrHojoName { get; set; }

        /// <summary>
        /// 借方通貨名
        /// </summary>
        [ToStringParameter]
        public string DrCyuName { get; set; }

        /// <summary>
        /// 借方取引先コード
        /// </summary>
        [ToStringParameter]
        public string DrShoCode { get; set; }

        /// <summary>
        /// 借方取引先名
        /// </summary>
        [ToStringParameter]
        public string DrShoName { get; set; }

        /// <summary>
        /// 借方部署名
        /// </summary>
        [ToStringParameter]
        public string DrBuName { get; set; }

        /// <summary>
        /// 借方課税区分コード
        /// </summary>
        [ToStringParameter]
        public string DrTaxClassCode { get; set; }

        /// <summary>
        /// 借方課税区分名
        /// </summary>
        [ToStringParameter]
        public string DrTaxClassName { get; set; }

        /// <summary>
        /// 借方部署分類コードが入ります
        /// </summary>
        [ToStringParameter]
        public string DrBuCode { get; set; }

        /// <summary>
        /// 借方摘要
        /// </summary>
        [ToStringParameter]
        public string DrMark { get; set; }

        /// <summary>
        /// 借方消費税額
        /// </summary>
        [ToStringParameter]
        public decimal? DrTaxMoney { get; set; }

        /// <summary>
        /// 借方金額
        /// </summary>
        [ToStringParameter]
        public decimal? DrMoney { get; set; }

        /// <summary>
        /// 貸方勘定科目コード
        /// </summary>
        [ToStringParameter]
        public string CrKmkCode { get; set; }

        /// <summary>
        /// 貸方勘定科目名
        /// </summary>
        [ToStringParameter]
        public string CrKmkName { get; set; }

        /// <summary>
        /// 貸方補助科目コード
        /// </summary>
        [ToStringParameter]
        public string CrHojoCode { get; set; }

        /// <summary>
        /// 貸方補助科目名
        /// </summary>
        [ToStringParameter]
        public string CrHojoName { get; set; }

        /// <summary>
        /// 貸方通貨名
        /// </summary>
        [ToStringParameter]
        public string CrCyuName { get; set; }

        /// <summary>
        /// 貸方取引先コード
        /// </summary>
        [ToStringParameter]
        public string CrShoCode { get; set; }

        /// <summary>
        /// 貸方取引先名
        /// </summary>
        [ToStringParameter]
        public string CrShoName { get; set; }

        /// <summary>
        /// 貸方部署名
        /// </summary>
        [ToStringParameter]
        public string CrBuName { get; set; }

        /// <summary>
        /// 貸方課税区分コード
        /// </summary>
        [ToStringParameter]
        public string CrTaxClassCode { get; set; }

        /// <summary>
        /// 貸方課税区分名
        /// </summary>
        [ToStringParameter]
        public string CrTaxClassName { get; set; }

        /// <summary>
        /// 貸方部署分類コードが入ります。
        /// </summary>
        [ToStringParameter]
        public string CrBuCode { get; set; }

        /// <summary>
        /// 貸方摘要
        /// </summary>
        [ToStringParameter]
        public string CrMark { get; set; }

        /// <summary>
        /// 貸方消費税額
        /// </summary>
        [ToStringParameter]
        public decimal? CrTaxMoney { get; set; }

        /// <summary>
        /// 貸方金額
        /// </summary>
        [ToStringParameter]
        public decimal? CrMoney { get; set; }

        /// <summary>
        /// 借方合計額
        /// </summary>
        [ToStringParameter]
        public decimal? DrTotal { get; set; }

        /// <summary>
        /// 貸方合計額
        /// </summary>
        [ToStringParameter]
        public decimal? CrTotal { get; set; }

        /// <summary>
        /// 同一伝票番号の件数
        /// </summary>
        public int DetailCount { get; set; }

        /// <summary>
        /// 次票のデータが存在する場合に表示するメッセージ
        /// </summary>
        [ToStringParameter]
        public string NextSlip { get; set; }

        /// <summary>
        /// マネージャ／部／グループ
        /// </summary>
        [ToStringParameter]
        public string MgrAndBu { get; set; }

        /// <summary>
        /// 承認社員１
        /// </summary>
        public BEAreaUser ApprovalUser1 { get; set; }

        /// <summary>
        /// 承認社員２
        /// </summary>
        public BEAreaUser ApprovalUser2 { get; set; }

        /// <summary>
        /// 承認社員３
        /// </summary>
        public BEAreaUser ApprovalUser3 { get; set; }

        /// <summary>
        /// 承認社員４
        /// </summary>
        public BEAreaUser ApprovalUser4 { get; set; }

        /// <summary>
        /// 承認社員５
        /// </summary>
        public BEAreaUser ApprovalUser5 { get; set; }

        /// <summary>
        /// 承認処理日時１
        /// </summary>
        public DateTime ApprovalDateTime1 { get; set; }

        /// <summary>
        /// 承認処理日時２
        /// </summary>
        public DateTime ApprovalDateTime2 { get; set; }

        /// <summary>
        /// 承認処理日時３
        /// </summary>
        public DateTime ApprovalDateTime3 { get; set; }

        /// <summary>
        /// 承認処理日時４
        /// </summary>
        public DateTime ApprovalDateTime4 { get; set; }

        /// <summary>
        /// 承認処理日時５
        /// </summary>
        public DateTime ApprovalDateTime5 { get; set; }

        #endregion


        #region コンストラクタ

        #endregion


        #region publicメソッド

        /// <summary>
        /// このインスタンスの値を、指定したBEInputDatePrintBodyへコピーします。
        /// </summary>
        public new void CopyTo(BEInputDatePrintBody obj)
        {
            // Declared with new, so the typed overload runs only when the caller holds a
            // BEInputDatePrintBody reference; calls through BusinessEntityBase skip it.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このインスタンスを複製します。
        /// </summary>
        public new BEInputDatePrintBody Clone()
        {
            // The returned copy is cast back to the derived type so callers need no cast of their
            // own. Members such as the approval users are reference types, so whether they are
            // shared with the copy depends on base.Clone.
            return (BEInputDatePrintBody)base.Clone();
        }

        #endregion
    }
}
