/*
 * Holds the journal and ukagai header ID lists plus an exclusive-control record for each, and
 * checks the lists. Validate runs each list through a private helper with throwOnError true,
 * catches each TormetoBEException on its own, and collects the messages for GetInvalidMessage.
 * Only the two lists are checked; the exclusive records are never looked at by Validate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 仕訳振替用IDリスト
	/// </summary>
	public class BEReconstitutionIdList : BusinessEntityBase, IBusinessEntityBase
	{
		#region Constants
		/// <summary>
		/// 伝票ヘッダーIDリストキャプション名
		/// </summary>
		public const string JournalHeaderIdListCaption = "伝票ヘッダーIDリスト";
		/// <summary>
		/// 伝票の排他制御レコードキャプション名
		/// </summary>
		public const string JournalExclusiveRecordCaption = "伝票の排他制御レコード";
		/// <summary>
		/// 伺書ヘッダーIDリストキャプション名
		/// </summary>
		public const string RequestHeaderIdListCaption = "伺書ヘッダーIDリスト";
		/// <summary>
		/// 伺書の排他制御レコードキャプション名
		/// </summary>
		public const string RequestExclusiveRecordCaption = "伺書の排他制御レコード";
		#endregion

		#region プロパティ
		/// <summary>
		/// 伝票ヘッダーIDリスト
		/// </summary>
		public List<BEJournalId> JournalHeaderIdList { set; get; }
		/// <summary>
		/// 伝票の排他制御レコード
		/// </summary>
		public BEExclusiveRecord JournalExclusiveRecord { set; get; }
		/// <summary>
		/// 伺書ヘッダーIDリスト
		/// </summary>
		public List<BEUkagaiId> UkagaiHeaderIdList { set; get; }
		/// <summary>
		/// 伺書の排他制御レコード
		/// </summary>
		public BEExclusiveRecord UkagaiExclusiveRecord { set; get; }
		#endregion

		#region Constructor
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BEReconstitutionIdList()
        {
            // Both lists start empty so that a new instance passes the null checks in Validate;
            // the exclusive records are left null.
            this.JournalHeaderIdList = new List<BEJournalId>();
            this.UkagaiHeaderIdList = new List<BEUkagaiId>();
        }
		#endregion

		#region Validate
		/// <summary>
		/// 伝票ヘッダーIDリストのバリデートを行います。
		/// </summary>
		/// <param name="targets">伝票ヘッダーIDリスト</param>
		/// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
		/// <param name="itemName">エラーが発生した場合に表示する項目名</param>
		/// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
		/// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
		private static bool ValidateJournalHeaderIdList(List<BEJournalId> targets, bool throwOnError, string itemName, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Checks the list itself first; if this throws, ForEach below is never called on a
				// null list.
				EntityValidator.CheckNull(targets, itemName, tag);
				// ForEach stops at the first element whose CheckNull throws, so one null item is
				// reported even if there are several.
				targets.ForEach(target =>
					{
                        // The list's caption is reused for element errors, so a null element and a
                        // null list give messages under the same item name.
                        EntityValidator.CheckNull(target, itemName, tag);
					});
			});
		}
		/// <summary>
		/// 伺書ヘッダーIDリストのバリデートを行います。
		/// </summary>
		/// <param name="targets">伺書ヘッダーIDリスト</param>
		/// <param name="throwOnError">バリデートエラーが発生した場合に例外を発行する場合はtrue、発行しない場合はfalse</param>
		/// <param name="itemName">エラーが発生した場合に表示する項目名</param>
		/// <param name="tag">ItemTagに指定する値。bool戻り値がfalseで、且つ例外が発生しない場合に参照</param>
		/// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
		private static bool ValidateUkagaiHeaderIdList(List<BEUkagaiId> targets, bool throwOnError, string itemName, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(targets, itemName, tag);
				targets.ForEach(target =>
				{
                    EntityValidator.CheckNull(target, itemName, tag);
				});
			});
		}
		/// <summary>
		/// 仕訳振替伝票変換検索条件をコピーを行います。
		/// </summary>
		/// <param name="obj">コピー先</param>
		public new void CopyTo(BEJournalReconstitutionCondition obj)
		{
			base.CopyTo(obj);
		}
		/// <summary>
		/// 仕訳振替伝票変換検索条件のコピーを作成します。
		/// </summary>
		/// <returns>コピーした仕訳振替伝票変換検索条件</returns>
		public new BEReconstitutionIdList Clone()
		{
			// The cast throws InvalidCastException if the base Clone returns another type.
			return (BEReconstitutionIdList)base.Clone();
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
		/// バリデートを行います。
		/// </summary>
		/// <returns>バリデート成功の場合はtrue、不成功の場合はfalse</returns>
		public bool Validate()
		{
			System.Text.StringBuilder resultMessage = new System.Text.StringBuilder();
			// Clearing first means a passing run leaves GetInvalidMessage empty.
			m_InvalidMessage = string.Empty;
			try
			{
                // The list itself is passed as the tag, and the caption constant becomes the item
                // name in any message.
                ValidateJournalHeaderIdList(this.JournalHeaderIdList, true, JournalHeaderIdListCaption, this.JournalHeaderIdList);
			}
			catch (TormetoBEException ex)
			{
				resultMessage.AppendLine(ex.Message);
			}
			try
			{
                ValidateUkagaiHeaderIdList(this.UkagaiHeaderIdList, true, RequestHeaderIdListCaption, this.UkagaiHeaderIdList);
			}
			catch (TormetoBEException ex)
			{
				resultMessage.AppendLine(ex.Message);
			}
			// A failure in either list makes the whole object invalid; both lists are always
			// checked before this point.
			if (0 < resultMessage.Length)
			{
				m_InvalidMessage = resultMessage.ToString();
				return false;
			}

			return true;
		}
		#endregion

		#region メンバ        
		/// <summary>Invalidメッセージ</summary>
		string m_InvalidMessage = string.Empty;
		#endregion
	}
}
