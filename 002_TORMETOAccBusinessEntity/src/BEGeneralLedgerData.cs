using System;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 総勘定元帳の明細Entity
    /// </summary>
    [Serializable]
    public class BEGeneralLedgerData : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        #region 仕訳明細のプロパティ

        /// <summary>
        /// 仕訳ヘッダーId
        /// </summary>
        public int JournalHeaderId { get; set; }

        /// <summary>
        /// 仕訳明細Id
        /// </summary>
        public int JournalDataId { get; set; }

        /// <summary>
        /// 会社Id
        /// </summary>
        public int MgrId { get; set; }

        /// <summary>
        /// 計上判定
        /// </summary>
        public DrCrMode DrCrMode { get; set; }

        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// 税計算方式
        /// </summary>
        public TaxCalcMode TaxCalcMode { get; set; }

        /// <summary>
        /// 部門Id
        /// </summary>
        public int BuId { get; set; }

        /// <summary>
        /// 科目Id
        /// </summary>
        public int KmkId { get; set; }

        /// <summary>
        /// 補助Id
        /// </summary>
        public int HojoId { get; set; }

        /// <summary>
        /// 補助 枝番Id
        /// </summary>
        public int ShoId { get; set; }

        /// <summary>
        /// 税区分Id
        /// </summary>
        public int TaxClassId { get; set; }

        /// <summary>
        /// 税込経理方式時の科目Id
        /// </summary>
        public int TaxKmkId { get; set; }

        /// <summary>
        /// 金額
        /// </summary>
        public decimal Money { get; set; }

        /// <summary>
        /// 消費税額
        /// </summary>
        public decimal TaxMoney { get; set; }

        /// <summary>
        /// 印区分
        /// </summary>
        public StampMode Stamp { get; set; }

        /// <summary>
        /// 振替状態
        /// </summary>
        public BankTransferState BankTransferState { get; set; }

        /// <summary>
        /// 予約フィールド1
        /// </summary>
        public int Reserve1 { get; set; }

        /// <summary>
        /// 予約フィールド2
        /// </summary>
        public int Reserve2 { get; set; }

        /// <summary>
        /// 予約フィールド3
        /// </summary>
        public int Reserve3 { get; set; }

        /// <summary>
        /// 相手部門Id
        /// </summary>
        public int MatchBuId { get; set; }

        /// <summary>
        /// 相手科目Id
        /// </summary>
        public int MatchKmkId { get; set; }

        /// <summary>
        /// 相手補助Id
        /// </summary>
        public int MatchHojoId { get; set; }

        /// <summary>
        /// 相手補助 枝番Id
        /// </summary>
        public int MatchShoId { get; set; }

        /// <summary>
        /// 相手税区分Id
        /// </summary>
        public int MatchTaxClassId { get; set; }

        /// <summary>
        /// 摘要Id
        /// </summary>
        public int RemId { get; set; }

        /// <summary>
        /// 個別情報１
        /// </summary>
        public string Number1 { get; set; }

        /// <summary>
        /// 個別情報２
        /// </summary>
        public string Number2 { get; set; }

        /// <summary>
        /// ラベルId
        /// </summary>
        public int LabelId { get; set; }
        /// <summary>
        /// ラベル文字列
        /// </summary>
        public string LabelString { get; set; }

        /// <summary>
        /// 内部取引区分
        /// </summary>
        public InTranType InTranType { get; set; }

        /// <summary>
        /// 付箋項目
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// 貸借照合番号
        /// </summary>
        public int DrCrMatchNumber { get; set; }

        /// <summary>
        /// セット科目内訳フラグ
        /// </summary>
        public bool IsBreakdownSundry { get; set; }

        /// <summary>
        /// 親セット科目仕訳Id
        /// </summary>
        public int ParentSundryJounalId { get; set; }

        /// <summary>
        /// ロック
        /// </summary>
        public bool Lock { get; set; }

        #endregion

        #region 付属プロパティ

        /// <summary>
        /// 会社名称
        /// </summary>
        [XmlIgnore]
        public BEMgr Mgr { get; set; }

        /// <summary>
        /// 部門
        /// </summary>
        [XmlIgnore]
        public BEBu Bu { get; set; }

        /// <summary>
        /// 補助
        /// </summary>
        [XmlIgnore]
        public BEHojoSimple Hojo { get; set; }

        /// <summary>
        /// 補助 枝番
        /// </summary>
        [XmlIgnore]
        public BEHojoSimple Sho { get; set; }

        /// <summary>
        /// 消費税区分
        /// </summary>
        [XmlIgnore]
        public BETaxClass TaxClass { get; set; }

        /// <summary>
        /// 相手部門
        /// </summary>
        [XmlIgnore]
        public BEBu MatchBu { get; set; }

        /// <summary>
        /// 相手科目
        /// </summary>
        [XmlIgnore]
        public BEKmk MatchKmk { get; set; }

        /// <summary>
        /// 相手補助
        /// </summary>
        [XmlIgnore]
        public BEHojoSimple MatchHojo { get; set; }

        /// <summary>
        /// 相手補助 枝番
        /// </summary>
        [XmlIgnore]
        public BEHojoSimple MatchSho { get; set; }

        /// <summary>
        /// 相手消費税区分
        /// </summary>
        [XmlIgnore]
        public BETaxClass MatchTaxClass { get; set; }

        /// <summary>
        /// ラベル
        /// </summary>
        [XmlIgnore]
        public BELabel Label { get; set; }

        /// <summary>
        /// 仕訳ヘッダー
        /// </summary>
        [XmlIgnore]
        public BEGeneralLedgerHeader Header { get; set; }

        /// <summary>
        /// 仕訳資金繰情報
        /// </summary>
        [XmlIgnore]
        public BEGeneralLedgerShikin Shikin { get; set; }

        /// <summary>
        /// 仕訳キャッシュフロー情報
        /// </summary>
        [XmlIgnore]
        public BEGeneralLedgerCashFlow CashFlow { get; set; }

        /// <summary>
        /// 旧決算
        /// </summary>
        [XmlIgnore]
        public bool Previous { get; set; }

        /// <summary>
        /// データ取得元判定
        /// </summary>
        [XmlIgnore]
        public GeneralLedgerSourceType SourceType { get; set; }

        /// <summary>
        /// 予算年月度
        /// </summary>
        [XmlIgnore]
        public IntDate BudgetDate { get; set; }
        #endregion

        /// <summary>
        /// 表示する金額を取得する
        /// </summary>
        /// <param name="type">明細出力元を判定する値</param>
        /// <param name="conditionKmk">判定用の科目</param>
        /// <returns>表示金額</returns>
        public decimal GetDisplayMoney(GeneralLedgerFindIdType type, BEKmk conditionKmk)
        {
            // Breakdown lines of a set account always show zero. This is checked before the book
            // type, so it applies to every book.
            if (this.IsBreakdownSundry)
            {
                return 0;
            }
            else if (type == GeneralLedgerFindIdType.CashBook ||
                     type == GeneralLedgerFindIdType.BankBook ||
                     type == GeneralLedgerFindIdType.TransferList)
            {
                // The cash book, bank book and transfer list always show Money, even for tax
                // accounts.
                return this.Money;
            }
            // 資金繰の場合、科目が消費税相当額を発生させる科目の場合「消費税額」を返す
            else if (this.Shikin == null && this.IsTaxKmk(conditionKmk))
            {
                // When Shikin is null and the condition account counts as a tax account, the tax
                // amount is shown instead of Money.
                return this.TaxMoney;
            }
            else
            {
                return this.Money;
            }
        }

        /// <summary>
        /// キャッシュフロー用の消費税科目であるかを判定
        /// </summary>
        /// <param name="kmk">判定する科目</param>
        /// <returns>true:キャッシュフロー用の消費税科目 false:その他</returns>
        private bool IsTaxKmk(BEKmk kmk)
        {
            // Kmkから判定できるのは消費税課否及び、自動仕訳のみ
            if ((kmk.SpecialMode == KmkSpecialMode.TaxPaid ||
                 kmk.SpecialMode == KmkSpecialMode.TaxReceived) &&
                this.TaxKmkId == kmk.Id)
            {
                return true;
            }
            // 明細情報から判定できるのは個別入力
            if (this.Shikin != null)
            {
                // 科目判定がある場合は科目なので、falseを返す
                if (this.Shikin.ShikinHitKmkFlags.HasFlag(JournalShikinHitKmkFlags.Kmk))
                {
                    // The Kmk flag is tested before TaxKmk, so when both are set the answer is
                    // false.
                    return false;
                }
                // 消費税科目判定がある場合は個別入力とみなし、trueを返す
                if (this.Shikin.ShikinHitKmkFlags.HasFlag(JournalShikinHitKmkFlags.TaxKmk))
                {
                    return true;
                }
            }
            // キャッシュフローの場合は、ここでキャッシュフローが消費税相当額になるかを判定する
            if (this.CashFlow != null && this.CashFlow.CfHitKmkFlags.HasFlag(CashFlowHitKmkFlags.CfTaxKmk))
            {
                return true;
            }

            return false;
        }

        #region IBusinessEntityBase メンバ

        /// <summary>
        /// 更新時エラーメッセージ取得
        /// </summary>
        /// <returns>更新時エラーメッセージ</returns>
        public new string GetInvalidMessage()
        {
            // This entity never reports an error message.
            return string.Empty;
        }

        /// <summary>
        /// Entityの値が有効かどうか(プロパティをチェックしメッセージとして格納する)
        /// </summary>
        /// <returns>有効かどうか True:OK</returns>
        public new bool Validate()
        {
            // This entity always validates as true. No property is checked.
            return true;
        }

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEGeneralLedgerData obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンメソッド
        /// </summary>
        /// <returns>自分のコピー</returns>
        public new BEGeneralLedgerData Clone()
        {
            return (BEGeneralLedgerData)base.Clone();
        }
        #endregion
    }
}
