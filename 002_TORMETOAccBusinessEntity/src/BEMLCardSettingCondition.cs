/*
 * Describes a search for saved card settings and turns it into a search on the generic external
 * master relation table. Each value setter also sets its matching operator to Equal, or to In for
 * a collection, but only while that operator is still None. Fields never touched keep None and are
 * left out of the converted condition. Validate checks only values that have been given and joins
 * the messages of all failing checks. ConvertToExternalMasterRelationalSettingCondition maps Id,
 * IdCollection and UpdateTime to top-level filters. It turns SystemId, Type, Name and
 * UsingJournalReceive into element conditions keyed by BEMLCardSetting's detail-type constants.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// MoneyLook(カード口座)設定情報の検索条件クラスです。
    /// </summary>
    /// <history>
    /// <see>
    /// [SYUSEI_20160922]: MD135506 条件設定毎に管理口座を切り替える対応.
    /// </see>
    /// </history>
    [Serializable()]
    public class BEMLCardSettingCondition : BusinessEntityBase
    {
        #region OrderByType
        /// <summary>MoneyLook(カード口座)設定情報の並び替え種別を表す列挙体です。</summary>
        public enum OrderByType
        {
            /// <summary>
            /// Only None and Id exist, and ConvertOrderByType maps each one to the same-named value
            /// of the generic condition.
            /// </summary>
            None = 0,

            Id,
        }
        #endregion

        #region Id
        /// <summary>
        /// 検索対象のIDを取得または設定します。
        /// </summary>
        [Category("条件")]
        public Int32 Id
        {
            get { return m_Id; }
            set
            {
                // The value is stored first. The operator is filled in only if nobody has chosen
                // one yet, so an explicit IdOperator set before or after this is kept.
                m_Id = value;
                if (IdOperator == WhereQueryOperator.None)
                {
                    // Setting Id and then IdCollection leaves IdOperator at Equal, because the
                    // first setter to run fills it in.
                    IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 0 also means "not given" to ValidateIdSingle, which skips the check for that value.
        /// </summary>
        Int32 m_Id = 0;
        #endregion

        #region IdCollection
        /// <summary>
        /// 検索対象のIDのコレクションを取得または設定します。
        /// </summary>
        [Category("条件")]
        public List<Int32> IdCollection
        {
            get { return m_IdCollection; }
            set
            {
                // Keeps the caller's list itself. Later changes to that list show up here and in
                // the converted condition.
                m_IdCollection = value;
                if (IdOperator == WhereQueryOperator.None)
                {
                    // In is chosen only while no operator is set. If Id was set first, Equal
                    // stays.
                    IdOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// Starts as an empty list rather than null, so ValidateIdIndividual has nothing to check
        /// by default.
        /// </summary>
        private List<Int32> m_IdCollection = new List<Int32>();
        #endregion

        #region IdOperator
        /// <summary>
        /// 検索対象のIDの比較条件を取得または設定します。
        /// </summary>
        [Category("条件")]
        public WhereQueryOperator IdOperator { get; set; }
        #endregion

        #region SystemId
        /// <summary>
        /// 検索対象のシステムIDを取得または設定します。
        /// </summary>
        [Category("条件")]
        public Int32 SystemId
        {
            get { return m_SystemId; }
            set
            {
                // Same rule as Id: the value is stored, and the operator defaults to Equal only
                // while it is None.
                m_SystemId = value;
                if (SystemIdOperator == WhereQueryOperator.None)
                {
                    // Once this operator is no longer None, the element conversion adds a SystemId
                    // condition.
                    SystemIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        Int32 m_SystemId = 0;
        #endregion

        #region SystemIdCollection
        /// <summary>
        /// 検索対象のシステムIDのコレクションを取得または設定します。
        /// </summary>
        [Category("条件")]
        public List<Int32> SystemIdCollection
        {
            get { return m_SystemIdCollection; }
            set
            {
                m_SystemIdCollection = value;
                if (SystemIdOperator == WhereQueryOperator.None)
                {
                    // The collection goes into the same SystemId element condition as the single
                    // value. SystemIdOperator decides which of the two applies.
                    SystemIdOperator = WhereQueryOperator.In;
                }
            }
        }
        private List<Int32> m_SystemIdCollection = new List<Int32>();
        #endregion

        #region SystemIdOperator
        /// <summary>
        /// 検索対象のシステムIDの比較条件を取得または設定します。
        /// </summary>
        [Category("条件")]
        public WhereQueryOperator SystemIdOperator { get; set; }
        #endregion

        #region Type
        /// <summary>
        /// 検索対象の口座種別を取得または設定します。
        /// </summary>
        [Category("条件")]
        public string Type
        {
            get { return m_Type; }
            set
            {
                // Type starts as null. Validation skips a null or empty value, but an operator set
                // here still makes the conversion add the condition.
                m_Type = value;
                if (TypeOperator == WhereQueryOperator.None)
                {
                    TypeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        string m_Type;
        #endregion

        #region TypeOperator
        /// <summary>
        /// 検索対象の口座種別の比較条件を取得または設定します。
        /// </summary>
        [Category("条件")]
        public WhereQueryOperator TypeOperator { get; set; }
        #endregion

        #region Name
        /// <summary>
        /// 検索対象のカード名を取得または設定します。
        /// </summary>
        [Category("条件")]
        public string Name
        {
            get { return m_Name; }
            set
            {
                // Same pattern for the card name, which is also validated only when it is not
                // empty.
                m_Name = value;
                if (NameOperator == WhereQueryOperator.None)
                {
                    NameOperator = WhereQueryOperator.Equal;
                }
            }
        }
        string m_Name;
        #endregion

        #region NameOperator
        /// <summary>
        /// 検索対象のカード名の比較条件を取得または設定します。
        /// </summary>
        [Category("条件")]
        public WhereQueryOperator NameOperator { get; set; }
        #endregion

        #region UsingJournalReceive
        /// <summary>
        /// 検索対象のMLカード口座取込を取得または設定します。
        /// </summary>
        /// <remarks>trueの場合はマネーツリーオプションオンライン取り込み画面で日次明細の取り込みを行います。
        /// falseの場合は日次、月次の明細取り込みを行います。</remarks>
        [Category("条件")]
        public Boolean UsingJournalReceive
        {
            get { return m_UsingJournalReceive; }
            set
            {
                // Setting false still counts as setting a value: the operator becomes Equal, and
                // the conversion then asks for stored 0.
                m_UsingJournalReceive = value;
                if (UsingJournalReceiveOperator == WhereQueryOperator.None)
                {
                    UsingJournalReceiveOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// The default false is never used in a search unless UsingJournalReceiveOperator is set,
        /// because the conversion checks the operator.
        /// </summary>
        Boolean m_UsingJournalReceive = false;
        #endregion

        #region UsingJournalReceiveOperator
        /// <summary>
        /// 検索対象のMLカード口座取込の比較条件を取得または設定します。
        /// </summary>
        [Category("条件")]
        public WhereQueryOperator UsingJournalReceiveOperator { get; set; }
        #endregion

        #region UpdateTime
        /// <summary>
        /// 検索対象の更新日時を取得または設定します。
        /// </summary>
        [Category("条件")]
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set
            {
                // Maps straight to the top-level UpdateTime filter, with no element condition.
                m_UpdateTime = value;
                if (UpdateTimeOperator == WhereQueryOperator.None)
                {
                    UpdateTimeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// new DateTime() is DateTime.MinValue. It is passed on with UpdateTimeOperator even while
        /// that operator is None.
        /// </summary>
        DateTime m_UpdateTime = new DateTime();
        #endregion

        #region UpdateTimeOperator
        /// <summary>
        /// 検索対象の更新日時の比較条件を取得または設定します。
        /// </summary>
        [Category("条件")]
        public WhereQueryOperator UpdateTimeOperator { get; set; }
        #endregion

        #region parameter
        /// <summary>
        /// 並び替え列を取得または設定します。
        /// </summary>
        [Category("パラメータ")]
        public OrderByType OrderBy { get; set; } = OrderByType.Id;

        /// <summary>
        /// 並び替えの順序を取得または設定します。
        /// </summary>
        [Category("パラメータ")]
        public Boolean OrderByDirection { get; set; } = true;
        #endregion

        #region field
        /// <summary>
        /// Filled by Validate and read by GetInvalidMessage. It stays empty until Validate finds a
        /// problem.
        /// </summary>
        string m_InvalidMessage = String.Empty;
        #endregion
        #region constructor
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public BEMLCardSettingCondition()
        {

        }
        #endregion

        #region public method
        /// <summary>
        /// 自身のインスタンスの内容を指定したインスタンスへコピーします。
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public new void CopyTo(BEMLCardSettingCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のインスタンスをディープコピーしたインスタンスを作成します。
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public new BEMLCardSettingCondition Clone()
        {
            return (BEMLCardSettingCondition)base.Clone();
        }

        /// <summary>
        /// シリアライザーでシリアライズしてインスタンスをクローンします。
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public new BEMLCardSettingCondition CloneBySerializer()
        {
            return (BEMLCardSettingCondition)base.CloneBySerializer();
        }

        /// <summary>
        /// エンティティの妥当性を判定します。
        /// </summary>
        /// <returns>判定結果</returns>
        public Boolean Validate()
        {
            // Each helper returns an empty string on success, so the joined text is non-empty only
            // if some check failed.
            var message = new StringBuilder();
            m_InvalidMessage = String.Empty;

            // Checks run in this fixed order, so messages appear as Id, Type, Name, then OrderBy.
            message.Append(ValidateId());
            message.Append(ValidateType());
            message.Append(ValidateName());
            message.Append(ValidateOrderByType());

            // The failure text is stored before returning false, so GetInvalidMessage matches the
            // latest call.
            if (message.Length > 0)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 検査が失敗した場合にエラー内容を取得します。
        /// </summary>
        /// <returns>エラー内容</returns>
        public String GetInvalidMessage()
        {
            return m_InvalidMessage;
        }
        #endregion

        #region private method
        /// <summary>
        /// MoneyLook(カード口座)設定情報のId、IdCollectionを検査します。
        /// </summary>
        /// <returns>検査に失敗した際のエラーメッセージ</returns>
        private String ValidateId()
        {
            //个别检查
            string ret = ValidateIdSingle();
            // The single Id is checked first. If it fails, the collection is not checked, and only
            // that one message is returned.
            if (String.IsNullOrEmpty(ret) == false)
            {
                return ret;
            }
            //统一检查
            ret = ValidateIdIndividual();
            if (String.IsNullOrEmpty(ret) == false)
            {
                return ret;
            }

            return String.Empty;
        }

        private String ValidateIdSingle()
        {
            // Id 0 counts as not given and is skipped. Any other value, negative ones included,
            // goes through BEMLCardSetting.ValidateId.
            if (this.Id != 0)
            {
                try
                {
                    BEMLCardSetting.ValidateId(this.Id, true, this.Id);
                }
                catch (TormetoBEException ex)
                {
                    // The exception is turned into the single-value form of the condition error
                    // message.
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return String.Empty;
        }

        private String ValidateIdIndividual()
        {
            // A null collection is accepted. Otherwise the loop stops at the first bad id, so only
            // one error is reported even if several ids fail.
            if (this.IdCollection != null)
            {
                foreach (Int32 id in this.IdCollection)
                {
                    try
                    {
                        BEMLCardSetting.ValidateId(id, true, id);
                    }
                    catch (TormetoBEException ex)
                    {
                        // The collection form of the error message is used here instead of the
                        // single-value form.
                        return MessageTool.CreateConditionErrorMessageIndividual(ex);
                    }
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// MoneyLook(カード口座)設定情報のType検査を行います。
        /// </summary>
        /// <returns>検査に失敗した際のエラーメッセージ</returns>
        private String ValidateType()
        {
            // Null or empty means no Type filter to check. Only a given value goes through the
            // same null, length and empty rules used for saved settings.
            if (String.IsNullOrEmpty(this.Type) == false)
            {
                try
                {
                    BEMLCardSetting.ValidateType(this.Type, true, this.Type);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// MoneyLook(カード口座)設定情報のName検査を行います。
        /// </summary>
        /// <returns>検査に失敗した際のエラーメッセージ</returns>
        private String ValidateName()
        {
            // Same idea for Name: only a given value is checked, against the 255-character limit.
            if (String.IsNullOrEmpty(this.Name) == false)
            {
                try
                {
                    BEMLCardSetting.ValidateName(this.Name, true, this.Name);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// OrderBy検査を行います。OrderByが有効な値かを検査します。
        /// </summary>
        /// <returns>検査に失敗した際のエラーメッセージ</returns>
        private String ValidateOrderByType()
        {
            try
            {
                // Rejects an OrderBy value outside the enum, such as a value cast from an
                // out-of-range integer, before ConvertOrderByType would throw for it.
                EntityValidator.CheckEnum(this.OrderBy, typeof(BEMLCardSettingCondition.OrderByType), "並び替え順", this.OrderBy);
            }
            catch (TormetoBEException ex)
            {
                // This message ends with two line breaks. It is built here rather than through
                // MessageTool like the other checks.
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return String.Empty;
        }
        #endregion

        #region internal method
        /// <summary>
        /// BEMLCardSettingConditionクラスを外部連携情報の検索条件に変換して返します
        /// </summary>
        /// <returns>外部連携情報の検索条件に変換したクラス</returns>
        internal BEExternalMasterRelationalSettingCondition ConvertToExternalMasterRelationalSettingCondition()
        {
            // IdCollection is handed over by reference. ExternalMasterType is fixed with Equal, so
            // results are limited to card settings whatever else is set.
            return new BEExternalMasterRelationalSettingCondition
            {
                Id = this.Id
                , IdCollection = this.IdCollection
                , IdOperator = this.IdOperator
                , ExternalMasterType = ExternalMasterType.MLCard
                , ExternalMasterTypeOperator = WhereQueryOperator.Equal
                , ElementConditionCollection = this.ConvertToExternalMasterRelationalSettingElementCondition()
                , UpdateTime = this.UpdateTime
                , UpdateTimeOperator = this.UpdateTimeOperator
                , OrderBy = this.ConvertOrderByType(this.OrderBy)
                , OrderByDirection = this.OrderByDirection
            };
        }

        /// <summary>
        /// MoneyLookのOrderByTypeクラスを外部連携情報のOrderByTypeクラスに変換する将来性を高めるための冗長処理
        /// </summary>
        /// <param name="orderByType">OrderByType値</param>
        /// <returns>変換したOrderByType値</returns>
        private BEExternalMasterRelationalSettingCondition.OrderByType ConvertOrderByType(BEMLCardSettingCondition.OrderByType orderByType)
        {
            // Maps each value by name, not by number, so the two enums can change their numbering
            // independently.
            switch (orderByType)
            {
                case BEMLCardSettingCondition.OrderByType.None:
                    return BEExternalMasterRelationalSettingCondition.OrderByType.None;
                case BEMLCardSettingCondition.OrderByType.Id:
                    return BEExternalMasterRelationalSettingCondition.OrderByType.Id;
                default:
                    // Values outside the enum end here. Running Validate first reports them as a
                    // message instead.
                    throw AccExceptionFactory.CreateInvalidEnumException("OrderByType");
            }
        }

        /// <summary>
        /// MLカード連携情報の検索条件を外部連携情報の検索条件に変換する
        /// </summary>
        /// <returns>変換した外部連携情報の検索条件</returns>
        private List<BEExternalMasterRelationalSettingElementCondition> ConvertToExternalMasterRelationalSettingElementCondition()
        {
            //SystemId
            var beElements = new List<BEExternalMasterRelationalSettingElementCondition>();
            // Each element condition is added only when its operator is not None. Fields never set
            // add nothing, and an empty list places no element filter.
            if (this.SystemIdOperator != WhereQueryOperator.None)
            {
                // Only SystemId is filtered. IndustryType from BEMLCardSetting has no condition
                // here, so matching relies on ExternalMasterType being MLCard.
                beElements.Add(this.CreateExternalMasterRelationalSettingElementCondition(
                                    ExternalMasterRelationalInformationType.ExternalMasterId
                                    , BEMLCardSetting.ExternalMasterIdDetailType.SystemId
                                    , this.SystemId, this.SystemIdCollection, this.SystemIdOperator));
            }
            //口座種別
            if (this.TypeOperator != WhereQueryOperator.None)
            {
                // Uses the string overload, so the text goes into StringValue and NumberValue is
                // left unset.
                beElements.Add(this.CreateExternalMasterRelationalSettingElementCondition(
                                    ExternalMasterRelationalInformationType.ExternalMasterInfo
                                    , BEMLCardSetting.ExternalMasterInfoDetailType.Type
                                    , this.Type, this.TypeOperator));
            }
            //カード名
            if (this.NameOperator != WhereQueryOperator.None)
            {
                // The card name also uses the string overload, under the ExternalMasterInfo Name
                // detail type.
                beElements.Add(this.CreateExternalMasterRelationalSettingElementCondition(
                                    ExternalMasterRelationalInformationType.ExternalMasterInfo
                                    , BEMLCardSetting.ExternalMasterInfoDetailType.Name
                                    , this.Name, this.NameOperator));
            }
            //MLカード口座取込
            if (this.UsingJournalReceiveOperator != WhereQueryOperator.None)
            {
                // true becomes 1 and false becomes 0, the same numbers BEMLCardSetting writes for
                // this flag.
                beElements.Add(this.CreateExternalMasterRelationalSettingElementCondition(
                                    ExternalMasterRelationalInformationType.SettingInfo
                                    , BEMLCardSetting.SettingInfoDetailType.UsingJournalReceive
                                    , Convert.ToInt32(this.UsingJournalReceive), this.UsingJournalReceiveOperator));
            }
            // A new list is returned on each call, in the order SystemId, Type, Name,
            // UsingJournalReceive.
            return beElements;
        }

        /// <summary>
        /// 連携情報の検索条件を作成します。
        /// </summary>
        /// <param name="informationType">設定種別</param>
        /// <param name="detailType">設定詳細種別</param>
        /// <param name="numberValue">比較対象となる数字の値</param>
        /// <param name="numberValueOperator">比較する数字の値の演算子</param>
        /// <returns>作成した連携情報の検索条件</returns>
        private BEExternalMasterRelationalSettingElementCondition CreateExternalMasterRelationalSettingElementCondition(ExternalMasterRelationalInformationType informationType
                                                                                                                        , Int16 detailType
                                                                                                                        , Int32 numberValue
                                                                                                                        , WhereQueryOperator numberValueOperator)
        {
            // The single-value overload forwards with a null collection, so only numberValue takes
            // part in the condition.
            return this.CreateExternalMasterRelationalSettingElementCondition(informationType, detailType, numberValue, null, numberValueOperator);
        }

        /// <summary>
        /// 連携情報の検索条件を作成します。
        /// </summary>
        /// <param name="informationType">設定種別</param>
        /// <param name="detailType">設定詳細種別</param>
        /// <param name="numberValue">比較対象となる数字の値</param>
        /// <param name="numberValueCollection">比較対象となる数字リスト</param>
        /// <param name="numberValueOperator">比較する数字の値の演算子</param>
        /// <returns>作成した連携情報の検索条件</returns>
        private BEExternalMasterRelationalSettingElementCondition CreateExternalMasterRelationalSettingElementCondition(ExternalMasterRelationalInformationType informationType
                                                                                                                        , Int16 detailType
                                                                                                                        , Int32 numberValue
                                                                                                                        , List<Int32> numberValueCollection
                                                                                                                        , WhereQueryOperator numberValueOperator)
        {
            // InformationType and DetailType are always compared with Equal. Only the value's
            // operator comes from the caller.
            return new BEExternalMasterRelationalSettingElementCondition
            {
                InformationType = informationType
                , InformationTypeOperator = WhereQueryOperator.Equal
                , DetailType = detailType
                , DetailTypeOperator = WhereQueryOperator.Equal
                , NumberValue = numberValue
                , NumberValueCollection = numberValueCollection
                , NumberValueOperator = numberValueOperator
            };
        }

        /// <summary>
        /// 連携情報の検索条件を作成します。
        /// </summary>
        /// <param name="informationType">設定種別</param>
        /// <param name="detailType">設定詳細種別</param>
        /// <param name="stringValue">比較対象となる文字列</param>
        /// <param name="stringValueOperator">比較する文字列の演算子</param>
        /// <returns>作成した連携情報の検索条件</returns>
        private BEExternalMasterRelationalSettingElementCondition CreateExternalMasterRelationalSettingElementCondition(ExternalMasterRelationalInformationType informationType
                                                                                                                        , Int16 detailType
                                                                                                                        , String stringValue
                                                                                                                        , WhereQueryOperator stringValueOperator)
        {
            // String conditions set only StringValue and its operator, leaving the number fields
            // at their defaults.
            return new BEExternalMasterRelationalSettingElementCondition
            {
                InformationType = informationType
                , InformationTypeOperator = WhereQueryOperator.Equal
                , DetailType = detailType
                , DetailTypeOperator = WhereQueryOperator.Equal
                , StringValue = stringValue
                , StringValueOperator = stringValueOperator
            };
        }
        #endregion
    }
}
