/*
 * Holds one journal stamp row for the JournalStamp table: its own ID, the header ID it belongs to,
 * a StampMode value and an update time. It also defines fixed captions that name the fields in
 * validation messages. Each static ValidateX method runs its checks inside a delegate and passes
 * throwOnError on to ValidateItemHelper. Validate calls all four with throwOnError true and
 * catches TormetoBEException from each one separately, so every failing field is reported. It
 * stores the joined text for GetInvalidMessage.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>仕訳スタンプ（ステータスバーの表示）マスタークラス:Ver3.4.0</summary>
	[Serializable]
	public class BEJournalStamp : BusinessEntityBase, ICloneable, IMasterIntId
	{
		#region 定数（テーブル名、システムで使用する名称）

		/// <summary>データベースのテーブル名：JournalStamp</summary>
		public const string PhysicalTableName = "JournalStamp";

		/// <summary>DateEntity名称：仕訳スタンプ</summary>
		public const string MasterName = "仕訳スタンプ";

		/// <summary>列 Id の Caption 文字列：仕訳ID</summary>
		public const string IdCaption = "仕訳ID";

		/// <summary>列 JournalHeaderId の Caption 文字列：伝票ヘッダーID</summary>
		public const string JournalHeaderIdCaption = "伝票ヘッダーID";

		/// <summary>列 Stamp の Caption 文字列：スタンプ</summary>
		public const string StampCaption = "スタンプ";

		/// <summary>列 UpdateTime の Caption 文字列：更新日付時間</summary>
		public const string UpdateTimeCaption = "更新日付時間";

		#endregion

		#region 有効性検証

		/// <summary>JournalHeaderIdの検証を行います。</summary>
		/// <param name="journalHeaderId">検証対象のインスタンス</param>
		/// <param name="throwOnError">検証NG時に例外を発生させる場合true、falseならfalseを返す。</param>
		/// <param name="tag">任意の情報</param>
		/// <returns>検証結果。throwOnError = false かつ 検証NGの場合false、検証OK時true</returns>
		public static bool ValidateJournalHeaderId(int journalHeaderId, bool throwOnError, object tag)
		{
			// Both checks run inside the anonymous delegate, so ValidateItemHelper controls how a
			// failure from either one is surfaced. The caption names the field, and tag is passed
			// through unchanged.
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(journalHeaderId, JournalHeaderIdCaption, tag);
				EntityValidator.CheckGreater(journalHeaderId, 1, JournalHeaderIdCaption, tag);
			});
		}

		/// <summary>Idの検証を行います。</summary>
		/// <param name="id">検証対象のインスタンス</param>
		/// <param name="throwOnError">検証NG時に例外を発生させる場合true、falseならfalseを返す。</param>
		/// <param name="tag">任意の情報</param>
		/// <returns>検証結果。throwOnError = false かつ 検証NGの場合false、検証OK時true</returns>
		public static bool ValidateId(int id, bool throwOnError, object tag)
		{
			// Id gets the same two checks as JournalHeaderId, with 1 given to CheckGreater as the
			// bound.
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(id, IdCaption, tag);
				EntityValidator.CheckGreater(id, 1, IdCaption, tag);
			});
		}

		/// <summary>Stampの検証を行います。</summary>
		/// <param name="stamp">検証対象のインスタンス</param>
		/// <param name="throwOnError">検証NG時に例外を発生させる場合true、falseならfalseを返す。</param>
		/// <param name="tag">任意の情報</param>
		/// <returns>検証結果。throwOnError = false かつ 検証NGの場合false、検証OK時true</returns>
		public static bool ValidateStamp(StampMode stamp, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(stamp, StampCaption, tag);
				// CheckEnum receives typeof(StampMode) as the type the value is checked against.
				// An enum field can hold any number of its underlying type, so declared membership
				// is not implied by the field's type.
				EntityValidator.CheckEnum(stamp, typeof(StampMode), StampCaption, tag);
			});
		}

		/// <summary>UpdateTimeの検証を行います。</summary>
		/// <param name="updateTime">検証対象のインスタンス</param>
		/// <param name="throwOnError">検証NG時に例外を発生させる場合true、falseならfalseを返す。</param>
		/// <param name="tag">任意の情報</param>
		/// <returns>検証結果。throwOnError = false かつ 検証NGの場合false、検証OK時true</returns>
		public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
		{
			// UpdateTime gets only CheckNull, with no range or ordering check.
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
			});
		}

		/// <summary>JournalStamp情報を検証します。</summary>
		/// <remarks>
		/// 検証に合格したかどうかを返します。
		/// 検証に合格しなかった場合、GetInvalidMessageメソッドでメッセージを取得できます。
		/// </remarks>
		/// <returns>検証OKならtrue,検証NGならfalse</returns>
		public bool Validate()
		{
			StringBuilder message = new StringBuilder();
			// Cleared before the checks so a message from an earlier failed call does not survive
			// a later passing one.
			m_InvalidMessage = string.Empty;
			//Id の確認
			try
			{
				// throwOnError is true so a failure arrives as an exception caught below. Each
				// field has its own try block, so a failed Id check does not stop the later fields
				// from being checked. The value itself is used as the tag.
				ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException ex)
			{
				// Only TormetoBEException is caught; any other exception from a check leaves
				// Validate without setting the message.
				message.AppendLine(ex.Message);
			}
			//JournalHeaderId の確認
			try
			{
				ValidateJournalHeaderId(this.JournalHeaderId, true, this.JournalHeaderId);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}
			//Stamp の確認
			try
			{
				ValidateStamp(this.Stamp, true, this.Stamp);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}
			//UpdateTime の確認
			try
			{
				ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
			}
			catch (TormetoBEException ex)
			{
				message.AppendLine(ex.Message);
			}

			// Example: if Id and Stamp fail, message holds two lines with Id's first, and false is
			// returned. With no failures it stays empty and true is returned.
			if (0 < message.Length)
			{
				m_InvalidMessage = message.ToString();
				return false;
			}
			return true;
		}

		#endregion

		#region フィールド/自動生成コードの場合は変更不可

		/// <summary>仕訳ID</summary>
		private Int32 m_Id;

		/// <summary>伝票ヘッダーID</summary>
		private Int32 m_JournalHeaderId;

		/// <summary>スタンプ</summary>
		private StampMode m_Stamp;

		/// <summary>更新日付時間</summary>
		private DateTime m_UpdateTime;

		#endregion

		#region プロパティ/自動生成コードの場合は変更不可

		/// <summary>仕訳ID</summary>
		[ToStringParameter]
		public Int32 Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				m_Id = value;
			}
		}
		/// <summary>伝票ヘッダーID</summary>
		[ToStringParameter]
		public Int32 JournalHeaderId
		{
			get
			{
				return m_JournalHeaderId;
			}
			set
			{
				m_JournalHeaderId = value;
			}
		}
		/// <summary>スタンプ</summary>
		public StampMode Stamp
		{
			get
			{
				return m_Stamp;
			}
			set
			{
				m_Stamp = value;
			}
		}
		/// <summary>更新日付時間</summary>
		public DateTime UpdateTime
		{
			get
			{
				return m_UpdateTime;
			}
			set
			{
				m_UpdateTime = value;
			}
		}
		#endregion

		/// <summary>検証に失敗した場合のメッセージを取得します。</summary>
		/// <returns>検証結果不正時、不正の情報</returns>
		public string GetInvalidMessage()
		{
			// Returns the text from the latest Validate; it is string.Empty until a call fails.
			return m_InvalidMessage;
		}

		/// <summary>仕訳スタンプBEの値を指定したオブジェクトにコピーします。</summary>
		/// <param name="obj">コピー先の仕訳スタンプBEオブジェクト</param>
		public void CopyTo(BEJournalStamp obj)
		{
			// The cast selects the BusinessEntityBase overload; without it this method would
			// resolve to itself and recurse.
			CopyTo((BusinessEntityBase)obj);
		}

		/// <summary>仕訳スタンプBEの複製を作成します:浅いコピー機能のCloneメソッドをオーバーライドしています。
		/// </summary>
		/// <returns>仕訳スタンプBEの浅いコピー</returns>
		public new BEJournalStamp Clone()
		{
			// Hides the base Clone with a typed result; callers holding a base reference get the
			// base method instead.
			return (BEJournalStamp)base.Clone();
		}

		#region 画面表示

		/// <summary>画面に表示する情報を取得します。</summary>
		public string DisplayEntity
		{
			get
			{
				// Always yields the MasterName text; none of the row's values take part.
				StringBuilder dispText = new StringBuilder();
				dispText.Append(MasterName);
				return dispText.ToString();
			}
		}

		#endregion

		#region BEentityコード部

		/// <summary>検証に失敗した場合のメッセージを保持します。</summary>
		private string m_InvalidMessage = string.Empty;
		#endregion
	}
}
