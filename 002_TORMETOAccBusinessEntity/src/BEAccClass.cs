/*
 * Defines three serializable business entities for an accounting module: a fee-class master
 * record, a search condition for that master, and a journal error-message master that owns a list
 * of message entries. Each master pairs per-field static validators, which wrap framework checks
 * in ValidateItemHelper, with an instance Validate. Validate calls every validator in throwing
 * mode, catches TormetoBEException per field and joins the messages. The joined text goes into a
 * private field that GetInvalidMessage returns, so callers run Validate first and read the message
 * afterwards. String setters turn null into empty and trim trailing white space before any
 * validation sees the value.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    #region BusinessEntity

    #region 手数料情報データクラス

    /// <summary>
    /// 手数料情報データクラス BusinessEntity
    /// </summary>
    [Serializable]
    public class BEFeeClass : BusinessEntityBase, System.ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        #region Public685473a9-5235-4fe2-bcc3-e2a170354bc7

        /// <summary>
        /// Table name and display name are public constants; neither is read anywhere inside this
        /// class.
        /// </summary>
        public const string PhysicalTableName = "FeeClass";

        public const string MasterName = "手数料区分";

        /// <summary>
        /// Holds the joined error text from the last Validate call. Validate resets it to empty
        /// before checking, so a passing run clears an earlier failure; GetInvalidMessage returns
        /// it.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region ID 15a1ea92-c4cf-427c-8eea-1de6138e4b1b

        /// <summary>
        /// Captions are passed to the framework checks so that each error message names its field;
        /// the backing id starts at 0 until set.
        /// </summary>
        public const string IdCaption = "ID";
        private int m_Id;
        #endregion

        #region 名称 b68a77ce-ff3d-4611-91a5-de2249077dcd

        public const string NameCaption = "名称";
        /// <summary>
        /// Limit handed to CheckLength when Name is validated. The setter does not cut longer text,
        /// so an over-long name is only reported by Validate or ValidateName.
        /// </summary>
        public const int NameLength = 20;
        private string m_Name = string.Empty;
        #endregion

        #region 手数料範囲１ 5e0ad952-84d7-4c7b-be32-a6fe4d4150c4

        public const string FeeRange1Caption = "手数料範囲１";
        /// <summary>手数料の最小値・最大値(以下、同じ)</summary>
        public const decimal MinFeeMoney = 0;
        /// <summary>
        /// Bounds shared by all three fee amounts: ValidateFeeMoney1 to 3 compare against
        /// MinFeeMoney with CheckGreater and against MaxFeeMoney with CheckLessThan. Whether each
        /// end is inclusive is decided by those framework checks.
        /// </summary>
        public const decimal MaxFeeMoney = 99999;
        /// <summary>手数料範囲の最小値・最大値(以下、同じ)</summary>
        public const decimal MinFeeRangeMoney = 0;
        /// <summary>
        /// The same kind of pair for both fee ranges, used by ValidateFeeRange1 and
        /// ValidateFeeRange2.
        /// </summary>
        public const decimal MaxFeeRangeMoney = 99999;
        //decimal型の場合、ご利用になる[テキストボックス]は「numericEditAccAmt」を利用してください
        private decimal m_FeeRange1 = 30000;
        #endregion

        #region 手数料範囲２ bdcd2d80-f23d-40fd-936e-d35a3069297e

        public const string FeeRange2Caption = "手数料範囲２";
        //decimal型の場合、ご利用になる[テキストボックス]は「numericEditAccAmt」を利用してください
        private decimal m_FeeRange2 = 0;
        #endregion

        #region 手数料金額１ 44f6cad9-7431-4b40-9ce0-34bd37640bab

        public const string FeeMoney1Caption = "手数料金額１";
        //decimal型の場合、ご利用になる[テキストボックス]は「numericEditAccAmt」を利用してください
        private decimal m_FeeMoney1 = 0;
        #endregion

        #region 手数料金額２ af259095-c96c-41ec-85de-ff047a1f2fe7

        public const string FeeMoney2Caption = "手数料金額２";
        //decimal型の場合、ご利用になる[テキストボックス]は「numericEditAccAmt」を利用してください
        private decimal m_FeeMoney2 = 0;
        #endregion

        #region 手数料金額３ b88b1ce6-8a3a-4fab-94c6-ea60f0cab6b2

        public const string FeeMoney3Caption = "手数料金額３";
        //decimal型の場合、ご利用になる[テキストボックス]は「numericEditAccAmt」を利用してください
        private decimal m_FeeMoney3 = 0;
        #endregion

        #region 更新日付時間 73edd5f4-973c-4177-b6ce-0c1fd843a8e1

        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// Stored and returned without any check; neither Validate nor the static validators
        /// examine it.
        /// </summary>
        private System.DateTime m_UpdateTime;
        #endregion

        #region Static Validation c6f6815b-e4f9-487a-ad4b-795e8ea5ccbc

        #region Public Static Validation Methods 7f97eeb0-4dea-477e-823c-33b021b2db77

        /// <summary>
        ///IDの検証
        /// </summary>
        /// <param name="id">検証対象のID</param>
        /// <param name="throwOnError">検証エラーに伴って、例外をスローするかどうかを表すフラグ</param>
        /// <param name="tag">検証対象に設定されているタグ</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The check is wrapped in an Action so that ValidateItemHelper decides, from
            // throwOnError, how a failure is reported. Validate passes true and catches
            // TormetoBEException, and that is how the per-field messages are gathered.
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //ID
                BaseFramework.EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            }));
        }
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            // Three checks run in sequence: null, length against NameLength (20), then empty. If
            // one of them throws, the checks after it in the Action are not reached, so the first
            // failure decides the message for the field.
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //名称
                BaseFramework.EntityValidator.CheckNull(name, NameCaption, tag);
                BaseFramework.EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                BaseFramework.EntityValidator.CheckEmpty(name, NameCaption, tag);
            }));
        }
        /// <summary>
        ///手数料範囲１の検証
        /// </summary>
        /// <param name="feeRange1">検証対象の手数料範囲１</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateFeeRange1(decimal feeRange1, bool throwOnError, object tag)
        {
            // Lower bound by CheckGreater against MinFeeRangeMoney, upper bound by CheckLessThan
            // against MaxFeeRangeMoney. The range is not compared with FeeRange2 or with any fee
            // amount here.
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //範囲1
                BaseFramework.EntityValidator.CheckGreater(feeRange1, MinFeeRangeMoney, FeeRange1Caption, tag);
                BaseFramework.EntityValidator.CheckLessThan(feeRange1, MaxFeeRangeMoney, FeeRange1Caption, tag);
            }));
        }
        /// <summary>
        ///手数料範囲２の検証
        /// </summary>
        /// <param name="feeRange2">検証対象の手数料範囲２</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateFeeRange2(decimal feeRange2, bool throwOnError, object tag)
        {
            // Same bounds as FeeRange1; no check here relates the two ranges to each other.
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //範囲２
                BaseFramework.EntityValidator.CheckGreater(feeRange2, MinFeeRangeMoney, FeeRange2Caption, tag);
                BaseFramework.EntityValidator.CheckLessThan(feeRange2, MaxFeeRangeMoney, FeeRange2Caption, tag);
            }));
        }
        /// <summary>
        ///手数料金額１の検証
        /// </summary>
        /// <param name="feeMoney1">検証対象の手数料金額１</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateFeeMoney1(decimal feeMoney1, bool throwOnError, object tag)
        {
            // Fee amounts are checked only against MinFeeMoney and MaxFeeMoney, independently of
            // the ranges. FeeMoney2 and FeeMoney3 repeat this pattern with their own captions.
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //金額１
                BaseFramework.EntityValidator.CheckGreater(feeMoney1, MinFeeMoney, FeeMoney1Caption, tag);
                BaseFramework.EntityValidator.CheckLessThan(feeMoney1, MaxFeeMoney, FeeMoney1Caption, tag);
            }));
        }
        /// <summary>
        ///手数料金額２の検証
        /// </summary>
        /// <param name="feeMoney2">検証対象の手数料金額２</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateFeeMoney2(decimal feeMoney2, bool throwOnError, object tag)
        {
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //金額２
                BaseFramework.EntityValidator.CheckGreater(feeMoney2, MinFeeMoney, FeeMoney2Caption, tag);
                BaseFramework.EntityValidator.CheckLessThan(feeMoney2, MaxFeeMoney, FeeMoney2Caption, tag);
            }));
        }
        /// <summary>
        ///手数料金額３の検証
        /// </summary>
        /// <param name="feeMoney3">検証対象の手数料金額３</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateFeeMoney3(decimal feeMoney3, bool throwOnError, object tag)
        {
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //金額３
                BaseFramework.EntityValidator.CheckGreater(feeMoney3, MinFeeMoney, FeeMoney3Caption, tag);
                BaseFramework.EntityValidator.CheckLessThan(feeMoney3, MaxFeeMoney, FeeMoney3Caption, tag);
            }));
        }
        #endregion

        #region Public Instance Validation Methods c1b88a55-5cf5-4465-bf80-b6c51f8bb528

        /// <summary>
        /// BusinessEntity全体の検証
        /// </summary>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public bool Validate()
        {
            // Collects one line per failing field instead of stopping at the first. Each validator
            // runs in its own try, so a failure in Id still lets Name, the ranges and the amounts
            // be checked.
            System.Text.StringBuilder invalidMessage = new System.Text.StringBuilder();
            // Cleared before any check, so after a passing run GetInvalidMessage no longer returns
            // text from an earlier call.
            this.m_InvalidMessage = string.Empty;
            try
            {
                // The field value itself is passed as tag, as in every call below.
                ValidateId(this.Id, true, this.Id);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                ValidateFeeRange1(this.FeeRange1, true, this.FeeRange1);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                ValidateFeeRange2(this.FeeRange2, true, this.FeeRange2);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                ValidateFeeMoney1(this.FeeMoney1, true, this.FeeMoney1);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                ValidateFeeMoney2(this.FeeMoney2, true, this.FeeMoney2);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                ValidateFeeMoney3(this.FeeMoney3, true, this.FeeMoney3);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            // Any appended line means at least one field failed. For example, a failing Id and
            // FeeMoney2 leave two lines, in that order, and the method returns false.
            if (0 < invalidMessage.Length)
            {
                this.m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }
        #endregion
        #endregion

        #region Public Properties 447b3278-c9c0-48da-bef9-9ab1c6e385fe

        /// <summary>
        /// Plain storage: any int is accepted here, and the range applies only through ValidateId.
        /// </summary>
        [ToStringParameter()]
        public int Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                this.m_Id = value;
            }
        }
        [ToStringParameter()]
        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                // Null becomes empty and trailing white space is removed, because TrimEnd with an
                // empty array trims white space. So Name is never null, "Bank  " is stored as
                // "Bank", and leading spaces are kept.
                this.m_Name = (value ?? string.Empty).TrimEnd(Array.Empty<char>());
            }
        }
        /// <summary>
        /// Range and amount setters store any decimal; bounds apply only when Validate or the
        /// static validators run. FeeRange1 starts at 30000 and the other four at 0.
        /// </summary>
        public decimal FeeRange1
        {
            get
            {
                return this.m_FeeRange1;
            }
            set
            {
                this.m_FeeRange1 = value;
            }
        }
        public decimal FeeRange2
        {
            get
            {
                return this.m_FeeRange2;
            }
            set
            {
                this.m_FeeRange2 = value;
            }
        }
        public decimal FeeMoney1
        {
            get
            {
                return this.m_FeeMoney1;
            }
            set
            {
                this.m_FeeMoney1 = value;
            }
        }
        public decimal FeeMoney2
        {
            get
            {
                return this.m_FeeMoney2;
            }
            set
            {
                this.m_FeeMoney2 = value;
            }
        }
        public decimal FeeMoney3
        {
            get
            {
                return this.m_FeeMoney3;
            }
            set
            {
                this.m_FeeMoney3 = value;
            }
        }
        /// <summary>
        /// Stored as given; no validator here reads it.
        /// </summary>
        public System.DateTime UpdateTime
        {
            get
            {
                return this.m_UpdateTime;
            }
            set
            {
                this.m_UpdateTime = value;
            }
        }

        /// <summary>
        /// Returns the text left by the last Validate call: empty before any call and after a pass.
        /// </summary>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }
        #endregion

        #region Public Methods d0a3e4e4-bf7f-462b-b7aa-b3243c38a954

        /// <summary>
        /// 指定したインスタンスの内容を、このインスタンスにコピーします。
        /// </summary>
        /// <param name="obj">コピー元のインスタンス</param>
        public void CopyTo(BEFeeClass obj)
        {
            // Delegates to the base class; this overload only narrows the parameter type.
            base.CopyTo(obj);
        }
        /// <summary>
        /// インスタンスを複製し、新しいインスタンスを生成します。
        /// </summary>
        /// <returns>新しく生成したインスタンス</returns>
        public BEFeeClass Clone()
        {
            // Casts the base clone to this type so callers need no cast of their own.
            return (BEFeeClass)base.Clone();
        }
        #endregion

        #region Public Properties c02fd670-57ef-475e-82f1-c18ba7b3f24f

        public string DisplayEntity
        {
            get
            {
                // Builds the label from Name only. Name "Standard" gives "手数料区分 [Standard]", and
                // an empty Name gives "手数料区分 []".
                System.Text.StringBuilder entityString = new System.Text.StringBuilder();
                entityString.Append("手数料区分 [");
                entityString.Append(this.Name);
                entityString.Append("]");
                return entityString.ToString();
            }
        }
        #endregion
    }
    #endregion

    #region 手数料情報検索条件クラス

    /// <summary>
    /// 手数料情報検索条件クラス
    /// </summary>
    [Serializable]
    public class BEFeeClassCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region Public OrderByType 397c64f3-f6c0-43a6-9ec4-269eefe84edb
        /// <summary>
        /// Sort keys for a search, with None as 0 and Name as 1. m_OrderBy defaults to Name, and
        /// ValidateOrderByType checks the stored value with CheckEnum.
        /// </summary>
        public enum OrderByType
        {
            None = 0,
            Name = 1
        }
        #endregion
        #region Instance Variables de052fce-aab1-41bf-bc29-273070a2e1b7

        /// <summary>
        /// Each filtered column has a single value, a list for set queries and an operator. The
        /// operator starts at None and is filled in by the first value or list setter, as the Id
        /// and IdCollection setters show.
        /// </summary>
        private int m_Id;
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;
        private List<int> m_IdCollection = new List<int>();
        private string m_Name;
        private WhereQueryOperator m_NameOperator = WhereQueryOperator.None;
        private List<string> m_NameCollection = new List<string>();
        /// <summary>
        /// Results default to ordering by Name with the direction flag set to true; this class only
        /// stores the flag.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Name;
        private bool m_OrderByDirection = true;

        /// <summary>
        /// Filled by Validate and read through GetInvalidMessage.
        /// </summary>
        private string m_InvalidMessage = String.Empty;

        #endregion

        #region Constructors 12c1bf53-a0bd-4db4-8e03-4090e2e9f95f

        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
        public BEFeeClassCondition()
        {
            // 何もしない
        }

        /// <summary>
        /// エンティティー値を指定して、インスタンスを初期化します。
        /// </summary>
        /// <param name="entityValue">BusinessEntity</param>
        public BEFeeClassCondition(BEFeeClass entityValue)
        {
            // Copies only Id from the entity, and through the Id setter this sets IdOperator to
            // Detail. A null entityValue throws NullReferenceException.
            this.Id = entityValue.Id;
        }
        #endregion

        #region Public Properties c9769b37-938f-4001-ace4-ef38427060c6
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                // The operator is chosen only while it is still None, so the first setter called
                // wins. Setting IdCollection and then Id leaves In; setting Id first leaves
                // Detail. Assigning IdOperator directly overrides this choice, and assigning None
                // lets the next value setter choose again.
                m_Id = value;

                //条件演算子が未指定を想定しNoneを除いた中で一番若い番号をセット(detail is 1)
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.Detail;
                }
            }
        }
        public List<int> IdCollection
        {
            get
            {
                return m_IdCollection;
            }
            set
            {
                // Stores the list reference as given, including null; ValidateId treats a null
                // list as no list condition.
                m_IdCollection = value;

                //条件演算子が未指定を想定しNoneを除いた中で一番若い番号をセット(In is 11)
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator IdOperator
        {
            get
            {
                return m_IdOperator;
            }
            set
            {
                m_IdOperator = value;
            }
        }
        public string Name
        {
            get
            {
                // m_Name starts null, so the getter maps null to empty. ValidateName therefore
                // skips the single check for both null and empty names.
                if (this.m_Name == null)
                {
                    return String.Empty;
                }
                return this.m_Name;
            }
            set
            {
                // Unlike BEFeeClass.Name, the value is stored without trimming or null mapping;
                // Detail is picked only if NameOperator is still None.
                this.m_Name = value;
                //条件演算子が未指定を想定しNoneを除いた中で一番若い番号をセット(detail is 1)
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.Detail;
                }
            }
        }
        public List<string> NameCollection
        {
            get
            {
                return m_NameCollection;
            }
            set
            {
                // Same rule as IdCollection: In is chosen only when NameOperator is still None.
                m_NameCollection = value;

                //条件演算子が未指定を想定しNoneを除いた中で一番若い番号をセット(In is 11)
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.In;
                }
            }
        }
        public WhereQueryOperator NameOperator
        {
            get
            {
                return m_NameOperator;
            }
            set
            {
                m_NameOperator = value;
            }
        }

        /// <summary>
        /// Plain storage: any value cast to OrderByType can be stored here, and it is checked only
        /// when ValidateOrderByType runs.
        /// </summary>
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }
        public bool OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }
        #endregion

        /// <summary>
        /// Returns the text joined by the last Validate call.
        /// </summary>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        #region Public Methods
        /// <summary>
        /// 指定したインスタンスの内容を、このインスタンスにコピーします。
        /// </summary>
        /// <param name="obj">コピー元のインスタンス</param>
        public void CopyTo(BEFeeClassCondition obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// インスタンスを複製し、新しいインスタンスを生成します。
        /// </summary>
        /// <returns>新しく生成したインスタンス</returns>
        public BEFeeClassCondition Clone()
        {
            return (BEFeeClassCondition)base.Clone();
        }
        #endregion

        #region Public Validation Methods 205e2e26-3824-4814-905f-989daba2b3b7
        /// <summary>
        /// BusinessEntity全体の検証
        /// </summary>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public bool Validate()
        {
            System.Text.StringBuilder invalidMessage = new System.Text.StringBuilder();
            this.m_InvalidMessage = string.Empty;
            // Each helper returns an empty string when its part passes, so the builder is
            // non-empty only when some check failed. All three helpers run regardless of earlier
            // failures.
            invalidMessage.Append(this.ValidateId());
            invalidMessage.Append(this.ValidateName());
            invalidMessage.Append(ValidateOrderByType());

            if (0 < invalidMessage.Length)
            {
                this.m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }
        #region ValidateId
        /// <summary>
        /// Runs in two stages. A non-zero Id is checked first, and if it fails the method returns
        /// at once without looking at the list; an Id of 0 counts as unset and skips this stage.
        /// The list is then scanned up to its first failing element.
        /// </summary>
        private string ValidateId()
        {
            string message = string.Empty;

            //Idの単数項目チェック
            if (this.Id != 0)
            {
                try
                {
                    // The tag is null here, and a failure is turned into text by
                    // MessageTool.CreateConditionErrorMessageSingle.
                    BEFeeClass.ValidateId(this.Id, true, null);//単項目の詳細情報はStatic Validation Methodsに記載 IDが0より大きいこと。
                }
                catch (TORMETO.BaseFramework.TormetoBEException tormetoBEExc)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(tormetoBEExc);
                    return message;
                }
            }

            //Idの複数項目チェック
            if (this.IdCollection == null)
            {
                // A null list is allowed and means no list condition. An empty list also passes,
                // because FindIndex returns -1.
                return string.Empty;
            }
            else if (this.IdCollection.FindIndex(delegate (System.Int32 id)
            {
                // The predicate returns true on the first id that fails and saves its message in
                // the captured variable, and FindIndex then stops. For a list {5, x, y} where x
                // fails, y is never checked and only x's message is returned.
                try
                {
                    BEFeeClass.ValidateId(id, true, null);//単項目の詳細情報はStatic Validation Methodsに記載 IDが0より大きいこと。
                    return false;
                }
                catch (BaseFramework.TormetoBEException tormetoBEExc)
                {
                    // List elements use CreateConditionErrorMessageIndividual, while the lone
                    // value above uses the Single variant.
                    message = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEExc);
                    return true;
                }
            }) != -1)
            {
                return message;
            }
            return string.Empty;
        }
        #endregion

        #region ValidateName
        /// <summary>
        /// Same two stages as ValidateId. Null and empty Name both skip the single check, because
        /// the getter maps null to empty.
        /// </summary>
        private string ValidateName()
        {
            string message = string.Empty;

            //Nameの単数項目チェック
            if (!string.IsNullOrEmpty(this.Name))
            {
                try
                {
                    BEFeeClass.ValidateName(this.Name, true, null);//単項目の詳細情報はStatic Validation Methodsに記載 Nameが空でないこと。
                }
                catch (TORMETO.BaseFramework.TormetoBEException tormetoBEExc)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(tormetoBEExc);
                    return message;
                }
            }

            //Nameの複数項目チェック
            if (this.NameCollection == null)
            {
                return string.Empty;
            }
            else if (this.NameCollection.FindIndex(delegate (System.String name)
            {
                // Elements are passed as stored, so a null or empty element reaches
                // BEFeeClass.ValidateName and its null and empty checks.
                try
                {
                    BEFeeClass.ValidateName(name, true, null);//単項目の詳細情報はStatic Validation Methodsに記載 Nameが空でないこと。
                    return false;
                }
                catch (BaseFramework.TormetoBEException tormetoBEExc)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(tormetoBEExc);
                    return true;
                }
            }) != -1)
            {
                return message;
            }
            return string.Empty;
        }
        #endregion

        #region ValidateOrderByType
        /// <summary>
        /// 並び替え順を検証します。
        /// </summary>
        /// <returns>異常時はエラーメッセージ、正常時は空文字列を返す</returns>
        private string ValidateOrderByType()
        {
            // Unlike ValidateId and ValidateName, the message is taken straight from the exception
            // and followed by two line breaks instead of being formatted by MessageTool.
            string message = string.Empty;
            try
            {
                // "並び替え順" is the caption shown in the error.
                BaseFramework.EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TORMETO.BaseFramework.TormetoBEException tormetoBEExc)
            {
                return tormetoBEExc.Message + "\r\n\r\n";
            }
            return string.Empty;
        }
        #endregion
        #endregion
    }
    #endregion

    #region 伝票エラーメッセージマスタクラス
    /// <summary>
    /// 伝票エラーメッセージマスタクラス BusinessEntity
    /// </summary>
    [Serializable]
    public class BEJournalErrorMessage : BusinessEntityBase, IMasterCodeAndName, IMasterCode, IMasterName, IReferenceMgrId, Acc.BusinessEntity.Interfaces.IMasterKana, System.ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime, IStandardMasterEntity
    {
        #region Public 4323a1ac-d28a-4dbb-9913-a43699e4e1da
        /// <summary>
        /// Auto-property that the constructor sets to a new list. Its setter is public, so it can
        /// be replaced or set to null; ValidateJournalErrorMessageEntryList runs CheckNull on it
        /// first.
        /// </summary>
        public List<BEJournalErrorMessageEntry> JournalErrorMessageEntryList { get; set; }
        /// <summary>
        /// Built with string.Format from TermTool when the type initialises, which is why it is
        /// static readonly rather than const.
        /// </summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
        public const string JournalErrorMessageEntryListCaption = "伝票エラーメッセージ内容リスト";
        #endregion
        #region Instance Variables ac5957e7-7fb8-47a5-8cda-d2d028dcb95b
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// Starts at 0; ValidateMgrId checks it with CheckGreater against 0.
        /// </summary>
        private int m_MgrId = 0;
        #endregion
        #region Constructors 5a49c379-90b3-4964-a88c-cb4e83489621
        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
        public BEJournalErrorMessage()
        {
            // A fresh instance has an empty list, which the loop in
            // ValidateJournalErrorMessageEntryList passes over without checking any entry.
            JournalErrorMessageEntryList = new List<BEJournalErrorMessageEntry>();
        }
        #endregion

        #region Public Properties 41609e33-b3f1-462c-a50a-2fa0fb140435
        [ToStringParameter()]
        public int MgrId
        {
            get
            {
                return this.m_MgrId;
            }
            set
            {
                this.m_MgrId = value;
            }
        }

        #endregion
        #region Public Static 43bc5f4d-4e02-4ba6-a841-2f48b0df38c4

        public const string PhysicalTableName = "JournalErrorMessage";

        public const string MasterName = "伝票エラーメッセージ";

        #endregion

        #region ID d4afa023-7774-4038-ac4c-89ab5aa73549

        public const string IdCaption = "ID";
        private int m_Id;
        #endregion

        #region コード f8398256-8c69-45f9-b4eb-6579b48dc422

        public const string CodeCaption = "コード";
        /// <summary>
        /// CodeLength (4) is the limit passed to CheckLength; KanaLength 5, NameLength 34 and
        /// MessageLength 256 play the same role for their fields.
        /// </summary>
        public const int CodeLength = 4;
        private string m_Code = string.Empty;
        #endregion

        #region ｶﾅ索引 29dfe0af-1361-49bd-b102-bea4027cacca

        public const string KanaCaption = "ｶﾅ索引";
        public const int KanaLength = 5;
        private string m_Kana = string.Empty;
        #endregion

        #region 名称 7060dc07-f262-485f-bfa3-f59a89545c77

        public const string NameCaption = "名称";
        public const int NameLength = 34;
        private string m_Name = string.Empty;
        #endregion

        #region 使用区分 ecd3f5d9-768f-4cef-8aaa-9101b85747c6

        public const string UseModeCaption = "使用区分";
        /// <summary>
        /// Defaults to true and is not examined by Validate.
        /// </summary>
        private bool m_UseMode = true;
        #endregion

        #region メッセージ 27a1eea8-ee1f-423e-87a1-e8ec07eff005

        public const string MessageCaption = "メッセージ";
        public const int MessageLength = 256;
        private string m_Message = string.Empty;
        #endregion

        #region 更新日付時間 ad3b0b80-bc17-49f2-a08d-48c967587579

        public const string UpdateTimeCaption = "更新日付時間";
        private System.DateTime m_UpdateTime;
        #endregion

        #region Static Validation 5b624717-6336-440d-9081-790393d9fae7
        #region Public Static Validation Methods 02b2915e-4155-4d32-bc5b-1b4d15f1b3ce
        /// <summary>
        ///IDの検証
        /// </summary>
        /// <param name="id">検証対象のID</param>
        /// <param name="throwOnError">検証エラーに伴って、例外をスローするかどうかを表すフラグ</param>
        /// <param name="tag">検証対象に設定されているタグ</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //ID
                BaseFramework.EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            }));
        }
        /// <summary>
        ///コードの検証
        /// </summary>
        /// <param name="code">検証対象のコード</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateCode(string code, bool throwOnError, object tag)
        {
            // Six checks run in order: null, length against CodeLength, empty, half-width
            // characters, the alphanumeric pattern, then AccEntityValidator.CheckSpace. A check
            // that throws keeps the later ones from running.
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //コード
                BaseFramework.EntityValidator.CheckNull(code, CodeCaption, tag);
                BaseFramework.EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                BaseFramework.EntityValidator.CheckEmpty(code, CodeCaption, tag);
                BaseFramework.EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
                // The pattern is built from the code's own length, so "AB12" yields
                // "[0-9a-zA-Z]{4}". Because it is built inside the Action, code.Length is read
                // only when the Action runs, after the null, length, empty and half-width checks.
                BaseFramework.EntityValidator.CheckStringByRegex(code, "[0-9a-zA-Z]{" + code.Length.ToString() + "}", CodeCaption, tag);
                AccEntityValidator.CheckSpace(code, CodeCaption, tag);
            }));
        }
        /// <summary>
        ///ｶﾅ索引の検証
        /// </summary>
        /// <param name="kana">検証対象のｶﾅ索引</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateKana(string kana, bool throwOnError, object tag)
        {
            // There is no CheckEmpty call here. The checks are null, length against KanaLength and
            // half-width characters.
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //カナ
                BaseFramework.EntityValidator.CheckNull(kana, KanaCaption, tag);
                BaseFramework.EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                BaseFramework.EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
            }));
        }
        /// <summary>
        ///名称の検証
        /// </summary>
        /// <param name="name">検証対象の名称</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //名称
                BaseFramework.EntityValidator.CheckNull(name, NameCaption, tag);
                BaseFramework.EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                BaseFramework.EntityValidator.CheckEmpty(name, NameCaption, tag);
            }));
        }
        /// <summary>
        ///会計区分IDの検証
        /// </summary>
        /// <param name="mgrId">検証対象の会計区分ID</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            // Uses MgrIdCaption so the message names the field with the term taken from TermTool.
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //会計区分ID
                BaseFramework.EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
            }));
        }
        /// <summary>
        ///メッセージの検証
        /// </summary>
        /// <param name="message">検証対象のメッセージ</param>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public static bool ValidateMessage(string message, bool throwOnError, object tag)
        {
            // Same null, length and empty sequence as Name, with MessageLength (256) as the limit.
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                //メッセージ
                BaseFramework.EntityValidator.CheckNull(message, MessageCaption, tag);
                BaseFramework.EntityValidator.CheckLength(message, MessageLength, MessageCaption, tag);
                BaseFramework.EntityValidator.CheckEmpty(message, MessageCaption, tag);
            }));
        }
        #endregion

        #region Public Instance Validation Methods 9b3dd4da-bc9d-4fad-b72e-9b83ec97ac2d
        /// <summary>
        /// BusinessEntity全体の検証
        /// </summary>
        /// <returns>===true:検証OK,===false:検証NG,単行取引:true</returns>
        public bool Validate()
        {
            // Same collect-every-failure scheme as BEFeeClass.Validate, over seven checks in the
            // order Id, Code, Kana, Name, MgrId, Message and the entry list. UseMode and
            // UpdateTime are not checked.
            System.Text.StringBuilder invalidMessage = new System.Text.StringBuilder();
            this.m_InvalidMessage = string.Empty;
            try
            {
                ValidateId(this.Id, true, this.Id);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                ValidateCode(this.Code, true, this.Code);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                ValidateKana(this.Kana, true, this.Kana);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                ValidateMessage(this.Message, true, this.Message);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            try
            {
                // The list is passed as its own tag. A failure here adds one line however many
                // entries are bad, because the loop stops at the first bad entry.
                ValidateJournalErrorMessageEntryList(this.JournalErrorMessageEntryList, true, this.JournalErrorMessageEntryList);
            }
            catch (BaseFramework.TormetoBEException exc)
            {
                invalidMessage.AppendLine(exc.Message);
            }
            if (0 < invalidMessage.Length)
            {
                this.m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }
        public static bool ValidateJournalErrorMessageEntryList(List<BEJournalErrorMessageEntry> messageEntryList,
            bool throwOnError, object tag)
        {
            return BaseFramework.BusinessEntityBase.ValidateItemHelper(throwOnError, new Action(() =>
            {
                BaseFramework.EntityValidator.CheckNull(messageEntryList, JournalErrorMessageEntryListCaption, tag);
                // CheckNull comes before the loop because the loop reads messageEntryList.Count.
                for (int i = 0; i < messageEntryList.Count; i++)
                {
                    var entry = messageEntryList[i];
                    // A null element is checked before entry.Validate is called on it.
                    BaseFramework.EntityValidator.CheckNull(entry, "伝票エラーメッセージ内容", tag);
                    // Each entry runs its own Validate. The first entry that returns false ends
                    // the loop with an exception carrying its zero-based index, so a bad third
                    // entry gives index 2 and later entries are not checked.
                    if (!entry.Validate())
                    {
                        throw new TormetoBEException(string.Format("index {0} 番目の伝票エラーメッセージ内容が不正です。", i));
                    }
                }
            }));
        }
        #endregion
        #endregion

        #region

        /// <summary>
        /// Plain storage for Id; ValidateId applies the range check only when validation runs.
        /// </summary>
        [ToStringParameter()]
        public int Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                this.m_Id = value;
            }
        }
        [ToStringParameter()]
        public string Code
        {
            get
            {
                return this.m_Code;
            }
            set
            {
                // Code, Kana, Name and Message share the same handling: null becomes empty and
                // trailing white space is trimmed. So "A1  " is stored as "A1" before ValidateCode
                // sees it, and the length checks apply to the trimmed text.
                this.m_Code = (value ?? string.Empty).TrimEnd(Array.Empty<char>());
            }
        }
        public string Kana
        {
            get
            {
                return this.m_Kana;
            }
            set
            {
                this.m_Kana = (value ?? string.Empty).TrimEnd(Array.Empty<char>());
            }
        }
        [ToStringParameter()]
        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                this.m_Name = (value ?? string.Empty).TrimEnd(Array.Empty<char>());
            }
        }
        public bool UseMode
        {
            get
            {
                return this.m_UseMode;
            }
            set
            {
                this.m_UseMode = value;
            }
        }
        public string Message
        {
            get
            {
                return this.m_Message;
            }
            set
            {
                this.m_Message = (value ?? string.Empty).TrimEnd(Array.Empty<char>());
            }
        }
        public System.DateTime UpdateTime
        {
            get
            {
                return this.m_UpdateTime;
            }
            set
            {
                this.m_UpdateTime = value;
            }
        }

        /// <summary>
        /// Text left by the last Validate call, including any entry-list index message.
        /// </summary>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }
        #endregion

        #region Public Methods d011be65-1ecb-4aed-8620-ffba9f4dd1bb
        /// <summary>
        /// 指定したインスタンスの内容を、このインスタンスにコピーします。
        /// </summary>
        /// <param name="obj">コピー元のインスタンス</param>
        public void CopyTo(BEJournalErrorMessage obj)
        {
            // Delegates to the base class with a typed parameter.
            base.CopyTo(obj);
        }
        /// <summary>
        /// インスタンスを複製し、新しいインスタンスを生成します。
        /// </summary>
        /// <returns>新しく生成したインスタンス</returns>
        public BEJournalErrorMessage Clone()
        {
            // Casts the base clone to this type.
            return (BEJournalErrorMessage)base.Clone();
        }
        #endregion

        #region Public Properties 33cce03a-7a9f-4f71-9e35-d1b2612e9eb4

        public string DisplayEntity
        {
            get
            {
                // The label joins Code and Name with one space: Code "A001" and Name "Bad date"
                // give "伝票エラーメッセージ [A001 Bad date]". When both are empty the space stays, giving
                // "伝票エラーメッセージ [ ]".
                System.Text.StringBuilder entityString = new System.Text.StringBuilder();
                entityString.Append("伝票エラーメッセージ [");
                entityString.Append(this.Code);
                entityString.Append(" ");
                entityString.Append(this.Name);
                entityString.Append("]");
                return entityString.ToString();
            }
        }
        #endregion
    }
    #endregion

    #endregion
}
