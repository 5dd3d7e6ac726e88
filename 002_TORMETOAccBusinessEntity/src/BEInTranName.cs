/*
 * Represents one internal-transaction class name record: a small ID, the InTranType it names, a
 * display name and an update timestamp. The static Validate methods hold each item's rule, and
 * BEInTranNameCondition reuses them, so changing them also changes which filters pass. Validate
 * calls the ID, type and name rules with throwOnError true in separate try blocks. It joins the
 * raw messages with line breaks and keeps them for GetInvalidMessage.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 内部取引区分名称エンティティクラスです｡
    /// </summary>
    [Serializable()]
    public class BEInTranName : BusinessEntityBase, IMasterName
    {
        #region フィールド定義

        /// <summary>
        /// ＩＤの項目数
        /// </summary>
        public const int EntityCount = 3;

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "InTranName";

        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "内部取引区分名称";

        /// <summary>
        /// ＩＤの項目名
        /// </summary>
        public const string IdCaption = "ID";
        /// <summary>
        /// Backing field for Id; it starts at 0, which falls below the lower bound that ValidateId
        /// checks.
        /// </summary>
        private int m_Id;

        /// <summary>
        /// 内部取引区分の項目名
        /// </summary>
        public const string InTranTypeCaption = "内部取引区分";
        /// <summary>
        /// A new record names InTranType.Mgr until assigned; ValidateInTranType only checks that
        /// the value is defined.
        /// </summary>
        private InTranType m_InTranType = InTranType.Mgr;

        /// <summary>
        /// 名称の項目名
        /// </summary>
        public const string NameCaption = "名称";
        /// <summary>
        /// 名称の項目桁チェック数
        /// </summary>
        public const int NameLength = 24;
        /// <summary>
        /// NameLength 24 is the limit passed to CheckLength in ValidateName.
        /// </summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// 更新日付時間の項目名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        private DateTime m_UpdateTime;

        #endregion

        #region フィールド定義(プロパティに付随していないフィールド定義)

        /// <summary>
        /// Holds the text from the last Validate call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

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
        /// 内部取引区分を取得／設定します。
        /// </summary>
        [ToStringParameter()]
        public InTranType InTranType
        {
            get { return m_InTranType; }
            set { m_InTranType = value; }
        }

        /// <summary>
        /// 名称を取得／設定します。
        /// </summary>
        [ToStringParameter()]
        public string Name
        {
            get { return m_Name; }
            // Null becomes empty and trailing whitespace is dropped, so "Sales  " is stored as
            // "Sales" and the trailing spaces do not count toward NameLength. Leading spaces are
            // kept.
            set { m_Name = (value ?? string.Empty).TrimEnd(); }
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
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 境界チェック（１以上。３以下）
                EntityValidator.CheckGreater(id, 1, IdCaption, tag);
                // The upper bound is the literal 3, equal in value to EntityCount, which this code
                // does not reference.
                EntityValidator.CheckLessThan(id, 3, IdCaption, tag);
            });
        }

        /// <summary>
        /// 内部取引区分を検証します｡
        /// </summary>
        /// <param name="inTranType">検証対象</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>チェック結果(true=正常／false=異常)</returns>
        public static bool ValidateInTranType(InTranType inTranType, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型の有効値であるか
                EntityValidator.CheckEnum(inTranType, typeof(InTranType), InTranTypeCaption, tag);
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
            // When the name comes through the Name property it is never null, so the null check
            // can only fail for direct calls. The checks run in the order null, length, empty.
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

        #endregion

        #region メソッド

        /// <summary>
        /// エンティティの情報が有効であるかを確認します｡
        /// </summary>
        /// <returns>有効性を表す値(True=可／False=無)</returns>
        public bool Validate()
        {
            // Handles three items, each in its own try, so up to three lines can be collected;
            // UpdateTime is not checked.
            StringBuilder invalidMessage = new StringBuilder();
            m_InvalidMessage = string.Empty;
            try
            {
                // The checked value is also passed as the tag.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateInTranType(this.InTranType, true, this.InTranType);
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
        public void CopyTo(BEInTranName obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製を生成します。
        /// </summary>
        /// <returns>複製</returns>
        public new BEInTranName Clone()
        {
            return (BEInTranName)base.Clone();
        }

        /// <summary>
        /// エンティティの表示名(マスタ名)を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder displayEntity = new StringBuilder();

                // The result is always just MasterName, whatever the record holds.
                displayEntity.Append(MasterName);
                return displayEntity.ToString();
            }
        }

        #endregion
    }
}
