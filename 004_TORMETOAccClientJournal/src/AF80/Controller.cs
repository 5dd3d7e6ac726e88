/*
 * Coordinates the AF80 pay-data receive screen with the server-side masters. At startup,
 * LoadBootupMaster fills XComp, LogOnUser and BETaxClassList, and under the "Ssc20" application id
 * also MgrList, BuGroupList and BuGroup. ConfirmBootup and OnExecute then read that state, so that
 * load must succeed first. OnExecute refreshes the receive masters' caches before handing the
 * chosen folder to PayDataReceive. Instance methods report failures through a message box and
 * return false, while the static loaders return null silently and leave reporting to the caller.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClCommon.Profile;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.Client.Journal.AF80
{
	/// <summary>
	/// コントローラクラス
	/// </summary>
	internal class Controller : IBuGroupOwner
	{
		/// <summary>
		/// Owning form, set once in the constructor: it supplies the CallerId for every proxy call,
		/// owns every message box and receives UI updates.
		/// </summary>
		private MainForm m_MainForm;

		/// <summary>ログオンユーザ</summary>
		public BEAreaUser LogOnUser { get; set; }
		/// <summary>会計部門グループ</summary>
		public BEBuGroup BuGroup { get; set; }

		/// <summary>クライアント処理情報</summary>
		public ClientProcessInfo ClientInfo { get; set; }

		/// <summary>会計会社</summary>
		public BEXComp XComp { get; private set; }
		/// <summary>消費税区分</summary>
		public List<BETaxClass> BETaxClassList { get; private set; }
		/// <summary>管理</summary>
		public List<BEMgr> MgrList { get; private set; }
		/// <summary>会計部門グループ</summary>
		public List<BEBuGroup> BuGroupList { get; private set; }

		/// <summary>サインサポートアドバンスかどうか</summary>
		public bool IsSsc { get { return ApplicationConfig.AppId == "Ssc20"; } }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Controller(MainForm mainForm)
		{
			this.m_MainForm = mainForm;
			// Created empty so that Caption and CallReceiver can be assigned before
			// LoadBootupMaster reads CallReceiver.LogOnUserId.
			this.ClientInfo = new ClientProcessInfo();
			// Stays an empty entity unless the SSC load or UpdateBuGroup replaces it.
			this.BuGroup = new BEBuGroup();
		}

		/// <summary>
		/// 起動時に必要なマスタをロードします。
		/// </summary>
		public bool LoadBootupMaster()
		{
			CPXComp client = CPXCompFactory.Create();
			CPAreaUser clientLogon = CPAreaUserFactory.Create();
			CPTaxClass clientTaxClass = CPTaxClassFactory.Create();
			// Selects the single logon user by exact user id, served from the cache.
			BEAreaUserCondition condition = new BEAreaUserCondition
			{
				UserId = this.ClientInfo.CallReceiver.LogOnUserId,
				UserIdOperator = WhereQueryOperator.Equal,
				ByCache = true
			};

			// All three requests are started before any End call, so they run concurrently; each
			// End then blocks until its own result arrives.
			IAsyncResult getCacheAR = client.BeginGetCache(this.m_MainForm.CallerId, null, null);
			IAsyncResult findLogonAR = clientLogon.BeginFind(this.m_MainForm.CallerId, condition, null, null);
			IAsyncResult findTaxClassAR = clientTaxClass.BeginFind(
				this.m_MainForm.CallerId, new BETaxClassCondition() { ByCache = true }, null, null);

			// Every request is ended before any status is checked, so no request is left un-ended
			// when an early check returns false.
			BusinessEntityResult<BEXComp> getCacheResult = client.EndGetCache(getCacheAR);
			BusinessEntityResult<List<BEAreaUser>> findLogonResult = clientLogon.EndFind(findLogonAR);
			BusinessEntityResult<List<BETaxClass>> findTaxClassResult = clientTaxClass.EndFind(findTaxClassAR);

			// Checks run in the order company, user, tax class; the first error is shown and stops
			// the load, leaving the later properties unset.
			if (getCacheResult.Status == BusinessStatus.Error)
			{
				TormetoBusinessErrorBox.Show(this.m_MainForm, getCacheResult, this.ClientInfo.Caption);
				return false;
			}

			this.XComp = new BEXComp();
			this.XComp = getCacheResult.Target;

			if (findLogonResult.Status == BusinessStatus.Error)
			{
				TormetoBusinessErrorBox.Show(this.m_MainForm, findLogonResult, this.ClientInfo.Caption);
				return false;
			}

			this.LogOnUser = new BEAreaUser();
			// Takes the first match; an empty result list makes the indexer throw instead of
			// returning false.
			this.LogOnUser = findLogonResult.Target[0];

			if (findTaxClassResult.Status == BusinessStatus.Error)
			{
				TormetoBusinessErrorBox.Show(this.m_MainForm, findTaxClassResult, this.ClientInfo.Caption);
				return false;
			}

			this.BETaxClassList = new List<BETaxClass>();
			this.BETaxClassList = findTaxClassResult.Target;

			// Outside SSC the load ends here, so MgrList and BuGroupList stay null.
			return this.IsSsc ? this.LoadBootUpMasterForSsc() : true;
		}

		/// <summary>
		/// 起動時に必要なマスタをロードします(SSCの場合)
		/// </summary>
		private bool LoadBootUpMasterForSsc()
		{
			var clientMgr = CPMgrFactory.Create();
			var clientBuGroup = CPBuGroupFactory.Create();

			// Same concurrent begin-then-end pattern as LoadBootupMaster, for managers and
			// accounting-department groups.
			var findMgrAR = clientMgr.BeginFind(
				this.m_MainForm.CallerId, new BEMgrCondition() { ByCache = true }, null, null);
			var findBuGroupAR = clientBuGroup.BeginFind(
				this.m_MainForm.CallerId, new BEBuGroupCondition() { ByCache = true }, null, null);

			var findMgrResult = clientMgr.EndFind(findMgrAR);
			var findBuGroupResult = clientBuGroup.EndFind(findBuGroupAR);

			var businessEntityResults = new List<BusinessResult>();
			businessEntityResults.Add(findMgrResult);
			businessEntityResults.Add(findBuGroupResult);

			// Manager result is checked before the group result; only the first error is shown.
			foreach (var result in businessEntityResults)
			{
				if (result.Status == BusinessStatus.Error)
				{
					TormetoBusinessErrorBox.Show(this.m_MainForm, result, this.ClientInfo.Caption);
					return false;
				}
			}

			this.MgrList = new List<BEMgr>(findMgrResult.Target);
			this.BuGroupList = new List<BEBuGroup>(findBuGroupResult.Target);
			// List.Find yields null when no group has the user's BuGroupId, so BuGroup can become
			// null here.
			this.BuGroup = this.BuGroupList.Find(target => target.Id == this.LogOnUser.BuGroupId);

			return true;
		}

		/// <summary>
		/// 科目情報のロード
		/// </summary>
		public static List<BEKmk> LoadBEKmkList(string callerId)
		{
			// Loads accounts from the cache without wind-lock or memo data and without group-level
			// grouping.
			var findKmkCondition = new BEKmkCondition() { RequireWindLock = false, RequireMemo = false, KmkGroupLevel = KmkGroupLevel.None, ByCache = true };
			BusinessEntityResult<List<BEKmk>> getResult = CPKmkFactory.Create().Find(callerId, findKmkCondition);

			// No message is shown here; callers must treat null as failure.
			if (getResult.Status == BusinessStatus.Error)
			{
				return null;
			}

			return getResult.Target;
		}

		/// <summary>
		/// 補助情報(コードのみ)のロード
		/// </summary>
		public static List<BEHojoSimple> LoadBEHojoSimpleList(string callerId)
		{
			var findHojoCondition = new BEHojoCondition() { ByCache = true };
			BusinessEntityResult<List<BEHojoSimple>> getResult = CPHojoFactory.Create().FindSimple(callerId, findHojoCondition);

			// Unlike the other loaders, which return Target for any non-Error status, this one
			// returns Target only on Success and null for every other status.
			if (getResult.Status == BusinessStatus.Success)
			{
				return getResult.Target;
			}

			return null;
		}

		/// <summary>
		/// 部門情報のロード
		/// </summary>
		public static List<BEBu> LoadBEBuList(string callerId)
		{
			var findBuCondition = new BEBuCondition() { ByCache = true };
			BusinessEntityResult<List<BEBu>> getResult = CPBuFactory.Create().Find(callerId, findBuCondition);

			if (getResult.Status == BusinessStatus.Error)
			{
				return null;
			}

			return getResult.Target;
		}

		/// <summary>
		/// 管理情報のロード
		/// </summary>
		public static List<BEMgr> LoadBEMgrList(string callerId)
		{
			var findMgrCondition = new BEMgrCondition() { ByCache = true };
			BusinessEntityResult<List<BEMgr>> getResult = CPMgrFactory.Create().Find(callerId, findMgrCondition);

			if (getResult.Status == BusinessStatus.Error)
			{
				return null;
			}

			return getResult.Target;
		}

		/// <summary>
		/// 主要マスタの最終更新日付を確認し、クライアントキャッシュを更新する
		/// </summary>
		public bool SyncCacheBootUpMasters()
		{
			CPXComp clientXComp = CPXCompFactory.Create();
			// Begin is followed at once by End, so this call blocks until the company cache sync
			// finishes.
			IAsyncResult syncXCompAR = clientXComp.BeginSyncCache(this.m_MainForm.CallerId, null, null);
			BusinessResult syncXCompResult = clientXComp.EndSyncCache(syncXCompAR);

			// A single-result list keeps the same error loop used by the other sync methods.
			var businessResults = new List<BusinessResult>();
			businessResults.Add(syncXCompResult);

			foreach (BusinessResult result in businessResults)
			{
				if (result.Status == BusinessStatus.Error)
				{
					TormetoBusinessErrorBox.Show(this.m_MainForm, result, this.ClientInfo.Caption);
					return false;
				}
			}

			// The SSC-only masters are synced only after the company sync succeeds.
			return this.IsSsc ? this.SyncCacheBootUpMastersForSsc() : true;
		}

		private bool SyncCacheBootUpMastersForSsc()
		{
			var clientMgr = CPMgrFactory.Create();
			var clientBuGroup = CPBuGroupFactory.Create();
			// Manager and group syncs are both started before either is ended, so they overlap.
			var syncMgrAR = clientMgr.BeginSyncCache(this.m_MainForm.CallerId, null, null);
			var syncBuGroupAR = clientBuGroup.BeginSyncCache(this.m_MainForm.CallerId, null, null);

			var syncMgrResult = clientMgr.EndSyncCache(syncMgrAR);
			var syncBuGroupResult = clientBuGroup.EndSyncCache(syncBuGroupAR);

			var businessResults = new List<BusinessResult>();
			businessResults.Add(syncMgrResult);
			businessResults.Add(syncBuGroupResult);

			foreach (BusinessResult result in businessResults)
			{
				if (result.Status == BusinessStatus.Error)
				{
					TormetoBusinessErrorBox.Show(this.m_MainForm, result, this.ClientInfo.Caption);
					return false;
				}
			}

			return true;
		}


		/// <summary>
		/// 全ての主要マスタの最終更新日付を確認し、クライアントキャッシュを更新する
		/// </summary>
		public bool SyncCacheReceiveMasters()
		{
			// Refreshes the four masters used while receiving: accounts, Hojo, departments and
			// managers; OnExecute calls this before every run.
			CPKmk clientKmk = CPKmkFactory.Create();
			CPHojo clientHojo = CPHojoFactory.Create();
			CPBu clientBu = CPBuFactory.Create();
			CPMgr clientMgr = CPMgrFactory.Create();

			IAsyncResult syncKmkAR = clientKmk.BeginSyncCache(this.m_MainForm.CallerId, null, null);
			IAsyncResult syncHojoAR = clientHojo.BeginSyncCache(this.m_MainForm.CallerId, null, null);
			IAsyncResult syncBuAR = clientBu.BeginSyncCache(this.m_MainForm.CallerId, null, null);
			IAsyncResult syncMgrAR = clientMgr.BeginSyncCache(this.m_MainForm.CallerId, null, null);

			BusinessResult syncKmkResult = clientKmk.EndSyncCache(syncKmkAR);
			BusinessResult syncHojoResult = clientHojo.EndSyncCache(syncHojoAR);
			BusinessResult syncBuResult = clientBu.EndSyncCache(syncBuAR);
			BusinessResult syncMgrResult = clientMgr.EndSyncCache(syncMgrAR);

			var businessResults = new List<BusinessResult>();
			businessResults.Add(syncKmkResult);
			businessResults.Add(syncHojoResult);
			businessResults.Add(syncBuResult);
			businessResults.Add(syncMgrResult);

			// Results are checked in the order they were added; the first error is shown and the
			// rest are not reported.
			foreach (BusinessResult result in businessResults)
			{
				if (result.Status == BusinessStatus.Error)
				{
					TormetoBusinessErrorBox.Show(this.m_MainForm, result, this.ClientInfo.Caption);
					return false;
				}
			}

			return true;
		}

		#region 一括起票処理

		/// <summary>
		/// 新規伝票の一括起票処理を行い、結果を返す。
		/// </summary>
		/// <returns>処理に成功：string.Empty　失敗した場合：エラーメッセージ</returns>
		public static string CreateBEInputSlipList(string callerId, List<BEInputSlip> beInputSlipList)
		{
			// An empty string signals success to the caller; any other value is the server's error
			// message.
			string errorMessage = string.Empty;

			BEInputSlipResultList resultList = CPJournalProcessFactory.Create()
				.BatchCreateTransactionWhole(callerId, beInputSlipList, null, true, false);

			// 起票失敗の場合
			if (resultList.Status == BusinessStatus.Error)
			{
				errorMessage = resultList.ErrorMessage;
			}

			return errorMessage;
		}

		#endregion

		#region 起動可否のチェック

		/// <summary>
		/// 処理の起動可否を確認
		/// </summary>
		/// <returns>
		/// false…ログイン画面に戻る
		/// true…処理を継続する
		/// </returns>
		public bool ConfirmBootup()
		{
			// Relies on LogOnUser from LoadBootupMaster; calling this before a successful load
			// dereferences null.
			List<BEMasterLock> masterLockList = this.LogOnUser.MasterLocks;

			// ロック対象があるなら
			if (masterLockList.Count > 0)
			{
				// 主科目ロックがあるなら希望した処理を起動できない
				if (masterLockList.Any(mLock => mLock.LockType != MasterLockType.None
					&& mLock.LockKmkId > 0))
				{
					TormetoMessageBox.ShowExclamation(m_MainForm, "利用できない主科目があるため、処理を起動できません。", this.ClientInfo.Caption);
					return false;
				}

				// 管理ロックがあるなら処理を起動できない
				if (masterLockList.Any(mLock => mLock.LockType != MasterLockType.None
					&& mLock.LockMgrId > 0))
				{
					TormetoMessageBox.ShowExclamation(m_MainForm, ExclamationMessage.StartUpExistLockMgr, this.ClientInfo.Caption);
					return false;
				}

				// 部門ロックがあるなら処理を起動できない
				if (masterLockList.Any(mLock => mLock.LockType != MasterLockType.None
					&& mLock.LockBuId > 0))
				{
					TormetoMessageBox.ShowExclamation(m_MainForm, ExclamationMessage.StartUpExistLockBu, this.ClientInfo.Caption);
					return false;
				}
			}

			return true;
		}

		#endregion

		/// <summary>
		/// 会計部門選択画面を表示
		/// </summary>
		public void ShowBuGroupSettingDialog()
		{
			// Passes this controller as the dialog's IBuGroupOwner and opens the dialog modally
			// over the main form.
			new AccBuGroupController(this).ShowDialog(this.m_MainForm);
		}

		/// <summary>
		/// ログオンユーザ・会計部門グループを更新
		/// </summary>
		public void UpdateBuGroup(BEAreaUser logOnUser)
		{
			this.LogOnUser = logOnUser;
			// BuGroupList is filled only on the SSC path, so outside it this lookup dereferences
			// null; an unmatched id leaves BuGroup null.
			this.BuGroup = this.BuGroupList.Find(buGroup => buGroup.Id == this.LogOnUser.BuGroupId);
			// The form is refreshed only after both LogOnUser and BuGroup have been replaced.
			this.m_MainForm.UpdateBuGroup();
		}

		/// <summary>
		/// Runs a receive: it validates the folder path, locks the execute button, syncs the master
		/// caches, then receives from the chosen folder.
		/// </summary>
		public void OnExecute()
		{
			// パスの確認
			if (!m_MainForm.ValidateFilePath())
			{
				return;
			}

			// The finally block re-enables the button on every exit path, including a failed sync
			// and an exception thrown during the receive.
			m_MainForm.SwitchExecuteButtonEnabled(false);

			try
			{
				// キャッシュの最終更新日付チェック
				if (!this.SyncCacheReceiveMasters())
				{
					return;
				}
				// Uses the company and tax classes loaded at startup together with the folder and
				// the split-by-group choice from the form.
				var payDataReceive = new PayDataReceive(this.m_MainForm, this.m_MainForm.SpecifyFolderPath,
					this.m_MainForm.IsSplitByGroup, this.XComp.Comp, this.BETaxClassList);

				payDataReceive.ExecuteReceive();
			}
			finally
			{
				m_MainForm.SwitchExecuteButtonEnabled(true);
			}
		}

		/// <summary>
		/// プロファイルから前回のフォルダパスを読み込む
		/// </summary>
		public string LoadProfile()
		{
			// Reads the folder path stored for this form by DataAcceptanceProfile.
			return DataAcceptanceProfile.GetFolderPath(this.m_MainForm);
		}

		/// <summary>
		/// プロファイルに今回のフォルダパスを保存する
		/// </summary>
		public void SaveProfile(string folderPath)
		{
			// Stores the folder path against this form so that LoadProfile can return it later.
			DataAcceptanceProfile.SetFolderPath(this.m_MainForm, folderPath);
		}
	}

	/// <summary>
	/// 選択された受入データ１行
	/// </summary>
	public class SelectReceiveDataItem
	{
		/// <summary>会社コード</summary>
		public string CompCode { get; set; }
		/// <summary>会社名称</summary>
		public string CompName { get; set; }
		/// <summary>日付</summary>
		public string JournalDate { get; set; }

		/// <summary>ファイル名</summary>
		public string FileName { get; set; }
	}
}
