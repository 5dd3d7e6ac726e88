/*
 * Carries a list of BEReportKmkInformationEntry conditions and a UseCache flag. Validate checks
 * the list through the static ValidateReportKmkInformationEntryList, which asks each entry to
 * validate itself, and keeps any resulting message for GetInvalidMessage. Copying and cloning go
 * to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 帳票別集計科目情報の検索条件
	/// </summary>
	[Serializable]
	public class BEReportKmkInformationCondition
		: BusinessEntityBase
	{
		#region メンバ

		#region 帳票条件

		/// <summary>
		/// 帳票条件
		/// </summary>
		public const string ReportKmkInformationEntryListCaption = "帳票条件";

		/// <summary>
		/// 帳票条件のリスト
		/// </summary>
		private List<BEReportKmkInformationEntry> m_ReportKmkInformationEntryList = new List<BEReportKmkInformationEntry>();

		#endregion

		#region キャッシュの使用

		/// <summary>
		/// キャッシュの使用
		/// </summary>
		public const string UseCacheCaption = "キャッシュの使用";

		/// <summary>
		/// キャッシュを使用するかどうか
		/// </summary>
		private bool m_UseCache;

		#endregion

		#endregion

		#region プロパティ

		/// <summary>
		/// 帳票条件
		/// </summary>
		public List<BEReportKmkInformationEntry> ReportKmkInformationEntryList
		{
			get { return this.m_ReportKmkInformationEntryList; }
			// The setter accepts null, and validation treats a null list as valid.
			set { this.m_ReportKmkInformationEntryList = value; }
		}

		/// <summary>
		/// キャッシュの使用
		/// </summary>
		public bool UseCache
		{
			get { return this.m_UseCache; }
			set { this.m_UseCache = value; }
		}
		#endregion

		#region 静的メソッド

		/// <summary>
		/// ReportKmkInformationEntryListのバリデートを行なう
		/// </summary>
		public static bool ValidateReportKmkInformationEntryList(
		  List<BEReportKmkInformationEntry> reportKmkInformationEntryList, bool throwOnError, object tag)
		{
			// Unlike the other Validate* methods this one does not use ValidateItemHelper. A null
			// list and null entries are skipped, and the first entry whose own Validate fails ends
			// the loop, either throwing with that entry's invalid message or returning false;
			// later entries are not checked, so at most one entry's message is reported.
			if (reportKmkInformationEntryList != null)
			{
				foreach (BEReportKmkInformationEntry bEReportKmkInformationEntry in reportKmkInformationEntryList)
				{
					if (bEReportKmkInformationEntry != null)
					{
						if (!bEReportKmkInformationEntry.Validate())
						{
							if (throwOnError)
							{
								throw new TormetoBEException(ReportKmkInformationEntryListCaption, bEReportKmkInformationEntry.GetInvalidMessage(), tag);
							}
							return false;
						}
					}
				}
			}
			return true;
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BEReportKmkInformationCondition()
		{
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 無効メッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// エンティティ全体のバリデートを行います
		/// </summary>
		/// <returns>バリデートの成否</returns>
		public bool Validate()
		{
			StringBuilder sb = new StringBuilder();
			this.m_InvalidMessage = string.Empty;

			try
			{
				// Passing true makes a failing entry arrive as a TormetoBEException whose message
				// is collected below; with false only a bool would come back and no text.
				ValidateReportKmkInformationEntryList(this.ReportKmkInformationEntryList, true, this.ReportKmkInformationEntryList);
			}
			catch (TormetoBEException ex)
			{
				sb.AppendLine(ex.Message);
			}
			if (0 < sb.Length)
			{
				this.m_InvalidMessage = sb.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// バリデートで無効となった場合のメッセージを取得します。
		/// </summary>
		/// <returns>無効メッセージ</returns>
		public string GetInvalidMessage()
		{
			return this.m_InvalidMessage;
		}

		/// <summary>
		/// このインスタンスの値を、指定されたインスタンスにコピーします
		/// </summary>
		/// <param name="obj">コピー先のインスタンス</param>
		public void CopyTo(BEReportKmkInformationCondition obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		/// ディープコピーとしてインスタンスを作成して返します
		/// </summary>
		/// <returns>作成したインスタンス</returns>
		public new BEReportKmkInformationCondition Clone()
		{
			return (BEReportKmkInformationCondition)base.Clone();
		}

		#endregion
	}
}
