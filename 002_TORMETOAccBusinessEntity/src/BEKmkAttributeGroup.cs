using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 勘定科目属性グループエンティティです。
    /// </summary>
    [Serializable]
    public class BEKmkAttributeGroup : BusinessEntityBase, ICloneable, IMasterEntity, IEntityUpdateTime
    {
        #region GroupType

        /// <summary>
        /// 分類タイプ プロパティ名
        /// </summary>
        public const string GroupTypeCaption = "分類タイプ";

        /// <summary>
        /// 分類タイプ
        /// </summary>
        private long m_GroupType;

        /// <summary>
        /// 分類タイプ
        /// </summary>
        [ToStringParameter]
        public long GroupType
        {
            get { return m_GroupType; }
            set { m_GroupType = value; }
        }

        #endregion

        #region OutputOrder

        /// <summary>
        /// 出力順序 プロパティ名
        /// </summary>
        public const string OutputOrderCaption = "帳票出力順序";

        /// <summary>
        /// 出力順序
        /// </summary>
        private long m_OutputOrder;

        /// <summary>
        /// 出力順序
        /// </summary>
        public long OutputOrder
        {
            get { return m_OutputOrder; }
            set { m_OutputOrder = value; }
        }

        #endregion

        #region ProductType

        /// <summary>
        /// 製品種別 プロパティ名
        /// </summary>
        public const string ProductTypeCaption = "製品種別";

        /// <summary>
        /// 製品種別
        /// </summary>
        private NpcProductType m_ProductType;

        /// <summary>
        /// 製品種別
        /// </summary>
        [ToStringParameter]
        public NpcProductType ProductType
        {
            get { return m_ProductType; }
            set { m_ProductType = value; }
        }

        #endregion

        #region Name

        /// <summary>
        /// 名称 プロパティ名
        /// </summary>
        public const string NameCaption = "名称";

        /// <summary>
        /// 名称 長さ属性
        /// </summary>
        public const int NameLength = 28;

        /// <summary>
        /// 名称
        /// </summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// 名称
        /// </summary>
        [ToStringParameter]
        public string Name
        {
            get { return m_Name; }
            // The setter turns null into an empty string and trims trailing whitespace, so Name is
            // never null once assigned through the property. ValidateName's null check only
            // matters for strings passed to it directly.
            set { m_Name = (value ?? string.Empty).TrimEnd(); }
        }

        #endregion

        #region Rank

        /// <summary>
        /// 階層 プロパティ名
        /// </summary>
        public const string RankCaption = "階層";

        /// <summary>
        /// 階層
        /// </summary>
        private short m_Rank;

        /// <summary>
        /// 階層
        /// </summary>
        public short Rank
        {
            get { return m_Rank; }
            set { m_Rank = value; }
        }

        #endregion

        #region CalculationType

        /// <summary>
        /// 集計タイプ プロパティ名
        /// </summary>
        public const string CalculationTypeCaption = "集計タイプ";

        /// <summary>
        /// 集計タイプ
        /// </summary>
        private long m_CalculationType;

        /// <summary>
        /// 集計タイプ
        /// </summary>
        [ToStringParameter]
        public long CalculationType
        {
            get { return m_CalculationType; }
            set { m_CalculationType = value; }
        }

        #endregion

        #region UseKmkFilter

        /// <summary>
        /// 使用勘定科目フィルタ プロパティ名
        /// </summary>
        public const string UseKmkFilterCaption = "勘定科目のフィルタ条件に使用";

        /// <summary>
        /// 使用勘定科目フィルタ
        /// </summary>
        private short m_UseKmkFilter;

        /// <summary>
        /// 使用勘定科目フィルタ
        /// </summary>
        public short UseKmkFilter
        {
            get { return m_UseKmkFilter; }
            set { m_UseKmkFilter = value; }
        }

        #endregion

        #region Pattern

        /// <summary>
        /// データパターン プロパティ名
        /// </summary>
        public const string PatternCaption = "データパターン";

        /// <summary>
        /// データパターン
        /// </summary>
        private Int32 m_Pattern;

        /// <summary>
        /// データパターン
        /// </summary>
        public Int32 Pattern
        {
            get { return m_Pattern; }
            set { m_Pattern = value; }
        }

        #endregion

        #region Version

        /// <summary>
        /// データバージョン プロパティ名
        /// </summary>
        public const string VersionCaption = "データバージョン";

        /// <summary>
        /// データバージョン
        /// </summary>
        private Int32 m_Version;

        /// <summary>
        /// データバージョン
        /// </summary>
        public Int32 Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        #endregion

        #region UpdateTime

        /// <summary>
        /// 更新日付時間 プロパティ名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// 更新日付時間
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        #endregion

        #region ValidateProperty
        /// <summary>
        /// 製品種別
        /// </summary>
        /// <remarks>
        /// 製品種別プロパティを検証します。</remarks>
        /// <param name="productType">検証対象。</param>
        /// <param name="throwOnError">
        /// true: チェックに失敗した場合は例外をスローする。
        /// false: チェックに失敗した場合は false を返します。
        /// </param>
        /// <param name="tag">任意のオブジェクト。</param>
        /// <returns>
        /// true: 検証に成功した場合。
        /// false: チェックに失敗した場合。
        /// </returns>
        /// <exception cref="TormetoBEException">
        /// enum型の妥当性検証に違反している場合。
        /// </exception>
        public static bool ValidateProductType(NpcProductType productType, bool throwOnError, object tag)
        {
            // ValidateItemHelper decides how a failed check is reported, by exception or by false,
            // according to throwOnError. Validate always passes true so it can catch each
            // TormetoBEException and collect its message.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckEnum(productType, typeof(NpcProductType), ProductTypeCaption, tag);
            });
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <remarks>
        /// 名称プロパティを検証します。</remarks>
        /// <param name="name">検証対象。</param>
        /// <param name="throwOnError">
        /// true: チェックに失敗した場合は例外をスローする。
        /// false: チェックに失敗した場合は false を返します。
        /// </param>
        /// <param name="tag">任意のオブジェクト。</param>
        /// <returns>
        /// true: 検証に成功した場合。
        /// false: チェックに失敗した場合。
        /// </returns>
        /// <exception cref="TormetoBEException">
        /// nullの場合、文字列の長さが最大長を超える場合、
        /// または空文字の場合。
        /// </exception>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // The checks run in order: null, then length against NameLength (28), then empty.
                // Only the first check that fails is reported, so a call yields at most one
                // message.
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }

        /// <summary>
        /// 階層
        /// </summary>
        /// <remarks>
        /// 階層プロパティを検証します。</remarks>
        /// <param name="rank">検証対象。</param>
        /// <param name="throwOnError">
        /// true: チェックに失敗した場合は例外をスローする。
        /// false: チェックに失敗した場合は false を返します。
        /// </param>
        /// <param name="tag">任意のオブジェクト。</param>
        /// <returns>
        /// true: 検証に成功した場合。
        /// false: チェックに失敗した場合。
        /// </returns>
        public static bool ValidateRank(short rank, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // The bounds 1 and 6 go to CheckGreater and CheckLessThan. Whether each bound is
                // inclusive is decided by EntityValidator, so keep both calls together when moving
                // the range.
                EntityValidator.CheckGreater(rank, (short)1, RankCaption, tag);
                EntityValidator.CheckLessThan(rank, (short)6, RankCaption, tag);
            });
        }

        /// <summary>
        /// 使用勘定科目フィルタ
        /// </summary>
        /// <remarks>
        /// 使用勘定科目フィルタプロパティを検証します。</remarks>
        /// <param name="useKmkFilter">検証対象。</param>
        /// <param name="throwOnError">
        /// true: チェックに失敗した場合は例外をスローする。
        /// false: チェックに失敗した場合は false を返します。
        /// </param>
        /// <param name="tag">任意のオブジェクト。</param>
        /// <returns>
        /// true: 検証に成功した場合。
        /// false: チェックに失敗した場合。
        /// </returns>
        public static bool ValidateUseKmkFilter(short useKmkFilter, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // The lower bound passed here is 0, not the 1 used for Rank, with the same upper
                // bound of 6.
                EntityValidator.CheckGreater(useKmkFilter, (short)0, UseKmkFilterCaption, tag);
                EntityValidator.CheckLessThan(useKmkFilter, (short)6, UseKmkFilterCaption, tag);
            });
        }

        /// <summary>
        /// データパターン
        /// </summary>
        /// <remarks>
        /// データパターンプロパティを検証します。</remarks>
        /// <param name="pattern">検証対象。</param>
        /// <param name="throwOnError">
        /// true: チェックに失敗した場合は例外をスローする。
        /// false: チェックに失敗した場合は false を返します。
        /// </param>
        /// <param name="tag">任意のオブジェクト。</param>
        /// <returns>
        /// true: 検証に成功した場合。
        /// false: チェックに失敗した場合。
        /// </returns>
        /// <exception cref="TormetoBEException">
        /// int型、requiredNullable:false、lastOnly:false の妥当性検証に違反している場合。
        /// </exception>
        public static bool ValidatePattern(int pattern, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // Only a lower bound of 1 is checked; there is no upper limit. ValidateVersion
                // follows the same rule.
                EntityValidator.CheckGreater(pattern, 1, PatternCaption, tag);
            });
        }

        /// <summary>
        /// データバージョン
        /// </summary>
        /// <remarks>
        /// データバージョンプロパティを検証します。</remarks>
        /// <param name="version">検証対象。</param>
        /// <param name="throwOnError">
        /// true: チェックに失敗した場合は例外をスローする。
        /// false: チェックに失敗した場合は false を返します。
        /// </param>
        /// <param name="tag">任意のオブジェクト。</param>
        /// <returns>
        /// true: 検証に成功した場合。
        /// false: チェックに失敗した場合。
        /// </returns>
        /// <exception cref="TormetoBEException">
        /// int型、requiredNullable:false、lastOnly:false の妥当性検証に違反している場合。
        /// </exception>
        public static bool ValidateVersion(int version, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckGreater(version, 1, VersionCaption, tag);
            });
        }

        #endregion ValidateProperty

        #region Validate

        /// <summary>
        /// エンティティの妥当性検証
        /// </summary>
        /// <returns>
        /// true: エンティティの検証に成功した場合。
        /// false: エンティティの検証に失敗した場合。
        /// </returns>
        public bool Validate()
        {
            // Each check has its own try block so one failure does not hide the rest, and every
            // message goes on its own line. GroupType, OutputOrder, CalculationType and UpdateTime
            // are not validated here.
            StringBuilder message = new StringBuilder();
            // Cleared first, so a message left by an earlier failed call does not survive a later
            // call that passes.
            m_InvalidMessage = string.Empty;

            try
            {
                ValidateProductType(this.ProductType, true, this.ProductType);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateRank(this.Rank, true, this.Rank);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateUseKmkFilter(this.UseKmkFilter, true, this.UseKmkFilter);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidatePattern(this.Pattern, true, this.Pattern);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateVersion(this.Version, true, this.Version);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // The length of the collected text is the only pass/fail signal. A check that failed
            // with an empty message would count as a pass.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// 引数で指定した集計タイプが、自身の集計タイプに指定されているかどうかを返します
        /// </summary>
        public bool IsCalculationType(long calculationType)
        {
            // This is a bit-flag test that is true only when every bit of the argument is set.
            // Example: CalculationType 6 (binary 110) with argument 2 gives 6 & 2 = 2, so true.
            // With argument 3 it gives 6 & 3 = 2, not 3, so false. An argument of 0 is always
            // true.
            return ((this.CalculationType & calculationType) == calculationType);
        }

        #endregion

        #region InvalidMessage

        /// <summary>
        /// 無効なインスタンスを示すメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 無効なインスタンスを示すメッセージを取得します。
        /// </summary>
        /// <remarks>
        /// 現在のインスタンスの無効状態を示すメッセージを返します。
        /// メッセージは、Validateにて妥当性検証に失敗した際の
        /// 無効な理由を示すメッセージです。
        /// メッセージの内容はシステム依存です。
        /// </remarks>
        /// 無効なインスタンスを示すメッセージ
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        #endregion InvalidMessage

        #region CopyTo

        /// <summary>
        /// インスタンスの値を引数に指定したインスタンスにコピーを行う
        /// </summary>
        /// <remarks>
        /// 指定のオブジェクトにデータコピーを行います
        /// </remarks>
        /// <param name="obj">複製先</param>
        public void CopyTo(BEKmkAttributeGroup obj)
        {
            // This class has no copy logic of its own; all field copying is done by
            // BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        #endregion CopyTo

        #region Clone

        #region ICloneable メンバ

        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <remarks>
        /// 自身と同じ内容のインスタンスを返します。
        /// </remarks>
        /// <returns>クローン</returns>
        public new BEKmkAttributeGroup Clone()
        {
            // The new modifier hides the base Clone so callers get a typed result. The cast throws
            // if the base returns another type.
            return (BEKmkAttributeGroup)(base.Clone());
        }

        #endregion

        #endregion Clone

        #region フォーム間データ引き渡し用

        /// <summary>フォーム間データ引き渡し用表示文字列を取得する</summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder ret = new StringBuilder();
                // The display text is always the fixed MasterName and never includes this record's
                // field values.
                ret.Append(MasterName);
                return (ret.ToString());
            }
        }

        #endregion フォーム間データ引き渡し用

        #region マスター管理情報

        /// <summary>
        /// マスター管理情報テーブルの物理名
        /// </summary>
        public const string PhysicalTableName = "KmkAttributeGroup";

        /// <summary>
        /// マスターエンティティの装飾文字列
        /// </summary>
        public const string MasterName = "勘定科目属性グループ";

        #endregion マスター管理情報

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEKmkAttributeGroup() { }
    }
}
