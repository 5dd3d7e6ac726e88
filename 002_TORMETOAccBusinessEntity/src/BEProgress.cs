/*
 * Holds a progress record (type, free-text details, percentage, status and update time) as a
 * serializable business entity. Each checked field pairs a caption constant with a property and a
 * static check that runs EntityValidator calls through ValidateItemHelper. Validate runs the four
 * checks with throwOnError set, gathers each TormetoBEException message, and keeps the text for
 * GetInvalidMessage; UpdateTime is not checked.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 進捗状況 実体クラスです。
    /// </summary>
	[Serializable()]
    public class BEProgress : BusinessEntityBase, ICloneable, IMasterEntity, IEntityUpdateTime
    {


        #region 物理テーブル名
        public const string PhysicalTableName = "Progress";
        #endregion

        #region 名称
        public const string MasterName = "進捗状況";
        #endregion

        #region 種類
        public const string TypeCaption = "種類";

        private ProgressType m_Type;
        /// <summary>
        /// 種類を取得または設定します。
        /// </summary>
        [ToStringParameter()]
        public ProgressType Type
        {
            set { m_Type = value; }
            get { return m_Type; }
        }
        /// <summary>
        /// 種類の入力チェックを行います。
        /// </summary>
        public static bool ValidateType(ProgressType type, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(type, typeof(ProgressType), TypeCaption, tag);
            });
        }
        #endregion


        #region 詳細
        public const string DetailsCaption = "詳細";
        /// <summary>
        /// Maximum length handed to CheckLength for Details.
        /// </summary>
        public const int DetailsLength = 256;

        private string m_Details = string.Empty;
        /// <summary>
        /// 詳細を取得または設定します。
        /// </summary>
        public string Details
        {
            // Null becomes an empty string and trailing whitespace is removed; for example, "abc
            // " is stored as "abc", and Validate measures the length of that trimmed value.
            set { m_Details = (value ?? string.Empty).TrimEnd(); }
            get { return m_Details; }
        }
        /// <summary>
        /// 詳細の入力チェックを行います。
        /// </summary>
        public static bool ValidateDetails(string details, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The null check matters only for direct calls to this static method, since the
                // Details property never holds null.
                EntityValidator.CheckNull(details, DetailsCaption, tag);
                EntityValidator.CheckLength(details, DetailsLength, DetailsCaption, tag);
            });
        }
        #endregion


        #region 進捗(%)
        public const string PercentageCaption = "進捗(%)";

        private int m_Percentage;
        /// <summary>
        /// 進捗(%)を取得または設定します。
        /// </summary>
        public int Percentage
        {
            set { m_Percentage = value; }
            get { return m_Percentage; }
        }
        /// <summary>
        /// 進捗(%)の入力チェックを行います。
        /// </summary>
        public static bool ValidatePercentage(int percentage, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(percentage, PercentageCaption, tag);
                // Only a lower bound against 0 is checked; no upper limit is applied here.
                EntityValidator.CheckGreater(percentage, 0, PercentageCaption, tag);
            });
        }
        #endregion


        #region 進捗状態
        public const string StatusCaption = "進捗状態";

        private ProgressStatus m_Status;
        /// <summary>
        /// 進捗状態を取得または設定します。
        /// </summary>
        public ProgressStatus Status
        {
            set { m_Status = value; }
            get { return m_Status; }
        }
        /// <summary>
        /// 進捗状態の入力チェックを行います。
        /// </summary>
        public static bool ValidateStatus(ProgressStatus status, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(status, typeof(ProgressStatus), StatusCaption, tag);
            });
        }
        #endregion


        /// <summary>
        /// Messages from the last Validate call, newline-separated, and reset at the start of each
        /// call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region 更新日付時間
        public const string UpdateTimeCaption = "更新日付時間";

        private DateTime m_UpdateTime;
        /// <summary>
        /// 更新日付時間を取得または設定します。
        /// </summary>
        public DateTime UpdateTime
        {
            set { m_UpdateTime = value; }
            get { return m_UpdateTime; }
        }
        #endregion



        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            StringBuilder invalid = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // Each check has its own try block, so all four run and every failure message is
            // collected in call order; exceptions other than TormetoBEException propagate.
            try
            {
                ValidateType(this.Type, true, this.Type);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidateDetails(this.Details, true, this.Details);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidatePercentage(this.Percentage, true, this.Percentage);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }
            try
            {
                ValidateStatus(this.Status, true, this.Status);
            }
            catch (TormetoBEException ex)
            {
                invalid.AppendLine(ex.Message);
            }

            // Any collected text means failure.
            if (0 < invalid.Length)
            {
                m_InvalidMessage = invalid.ToString();
                return false;
            }
            return true;
        }
		/// <summary>
		/// エラーメッセージを取得します。
		/// </summary>
		public string GetInvalidMessage()
		{
			// Reflects only the last Validate call, not later property changes.
			return m_InvalidMessage;
		}

        /// <summary>
        /// オブジェクトを複製を行います。
        /// </summary>
		/// <param name="obj">コピー先インスタンス</param>
		public void CopyTo(BEProgress obj)
		{
			base.CopyTo(obj);
		}

        /// <summary>
        /// オブジェクトの複製を作成します。
        /// </summary>
        /// <returns>複製オブジェクト</returns>
        public new BEProgress Clone()
        {
            // The cast assumes base.Clone returns an instance of this runtime type.
            return (BEProgress)base.Clone();
        }


		#region IMasterEntity メンバ
		public string DisplayEntity
		{
			get
			{
				// Always returns MasterName; no instance values appear in the result.
				StringBuilder key = new StringBuilder();
				key.Append(MasterName);
				return key.ToString();
			}
		}
		#endregion
    }
}
