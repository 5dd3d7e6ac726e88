/*
 * Aggregates transaction details with the logs of journals already received for them, and turns
 * each detail into a received journal. A detail with a log is rebuilt from the log as it stands.
 * The others take their elements from the journal selector or from a given pattern, or start
 * empty. They are then adjusted in a fixed order: main elements are reset from the account's bank
 * or card setting, match and fee elements are re-entered from their own Ids, and blank summaries
 * are filled from the key text. Update merges created slip results back into both lists, keyed by
 * detail Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal {
	/// <summary>取引明細[聚合ルート]を表すビジネスエンティティです。</summary>
	[Serializable]
	public class BETransactionDetails: BusinessEntityBase, IBusinessEntityBase {

		/// <summary>取引明細[聚合ルート]の名称を取得します。</summary>
		internal const string EntityName = "取引明細";

		/// <summary>
		/// Details in the order given. Update replaces entries in place or appends new ones,
		/// matched by Id.
		/// </summary>
		private List<BETransactionDetail> m_MLTransactionDetails;

		/// <summary>
		/// Logs, at most one per detail Id, as the dictionaries built in CreateReceivedJournal
		/// require.
		/// </summary>
		private List<BEReceivedJournalLog> m_ReceivedJournalLogs;

		/// <summary>
		/// セット債を特定するための情報を保持する構造体です。
		/// </summary>
		private struct SettingMasterIds {

			public int KmkId {
				get;
			}

			public int HojoId {
				get;
			}

			public int ShoId {
				get;
			}

			/// <summary>
			/// 銀行情報からセット債マスタの情報を保持するインスタンスを作成します。
			/// </summary>
			/// <param name="bankSetting">
			///  銀行セット債 [銀行セット債]
			/// </param>
			public SettingMasterIds(BEMLBankSetting bankSetting) {
				this.KmkId = bankSetting.KmkId;
				this.HojoId = bankSetting.HojoId;
				this.ShoId = bankSetting.ShoId;
			}

			/// <summary>
			/// カードセット債情報からセット債マスタの情報を保持するインスタンスを作成します。
			/// </summary>
			/// <param name="cardSetting">
			/// カードセット債 [カードセット債]
			/// </param>
			public SettingMasterIds(BEMLCardSetting cardSetting) {
				this.KmkId = cardSetting.KmkId;
				this.HojoId = cardSetting.HojoId;
				this.ShoId = cardSetting.ShoId;
			}
		}

		public int Count {
			get {
				return this.m_MLTransactionDetails.Count;
			}
		}

		/// <summary>
		/// 取引明細 [取引明細] のリストを使って、新しい取引明細集合 [取引明細[聚合ルート]] のインスタンスを生成します。
		/// </summary>
		/// <param name="details">取引明細 [取引明細] のリスト</param>
		internal BETransactionDetails(IEnumerable<BETransactionDetail> details) : this(details, new List<BEReceivedJournalLog>()) {
		}

		/// <summary>
		/// 取引明細 [取引明細] のリスト、受入仕訳用ログ [受信仕訳ログ] のリストを使って、新しい取引明細集合 [取引明細[聚合ルート]] のインスタンスを生成します。
		/// </summary>
		/// <param name="details">取引明細 [取引明細] のリスト</param>
		/// <param name="logs">受入仕訳用ログ [受信仕訳ログ] のリスト</param>
		internal BETransactionDetails(IEnumerable<BETransactionDetail> details, IEnumerable<BEReceivedJournalLog> logs) {
			if(details == null) {
				throw AccExceptionFactory.CreateArgumentNullException("details");
			}

			if(logs == null) {
				throw AccExceptionFactory.CreateArgumentNullException("logs");
			}

			this.m_MLTransactionDetails = details.ToList();
			this.m_ReceivedJournalLogs = logs.ToList();
		}

		/// <summary>
		/// 指定された仕訳生成情報から受入仕訳 [受信仕訳] を抽出します。
		/// </summary>
		/// <returns>受入仕訳 [受信仕訳] リスト</returns>
		public IEnumerable<BEReceivedJournal> CreateReceivedJournal(BEJournalPatternSelector journalSelector, BETransactionDetailReceivedSetting transactionDetailReceivedSetting, IInputSlipRefMasterContainer masterContainer, IEnumerable<BEMLBankSetting> bankSettings, IEnumerable<BEMLCardSetting> cardSettings) {
			// Log Ids must be unique, since ToDictionary throws on a duplicate key.
			var logDict = m_ReceivedJournalLogs.ToDictionary((BEReceivedJournalLog log) => log.Id);

			// ConvertAll builds the whole list at once, one journal per detail, in the same order.
			return this.m_MLTransactionDetails.ConvertAll((BETransactionDetail detail) => {
				if(logDict.ContainsKey(detail.Id)) {
					return CreateReceivedJournal(detail, logDict[detail.Id]);
				}

				var masterIds = GetMasterIds(detail, bankSettings, cardSettings);
				var elements  = journalSelector.FindJournalElements(detail, transactionDetailReceivedSetting);

				// Elements are used only when found and when none of the three lock types is set.
				// Otherwise the detail gets an empty journal that still receives the setting's
				// main accounts and the key-text summaries.
				if(elements != null && elements.KmkLockType == MasterLockType.None && elements.MgrLockType == MasterLockType.None && elements.BuLockType == MasterLockType.None) {
					return CreateReceivedJournal(detail, elements, masterIds, masterContainer);
				} else {
					return CreateReceivedJournal(detail, masterIds, masterContainer);
				}
			});
		}

		/// <summary>
		/// Bank accounts look up their setting among bankSettings, and every other industry type
		/// among cardSettings, by matching MLAccountId to the detail's account.
		/// </summary>
		private SettingMasterIds GetMasterIds(BETransactionDetail detail, IEnumerable<BEMLBankSetting> bankSettings, IEnumerable<BEMLCardSetting> cardSettings) {
			if(detail.Id.AccountId.IndustryType == MLIndustryType.Bank) {
				return new SettingMasterIds(bankSettings.FirstOrDefault((BEMLBankSetting bank) => bank.MLAccountId == detail.Id.AccountId));
			} else {
				return new SettingMasterIds(cardSettings.FirstOrDefault((BEMLCardSetting card) => card.MLAccountId == detail.Id.AccountId));
			}
		}

		/// <summary>
		/// A logged journal is taken as recorded, lock types included, with no adjustment step and
		/// no setting lookup.
		/// </summary>
		private BEReceivedJournal CreateReceivedJournal(BETransactionDetail detail, BEReceivedJournalLog log) =>
			new BEReceivedJournal(detail.Id, detail.Key) {
				Detail = detail,
				MgrId = log.MgrId,
				MainElements = log.MainElements.Clone(),
				MatchElements = log.MatchElements.Clone(),
				JournalSummary = log.JournalSummary.Clone(),
				FeeElements = log.FeeElements.Clone(),
				FeeJournalSummary = log.FeeJournalSummary.Clone(),
				Status = detail.Status,
				KmkLockType = log.KmkLockType,
				MgrLockType = log.MgrLockType,
				BuLockType = log.BuLockType,
			};

		private BEReceivedJournal CreateReceivedJournal(BETransactionDetail detail, JournalElements elements, SettingMasterIds masterIds, IInputSlipRefMasterContainer masterContainer) =>
			AdjustReceivedJournal(new BEReceivedJournal(detail.Id, detail.Key) {
				Detail = detail,
				MgrId = elements.MgrId,
				MainElements = elements.MainElements.Clone(),
				MatchElements = elements.MatchElements.Clone(),
				JournalSummary = elements.JournalSummary.Clone(),
				FeeElements = elements.FeeElements.Clone(),
				FeeJournalSummary = elements.FeeJournalSummary.Clone(),
				Status = detail.Status,
			}, masterIds, masterContainer);

		/// <summary>
		/// Starts from new element sets and summaries and carries no MgrId. AdjustReceivedJournal
		/// then fills in what the setting and the key provide.
		/// </summary>
		private BEReceivedJournal CreateReceivedJournal(BETransactionDetail detail, SettingMasterIds masterIds, IInputSlipRefMasterContainer masterContainer) =>
			AdjustReceivedJournal(new BEReceivedJournal(detail.Id, detail.Key) {
				Detail = detail,
				MainElements = new BEJournalElements(BEJournalElements.JournalElementType.Main),
				MatchElements = new BEJournalElements(BEJournalElements.JournalElementType.Match),
				JournalSummary = new BEJournalSummary(),
				FeeElements = new BEJournalFeeElements(),
				FeeJournalSummary = new BEJournalSummary(),
				Status = detail.Status
			}, masterIds, masterContainer);

		/// <summary>
		/// Only BuId is taken from the pattern for the main elements, because
		/// AdjustReceivedJournalMainElements replaces the main accounts from the setting anyway.
		/// Lock types are copied from the pattern.
		/// </summary>
		private BEReceivedJournal CreateReceivedJournal(BETransactionDetail detail, BEReceivedJournalPattern pattern, SettingMasterIds masterIds, IInputSlipRefMasterContainer masterContainer) =>
			AdjustReceivedJournal(new BEReceivedJournal(detail.Id, detail.Key) {
				Detail = detail,
				MgrId = pattern.MgrId,
				MainElements = new BEJournalElements(BEJournalElements.JournalElementType.Main) { BuId = pattern.MainBuId },
				MatchElements = pattern.MatchElements.Clone(),
				JournalSummary = new BEJournalSummary() { SummaryText = pattern.SummaryText },
				FeeElements = pattern.FeeElements.Clone(),
				FeeJournalSummary = new BEJournalSummary() { SummaryText = pattern.FeeSummaryText },
				Status = detail.Status,
				KmkLockType = pattern.KmkLockType,
				MgrLockType = pattern.MgrLockType,
				BuLockType = pattern.BuLockType,
			}, masterIds, masterContainer);

		/// <summary>
		/// Steps run main, then match, then fee, then summary. Each returns the same journal object
		/// it was given, now changed.
		/// </summary>
		private BEReceivedJournal AdjustReceivedJournal(BEReceivedJournal journal, SettingMasterIds masterIds, IInputSlipRefMasterContainer masterContainer) =>
			AdjustReceivedJournalSummary(AdjustReceivedJournalFeeElements(AdjustReceivedJournalMatchElements(AdjustReceivedJournalMainElements(journal, masterIds, masterContainer), masterContainer), masterContainer));

		/// <summary>
		/// Main accounts always come from the account's setting, not from the selected elements:
		/// everything is cleared, and only the setting values found in masterContainer are entered.
		/// BuId is saved before the clear and written back last, so it survives the clear and the
		/// Input calls.
		/// </summary>
		private BEReceivedJournal AdjustReceivedJournalMainElements(BEReceivedJournal journal, SettingMasterIds masterIds, IInputSlipRefMasterContainer masterContainer) {
			var mainKmk = masterContainer.GetKmk(masterIds.KmkId);
			var mainHojo = masterContainer.GetHojo(masterIds.HojoId);
			var mainSho = masterContainer.GetHojo(masterIds.ShoId);
			var mainBuId = journal.MainElements.BuId;

			journal.ClearMainKmk(masterContainer);

			if(mainKmk != null) {
				journal.InputMainKmk(mainKmk, masterContainer);
			}

			if(mainHojo != null) {
				journal.InputMainHojo(mainHojo, masterContainer);
			}

			if(mainSho != null) {
				journal.InputMainSho(mainSho, masterContainer);
			}

			journal.MainElements.BuId = mainBuId;
			return journal;
		}

		/// <summary>
		/// All Ids and modes are read before ClearMatchKmk, so they can be re-entered through the
		/// Input calls after clearing. Any lookup that returns null is skipped, and a TaxCalcMode
		/// of None is not re-entered.
		/// </summary>
		private BEReceivedJournal AdjustReceivedJournalMatchElements(BEReceivedJournal journal, IInputSlipRefMasterContainer masterContainer) {
			var matchKmk = masterContainer.GetKmk(journal.MatchElements.KmkId);
			var matchHojo = masterContainer.GetHojo(journal.MatchElements.HojoId);
			var matchSho = masterContainer.GetHojo(journal.MatchElements.ShoId);
			var matchTaxClass = masterContainer.GetTaxClass(journal.MatchElements.TaxClassId);
			var matchTaxCalcMode = journal.MatchElements.TaxCalcMode;
			var matchBuId = journal.MatchElements.BuId;

			journal.ClearMatchKmk(masterContainer);

			if(matchKmk != null) {
				journal.InputMatchKmk(matchKmk, masterContainer);
			}

			if(matchHojo != null) {
				journal.InputMatchHojo(matchHojo, masterContainer);
			}

			if(matchSho != null) {
				journal.InputMatchSho(matchSho, masterContainer);
			}

			if(matchTaxClass != null) {
				journal.InputMatchAdjustmentTaxClass(matchTaxClass, masterContainer);
			}

			if(matchTaxCalcMode != TaxCalcMode.None) {
				journal.InputMatchTaxCalcMode(matchTaxCalcMode, masterContainer);
			}

			journal.MatchElements.BuId = matchBuId;
			return journal;
		}

		/// <summary>
		/// Same steps as for the match elements, applied to the fee elements.
		/// </summary>
		private BEReceivedJournal AdjustReceivedJournalFeeElements(BEReceivedJournal journal, IInputSlipRefMasterContainer masterContainer) {
			var feeKmk = masterContainer.GetKmk(journal.FeeElements.KmkId);
			var feeHojo = masterContainer.GetHojo(journal.FeeElements.HojoId);
			var feeSho = masterContainer.GetHojo(journal.FeeElements.ShoId);
			var feeTaxClass = masterContainer.GetTaxClass(journal.FeeElements.TaxClassId);
			var feeTaxCalcMode = journal.FeeElements.TaxCalcMode;
			var feeBuId = journal.FeeElements.BuId;

			journal.ClearFeeKmk(masterContainer);

			if(feeKmk != null) {
				journal.InputFeeKmk(feeKmk, masterContainer);
			}

			if(feeHojo != null) {
				journal.InputFeeHojo(feeHojo, masterContainer);
			}

			if(feeSho != null) {
				journal.InputFeeSho(feeSho, masterContainer);
			}

			if(feeTaxClass != null) {
				journal.InputFeeAdjustmentTaxClass(feeTaxClass, masterContainer);
			}

			if(feeTaxCalcMode != TaxCalcMode.None) {
				journal.InputFeeTaxCalcMode(feeTaxCalcMode, masterContainer);
			}

			journal.FeeElements.BuId = feeBuId;
			return journal;
		}

		/// <summary>
		/// Only blank summaries are replaced, so text from a pattern or from elements is kept. The
		/// main and fee summaries both default to the same key text.
		/// </summary>
		private BEReceivedJournal AdjustReceivedJournalSummary(BEReceivedJournal journal) {
			if(string.IsNullOrEmpty(journal.JournalSummary.SummaryText)) {
				journal.OverwriteSummary(GetSummaryText(journal.Key));
			}

			if(string.IsNullOrEmpty(journal.FeeJournalSummary.SummaryText)) {
				journal.OverwriteFeeSummary(GetSummaryText(journal.Key));
			}

			return journal;
		}

		/// <summary>
		/// Standard sources join all three parts, and other sources only parts one and two, each
		/// separated by two spaces. Example: parts "A", "B", "C" give "A  B  C" for Standard and "A
		/// B" otherwise.
		/// </summary>
		private string GetSummaryText(BETransactionDetailKey key) {
			if(key.TransactionDetailKey.SourceType == SourceDetailType.Standard) {
				return string.Format("{0}  {1}  {2}", key.TransactionDetailKey.Key1, key.TransactionDetailKey.Key2, key.TransactionDetailKey.Key3);
			} else {
				return string.Format("{0}  {1}", key.TransactionDetailKey.Key1, key.TransactionDetailKey.Key2);
			}
		}

		/// <summary>
		/// Builds journals only for details that have no log and whose selector pattern has the
		/// same KeyId as targetPattern with no lock set. The result is deferred, so the filtering
		/// and building run again each time it is enumerated.
		/// </summary>
		public IEnumerable<BEReceivedJournal> CreateReceivedJournal(BEReceivedJournalPattern targetPattern, BEJournalPatternSelector journalSelector, IInputSlipRefMasterContainer masterContainer, IEnumerable<BEMLBankSetting> bankSettings, IEnumerable<BEMLCardSetting> cardSettings) {
			var logDict = m_ReceivedJournalLogs.ToDictionary((BEReceivedJournalLog log) => log.Id);

			return	m_MLTransactionDetails
					.Where((BETransactionDetail detail) => {
						if(logDict.ContainsKey(detail.Id)) {
							return false;
						}

						var pattern = journalSelector.FindJournalPattern(detail.Key);
						
						if(pattern == null || pattern.KeyId != targetPattern.KeyId || pattern.KmkLockType != MasterLockType.None || pattern.MgrLockType != MasterLockType.None || pattern.BuLockType != MasterLockType.None) {
							return false;
						}

						return true;
					})
					.Select((BETransactionDetail detail) => CreateReceivedJournal(detail, targetPattern, GetMasterIds(detail, bankSettings, cardSettings), masterContainer));
		}

		/// <summary>
		/// 受入仕訳作成伝票に関するデータを反映します。
		/// </summary>
		/// <param name="result">作成伝票結果</param>
		public void Update(ReceivedJournalCreateSlipResult result) {
			// A target whose Id is not yet in the list is appended. Otherwise its detail replaces
			// the existing entry at the same position.
			foreach(var targetJournal in result.Target) {
				var targetIndex = this.m_MLTransactionDetails.FindIndex((BETransactionDetail detail) => detail.Id == targetJournal.Id);

				if(targetIndex < 0) {
					this.m_MLTransactionDetails.Add(targetJournal.Detail);

				} else {
					this.m_MLTransactionDetails[targetIndex] = targetJournal.Detail;
				}
			}

			// Every old log whose Id appears in result.Logs is dropped, and all of result.Logs are
			// appended, so a re-created journal's log replaces its earlier one. Example: old logs
			// for ids 1 and 2 plus new logs for 2 and 3 leave 1, the new 2, and 3.
			var ids = new HashSet<MLTransactionDetailId>(result.Logs.Select(log => log.Id));

			this.m_ReceivedJournalLogs = this.m_ReceivedJournalLogs.Where(log => !ids.Contains(log.Id)).Concat(result.Logs).ToList();
		}

		/// <summary>
		/// Nothing in this aggregate is checked: the message is always empty and Validate always
		/// succeeds.
		/// </summary>
		public string GetInvalidMessage() {
			return string.Empty;
		}

		public bool Validate() {
			return true;
		}

		/// <summary>
		/// Fills obj with new lists of per-item clones, replacing whatever lists obj held.
		/// </summary>
		public void CopyTo(BETransactionDetails obj) {
			obj.m_MLTransactionDetails = this.m_MLTransactionDetails.ConvertAll((BETransactionDetail detail) => detail.Clone());
			obj.m_ReceivedJournalLogs = this.m_ReceivedJournalLogs.ConvertAll((BEReceivedJournalLog log) => log.Clone());
		}

		/// <summary>
		/// Clone goes through the serializer rather than through CopyTo.
		/// </summary>
		public new BETransactionDetails Clone() {
			return CloneBySerializer();
		}

		public new BETransactionDetails CloneBySerializer() {
			return (BETransactionDetails) base.CloneBySerializer();
		}
	}
}
