/*
 * Defines the remark-text master entity: code, kana index, name, a display flag, an update time
 * and a list of BERemEntry items. The string setters normalise their input, and each checked field
 * has a static validator that runs inside BusinessEntityBase.ValidateItemHelper. Validate calls
 * those validators one by one with throwOnError true, catches TormetoBEException from each, and
 * stores the joined messages for GetInvalidMessage. ValidateRemEntryList also calls Validate on
 * every entry, so each entry's own rules decide whether this entity passes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{

    /// <summary>
    /// 摘要文エンティティ.
    /// </summary>
    [Serializable]
    public class BERem 
        : BusinessEntityBase, IMasterCodeAndName, IMasterKana, IStandardMasterEntity, ICloneable
    {
        /// <summary>
        /// Created empty by the constructor; if it is later set to null, ValidateRemEntryList runs
        /// its null check on it.
        /// </summary>
        public List<BERemEntry> RemEntryList { get; set; }
        public const string RemEntryListCaption = "摘要文内容リスト";

        #region データベース上の設定情報

        #region 物理テーブル名称

        /// <summary>
        /// 物理テーブル名称
        /// </summary>
        public const string PhysicalTableName = "Rem";

        #endregion

        #region マスター名称

        /// <summary>
        /// マスター名称
        /// </summary>
        public const string MasterName = @"摘要文";
        #endregion

        #region Id情報

        #region Id

        public const string IdCaption = "ID";

        private int m_Id;

        #endregion
        #endregion

        #region コード情報

        #region Code

        public const string CodeCaption = @"コード";

        /// <summary>
        /// The length limits for Code, Kana and Name are 4, 5 and 256; each is passed to
        /// EntityValidator.CheckLength.
        /// </summary>
        public const int CodeLength = 4;

        private string m_Code = string.Empty;

        #endregion
        #endregion

        #region カナ情報

        #region Kana

        public const string KanaCaption = @"ｶﾅ索引";

        public const int KanaLength = 5;

        private string m_Kana = string.Empty;

        #endregion
        #endregion

        #region 名称情報

        #region Name

        public const string NameCaption = @"名称";

        public const int NameLength = 256;

        private string m_Name = string.Empty;

        #endregion
        #endregion

        #region DisplayMode
        /// <summary>
        ///  項目名称
        /// </summary>
        public const string DisplayModeCaption = "表示区分";

        /// <summary>
        /// New rows start with DisplayMode set to true.
        /// </summary>
        private bool m_DisplayMode = true ;

        #endregion

        #region 更新日付時間情報

        #region UpdateTime

        public const string UpdateTimeCaption = "更新日付時間";

        private DateTime m_UpdateTime;

        #endregion

        #endregion

        #endregion

        #region インスタンス化
        public BERem()
        {
            // The list starts empty rather than null; an empty list gives ValidateRemEntryList no
            // elements to check.
            this.RemEntryList = new List<BERemEntry>();
        }
        #endregion

        #region Id

        /// <summary>
        /// ID
        /// </summary>
        [ToStringParameter()]
        public int Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }
        #endregion
        #region Code

        /// <summary>
        /// コード
        /// </summary>
        [ToStringParameter()]
        public string Code
        {
            get { return this.m_Code; }
            // null becomes empty and trailing whitespace is dropped, so Code never returns null
            // and "01  " is stored as "01"; leading spaces are kept.
            set { this.m_Code = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion
        #region Kana

        /// <summary>
        /// カナ索引
        /// </summary>
        public string Kana
        {
            get { return this.m_Kana; }
            // Same normalisation as Code: null becomes empty and trailing whitespace is removed.
            set { this.m_Kana = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion
        #region Name

        /// <summary>
        /// 名称
        /// </summary>
        [ToStringParameter()]
        public string Name
        {
            get { return this.m_Name; }
            // Same normalisation as Code, so Name is never null once set.
            set { this.m_Name = (value ?? string.Empty).TrimEnd(); }
        }
        #endregion

        #region DisplayMode
        /// <summary>
        /// 表示区分
        /// </summary>
        public bool DisplayMode
        {
            get { return this.m_DisplayMode; }
            set { this.m_DisplayMode = value; }
        }
        #endregion

        #region UpdateTime

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }
        #endregion

        #region ValidateId

        /// <summary>
        /// ID値検証
        /// </summary>
        /// <param name="id">ID値</param>
        /// <param name="throwOnError">検証エラー時の例外の送出有無</param>
        /// <param name="tag">検証エラー時の例外のタグ情報</param>
        /// <returns>検証の成否</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // A Rem ID is checked against 0 as its lower bound.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // 最低値
                    EntityValidator.CheckGreater(id, 0, IdCaption, tag);
                });
        }
        #endregion

        #region ValidateCode

        /// <summary>
        /// Code値検証
        /// </summary>
        /// <param name="code">Code値</param>
        /// <param name="throwOnError">検証エラー時の例外の送出有無</param>
        /// <param name="tag">検証エラー時の例外のタグ情報</param>
        /// <returns>検証の成否</returns>
        public static bool ValidateCode(string code, bool throwOnError, object tag)
        {
            // The checks run in this order, and once one throws the later ones are skipped: null,
            // length against CodeLength, empty, half-width characters, then spaces through
            // AccEntityValidator. Because the null check comes first, a null code is reported as
            // null rather than by a later check.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // nullは不可
                    EntityValidator.CheckNull(code, CodeCaption, tag);
                    // 長さ
                    EntityValidator.CheckLength(code, BERem.CodeLength, CodeCaption, tag);
                    // 必須
                    EntityValidator.CheckEmpty(code, CodeCaption, tag);
                    // 半角必須
                    EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
                    // スペースチェック
                    AccEntityValidator.CheckSpace(code, CodeCaption, tag);

                });
        }
        #endregion

        #region ValidateKana

        /// <summary>
        /// Kana値検証
        /// </summary>
        /// <param name="kana">Kana値</param>
        /// <param name="throwOnError">検証エラー時の例外の送出有無</param>
        /// <param name="tag">検証エラー時の例外のタグ情報</param>
        /// <returns>検証の成否</returns>
        public static bool ValidateKana(string kana, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // nullは不可
                    EntityValidator.CheckNull(kana, KanaCaption, tag);
                    // 長さ
                    EntityValidator.CheckLength(kana, BERem.KanaLength, KanaCaption, tag);
                    // 半角のみ有効
                    EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
                    // 必須チェックは実施しない

                });
        }
        #endregion

        #region ValidateName

        /// <summary>
        /// Name値検証
        /// </summary>
        /// <param name="name">Name値</param>
        /// <param name="throwOnError">検証エラー時の例外の送出有無</param>
        /// <param name="tag">検証エラー時の例外のタグ情報</param>
        /// <returns>検証の成否</returns>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            // Name must be non-null, within NameLength and non-empty; no character-width rule
            // applies to it.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // nullを許容しない
                    EntityValidator.CheckNull(name, NameCaption, tag);
                    // 長さ
                    EntityValidator.CheckLength(name, BERem.NameLength, NameCaption, tag);
                    // 必須
                    EntityValidator.CheckEmpty(name, NameCaption, tag);
                });
        }
        #endregion

        #region ValidateRemEntryList

        public static bool ValidateRemEntryList(List<BERemEntry> remEntryList, bool throwOnError, object tag)
        {
            // The list itself is null-checked before the loop. Each entry is then null-checked,
            // and an entry whose own Validate returns false raises a TormetoBEException naming its
            // zero-based index. The loop stops at the first bad entry. Example: with three entries
            // where only the third is invalid, the message reports index 2.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                delegate
                {
                    // NULLを許容しない
                    EntityValidator.CheckNull(remEntryList, BERem.RemEntryListCaption, tag);

                    // 要素チェックを実施する
                    for (int index = 0; index < remEntryList.Count; index++)
                    {
                        BERemEntry remEntry = remEntryList[index];

                        // NULLチェック
                        EntityValidator.CheckNull(remEntry, "摘要文内容", tag);

                        // 要素検証
                        if (!remEntry.Validate())
                        {
                            throw new TormetoBEException(string.Format("index {0} 番目の摘要文内容が不正です。", index));
                        }
                    }
                });
        }
        #endregion

        /// <summary>
        /// Text from the last Validate call; it is empty after a pass.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 不正なメッセージを取得する
        /// </summary>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        #region Validate

        /// <summary>
        /// Each check sits in its own try, so every failing field adds one line; only
        /// TormetoBEException is caught, and the checked value is passed as the tag.
        /// </summary>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();
            // Reset first so that a previous failure message does not outlive a passing run.
            this.m_InvalidMessage = string.Empty;

            // 必須かつ最低値で指定値を超えている
            try
            {
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            // 必須かつNULLを許容せず、特殊記号不可、長さによる妥当性検証を行う
            try
            {
                ValidateCode(this.Code, true, this.Code);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            // 特殊記号不可、長さによる妥当性検証を行う
            try
            {
                ValidateKana(this.Kana, true, this.Kana);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            // 必須かつNULLを許容せず、特殊記号不可、長さによる妥当性検証を行う
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }

            // 必須かつNULLを許容せず、
            try
            {
                // An entry failure arrives here as a single line carrying its index; the entry's
                // own field messages are not copied in.
                ValidateRemEntryList(this.RemEntryList, true, this.RemEntryList);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }


            // 検証エラー時
            if (0 < sb.Length)
            {
                this.m_InvalidMessage = sb.ToString();
                return false;
            }

            return true;
        }
        #endregion
        #region CopyTo
        /// <summary>
        /// Copying is left to BusinessEntityBase.CopyTo; this overload only narrows the parameter
        /// type.
        /// </summary>
        public void CopyTo(BERem obj)
        {
            base.CopyTo(obj);
        }
        #endregion
        #region Clone
        /// <summary>
        /// new hides the base Clone to return BERem directly; the cast throws InvalidCastException
        /// unless base.Clone returns a BERem.
        /// </summary>
        public new BERem Clone()
        {
            return (BERem)base.Clone();
        }
        #endregion

        #region DisplayEntity

        /// <summary>
        /// 表示用エンティティ情報を返却します。
        /// </summary>
        /// <returns>エンティティ情報</returns>
        public string DisplayEntity
        {
            get
            {
                // Builds "摘要文 [code name]"; with Code "0001" and Name "交通費", the result is "摘要文
                // [0001 交通費]".
                StringBuilder entityInfo = new StringBuilder();

                entityInfo.Append("摘要文 [");
                entityInfo.Append(this.Code);
                entityInfo.Append(" ");
                entityInfo.Append(this.Name);
                entityInfo.Append("]");

                return entityInfo.ToString();
            }
        }
        #endregion
    }
}
