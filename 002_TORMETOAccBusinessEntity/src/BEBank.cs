/*
 * Holds one financial-institution master record (ID, code, name, kana reading, update time) and
 * checks it. Each static Validate* method wraps one field's EntityValidator checks in
 * ValidateItemHelper and takes a throwOnError flag and a tag. The instance Validate calls all four
 * with throwOnError true, catches each TormetoBEException, and stores the joined messages for
 * GetInvalidMessage to return later. The string setters turn null into an empty string and trim
 * trailing whitespace, so the getters never return null. A shared Empty instance serves as a
 * sentinel that IsNullOrEmpty tests for.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 金融機関マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEBank :
        BusinessEntityBase, ICloneable, IBusinessEntityBase,
        IMasterEntity, IMasterIntId, IMasterCode, IEntityUpdateTime, IStandardMasterEntity
    {
        /// <summary> 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "Bank";

        /// <summary> マスタ名
        /// </summary>
        public const string MasterName = "金融機関";

        /// <summary> 金融機関ID の見出し
        /// </summary>
        public const String IdCaption =                     "金融機関ID";
        private Int32 m_Id;

        /// <summary> 金融機関コード の見出し
        /// </summary>
        public const String CodeCaption =                   "金融機関コード";

        /// <summary> 金融機関コード の長さの制限
        /// </summary>
        public const Int32 CodeLength =                     4;
        private String m_Code = String.Empty;

        /// <summary> 金融機関名 の見出し
        /// </summary>
        public const String NameCaption =                   "金融機関名";

        /// <summary> 金融機関名 の長さの制限
        /// </summary>
        public const Int32 NameLength =                     20;
        private String m_Name = String.Empty;

        /// <summary> 金融機関名ﾌﾘｶﾞﾅ の見出し
        /// </summary>
        public const String KanaCaption =                   "金融機関名ﾌﾘｶﾞﾅ";

        /// <summary> 金融機関名ﾌﾘｶﾞﾅ の長さの制限
        /// </summary>
        public const Int32 KanaLength =                     15;
        private String m_Kana = String.Empty;

        /// <summary> 更新日付時間 の見出し
        /// </summary>
        public const String UpdateTimeCaption =             "更新日付時間";
        private DateTime m_UpdateTime = DateTime.MinValue;


        #region バリデーション系

        #region 空のオブジェクト
        /// <summary>
        /// Shared instance holding all default values; IsNullOrEmpty compares against it, and since
        /// every user sees this one object it must not be modified.
        /// </summary>
        internal static readonly BEBank Empty = new BEBank();
        #endregion


        /// <summary>
        /// Runs CheckGreater with the ID and 0 inside ValidateItemHelper, which receives
        /// throwOnError; the tag goes to the validator unchanged.
        /// </summary>
        public static Boolean ValidateId
            (Int32 id, Boolean throwOnError, object tag = null)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// Code checks run in this order: null, empty, exact length against CodeLength, then
        /// numeric. Validate passes the code itself as the tag.
        /// </summary>
        public static Boolean ValidateCode
            (String code, Boolean throwOnError, object tag = null)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(code,                  CodeCaption,             tag);
                EntityValidator.CheckEmpty(code,                 CodeCaption,             tag);
                EntityValidator.CheckEqualLength(code, CodeLength, false, CodeCaption,    tag);
                EntityValidator.CheckNumber(code,                CodeCaption,             tag);
            });
        }

        /// <summary>
        /// Name gets the null check, then the maximum length NameLength (20), then the empty check;
        /// here the length check runs before the empty check, unlike ValidateCode.
        /// </summary>
        public static Boolean ValidateName
            (String name, Boolean throwOnError, object tag = null)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(name,                     NameCaption,             tag);
                EntityValidator.CheckLength(name,   NameLength,     NameCaption,             tag);
                EntityValidator.CheckEmpty(name,                    NameCaption,             tag);
            });
        }

        /// <summary>
        /// Kana adds a half-width character check after the null, length (KanaLength, 15) and empty
        /// checks; unlike the other validators the tag has no default, so callers must supply one.
        /// </summary>
        public static Boolean ValidateKana
            (String kana, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(kana,           KanaCaption, tag);
                EntityValidator.CheckLength(kana,         KanaLength,  KanaCaption, tag);
                EntityValidator.CheckEmpty(kana,          KanaCaption, tag);
                EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
            });
        }
        #endregion


        #region パブリックメソッド

        /// <summary>
        /// Holds the messages from the last Validate call; it is empty until Validate runs and is
        /// reset at the start of each call.
        /// </summary>
        private String m_InvalidMessage = String.Empty;

        /// <summary> コントロールへセットする前にチェックし、エラーメッセージを保持する。
        /// </summary>
        /// <remarks> CSV取込み時使用（入出力の内容をビジネスエンティティへ読み込む際もチェック・保持する）
        /// </remarks>
        /// <returns>チェックOKならTrue</returns>
        public Boolean Validate()
        {
            StringBuilder error = new StringBuilder();

            // Cleared first so a passing run does not keep the message from an earlier failing
            // run.
            this.m_InvalidMessage = String.Empty;

            // Each check sits in its own try, so one failure does not stop the rest, and every
            // failing field adds a line. UpdateTime is not checked.
            try { ValidateId(this.Id, true, this.Id); }
            catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateCode(this.Code, true, this.Code); }
            catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateName(this.Name, true, this.Name); }
            catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateKana(this.Kana, true, this.Kana); }
            catch (TormetoBEException ex) { error.AppendLine(ex.Message); }

            // Any appended text means at least one check failed; the stored message has one line
            // per failing field, each ended by AppendLine's newline.
            if (0 < error.Length)
            {
                this.m_InvalidMessage = error.ToString();
                return false;
            }

            return true;
        }

        #endregion

        #region プロパティ実体

        /// <summary> 金融機関ID プロパティ
        /// </summary>
        [ToStringParameter]
        public Int32 Id
        {
            get { return this.m_Id; }
            set
            {
                this.m_Id = value;
            }
        }

        /// <summary> 金融機関コード プロパティ
        /// </summary>
        [ToStringParameter]
        public String Code
        {
            get { return this.m_Code; }
            set
            {
                // TrimEnd with an empty array removes trailing whitespace, so "0001  " is stored
                // as "0001" and null becomes an empty string; leading spaces are kept.
                this.m_Code = (value ?? String.Empty).TrimEnd(new Char[]{});
            }
        }

        /// <summary> 金融機関名 プロパティ
        /// </summary>
        [ToStringParameter]
        public String Name
        {
            get { return this.m_Name; }
            set
            {
                this.m_Name = (value ?? String.Empty).TrimEnd(new Char[]{});
            }
        }

        /// <summary> 金融機関名ﾌﾘｶﾞﾅ プロパティ
        /// </summary>
        public String Kana
        {
            get { return this.m_Kana; }
            set
            {
                this.m_Kana = (value ?? String.Empty).TrimEnd(new Char[]{});
            }
        }

        /// <summary> レコードの更新日付時間 プロパティ
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }

        #endregion


        #region メソッド

        /// <summary>
        /// エラーメッセージを取得する
        /// </summary>
        /// <returns></returns>
        public String GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary> 自分のコピーを作成する
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEBank obj)
        {
            // Defers entirely to BusinessEntityBase.CopyTo; this overload only narrows the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分のクローンを作成する
        /// </summary>
        /// <returns>作成されたクローン</returns>
        public new BEBank Clone()
        {
            return (BEBank)base.Clone();
        }

        /// <summary> null または BEBank.Empty かどうか。
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static Boolean IsNullOrEmpty(BEBank item)
        {
            // True for null, or when item == Empty holds against the shared sentinel.
            return (item == null || item == Empty);
        }

        #endregion

        #region インタフェースメンバ

        /// <summary> ユーザーインターフェイスに表示する文字列。
        /// </summary>
        /// <remarks> 代表的な値のみ。空欄もあり得る。このロジックは表示専用。</remarks>
        public String DisplayEntity
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Builds "金融機関 [code name]". With Code "0001" and Name "Sample" the result is
                // "金融機関 [0001 Sample]"; with both empty it is "金融機関 [ ]".
                sb.Append("金融機関 [");
                sb.Append(this.Code);
                sb.Append(" ");
                sb.Append(this.Name);
                sb.Append("]");

                return sb.ToString();
            }
        }

        #endregion
    }
}
