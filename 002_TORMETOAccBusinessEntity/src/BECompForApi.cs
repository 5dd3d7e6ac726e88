/*
 * Moves company settings between the accounting entity BEComp and an integration payload that is
 * serialized under the XML type name BEComp. SetEntity copies each BEComp member into a flat
 * public property. Along the way it turns enum-typed modes, IntDate dates and approval levels into
 * short or int, so the payload holds only primitives and strings. ConvertEntity runs the same list
 * in reverse and builds a new BEComp, casting each value back to its enum or IntDate type.
 * BEVersion is set only by SetEntity and is not passed into the rebuilt entity. A member added on
 * one side needs a matching line on the other, or the round trip leaves it at its default.
 */
using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;
using System;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    #region BECompForApi

    /// <summary>
    /// Integration連携用BE[自社]
    /// </summary>
    [Serializable]
    [XmlType("BEComp")]
    public class BECompForApi : IEntityConversionForIntegration<BEComp>
    {
        /// <summary>BEバージョン</summary>
        public int BEVersion { get; set; }
        /// <summary>ID</summary>
        public int Id { get; set; }
        /// <summary>コード</summary>
        public string Code { get; set; }
        /// <summary>カナ</summary>
        public string Kana { get; set; }
        /// <summary>名称</summary>
        public string Name { get; set; }
        /// <summary>正式名称</summary>
        public string FormalName { get; set; }
        /// <summary>郵便番号</summary>
        public string ZipCode { get; set; }
        /// <summary>住所１</summary>
        public string Address1 { get; set; }
        /// <summary>住所２</summary>
        public string Address2 { get; set; }
        /// <summary>ビル等カナ１</summary>
        public string Address1Kana { get; set; }
        /// <summary>ビル等カナ２</summary>
        public string Address2Kana { get; set; }
        /// <summary>電話番号</summary>
        public string Tel { get; set; }
        /// <summary>FAX番号</summary>
        public string Fax { get; set; }
        /// <summary>期首年月日</summary>
        public int StartDate { get; set; }
        /// <summary>期末年月日</summary>
        public int EndDate { get; set; }
        /// <summary>会社番号</summary>
        public short Number { get; set; }
        /// <summary>会計暦モード</summary>
        public short KoyomiMode { get; set; }
        /// <summary>科目コード桁数</summary>
        public short KmkCodeLength { get; set; }
        /// <summary>科目コードゼロ埋めフラグ</summary>
        public bool KmkCodeFillZero { get; set; }
        /// <summary>中科目コード桁数</summary>
        public short CyuCodeLength { get; set; }
        /// <summary>中科目コードゼロ埋めフラグ</summary>
        public bool CyuCodeFillZero { get; set; }
        /// <summary>小科目コード桁数</summary>
        public short ShoCodeLength { get; set; }
        /// <summary>小科目コードゼロ埋めフラグ</summary>
        public bool ShoCodeFillZero { get; set; }
        /// <summary>補助科目コード桁数</summary>
        public short HojoCodeLength { get; set; }
        /// <summary>補助科目コードゼロ埋めフラグ</summary>
        public bool HojoCodeFillZero { get; set; }
        /// <summary>部門管理モード</summary>
        public short BuManageMode { get; set; }
        /// <summary>部門コード桁数</summary>
        public short BuCodeLength { get; set; }
        /// <summary>部門グループコード桁数</summary>
        public short BuGroupCodeLength { get; set; }
        /// <summary>伝票番号モード</summary>
        public short JournalNumberMode { get; set; }
        /// <summary>伝票番号自動モード?</summary>
        public short JournalNumberAutoMode { get; set; }
        /// <summary>伝票番号チェックモード</summary>
        public short JournalNumberCheckMode { get; set; }
        /// <summary>会計レイアウトパターン</summary>
        public short AccLayoutPattern { get; set; }
        /// <summary>自社出力モード</summary>
        public short FormalNameOutputMode { get; set; }
        /// <summary>会計ロック日付</summary>
        public int JournalLockDate { get; set; }
        /// <summary>予算承認モード</summary>
        public short YosanApprovalMode { get; set; }
        /// <summary>予算承認段数</summary>
        public short YosanApprovalRank { get; set; }
        /// <summary>予算１次承認</summary>
        public short YosanApprovalRank1Level { get; set; }
        /// <summary>予算２次承認</summary>
        public short YosanApprovalRank2Level { get; set; }
        /// <summary>予算３次承認</summary>
        public short YosanApprovalRank3Level { get; set; }
        /// <summary>予算４次承認</summary>
        public short YosanApprovalRank4Level { get; set; }
        /// <summary>予算５次承認</summary>
        public short YosanApprovalRank5Level { get; set; }
        /// <summary>仕訳承認モード</summary>
        public short JournalApprovalMode { get; set; }
        /// <summary>仕訳承認段数</summary>
        public short JournalApprovalRank { get; set; }
        /// <summary>仕訳１次承認</summary>
        public short JournalApprovalRank1Level { get; set; }
        /// <summary>仕訳２次承認</summary>
        public short JournalApprovalRank2Level { get; set; }
        /// <summary>仕訳３次承認</summary>
        public short JournalApprovalRank3Level { get; set; }
        /// <summary>仕訳４次承認</summary>
        public short JournalApprovalRank4Level { get; set; }
        /// <summary>仕訳５次承認</summary>
        public short JournalApprovalRank5Level { get; set; }
        /// <summary>仕訳承認者設定モード</summary>
        public bool JournalApprovalUserMode { get; set; }
        /// <summary>内税設定モード</summary>
        public short TaxMode { get; set; }
        /// <summary>明細行課税金額計</summary>
        public short TaxCalcMode { get; set; }
        /// <summary>課税丸め</summary>
        public short TaxRoundMode { get; set; }
        /// <summary>繰越処理モード</summary>
        public short CarryingOverMode { get; set; }
        /// <summary>出力通し番号モード</summary>
        public bool EBookSaveMode { get; set; }
        /// <summary>変動データ保存期間</summary>
        public short NotDeleteHistoryDays { get; set; }
        /// <summary>予備</summary>
        public short CombinationMode { get; set; }
        /// <summary>前期会社名称</summary>
        public string PreviousAreaName { get; set; }
        /// <summary>科目属性指定パターン</summary>
        public int DefaultKmkAttributePattern { get; set; }
        /// <summary>クイック他システム種別</summary>
        public short ProductType { get; set; }
        /// <summary>初期設定科目階層数</summary>
        public short InitialKmkLevel { get; set; }
        /// <summary>法人番号</summary>
        public string CorporateMyNumber { get; set; }
        /// <summary>適格請求書発行事業者登録番号</summary>
        public string RegistrationNumber { get; set; }
        /// <summary>データバージョンより上で使用</summary>
        public string DataVersion { get; set; }
        /// <summary>予備1</summary>
        public int Reserve1 { get; set; }
        /// <summary>予備2</summary>
        public int Reserve2 { get; set; }
        /// <summary>予備3</summary>
        public int Reserve3 { get; set; }
        /// <summary>消費税処理経過措置</summary>
        public short FromExemptAccountMode { get; set; }

        /// <summary>
        /// エンティティを取り込みます。
        /// </summary>
        /// <param name="entity"></param>
        public void SetEntity(BEComp entity)
        {
            // The version stamped here is the literal 200, while the sibling integration classes
            // read their value from ApiBEVersion. The number travels with the serialized payload,
            // and ConvertEntity never reads it back, so it only describes the sending side.
            this.BEVersion = 200;
            // entity must not be null, because this first member access would throw
            // NullReferenceException before any property is set. Strings are assigned by
            // reference, so the payload and the entity share the same string instances. Strings
            // are immutable in .NET, so a later edit on one side cannot show up on the other.
            this.Id = entity.Id;
            // Number is copied without a cast because the entity exposes a type that assigns to
            // short directly. ConvertEntity sets it the same way.
            this.Number = entity.Number;
            this.Code = entity.Code;
            this.Name = entity.Name;
            this.FormalName = entity.FormalName;
            this.Kana = entity.Kana;
            this.ZipCode = entity.ZipCode;
            this.Address1 = entity.Address1;
            this.Address2 = entity.Address2;
            this.Address1Kana = entity.Address1Kana;
            this.Address2Kana = entity.Address2Kana;
            this.Tel = entity.Tel;
            this.Fax = entity.Fax;
            // On the entity, StartDate and EndDate are IntDate values. The explicit (int)
            // conversion flattens them to integers that XML serialization can write, and
            // ConvertEntity rebuilds them with (IntDate). The text therefore carries the integer
            // form, not a structured date.
            this.StartDate = (int)entity.StartDate;
            this.EndDate = (int)entity.EndDate;
            // Enum-typed modes are stored as short. The (KoyomiMode) cast in ConvertEntity
            // performs no range check, so any short in the payload becomes a KoyomiMode value,
            // even one matching no declared member. For example, 99 round-trips as (KoyomiMode)99
            // and is left for the entity's consumers to deal with.
            this.KoyomiMode = (short)entity.KoyomiMode;
            // The code lengths and zero-fill flags for Kmk, Cyu, Sho and Hojo codes are copied as
            // is, with no conversion. These four length/flag pairs are passed through unchecked
            // here, so a zero or negative length reaches the payload unchanged.
            this.KmkCodeLength = entity.KmkCodeLength;
            this.KmkCodeFillZero = entity.KmkCodeFillZero;
            this.CyuCodeLength = entity.CyuCodeLength;
            this.CyuCodeFillZero = entity.CyuCodeFillZero;
            this.ShoCodeLength = entity.ShoCodeLength;
            this.ShoCodeFillZero = entity.ShoCodeFillZero;
            this.HojoCodeLength = entity.HojoCodeLength;
            this.HojoCodeFillZero = entity.HojoCodeFillZero;
            // BuManageMode is an enum on the entity and is narrowed to short. The two Bu code
            // lengths that follow are already plain numbers.
            this.BuManageMode = (short)entity.BuManageMode;
            this.BuCodeLength = entity.BuCodeLength;
            this.BuGroupCodeLength = entity.BuGroupCodeLength;
            // The three journal-number modes are separate enums on BEComp. Each has its own cast
            // back in ConvertEntity: JournalNumberMode, JournalNumberAutoMode and
            // JournalNumberCheckMode.
            this.JournalNumberMode = (short)entity.JournalNumberMode;
            this.JournalNumberAutoMode = (short)entity.JournalNumberAutoMode;
            this.JournalNumberCheckMode = (short)entity.JournalNumberCheckMode;
            // AccLayoutPattern comes back as AccLayoutPatternType, not an enum named after the
            // property. Keep that type in mind when changing the reverse mapping.
            this.AccLayoutPattern = (short)entity.AccLayoutPattern;
            this.FormalNameOutputMode = (short)entity.FormalNameOutputMode;
            // JournalLockDate is an IntDate like StartDate and goes through the same int round
            // trip.
            this.JournalLockDate = (int)entity.JournalLockDate;
            // The Yosan approval block is the mode, the rank, then one level per rank from 1 to 5.
            // All five level slots are copied whatever the rank says, so slots above the
            // configured rank still carry their stored values.
            this.YosanApprovalMode = (short)entity.YosanApprovalMode;
            this.YosanApprovalRank = (short)entity.YosanApprovalRank;
            this.YosanApprovalRank1Level = (short)entity.YosanApprovalRank1Level;
            this.YosanApprovalRank2Level = (short)entity.YosanApprovalRank2Level;
            this.YosanApprovalRank3Level = (short)entity.YosanApprovalRank3Level;
            this.YosanApprovalRank4Level = (short)entity.YosanApprovalRank4Level;
            this.YosanApprovalRank5Level = (short)entity.YosanApprovalRank5Level;
            // The journal approval block mirrors the Yosan block member for member. Both groups
            // map back to the shared ApprovalRank and ApprovalLevel enums in ConvertEntity.
            this.JournalApprovalMode = (short)entity.JournalApprovalMode;
            this.JournalApprovalRank = (short)entity.JournalApprovalRank;
            this.JournalApprovalRank1Level = (short)entity.JournalApprovalRank1Level;
            this.JournalApprovalRank2Level = (short)entity.JournalApprovalRank2Level;
            this.JournalApprovalRank3Level = (short)entity.JournalApprovalRank3Level;
            this.JournalApprovalRank4Level = (short)entity.JournalApprovalRank4Level;
            this.JournalApprovalRank5Level = (short)entity.JournalApprovalRank5Level;
            // JournalApprovalUserMode and, further down, EBookSaveMode are bool on both sides and
            // are copied without conversion.
            this.JournalApprovalUserMode = entity.JournalApprovalUserMode;
            // Three separate tax settings are narrowed to short here. ConvertEntity restores
            // TaxRoundMode as TaxRoundType; TaxMode and TaxCalcMode go back to enums named like
            // the properties.
            this.TaxMode = (short)entity.TaxMode;
            this.TaxCalcMode = (short)entity.TaxCalcMode;
            this.TaxRoundMode = (short)entity.TaxRoundMode;
            this.CarryingOverMode = (short)entity.CarryingOverMode;
            this.EBookSaveMode = entity.EBookSaveMode;
            // NotDeleteHistoryDays is copied as a number, so a zero or negative day count passes
            // through untouched.
            this.NotDeleteHistoryDays = entity.NotDeleteHistoryDays;
            this.CombinationMode = (short)entity.CombinationMode;
            this.PreviousAreaName = entity.PreviousAreaName;
            this.DefaultKmkAttributePattern = entity.DefaultKmkAttributePattern;
            // ProductType is narrowed from an enum to short. ConvertEntity restores it as
            // NpcProductType.
            this.ProductType = (short)entity.ProductType;
            this.InitialKmkLevel = entity.InitialKmkLevel;
            // The corporate number and the registration number are copied exactly as held. Neither
            // is trimmed, checked for length or validated in either direction.
            this.CorporateMyNumber = entity.CorporateMyNumber;
            this.RegistrationNumber = entity.RegistrationNumber;
            this.DataVersion = entity.DataVersion;
            this.Reserve1 = entity.Reserve1;
            this.Reserve2 = entity.Reserve2;
            this.Reserve3 = entity.Reserve3;
            // FromExemptAccountMode is the last member mapped. ConvertEntity ends with the
            // matching cast, so a new member belongs at the end of both lists.
            this.FromExemptAccountMode = (short)entity.FromExemptAccountMode;
        }

        /// <summary>
        /// エンティティに変換します。
        /// </summary>
        /// <returns></returns>
        public BEComp ConvertEntity()
        {
            // The object initializer creates a fresh BEComp and assigns each listed property
            // through its setter. BEComp members absent from this list keep whatever a new BEComp
            // starts with. Casts mirror SetEntity: short to the specific enum type and int to
            // IntDate. For example, a payload with StartDate 20240401 and TaxRoundMode 2 yields
            // (IntDate)20240401 and (TaxRoundType)2, whatever those mean to the entity.
            return new BEComp()
            {
                Id = Id,
                Code = Code,
                Kana = Kana,
                Name = Name,
                FormalName = FormalName,
                ZipCode = ZipCode,
                Address1 = Address1,
                Address2 = Address2,
                Address1Kana = Address1Kana,
                Address2Kana = Address2Kana,
                Tel = Tel,
                Fax = Fax,
                StartDate = (IntDate)StartDate,
                EndDate = (IntDate)EndDate,
                Number = Number,
                KoyomiMode = (KoyomiMode)KoyomiMode,
                KmkCodeLength = KmkCodeLength,
                KmkCodeFillZero = KmkCodeFillZero,
                CyuCodeLength = CyuCodeLength,
                CyuCodeFillZero = CyuCodeFillZero,
                ShoCodeLength = ShoCodeLength,
                ShoCodeFillZero = ShoCodeFillZero,
                HojoCodeLength = HojoCodeLength,
                HojoCodeFillZero = HojoCodeFillZero,
                BuManageMode = (BuManageMode)BuManageMode,
                BuCodeLength = BuCodeLength,
                BuGroupCodeLength = BuGroupCodeLength,
                JournalNumberMode = (JournalNumberMode)JournalNumberMode,
                JournalNumberAutoMode = (JournalNumberAutoMode)JournalNumberAutoMode,
                JournalNumberCheckMode = (JournalNumberCheckMode)JournalNumberCheckMode,
                AccLayoutPattern = (AccLayoutPatternType)AccLayoutPattern,
                FormalNameOutputMode = (FormalNameOutputMode)FormalNameOutputMode,
                JournalLockDate = (IntDate)JournalLockDate,
                YosanApprovalMode = (YosanApprovalMode)YosanApprovalMode,
                YosanApprovalRank = (ApprovalRank)YosanApprovalRank,
                YosanApprovalRank1Level = (ApprovalLevel)YosanApprovalRank1Level,
                YosanApprovalRank2Level = (ApprovalLevel)YosanApprovalRank2Level,
                YosanApprovalRank3Level = (ApprovalLevel)YosanApprovalRank3Level,
                YosanApprovalRank4Level = (ApprovalLevel)YosanApprovalRank4Level,
                YosanApprovalRank5Level = (ApprovalLevel)YosanApprovalRank5Level,
                JournalApprovalMode = (JournalApprovalMode)JournalApprovalMode,
                JournalApprovalRank = (ApprovalRank)JournalApprovalRank,
                JournalApprovalRank1Level = (ApprovalLevel)JournalApprovalRank1Level,
                JournalApprovalRank2Level = (ApprovalLevel)JournalApprovalRank2Level,
                JournalApprovalRank3Level = (ApprovalLevel)JournalApprovalRank3Level,
                JournalApprovalRank4Level = (ApprovalLevel)JournalApprovalRank4Level,
                JournalApprovalRank5Level = (ApprovalLevel)JournalApprovalRank5Level,
                JournalApprovalUserMode = JournalApprovalUserMode,
                TaxMode = (TaxMode)TaxMode,
                TaxCalcMode = (TaxCalcMode)TaxCalcMode,
                TaxRoundMode = (TaxRoundType)TaxRoundMode,
                CarryingOverMode = (CarryingOverMode)CarryingOverMode,
                EBookSaveMode = EBookSaveMode,
                NotDeleteHistoryDays = NotDeleteHistoryDays,
                CombinationMode = (CombinationMode)CombinationMode,
                PreviousAreaName = PreviousAreaName,
                DefaultKmkAttributePattern = DefaultKmkAttributePattern,
                ProductType = (NpcProductType)ProductType,
                InitialKmkLevel = InitialKmkLevel,
                CorporateMyNumber = CorporateMyNumber,
                RegistrationNumber = RegistrationNumber,
                DataVersion = DataVersion,
                Reserve1 = Reserve1,
                Reserve2 = Reserve2,
                Reserve3 = Reserve3,
                FromExemptAccountMode = (FromExemptAccountMode)FromExemptAccountMode,
            };
        }
    }
    #endregion
}
