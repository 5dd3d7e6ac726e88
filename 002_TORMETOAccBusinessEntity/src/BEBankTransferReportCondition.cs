/*
 * Carries the filter for the bank transfer report: a CalcDateFrom–CalcDateTo period, a
 * JournalClassFrom–JournalClassTo range, one MgrId, lists of department ids, transfer ids, Hojo
 * union ids and Hojo codes, and the PreviousArea flag. The constructor creates every list empty,
 * so callers can add to them straight away without null checks. The class validates nothing of its
 * own: Validate returns true and GetInvalidMessage returns an empty string. Copy and clone pass
 * through BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 銀行振込帳抽出条件エンティティです。
    /// </summary>
    [Serializable()]
    public class BEBankTransferReportCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region プロパティ
        /// <summary>
        /// 集計期間開始を取得または設定します。
        /// </summary>        
        public IntDate CalcDateFrom
        {
            get;
            set;
        }
        /// <summary>
        /// 集計期間終了を取得または設定します。
        /// </summary>        
        public IntDate CalcDateTo
        {
            get;
            set;
        }
        /// <summary>
        /// 仕訳区分(開始)を取得または設定します。
        /// </summary>        
        public JournalClass JournalClassFrom
        {
            get;
            set;
        }
        /// <summary>
        /// 仕訳区分[終了]を取得または設定します。
        /// </summary>        
        public JournalClass JournalClassTo
        {
            get;
            set;
        }
        /// <summary>
        /// 管理会社IDを取得または設定します。
        /// </summary>        
        public Int32 MgrId
        {
            get;
            set;
        }
        /// <summary>
        /// 部門IDリストを取得または設定します。
        /// </summary>        
        public List<Int32> BuIdList
        {
            // Starts as an empty list from the constructor. The public setter can replace it,
            // including with null, so code that assigns it from outside takes over that guarantee.
            get;
            set;
        }
        /// <summary>
        /// 振込先IDを取得または設定します。
        /// </summary>        
        public List<Int32> BankTransferIdList
        {
            get;
            set;
        }
        /// <summary>
        /// 前月末残高を出力するかどうかを取得または設定します。
        /// </summary>        
        public bool PreviousArea
        {
            // Asks whether the prior month-end balance is output. That balance is the value
            // BEBankTransferReport carries as ZenZan.
            get;
            set;
        }
        /// <summary>
        /// 補助科目IDリストを取得または設定します。
        /// </summary>        
        public List<Int32> HojoUnionIdList
        {
            get;
            set;
        }
        /// <summary>
        /// 振込先銀行コードリストを取得または設定します。
        /// </summary>        
        public List<String> HojoCodeList
        {
            // Unlike the three id lists, this holds codes as strings.
            get;
            set;
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 銀行振込帳抽出条件エンティティのインスタンスを初期化します。
        /// </summary>
        public BEBankTransferReportCondition()
        {
            // All four lists are built here, once per instance. A caller that sets only the dates
            // and MgrId still passes non-null, empty lists onward.
            this.BuIdList = new List<Int32>();
            this.BankTransferIdList = new List<Int32>();
            this.HojoUnionIdList = new List<Int32>();
            this.HojoCodeList = new List<String>();
        }

        #endregion
        #region メソッド
        /// <summary>
        /// プロパティの値を新しいエンティティにコピーします。
        /// </summary>
        /// <param name="obj">複製先のエンティティ</param>
        public void CopyTo(BEBankTransferReportCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 銀行振込帳抽出条件エンティティのインスタンスの複製を作成します。
        /// </summary>
        /// <returns>複製された銀行振込帳抽出条件エンティティのインスタンスを返します。</returns>
        public new BEBankTransferReportCondition Clone()
        {
            // Hides the base Clone with new and casts its result to this condition type.
            return (BEBankTransferReportCondition)base.Clone();
        }

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>
        /// 有効チェックを行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            return true;
        }
        #endregion

    }
}
