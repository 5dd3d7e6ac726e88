/*
 * Holds one fee group row as a pair of codes, the fee group code and the bank code, and validates
 * them. The setters store every value as a non-null string with its trailing spaces removed. The
 * static ValidateFeeGroupCode runs the checks on the fee group code and is also used by the
 * search-condition entity. Validate calls ValidateFeeGroupCode and then BEBank.ValidateCode, and
 * gathers every failure message into m_InvalidMessage, so callers call Validate first and then
 * read GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    [Serializable]
    public class BEBankFeeGroup : BusinessEntityBase, ICloneable, IMasterEntity
    {
		/// <summary>
		/// Failure text from the most recent Validate call; it is empty until Validate runs and
		/// after a call that passes.
		/// </summary>
		private string m_InvalidMessage = String.Empty;

        /// <summary>最大登録数</summary>
        public const int MaxFeeGroupCount = 100;

        /// <summary>手数料グループ テーブル名</summary>
        public const string PhysicalTableName = "BankFeeGroup";

        /// <summary>手数料グループ テーブル名日本語名称</summary>
        public const string MasterName = "手数料グループ";

        /// <summary>手数料グループ コード項目日本語名称</summary>
        public const string FeeGroupCodeCaption = "手数料グループコード";
        /// <summary>手数料グループ コード最大桁数</summary>
        public const int FeeGroupCodeLength = 3;

        /// <summary>手数料グループ 金融機関コード項目日本語名称</summary>
        public const string BankCodeCaption = "金融機関コード";
        /// <summary>手数料グループ 金融機関コード最大桁数</summary>
        public const int BankCodeLength = 4;

		/// <summary>
		/// 各値のチェックメソッドです。
		/// </summary>
		/// <param name="feeGroupCode">手数料グループコードに登録されている値です。</param>
		/// <param name="throwOnError">エラー発生の有無を変更します。</param>
		/// <param name="tag">エラーが発生した場合に、そのエラーの発生源オブジェクト(例外のTag)に設定される値を指定します。</param>
		public static bool ValidateFeeGroupCode(string feeGroupCode, bool throwOnError, object tag)
		{
			// The four checks run in this order inside one delegate handed to ValidateItemHelper
			// with throwOnError: null, empty, length against FeeGroupCodeLength (3), and the
			// numeric check last.
			return ValidateItemHelper(throwOnError, delegate()
			{
				TORMETO.BaseFramework.EntityValidator.CheckNull(feeGroupCode, FeeGroupCodeCaption, tag);
				TORMETO.BaseFramework.EntityValidator.CheckEmpty(feeGroupCode, FeeGroupCodeCaption, tag);
				TORMETO.BaseFramework.EntityValidator.CheckEqualLength(feeGroupCode, FeeGroupCodeLength, false, FeeGroupCodeCaption, tag);
				TORMETO.BaseFramework.EntityValidator.CheckNumber(feeGroupCode, FeeGroupCodeCaption, tag);
			});
		}

		/// <summary>
		/// 手数料グループエンティティのデータ整合性検証メソッドです
		/// </summary>
		/// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
		/// <remarks>手数料グループエンティティのチェックを行います。</remarks>
		override public bool Validate()
		{
			System.Text.StringBuilder invalidMessage = new StringBuilder();
			// Cleared first so that a message from an earlier failed call does not survive a
			// passing call.
			this.m_InvalidMessage = string.Empty;

			// Each check has its own try block, so a bad fee group code still lets the bank code
			// be checked, and both messages then appear, one per line.
			try
			{
				// throwOnError is true so that failures surface as TormetoBEException; the code
				// value itself is passed as the tag.
				BEBankFeeGroup.ValidateFeeGroupCode(this.FeeGroupCode, true, this.FeeGroupCode);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}

			try
			{
				BEBank.ValidateCode(this.BankCode, true, this.BankCode);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}

			if (0 < invalidMessage.Length)
			{
				this.m_InvalidMessage = invalidMessage.ToString();
				return false;
			}

			return true;
		}

        /// <summary>手数料グループ 手数料グループコード プロパティ</summary>
        /// <value>手数料グループコード</value>
        [ToStringParameter]
        public string FeeGroupCode
        {
            get { return m_FeeGroupCode; }
            // Null becomes empty and trailing spaces are removed, so "12 " is stored as "12" and
            // the three-character length check sees two characters rather than the padding.
            set { this.m_FeeGroupCode = ( value ?? String.Empty).TrimEnd(); }
        }
        private string m_FeeGroupCode = String.Empty;

        /// <summary>手数料グループ 金融機関コード プロパティ</summary>
        /// <value>金融機関コード</value>
        [ToStringParameter]
        public string BankCode
        {
            get { return m_BankCode; }
            set { this.m_BankCode = ( value ?? String.Empty).TrimEnd(); }
        }
        private string m_BankCode = String.Empty;

		/// <summary>
		/// 妥当性チェックに失敗した項目のエラー情報を取得します。
		/// </summary>
		/// <returns>エラー情報。</returns>
		/// <remarks>
		/// エラー情報は改行(CRLF)で区切られています。 
		/// </remarks>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		/// <summary>手数料グループをオブジェクトの複製をする</summary>
		/// <param name="obj">コピー先</param>
		public void CopyTo(BEBankFeeGroup obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>手数料グループ内容をオブジェクトの複製をする</summary>
		/// <returns>複製先のオブジェクト</returns>
		new public BEBankFeeGroup Clone()
		{
			// The cast relies on base.Clone returning an instance of this class; any other type
			// would throw InvalidCastException.
			return (BEBankFeeGroup)base.Clone();
		}

		/// <summary>
		/// 手数料グループの表示文字列を取得します。
		/// </summary>
		/// <remarks>
		/// 表示文字列の書式は以下の通り。<br />
		/// [マスタ名称]<br />
		/// </remarks>
		/// <value>表示文字列</value>
		public string DisplayEntity
		{
			get
			{
				StringBuilder displayMessage = new StringBuilder();
				// The display text is only the master name; no field values are included.
				displayMessage.Append(MasterName);
				return displayMessage.ToString();
			}
		}

	}
}
