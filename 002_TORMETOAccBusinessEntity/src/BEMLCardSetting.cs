/*
 * Defines the saved card setting and how it maps onto the generic
 * BEExternalMasterRelationalSetting storage. Each value is kept as one element keyed by an
 * (InformationType, DetailType) pair. The constructor that takes a
 * BEExternalMasterRelationalSetting reads those elements back and falls back to property defaults
 * for any that are absent. ConvertToExternalMasterRelationalSetting writes them out again.
 * Validate runs every field check and gathers all failures into one message. The static Validate*
 * methods and the nested detail-type constants are also used by BEMLCardSettingCondition, so
 * changing their values changes both the storage format and the search conditions.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// MoneyLook（カード口座）設定情報クラスです。
    /// </summary>
    /// <history>
    /// <see>
    /// [SYUSEI_20160922]: MD135506 条件設定毎に管理口座を切り替える対応.
    /// </see>
    /// </history>
    [Serializable()]
    public class BEMLCardSetting : BusinessEntityBase
        , IMasterEntity
        , IMasterIntId
        , IKmkMasterLock
        , IMLAccountId
    {
        #region const
        /// <summary>
        /// マスタ名称を保持する定数
        /// </summary>
        public const string MasterName = "MoneyLookカード口座設定";

        /// <summary>
        /// MoneyLookカード口座設定のロック名称を保持する定数です。
        /// </summary>
        public const String LockName = "MLCardSetting";
        #endregion

        #region IConvertedMLAccount メンバ
        /// <summary>
        /// ID(ロック情報有り)を取得または設定します。
        /// </summary>
        public Int32 Id { get; set; }

        /// <summary>
        /// Starts as a Card identifier with SystemId 0. GetMLAccountId uses these values as the
        /// fallback when the stored elements lack them.
        /// </summary>
        private MLAccountId m_MLAccountId = new MLAccountId(MLIndustryType.Card, 0);
        /// <summary>
        /// MoneyLookで口座を特定可能な情報を取得または設定します。
        /// </summary>
        public MLAccountId MLAccountId
        {
            get
            {
                return m_MLAccountId;
            }
            set
            {
                m_MLAccountId = value;
            }
        }

        /// <summary>
        /// 科目ID(ロック情報無し)を取得または設定します。
        /// </summary>
        public Int32 KmkId { get; set; }

        /// <summary>
        /// 補助科目ID(ロック情報無し)を取得または設定します。
        /// </summary>
        public Int32 HojoId { get; set; }

        /// <summary>
        /// 枝番科目ID(ロック情報無し)を取得または設定します。
        /// </summary>
        public Int32 ShoId { get; set; }

        /// <summary>
        /// MLカード口座の種別(半角255文字以内)を取得または設定します。
        /// </summary>
        public String Type { get; set; } = string.Empty;

        /// <summary>
        /// MLカード口座の名称(半角255文字以内)を取得または設定します。
        /// </summary>
        public String Name { get; set; } = string.Empty;

        /// <summary>
        /// MLリアルタイム受信するかを取得または設定します。
        /// </summary>
        /// <remarks>trueの場合はマネーツリーオプションオンライン取り込み画面で日次明細の取り込みを行います。
        /// falseの場合は日次、月次の明細取り込みを行います。</remarks>
        public Boolean UsingJournalReceive { get; set; } = true;

        /// <summary>
        /// 更新日時を取得または設定します。
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 科目IDに対するロックの情報を取得または設定します。
        /// </summary>
        public MasterLockType KmkLockType { get; set; }
        #endregion

        #region public method
        /// <summary>
        /// 自身のインスタンスの内容を指定したインスタンスへコピーします。
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public void CopyTo(BEMLCardSetting obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のインスタンスをディープコピーしたインスタンスを作成します。
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public new BEMLCardSetting Clone()
        {
            return (BEMLCardSetting)base.Clone();
        }

        /// <summary>
        /// シリアライザーでシリアライズしてインスタンスをクローンします。
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public new BEMLCardSetting CloneBySerializer()
        {
            return (BEMLCardSetting)base.CloneBySerializer();
        }
        #endregion

        #region IMasterEntity
        /// <summary>
        /// エンティティ名を取得します。
        /// </summary>
        public String DisplayEntity { get { return MasterName; } }

        /// <summary>
        /// エンティティが妥当性検査に失敗した時のエラー内容を取得します。
        /// </summary>
        public String GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// エンティティの妥当性を判定します。
        /// </summary>
        public new Boolean Validate()
        {
            // Messages are gathered from every check instead of stopping at the first failure.
            var validateMessage = new StringBuilder();
            m_InvalidMessage = string.Empty;

            try
            {
                // Each check sits in its own try block, so a failure here still lets the later
                // checks run. A new setting whose Id is still 0 is compared against 0 by
                // CheckGreater.
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException ex)
            {
                validateMessage.AppendLine(ex.Message);
            }
            try
            {
                // The three account IDs are checked the same way, with their own labels.
                // ConvertToExternalMasterRelationalSettingElements, by contrast, simply leaves out
                // IDs that are not above 0.
                ValidateMasterId(KmkId, true, "主科目ID", KmkId);
            }
            catch (TormetoBEException ex)
            {
                validateMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateMasterId(HojoId, true, "補助・中科目ID", HojoId);
            }
            catch (TormetoBEException ex)
            {
                validateMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateMasterId(ShoId, true, "小科目ID", ShoId);
            }
            catch (TormetoBEException ex)
            {
                validateMessage.AppendLine(ex.Message);
            }
            try
            {
                // Type and Name are checked for null, length and emptiness. The property defaults
                // are empty strings, so an instance built by the parameterless constructor reaches
                // CheckEmpty for both.
                ValidateType(Type, true, Type);
            }
            catch (TormetoBEException ex)
            {
                validateMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateName(Name, true, Name);
            }
            catch (TormetoBEException ex)
            {
                validateMessage.AppendLine(ex.Message);
            }

            // Any collected text means at least one check threw. The lines are joined with
            // AppendLine, so the stored message ends with a line break.
            if (validateMessage.Length > 0)
            {
                m_InvalidMessage = validateMessage.ToString();
                return false;
            }

            // m_InvalidMessage was cleared at the start, so a successful run leaves it empty.
            return true;
        }

        /// <summary>
        /// IDの妥当性検査を行います。throwOnErrorにtrueが指定された場合、妥当性検査に失敗した際に例外が発生します。
        /// </summary>
        /// <param name="id">妥当性検査に使用するデータ</param>
        /// <param name="throwOnError">妥当性検査でエラーになったときに例外を発生させる場合はtrue</param>
        /// <param name="tag">エラー情報を表示する場合に使用する情報</param>
        /// <returns>妥当性検査に成功した場合はtrue、失敗した場合はfalse</returns>
        public static Boolean ValidateId(Int32 id, Boolean throwOnError, object tag)
        {
            // The actual check runs inside the delegate. Validate passes throwOnError as true and
            // catches the TormetoBEException raised from these calls.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(id, 0, "ID", tag);
            });
        }

        /// <summary>
        /// 科目ID、補助科目ID、枝番科目IDの妥当性検査を行います。throwOnErrorにtrueが指定された場合、妥当性検査に失敗した際に例外が発生します。
        /// </summary>
        /// <param name="masterId">妥当性検査に使用する科目IDデータ</param>
        /// <param name="throwOnError">妥当性検査でエラーになったときに例外を発生させる場合はtrue</param>
        /// <param name="itemName">妥当性検査対象のデータ名</param>
        /// <param name="tag">エラー情報を表示する場合に使用する情報</param>
        /// <returns>妥当性検査に成功した場合はtrue、失敗した場合はfalse</returns>
        public static Boolean ValidateMasterId(Int32 masterId, Boolean throwOnError, string itemName, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // The same check serves the Kmk, Hojo and Sho IDs. Only itemName changes, and it
                // is the label shown in any error.
                EntityValidator.CheckGreater(masterId, 0, itemName, tag);
            });
        }

        /// <summary>
        /// MLカード口座の種別の妥当性検査を行います。throwOnErrorにtrueが指定された場合、妥当性検査に失敗した際に例外が発生します。
        /// </summary>
        /// <param name="type">妥当性検査に使用する値</param>
        /// <param name="throwOnError">妥当性検査でエラーになったときに例外を発生させる場合はtrue</param>
        /// <param name="tag">エラー情報を表示する場合に使用する情報</param>
        /// <returns>妥当性検査に成功した場合はtrue、失敗した場合はfalse</returns>
        public static Boolean ValidateType(String type, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Order matters: null is rejected before CheckLength and CheckEmpty read the
                // string. The label passed for this field is 会社名.
                EntityValidator.CheckNull(type, "会社名", tag);
                EntityValidator.CheckLength(type, TypeLength, "会社名", tag);
                EntityValidator.CheckEmpty(type, "会社名", tag);
            });
        }

        /// <summary>
        /// MLカード口座の名称の妥当性検査を行います。throwOnErrorにtrueが指定された場合、妥当性検査に失敗した際に例外が発生します。
        /// </summary>
        /// <param name="name">妥当性検査に使用する値</param>
        /// <param name="throwOnError">妥当性検査でエラーになったときに例外を発生させる場合はtrue</param>
        /// <param name="tag">エラー情報を表示する場合に使用する情報</param>
        /// <returns>妥当性検査に成功した場合はtrue、失敗した場合はfalse</returns>
        public static Boolean ValidateName(String name, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                // Same null, length and empty sequence as ValidateType, using the カード名 label and
                // NameLength.
                EntityValidator.CheckNull(name, "カード名", tag);
                EntityValidator.CheckLength(name, NameLength, "カード名", tag);
                EntityValidator.CheckEmpty(name, "カード名", tag);
            });
        }
        #endregion

        #region field
        /// <summary>Validateメソッドによる検査が失敗した場合のエラーメッセージ</summary>
        private String m_InvalidMessage = string.Empty;

        /// <summary>
        /// Both limits are 255, in line with the 半角255文字以内 notes on Type and Name.
        /// </summary>
        private const Int32 TypeLength = 255;
        private const Int32 NameLength = 255;
        #endregion

        #region constructor
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public BEMLCardSetting() { }

        /// <summary>
        /// 外部連携情報クラスから値を格納したコンストラクタ。
        /// </summary>
        /// <param name="beExternalMasterRelationalSetting">外部連携情報クラス</param>
        public BEMLCardSetting(BEExternalMasterRelationalSetting beExternalMasterRelationalSetting)
        {
            // Rejects null input and settings of any other ExternalMasterType with an
            // ArgumentException, before any field is read.
            if (beExternalMasterRelationalSetting == null || beExternalMasterRelationalSetting.ExternalMasterType != ExternalMasterType.MLCard)
            {
                // 引数のインスタンスが正しくなかった場合
                throw AccExceptionFactory.CreateArgumentException(nameof(beExternalMasterRelationalSetting));
            }

            //共通設定
            this.Id = beExternalMasterRelationalSetting.Id;
            //変換した型で各プロパティに設定
            this.MLAccountId = GetMLAccountId(beExternalMasterRelationalSetting.Elements, this.MLAccountId);
            // Each Get method is given the current property value as its fallback. That value is
            // still the initializer default here: 0 for the IDs, an empty string for Type and
            // Name, and true for UsingJournalReceive.
            this.KmkId = GetKmkId(beExternalMasterRelationalSetting.Elements, this.KmkId);
            this.HojoId = GetHojoId(beExternalMasterRelationalSetting.Elements, this.HojoId);
            // GetShpId reads the Sho detail type, so ShoId is filled from the Sho element.
            this.ShoId = GetShpId(beExternalMasterRelationalSetting.Elements, this.ShoId);
            this.Type = GetType(beExternalMasterRelationalSetting.Elements, this.Type);
            this.Name = GetName(beExternalMasterRelationalSetting.Elements, this.Name);
            // The flag is stored as a number. Without an element, the default true is kept.
            this.UsingJournalReceive = GetUsingJournalReceive(beExternalMasterRelationalSetting.Elements, this.UsingJournalReceive);
            //共通設定
            this.UpdateTime = beExternalMasterRelationalSetting.UpdateTime;
        }

        /// <summary>設定詳細種別の値が指定されている外部連携情報の数値データを取得する</summary>
        /// <param name="elements">外部連携情報の詳細データリスト</param>
        /// <param name="informationType">設定種別の値</param>
        /// <param name="detailType">設定詳細種別の値</param>
        /// <param name="defaultValue">デフォルトで使用する値</param>
        /// <returns>連携IDを変換したもの</returns>
        private Int32 GetNumberValue(List<BEExternalMasterRelationalSettingElement> elements
                                     , ExternalMasterRelationalInformationType informationType
                                     , Int16 detailType
                                     , Int32 defaultValue)
        {
            //外部連携Listの中から設定種別および設定詳細種別が指定されたものを取得する
            var beElement = elements.Find(element =>
                                          element.InformationType == informationType
                                          && element.DetailType == detailType);
            // List.Find returns the first matching element, so if two elements share a type pair,
            // only the first is read. A missing element gives the default, not 0.
            if (beElement == null)
            {
                //値を取得したい詳細種別が登録されていない場合、デフォルト値を返す
                return defaultValue;
            }
            //未登録ではない場合は、保持している値を返す
            return beElement.NumberValue;
        }

        /// <summary>設定詳細種別の値が指定されている外部連携情報の文字列データを取得する</summary>
        /// <param name="elements">外部連携情報の詳細データリスト</param>
        /// <param name="informationType">設定種別の値</param>
        /// <param name="detailType">設定詳細種別の値</param>
        /// <param name="defaultValue">デフォルトで使用する値</param>
        /// <returns>文字列データ</returns>
        private String GetStringValue(List<BEExternalMasterRelationalSettingElement> elements
                                      , ExternalMasterRelationalInformationType informationType
                                      , Int16 detailType
                                      , String defaultValue)
        {
            //外部連携Listの中から設定種別および設定詳細種別が指定されたものを取得する
            var beElement = elements.Find(element =>
                                          element.InformationType == informationType
                                          && element.DetailType == detailType);
            // Same lookup as GetNumberValue, returning StringValue instead of NumberValue.
            if (beElement == null)
            {
                //値を取得したい詳細種別が登録されていない場合、デフォルト値を返す
                return defaultValue;
            }
            //未登録ではない場合は、保持している値を返す
            return beElement.StringValue;
        }

        /// <summary>MoneyLookで口座を特定可能な情報を取得する</summary>
        private MLAccountId GetMLAccountId(List<BEExternalMasterRelationalSettingElement> elements, MLAccountId defaultValue)
        {
            // The fallbacks come from defaultValue, which the constructor passes as the initial
            // Card / 0 identifier. The enum is cast to int for the numeric lookup.
            var industryType = (Int32)GetNumberValue(elements
                                                     , ExternalMasterRelationalInformationType.ExternalMasterId
                                                     , ExternalMasterIdDetailType.IndustryType
                                                     , (int)defaultValue.IndustryType);
            var systemId = GetNumberValue(elements
                                          , ExternalMasterRelationalInformationType.ExternalMasterId
                                          , ExternalMasterIdDetailType.SystemId
                                          , defaultValue.SystemId);

            // Builds a new identifier instead of changing defaultValue.
            return new MLAccountId((MLIndustryType)industryType, systemId);
        }

        /// <summary>科目IDを取得する</summary>
        private Int32 GetKmkId(List<BEExternalMasterRelationalSettingElement> elements, Int32 defaultValue)
        {
            return GetNumberValue(elements
                                  , ExternalMasterRelationalInformationType.InternalMasterId
                                  , InternalMasterIdDetailType.Kmk
                                  , defaultValue);
        }

        /// <summary>補助科目IDを取得する</summary>
        private Int32 GetHojoId(List<BEExternalMasterRelationalSettingElement> elements, Int32 defaultValue)
        {
            return GetNumberValue(elements
                                  , ExternalMasterRelationalInformationType.InternalMasterId
                                  , InternalMasterIdDetailType.Hojo
                                  , defaultValue);
        }

        /// <summary>枝番科目IDを取得する</summary>
        private Int32 GetShpId(List<BEExternalMasterRelationalSettingElement> elements, Int32 defaultValue)
        {
            return GetNumberValue(elements
                                  , ExternalMasterRelationalInformationType.InternalMasterId
                                  , InternalMasterIdDetailType.Sho
                                  , defaultValue);
        }

        /// <summary>MLカード口座の種別を取得する</summary>
        private String GetType(List<BEExternalMasterRelationalSettingElement> elements, String defaultValue)
        {
            return GetStringValue(elements
                                  , ExternalMasterRelationalInformationType.ExternalMasterInfo
                                  , ExternalMasterInfoDetailType.Type
                                  , defaultValue);
        }

        /// <summary>MLカード口座の名称を取得する</summary>
        private String GetName(List<BEExternalMasterRelationalSettingElement> elements, String defaultValue)
        {
            return GetStringValue(elements
                                  , ExternalMasterRelationalInformationType.ExternalMasterInfo
                                  , ExternalMasterInfoDetailType.Name
                                  , defaultValue);
        }

        /// <summary>MLリアルタイム受信するを取得する</summary>
        private Boolean GetUsingJournalReceive(List<BEExternalMasterRelationalSettingElement> elements, Boolean defaultValue)
        {
            // true is passed in as 1 and false as 0, matching how
            // ConvertToExternalMasterRelationalSettingElements stores the flag.
            var beInt = GetNumberValue(elements
                                       , ExternalMasterRelationalInformationType.SettingInfo
                                       , SettingInfoDetailType.UsingJournalReceive
                                       , Convert.ToInt32(defaultValue));
            // Convert.ToBoolean treats any nonzero number as true, so a stored 2 reads back as
            // true and only 0 reads as false.
            return Convert.ToBoolean(beInt);
        }
        #endregion

        #region internal method
        /// <summary>
        /// BEMLCardSettingを外部連携情報クラスに変換する。
        /// </summary>
        /// <returns>外部連携情報クラス</returns>
        internal BEExternalMasterRelationalSetting ConvertToExternalMasterRelationalSetting()
        {
            // ExternalMasterType is fixed to MLCard, which is the value the reading constructor
            // insists on. A converted setting can therefore be read back into this class.
            return new BEExternalMasterRelationalSetting
            {
                //共通設定
                Id = this.Id,
                ExternalMasterType = ExternalMasterType.MLCard,
                Elements = this.ConvertToExternalMasterRelationalSettingElements(),
                UpdateTime = this.UpdateTime
            };
        }

        /// <summary>
        /// MoneyLook連携設定クラスの値を外部連携情報クラスに変換する。
        /// </summary>
        /// <returns>外部連携情報クラスのリスト</returns>
        private List<BEExternalMasterRelationalSettingElement> ConvertToExternalMasterRelationalSettingElements()
        {
            // Every element carries this setting's Id as its first argument. The list is rebuilt
            // on each call.
            var beElements = new List<BEExternalMasterRelationalSettingElement>();
            #region 外部参照IDの登録
            // Both halves of MLAccountId are always written, with no check on their values.
            beElements.Add(new BEExternalMasterRelationalSettingElement(
                                    Id, ExternalMasterRelationalInformationType.ExternalMasterId
                                    , ExternalMasterIdDetailType.IndustryType
                                    , (Int32)MLAccountId.IndustryType));                            //業種タイプの登録
            beElements.Add(new BEExternalMasterRelationalSettingElement(
                                    Id, ExternalMasterRelationalInformationType.ExternalMasterId
                                    , ExternalMasterIdDetailType.SystemId
                                    , MLAccountId.SystemId));                                   //システムIDの登録
            #endregion
            #region 内部参照IDの登録
            // IDs that are not above 0 are left out. Reading back then falls to the default 0, so
            // for example HojoId 0 round-trips as 0 without an element.
            if (KmkId > 0)
            {
                beElements.Add(new BEExternalMasterRelationalSettingElement(
                                        Id, ExternalMasterRelationalInformationType.InternalMasterId
                                        , InternalMasterIdDetailType.Kmk
                                        , KmkId));                                              //科目IDの登録
            }
            if (HojoId > 0)
            {
                beElements.Add(new BEExternalMasterRelationalSettingElement(
                                        Id, ExternalMasterRelationalInformationType.InternalMasterId
                                        , InternalMasterIdDetailType.Hojo
                                        , HojoId));                                             //補助科目IDの登録
            }
            if (ShoId > 0)
            {
                beElements.Add(new BEExternalMasterRelationalSettingElement(
                                        Id, ExternalMasterRelationalInformationType.InternalMasterId
                                        , InternalMasterIdDetailType.Sho
                                        , ShoId));                                              //枝番科目IDの登録
            }
            #endregion
            #region 外部情報の登録
            // String elements pass 0 as their number value, and the text goes in the last
            // argument.
            beElements.Add(new BEExternalMasterRelationalSettingElement(
                                    Id, ExternalMasterRelationalInformationType.ExternalMasterInfo
                                    , ExternalMasterInfoDetailType.Type
                                    , 0, Type));                                                //口座種別の登録
            beElements.Add(new BEExternalMasterRelationalSettingElement(
                                    Id, ExternalMasterRelationalInformationType.ExternalMasterInfo
                                    , ExternalMasterInfoDetailType.Name
                                    , 0, Name));                                                //カード名の登録
            #endregion
            #region 設定情報の登録
            // Stores true as 1 and false as 0.
            beElements.Add(new BEExternalMasterRelationalSettingElement(
                                    Id, ExternalMasterRelationalInformationType.SettingInfo
                                    , SettingInfoDetailType.UsingJournalReceive
                                    , Convert.ToInt32(UsingJournalReceive)));                   //MLリアルタイム受信するかの登録
            #endregion
            return beElements;
        }

        /// <summary>
        /// Detail numbers restart within each information type. For example, IndustryType and Kmk
        /// are both 1 and are told apart only by InformationType, so lookups must always match the
        /// pair.
        /// </summary>
        internal static class ExternalMasterIdDetailType
        {
            public const Int16 IndustryType = 1;

            public const Int16 SystemId = 2;
        }

        /// <summary>
        /// Account ID detail types under InternalMasterId. GetKmkId, GetHojoId and GetShpId read
        /// them, and the element builder writes them.
        /// </summary>
        internal static class InternalMasterIdDetailType
        {
            public const Int16 Kmk = 1;

            public const Int16 Hojo = 2;

            public const Int16 Sho = 3;
        }

        /// <summary>
        /// Detail types for the card's Type and Name text under ExternalMasterInfo.
        /// BEMLCardSettingCondition uses them to build its string search conditions.
        /// </summary>
        internal static class ExternalMasterInfoDetailType
        {
            public const Int16 Type = 1;

            public const Int16 Name = 2;
        }

        /// <summary>
        /// Only one setting detail exists so far. Its elements hold the flag as 1 or 0.
        /// </summary>
        internal static class SettingInfoDetailType
        {
            public const Int16 UsingJournalReceive = 1;
        }
        #endregion
    }
}
