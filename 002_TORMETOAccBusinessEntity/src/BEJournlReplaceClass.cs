using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 仕訳読み替え区分を管理するクラスです。
	/// </summary>
	[Serializable]
	public class BEJournlReplaceClass : BusinessEntityBase, ICloneable, IMasterEntity
	{
	    #region Constants
		/// <summary>
		/// テーブル名
		/// </summary>
		public const string PhysicalTableName = "JournlReplaceClass";
		/// <summary>
		/// マスタ名
		/// </summary>
		public const string MasterName = "仕訳読み替え区分";
		/// <summary>
		/// 仕訳IDキャプション名
		/// </summary>
		public const string IdCaption = "仕訳ID";
		/// <summary>
		/// 伝票ヘッダーIDキャプション名
		/// </summary>
		public const string JournalHeaderIdCaption = "伝票ヘッダーID";
		/// <summary>
		/// 読替え区分キャプション名
		/// </summary>
		public const string ReplaceClassCaption = "読替え区分";
		/// <summary>
		/// 更新日付時間キャプション名
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";
		#endregion

		#region フィールド        
		/// <summary>
		/// 仕訳ID
		/// </summary>
		private int m_Id;
		/// <summary>
		/// 伝票ヘッダーID
		/// </summary>
		private int m_JournalHeaderId;
		/// <summary>
		/// 伝票読替え区分
		/// </summary>
		private bool m_ReplaceClass;
		/// <summary>
		/// 更新日付時間
		/// </summary>
		private DateTime m_UpdateTime;
		#endregion

		#region プロパティ        
		/// <summary>
		/// 仕訳ID
		/// </summary>
		[ToStringParameter]
		public int Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		/// <summary>
		/// 伝票ヘッダーID
		/// </summary>
		[ToStringParameter]
		public int JournalHeaderId
		{
			get { return m_JournalHeaderId; }
			set { m_JournalHeaderId = value; }
		}
		/// <summary>
		/// 伝票読み替え区分
		/// </summary>
		public bool ReplaceClass
		{
			get { return m_ReplaceClass; }
			set { m_ReplaceClass = value; }
		}
		/// <summary>
		/// 更新日付時間
		/// </summary>
		public DateTime UpdateTime
		{
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}
		#endregion

		#region メソッド        
		/// <summary>
		/// 仕訳IDのバリデートを行います。
		/// </summary>
		/// <param name="id">仕訳ID</param>
		/// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
		/// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
		/// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
		public static bool ValidateId(int id, bool throwOnError, object tag)
		{
			// With throwOnError true, a failed check leaves this method as a TormetoBEException
			// instead of returning false.
			return ValidateItemHelper(throwOnError, () =>
			{
				// The ID is compared with 1 through CheckGreater; the caption names the field in
				// any error text.
				EntityValidator.CheckGreater(id, 1, IdCaption, tag);
			});
		}
		/// <summary>
		/// 伝票ヘッダーIDのバリデートを行います。
		/// </summary>
		/// <param name="journalHeaderId">伝票ヘッダーID</param>
		/// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
		/// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
		/// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
		public static bool ValidateJournalHeaderId(int journalHeaderId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Header IDs follow the same lower-bound rule as the journal ID.
				EntityValidator.CheckGreater(journalHeaderId, 1, JournalHeaderIdCaption, tag);
			});
		}
		/// <summary>
		/// バリデートを行います。
		/// </summary>
		/// <returns></returns>
		public bool Validate()
		{
			// Every check runs inside its own try block, so both failures can be reported at once,
			// one line each.
			System.Text.StringBuilder resultMessage = new System.Text.StringBuilder();
			// The previous message is cleared first, so GetInvalidMessage only reflects the latest
			// run.
			m_InvalidMessage = string.Empty;

			try
			{
				// The value itself is passed as the tag, which ends up in the exception for the
				// failing item.
				ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException ex)
			{
				resultMessage.AppendLine(ex.Message);
			}
			try
			{
				ValidateJournalHeaderId(this.JournalHeaderId, true, this.JournalHeaderId);
			}
			catch (TormetoBEException ex)
			{
				resultMessage.AppendLine(ex.Message);
			}

			// Any appended line means at least one check failed; the joined text is kept for
			// GetInvalidMessage.
			if (0 < resultMessage.Length)
			{
				m_InvalidMessage = resultMessage.ToString();
				return false;
			}

			return true;
		}
        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }
		/// <summary>
		/// 仕訳読み替え区分情報をコピーを行います。
		/// </summary>
		/// <param name="obj">コピー先</param>
		public new void CopyTo(BEJournlReplaceClass obj)
		{
			base.CopyTo(obj);
		}
		/// <summary>
		/// 仕訳読み替え区分情報のコピーを作成します。
		/// </summary>
		/// <returns>コピーした仕訳読み替え区分情報</returns>
		public new BEJournlReplaceClass Clone()
		{
			return (BEJournlReplaceClass)base.Clone();
		}
        /// <summary>
        /// エンティティ名を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The display name is always the fixed master name, whatever the entity holds.
                System.Text.StringBuilder resultMessage = new System.Text.StringBuilder();
                resultMessage.Append(BEJournlReplaceClass.MasterName);
                return resultMessage.ToString();
            }
        }
		#endregion

		#region メンバ        
		/// <summary>Invalidメッセージ</summary>
		string m_InvalidMessage = string.Empty;
		#endregion

		public BEJournlReplaceClass()
		{
		}
	}
}
