/*
 * Holds one 自動仕訳 master record, made of header fields plus a list of BEAutoEntry lines, and checks
 * it for consistency. Each static Validate* method wraps a sequence of EntityValidator checks in
 * BusinessEntityBase.ValidateItemHelper, and BEAutoCondition reuses them. Validate runs them for
 * the header and collects every failure. Only if the header is clean does it go on to the lines,
 * stopping at the first invalid one. Code, Name and Kana are normalized on assignment, and the
 * lock-type properties carry master lock settings alongside the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 自動仕訳登録削除更新エンティティクラス
    /// </summary>
    [Serializable]
    public class BEAuto :
        BusinessEntityBase,
        IMgrMasterLock,
        IBuMasterLock,
        IKmkMasterLock,
        IMasterCodeAndName,
        Acc.BusinessEntity.Interfaces.IMasterKana,
        Acc.BusinessEntity.ISlipMaster<BEAutoEntry>,
        IReferenceMgrId
    {

        #region "定数"

        /// <summary>
        /// 取得上限件数。
        /// </summary>
        public const int MaxDataCount = 999;

        /// <summary>
        /// DB上テーブル物理名
        /// </summary>
        public const string PhysicalTableName = "Auto";

        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "自動仕訳";
        /// <summary>
        /// IDの項目名称
        /// </summary>
        public const string IdCaption = "自動仕訳ID";

        /// <summary>
        /// コードの項目名称
        /// </summary>
        public const string CodeCaption = "コード";

        /// <summary>
        /// コードの文字列長
        /// </summary>
        public const int CodeLength = 4;

        /// <summary>
        /// 名称の項目名称
        /// </summary>
        public const string NameCaption = "自動仕訳名";

        /// <summary>
        /// 名称の文字列長
        /// </summary>
        public const int NameLength = 34;

        /// <summary>
        /// カナ索引の項目名称
        /// </summary>
        public const string KanaCaption = "ｶﾅ索引";

        /// <summary>
        /// カナ索引の文字数
        /// </summary>
        public const int KanaLength = 5;

        /// <summary>
        /// 会計区分IDの項目名称
        /// </summary>
        public static readonly string MgrIdCaption
            = string.Format("{0}ID", TermTool.会計区分);

        /// <summary>
        /// 予備１の項目名称
        /// </summary>
        public const string Reserve1Caption = "予備１";

        /// <summary>
        /// 予備２の項目名称
        /// </summary>
        public const string Reserve2Caption = "予備２";

        /// <summary>
        /// 予備３の項目名称
        /// </summary>
        public const string Reserve3Caption = "予備３";

        /// <summary>
        /// 更新日付の項目名称
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        #endregion

        #region "フィールド"

        /// <summary>
        /// 自動仕訳ID
        /// </summary>
        private int m_Id;

        /// <summary>
        /// 会計IDの情報
        /// </summary>
        private int m_MgrId;

        /// <summary>
        /// 予備１
        /// </summary>
        private int m_Reserve1;

        /// <summary>
        /// 予備２
        /// </summary>
        private int m_Reserve2;

        /// <summary>
        /// 予備３
        /// </summary>
        private int m_Reserve3;

        /// <summary>
        /// 更新日付
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 無効な状態のエンティティ[自動仕訳]説明
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// コード情報
        /// </summary>
        private string m_Code = string.Empty;

        /// <summary>
        /// 名称情報
        /// </summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// カナ索引
        /// </summary>
        private string m_Kana = string.Empty;

        /// <summary>
        /// 明細の実体
        /// </summary>
        [CustomClonableEntityItems(typeof(ICustomClonable))]
        private List<BEAutoEntry> m_DataList = new List<BEAutoEntry>();

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// [自動仕訳]可変部マスタ登録削除更新クラスの新しいインスタンスを初期化します。
        /// </summary>
        public BEAuto()
        {
            // Bu and Kmk lock types start as None. MgrLockType is not set here and keeps its enum
            // default.
            this.BuLockType = MasterLockType.None;
            this.KmkLockType = MasterLockType.None;
        }

        #endregion

        #region "メソッド"

        /// <summary>
        /// 明細情報のIDを連番で振りなおします。
        /// </summary>
        public void SetEntryLineNumber()
        {
            // Numbering starts at 1 and follows list order; for example, three lines get 1, 2 and
            // 3 whatever numbers they had before. DataList must not be null here.
            int number = 1;

            this.DataList.ForEach
            (
                delegate(BEAutoEntry autoEntry)
                {
                    // number++ assigns the current value, then advances the counter that the
                    // delegate captures.
                    autoEntry.LineNumber = number++;
                }
            );
        }

        /// <summary>
        /// 現在のオブジェクトのコピーを作成します。
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public BEAuto Clone()
        {
            // The as cast yields null if the base clone is not a BEAuto.
            return base.Clone() as BEAuto;
        }

        /// <summary>
        /// [自動仕訳]ID の正当性検証をします。
        /// </summary>
        /// <param name="id">[自動仕訳]ID</param>
        /// <param name="throwOnError">検証エラー時に例外をスローするならtrue</param>
        /// <param name="tag">Exception情報</param>
        /// <returns>
        /// すべてのシステム制限に準拠する場合は true
        /// </returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The checks live in the delegate, and throwOnError is passed through to the helper.
            // Validate and BEAutoCondition always pass true and catch TormetoBEException.
            return BusinessEntityBase.ValidateItemHelper
            (
                throwOnError,
                delegate()
                {
                    EntityValidator.CheckGreater(id, 0, IdCaption, tag);
                }
            );
        }

        /// <summary>
        /// [自動仕訳]コードの正当性検証をします。
        /// </summary>
        /// <param name="code">[自動仕訳]コード</param>
        /// <param name="throwOnError">検証エラー時に例外をスローするならtrue</param>
        /// <param name="tag">Exception情報</param>
        /// <returns>
        /// すべてのシステム制限に準拠する場合は true
        /// </returns>
        public static bool ValidateCode(string code, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper
            (
                throwOnError,
                delegate()
                {
                    // The checks run in this order, and an exception from one ends the delegate,
                    // so only the first failing rule is reported. Length is held to CodeLength
                    // (4), and the half-width and space rules follow.
                    EntityValidator.CheckNull(code, CodeCaption, tag);
                    EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                    EntityValidator.CheckEmpty(code, CodeCaption, tag);
                    EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
                    AccEntityValidator.CheckSpace(code, CodeCaption, tag);
                }
            );
        }

        /// <summary>
        /// [自動仕訳]名称の正当性検証をします。
        /// </summary>
        /// <param name="name">[自動仕訳]名称</param>
        /// <param name="throwOnError">検証エラー時に例外をスローするならtrue</param>
        /// <param name="tag">Exception情報</param>
        /// <returns>
        /// すべてのシステム制限に準拠する場合は true
        /// </returns>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper
            (
                throwOnError,
                delegate()
                {
                    // Name is checked for null, for length against NameLength (34), and for
                    // emptiness, in that order.
                    EntityValidator.CheckNull(name, NameCaption, tag);
                    EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                    EntityValidator.CheckEmpty(name, NameCaption, tag);
                }
            );
        }

        /// <summary>
        /// [自動仕訳]カナ索引の正当性検証をします。
        /// </summary>
        /// <param name="kana">[自動仕訳]カナ索引</param>
        /// <param name="throwOnError">検証エラー時に例外をスローするならtrue</param>
        /// <param name="tag">Exception情報</param>
        /// <returns>
        /// すべてのシステム制限に準拠する場合は true
        /// </returns>
        public static bool ValidateKana(string kana, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper
            (
                throwOnError,
                delegate()
                {
                    // No emptiness check is made here, unlike for Code and Name. The kana index is
                    // held to half-width characters and to KanaLength (5).
                    EntityValidator.CheckNull(kana, KanaCaption, tag);
                    EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
                    EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                }
            );
        }

        /// <summary>
        /// [会計区分]の正当性検証をします。
        /// </summary>
        /// <param name="mgrId">[会計区分]ID</param>
        /// <param name="throwOnError">検証エラー時に例外をスローするならtrue</param>
        /// <param name="tag">Exception情報</param>
        /// <returns>
        /// すべてのシステム制限に準拠する場合は true
        /// </returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper
            (
                throwOnError,
                delegate()
                {
                    // MgrIdCaption is built with string.Format from TermTool.会計区分, which is why it
                    // is static readonly rather than const.
                    EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
                }
            );
        }

        /// <summary>
        /// 現在の状態の整合性を検査します。
        /// </summary>
        /// <returns>
        /// エンティティの値に不正な部分が存在せず整合している場合は
        /// true。状態が不正である場合は false。</returns>
        public bool Validate()
        {
            // 検証に失敗する原因を保持します。
            StringBuilder sb = new StringBuilder();

            // 無効メッセージをクリアします。
            this.m_InvalidMessage = string.Empty;

            // [自動仕訳]ID
            try
            {
                // Each field is checked in its own try, and its message is appended, so several
                // header errors are reported together. The field's own value is given as the tag.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // コード
            try
            {
                ValidateCode(this.Code, true, this.Code);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 名称
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // カナ索引
            try
            {
                ValidateKana(this.Kana, true, this.Kana);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 会計IDの検証
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 無効な条件が入力されてた場合
            if (0 < sb.Length)
            {
                // Header errors end validation here; the lines are not examined until the header
                // is valid.
                this.m_InvalidMessage = sb.ToString();
                return false;
            }

            // 明細の検証
            BEAutoEntry invalidEntry = this.DataList.Find
            (
                delegate(BEAutoEntry autoEntry)
                {
                    // 無効なら取得できる
                    return !autoEntry.Validate();
                }
            );

            // Find stops at the first line whose Validate returns false, so only that line's
            // message is kept and later lines are not checked. An empty DataList passes.
            if (invalidEntry != null)
            {
                // Assigned rather than appended, because the header produced no messages at this
                // point.
                this.m_InvalidMessage = invalidEntry.GetInvalidMessage();
                return false;
            }

            // 正常なら検出されない
            return true;
        }

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns> [自動仕訳]説明</returns>
        public string GetInvalidMessage()
        {
            // Holds the result of the last Validate call; it is empty until then and after a run
            // that passed.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 現在のオブジェクトの浅い (非再帰的な) コピーを作成して、
        /// 他のオブジェクトに割り当てます。
        /// </summary>
        /// <param name="obj">要求された新しいインスタンスを受け取るオブジェクト。</param>
        public void CopyTo(BEAuto obj)
        {
            // Delegates entirely to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        #endregion

        #region "プロパティ"

        /// <summary>
        /// 自動仕訳の更新情報を取得する。
        /// </summary>
        public MasterLockType MgrLockType { get; set; }

        /// <summary>
        /// 自動仕訳の更新情報を取得する。
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>
        /// 自動仕訳の更新情報を取得する。
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        /// <summary>
        /// 自動仕訳のリストを設定する。
        /// </summary>
        public List<BEAutoEntry> DataList
        {
            get { return this.m_DataList; }
            // A null list can be assigned here, and SetEntryLineNumber and Validate then throw
            // NullReferenceException.
            set { this.m_DataList = value; }
        }

        /// <summary>
        /// [自動仕訳]IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get { return this.m_Id; }
            // Plain storage; unlike Code, Name and Kana, nothing is normalized.
            set { this.m_Id = value; }
        }

        /// <summary>
        /// [自動仕訳]コードを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public string Code
        {
            get { return this.m_Code; }
            // Null becomes empty and trailing whitespace is cut, so the stored code is never null.
            // For example, "A1  " is stored as "A1", and the length check sees the trimmed text.
            set { this.m_Code = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// [自動仕訳]名称を取得または設定します。
        /// </summary>
        [ToStringParameter]
        public string Name
        {
            get { return this.m_Name; }
            // Same normalization as Code: null becomes empty and trailing whitespace is removed
            // before storing.
            set { this.m_Name = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// カナ索引を取得または設定します。
        /// </summary>
        public string Kana
        {
            get { return this.m_Kana; }
            // Same normalization as Code and Name, so the length check in ValidateKana sees the
            // trimmed value.
            set { this.m_Kana = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// [自動仕訳]該当の会計IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public int MgrId
        {
            get { return this.m_MgrId; }
            set { this.m_MgrId = value; }
        }

        /// <summary>
        /// [自動仕訳]予備１を取得または設定します。
        /// </summary>
        public int Reserve1
        {
            get { return this.m_Reserve1; }
            set { this.m_Reserve1 = value; }
        }

        /// <summary>
        /// [自動仕訳]予備２を取得または設定します。
        /// </summary>
        public int Reserve2
        {
            get { return this.m_Reserve2; }
            set { this.m_Reserve2 = value; }
        }

        /// <summary>
        /// [自動仕訳]予備３を取得または設定します。
        /// </summary>
        public int Reserve3
        {
            get { return this.m_Reserve3; }
            set { this.m_Reserve3 = value; }
        }

        /// <summary>
        /// [自動仕訳]更新日時を取得または設定します。
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }

        /// <summary>
        /// [自動仕訳]UIにおける表示名称を取得する
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder stbDisplay = new StringBuilder();
                // Builds "自動仕訳 [code name]". For example, code 0001 and name 家賃 give "自動仕訳 [0001
                // 家賃]". An empty name leaves a space before the closing bracket.
                stbDisplay.Append(MasterName + " [");
                stbDisplay.Append(this.Code);
                stbDisplay.Append(" ");
                stbDisplay.Append(this.Name);
                stbDisplay.Append("]");

                return stbDisplay.ToString();
            }
        }
        #endregion

    }
}
