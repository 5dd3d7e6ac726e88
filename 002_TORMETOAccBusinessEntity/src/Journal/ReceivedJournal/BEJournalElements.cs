/*
 * Holds the account settings for one line of an externally input deposit or withdrawal slip: the
 * account, sub-account, small-account, tax class, tax calculation mode and business IDs, plus an
 * element type fixed at construction. Validate runs one check per field and gathers every failing
 * message into a text that GetInvalidMessage returns, so Validate must run before that message
 * means anything. CreateAccessor wraps the entity in a private Accessor that serves it through
 * IInputSlipDataAccessor. The Accessor forwards six ID and tax members to the entity and chooses
 * the debit or credit side for default tax classes from the element type and the activity type.
 * Clone and CloneBySerializer return copies typed as this class.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 入金\出金伝票の外部入力機能で使用する科目情報を格納するビジネスエンティティ
    /// </summary>
    [Serializable]
    public class BEJournalElements : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// 項目区分
        /// </summary>
        public enum JournalElementType
        {
            /// <summary>
            /// メイン項目
            /// </summary>
            Main,

            /// <summary>
            /// 純額でモードの場合の、両建て科目項目
            /// </summary>
            Match,

            /// <summary>
            /// 手数料の項目
            /// </summary>
            Fee,
            /// <summary>
            /// FeeAccount is a second name for Fee and shares its value (2), so either name matches
            /// the same elements, including in the Fee comparisons inside Accessor; Summary is
            /// pinned to 3, the next value after Fee.
            /// </summary>
            FeeAccount = Fee,
            // AB61: the summary part of a received journal (another version)
            Summary = 3,
        }

        /// <summary>
        /// 入力エラーの文言 GetInvalidMessage()が返す文字列
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// Read-only and set only by the constructor; it drives the debit/credit choice and
        /// NeedsSwitchTaxClassForInvoice in Accessor, and Clone has to pass it to the new
        /// instance's constructor because no setter exists.
        /// </summary>
        public JournalElementType ElementType { get; }

        /// <summary>
        /// 主科目ID
        /// </summary>
        public int KmkId { get; set; }

        /// <summary>
        /// 補助科目ID
        /// </summary>
        public int HojoId { get; set; }

        /// <summary>
        /// 小科目ID
        /// </summary>
        public int ShoId { get; set; }

        /// <summary>
        /// 税区分ID
        /// </summary>
        public int TaxClassId { get; set; }

        /// <summary>
        /// 税計算モード
        /// </summary>
        public TaxCalcMode TaxCalcMode { get; set; }

        /// <summary>
        /// 事業ID
        /// </summary>
        public int BuId { get; set; }

        /// <summary>
        /// BEJournalElementsのインスタンスを初期化
        /// </summary>
        public BEJournalElements(JournalElementType elementType)
        {
            ElementType = elementType;
        }

        /// <summary>
        /// GetInvalidMessage() 入力エラーの詳細メッセージを取得する。Stringを返す。
        /// Validateがエラーを返した場合に、このメッセージが取得できます。
        /// </summary>
        ///
        /// <returns>GetInvalidMessage 入力エラーの詳細メッセージを返す。</returns>
        public virtual string GetInvalidMessage()
        {
            // Returns the text stored by this class's last Validate call: empty before Validate
            // has run or after it passed. BEJournalFeeElements overrides this and reads its own
            // field instead.
            return m_InvalidMessage;
        }

        /// <summary>
        /// Validate  かんたん取引の入力エラーチェックを実施する。
        /// 不正な項目がれば入力エラーの詳細メッセージへ保持。
        /// OK：True　NG：Falseを返す
        /// </summary>
        /// <returns>入力エラーの場合、入力エラーの詳細メッセージへ保持　OK：True　NG：False 
        /// </returns>
        public virtual bool Validate()
        {
            // One line is appended for each failing field, in the order the checks run below.
            var builder = new StringBuilder();
            // Cleared first so that a message from an earlier failing run does not survive a later
            // run that passes.
            m_InvalidMessage = string.Empty;

            // 区分
            try
            { ValidateElementType(ElementType, true, ElementType); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // 主科目ID
            try
            { ValidateId(KmkId, true, "主科目ID", KmkId); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // 補助科目ID
            try
            { ValidateId(HojoId, true, "補助・中科目ID", HojoId); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // 小科目ID
            try
            { ValidateId(ShoId, true, "小科目ID", ShoId); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // 税区分ID
            try
            { ValidateId(TaxClassId, true, "税区分ID", TaxClassId); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // 税計算モード
            try
            { ValidateTaxCalcMode(TaxCalcMode, true, TaxCalcMode); }
            catch (TormetoBEException ex)
            { builder.AppendLine(ex.Message); }

            // 事業ID
            try { ValidateId(BuId, true, TermTool.事業 + "ID", BuId); }
            catch (TormetoBEException ex) { builder.AppendLine(ex.Message); }

            // Each check has its own try/catch, so one failure does not stop the later checks. If,
            // say, the account ID and business ID checks both throw, the builder holds two lines,
            // and the method returns false with both lines kept for GetInvalidMessage.
            if (builder.Length > 0)
            {
                m_InvalidMessage = builder.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// パラメータからプロパティへ代入。プロパティの値をこのオブジェクトに代入。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEJournalElements obj)
        {
            // Delegates entirely to BusinessEntityBase.CopyTo; this class adds no copying of its
            // own, so what reaches obj is decided by the base.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <returns></returns>
        public new BEJournalElements Clone()
        {
            // ElementType has no setter, so it is given to the constructor here rather than left
            // to CopyTo.
            var journalElements = new BEJournalElements(ElementType);
            CopyTo(journalElements);
            return journalElements;
        }

        /// <summary>
        /// Serializer版のクローン作成
        /// </summary>
        /// <returns></returns>
        public new BEJournalElements CloneBySerializer()
        {
            // Because this hides the base method with new, callers holding a base-typed reference
            // reach the base version and get no cast.
            return (BEJournalElements)base.CloneBySerializer();
        }

        #region Validate
        /// <summary>
        /// ID入力チェック
        /// </summary>
        ///
        /// <param name="id">IDの値</param>
        /// <param name="throwOnError">
        /// 無効な場合に例外をスローするかどうかを指定します。<br/>
        /// true: 例外をスローします<br/>
        /// false: 例外をスローしません
        /// </param>
        /// <param name="itemName">項目名(エラー発生時に出力)</param>
        /// <param name="tag">詳細情報(エラー発生時に出力)</param>
        ///
        /// <returns> 有効な値の場合はtrue、無効な場合はfalse </returns>
        ///
        /// <exception cref="TormetoBEException">
        /// <see cref="throwOnError"/>がtrueの場合で、かつ、パラメータが無効な場合
        /// </exception>
        public static bool ValidateId(int id, bool throwOnError, string itemName, object tag)
        {
            // Static, so a single value can be checked without an instance; the lambda compares id
            // with 0 through EntityValidator.CheckGreater, and throwOnError goes to
            // ValidateItemHelper along with it. Validate passes the ID itself as the tag.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, itemName, tag);
            });
        }

        /// <summary>
        /// 区分入力チェック
        /// </summary>
        ///
        /// <param name="elementType">区分の値</param>
        /// <param name="throwOnError">
        /// 無効な場合に例外をスローするかどうかを指定します。<br/>
        /// true: 例外をスローします<br/>
        /// false: 例外をスローしません
        /// </param>
        /// <param name="tag">詳細情報(エラー発生時に出力)</param>
        ///
        /// <returns> 有効な値の場合はtrue、無効な場合はfalse </returns>
        ///
        /// <exception cref="TormetoBEException">
        /// <see cref="throwOnError"/>がtrueの場合で、かつ、パラメータが無効な場合
        /// </exception>
        public static bool ValidateElementType(JournalElementType elementType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Checks elementType against JournalElementType; tag is whatever the caller
                // supplies, and Validate passes the element type itself.
                EntityValidator.CheckEnum(elementType, typeof(JournalElementType), "設定項目の種類", tag);
            });
        }

        /// <summary>
        /// Same pattern as ValidateElementType, checking the value against TaxCalcMode under the
        /// item name 税計算モード.
        /// </summary>
        public static bool ValidateTaxCalcMode(TaxCalcMode taxCalcMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(taxCalcMode, typeof(TaxCalcMode), "税計算モード", tag);
            });
        }

        #endregion Validate

        /// <summary>
        /// IInputSlipDataAccessorを実装したクラスのインスタンスを初期化
        /// </summary>
        ///
        /// <returns>IInputSlipDataAccessorを実装したクラスのインスタンス</returns>
        internal IInputSlipDataAccessor CreateAccessor(AccountActivityType activityType)
        {
            // Each call makes a new Accessor that stores this instance rather than a copy, so
            // values written through it change this entity directly.
            return new Accessor(this, activityType);
        }

        /// <summary>
        /// 入力伝票のBEと当クラスで使用しているプロパティ間で値のやり取りをするためのクラス
        /// </summary>
        private class Accessor : IInputSlipDataAccessor
        {
            /// <summary>
            /// Fixed at construction; together with the element type it selects the side in
            /// TargetDrCrMode.
            /// </summary>
            private AccountActivityType AccountActivityType { get; }

            private BEJournalElements JournalElements { get; }

            private DrCrMode TargetDrCrMode
            {
                get
                {
                    // Debit for Main or Fee on a Deposit, and for Match on Withdrawals; every
                    // other pairing is credit. For example, Deposit with Match gives Cr,
                    // Withdrawals with Main gives Cr, and Summary gives Cr for either activity
                    // type.
                    if ((AccountActivityType == AccountActivityType.Deposit && (JournalElements.ElementType == JournalElementType.Main || JournalElements.ElementType == JournalElementType.Fee))
                        || (AccountActivityType == AccountActivityType.Withdrawals && JournalElements.ElementType == JournalElementType.Match)) return DrCrMode.Dr;
                    else return DrCrMode.Cr;
                }
            }

            /// <summary>
            /// IInputSlipDataAccessorを実装したAccessorクラスのインスタンスを初期化
            /// </summary>
            ///
            /// <param name="journalElements"></param>
            /// <param name="accountActivityType"></param>
            ///
            /// <exception cref="ArgumentNullException">
            /// 引数がnullの場合にスローされます。
            /// </exception>
            public Accessor(BEJournalElements journalElements, AccountActivityType accountActivityType)
            {
                // Rejected here so that every forwarding property below can dereference
                // JournalElements without its own null check.
                if (journalElements == null) throw AccExceptionFactory.CreateArgumentNullException("journalElements");

                JournalElements = journalElements;
                AccountActivityType = accountActivityType;
            }

            #region InputIfnormationUserControl_Main用のInterfaceアクセサとの値のやり取り

            /// <summary>
            /// 事業ID
            /// </summary>
            public int BuId
            {
                // BuId, HojoId, KmkId, ShoId, TaxClassId and TaxCalcMode are the six members that
                // read and write the entity directly.
                get { return JournalElements.BuId; }
                set { JournalElements.BuId = value; }
            }

            public int HojoId
            {
                get { return JournalElements.HojoId; }
                set { JournalElements.HojoId = value; }
            }

            /// <summary>
            /// Members written like this one satisfy the interface but store nothing: the getter
            /// returns the type's default (0, false or a None member) and the setter discards the
            /// value, so anything the input control writes here is lost and reads come back empty.
            /// </summary>
            public int Id
            {
                get { return default(int); }
                set { return; }
            }

            public bool IsManualSetTaxCalcMode
            {
                get { return default(bool); }
                set { return; }
            }

            public int KmkId
            {
                get { return JournalElements.KmkId; }
                set { JournalElements.KmkId = value; }
            }

            public int MatchId
            {
                get { return default(int); }
                set { return; }
            }

            public decimal MatchMoney
            {
                get { return default(decimal); }
                set { return; }
            }

            public TaxCalcMode MatchTaxCalcMode
            {
                // Reports TaxCalcMode.None whatever the element type; the entity's own TaxCalcMode
                // is reached only through the TaxCalcMode member.
                get { return TaxCalcMode.None; }
                set { return; }
            }

            public decimal MatchTaxMoney
            {
                get { return default(decimal); }
                set { return; }
            }

            public decimal Money
            {
                get { return default(decimal); }
                set { return; }
            }

            public int Reserve1
            {
                get { return default(int); }
                set { return; }
            }

            public int Reserve2
            {
                get { return default(int); }
                set { return; }
            }

            public int Reserve3
            {
                get { return default(int); }
                set { return; }
            }

            public StampMode Stamp
            {
                get { return StampMode.None; }
                set { return; }
            }

            public TaxCalcMode TaxCalcMode
            {
                get { return JournalElements.TaxCalcMode; }
                set { JournalElements.TaxCalcMode = value; }
            }

            public int TaxClassId
            {
                get { return JournalElements.TaxClassId; }
                set { JournalElements.TaxClassId = value; }
            }

            public decimal TaxMoney
            {
                get { return default(decimal); }
                set { return; }
            }

            public decimal TaxOrgMoney
            {
                get { return default(decimal); }
                set { return; }
            }

            public int ShoId
            {
                get { return JournalElements.ShoId; }
                set { JournalElements.ShoId = value; }
            }

            /// <summary>
            /// True for Main, Match and Summary, and false only for Fee (and FeeAccount, which has
            /// the same value).
            /// </summary>
            public bool NeedsSwitchTaxClassForInvoice => JournalElements.ElementType != JournalElementType.Fee;

            #endregion InputIfnormationUserControl_Main用のInterfaceアクセサとの値のやり取り

            /// <summary>
            /// 補助科目の税区分ID
            /// </summary>
            ///
            /// <param name="hojo">補助科目情報</param>
            ///
            /// <returns>税区分ID</returns>
            public int GetDefaultTaxClassId(BEHojoSimple hojo)
            {
                // Takes the sub-account's debit or credit tax class according to TargetDrCrMode; a
                // Withdrawals Match line, for example, gives hojo.DrTaxClassId. A null hojo throws
                // NullReferenceException when the property is read.
                switch (TargetDrCrMode)
                {
                    case DrCrMode.Dr:
                        return hojo.DrTaxClassId;
                    case DrCrMode.Cr:
                        return hojo.CrTaxClassId;
                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException(string.Empty);
                }
            }

            /// <summary>
            /// 主科目の税区分ID
            /// </summary>
            ///
            /// <param name="kmk">主科目情報</param>
            ///
            /// <returns>税区分ID</returns>
            public int GetDefaultTaxClassId(BEKmk kmk)
            {
                // Same side selection as the sub-account overload, reading the account's
                // DrTaxClassId or CrTaxClassId; a Deposit Main line, for example, gives
                // kmk.DrTaxClassId.
                switch (TargetDrCrMode)
                {
                    case DrCrMode.Dr:
                        return kmk.DrTaxClassId;
                    case DrCrMode.Cr:
                        return kmk.CrTaxClassId;
                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException(string.Empty);
                }
            }
        }
    }
}
