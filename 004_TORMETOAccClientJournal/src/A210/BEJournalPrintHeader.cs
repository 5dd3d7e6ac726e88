using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 日報印刷(明細)レイアウトのヘッダー部情報
    /// </summary>
	/// <remarks>
	/// copy() , clone() 処理用
	/// </remarks>
   internal class BEJournalPrintHeader : BusinessEntityBase
    {
        #region フィールド

        #endregion


        #region プロパティ

        /// <summary>
        /// 会社名
        /// </summary>
        [ToStringParameter]
        public string CompName { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        [ToStringParameter]
        public string Title { get; set; }

        /// <summary>
        /// 部署ラベル（借方）
        /// </summary>
        [ToStringParameter]
        public string DrBu { get; set; }

        /// <summary>
        /// 部署ラベル（貸方）
        /// </summary>
        [ToStringParameter]
        public string CrBu { get; set; }

        /// <summary>
        /// 消税部署ラベル（借方）
        /// </summary>
        [ToStringParameter]
        public string DrTaxBu { get; set; }

        /// <summary>
        /// 消税部署ラベル（貸方）
        /// </summary>
        [ToStringParameter]
        public string CrTaxBu { get; set; }

        /// <summary>
        /// 承認欄ラベル１
        /// </summary>
        [ToStringParameter]
        public string ApprovalLabel1 { get; set; }

        /// <summary>
        /// 承認欄ラベル２
        /// </summary>
        [ToStringParameter]
        public string ApprovalLabel2 { get; set; }

        /// <summary>
        /// 承認欄ラベル３
        /// </summary>
        [ToStringParameter]
        public string ApprovalLabel3 { get; set; }

        /// <summary>
        /// 承認欄ラベル４
        /// </summary>
        [ToStringParameter]
        public string ApprovalLabel4 { get; set; }

        /// <summary>
        /// 承認欄ラベル５
        /// </summary>
        [ToStringParameter]
        public string ApprovalLabel5 { get; set; }

        /// <summary>
        /// 申請承認印情報１
        /// </summary>
        public ApprovalStamp ApprovalStamp1 { get; set; }

        /// <summary>
        /// 申請承認印情報２
        /// </summary>
        public ApprovalStamp ApprovalStamp2 { get; set; }

        /// <summary>
        /// 申請承認印情報３
        /// </summary>
        public ApprovalStamp ApprovalStamp3 { get; set; }

        /// <summary>
        /// 申請承認印情報４
        /// </summary>
        public ApprovalStamp ApprovalStamp4 { get; set; }

        /// <summary>
        /// 申請承認印情報５
        /// </summary>
        public ApprovalStamp ApprovalStamp5 { get; set; }

        /// <summary>
        /// 科目大部門責任者
        /// </summary>
        [ToStringParameter]
        public string SscComp { get; set; }

        /// <summary>
        /// 科目大部門責任者決裁日
        /// </summary>
        public IntDate SscJournalDate { get; set; }

        /// <summary>
        /// 科目大部門責任者決裁番号
        /// </summary>
        public int SscJournalNumber { get; set; }

        /// <summary>
        /// 科目部門責任者
        /// </summary>
        [ToStringParameter]
        public string PscMgr { get; set; }

        /// <summary>
        /// 科目部門責任者決裁日
        /// </summary>
        public IntDate PscJournalDate { get; set; }

        /// <summary>
        /// 科目部門責任者決裁番号
        /// </summary>
        public int PscJournalNumber { get; set; }

        /// <summary>
        /// 決裁日
        /// </summary>
        public IntDate JournalDate { get; set; }

        /// <summary>
        /// 決裁番号
        /// </summary>
        public int JournalNumber { get; set; }

        #endregion


        #region コンストラクタ

        #endregion


        #region publicメソッド

        /// <summary>
        /// このインスタンスの値を、指定したBEJournalPrintHeaderへコピーします。
        /// </summary>
        public void CopyTo(BEJournalPrintHeader obj)
        {
            // Copies only through the base class; the properties added here are copied only as far
            // as BusinessEntityBase handles them. This method hides nothing, so calls typed as the
            // base go to the base CopyTo directly.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このインスタンスを複製します。
        /// </summary>
        public new BEJournalPrintHeader Clone()
        {
            // The cast holds only if base.Clone creates an instance of the runtime type, which is
            // this class when called on a BEJournalPrintHeader.
            return (BEJournalPrintHeader)base.Clone();
        }

        #endregion

    }
}
