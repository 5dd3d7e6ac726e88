/*
 * Holds one business master record and the rules for its fields. Property setters normalize text
 * on the way in: null becomes an empty string and trailing whitespace is trimmed. The public
 * static Validate* methods each check one raw value, so other code, such as the condition class,
 * can reuse them without an instance. The instance Validate runs every field check in turn and
 * collects all failure messages into one string for GetInvalidMessage, returning only true or
 * false. BEBuForApi is a flat carrier that copies a subset of the fields to and from BEBu and
 * stamps a fixed version number.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Text;
    using System.Xml.Serialization;
    using TORMETO.BaseFramework;
    using TORMETO.Acc.BusinessEntity.Interfaces;

    /// <summary>
    /// 事業情報を表すクラスです。
    /// </summary>
    /// <remarks>
    /// 主に事業に関する情報を取得、変更する場合に使用します。
    /// </remarks>
    [Serializable]
    public class BEBu : BusinessEntityBase, IDeleteFlag, IBuMasterLock, IMasterCodeAndName, IMasterName, IReferenceMgrId, IMasterKana, IMgrMasterLock, IAccIntId, ICloneable, IMasterEntity, IMasterExtendedCode, IEntityUpdateTime, IStandardMasterEntity
    {
        /// <summary>空のインスタンスです。</summary>
        internal static readonly BEBu Empty = new BEBu();

        #region Constants / Fields

        /// <summary>事業マスターの名前を表す文字列です。</summary>
        public const string ExceptionMasterName = "事業";

        /// <summary>事業マスター名を表す文字列です。</summary>
        public static readonly string MasterName = TermTool.事業;
        /// <summary>事業ID項目名を表す文字列です。</summary>
        public static readonly string IdCaption = string.Format("{0}ID", TermTool.事業);
        /// <summary>会計区分IDの項目名を表す文字列です。</summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
        /// <summary>事業コードの項目名を表す文字列です。</summary>
        public static readonly string CodeCaption = TermTool.事業コード;
        /// <summary>拡張事業コードの項目名を表す文字列です。</summary>
        public static readonly string ExtendedCodeCaption = string.Format("拡張{0}", TermTool.事業コード);
        /// <summary>事業名の項目名を表す文字列です。</summary>
        public static readonly string NameCaption = TermTool.事業名;
        /// <summary>作成更新事業IDの項目名を表す文字列です。</summary>
        public static readonly string OrgIdCaption = string.Format("更新元{0}ID", TermTool.事業);

        /// <summary>
        /// 事業コードの書式です。
        /// </summary>
        private const string CodePattern = "[0-9a-zA-Z｡-ﾟ ]+";
        /// <summary>物理テーブル名を表す文字列です。</summary>
        public const string PhysicalTableName = "Bu";

        /// <summary>
        /// ID項目を格納します。
        /// </summary>
        private int m_Id;

        /// <summary>
        /// 会計区分ID項目を格納します。
        /// </summary>
        private int m_MgrId;

        /// <summary>
        /// コード項目の長さです。
        /// </summary>
        public const int CodeLength = 6;

        /// <summary>
        /// 拡張コード項目の長さです。
        /// </summary>
        public const int ExtendedCodeLength = 20;

        /// <summary>
        /// 名前項目の長さです。
        /// </summary>
        public const int NameLength = 40;

        /// <summary>
        /// カナ項目の項目名を表す文字列です。
        /// </summary>
        public const string KanaCaption = "ｶﾅ索引";

        /// <summary>
        /// カナ項目の長さです。
        /// </summary>
        public const int KanaLength = 5;

        /// <summary>
        /// 削除可能フラグ項目の項目名を表す文字列です。
        /// </summary>
        public const string DeletableCaption = "削除可能フラグ";

        /// <summary>
        /// 更新元事業ID項目を格納します。
        /// </summary>
        private int m_OrgId;

        /// <summary>
        /// 更新日付時間項目の項目名を表す文字列です。
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// 更新日付時間項目を格納します。
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 無効メッセージを格納します。
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// コード項目を格納します。
        /// </summary>
        private string m_Code = string.Empty;

        /// <summary>
        /// 拡張コード項目を格納します。
        /// </summary>
        private string m_ExtendedCode = string.Empty;

        /// <summary>
        /// 名前項目を格納します。
        /// </summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// カナ名項目を格納します。
        /// </summary>
        private string m_Kana = string.Empty;

        /// <summary>
        /// 削除可能フラグ項目を格納します。
        /// </summary>
        private bool m_Deletable = true;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BEBu()
        {
            // A new entity starts with no business lock. ConvertEntity in BEBuForApi relies on
            // this default only until it overwrites BuLockType right after construction.
            this.BuLockType = MasterLockType.None;
            // BuGroup starts as null, and neither Validate nor BEBuForApi touches it, so anything
            // reading BuGroup must expect null.
            this.BuGroup = null;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// ID項目がゼロであるとエラーメッセージを返すので、ToStringで必ず表示させます。
        /// </summary>
        [ToStringParameter()]
        [XmlElement(Order = 0)]
        public int Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                // No range check happens here. A zero or negative Id is stored as given, and only
                // Validate or ValidateId rejects it.
                this.m_Id = value;
            }
        }

        /// <summary>
        /// 会計区分ID項目がゼロであるとエラーメッセージを返すので、ToStringで必ず表示させます。
        /// </summary>
        [ToStringParameter]
        public int MgrId
        {
            get
            {
                return this.m_MgrId;
            }
            set
            {
                // Stored unchecked. The lower bound is enforced only by ValidateMgrId, which
                // passes 1 to CheckGreater instead of the 0 used for Id and OrgId.
                this.m_MgrId = value;
            }
        }


        /// <summary>
        /// コード項目を取得/設定します。
        /// </summary>
        [ToStringParameter]
        [XmlElement(Order = 1)]
        public string Code
        {
            get
            {
                return this.m_Code;
            }
            set
            {
                // Null becomes an empty string and trailing whitespace is cut, so "A01  " is
                // stored as "A01". Leading spaces survive, and CheckCode's StartsWith test catches
                // them; its EndsWith test cannot fire for values set through this property.
                this.m_Code = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// 拡張コード項目を取得/設定します。
        /// </summary>
        [ToStringParameter()]
        [XmlIgnore]
        public string ExtendedCode
        {
            get
            {
                return this.m_ExtendedCode;
            }
            set
            {
                // Same normalization as Code. Because ExtendedCode is XmlIgnore, XmlSerializer
                // never writes or reads it, so it has to be carried some other way.
                this.m_ExtendedCode = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// 名前項目を取得/設定します。
        /// </summary>
        [ToStringParameter()]
        [XmlElement(Order = 2)]
        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                // Names are normalized the same way. A name made only of spaces becomes empty
                // here, and ValidateName then rejects it through CheckEmpty.
                this.m_Name = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// カナ名項目を取得/設定します。
        /// </summary>
        [XmlElement(Order = 3)]
        public string Kana
        {
            get
            {
                return this.m_Kana;
            }
            set
            {
                // Kana is normalized like the other strings but, unlike Code and Name, carries no
                // ToStringParameter attribute.
                this.m_Kana = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// 削除可能フラグ項目を取得/設定します。
        /// </summary>
        [XmlElement(Order = 4)]
        public bool Deletable
        {
            get { return this.m_Deletable; }
            // Defaults to true from the field initializer; Validate does not check it.
            set { this.m_Deletable = value; }
        }

        /// <summary>
        /// 更新元事業ID項目を取得/設定します。
        /// </summary>
        [ToStringParameter]
        [XmlIgnore]
        public int OrgId
        {
            get
            {
                return this.m_OrgId;
            }
            set
            {
                // Stored unchecked. ValidateOrgId applies the same CheckGreater bound of 0 as Id.
                this.m_OrgId = value;
            }
        }

        /// <summary>
        /// 簡易課税の事業区分（部門ごとに指定するとき）を取得または設定します。
        /// </summary>
        [XmlIgnore]
        public TaxCategory TaxCategory
        {
            get { return this.m_TaxCategory; }
            // TaxCategory is XmlIgnore, takes no part in Validate and is not copied by BEBuForApi,
            // so it keeps its Category1 default after a round trip through ConvertEntity.
            set { this.m_TaxCategory = value; }
        }
        private TaxCategory m_TaxCategory = TaxCategory.Category1;

        /// <summary>
        /// 更新日付時間項目を取得/設定します。
        /// </summary>
        [XmlElement(Order = 5)]
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            // No conversion or check is applied to the timestamp, and BEBuForApi copies it
            // unchanged in both directions.
            set { this.m_UpdateTime = value; }
        }

        /// <summary>
        /// 表示パターン用のプロパティです。<br />
        /// データモデルのIMasterEntityを実装しています。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Builds the text as the master name, a space, then code and name in brackets.
                // With Code "A01" and Name "Main" the result is MasterName followed by " [A01
                // Main]". An empty code still leaves its separating space, giving for example " [
                // Main]".
                StringBuilder retVal = new StringBuilder();
                retVal.AppendFormat("{0} [", BEBu.MasterName);
                retVal.Append(this.Code);
                retVal.Append(" ");
                retVal.Append(this.Name);
                retVal.Append("]");
                return retVal.ToString();
            }
        }
        #endregion Public Properties

        #region Static Public Methods
        /// <summary>
        /// 空のインスタンスか確認後、結果を返す
        /// </summary>
        public static bool IsNullOrEmpty(BEBu beBu)
        {
            // Either a null reference or the shared static Empty instance counts as empty here.
            return (beBu == null || beBu == BEBu.Empty);
        }


        /// <summary>
        /// ID項目の妥当性検証を行います。
        /// </summary>
        /// <param name="id">ID項目の値を指定します。</param>
        /// <param name="throwOnError">エラーの時、例外をスローさせるかどうか指定します。</param>
        /// <param name="tag">ヒープに保存されるコレクションのキーを指定します。</param>
        /// <returns>ID項目が正しければ<c>true</c>、正しくなければ<c>false</c>を返します。</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The check is wrapped in an Action and passed with throwOnError to
            // ValidateItemHelper, which produces the boolean result. CheckGreater receives 0 as
            // its bound, plus the caption and tag used for the message.
            return ValidateItemHelper(throwOnError, new Action(delegate
            { EntityValidator.CheckGreater(id, 0, BEBu.IdCaption, tag); }));
        }

        /// <summary>
        /// 会計区分ID項目の妥当性検証を行います。
        /// </summary>
        /// <param name="mgrId">会計区分ID項目の値を指定します。</param>
        /// <param name="throwOnError">エラーの時、例外をスローさせるかどうか指定します。</param>
        /// <param name="tag">ヒープに保存されるコレクションのキーを指定します。</param>
        /// <returns>会計区分ID項目が正しければ<c>true</c>、正しくなければ<c>false</c>を返します。</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            // Same wrapping as ValidateId, but the bound passed to CheckGreater is 1.
            return ValidateItemHelper(throwOnError, new Action(delegate
            { EntityValidator.CheckGreater(mgrId, 1, BEBu.MgrIdCaption, tag); }));
        }

        /// <summary>
        /// コード項目の妥当性検証を行います。
        /// </summary>
        /// <param name="code">コード項目の値を指定します。</param>
        /// <param name="throwOnError">エラーの時、例外をスローさせるかどうか指定します。</param>
        /// <param name="tag">ヒープに保存されるコレクションのキーを指定します。</param>
        /// <returns>コード項目が正しければ<c>true</c>、正しくなければ<c>false</c>を返します。</returns>
        /// <exception cref="TormetoBEStringNullException">文字がnullのときに発生する例外</exception>
        /// <exception cref="TormetoBEStringLengthException">文字が指定された文字数でないときに発生する例外</exception>
        /// <exception cref="TormetoBEStringEmptyException">空文字のときに発生する例外</exception>
        /// <exception cref="TormetoBEStringRegexException">正規表現と一致しないときに発生する例外</exception>
        public static bool ValidateCode(string code, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, new Action(delegate
            {
                // The checks run in this order, and the first one that throws ends the delegate,
                // so only one reason is reported per call. CheckNull comes first so that the later
                // steps, including CheckCode which reads target.Length, are reached only with a
                // non-null value.
                EntityValidator.CheckNull(code, BEBu.CodeCaption, tag);
                EntityValidator.CheckLength(code, CodeLength, BEBu.CodeCaption, tag);
                // Code must not be empty. ValidateExtendedCode skips this step, so an empty
                // extended code is allowed.
                EntityValidator.CheckEmpty(code, BEBu.CodeCaption, tag);
                EntityValidator.CheckHarfCharacters(code, BEBu.CodeCaption, tag);
                CheckCode(code, BEBu.CodeCaption, tag);
            }));
        }

        /// <summary>指定された文字列のコードの整合性をチェックします。</summary>
        /// <param name="target">文字列。</param>
        /// <param name="itemName">項目名。</param>
        private static void CheckCode(string target, string itemName, object tag)
        {
            // A new Regex is built from CodePattern on every call.
            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(CodePattern);
            // Match returns the first run of allowed characters: digits, ASCII letters, the
            // half-width kana named in the message, and space. If that run is shorter than the
            // string, some character lies outside the set. For "AB-1" the first run is "AB",
            // length 2 not 4, so it throws. "A B" matches all 3 characters and passes, while " AB"
            // and "AB " fail the space tests. An empty string matches with length 0 and passes
            // here.
            if (rgx.Match(target).Length != target.Length || target.StartsWith(" ") || target.EndsWith(" "))
            {
                string caption = itemName;
                // A blank item name only changes the message text; the exception still receives
                // the original itemName.
                if (string.IsNullOrEmpty(caption))
                {
                    caption = "この項目";
                }

                // '{0}に半角英数字、半角カナ、半角スペース(文字間のみ)以外を入力することはできません。'
                throw new TormetoBEStringRegexException(itemName, string.Format("{0}に半角英数字、半角カナ、半角スペース(文字間のみ)以外を入力することはできません。", caption), tag, CodePattern);
            }
        }


        /// <summary>
        /// 拡張コード項目の妥当性検証を行います。
        /// </summary>
        /// <param name="extendedCode">拡張コード項目の値を指定します。</param>
        /// <param name="throwOnError">エラーの時、例外をスローさせるかどうか指定します。</param>
        /// <param name="tag">ヒープに保存されるコレクションのキーを指定します。</param>
        /// <returns>拡張コード項目が正しければ<c>true</c>、正しくなければ<c>false</c>を返します。</returns>
        /// <exception cref="TormetoBEStringNullException">文字がnullのときに発生する例外</exception>
        /// <exception cref="TormetoBEStringLengthException">文字が指定された文字数を超えたときに発生する例外</exception>
        public static bool ValidateExtendedCode(string extendedCode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, new Action(delegate
            {
                // There is no CheckEmpty step here. An empty extended code reaches CheckCode,
                // which accepts it because the zero-length match equals the zero length.
                EntityValidator.CheckNull(extendedCode, BEBu.ExtendedCodeCaption, tag);
                EntityValidator.CheckLength(extendedCode, ExtendedCodeLength, BEBu.ExtendedCodeCaption, tag);
                EntityValidator.CheckHarfCharacters(extendedCode, BEBu.ExtendedCodeCaption, tag);
                // The same CodePattern as Code applies, so the extended code differs only in its
                // length limit, ExtendedCodeLength, and in allowing empty.
                CheckCode(extendedCode, BEBu.ExtendedCodeCaption, tag);
            }));
        }


        /// <summary>
        /// カナ項目の妥当性検証を行います。
        /// </summary>
        /// <param name="kana">カナ項目の値を指定します。</param>
        /// <param name="throwOnError">エラーの時、例外をスローさせるかどうか指定します。</param>
        /// <param name="tag">ヒープに保存されるコレクションのキーを指定します。</param>
        /// <returns>カナ項目が正しければ<c>true</c>、正しくなければ<c>false</c>を返します。</returns>
        /// <exception cref="TormetoBEStringNullException">文字がnullのときに発生する例外</exception>
        /// <exception cref="TormetoBEStringLengthException">文字が指定された文字数を超えたときに発生する例外</exception>
        public static bool ValidateKana(string kana, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, new Action(delegate
            {
                // Kana gets only the null, KanaLength and half-width checks. CheckCode is not run,
                // so the CodePattern character set does not apply to it.
                EntityValidator.CheckNull(kana, BEBu.KanaCaption, tag);
                EntityValidator.CheckLength(kana, KanaLength, BEBu.KanaCaption, tag);
                EntityValidator.CheckHarfCharacters(kana, BEBu.KanaCaption, tag);
            }));
        }

        /// <summary>
        /// 名前項目の妥当性検証を行います。
        /// </summary>
        /// <param name="name">名前項目の値を指定します。</param>
        /// <param name="throwOnError">エラーの時、例外をスローさせるかどうか指定します。</param>
        /// <param name="tag">ヒープに保存されるコレクションのキーを指定します。</param>
        /// <returns>名前項目が正しければ<c>true</c>、正しくなければ<c>false</c>を返します。</returns>
        /// <exception cref="TormetoBEStringNullException">文字がnullのときに発生する例外</exception>
        /// <exception cref="TormetoBEStringLengthException">文字が指定された文字数を超えたときに発生する例外</exception>
        /// <exception cref="TormetoBEStringEmptyException">空文字のときに発生する例外</exception>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, new Action(delegate
            {
                // Names are not limited to half-width characters. Only null, length against
                // NameLength and emptiness are checked.
                EntityValidator.CheckNull(name, BEBu.NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, BEBu.NameCaption, tag);
                EntityValidator.CheckEmpty(name, BEBu.NameCaption, tag);
            }));
        }

        /// <summary>
        /// 作成更新事業ID項目の妥当性検証を行います。
        /// </summary>
        /// <param name="orgId">作成更新事業ID項目の値を指定します。</param>
        /// <param name="throwOnError">エラーの時、例外をスローさせるかどうか指定します。</param>
        /// <param name="tag">ヒープに保存されるコレクションのキーを指定します。</param>
        /// <returns>作成更新事業ID項目が正しければ<c>true</c>、正しくなければ<c>false</c>を返します。</returns>
        public static bool ValidateOrgId(int orgId, bool throwOnError, object tag)
        {
            // Same bound of 0 as ValidateId, applied to the OrgId value.
            return ValidateItemHelper(throwOnError, new Action(delegate
            { EntityValidator.CheckGreater(orgId, 0, BEBu.OrgIdCaption, tag); }));
        }
        #endregion Static Public Methods

        #region Interface implement of IObjectValidatable

        /// <summary>
        /// 妥当性検証を行います。
        /// </summary>
        /// <returns>妥当であれば<c>true</c>、妥当でなければ<c>false</c>を返します。</returns>
        /// <exception cref="TormetoBEStringNullException">文字がnullのときに発生する例外</exception>
        /// <exception cref="TormetoBEStringLengthException">文字が指定された文字数を超えたときに発生する例外</exception>
        /// <exception cref="TormetoBEStringEmptyException">空文字のときに発生する例外</exception>
        /// <exception cref="TormetoBEIntegerException">整数が不正だときに発生する例外</exception>
        /// <exception cref="TormetoBEDecimalException">小数が不正だときに発生する例外</exception>
        public bool Validate()
        {
            // ビジネスエンティティを検証します。
            StringBuilder errorMessage = new StringBuilder();

            // 無効メッセージをクリア
            this.m_InvalidMessage = string.Empty;

            // ID項目
            try
            {
                // Each field is checked inside its own try block, so one failing field does not
                // stop the others and every message is collected. Only TormetoBEException is
                // caught; any other exception leaves Validate at once. The field's own value is
                // passed as the tag.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException be)
            {
                // AppendLine puts each message on its own line, so the stored text ends with a
                // line break whenever it is non-empty.
                errorMessage.AppendLine(be.Message);
            }

            // 会計区分ID項目
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException be)
            {
                errorMessage.AppendLine(be.Message);
            }

            // コード項目
            try
            {
                // The tag is the already trimmed Code, so it reflects what the property holds, not
                // what the caller first assigned.
                ValidateCode(this.Code, true, this.Code);
            }
            catch (TormetoBEException be)
            {
                errorMessage.AppendLine(be.Message);
            }

            // 拡張コード項目
            try
            {
                // ExtendedCode is checked even though it is XmlIgnore and not carried by
                // BEBuForApi. After ConvertEntity it is empty, which passes.
                ValidateExtendedCode(this.ExtendedCode, true, this.ExtendedCode);
            }
            catch (TormetoBEException be)
            {
                errorMessage.AppendLine(be.Message);
            }

            // カナ項目
            try
            {
                // An empty Kana, the default, passes because no emptiness check runs for it.
                ValidateKana(this.Kana, true, this.Kana);
            }
            catch (TormetoBEException be)
            {
                errorMessage.AppendLine(be.Message);
            }

            // 名前項目
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException be)
            {
                errorMessage.AppendLine(be.Message);
            }

            // 作成更新事業ID項目
            try
            {
                // OrgId uses the same bound as Id, so a never-set OrgId of 0 is judged exactly as
                // an Id of 0 would be. ConvertEntity never sets OrgId.
                ValidateOrgId(this.OrgId, true, this.OrgId);
            }
            catch (TormetoBEException be)
            {
                errorMessage.AppendLine(be.Message);
            }

            // 無効メッセージを格納
            if (0 < errorMessage.Length)
            {
                // Only the combined text is kept and the individual exceptions are discarded, so
                // callers read the reasons through GetInvalidMessage after a false result.
                this.m_InvalidMessage = errorMessage.ToString();
                return false;
            }
            // m_InvalidMessage was cleared at the start, so a passing run also wipes messages left
            // by an earlier failing call.
            return true;
        }

        #endregion

        #region IBuMasterLock メンバ
        /// <summary>
        /// 事業の排他を取得/設定します。
        /// </summary>
        [XmlElement(Order = 8)]
        public MasterLockType BuLockType
        {
            // Auto-property that the constructor sets to None. BEBuForApi converts it to and from
            // short by its numeric value.
            get;
            set;
        }
        #endregion

        #region IMgrMasterLock メンバ

        /// <summary>
        /// Separate from BuLockType. The constructor does not set it and BEBuForApi does not carry
        /// it, so it holds the enum's default value unless assigned.
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        #endregion

        /// <summary>
        /// 事業グループを取得/設定します。
        /// </summary>
        public BEBuGroup BuGroup { get; set; }

        #region Methods

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージを返します。</returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the last Validate call, or empty if Validate has not run
            // or last passed.
            return this.m_InvalidMessage;
        }

        #endregion Methods

        #region ICloneable メンバ

        /// <summary>同じ値を持つ別のインスタンスを格納します。</summary>
        public void CopyTo(BEBu obj)
        {
            // All copying is done by the base class; this overload only narrows the parameter
            // type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のインスタンスの新しいインスタンスとして生成するメソッドです。
        /// </summary>
        /// <returns>BEBu を返します。</returns>
        public new BEBu Clone()
        {
            // The base result is cast back to BEBu; the cast throws InvalidCastException if the
            // base returns another type.
            return (BEBu)base.Clone();
        }

        #endregion ICloneable メンバ

    }

    /// <summary>
    /// 事業情報を表すクラスです。
    /// </summary>
    /// <remarks>
    /// 主に事業に関する情報を取得、変更する場合に使用します。
    /// </remarks>
    [Serializable]
    [XmlType("BEBu")]
    public class BEBuForApi : IEntityConversionForIntegration<BEBu>
    {
        #region IEntityConversionForIntegration<BEBu> メンバ

        /// <summary>
        ///  PCAAPIエンティティバージョンを取得/設定します。
        /// </summary>
        public int BEVersion { get; set; }

        /// <summary>
        /// ID項目がゼロであるとエラーメッセージを返すので、ToStringで必ず表示させます。
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 会計区分ID項目がゼロであるとエラーメッセージを返すので、ToStringで必ず表示させます。
        /// </summary>
        public int MgrId { get; set; }

        /// <summary>
        /// コード項目を取得/設定します。
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名前項目を取得/設定します。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// カナ名項目を取得/設定します。
        /// </summary>
        public string Kana { get; set; }

        /// <summary>
        /// 削除可能フラグ項目を取得/設定します。
        /// </summary>
        public bool Deletable { get; set; }

        /// <summary>
        /// 更新日付時間項目を取得/設定します。
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 事業の排他を取得/設定します。
        /// </summary>
        public short BuLockType { get; set; }
        #endregion

        #region IEntityConversionForIntegration<BEBu> メンバ

        /// <summary>
        /// エンティティを設定します。
        /// </summary>
        /// <param name="entity"></param>
        public void SetEntity(BEBu entity)
        {
            // Version 100 is stamped on every conversion whatever the entity holds, and
            // ConvertEntity does not read it back.
            this.BEVersion = 100;
            // entity must not be null, or this first member access throws NullReferenceException.
            // Only Id, MgrId, Code, Name, Kana, Deletable, UpdateTime and the business lock are
            // carried. ExtendedCode, OrgId, TaxCategory, MgrLockType and BuGroup are dropped.
            this.Id = entity.Id;
            this.MgrId = entity.MgrId;
            this.Code = entity.Code;
            this.Name = entity.Name;
            this.Kana = entity.Kana;
            this.Deletable = entity.Deletable;
            this.UpdateTime = entity.UpdateTime;
            // The lock enum travels as its numeric value in a short, and ConvertEntity casts it
            // back the same way.
            this.BuLockType = (short)entity.BuLockType; 
        }

        /// <summary>
        /// エンティティを返します。
        /// </summary>
        public BEBu ConvertEntity()
        {
            // Assigning through BEBu's setters normalizes the strings, so a null Code from the API
            // becomes empty and trailing spaces are removed. Fields that are not carried keep
            // BEBu's defaults, for example OrgId 0 and TaxCategory Category1.
            BEBu BuEntity = new BEBu()
            {
                Id = this.Id,
                MgrId = this.MgrId,
                Code = this.Code,
                Name = this.Name,
                Kana = this.Kana,
                Deletable = this.Deletable,
                UpdateTime = this.UpdateTime,
            };
            // The short is cast back with no range check, so a number that matches no
            // MasterLockType member is still stored. The assignment replaces the None set by the
            // constructor.
            BuEntity.BuLockType = (MasterLockType)this.BuLockType;
            return BuEntity;
        }
        #endregion
    }

}
