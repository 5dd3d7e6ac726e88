using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 帳票科目特記一覧登録
	/// </summary>
	public class BEReportKmkInformationEntry : BusinessEntityBase, IBusinessEntityBase
	{
		// 定数
		/// <summary>
		/// 処理ID
		/// </summary>
		public const string ProgramIdCaption = "処理ID";
		/// <summary>
		/// 処理ID最大長
		/// </summary>
		public const int ProgramIdLength = 4;
		/// <summary>
		/// 帳票種類
		/// </summary>
		public const string ReportKindCaption = "帳票種類";
		/// <summary>
		/// 帳票項目
		/// </summary>
		public const string ReportItemCaption = "帳票項目";

		// プロパティ
		/// <summary>
		/// 処理ID
		/// </summary>
		private string m_ProgramId = string.Empty;

		/// <summary>
		/// 処理ID
		/// </summary>
		[ToStringParameter]
		public string ProgramId
		{
			get { return m_ProgramId; }
			set { m_ProgramId = (value ?? string.Empty).TrimEnd(); }
		}

		/// <summary>
		/// 帳票種類
		/// </summary>
		private int m_ReportKind;

		/// <summary>
		/// 帳票種類
		/// </summary>
		public int ReportKind
		{
			get { return m_ReportKind; }
			set { m_ReportKind = value; }
		}

		/// <summary>
		/// 帳票項目
		/// </summary>
		private ReportItem m_ReportItem;

		/// <summary>
		/// 帳票項目
		/// </summary>
		public ReportItem ReportItem
		{
			get { return m_ReportItem; }
			set { m_ReportItem = value; }
		}

		// 事前チェック
		/// <summary>
		/// 処理IDのチェック
		/// </summary>
		/// <param name="programId">処理ID</param>
		/// <param name="throwOnError">throwかどうか</param>
		/// <param name="tag">処理タグ（一意の値）</param>
		/// <returns>エラーならfalse</returns>
		public static bool ValidateProgramId(string programId, bool throwOnError, object tag)
		{
			// ProgramId must not be null, must fit in 4 characters and must be non-empty, with
			// half-width characters and space rules applied in that order.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(programId, ProgramIdCaption, tag);
				EntityValidator.CheckLength(programId, ProgramIdLength, ProgramIdCaption, tag);
				EntityValidator.CheckEmpty(programId, ProgramIdCaption, tag);
				EntityValidator.CheckHarfCharacters(programId, ProgramIdCaption, tag);
				AccEntityValidator.CheckSpace(programId, ProgramIdCaption, tag);
			});
		}

		/// <summary>
		/// 帳票種類のチェック
		/// </summary>
		/// <param name="reportKind">帳票種類</param>
		/// <param name="throwOnError">throwかどうか</param>
		/// <param name="tag">処理タグ（一意の値）</param>
		/// <returns>エラーならfalse</returns>
		public static bool ValidateReportKind(int reportKind, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// An int is never null, so only the greater-than-zero check can reject a value
				// here.
				EntityValidator.CheckNull(reportKind, ReportKindCaption, tag);
				EntityValidator.CheckGreater(reportKind, 0, ReportKindCaption, tag);
			});
		}

		/// <summary>
		/// 帳票項目のチェック
		/// </summary>
		/// <param name="reportItem">帳票項目</param>
		/// <param name="throwOnError">throwかどうか</param>
		/// <param name="tag">処理タグ（一意の値）</param>
		/// <returns>エラーならfalse</returns>
		public static bool ValidateReportItem(ReportItem reportItem, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(reportItem, ReportItemCaption, tag);
				// The value must be a defined member of the ReportItem enum.
				EntityValidator.CheckEnum(reportItem, typeof(ReportItem), ReportItemCaption, tag);
			});
		}

		#region "検証メソッド"
		/// <summary>
		/// 文字設定不正時のメッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// メッセージ格納
		/// </summary>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		/// <summary>
		/// OKならtrue
		/// </summary>
		public bool Validate()
		{
			// Failures are collected one per line so that every field is reported in a single
			// pass.
			StringBuilder message = new StringBuilder();
			m_InvalidMessage = string.Empty;
			// 処理ID
			try
			{
				ValidateProgramId(ProgramId, true, ProgramId);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}
			// 帳票種類
			try
			{
				ValidateReportKind(ReportKind, true, ReportKind);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}
			// 帳票項目
			try
			{
				ValidateReportItem(ReportItem, true, ReportItem);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}
			if (0 < message.Length)
			{
				m_InvalidMessage = message.ToString();
				return false;
			}
			else
			{
				return true;
			}
		}
		#endregion

		#region "複製メソッド"
		/// <summary>
		/// クローン作成
		/// </summary>
		public void CopyTo(BEReportKmkInformationEntry obj)
		{
			base.CopyTo(obj);
		}
		/// <summary>
		/// クローン作成
		/// </summary>
		public new BEReportKmkInformationEntry Clone()
		{
			return (BEReportKmkInformationEntry)base.Clone();
		}
		#endregion

	}
}
