/*
 * Holds one side of a journal line (KmkId, HojoId, ShoId, TaxClassId, TaxCalcMode, BuId and the
 * amounts) as a serializable business entity, tagged by ElementType as the main or the
 * opposite-direction entry. Validate runs every field check in turn and collects each failure
 * message instead of stopping at the first. It stores the joined result for GetInvalidMessage,
 * which stays empty until Validate has run. The static Validate* methods carry the per-field rules
 * and can be called on their own. CreateAccessor wraps the entity in a private Accessor that reads
 * and writes through to it, and uses ElementType to choose debit or credit default tax classes.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Text;

    using TORMETO.BaseFramework;

    /// <summary>
    /// 伝票に関する各項目のエンティティです。
    /// </summary>
    [Serializable()]
    public class BEDealJournalElements : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        public enum JournalElementType
        {
            /// <summary>
            /// メイン仕訳
            /// </summary>
            Main,

            /// <summary>
            /// 貸借逆向き仕訳
            /// </summary>
            Match,
            /// <summary>
            /// Debit and Credit share the underlying values of Main and Match, so an element
            /// created as Debit compares equal to Main and the accessor treats it as the debit
            /// side.
            /// </summary>
            Debit = Main,
            Credit = Match,
            // AI40 の名前（別名・別の版の値）
            main = Main, match = Match,
        }

        #region コンストラクタ

        /// <summary>
        /// 各項目の種類を指定してインスタンスを初期化します。
        /// </summary>
        /// <param name="elementType">各項目の種類</param>
        public BEDealJournalElements(JournalElementType elementType)
        {
            // ElementType has no setter, so a constructor is the only place it gets a value; the
            // parameterless constructor leaves it at Main, the enum's zero value.
            this.ElementType = elementType;
        }

        /// <summary>
        /// パラメータを指定せずにインスタンスを初期化します。
        /// </summary>
        public BEDealJournalElements()
            : base()
        {
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// Read by Accessor.TargetDrCrMode: Main gives the debit side and any other value gives the
        /// credit side.
        /// </summary>
        public JournalElementType ElementType { get; }

        /// <summary>
        /// こちらは実プロパティ。
        /// </summary>
        public int KmkId { get; set; }

        public int HojoId { get; set; }

        public int ShoId { get; set; }

        public int TaxClassId { get; set; }

        /// <summary>
        /// こちらは実プロパティ。
        /// </summary>
        public TORMETO.BaseFramework.TaxCalcMode TaxCalcMode { get; set; } = TORMETO.BaseFramework.TaxCalcMode.NotCalc;

        public int BuId { get; set; }

        public decimal Money { get; set; }

        /// <summary>
        /// Validate bounds TaxMoney one digit narrower than Money; see ValidateTaxMoney and
        /// ValidateMoney.
        /// </summary>
        public decimal TaxMoney { get; set; }

        /// <summary>
        /// こちらは実プロパティ。
        /// </summary>
        public decimal TaxOrgMoney { get; set; }

        public bool IsManualSetTaxCalcMode { get; set; }
        #endregion

        #region 検証

        /// <summary>
        /// Set only by Validate, which clears it at the start of each call and fills it with the
        /// newline-joined failure messages; it stays empty for a valid entity or before Validate
        /// has run.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>ビジネスエンティティが不正であると判定します。</summary>
        public virtual string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// ビジネスエンティティの有効性をチェックします。
        /// </summary>
        /// <returns>ビジネスエンティティが有効であればtrue、無効であればfalse。</returns>
        public virtual bool Validate()
        {
            // Each check below sits in its own try block, so a failure only appends its message
            // and the remaining checks still run; exceptions other than TormetoBEException are not
            // caught and end the validation.
            var message = new StringBuilder();

            // 初期化
            this.m_InvalidMessage = string.Empty;

            #region 検証処理

            // 各項目の種類
            try
            {
                // The checked value is passed again as the tag, as in every check below.
                ValidateElementType(this.ElementType, true, this.ElementType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // 主科目ID
            try
            {
                // KmkId, HojoId, ShoId, TaxClassId and BuId all go through ValidateId, so each is
                // held to the same bound of 0 in CheckGreater.
                ValidateId(this.KmkId, true, "主科目ID", this.KmkId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // 補助・中科目ID
            try
            {
                ValidateId(this.HojoId, true, "補助・中科目ID", this.HojoId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // 小科目ID
            try
            {
                ValidateId(this.ShoId, true, "小科目ID", this.ShoId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // 税区分ID
            try
            {
                ValidateId(this.TaxClassId, true, "税区分ID", this.TaxClassId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // 税計算方式
            try
            {
                ValidateTaxCalcMode(this.TaxCalcMode, true, this.TaxCalcMode);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // 事業ID
            try
            {
                // The item name for this message is built at run time from the TermTool term plus
                // "ID", unlike the fixed captions of the other checks.
                ValidateId(this.BuId, true, TermTool.事業 + "ID", this.BuId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // 金額
            try
            {
                ValidateMoney(this.Money, true, "金額", this.Money);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // 税額
            try
            {
                ValidateTaxMoney(this.TaxMoney, true, "消費税金額", this.TaxMoney);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            #endregion

            #region 検証結果

            // Any appended message makes the length non-zero, so a single failed check is enough
            // to make the entity invalid.
            if (0 < message.Length)
            {
                this.m_InvalidMessage = message.ToString();
                return false;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Validate passes throwOnError as true and catches TormetoBEException; the item name and
        /// tag are forwarded to CheckGreater with 0 as the bound.
        /// </summary>
        public static bool ValidateId(int id, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, itemName, tag);
            });
        }

        /// <summary>
        /// The caption is fixed here, so callers supply only the value, the throw flag and the tag.
        /// </summary>
        public static bool ValidateElementType(JournalElementType elementType, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(elementType, typeof(JournalElementType), "設定項目の種類", tag);
            });
        }

        public static bool ValidateTaxCalcMode(TaxCalcMode taxCalcMode, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(taxCalcMode, typeof(TaxCalcMode), "税計算モード", tag);
            });
        }

        public static bool ValidateMoney(decimal money, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // The bounds passed are -99999999999 and 999999999999, so the upper bound has one
                // more digit than the lower; for example, 1000000000000 lies beyond the upper
                // bound.
                EntityValidator.CheckGreater(money, -99999999999M, itemName, tag);
                EntityValidator.CheckLessThan(money, 999999999999M, itemName, tag);
                EntityValidator.CheckZeroEnd(money, 0, itemName, tag);
            });
        }

        public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // Tax amounts get bounds one digit shorter than ValidateMoney: -9999999999 and
                // 99999999999.
                EntityValidator.CheckGreater(taxMoney, -9999999999M, itemName, tag);
                EntityValidator.CheckLessThan(taxMoney, 99999999999M, itemName, tag);
                EntityValidator.CheckZeroEnd(taxMoney, 0, itemName, tag);
            });
        }
        #endregion

        #region コピー

        /// <summary>
        /// 指定したオブジェクトにこのオブジェクトのコピーを代入します。
        /// </summary>
        /// <param name="obj">代入先のオブジェクト</param>
        public void CopyTo(BEDealJournalElements obj)
        {
            // Copies nothing itself; all copying is left to base.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のコピーを返します。
        /// </summary>
        /// <returns>コピーしたオブジェクト</returns>
        public BEDealJournalElements Clone()
        {
            // ElementType is handed to the constructor because it cannot be assigned afterwards;
            // the remaining state is then copied by CopyTo.
            var clone = new BEDealJournalElements(this.ElementType);
            this.CopyTo(clone);

            return clone;
        }

        /// <summary>
        /// 自身のコピーをシリアライズを用いて返します。
        /// </summary>
        /// <returns>コピーしたオブジェクト</returns>
        public BEDealJournalElements CloneBySerializer()
        {
            // Relies on the Serializable attribute on this class, and casts the base result back
            // to this type.
            return (BEDealJournalElements)base.CloneBySerializer();
        }
        #endregion

        #region internal

        /// <summary>
        /// The returned accessor holds this instance, so values written through it change this
        /// entity directly.
        /// </summary>
        internal IInputSlipDataAccessor CreateAccessor()
        {
            return new Accessor(this);
        }

        /// <summary>
        /// BEDealJournalElementsをIInputSlipDataAccessorに単純にラップするだけのアクセサ。
        /// </summary>
        private class Accessor : IInputSlipDataAccessor
        {
            private int AccountActivityType { get; }

            private BEDealJournalElements JournalElements { get; }

            /// <summary>
            /// Only Main, or its alias Debit, yields Dr; Match and any other value yield Cr.
            /// </summary>
            private DrCrMode TargetDrCrMode
            {
                get
                {
                    // ElementTypeがMainなら借方、Matchなら貸方の勘定科目/補助科目/税区分を取得すればよい
                    return (this.JournalElements.ElementType == BEDealJournalElements.JournalElementType.Main)
                         ? DrCrMode.Dr
                         : DrCrMode.Cr;
                }
            }

            public Accessor(BEDealJournalElements journalElements)
            {
                // A null entity is rejected here, so every property below can use JournalElements
                // without its own check.
                if (journalElements == null)
                {
                    throw AccExceptionFactory.CreateArgumentNullException(nameof(journalElements));
                }

                JournalElements = journalElements;
            }

            public int BuId
            {
                get => JournalElements.BuId;
                set => JournalElements.BuId = value;
            }

            public int HojoId
            {
                get => JournalElements.HojoId;
                set => JournalElements.HojoId = value;
            }

            public int ShoId
            {
                get => JournalElements.ShoId;
                set => JournalElements.ShoId = value;
            }

            /// <summary>
            /// Members with no counterpart in the entity return a fixed value and discard writes,
            /// so setting Id to 5 still reads back 0.
            /// </summary>
            public int Id
            {
                get => 0; // JournalElementsには無いのでとりあえず0を返しておく
                set { }
            }

            public bool IsManualSetTaxCalcMode
            {
                get => JournalElements.IsManualSetTaxCalcMode;
                set => JournalElements.IsManualSetTaxCalcMode = value;
            }

            public int KmkId
            {
                get => JournalElements.KmkId;
                set => JournalElements.KmkId = value;
            }

            public int MatchId
            {
                get => 0; // JournalElementsには無いのでとりあえず0を返しておく
                set { }
            }

            public decimal MatchMoney
            {
                get => decimal.Zero; // JournalElementsには無いのでとりあえず0を返しておく
                set { }
            }

            public TaxCalcMode MatchTaxCalcMode
            {
                get => TaxCalcMode.NotCalc; // JournalElementsには無いのでとりあえずNotCalcを返しておく
                set { }
            }

            public decimal MatchTaxMoney
            {
                get => decimal.Zero; // JournalElementsには無いのでとりあえず0を返しておく
                set { }
            }

            public decimal Money
            {
                get => JournalElements.Money;
                set => JournalElements.Money = value;
            }

            public int Reserve1
            {
                get => 0; // JournalElementsには無いのでとりあえず0を返しておく
                set { }
            }

            public int Reserve2
            {
                get => 0; // JournalElementsには無いのでとりあえず0を返しておく
                set { }
            }

            public int Reserve3
            {
                get => 0; // JournalElementsには無いのでとりあえず0を返しておく
                set { }
            }

            public StampMode Stamp
            {
                // "Both"以外の値を返せばよい
                get => StampMode.None;
                set { }
            }

            public TaxCalcMode TaxCalcMode
            {
                get => JournalElements.TaxCalcMode;
                set => JournalElements.TaxCalcMode = value;
            }

            public int TaxClassId
            {
                get => JournalElements.TaxClassId;
                set => JournalElements.TaxClassId = value;
            }

            public decimal TaxMoney
            {
                get => JournalElements.TaxMoney;
                set => JournalElements.TaxMoney = value;
            }

            public decimal TaxOrgMoney
            {
                get => JournalElements.TaxOrgMoney;
                set => JournalElements.TaxOrgMoney = value;
            }

            /// <summary>
            /// 適格請求書保存方式の関係により課税区分を切り替える必要があります。
            /// </summary>
            public bool NeedsSwitchTaxClassForInvoice => true;

            /// <summary>
            /// Chooses by TargetDrCrMode: an element created as Main or Debit returns
            /// hojo.DrTaxClassId, and one created as Match or Credit returns hojo.CrTaxClassId.
            /// </summary>
            public int GetDefaultTaxClassId(BEHojoSimple hojo)
            {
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
            /// Makes the same choice as the BEHojoSimple overload, reading kmk.DrTaxClassId or
            /// kmk.CrTaxClassId.
            /// </summary>
            public int GetDefaultTaxClassId(BEKmk kmk)
            {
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
        #endregion
    }
}
