/*
 * Represents a named account-expansion pattern with its ID, name, a flag for outputting heading
 * accounts, an update timestamp and the list of BEKmkExpandPatternEntry items that make it up.
 * Validate checks the ID, the name and the entry list in separate try blocks, so every failing
 * item adds a line. The list rule in turn calls Validate on each entry and fails on the first
 * entry that reports false. The constructor creates the entry list empty, and XML serialization
 * leaves the list out.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml.Serialization;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 科目展開パターンエンティティクラスです｡
    /// </summary>
    [Serializable()]
    public class BEKmkExpandPattern : BusinessEntityBase,IMasterName
    {
        #region フィールド定義

        /// <summary>
        /// 科目展開パターン内容リスト
        /// </summary>
        public const string KmkExpandPatternEntryListCaption = "科目展開パターン内容リスト";

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "KmkExpandPattern";

        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "科目展開パターン";

        /// <summary>
        /// ＩＤの項目名
        /// </summary>
        public const string IdCaption = "ID";
        private int m_Id;

        /// <summary>
        /// 名称の項目名
        /// </summary>
        public const string NameCaption = "科目展開パターン名";

        /// <summary>
        /// 名称の項目桁チェック数
        /// </summary>
        public const int NameLength = 40; 
        /// <summary>
        /// NameLength 40 is the limit passed to CheckLength; the setter trims the value before it
        /// is stored here.
        /// </summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// 見出し科目を出力するの項目名
        /// </summary>
        public const string OutputKmkGroupCaption = "見出し科目を出力する";
        /// <summary>
        /// Heading accounts are output by default, and Validate does not check this flag.
        /// </summary>
        private bool m_OutputKmkGroup = true;

        /// <summary>
        /// 更新日付時間の項目名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        private DateTime m_UpdateTime;

        #endregion

        #region プロパティ定義

        /// <summary>
        /// ＩＤを取得／設定します。
        /// </summary>
        [ToStringParameter()]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// 名称を取得／設定します。
        /// </summary>
        [ToStringParameter()]
        public string Name
        {
            get { return m_Name; }
            // Null becomes empty and trailing whitespace is removed, so CheckLength measures the
            // trimmed text.
            set { m_Name = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 科目展開パターン内容リスト
        /// </summary>
        [XmlIgnore()]
        public List<BEKmkExpandPatternEntry> KmkExpandPatternEntryList { get; set; }

        /// <summary>
        /// 見出し科目を出力するを取得／設定します。
        /// </summary>
        public bool OutputKmkGroup
        {
            get { return m_OutputKmkGroup; }
            set { m_OutputKmkGroup = value; }
        }

        /// <summary>
        /// 更新日付時間を取得／設定します。
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        #endregion

        #region 静的メソッド

        /// <summary>
        /// ＩＤを検証します｡
        /// </summary>
        /// <param name="id">検証対象</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>チェック結果(true=正常／false=異常)</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // Only a bound check against 0; unlike BEInTranKmk.ValidateId there is no CheckNull
            // call.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 境界チェック
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 名称を検証します｡
        /// </summary>
        /// <param name="name">検証対象</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>チェック結果(true=正常／false=異常)</returns>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // NULLチェック
                EntityValidator.CheckNull(name, NameCaption, tag);
                // 最大桁チェック
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                // 入力チェック
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }

        /// <summary>
        /// 科目展開パターン内容リストを検証します｡
        /// </summary>
        /// <param name="kmkExpandPatternEntryList">検証対象</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>チェック結果(true=正常／false=異常)</returns>
        public static bool ValidateKmkExpandPatternEntryList(List<BEKmkExpandPatternEntry> kmkExpandPatternEntryList, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // NULLチェック
                EntityValidator.CheckNull(kmkExpandPatternEntryList, KmkExpandPatternEntryListCaption, tag);
                // ForEach runs in list order and ends at the first exception, so entries after a
                // bad one are not checked; an empty list passes.
                kmkExpandPatternEntryList.ForEach(target =>
                           {
                               // null
                               EntityValidator.CheckNull(target, "科目展開パターン内容", tag);
                               // Relies on each entry's own Validate; the thrown message names
                               // neither the failing entry nor its reasons.
                               if (!target.Validate())
                               {
                                   // string.Format with no arguments returns the text as given.
                                   throw new TormetoBEException(string.Format("科目展開パターン内容が不正です。"));
                               }
                           });
            });
        }

        #endregion

        #region フィールド定義(プロパティに付随していないフィールド定義)

        /// <summary>
        /// Holds the text from the last Validate call, one line per failing item.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
 
        #endregion

        #region メソッド

        /// <summary>
        /// 科目展開パターンエンティティクラスを初期化を行います。
        /// </summary>
        public BEKmkExpandPattern()
        {
            // リストを生成します
            this.KmkExpandPatternEntryList = new List<BEKmkExpandPatternEntry>();
        }

        /// <summary>
        /// エンティティの情報が有効であるかを確認します｡
        /// </summary>
        /// <returns>有効性を表す値(True=可／False=無)</returns>
        public bool Validate()
        {
            StringBuilder invalidMessage = new StringBuilder();
            m_InvalidMessage = string.Empty;
            try
            {
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                // The list itself is passed as the tag; a null list is reported through the null
                // check in the rule.
                ValidateKmkExpandPatternEntryList(this.KmkExpandPatternEntryList, true, this.KmkExpandPatternEntryList);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            // OutputKmkGroup and UpdateTime are not part of validation, so only the three items
            // above can make it fail.
            if (invalidMessage.Length > 0)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 無効時のメッセージを取得します。
        /// </summary>
        /// <returns>無効時のメッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// ターゲットオブジェクトに自身をコピーします。
        /// </summary>
        /// <param name="obj">ターゲットオブジェクト</param>
        public void CopyTo(BEKmkExpandPattern obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製を生成します。
        /// </summary>
        /// <returns>複製</returns>
        public new BEKmkExpandPattern Clone()
        {
            // The cast succeeds only while the base returns an instance of this class.
            return (BEKmkExpandPattern)base.Clone();
        }

        /// <summary>
        /// エンティティの表示名「科目展開パターン [科目展開パターン名]」を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder displayEntity = new StringBuilder();
                // For example, Name "A" gives "科目展開パターン [A]", and an empty Name gives "科目展開パターン
                // []".
                displayEntity.Append("科目展開パターン [");
                displayEntity.Append(this.Name);
                displayEntity.Append("]");
                return displayEntity.ToString();
            }
        }

        #endregion
    }
}
