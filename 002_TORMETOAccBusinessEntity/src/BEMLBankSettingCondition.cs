/*
 * Holds search criteria for bank settings and turns them into a generic
 * BEExternalMasterRelationalSettingCondition. Each filterable value is paired with a
 * WhereQueryOperator, and a value setter fills in EQUAL, or IN for a collection, only while that
 * operator is still NONE. Conversion emits an element condition only for operators other than
 * NONE, and it fixes the master type to MLBank. Each value is keyed by the same information type
 * and detail type constants BEMLBankSetting uses when writing elements. Validate reuses
 * BEMLBankSetting's static checks on the supplied values and stores the combined message for
 * GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEMLBankSettingConditionクラス
    /// </summary>
    [Serializable]
    public class BEMLBankSettingCondition : BusinessEntityBase
    {
        #region 並び替え
        /// <summary>
        /// 並び替え順列挙
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// なし
            /// </summary>
            None,

            /// <summary>
            /// Id
            /// </summary>
            Id,
        }

        /// <summary>
        /// 並び替え順
        /// </summary>
        public OrderByType OrderBy { get; set; } = OrderByType.Id;

        /// <summary>
        /// 並び替え方向
        /// 初期値：昇順
        /// </summary>
        public bool OrderByDirection { get; set; } = true;
        #endregion

        #region Id
        /// <summary>
        /// Backing field for Id; ValidateIdSingle treats 0 as not specified.
        /// </summary>
        private int m_Id;

        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                // The value is stored first, then the operator is defaulted. Whichever setter runs
                // first decides the operator: setting Id = 5 and then IdCollection leaves
                // IdOperator at EQUAL, not IN, unless IdOperator is assigned explicitly.
                m_Id = value;
                // An operator chosen by the caller is never overwritten, and assigning 0 still
                // switches a NONE operator to EQUAL.
                if (IdOperator == WhereQueryOperator.NONE)
                {
                    IdOperator = WhereQueryOperator.EQUAL; // 未設定だったら「＝」
                }
            }
        }

        /// <summary>
        /// Starts as an empty list rather than null; the setter can still replace it with null,
        /// which ValidateIdIndividual tolerates.
        /// </summary>
        private List<int> m_IdCollection = new List<int>();

        /// <summary>
        /// IdCollection
        /// </summary>
        public List<int> IdCollection
        {
            get
            {
                return m_IdCollection;
            }
            set
            {
                // The caller's list reference is kept, so later changes to that list show up in
                // this condition and in the converted one.
                m_IdCollection = value;
                if (IdOperator == WhereQueryOperator.NONE)
                {
                    IdOperator = WhereQueryOperator.IN; // 未設定だったら「IN」
                }
            }
        }

        /// <summary>
        /// Idの演算子
        /// </summary>
        public WhereQueryOperator IdOperator { get; set; }
        #endregion

        #region SystemId
        /// <summary>
        /// Second part of MLAccountId; Validate does not check it, and it is used only when
        /// building element conditions.
        /// </summary>
        private int m_SystemId;

        /// <summary>
        /// SystemId
        /// </summary>
        public int SystemId
        {
            get
            {
                return m_SystemId;
            }
            set
            {
                // Same defaulting as Id: EQUAL for the single value, IN for the collection, only
                // while SystemIdOperator is NONE.
                m_SystemId = value;
                if (SystemIdOperator == WhereQueryOperator.NONE)
                {
                    SystemIdOperator = WhereQueryOperator.EQUAL; // 未設定だったら「＝」
                }
            }
        }

        private List<int> m_SystemIdCollection = new List<int>();

        /// <summary>
        /// SystemIdCollection
        /// </summary>
        public List<int> SystemIdCollection
        {
            get
            {
                return m_SystemIdCollection;
            }
            set
            {
                m_SystemIdCollection = value;
                if (SystemIdOperator == WhereQueryOperator.NONE)
                {
                    SystemIdOperator = WhereQueryOperator.IN; // 未設定だったら「IN」
                }
            }
        }

        /// <summary>
        /// SystemIdの演算子
        /// </summary>
        public WhereQueryOperator SystemIdOperator { get; set; }
        #endregion

        #region BankName
        /// <summary>
        /// Null until set; the conversion decides whether to filter from BankNameOperator, not from
        /// this value.
        /// </summary>
        private string m_BankName;

        /// <summary>
        /// BankName
        /// </summary>
        public string BankName
        {
            get
            {
                return m_BankName;
            }
            set
            {
                // Assigning null still switches a NONE operator to EQUAL, so the null value is
                // then carried into the string element condition.
                m_BankName = value;
                if (BankNameOperator == WhereQueryOperator.NONE)
                {
                    BankNameOperator = WhereQueryOperator.EQUAL; // 未設定だったら「＝」
                }
            }
        }

        /// <summary>
        /// BankNameの演算子
        /// </summary>
        public WhereQueryOperator BankNameOperator { get; set; }
        #endregion

        #region BranchName
        private string m_BranchName;

        /// <summary>
        /// BranchName
        /// </summary>
        public string BranchName
        {
            get
            {
                return m_BranchName;
            }
            set
            {
                // Same operator defaulting as BankName.
                m_BranchName = value;
                if (BranchNameOperator == WhereQueryOperator.NONE)
                {
                    BranchNameOperator = WhereQueryOperator.EQUAL; // 未設定だったら「＝」
                }
            }
        }

        /// <summary>
        /// BranchNameの演算子
        /// </summary>
        public WhereQueryOperator BranchNameOperator { get; set; }
        #endregion

        #region Number
        private string m_Number;

        /// <summary>
        /// Number
        /// </summary>
        public string Number
        {
            get
            {
                return m_Number;
            }
            set
            {
                // Same operator defaulting as BankName.
                m_Number = value;
                if (NumberOperator == WhereQueryOperator.NONE)
                {
                    NumberOperator = WhereQueryOperator.EQUAL; // 未設定だったら「＝」
                }
            }
        }

        /// <summary>
        /// Numberの演算子
        /// </summary>
        public WhereQueryOperator NumberOperator { get; set; }
        #endregion

        #region UsingJournalReceive
        /// <summary>
        /// Sent later as 1 or 0, matching how BEMLBankSetting stores the flag.
        /// </summary>
        private bool m_UsingJournalReceive;

        /// <summary>
        /// 仕訳受入を許可する
        /// </summary>
        public bool UsingJournalReceive
        {
            get
            {
                return m_UsingJournalReceive;
            }
            set
            {
                // bool starts as false, so filtering on false needs either an explicit assignment
                // of false, which sets the operator, or a direct UsingJournalReceiveOperator
                // setting.
                m_UsingJournalReceive = value;
                if (UsingJournalReceiveOperator == WhereQueryOperator.NONE)
                {
                    UsingJournalReceiveOperator = WhereQueryOperator.EQUAL; // 未設定だったら「＝」
                }
            }
        }

        /// <summary>
        /// UsingJournalReceiveの演算子
        /// </summary>
        public WhereQueryOperator UsingJournalReceiveOperator { get; set; }
        #endregion

        #region UpdateTime
        private DateTime m_UpdateTime;

        /// <summary>
        /// UpdateTime
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
            set
            {
                // UpdateTime is passed to the container condition directly rather than as an
                // element, matching BEMLBankSetting, which keeps it on the container.
                m_UpdateTime = value;
                if (UpdateTimeOperator == WhereQueryOperator.NONE)
                {
                    UpdateTimeOperator = WhereQueryOperator.EQUAL; // 未設定だったら「＝」
                }
            }
        }

        /// <summary>
        /// UpdateTimeの演算子
        /// </summary>
        public WhereQueryOperator UpdateTimeOperator { get; set; }
        #endregion

        #region フィールド
        /// <summary>
        /// 不正メッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEMLBankSettingCondition()
        {
        }
        #endregion

        #region ICloneable
        /// <summary>
        /// オブジェクトの複製を作成する
        /// </summary>
        /// <param name="obj">新しいオブジェクトのコンストラクタの部分以外の初期化を行うオブジェクト</param>
        public void CopyTo(BEMLBankSettingCondition obj)
        {
            // All copying is left to the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトの複製を作成する
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public new BEMLBankSettingCondition Clone()
        {
            // Typed wrapper; the cast expects the base clone to produce this type.
            return (BEMLBankSettingCondition)base.Clone();
        }

        /// <summary>
        /// オブジェクトの複製を作成する(シリアライザ使用)
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public new BEMLBankSettingCondition CloneBySerializer()
        {
            // Typed wrapper over the base serializer clone.
            return (BEMLBankSettingCondition)base.CloneBySerializer();
        }
        #endregion

        #region IBusinessEntityBase
        /// <summary>
        /// 各要素を検証する
        /// </summary>
        /// <returns>true: 検証 成功、false: 検証 失敗</returns>
        public bool Validate()
        {
            // Each helper returns an empty string on success or a formatted message, so a non-zero
            // total length means at least one item failed.
            var messageList = new System.Text.StringBuilder();
            // Cleared first so a previous failure does not survive a successful run.
            m_InvalidMessage = string.Empty;

            // Only Id, the three text fields and OrderBy are checked; the SystemId,
            // UsingJournalReceive and UpdateTime values are not validated here.
            messageList.Append(ValidateId());
            messageList.Append(ValidateBankName());
            messageList.Append(ValidateBranchName());
            messageList.Append(ValidateNumber());
            messageList.Append(ValidateOrderByType());
            if (messageList.Length > 0)
            {
                m_InvalidMessage = messageList.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// IDの検証
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidateId()
        {
            // A single-value error is returned alone, and the collection is inspected only when Id
            // passes or is 0; Id = -1 with IdCollection {0} reports only the Id problem.
            string results = ValidateIdSingle();
            if (!string.IsNullOrEmpty(results))
            {
                return results;
            }

            results = ValidateIdIndividual();
            if (!string.IsNullOrEmpty(results))
            {
                return results;
            }

            return string.Empty;
        }

        /// <summary>
        /// Idの検証(単一)
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidateIdSingle()
        {
            // Any non-zero Id must satisfy BEMLBankSetting.ValidateId, so a negative Id is
            // rejected.
            if (Id != 0) // ０は「未指定」なので比較をスキップ
            {
                try
                {
                    BEMLBankSetting.ValidateId(Id, true, Id);
                }
                catch (TormetoBEException ex)
                {
                    // Formatted through MessageTool as a single-value condition error.
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Idの検証(配列)
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidateIdIndividual()
        {
            // A null collection counts as no ids.
            if (IdCollection != null)
            {
                // Stops at the first invalid entry: for {3, 0, -2} only the 0 is reported, because
                // in the collection 0 is not skipped and fails the 1-or-more rule.
                foreach (int id in IdCollection)
                {
                    try
                    {
                        BEMLBankSetting.ValidateId(id, true, id);
                    }
                    catch (TormetoBEException ex)
                    {
                        // Formatted as a per-item condition error, unlike the single-value form
                        // used for Id.
                        return MessageTool.CreateConditionErrorMessageIndividual(ex);
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// BankNameの検証
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidateBankName()
        {
            // Null or empty means not specified and is skipped. Since the null and empty checks
            // can then never fail, only the 255-character limit can produce an error here.
            if (!string.IsNullOrEmpty(BankName))
            {
                try
                {
                    BEMLBankSetting.ValidateBankName(BankName, true, BankName);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// BranchNameの検証
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidateBranchName()
        {
            // Skipped when null or empty; otherwise only the length limit applies.
            if (!string.IsNullOrEmpty(BranchName))
            {
                try
                {
                    BEMLBankSetting.ValidateBranchName(BranchName, true, BranchName);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Numberの検証
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidateNumber()
        {
            // Skipped when null or empty, so, as with BankName, only the length limit can fail.
            if (!string.IsNullOrEmpty(Number))
            {
                try
                {
                    BEMLBankSetting.ValidateNumber(Number, true, Number);
                }
                catch (TormetoBEException ex)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// OrderByTypeの検証
        /// </summary>
        /// <returns>検証結果</returns>
        private string ValidateOrderByType()
        {
            try
            {
                // OrderBy must be a defined OrderByType member; a cast value such as
                // (OrderByType)9 fails here.
                EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), "並び替え順", OrderBy);
            }
            catch (TormetoBEException ex)
            {
                // This message is formatted directly, followed by two line breaks, instead of
                // going through MessageTool.
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }

        /// <summary>
        /// 不正メッセージの取得
        /// </summary>
        /// <returns>不正メッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }
        #endregion

        /// <summary>
        /// BEMLBankSettingConditionをBEExternalMasterRelationalSettingConditionに変換
        /// </summary>
        /// <returns>BEExternalMasterRelationalSettingCondition</returns>
        internal BEExternalMasterRelationalSettingCondition ConvertToExternalMasterRelationalSettingCondition()
        {
            // IdCollection and IdOperator pass through unchanged, so whatever operator was chosen
            // here reaches the container condition as is.
            var beExternalMasterRelationalSettingCondition = new BEExternalMasterRelationalSettingCondition
            {
                Id = Id,
                IdCollection = IdCollection,
                IdOperator = IdOperator,
                ExternalMasterType = ExternalMasterType.MLBank, // ExternalMasterType固定
                ExternalMasterTypeOperator = WhereQueryOperator.EQUAL, // ExternalMasterType演算子固定
                ElementConditionCollection = ConvertToExternalMasterRelationalSettingElementCondition(),
                UpdateTime = UpdateTime,
                UpdateTimeOperator = UpdateTimeOperator,
                OrderBy = ConvertOrderByType(OrderBy),
                OrderByDirection = OrderByDirection,
            };

            return beExternalMasterRelationalSettingCondition;
        }

        /// <summary>
        /// BEMLBankSettingConditionのOrderByType変換
        /// </summary>
        /// <param name="orderByType">BEMLBankSettingConditionのOrderByType</param>
        /// <returns>BEExternalMasterRelationalSettingConditionのOrderByType</returns>
        private BEExternalMasterRelationalSettingCondition.OrderByType ConvertOrderByType(BEMLBankSettingCondition.OrderByType orderByType)
        {
            // Members are mapped one by one rather than cast. An undefined value such as
            // (OrderByType)9 reaches default and throws, though Validate would already have
            // reported it.
            switch (orderByType)
            {
                case OrderByType.None:
                    return BEExternalMasterRelationalSettingCondition.OrderByType.None;

                case OrderByType.Id:
                    return BEExternalMasterRelationalSettingCondition.OrderByType.Id;

                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("OrderByType");
            }
        }

        /// <summary>
        /// ExternalMasterRelationalSettingElementCondition作成
        /// </summary>
        /// <returns>ExternalMasterRelationalSettingElementCondition</returns>
        private List<BEExternalMasterRelationalSettingElementCondition> ConvertToExternalMasterRelationalSettingElementCondition()
        {
            // The list is empty when no element operator is set, leaving only the container-level
            // fields as criteria.
            var elementCondition = new List<BEExternalMasterRelationalSettingElementCondition>();

            // SystemId
            if (SystemIdOperator != WhereQueryOperator.NONE)
            {
                // SystemId is the only element filter given a collection, so only it can use IN
                // with a list; the text and flag filters go through overloads with no collection.
                elementCondition.Add(CreateExternalMasterRelationalSettingElementCondition(ExternalMasterRelationalInformationType.ExternalMasterId, BEMLBankSetting.ExternalMasterIdDetailType.SystemId, SystemId, SystemIdCollection, SystemIdOperator));
            }

            // BankName
            if (BankNameOperator != WhereQueryOperator.NONE)
            {
                elementCondition.Add(CreateExternalMasterRelationalSettingElementCondition(ExternalMasterRelationalInformationType.ExternalMasterInfo, BEMLBankSetting.ExternalMasterInfoDetailType.BankName, BankName, BankNameOperator));
            }

            // BranchName
            if (BranchNameOperator != WhereQueryOperator.NONE)
            {
                elementCondition.Add(CreateExternalMasterRelationalSettingElementCondition(ExternalMasterRelationalInformationType.ExternalMasterInfo, BEMLBankSetting.ExternalMasterInfoDetailType.BranchName, BranchName, BranchNameOperator));
            }

            // Number
            if (NumberOperator != WhereQueryOperator.NONE)
            {
                elementCondition.Add(CreateExternalMasterRelationalSettingElementCondition(ExternalMasterRelationalInformationType.ExternalMasterInfo, BEMLBankSetting.ExternalMasterInfoDetailType.Number, Number, NumberOperator));
            }

            // UsingJournalReceive
            if (UsingJournalReceiveOperator != WhereQueryOperator.NONE)
            {
                // true becomes 1 and false 0, the same encoding BEMLBankSetting writes.
                elementCondition.Add(CreateExternalMasterRelationalSettingElementCondition(ExternalMasterRelationalInformationType.SettingInfo, BEMLBankSetting.SettingInfoDetailType.UsingJournalReceive, Convert.ToInt32(UsingJournalReceive), UsingJournalReceiveOperator));
            }

            return elementCondition;
        }

        /// <summary>
        /// 数値タイプ外部連携絞込み項目生成
        /// </summary>
        /// <param name="informationType">外部連携情報区分</param>
        /// <param name="detailType">外部連携詳細区分</param>
        /// <param name="numberValue">比較値(単一)</param>
        /// <param name="numberValueOperator">比較方法(単一)</param>
        /// <returns>BEExternalMasterRelationalSettingElementCondition</returns>
        private BEExternalMasterRelationalSettingElementCondition CreateExternalMasterRelationalSettingElementCondition(ExternalMasterRelationalInformationType informationType, Int16 detailType, int numberValue, WhereQueryOperator numberValueOperator)
        {
            // Delegates with a null collection. The overload is chosen by the argument's static
            // type, so an int value lands here and a string value, even a null one, lands in the
            // string overload.
            return CreateExternalMasterRelationalSettingElementCondition(informationType, detailType, numberValue, null, numberValueOperator);
        }

        /// <summary>
        /// 数値タイプ外部連携絞込み項目生成
        /// </summary>
        /// <param name="informationType">外部連携情報区分</param>
        /// <param name="detailType">外部連携詳細区分</param>
        /// <param name="numberValue">比較値(単一)</param>
        /// <param name="numberValueCollection">比較値(配列)</param>
        /// <param name="numberValueOperator">比較方法</param>
        /// <returns>BEExternalMasterRelationalSettingElementCondition</returns>
        private BEExternalMasterRelationalSettingElementCondition CreateExternalMasterRelationalSettingElementCondition(ExternalMasterRelationalInformationType informationType, Int16 detailType, int numberValue, List<int> numberValueCollection, WhereQueryOperator numberValueOperator)
        {
            // Information type and detail type are fixed to EQUAL, so the condition targets
            // exactly one kind of element row; only the value comparison uses the caller's
            // operator.
            return new BEExternalMasterRelationalSettingElementCondition
            {
                InformationType = informationType,
                InformationTypeOperator = WhereQueryOperator.EQUAL, // 固定で「＝」
                DetailType = detailType,
                DetailTypeOperator = WhereQueryOperator.EQUAL, // 固定で「＝」
                NumberValue = numberValue,
                NumberValueCollection = numberValueCollection,
                NumberValueOperator = numberValueOperator,
            };
        }

        /// <summary>
        /// 文字列タイプ外部連携絞込み項目生成
        /// </summary>
        /// <param name="informationType">外部連携情報区分</param>
        /// <param name="detailType">外部連携詳細区分</param>
        /// <param name="stringValue">文字列</param>
        /// <param name="stringValueOperator">比較方法</param>
        /// <returns>BEExternalMasterRelationalSettingElementCondition</returns>
        private BEExternalMasterRelationalSettingElementCondition CreateExternalMasterRelationalSettingElementCondition(ExternalMasterRelationalInformationType informationType, Int16 detailType, string stringValue, WhereQueryOperator stringValueOperator)
        {
            // String form of the same condition; the number fields are left unset.
            return new BEExternalMasterRelationalSettingElementCondition
            {
                InformationType = informationType,
                InformationTypeOperator = WhereQueryOperator.EQUAL, // 固定で「＝」
                DetailType = detailType,
                DetailTypeOperator = WhereQueryOperator.EQUAL, // 固定で「＝」
                StringValue = stringValue,
                StringValueOperator = stringValueOperator,
            };
        }
    }
}
