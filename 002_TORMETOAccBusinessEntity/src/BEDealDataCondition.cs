using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 取引データ情報検索条件クラス
    /// </summary>
    [Serializable]
    public class BEDealDataCondition
        : BusinessEntityBase, IBusinessEntityBase
    {
        #region Private

        /// <summary>
        /// 取引データ情報のID条件
        /// </summary>
        private int m_Id;
        /// <summary>
        /// 取引データ情報のID比較条件
        /// </summary>
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;
        /// <summary>
        /// 並び替え項目
        /// </summary>
        private OrderByType m_OrderBy;

        /// <summary>
        /// 取引データ情報のID条件（コレクション）
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>
        /// 取引データ情報のID(From)
        /// </summary>
        public int IdFrom { get; set; }
        /// <summary>
        /// 取引データ情報のID(To)
        /// </summary>
        public int IdTo { get; set; }
        /// <summary>
        /// 取引データ情報の取引発生日(From)
        /// </summary>
        public IntDate DateFrom { get; set; }
        /// <summary>
        /// 取引データ情報の取引発生日(To)
        /// </summary>
        public IntDate DateTo { get; set; }
        /// <summary>
        /// 取引データ情報の取引発生日(From 日付計算)
        /// </summary>
        public bool DatePeriodFrom { get; set; }
        /// <summary>
        /// 取引データ情報の取引発生日(To 日付計算)
        /// </summary>
        public bool DatePeriodTo { get; set; }
        /// <summary>
        /// 取引データ情報の取込日時(From)
        /// </summary>
        public IntDate ImportDateTimeFrom { get; set; }
        /// <summary>
        /// 取引データ情報の取込日時(To)
        /// </summary>
        public IntDate ImportDateTimeTo { get; set; }
        /// <summary>
        /// 取引データ情報の取込日時(From 日付計算)
        /// </summary>
        public bool ImportDateTimePeriodFrom { get; set; }
        /// <summary>
        /// 取引データ情報の取込日時(To 日付計算)
        /// </summary>
        public bool ImportDateTimePeriodTo { get; set; }
        /// <summary>
        /// 取引データ情報の処理状態区分
        /// </summary>
        public StateTypeFlags StateType { get; set; }
        /// <summary>
        /// 取引データ情報の取引先コード
        /// </summary>
        public string Customer { get; set; }
        /// <summary>
        /// 取引データ情報の取引番号(From)
        /// </summary>
        public string NumberFrom { get; set; }
        /// <summary>
        /// 取引データ情報の取引番号(To)
        /// </summary>
        public string NumberTo { get; set; }
        /// <summary>
        /// 取引データ情報の摘要
        /// </summary>
        public string Rem { get; set; }
        /// <summary>
        /// 取引データ情報の並び順
        /// </summary>
        public SortOrderTypeFlags SortOrderType { get; set; }
        /// <summary>
        /// 取引データ情報の合計金額（取引税込(From)）
        /// </summary>
        public decimal MoneyFrom { get; set; }
        /// <summary>
        /// 取引データ情報の合計金額（取引税込(To)）
        /// </summary>
        public decimal MoneyTo { get; set; }
        /// <summary>
        /// その他条件 重複データ
        /// </summary>
        public bool OtherRepeat { get; set; }
        /// <summary>
        /// その他条件 破損データ
        /// </summary>
        public bool OtherRecord { get; set; }
        /// <summary>
        /// その他条件 参照元変更データ
        /// </summary>
        public bool OtherBelongingBase { get; set; }
        /// <summary>
        /// 取引データ情報の取込連携元区分
        /// </summary>
        public SourceTypeFlags ImportSource { get; set; }
        #endregion
        #region Internal

        /// <summary>
        /// Puts the amount range in order so that MoneyFrom is never above MoneyTo. For example,
        /// From 500 and To 100 become From 100 and To 500. Equal bounds are left as they are. Only
        /// the amount range is reordered here; the ID, date, import date and number ranges are not
        /// touched.
        /// </summary>
        internal void AdjustFromTo()
        {
            if (this.MoneyFrom > this.MoneyTo)
            {
                // Holds the old upper bound so it survives the overwrite on the next line; without
                // it both bounds would end up equal to MoneyFrom.
                Decimal moneyTo = this.MoneyTo;
                this.MoneyTo = this.MoneyFrom;
                this.MoneyFrom = moneyTo;
            }
        }

        #endregion

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns>true 入力値に問題なし</returns>
        public bool Validate()
        {
            // Errors are collected here and joined into one message; the message is only set when
            // at least one error was appended.
            StringBuilder errors = new StringBuilder();
            // Cleared first so that a message from an earlier failed call does not outlive a later
            // successful one.
            this.m_InvalidMessage = string.Empty;
          
            if (0 < errors.Length)
            {
                // Kept for GetInvalidMessage; callers read it after a false return.
                this.m_InvalidMessage = errors.ToString();
                return false;
            }
            return true;
        }

        #region 追加カスタマイズ

        /// <summary>
        /// 取引データ情報のID条件（コレクション）
        /// </summary>
        public List<int> ReceivedEInvoiceIdCollection { get; set; } = new List<int>();
        /// <summary>
        /// 取引データ情報のID比較条件
        /// </summary>
        public WhereQueryOperator ReceivedEInvoiceIdOperator { get; set; } = WhereQueryOperator.None;
        /// <summary>
        /// 受信請求書情報のID条件
        /// </summary>
        public int ReceivedEInvoiceId { get; set; } = 0;
        #endregion

        #region 出力テキスト取込でコピペ

        /// <summary>
        /// 並び替え項目列挙型
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// なし
            /// </summary>
            None,
            /// <summary>
            /// 取引データID
            /// </summary>
            Id,
            /// <summary>
            /// 取引発生日
            /// </summary>
            Date,
            /// <summary>
            /// 取引発生日・取込日時（取引発生日の別名）
            /// </summary>
            DateAndImportDateTime = Date,
        }

        /// <summary>
        /// 処理状態
        /// </summary>
        [Flags]
        public enum StateTypeFlags
        {
            /// <summary>
            /// なし
            /// </summary>
            None = 0,
            /// <summary>
            /// 未発生
            /// </summary>
            Transfer = 1,
            /// <summary>
            /// 配信可能
            /// </summary>
            NotTransfer = 2,
            /// <summary>
            /// 配信済み
            /// </summary>
            Finish = 4,
            /// <summary>転送済み（配信済みの別名）</summary>
            Transferred = Finish,
            /// <summary>転送中（未発生の別名）</summary>
            Transferring = Transfer,
            // AI40 の名前（別名・別の版の値）: 画面の「転送する・転送しない・転送済み」（状態 0・1・2 を選ぶ旗）
            Yet = NotTransfer,
            Off = Finish,
            On = Transferring,
        }
        /// <summary>
        /// 取込連携元区分
        /// </summary>
        [Flags]
        public enum SourceTypeFlags
        {
            /// <summary>
            /// なし
            /// </summary>
            None = 0,
            /// <summary>
            /// テキスト
            /// </summary>
            Text = 1,
            /// <summary>
            /// 電子発注請書（受注側）
            /// </summary>
            ElectronicInvoice = 2,
            /// <summary>
            /// 農商工連携GBSマーケット
            /// </summary>
            eDOC = 4,
            /// <summary>銀行データ・電子インボイスの確認（取込元 BankDataAiCheckUp / EInvoiceBalanceAccount）</summary>
            Checkup = 8,
            /// <summary>入力支援（取込元 InputAssist）</summary>
            InputAssist = 16,
            /// <summary>銀行取込（取込元 BankDataAiCheckUp / BankDataBalanceAccount）</summary>
            BankImport = 32,
            // AI40 の名前（別名・別の版の値）
            General = Text, UBL2 = ElectronicInvoice, HubEDOC = eDOC,
        }

        /// <summary>
        /// 並び順区分
        /// </summary>
        private bool m_OrderByDirection = true;
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// エラーメッセージを返します
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// モデルのデータをエンティティコピーします
        /// </summary>
        /// <param name="obj">モデル</param>
        public void CopyTo(BEDealDataCondition obj)
        {
            // All copying is done by the base class; this overload only narrows the parameter
            // type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// モデルを複製します。
        /// </summary>
        /// <returns>複製後のオブジェクト</returns>
        public new BEDealDataCondition Clone()
        {
            // The cast depends on the base clone producing an object of this same type; otherwise
            // it throws InvalidCastException.
            return (BEDealDataCondition)base.Clone();
        }

        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEDealDataCondition() { }

        /// <summary>
        /// 取引データ情報を指定して初期化
        /// </summary>
        /// <param name="entityValue">取引データ情報</param>
        public BEDealDataCondition(BEDealData entityValue)
        {
            // Goes through the Id setter rather than the field, so the ID operator defaults to
            // Equal unless one was already chosen.
            this.Id = entityValue.Id;
        }

        /// <summary>
        /// 取引データ情報のID条件
        /// </summary>
        public int Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                // The stored value is replaced on every set, but the operator is only defaulted
                // when none has been chosen. Order matters: set Id and then IdCollection, and the
                // operator stays Equal rather than Inner.
                this.m_Id = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    // Equal is the default for a single ID; an operator already set, including by
                    // IdCollection, is kept.
                    this.m_IdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 取引データ情報のID条件（コレクション）
        /// </summary>
        public List<int> IdCollection
        {
            get
            {
                return this.m_IdCollection;
            }
            set
            {
                // The list is stored as given, without a copy, so later changes made by the caller
                // to that list show up in this condition.
                this.m_IdCollection = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    // Inner is the default for a list of IDs, chosen only when no operator has
                    // been set yet by Id, IdOperator or an earlier assignment.
                    this.m_IdOperator = TORMETO.BaseFramework.WhereQueryOperator.Inner;
                }
            }
        }

        /// <summary>
        /// 取引データ情報のID比較条件
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get
            {
                return this.m_IdOperator;
            }
            set
            {
                // An explicit operator always wins over the defaults from the Id and IdCollection
                // setters. Setting None here lets the next Id or IdCollection assignment choose
                // its default again.
                this.m_IdOperator = value;
            }
        }

        /// <summary>
        /// 並び替え項目列挙型
        /// </summary>
        public OrderByType OrderBy
        {
            get
            {
                return this.m_OrderBy;
            }
            set
            {
                this.m_OrderBy = value;
            }
        }

        /// <summary>
        /// 並び順区分
        /// </summary>
        public bool OrderByDirection
        {
            get
            {
                return this.m_OrderByDirection;
            }
            set
            {
                this.m_OrderByDirection = value;
            }
        }
    }
}
