/*
 * Groups one cash-flow adjusted journal: a header, a list of data lines, a list of supplementary
 * records, and a set of keys that XML serialization skips. The constructor creates all four, and
 * Id and UpdateTime read and write straight through to the header, so the header must stay
 * non-null. Validate checks the header first, then each data line, then each supplementary record,
 * and stops at the first failure. The failing part's messages end up in m_InvalidMessage for
 * GetInvalidMessage. Data lines and records are checked here field by field with their own
 * classes' static validators, not through an instance Validate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// キャッシュ・フロー調整仕訳情報の実体クラス
	/// </summary>
	[Serializable]
	public class BECashFlowAdjustedJournal
		: BusinessEntityBase
		, ICloneable
		, IEntityId
		, IEntityUpdateTime
		, IJournal<BECashFlowAdjustedJournalHeader, BECashFlowAdjustedJournalData>
	{
		#region 定義
		/// <summary>
		/// フィールド情報
		/// </summary>
		public const string PhysicalTableName = @"CashFlowAdjustedJournal";
		
		/// <summary>
		/// フィールド情報
		/// </summary>
		public const string MasterName = @"キャッシュ・フロー調整仕訳";

		#endregion

		#region フィールド

		/// <summary>
		/// メッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		#endregion

		#region プロパティ
		/// <summary>
		/// キャッシュ・フロー調整仕訳ヘッダー情報の実体クラスを取得または設定します。
		/// </summary>
		public BECashFlowAdjustedJournalHeader Header
		{
			// The constructor assigns a new header; Id and UpdateTime dereference it, so assigning
			// null makes them throw NullReferenceException.
			get;
			set;
		}
		
		/// <summary>
		/// キャッシュ・フロー調整仕訳データ情報の実体クラスリストを取得または設定します。
		/// </summary>
		public List<BECashFlowAdjustedJournalData> DataList
		{
			// Validate calls Find on this list, so it must not be null; an empty list passes with
			// no data checks.
			get;
			set;
		}

		/// <summary>
		/// 仕訳補足情報リストを取得または設定します。
		/// </summary>
		public List<BECashFlowAdjustedJournalRem> RemList
		{
			// Checked by Validate only after every data line passes; an empty list adds no checks.
			get;
			set;
		}
		
		/// <summary>
		/// 赤伝在庫更新対象にする食治処理区分を保持するHashSetを取得または設定します。
		/// </summary>
		[XmlIgnore]
		public HashSet<IJournalDataUniqueKey> SpecialShokuchiSet
		{
			// XmlIgnore means XmlSerializer neither writes nor restores this set, so an
			// XML-deserialized instance keeps the empty set made by the constructor; that set's
			// comparer decides which keys count as duplicates.
			get;
			set;
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// 本クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BECashFlowAdjustedJournal()
		{
			// キャッシュ・フロー調整仕訳ヘッダー情報をインスタンス化。
			this.Header = new BECashFlowAdjustedJournalHeader();

			// キャッシュ・フロー調整仕訳データ情報リストをインスタンス化。
			this.DataList = new List<BECashFlowAdjustedJournalData>();
			
			// 仕訳補足情報リストリストをインスタンス化。
			this.RemList = new List<BECashFlowAdjustedJournalRem>();

			// 赤伝入力されていて在庫更新すべき特殊食治処理を保持しておくHashSetをインスタンス化
			this.SpecialShokuchiSet = new HashSet<IJournalDataUniqueKey>(new JournalDataUniqueKeyEqualityComparer());
		}
		#endregion

		#region メソッド
		/// <summary>
		/// IEntityIDインターフェイスのIDプロパティに転記するプロパティをあらかじめ指定しておくメソッド
		/// </summary>
		public int Id
		{
			get 
			{
				// Id has no storage of its own; reads and writes go to Header.Id, so replacing
				// Header also changes the Id seen through this object.
				return this.Header.Id; 
			}
			set
			{
				this.Header.Id = value;
			}
		}

		/// <summary>
		/// IEntityUpdateTimeインターフェイスのUpdateTimeプロパティに転記するプロパティをあらかじめ指定しておくメソッド
		/// </summary>
		public DateTime UpdateTime
		{
			get 
			{
				// Forwarded to the header like Id, so the header alone holds the update time for
				// the whole journal.
				return this.Header.UpdateTime; 
			}
			set
			{
				this.Header.UpdateTime = value;
			}
		}

		/// <summary>
		/// 検証エラーメッセージを取得します。
		/// </summary>
		/// <returns>エラーメッセージ</returns>
		public string GetInvalidMessage()
		{
			// After a failed Validate this holds the header's message or the lines from the first
			// invalid data line or record.
			return m_InvalidMessage;
		}

		/// <summary>
		/// 入力チェック
		/// </summary>
		/// <returns>正常の場合はTrue
		/// 異常の場合はFalse</returns>
		public bool Validate()
        {
            //エンティティの検証状況をチェックする
            if (!this.Header.Validate())
            {
                // The header message is copied here because the data and record checks are skipped
                // once the header fails.
                m_InvalidMessage = this.Header.GetInvalidMessage();
                return false;
            }

			// List.Find stops at the first element the predicate matches; with three lines where
			// the second fails, the third is never checked and m_InvalidMessage holds the second
			// line's messages.
			if (this.DataList.Find((journalData) =>
				!ValidateCashFlowAdjustedJournalData(journalData)) != null)
			{
				// No message is set here because the failing helper has already stored it in
				// m_InvalidMessage.
				return false;
			}

			// Reached only when all data lines pass; records stop at the first failure in the same
			// way.
			if (this.RemList.Find((journalRem) =>
				!ValidateCashFlowAdjustedJournalRem(journalRem)) != null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// データの検証状況を取り扱う
		/// </summary>
		/// <param name="journalData">仕訳データ情報</param>
		/// <returns>検証結果</returns>
		private bool ValidateCashFlowAdjustedJournalData(BECashFlowAdjustedJournalData journalData)
		{
			StringBuilder sb = new StringBuilder();
			// Cleared per line, so earlier passing lines leave nothing behind and only the current
			// line's messages can be stored.
			m_InvalidMessage =String.Empty;

			try
			{
				// Each field runs in its own try so that all failing fields of this line are
				// reported together, one per text line.
				BECashFlowAdjustedJournalData.ValidateId(journalData.Id, true, journalData.Id);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalData.ValidateMgrId(journalData.MgrId, true, journalData.MgrId);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalData.ValidateNumber(journalData.Number, true, journalData.Number);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalData.ValidateDrCrMode(journalData.DrCrMode, true, journalData.DrCrMode);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalData.ValidateState(journalData.State, true, journalData.State);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalData.ValidateKmkId(journalData.KmkId, true, journalData.KmkId);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalData.ValidateHojoId(journalData.HojoId, true, journalData.HojoId);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalData.ValidateShoId(journalData.ShoId, true, journalData.ShoId);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalData.ValidateBuId(journalData.BuId, true, journalData.BuId);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				// Only the single amount is checked; no check across lines, such as debits against
				// credits, is made here.
				BECashFlowAdjustedJournalData.ValidateMoney(journalData.Money, true, journalData.Money);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				// MatchKmkId through MatchBuId get the same kind of per-field check as KmkId
				// through BuId, each with its own validator.
				BECashFlowAdjustedJournalData.ValidateMatchKmkId(journalData.MatchKmkId, true, journalData.MatchKmkId);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalData.ValidateMatchHojoId(journalData.MatchHojoId, true, journalData.MatchHojoId);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalData.ValidateMatchShoId(journalData.MatchShoId, true, journalData.MatchShoId);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalData.ValidateMatchBuId(journalData.MatchBuId, true, journalData.MatchBuId);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}

			//エラーメッセージがあるかをチェックする
			if(0 < sb.Length)
			{
				// If KmkId and Money fail, the stored message is two lines in that order and the
				// predicate makes Find return this line.
				m_InvalidMessage = sb.ToString();
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// 仕訳補足情報の検証状況を取り扱う
		/// </summary>
		/// <param name="journalRem">仕訳補足情報</param>
		/// <returns>検証結果</returns>
		private bool ValidateCashFlowAdjustedJournalRem(BECashFlowAdjustedJournalRem journalRem)
		{
			StringBuilder sb = new StringBuilder();
			// Cleared per record in the same way; every data line passed to get here, so nothing
			// from them is lost.
			m_InvalidMessage = String.Empty;

			try
			{
				BECashFlowAdjustedJournalRem.ValidateId(journalRem.Id, true, journalRem.Id);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalRem.ValidateNumber1(journalRem.Number1, true, journalRem.Number1);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalRem.ValidateNumber2(journalRem.Number2, true, journalRem.Number2);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalRem.ValidateLabelId(journalRem.LabelId, true, journalRem.LabelId);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				// LabelString and Summary are checked only by BECashFlowAdjustedJournalRem's own
				// validators; their limits are not set here.
				BECashFlowAdjustedJournalRem.ValidateLabelString(journalRem.LabelString, true, journalRem.LabelString);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}
			try
			{
				BECashFlowAdjustedJournalRem.ValidateSummary(journalRem.Summary, true, journalRem.Summary);
			}
			catch(TormetoBEException err)
			{
				sb.AppendLine(err.Message);
			}

			//エラーメッセージがあるかをチェックする
			if(0 < sb.Length)
			{
				// The stored lines belong to this record alone, since the field was cleared when
				// its check began.
				m_InvalidMessage = sb.ToString();
				return false;
			}

			return true;
		}
		#endregion
	}
}
