/*
 * Carries one bank transfer request slip header: identity, number, class, dates and the
 * responsible manager's id, with Mgr filled in later by the extension Join; copying and cloning go
 * through the base class, and validation always accepts.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// BE銀行振込依頼書伝票ヘッダ
	/// </summary>
	[Serializable()]
	public class BEBankTransferRequestFormHeader : BusinessEntityBase, IBusinessEntityBase
	{
		/// <summary>伝票ID</summary>
		[ToStringParameter]
		public int JournalHeaderId { get; set; }

		/// <summary>担当者ID</summary>
		[ToStringParameter]
		public int MgrId { get; set; }

		/// <summary>日付</summary>
		[ToStringParameter]
		public IntDate Date { get; set; }

		/// <summary>担当者</summary>
		public BEMgr Mgr { get; set; }

		/// <summary>伝票番号</summary>
		[ToStringParameter]
		public int Number { get; set; }

		/// <summary>伝票区分</summary>
		[ToStringParameter]
		public JournalClass JournalClass { get; set; }

		/// <summary>入力日時</summary>
		[ToStringParameter]
		public DateTime InputDateTime { get; set; }

		/// <summary>入力プロクラム区分</summary>
		[ToStringParameter]
		public InputProgramClass InputProgramClass { get; set; }

		/// <summary>更新日時</summary>
		[ToStringParameter]
		public DateTime UpdateTime { get; set; }

		/// <summary>
		/// BE銀行振込依頼書伝票ヘッダをコピーします
		/// </summary>
		/// <param name="obj">コピー先</param>
		public void CopyTo(BEBankTransferRequestFormHeader obj)
		{
			// Delegates wholly to the base copy; no field is copied here.
			base.CopyTo(obj);
		}

		/// <summary>
		/// BE銀行振込依頼書伝票ヘッダのコピーを作成します
		/// </summary>
		/// <returns>BE銀行振込依頼書伝票ヘッダ</returns>
		public new BEBankTransferRequestFormHeader Clone()
		{
			// Returns the base clone cast to this type; the cast throws InvalidCastException if
			// the base returns another runtime type.
			return (BEBankTransferRequestFormHeader)base.Clone();
		}

		/// <summary>入力チェック</summary>
		public string GetInvalidMessage()
		{
			// Always empty, so no message is ever reported.
			return string.Empty;
		}

		/// <summary>入力チェック</summary>
		public bool Validate()
		{
			return true;
		}
	}
}
