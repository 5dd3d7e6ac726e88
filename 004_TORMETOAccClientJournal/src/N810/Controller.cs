/*
 * Drives a journal-entry screen for cash-flow adjusted slips. It builds blank 999-line slips,
 * loads account lists and profile settings, and calls the CPCashFlowAdjustedJournal proxy to get,
 * lock, create, modify, erase and search slips. Save sends the work to Create or Modify according
 * to the base State, and either one may run the server call on a background delegate. While that
 * delegate runs, its shared state sits in m_JournalWorkerState, and new saves, edits of the
 * captured slip and deletion of it are refused. A failed background save relaunches this same
 * program with a KickInfoCashFlowAdjustedJournalError, and InitializeLaunchedByClient reads it to
 * reopen the failed slip. AdjustData removes blank lines before any comparison or server save.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Label;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using LabelStateType = TORMETO.Acc.UIParts.Label.LabelStateType;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.N810
{
	public class Controller : JournalControllerBase<BECashFlowAdjustedSlip>
	{
		/// <summary>
		/// Carries one background save between the UI thread and the worker. SelectedEntity and
		/// ModifiedEntity are captured before the call. The worker fills Result,
		/// JournalUnlockResult or WorkerException, and the callback reads them after clearing the
		/// controller's field.
		/// </summary>
		private class CashFlowAdjustedJournalWorkerState
		{
			public BECashFlowAdjustedSlip SelectedEntity
			{
				get;
				set;
			}

			public BECashFlowAdjustedSlip ModifiedEntity
			{
				get;
				set;
			}

			public BusinessEntityResult<BECashFlowAdjustedSlip> Result
			{
				get;
				set;
			}

			public BEExclusiveRecord JournalLock
			{
				get;
				set;
			}

			public BusinessResult JournalUnlockResult
			{
				get;
				set;
			}

			public Exception WorkerException
			{
				get;
				set;
			}

			/// <summary>
			/// A null result counts as no error. A create never sets JournalUnlockResult, so
			/// ExistsRelatedError is false after any create.
			/// </summary>
			private static bool IsError(BusinessResult result)
			{
				return result != null && result.Status == BusinessStatus.Error;
			}

			public bool ExistsMainError()
			{
				return CashFlowAdjustedJournalWorkerState.IsError(this.Result);
			}

			/// <summary>
			/// A related error means the lock release after a successful modify failed, not the
			/// save itself.
			/// </summary>
			public bool ExistsRelatedError()
			{
				return CashFlowAdjustedJournalWorkerState.IsError(this.JournalUnlockResult);
			}
		}

		/// <summary>
		/// Serializable and passed as InvocationState when ShowWorkerError relaunches this program.
		/// It carries the slip as it was before editing, the slip that failed, the lock still held
		/// and the server's error result.
		/// </summary>
		[Serializable]
		private class KickInfoCashFlowAdjustedJournalError
		{
			public BECashFlowAdjustedSlip SelectedCashFlowAdjustedSlip
			{
				get;
				set;
			}

			public BECashFlowAdjustedSlip ErrorCashFlowAdjustedSlip
			{
				get;
				set;
			}

			public BEExclusiveRecord JournalLockRecord
			{
				get;
				set;
			}

			public BusinessResult ErrorResult
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Both delegates are bound in the constructor and run on a thread-pool thread through
		/// BeginInvoke in DoAsyncCreate and DoAsyncModify.
		/// </summary>
		private System.Action<Controller.CashFlowAdjustedJournalWorkerState> CreateAction;

		private System.Action<Controller.CashFlowAdjustedJournalWorkerState> ModifyAction;

		/// <summary>
		/// Stores the chosen cash-flow calculation type between sessions. LoadProfile creates it
		/// and SaveProfile writes it back.
		/// </summary>
		private CFProfile m_CFProfile;

		/// <summary>
		/// Filtered from KmkList in LoadMaster. ReferenceKmkList chooses between this list and the
		/// indirect one by ReferenceKmkType.
		/// </summary>
		private List<BEKmk> m_ReferenceDirectKmkList;

		private List<BEKmk> m_ReferenceIndirectKmkList;

		/// <summary>
		/// Header id of the slip last shown by search or navigation. NextJournal and
		/// PreviousJournal look for the nearest id above or below it, and InitSearchCondition
		/// resets it to 0.
		/// </summary>
		private int m_PrevSearchJournalHeaderId;

		/// <summary>
		/// Non-null only while a background create or modify is running. Create and Modify set it,
		/// and the callbacks clear it. AsyncRegistorType and the guards in LockCore and Erase read
		/// it.
		/// </summary>
		private Controller.CashFlowAdjustedJournalWorkerState m_JournalWorkerState;

		/// <summary>
		/// True only during the PerformSave started from JournalCopy. While it is true, a
		/// report-launched Modify keeps the form open.
		/// </summary>
		private bool m_IsLaunchedByClientJournalCopy;

		private BECashFlowAdjustedSlipCondition m_SearchCondition;

		/// <summary>
		/// Set when the user confirms the search dialog and cleared by EndSearch. While it is
		/// false, navigation widens the input date range to the whole IntDate range.
		/// </summary>
		private bool m_SearchFromConditionDlg;

		/// <summary>
		/// Guards SaveProfile so nothing is written back when LoadProfile never ran, in which case
		/// m_CFProfile would still be null.
		/// </summary>
		private bool m_IsLoadProfile;

		/// <summary>
		/// Ids of users who have entered slips. LoadMaster fetches them, and each successful save
		/// adds the logged-on user. The list is handed to the search dialog.
		/// </summary>
		private List<int> m_InputUserList = new List<int>();

		/// <summary>
		/// This override and the next two return false, so whatever the base class does for those
		/// masters is switched off on this screen.
		/// </summary>
		protected override bool UseTaxClassMaster
		{
			get
			{
				return false;
			}
		}

		protected override bool UseAutoMaster
		{
			get
			{
				return false;
			}
		}

		protected override bool UseInTranMaster
		{
			get
			{
				return false;
			}
		}

		public override bool CanAsyncLoad
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Read from the profile in LoadProfile. Create and Modify use the background path only
		/// when this is true, the caller asked for it and the form was not launched by another
		/// client.
		/// </summary>
		private bool IsAsyncRegister
		{
			get;
			set;
		}

		/// <summary>
		/// Returns None while no background save runs. During a save it returns Change when the
		/// captured slip has a header id and Add when the id is 0. Create and Modify refuse to
		/// start unless this is None.
		/// </summary>
		public AsyncRegistorType AsyncRegistorType
		{
			get
			{
				AsyncRegistorType result = AsyncRegistorType.None;
				if (this.m_JournalWorkerState != null)
				{
					// A new slip still has header id 0, so a background create reports Add.
					if (this.m_JournalWorkerState.SelectedEntity != null && this.m_JournalWorkerState.SelectedEntity.Header.Id != 0)
					{
						result = AsyncRegistorType.Change;
					}
					else
					{
						result = AsyncRegistorType.Add;
					}
				}
				return result;
			}
		}

		public MainForm MainForm
		{
			get;
			private set;
		}

		public bool IsLineDeleteByConfirming
		{
			get;
			set;
		}

		/// <summary>
		/// Server error from the failed background save that relaunched this form. ShowKickError
		/// displays it.
		/// </summary>
		private BusinessResult ErrorJournalResult
		{
			get;
			set;
		}

		public bool IsLaunchedByErrorJournal
		{
			get;
			private set;
		}

		/// <summary>
		/// Zero-based row for the form to use after a report launch. A kick line number of 5 stores
		/// 4.
		/// </summary>
		public int LaunchedLine
		{
			get;
			private set;
		}

		/// <summary>
		/// Line count of the slip last loaded from the server, or 0 for a new blank slip.
		/// </summary>
		public int DataCount
		{
			get;
			private set;
		}

		public CFCalcType ReferenceKmkType
		{
			get;
			set;
		}

		/// <summary>
		/// Returns the direct list when ReferenceKmkType is Direct and the indirect list for any
		/// other value. Both lists stay null until LoadMaster runs with a non-null KmkList.
		/// </summary>
		public List<BEKmk> ReferenceKmkList
		{
			get
			{
				if (this.ReferenceKmkType == CFCalcType.Direct)
				{
					return this.m_ReferenceDirectKmkList;
				}
				return this.m_ReferenceIndirectKmkList;
			}
		}

		/// <summary>
		/// Asks the server for the highest slip number and adds one; a maximum of 1234 gives 1235.
		/// The number wraps to 1 after 99999, and a failed call returns -1. Every read makes a
		/// fresh server call.
		/// </summary>
		public int NextJournalNumber
		{
			get
			{
				BusinessIntResult maxJournaNumber = CPCashFlowAdjustedJournalFactory.Create().GetMaxJournaNumber(base.ClientInfo.CallerId);
				if (maxJournaNumber.Status == BusinessStatus.Error)
				{
					return -1;
				}
				if (maxJournaNumber.BusinessValue == 99999)
				{
					return 1;
				}
				return maxJournaNumber.BusinessValue + 1;
			}
		}

		/// <summary>
		/// Only binds the worker delegates and creates an empty search condition. Masters come from
		/// LoadMaster and settings from LoadProfile.
		/// </summary>
		public Controller(MainForm mainForm) : base(mainForm)
		{
			this.MainForm = mainForm;
			this.CreateAction = new System.Action<Controller.CashFlowAdjustedJournalWorkerState>(this.CreateFromWorker);
			this.ModifyAction = new System.Action<Controller.CashFlowAdjustedJournalWorkerState>(this.ModifyFromWorker);
			this.LaunchedLine = 0;
			this.m_SearchCondition = new BECashFlowAdjustedSlipCondition();
		}

		/// <summary>
		/// Refuses to start, with a warning, when the company's product type is RND. Any other type
		/// may open the screen.
		/// </summary>
		protected override bool ConfirmStartup()
		{
			if (base.Comp.ProductType == NpcProductType.RND)
			{
				TormetoMessageBox.ShowExclamation(this.MainForm, ExclamationMessage.GetStartUpMismatchAccountingStandard(NpcProductType.RND), base.ClientInfo.Caption);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds the blank slip for new input. The header state follows the approval mode. The
		/// manager is the current one only when that manager is unlocked; otherwise it is the
		/// user's initial manager. The date is DefaultDate.
		/// </summary>
		public override BECashFlowAdjustedSlip CreateInitialEntity()
		{
			this.DataCount = 0;
			BECashFlowAdjustedSlip bECashFlowAdjustedSlip = base.CreateInitialEntity();
			if (base.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
			{
				bECashFlowAdjustedSlip.Header.State = JournalState.Temporary;
			}
			else
			{
				bECashFlowAdjustedSlip.Header.State = JournalState.Registered;
			}
			if (base.Mgr != null && base.Mgr.MgrLockType == MasterLockType.None)
			{
				bECashFlowAdjustedSlip.Header.MgrId = base.MgrId;
			}
			else
			{
				bECashFlowAdjustedSlip.Header.MgrId = base.LogOnUser.InitMgrId;
			}
			bECashFlowAdjustedSlip.Header.Date = base.DefaultDate;
			// Pads the line list to 999 entries; if the base entity already had 3 lines, 996 blank
			// ones are added. AdjustData later removes the blank lines before saving or comparing.
			int num = 999 - bECashFlowAdjustedSlip.DataList.Count;
			for (int i = 0; i < num; i++)
			{
				bECashFlowAdjustedSlip.DataList.Add(new BECashFlowAdjustedSlipData());
			}
			// Numbers all lines once padding is complete.
			bECashFlowAdjustedSlip.SetDataLineNumber();
			return bECashFlowAdjustedSlip;
		}

		public override void LoadMaster(bool loadFixMaster, bool loadCompAndAreaUser)
		{
			CPCashFlowAdjustedJournal cPCashFlowAdjustedJournal = CPCashFlowAdjustedJournalFactory.Create();
			// The input-user query starts before the base master load and ends after it, so the
			// two server calls overlap.
			IAsyncResult async = cPCashFlowAdjustedJournal.BeginGetInputUserList(base.ClientInfo.CallerId, null, null);
			base.LoadMaster(loadFixMaster, loadCompAndAreaUser);
			BusinessResult<List<int>> businessResult = cPCashFlowAdjustedJournal.EndGetInputUserList(async);
			// Clears the list before adding, so a repeated load leaves no stale ids.
			this.m_InputUserList.Clear();
			this.m_InputUserList.AddRange(businessResult.BusinessValue);
			if (base.KmkList != null)
			{
				// Each reference list keeps the accounts the relational tool accepts for that
				// calculation method, plus any account in the cash-flow statement attribute group.
				this.m_ReferenceDirectKmkList = base.KmkList.FindAll((BEKmk kmk) => RelationalKmkTool.CanSetReferenceCfDirectKmk(NpcProductType.All, kmk) || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書));
				this.m_ReferenceIndirectKmkList = base.KmkList.FindAll((BEKmk kmk) => RelationalKmkTool.CanSetReferenceCfIndirectKmk(NpcProductType.All, kmk) || kmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書));
			}
		}

		/// <summary>
		/// Lets an account into the base KmkList when either calculation method can use it or it
		/// belongs to the cash-flow statement group. The result is the union of the two reference
		/// filters in LoadMaster.
		/// </summary>
		protected override bool IsSetKmkList(BEKmk beKmk)
		{
			return RelationalKmkTool.CanSetReferenceCfDirectKmk(NpcProductType.All, beKmk) || RelationalKmkTool.CanSetReferenceCfIndirectKmk(NpcProductType.All, beKmk) || beKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_キャッシュ_フロー計算書);
		}

		/// <summary>
		/// Reads accounts from cache with the company's default attribute pattern, and pairs
		/// CombineType Off with the NotEqual operator.
		/// </summary>
		protected override BEKmkCondition GetkmkCondition()
		{
			return new BEKmkCondition
			{
				KmkGroupLevel = KmkGroupLevel.None, // 仕訳に使う科目（この版では等級 0。Level1 は見出し科目）
				Pattern = base.Comp.DefaultKmkAttributePattern,
				ByCache = true,
				CombineType = KmkCombineMode.Off,
				CombineTypeOperator = WhereQueryOperator.NotEqual
			};
		}

		/// <summary>
		/// Reads sub-accounts from cache. The type filter pairs All with the NotEqual operator.
		/// </summary>
		protected override BEHojoCondition GetHojoCondition()
		{
			return new BEHojoCondition
			{
				ByCache = true,
				HojoType = HojoType.All,
				HojoTypeOperator = WhereQueryOperator.NotEqual
			};
		}

		/// <summary>
		/// Picks the default slip date. It starts from the last day of the period containing today,
		/// or the company end date when today lies outside the fiscal months. It then moves the
		/// date out of ranges that the user's restriction or the company lock date forbid, and
		/// finally clamps it into StartDate to EndDate.
		/// </summary>
		protected override void InitDefaultDate()
		{
			int containMonth = MonthRangeTool.GetContainMonth(base.XComp.MonthRanges, IntDate.Today);
			if (containMonth == -1)
			{
				base.DefaultDate = base.Comp.EndDate;
			}
			else
			{
				PeriodDate containPeriod = MonthRangeTool.GetContainPeriod(base.XComp.MonthRanges, containMonth);
				if (containPeriod == null)
				{
					base.DefaultDate = base.Comp.EndDate;
				}
				else
				{
					base.DefaultDate = containPeriod.DateTo;
				}
			}

			// 伝票日付操作権限制限と締日チェック
			JournalRestrictionState journalRestrictionState = base.LogOnUser.GetJournalRestrictionState();
			System.Int32 num;
			// OnlyAfterDays: a default before the restriction start moves to the end of the period
			// that contains the start date. A default after the restriction end moves toward the
			// end date, as handled below.
			if (journalRestrictionState == JournalRestrictionState.OnlyAfterDays)
			{
				if (base.DefaultDate < base.LogOnUser.JournalRestrictionStartDate)
				{
					num = MonthRangeTool.GetContainMonth(base.XComp.MonthRanges, base.LogOnUser.JournalRestrictionStartDate);
					PeriodDate containPeriod2 = MonthRangeTool.GetContainPeriod(base.XComp.MonthRanges, num);
					if (containPeriod2 == null)
					{
						base.DefaultDate = base.Comp.EndDate;
					}
					else
					{
						base.DefaultDate = containPeriod2.DateTo;
					}
				}
				else if (base.LogOnUser.JournalRestrictionEndDate < base.DefaultDate)
				{
					base.DefaultDate = base.LogOnUser.JournalRestrictionEndDate;
					num = MonthRangeTool.GetContainMonth(base.XComp.MonthRanges, base.LogOnUser.JournalRestrictionEndDate);
					PeriodDate containPeriod3 = MonthRangeTool.GetContainPeriod(base.XComp.MonthRanges, num);
					if (containPeriod3 == null)
					{
						base.DefaultDate = base.Comp.EndDate;
					}
					else
					{
						// When the restriction end falls inside a period, the default becomes the
						// day before that period starts. For example, a restriction end on day 15
						// of a period running days 1 to 30 gives the last day of the previous
						// period.
						if (base.LogOnUser.JournalRestrictionEndDate < containPeriod3.DateTo)
						{
							base.DefaultDate = containPeriod3.DateFrom.AddDays(-1);
						}
						else
						{
							base.DefaultDate = containPeriod3.DateTo;
						}
					}
				}
			}
			else if (journalRestrictionState == JournalRestrictionState.OnlyPeriodDays)
			{
				// OnlyPeriodDays: a default on or before the restriction end moves to the end of
				// the period that holds the following day.
				if (base.DefaultDate <= base.LogOnUser.JournalRestrictionEndDate)
				{
					num = MonthRangeTool.GetContainMonth(base.XComp.MonthRanges, base.LogOnUser.JournalRestrictionEndDate.AddDays(1));
					PeriodDate containPeriod4 = MonthRangeTool.GetContainPeriod(base.XComp.MonthRanges, num);
					if (containPeriod4 == null)
					{
						base.DefaultDate = base.Comp.EndDate;
					}
					else
					{
						base.DefaultDate = containPeriod4.DateTo;
					}
				}
			}
			// A default on or before the company lock date moves to the end of the period that
			// contains the day after the lock date.
			if (base.DefaultDate <= base.Comp.JournalLockDate)
			{
				num = MonthRangeTool.GetContainMonth(base.XComp.MonthRanges, base.Comp.JournalLockDate.AddDays(1));
				PeriodDate containPeriod5 = MonthRangeTool.GetContainPeriod(base.XComp.MonthRanges, num);
				if (containPeriod5 == null)
				{
					base.DefaultDate = base.Comp.EndDate;
				}
				else
				{
					base.DefaultDate = containPeriod5.DateTo;
				}
			}
			// Final clamp into the fiscal year from StartDate to EndDate.
			if (base.DefaultDate < base.Comp.StartDate)
			{
				base.DefaultDate = base.Comp.StartDate;
				return;
			}
			if (base.DefaultDate > base.Comp.EndDate)
			{
				base.DefaultDate = base.Comp.EndDate;
			}
		}

		/// <summary>
		/// Reads the invocation state. A report launch expects KickInfoJournal and turns on search
		/// mode. Any other launch looks for the error info that ShowWorkerError sends. An
		/// unrecognised state changes nothing.
		/// </summary>
		protected override void InitializeLaunchedByClient()
		{
			if (base.IsLaunchedByReport)
			{
				KickInfoJournal kickInfoJournal = base.ClientInfo.InvocationState as KickInfoJournal;
				if (kickInfoJournal != null)
				{
					base.IsSearchModeOn = true;
					this.InitializeLaunchedByClient_LaunchedByReport(kickInfoJournal);
					return;
				}
			}
			else
			{
				Controller.KickInfoCashFlowAdjustedJournalError kickInfoCashFlowAdjustedJournalError = base.ClientInfo.InvocationState as Controller.KickInfoCashFlowAdjustedJournalError;
				if (kickInfoCashFlowAdjustedJournalError != null)
				{
					this.IsLaunchedByErrorJournal = true;
					this.InitializeLaunchedByClient_LaunchedByErrorJournal(kickInfoCashFlowAdjustedJournalError);
				}
			}
		}

		/// <summary>
		/// Reports unsaved edits. It copies the form into ModifiedEntity, trims blank lines from
		/// both slips with every item counted, and then compares them. Both slips' line lists are
		/// changed in place as a result.
		/// </summary>
		public override bool CheckInputChanged()
		{
			if (!base.IsEditing)
			{
				return false;
			}
			this.MainForm.RetrieveFormItemValues<BECashFlowAdjustedSlip>(base.ModifiedEntity);
			// In delete state the selected slip takes the form's manager, so a manager difference
			// alone does not count as a change.
			if (this.MainForm.StateLabel.State == LabelStateType.Delete)
			{
				base.SelectedEntity.Header.MgrId = base.ModifiedEntity.Header.MgrId;
			}
			this.AdjustData(base.SelectedEntity, true);
			this.AdjustData(base.ModifiedEntity, true);
			return !base.SelectedEntity.Equals(base.ModifiedEntity);
		}

		/// <summary>
		/// Forces the header state from the approval mode before the base update. Every slip shown
		/// here therefore carries Temporary under approval mode and Registered otherwise. The slip
		/// number is then mirrored into JournalNumber.
		/// </summary>
		public override void UpdateActiveEntity(BECashFlowAdjustedSlip activeEntity, SlipState slipState)
		{
			if (base.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
			{
				activeEntity.Header.State = JournalState.Temporary;
			}
			else
			{
				activeEntity.Header.State = JournalState.Registered;
			}
			base.UpdateActiveEntity(activeEntity, slipState);
			base.JournalNumber = activeEntity.Header.Number;
		}

		/// <summary>
		/// Saves one line's label on the server. It then copies the returned update time and label
		/// onto the line whose RemId equals the result id, in both the selected and the modified
		/// slip, and finally updates the form row.
		/// </summary>
		public override bool ModifyLabel(BEJournalLabel beJournalLabel, int row)
		{
			BusinessEntityResult<BEJournalLabel> businessEntityResult = CPCashFlowAdjustedJournalFactory.Create().ModifyLabel(base.ClientInfo.CallerId, beJournalLabel, base.XComp);
			if (businessEntityResult.Status == BusinessStatus.Error)
			{
				// On failure neither slip is touched and false is returned.
				TormetoBusinessErrorBox.Show(this.MainForm, businessEntityResult, this.MainForm.ProgramName);
				return false;
			}
			base.SelectedEntity.Header.UpdateTime = businessEntityResult.Target.UpdateTime;
			BECashFlowAdjustedSlipData bECashFlowAdjustedSlipData = base.SelectedEntity.DataList.Find((BECashFlowAdjustedSlipData target) => target.RemId == businessEntityResult.Target.Id);
			if (bECashFlowAdjustedSlipData != null)
			{
				bECashFlowAdjustedSlipData.LabelId = businessEntityResult.Target.LabelId;
				bECashFlowAdjustedSlipData.LabelString = businessEntityResult.Target.LabelString;
			}
			base.ModifiedEntity.Header.UpdateTime = businessEntityResult.Target.UpdateTime;
			bECashFlowAdjustedSlipData = base.ModifiedEntity.DataList.Find((BECashFlowAdjustedSlipData target) => target.RemId == businessEntityResult.Target.Id);
			if (bECashFlowAdjustedSlipData != null)
			{
				bECashFlowAdjustedSlipData.LabelId = businessEntityResult.Target.LabelId;
				bECashFlowAdjustedSlipData.LabelString = businessEntityResult.Target.LabelString;
			}
			this.MainForm.UpdateLocalLabel(businessEntityResult.Target, row);
			return true;
		}

		/// <summary>
		/// Loads the confirm settings, the async-register flag and the cash-flow type.
		/// ReferenceKmkType keeps its previous value when no profile data exists.
		/// </summary>
		public override void LoadProfile()
		{
			base.RefAndInputSetting = JournalProfile.GetRefAndInputSetting(base.ClientInfo, base.XComp.Comp);
			base.IsUpdateByConfirming = JournalProfile.GetConfirmSave(this.MainForm);
			this.m_CFProfile = new CFProfile(base.ClientInfo);
			CFProfileData profileData = this.m_CFProfile.GetProfileData();
			if (profileData != null)
			{
				this.ReferenceKmkType = profileData.CFCalcType;
			}
			this.IsAsyncRegister = JournalProfile.GetAsyncRegister(base.ClientInfo);
			this.IsLineDeleteByConfirming = JournalProfile.GetConfirmLineDelete(base.ClientInfo);
			this.m_IsLoadProfile = true;
		}

		/// <summary>
		/// Writes back the confirm settings and the current calculation type. The async-register
		/// flag is only ever read, never saved here.
		/// </summary>
		public override void SaveProfile()
		{
			if (!this.m_IsLoadProfile)
			{
				return;
			}
			JournalProfile.SetConfirmSave(this.MainForm, base.IsUpdateByConfirming);
			JournalProfile.SetConfirmLineDelete(base.ClientInfo, this.IsLineDeleteByConfirming);
			this.m_CFProfile.SetProfileData(new CFProfileData
			{
				CFCalcType = this.ReferenceKmkType
			});
		}

		/// <summary>
		/// Runs before editing. It refuses while a background save holds the selected slip, then
		/// re-reads the slip from the server with a lock.
		/// </summary>
		protected override bool LockCore(BECashFlowAdjustedSlip entity)
		{
			if (this.m_JournalWorkerState != null && this.m_JournalWorkerState.ModifiedEntity.Header.Id == base.SelectedEntity.Header.Id)
			{
				this.MainForm.ShowInformationMessage(string.Format("登録中の{0}は編集できません。", this.MasterName));
				return false;
			}
			BusinessEntityWithLockResult<BECashFlowAdjustedSlip> businessEntityWithLockResult = CPCashFlowAdjustedJournalFactory.Create().Get(base.ClientInfo.CallerId, entity.Header.Id, true);
			if (businessEntityWithLockResult.Status == BusinessStatus.Error)
			{
				TormetoBusinessErrorBox.Show(this.MainForm, businessEntityWithLockResult, this.MainForm.ProgramName);
				return false;
			}
			this.DataCount = businessEntityWithLockResult.Target.DataList.Count;
			// The exclusive record is kept only for non-new slips.
			if (businessEntityWithLockResult.Target.SlipState != SlipState.New)
			{
				base.ExclusiveRecord = businessEntityWithLockResult.ExclusiveRecord;
			}
			this.UpdateActiveEntity(businessEntityWithLockResult.Target, businessEntityWithLockResult.Target.SlipState);
			// A slip that is not Modifiable is shown read-only with its state label, and its lock
			// is released at once.
			if (businessEntityWithLockResult.Target.SlipState != SlipState.Modifiable)
			{
				base.SetHeaderLabelText(businessEntityWithLockResult.Target.SlipState);
				this.MainForm.ChangeControlsEnabled(false);
				base.Unlock();
				return false;
			}
			this.MainForm.ChangeControlsEnabled(true);
			return true;
		}

		/// <summary>
		/// The base-class overrides always take the synchronous path. Only the public two-argument
		/// Save can ask for a background save.
		/// </summary>
		public override bool Save(bool isShowMessage)
		{
			return this.Save(isShowMessage, false);
		}

		protected override bool Create(bool isShowMessage)
		{
			return this.Create(isShowMessage, false);
		}

		protected override bool Modify(bool isShowMessage)
		{
			return this.Modify(isShowMessage, false);
		}

		/// <summary>
		/// Blocks deletion of a slip being saved in the background, lets the base confirm, then
		/// erases on the server. A report-launched form sends the deleted slip back to the report
		/// and closes; an error-journal form just closes.
		/// </summary>
		protected override bool Erase(bool isShowMessage)
		{
			if (this.m_JournalWorkerState != null && this.m_JournalWorkerState.ModifiedEntity.Header.Id == base.SelectedEntity.Header.Id)
			{
				this.MainForm.ShowExclamationMessage(string.Format("登録中の{0}は削除できません。", this.MasterName));
				return false;
			}
			if (!base.Erase(isShowMessage))
			{
				return false;
			}
			// Form values are captured before the server call, so the erased slip can still be
			// shown read-only, marked Deleted.
			BECashFlowAdjustedSlip bECashFlowAdjustedSlip = new BECashFlowAdjustedSlip();
			this.MainForm.RetrieveFormItemValues<BECashFlowAdjustedSlip>(bECashFlowAdjustedSlip);
			BusinessResult businessResult = CPCashFlowAdjustedJournalFactory.Create().Erase(base.ClientInfo.CallerId, base.SelectedEntity);
			if (businessResult.Status == BusinessStatus.Error)
			{
				TormetoBusinessErrorBox.Show(this.MainForm, businessResult, this.MainForm.ProgramName);
				return false;
			}
			this.MainForm.ChangeReferState();
			bECashFlowAdjustedSlip.SlipState = SlipState.Deleted;
			this.UpdateActiveEntity(bECashFlowAdjustedSlip, SlipState.Deleted);
			this.MainForm.SetHeaderLabelInfoMessage(string.Format("この{0}は修正または削除されています", this.MasterName));
			this.MainForm.ChangeControlsEnabled(false);
			if (base.IsLaunchedByReport)
			{
				base.ClientInfo.UpdateMultipleClients(new string[]
				{
					base.LaunchedByReportProgramId
				}, base.SelectedEntity.Clone());
				this.MainForm.Close();
			}
			else
			{
				if (this.IsLaunchedByErrorJournal)
				{
					this.MainForm.Close();
				}
			}
			return true;
		}

		/// <summary>
		/// After a successful base refresh, clears any id on the form that no longer resolves in
		/// the masters, then reinitialises the form with a clone.
		/// </summary>
		public override bool Refresh()
		{
			if (base.Refresh())
			{
				BECashFlowAdjustedSlip bECashFlowAdjustedSlip = base.ModifiedEntity.Clone();
				this.MainForm.RetrieveFormItemValues<BECashFlowAdjustedSlip>(bECashFlowAdjustedSlip);
				bECashFlowAdjustedSlip.DataList.ForEach(delegate(BECashFlowAdjustedSlipData entity)
				{
					// A missing account also clears its sub-account and department. Its sho id is
					// checked separately below.
					if (base.JournalMasters.GetKmk(entity.DrKmkId, true) == null)
					{
						entity.DrKmkId = 0;
						entity.DrHojoId = 0;
						entity.DrBuId = 0;
					}
					if (base.JournalMasters.GetKmk(entity.CrKmkId, true) == null)
					{
						entity.CrKmkId = 0;
						entity.CrHojoId = 0;
						entity.CrBuId = 0;
					}
					if (base.JournalMasters.GetHojo(entity.DrHojoId) == null)
					{
						entity.DrHojoId = 0;
					}
					if (base.JournalMasters.GetHojo(entity.CrHojoId) == null)
					{
						entity.CrHojoId = 0;
					}
					if (base.JournalMasters.GetHojo(entity.DrShoId) == null)
					{
						entity.DrShoId = 0;
					}
					if (base.JournalMasters.GetHojo(entity.CrShoId) == null)
					{
						entity.CrShoId = 0;
					}
					if (base.JournalMasters.GetBu(entity.DrBuId, true) == null)
					{
						entity.DrBuId = 0;
					}
					if (base.JournalMasters.GetBu(entity.CrBuId, true) == null)
					{
						entity.CrBuId = 0;
					}
				});
				base.InitializeMainForm<BECashFlowAdjustedSlip>(bECashFlowAdjustedSlip.Clone());
				return true;
			}
			return false;
		}

		/// <summary>
		/// Copies the current slip into a new unsaved one. With unsaved edits, Yes saves first and
		/// abandons the copy if the save fails, No discards the edits, and Cancel stops. The lock
		/// is then released, search mode ends, and the copy is loaded with number 0.
		/// </summary>
		public override void JournalCopy()
		{
			base.JournalCopy();
			if (base.IsEditing && this.CheckInputChanged())
			{
				DialogResult dialogResult = TormetoMessageBox.Show(this.MainForm, "編集中の内容は未登録です。登録してもよろしいですか？", this.MainForm.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dialogResult == DialogResult.Yes)
				{
					// Set only around PerformSave so a report-launched Modify does not close the
					// form mid-copy. The finally block resets it even if saving throws.
					this.m_IsLaunchedByClientJournalCopy = true;
					bool flag = false;
					try
					{
						flag = this.MainForm.PerformSave();
					}
					finally
					{
						this.m_IsLaunchedByClientJournalCopy = false;
					}
					if (!flag)
					{
						return;
					}
				}
				else
				{
					if (dialogResult == DialogResult.Cancel)
					{
						return;
					}
				}
			}
			// Stops when the current lock cannot be released.
			if (!this.UnLockCore())
			{
				return;
			}
			base.IsSearchModeOn = false;
			this.InitSearchCondition();
			BECashFlowAdjustedSlip bECashFlowAdjustedSlip = Controller.CreateCopyCashFlowAdjustedJournal(base.ModifiedEntity);
			bECashFlowAdjustedSlip.Header.Number = 0;
			if (base.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
			{
				bECashFlowAdjustedSlip.Header.State = JournalState.Temporary;
			}
			else
			{
				bECashFlowAdjustedSlip.Header.State = JournalState.Registered;
			}
			this.MainForm.ChangeNewState();
			// A fresh blank entity becomes the selected slip while the copy goes onto the form, so
			// the copy is compared against a blank slip.
			this.UpdateActiveEntity(this.CreateInitialEntity(), bECashFlowAdjustedSlip.SlipState);
			this.MainForm.UpdateLocalEntity<BECashFlowAdjustedSlip>(bECashFlowAdjustedSlip);
			this.MainForm.CalcMoney();
			base.JournalNumber = bECashFlowAdjustedSlip.Header.Number;
			this.BeginChanged();
		}

		/// <summary>
		/// Resets the search to the whole fiscal year, slip numbers 1 to 99999 and the full amount
		/// range. Input times run from the earlier of fiscal start and one year before today up to
		/// the end of today.
		/// </summary>
		public override void InitSearchCondition()
		{
			this.m_SearchCondition = new BECashFlowAdjustedSlipCondition();
			this.m_SearchCondition.DateCollection.Add(base.Comp.StartDate);
			this.m_SearchCondition.DateCollection.Add(base.Comp.EndDate);
			this.m_SearchCondition.DateOperator = WhereQueryOperator.Between;
			DateTime dateTime = DateTime.Today.AddYears(-1);
			IntDate item = base.Comp.StartDate;
			// If one year ago is earlier than the fiscal start, input dates begin one year before
			// today; otherwise they begin at the fiscal start.
			if (DateTime.Compare(dateTime, (DateTime)base.Comp.StartDate) < 0)
			{
				item = (IntDate)dateTime;
			}
			this.m_SearchCondition.InputDateTimeCollection.Add((DateTime)item);
			// Tomorrow minus one millisecond is the last instant of today, so slips entered today
			// are included.
			this.m_SearchCondition.InputDateTimeCollection.Add(DateTime.Today.AddDays(1.0).AddMilliseconds(-1.0));
			this.m_SearchCondition.InputDateTimeOperator = WhereQueryOperator.Between;
			this.m_SearchCondition.NumberCollection.Add(1);
			this.m_SearchCondition.NumberCollection.Add(99999);
			this.m_SearchCondition.NumberOperator = WhereQueryOperator.Between;
			this.m_SearchCondition.MoneyCollection.Add(-9999999999m);
			this.m_SearchCondition.MoneyCollection.Add(99999999999m);
			this.m_SearchCondition.MoneyOperator = WhereQueryOperator.Between;
			this.m_PrevSearchJournalHeaderId = 0;
		}

		/// <summary>
		/// Fetches the nearest slip whose header id is above the last one shown, using the current
		/// search condition. The message differs between a new screen, where nothing matched, and a
		/// shown slip, where the end was reached.
		/// </summary>
		public override void NextJournal()
		{
			this.m_SearchCondition.HeaderId = this.m_PrevSearchJournalHeaderId;
			this.m_SearchCondition.HeaderIdOperator = WhereQueryOperator.GreaterThan;
			if (!this.m_SearchFromConditionDlg)
			{
				this.m_SearchCondition.InputDateTimeCollection[0] = (DateTime)IntDate.MinDate;
				this.m_SearchCondition.InputDateTimeCollection[1] = (DateTime)IntDate.MaxDate;
			}
			BusinessEntityResult<BECashFlowAdjustedSlip> businessEntityResult = CPCashFlowAdjustedJournalFactory.Create().FindNeighbor(base.ClientInfo.CallerId, this.m_SearchCondition);
			if (businessEntityResult.Status == BusinessStatus.Error)
			{
				TormetoBusinessErrorBox.Show(this.MainForm, businessEntityResult, this.MainForm.ProgramName);
				return;
			}
			if (businessEntityResult.Target == null)
			{
				this.MainForm.ShowInformationMessage((this.State == JournalClientState.New) ? "条件にあったデータはありません。" : "これ以上先には進めません。");
				return;
			}
			// The current lock is released only after a slip was found, so a failed move leaves
			// the current slip as it was.
			if (!this.UnLockCore())
			{
				return;
			}
			this.DataCount = businessEntityResult.Target.DataList.Count;
			this.MainForm.ChangeReferState();
			if (!base.IsSearchModeOn)
			{
				base.IsSearchModeOn = true;
			}
			if (businessEntityResult.Target.SlipState != SlipState.Modifiable)
			{
				base.SetHeaderLabelText(businessEntityResult.Target.SlipState);
				this.MainForm.ChangeControlsEnabled(false);
			}
			else
			{
				this.MainForm.ChangeControlsEnabled(true);
			}
			this.UpdateActiveEntity(businessEntityResult.Target, businessEntityResult.Target.SlipState);
			this.m_PrevSearchJournalHeaderId = businessEntityResult.Target.Header.Id;
		}

		/// <summary>
		/// Mirror of NextJournal that moves to the nearest lower header id.
		/// </summary>
		public override void PreviousJournal()
		{
			this.m_SearchCondition.HeaderId = this.m_PrevSearchJournalHeaderId;
			this.m_SearchCondition.HeaderIdOperator = WhereQueryOperator.LessThan;
			if (!this.m_SearchFromConditionDlg)
			{
				this.m_SearchCondition.InputDateTimeCollection[0] = (DateTime)IntDate.MinDate;
				this.m_SearchCondition.InputDateTimeCollection[1] = (DateTime)IntDate.MaxDate;
			}
			BusinessEntityResult<BECashFlowAdjustedSlip> businessEntityResult = CPCashFlowAdjustedJournalFactory.Create().FindNeighbor(base.ClientInfo.CallerId, this.m_SearchCondition);
			if (businessEntityResult.Status == BusinessStatus.Error)
			{
				TormetoBusinessErrorBox.Show(this.MainForm, businessEntityResult, this.MainForm.ProgramName);
				return;
			}
			if (businessEntityResult.Target == null)
			{
				this.MainForm.ShowInformationMessage((this.State == JournalClientState.New) ? "条件にあったデータはありません。" : "これ以上先には進めません。");
				return;
			}
			if (!this.UnLockCore())
			{
				return;
			}
			this.DataCount = businessEntityResult.Target.DataList.Count;
			this.MainForm.ChangeReferState();
			if (!base.IsSearchModeOn)
			{
				base.IsSearchModeOn = true;
			}
			if (businessEntityResult.Target.SlipState != SlipState.Modifiable)
			{
				base.SetHeaderLabelText(businessEntityResult.Target.SlipState);
				this.MainForm.ChangeControlsEnabled(false);
			}
			else
			{
				this.MainForm.ChangeControlsEnabled(true);
			}
			this.UpdateActiveEntity(businessEntityResult.Target, businessEntityResult.Target.SlipState);
			this.m_PrevSearchJournalHeaderId = businessEntityResult.Target.Header.Id;
		}

		/// <summary>
		/// Fills a dialog binding from the current condition and the master lists, without
		/// reference-only managers, departments and accounts. On OK it copies the choices back,
		/// switching off each id filter whose value is 0 and each text filter that is empty, then
		/// loads the first match.
		/// </summary>
		public override bool Search()
		{
			ConditionData conditionData = new ConditionData();
			conditionData.Comp = base.Comp;
			conditionData.MgrList.AddRange(base.MgrList.FindAll((BEMgr mgr) => mgr.MgrLockType != MasterLockType.Reference));
			conditionData.BuList.AddRange(base.BuList.FindAll((BEBu bu) => bu.BuLockType != MasterLockType.Reference));
			conditionData.KmkAttributeGroupList.AddRange(base.KmkAttributeGroupList);
			conditionData.KmkList.AddRange(base.KmkList.FindAll((BEKmk kmk) => kmk.KmkLockType != MasterLockType.Reference));
			conditionData.HojoList.AddRange(base.HojoList);
			conditionData.AreaUserList.AddRange(base.AreaUserList);
			conditionData.InputUserIdList.AddRange(this.m_InputUserList);
			conditionData.LabelList.AddRange(base.LabelList);
			conditionData.RemList.AddRange(base.RemList);
			FindConditionEx findConditionEx = new FindConditionEx();
			findConditionEx.ConditionData = conditionData;
			findConditionEx.MgrCondition.MgrId = this.m_SearchCondition.MgrId;
			// A condition with no manager shows the current manager as the initial choice.
			if (findConditionEx.MgrCondition.MgrId == 0)
			{
				findConditionEx.MgrCondition.MgrId = base.MgrId;
			}
			findConditionEx.Bu1 = new BuCondition
			{
				BuId = this.m_SearchCondition.BuId,
				IsGroup = false
			};
			findConditionEx.Kmk1 = this.m_SearchCondition.KmkId;
			findConditionEx.Hojo1 = this.m_SearchCondition.HojoId;
			findConditionEx.Sho1 = this.m_SearchCondition.ShoId;
			findConditionEx.CalcDateFrom = this.m_SearchCondition.DateCollection[0];
			findConditionEx.CalcDateTo = this.m_SearchCondition.DateCollection[1];
			findConditionEx.JournalNumFrom = this.m_SearchCondition.NumberCollection[0];
			findConditionEx.JournalNumTo = this.m_SearchCondition.NumberCollection[1];
			findConditionEx.InputDateFrom = (IntDate)this.m_SearchCondition.InputDateTimeCollection[0];
			findConditionEx.InputDateTo = (IntDate)this.m_SearchCondition.InputDateTimeCollection[1];
			findConditionEx.LabelSetting = new LabelSetting
			{
				IdList = this.m_SearchCondition.LabelIdCollection,
				Text = this.m_SearchCondition.LabelString,
				IncludeNoLabel = this.m_SearchCondition.IncludeNoLabel
			};
			findConditionEx.Number1 = this.m_SearchCondition.Number1;
			findConditionEx.Number2 = this.m_SearchCondition.Number2;
			findConditionEx.Rem = this.m_SearchCondition.Summary;
			findConditionEx.MoneyFrom = this.m_SearchCondition.MoneyCollection[0];
			findConditionEx.MoneyTo = this.m_SearchCondition.MoneyCollection[1];
			using (SearchDialog searchDialog = new SearchDialog(base.ClientInfo.ProgramId, base.ClientInfo))
			{
				searchDialog.BindingEntity = findConditionEx;
				if (searchDialog.ShowDialog(this.MainForm) != System.Windows.Forms.DialogResult.OK)
				{
					return false;
				}
			}
			// From here on, navigation keeps the input date range chosen in the dialog.
			this.m_SearchFromConditionDlg = true;
			this.m_SearchCondition.MgrId = findConditionEx.MgrCondition.MgrId;
			if (this.m_SearchCondition.MgrId == 0)
			{
				this.m_SearchCondition.MgrIdOperator = WhereQueryOperator.None;
			}
			this.m_SearchCondition.BuId = ((findConditionEx.Bu1 != null) ? findConditionEx.Bu1.BuId : 0);
			if (this.m_SearchCondition.BuId == 0)
			{
				this.m_SearchCondition.BuIdOperator = WhereQueryOperator.None;
			}
			this.m_SearchCondition.KmkId = findConditionEx.Kmk1;
			if (this.m_SearchCondition.KmkId == 0)
			{
				this.m_SearchCondition.KmkIdOperator = WhereQueryOperator.None;
			}
			this.m_SearchCondition.HojoId = findConditionEx.Hojo1;
			if (this.m_SearchCondition.HojoId == 0)
			{
				this.m_SearchCondition.HojoIdOperator = WhereQueryOperator.None;
			}
			this.m_SearchCondition.ShoId = findConditionEx.Sho1;
			if (this.m_SearchCondition.ShoId == 0)
			{
				this.m_SearchCondition.ShoIdOperator = WhereQueryOperator.None;
			}
			this.m_SearchCondition.DateCollection[0] = findConditionEx.CalcDateFrom;
			this.m_SearchCondition.DateCollection[1] = findConditionEx.CalcDateTo;
			this.m_SearchCondition.NumberCollection[0] = findConditionEx.JournalNumFrom;
			this.m_SearchCondition.NumberCollection[1] = findConditionEx.JournalNumTo;
			this.m_SearchCondition.InputDateTimeCollection[0] = (DateTime)findConditionEx.InputDateFrom;
			this.m_SearchCondition.InputDateTimeCollection[1] = (DateTime)findConditionEx.InputDateTo;
			List<System.DateTime> inputDateTimeCollection = this.m_SearchCondition.InputDateTimeCollection;
			System.Int32 index = 1;
			System.DateTime dateTime = this.m_SearchCondition.InputDateTimeCollection[1];
			// Extends the chosen end date to its last millisecond so entries made at any time on
			// the end day match.
			inputDateTimeCollection[index] = dateTime.AddDays(1.0).AddMilliseconds(-1.0);
			this.m_SearchCondition.InputAreaUserId = findConditionEx.InputUser;
			// An input user of 0 means any user.
			this.m_SearchCondition.InputAreaUserIdOperator = ((this.m_SearchCondition.InputAreaUserId == 0) ? WhereQueryOperator.None : WhereQueryOperator.Equal);
			this.m_SearchCondition.MoneyCollection[0] = findConditionEx.MoneyFrom;
			this.m_SearchCondition.MoneyCollection[1] = findConditionEx.MoneyTo;
			this.m_SearchCondition.HeaderId = 0;
			this.m_SearchCondition.HeaderIdOperator = WhereQueryOperator.LessThan;
			// The label filter is set only when ids or the no-label option were chosen; otherwise
			// the label filter is cleared.
			if (findConditionEx.LabelSetting.IdList.Count > 0 || findConditionEx.LabelSetting.IncludeNoLabel)
			{
				this.m_SearchCondition.IncludeNoLabel = findConditionEx.LabelSetting.IncludeNoLabel;
				this.m_SearchCondition.LabelIdCollection = findConditionEx.LabelSetting.IdList;
				this.m_SearchCondition.LabelIdOperator = WhereQueryOperator.In;
			}
			else
			{
				this.m_SearchCondition.IncludeNoLabel = false;
				this.m_SearchCondition.LabelIdCollection = findConditionEx.LabelSetting.IdList;
				this.m_SearchCondition.LabelIdOperator = WhereQueryOperator.None;
			}
			this.m_SearchCondition.LabelString = findConditionEx.LabelSetting.Text;
			this.m_SearchCondition.LabelStringOperator = ((string.IsNullOrEmpty(this.m_SearchCondition.LabelString) ? WhereQueryOperator.None : WhereQueryOperator.Contain));
			this.m_SearchCondition.Number1 = findConditionEx.Number1;
			this.m_SearchCondition.Number1Operator = ((string.IsNullOrEmpty(this.m_SearchCondition.Number1) ? WhereQueryOperator.None : WhereQueryOperator.Contain));
			this.m_SearchCondition.Number2 = findConditionEx.Number2;
			this.m_SearchCondition.Number2Operator = ((string.IsNullOrEmpty(this.m_SearchCondition.Number2) ? WhereQueryOperator.None : WhereQueryOperator.Contain));
			this.m_SearchCondition.Summary = findConditionEx.Rem;
			this.m_SearchCondition.SummaryOperator = ((string.IsNullOrEmpty(this.m_SearchCondition.Summary) ? WhereQueryOperator.None : WhereQueryOperator.Contain));
			BusinessEntityResult<BECashFlowAdjustedSlip> businessEntityResult = CPCashFlowAdjustedJournalFactory.Create().FindNeighbor(base.ClientInfo.CallerId, this.m_SearchCondition);
			if (businessEntityResult.Status == BusinessStatus.Error)
			{
				TormetoBusinessErrorBox.Show(this.MainForm, businessEntityResult, this.MainForm.ProgramName);
				return false;
			}
			// With no match the whole condition is reset and the current slip stays on screen.
			if (businessEntityResult.Target == null)
			{
				this.MainForm.ShowInformationMessage("条件にあったデータはありません。");
				this.InitSearchCondition();
				return false;
			}
			// The lock is released only after a match was found.
			if (!this.UnLockCore())
			{
				return false;
			}
			this.DataCount = businessEntityResult.Target.DataList.Count;
			base.IsSearchModeOn = true;
			this.MainForm.ChangeReferState();
			if (businessEntityResult.Target.SlipState != SlipState.Modifiable)
			{
				base.SetHeaderLabelText(businessEntityResult.Target.SlipState);
				this.MainForm.ChangeControlsEnabled(false);
			}
			else
			{
				this.MainForm.ChangeControlsEnabled(true);
			}
			this.UpdateActiveEntity(businessEntityResult.Target, businessEntityResult.Target.SlipState);
			this.m_PrevSearchJournalHeaderId = businessEntityResult.Target.Header.Id;
			return true;
		}

		/// <summary>
		/// Leaves search mode, drops the dialog ranges, and shows a fresh blank slip in new state.
		/// </summary>
		public override void EndSearch()
		{
			base.EndSearch();
			this.m_SearchFromConditionDlg = false;
			this.MainForm.ChangeNewState();
			BECashFlowAdjustedSlip bECashFlowAdjustedSlip = this.CreateInitialEntity();
			this.UpdateActiveEntity(bECashFlowAdjustedSlip, bECashFlowAdjustedSlip.SlipState);
		}

		/// <summary>
		/// Creates a new slip and is refused while any background save runs. With background
		/// saving, the worker state captures the slip and the screen gets a fresh blank slip at
		/// once. Otherwise the server call runs here; on success a fresh slip is shown, and a
		/// report or error-journal launch sends the saved slip back to its source and closes.
		/// </summary>
		private bool Create(bool isShowMessage, bool tryAsyncRegister)
		{
			if (this.AsyncRegistorType != AsyncRegistorType.None)
			{
				this.MainForm.ShowExclamationMessage("登録中のため登録を実行できません。");
				return false;
			}
			if (!base.Create(isShowMessage))
			{
				return false;
			}
			// 登録の直前に付けた伝票番号も含めて、画面の値を登録する伝票に取り込みます。
			this.MainForm.RetrieveFormItemValues<BECashFlowAdjustedSlip>(base.ModifiedEntity);
			// With checkAllItem false, a line that holds only a label or Number1/Number2 is
			// dropped before saving.
			this.AdjustData(base.ModifiedEntity, false);
			if (tryAsyncRegister && this.IsAsyncRegister && !base.IsLaunchedByClient)
			{
				this.m_JournalWorkerState = new Controller.CashFlowAdjustedJournalWorkerState();
				this.m_JournalWorkerState.SelectedEntity = base.SelectedEntity;
				this.m_JournalWorkerState.ModifiedEntity = base.ModifiedEntity;
				this.DoAsyncCreate();
				BECashFlowAdjustedSlip bECashFlowAdjustedSlip = this.CreateInitialEntity();
				this.UpdateActiveEntity(bECashFlowAdjustedSlip, bECashFlowAdjustedSlip.SlipState);
			}
			else
			{
				BusinessEntityResult<BECashFlowAdjustedSlip> businessEntityResult = CPCashFlowAdjustedJournalFactory.Create().Create(base.ClientInfo.CallerId, base.ModifiedEntity);
				if (businessEntityResult.Status == BusinessStatus.Error)
				{
					TormetoBusinessErrorBox.Show(this.MainForm, businessEntityResult, this.MainForm.ProgramName);
					return false;
				}
				// Adds the logged-on user to the dialog's input-user choices after that user's
				// first save.
				if (!this.m_InputUserList.Exists((int inputUserId) => inputUserId == base.LogOnUser.Id))
				{
					this.m_InputUserList.Add(base.LogOnUser.Id);
				}
				BECashFlowAdjustedSlip bECashFlowAdjustedSlip2 = this.CreateInitialEntity();
				this.UpdateActiveEntity(bECashFlowAdjustedSlip2, bECashFlowAdjustedSlip2.SlipState);
				if (base.IsLaunchedByReport)
				{
					this.MainForm.FocusOut();
					base.ClientInfo.UpdateMultipleClients(new string[]
					{
						base.LaunchedByReportProgramId
					}, businessEntityResult.Target.Clone());
					this.MainForm.Close();
					return true;
				}
				if (this.IsLaunchedByErrorJournal)
				{
					this.MainForm.FocusOut();
					base.ClientInfo.UpdateMultipleClients(new string[]
					{
						base.ClientInfo.SourceProgramId
					}, businessEntityResult.Target.Clone());
					this.MainForm.Close();
					return true;
				}
			}
			return true;
		}

		/// <summary>
		/// Shows the busy indicator and runs CreateFromWorker on a pool thread. CreateCallback runs
		/// on a pool thread when it finishes.
		/// </summary>
		private void DoAsyncCreate()
		{
			this.MainForm.ShowWorkerState();
			this.CreateAction.BeginInvoke(this.m_JournalWorkerState, new AsyncCallback(this.CreateCallback), null);
		}

		/// <summary>
		/// Runs off the UI thread. Exceptions are stored instead of thrown so the callback can
		/// report them.
		/// </summary>
		private void CreateFromWorker(Controller.CashFlowAdjustedJournalWorkerState journalWorkerState)
		{
			try
			{
				BusinessEntityResult<BECashFlowAdjustedSlip> businessEntityResult = CPCashFlowAdjustedJournalFactory.Create().Create(base.ClientInfo.CallerId, journalWorkerState.ModifiedEntity);
				journalWorkerState.Result = businessEntityResult;
			}
			catch (Exception workerException)
			{
				journalWorkerState.WorkerException = workerException;
			}
		}

		/// <summary>
		/// Runs off the UI thread, so form work goes through MainForm.BeginInvoke. The state is
		/// cleared before any message so the user can save again. A failed or missing result
		/// relaunches this program through ShowWorkerError.
		/// </summary>
		private void CreateCallback(IAsyncResult result)
		{
			// On a worker exception the state is cleared and the indicator hidden before the
			// exception is shown, so later saves are accepted again.
			if (this.m_JournalWorkerState.WorkerException != null)
			{
				Exception createException = this.m_JournalWorkerState.WorkerException;
				this.m_JournalWorkerState = null;
				this.MainForm.BeginInvoke(new System.Action(this.MainForm.HideWorkerState));
				base.ShowMainFormException(createException);
				return;
			}
			this.MainForm.BeginInvoke(new System.Action(this.MainForm.HideWorkerState));
			Controller.CashFlowAdjustedJournalWorkerState journalWorkerState = this.m_JournalWorkerState;
			this.m_JournalWorkerState = null;
			// A successful create never sets JournalUnlockResult, so this branch ends without a
			// message.
			if (journalWorkerState.Result != null && journalWorkerState.Result.Status == BusinessStatus.OK)
			{
				if (journalWorkerState.ExistsRelatedError())
				{
					this.MainForm.BeginInvoke(new System.Action<Controller.CashFlowAdjustedJournalWorkerState>(this.ShowWorkerRelatedError), new object[]
					{
						journalWorkerState
					});
					return;
				}
			}
			else
			{
				this.MainForm.BeginInvoke(new System.Action<Controller.CashFlowAdjustedJournalWorkerState>(this.ShowWorkerError), new object[]
				{
					journalWorkerState
				});
			}
		}

		/// <summary>
		/// Edits an existing slip and is refused while a background save runs. After the base check
		/// it reads the form and compares both slips with every item counted, returning true
		/// without saving when nothing changed. Before saving, blank lines are trimmed again with
		/// labels and numbers ignored.
		/// </summary>
		private bool Modify(bool isShowMessage, bool tryAsyncRegister)
		{
			if (this.AsyncRegistorType != AsyncRegistorType.None)
			{
				this.MainForm.ShowExclamationMessage("登録中のため登録を実行できません。");
				return false;
			}
			if (!base.Modify(isShowMessage))
			{
				return false;
			}
			// 画面の値を登録する伝票に取り込みます。
			this.MainForm.RetrieveFormItemValues<BECashFlowAdjustedSlip>(base.ModifiedEntity);
			BECashFlowAdjustedSlip beCashFlowAdjustedSlip = null;
			this.AdjustData(base.SelectedEntity, true);
			this.AdjustData(base.ModifiedEntity, true);
			if (!base.SelectedEntity.Equals(base.ModifiedEntity))
			{
				this.AdjustData(base.SelectedEntity, true);
				if (base.SelectedEntity.Equals(base.ModifiedEntity))
				{
					return true;
				}
				if (tryAsyncRegister && this.IsAsyncRegister && !base.IsLaunchedByClient)
				{
					// The held lock moves into the worker state and the controller drops it, so
					// the worker releases it after the save. The screen shows the edited slip
					// read-only at once.
					this.AdjustData(base.ModifiedEntity, false);
					this.m_JournalWorkerState = new Controller.CashFlowAdjustedJournalWorkerState();
					this.m_JournalWorkerState.SelectedEntity = base.SelectedEntity;
					this.m_JournalWorkerState.ModifiedEntity = base.ModifiedEntity;
					this.m_JournalWorkerState.JournalLock = base.ExclusiveRecord;
					this.DoAsyncModify();
					base.ExclusiveRecord = null;
					this.MainForm.ChangeReferState();
					this.UpdateActiveEntity(base.ModifiedEntity, base.ModifiedEntity.SlipState);
					base.IsEditing = false;
					return true;
				}
				this.AdjustData(base.ModifiedEntity, false);
				BusinessEntityResult<BECashFlowAdjustedSlip> businessEntityResult = CPCashFlowAdjustedJournalFactory.Create().Modify(base.ClientInfo.CallerId, base.ModifiedEntity);
				if (businessEntityResult.Status == BusinessStatus.Error)
				{
					TormetoBusinessErrorBox.Show(this.MainForm, businessEntityResult, this.MainForm.ProgramName);
					// On the lock error code, the edits are undone and the held record dropped,
					// leaving the screen read-only. Other errors keep the lock and the edits.
					if (businessEntityResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Journal, ErrorType.Lock, "BCCFA"))
					{
						base.Undo(false);
						base.ExclusiveRecord = null;
						this.MainForm.ChangeReferState();
					}
					return false;
				}
				if (!this.m_InputUserList.Exists((int inputUserId) => inputUserId == base.LogOnUser.Id))
				{
					this.m_InputUserList.Add(base.LogOnUser.Id);
				}
				beCashFlowAdjustedSlip = businessEntityResult.Target;
				// The lock is released only after a successful save.
				base.Unlock();
				this.MainForm.ChangeReferState();
				this.UpdateActiveEntity(beCashFlowAdjustedSlip, beCashFlowAdjustedSlip.SlipState);
				base.IsEditing = false;
				if (base.IsLaunchedByReport)
				{
					base.ClientInfo.UpdateMultipleClients(new string[]
					{
						base.LaunchedByReportProgramId
					}, beCashFlowAdjustedSlip.Clone());
					// A report-launched form closes after saving unless the save came from
					// JournalCopy, which still needs the form.
					if (!this.m_IsLaunchedByClientJournalCopy)
					{
						this.MainForm.Close();
					}
				}
				else
				{
					if (this.IsLaunchedByErrorJournal)
					{
						this.MainForm.Close();
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Same as DoAsyncCreate, but runs ModifyFromWorker with ModifyCallback.
		/// </summary>
		private void DoAsyncModify()
		{
			this.MainForm.ShowWorkerState();
			this.ModifyAction.BeginInvoke(this.m_JournalWorkerState, new AsyncCallback(this.ModifyCallback), null);
		}

		/// <summary>
		/// Saves the slip, then releases the captured lock only when the save did not fail. The
		/// unlock outcome is recorded apart from the save result.
		/// </summary>
		private void ModifyFromWorker(Controller.CashFlowAdjustedJournalWorkerState journalWorkerState)
		{
			try
			{
				journalWorkerState.Result = CPCashFlowAdjustedJournalFactory.Create().Modify(base.ClientInfo.CallerId, journalWorkerState.ModifiedEntity);
				if (journalWorkerState.Result.Status != BusinessStatus.Error)
				{
					journalWorkerState.JournalUnlockResult = this.Unlock(journalWorkerState.JournalLock);
				}
			}
			catch (Exception workerException)
			{
				journalWorkerState.WorkerException = workerException;
			}
		}

		/// <summary>
		/// On a worker exception, the lock is released here as a best effort and any error from
		/// that release is ignored. On success, the logged-on user joins the input-user list, and a
		/// failed unlock is reported. A missing target relaunches this program with the error.
		/// </summary>
		private void ModifyCallback(IAsyncResult asyncResult)
		{
			if (this.m_JournalWorkerState.WorkerException != null)
			{
				Controller.CashFlowAdjustedJournalWorkerState failedState = this.m_JournalWorkerState;
				this.m_JournalWorkerState = null;
				this.MainForm.BeginInvoke(new System.Action(this.MainForm.HideWorkerState));
				base.ShowMainFormException(failedState.WorkerException);
				try
				{
					this.Unlock(failedState.JournalLock);
				}
				catch (Exception)
				{
				}
				return;
			}
			this.MainForm.BeginInvoke(new System.Action(this.MainForm.HideWorkerState));
			Controller.CashFlowAdjustedJournalWorkerState journalWorkerState = this.m_JournalWorkerState;
			this.m_JournalWorkerState = null;
			if (journalWorkerState.Result != null && journalWorkerState.Result.Target != null)
			{
				if (!this.m_InputUserList.Exists((int inputUserId) => inputUserId == base.LogOnUser.Id))
				{
					this.m_InputUserList.Add(base.LogOnUser.Id);
				}
				// Reference comparison against the object handed to the worker. If the screen now
				// shows another slip, it is left unchanged; otherwise it is replaced by the
				// server's copy on the UI thread.
				if ((object)base.SelectedEntity == journalWorkerState.ModifiedEntity)
				{
					if (this.MainForm.InvokeRequired)
					{
						this.MainForm.Invoke(new System.Action<BECashFlowAdjustedSlip, SlipState>(this.UpdateActiveEntity), new object[]
						{
							journalWorkerState.Result.Target,
							journalWorkerState.Result.Target.SlipState
						});
					}
					else
					{
						this.UpdateActiveEntity(journalWorkerState.Result.Target, journalWorkerState.Result.Target.SlipState);
					}
				}
				if (journalWorkerState.ExistsRelatedError())
				{
					this.MainForm.BeginInvoke(new System.Action<Controller.CashFlowAdjustedJournalWorkerState>(this.ShowWorkerRelatedError), new object[]
					{
						journalWorkerState
					});
					return;
				}
			}
			else
			{
				this.MainForm.BeginInvoke(new System.Action<Controller.CashFlowAdjustedJournalWorkerState>(this.ShowWorkerError), new object[]
				{
					journalWorkerState
				});
			}
		}

		/// <summary>
		/// Entry point for saving: New state creates, Edit state modifies, and any other state
		/// returns false. EndChanged runs only after a successful save.
		/// </summary>
		public bool Save(bool isShowMessage, bool tryAsyncRegister)
		{
			bool flag = true;
			if (base.State == JournalClientState.New)
			{
				flag = this.Create(isShowMessage, tryAsyncRegister);
			}
			else
			{
				if (base.State == JournalClientState.Edit)
				{
					flag = this.Modify(isShowMessage, tryAsyncRegister);
				}
				else
				{
					flag = false;
				}
			}
			if (flag)
			{
				this.EndChanged();
			}
			return flag;
		}

		/// <summary>
		/// Builds a Modifiable copy with the manager and, for each line, the accounts, amounts,
		/// label, numbers, summary and line number. Header id, date and number keep the new
		/// object's defaults.
		/// </summary>
		private static BECashFlowAdjustedSlip CreateCopyCashFlowAdjustedJournal(BECashFlowAdjustedSlip target)
		{
			BECashFlowAdjustedSlip bECashFlowAdjustedSlip = new BECashFlowAdjustedSlip();
			bECashFlowAdjustedSlip.SlipState = SlipState.Modifiable;
			bECashFlowAdjustedSlip.Header.MgrId = target.Header.MgrId;
			target.DataList.ForEach(delegate(BECashFlowAdjustedSlipData item)
			{
				BECashFlowAdjustedSlipData bECashFlowAdjustedSlipData = new BECashFlowAdjustedSlipData();
				bECashFlowAdjustedSlipData.DrKmkId = item.DrKmkId;
				bECashFlowAdjustedSlipData.DrHojoId = item.DrHojoId;
				bECashFlowAdjustedSlipData.DrShoId = item.DrShoId;
				bECashFlowAdjustedSlipData.DrBuId = item.DrBuId;
				bECashFlowAdjustedSlipData.DrMoney = item.DrMoney;
				bECashFlowAdjustedSlipData.CrKmkId = item.CrKmkId;
				bECashFlowAdjustedSlipData.CrHojoId = item.CrHojoId;
				bECashFlowAdjustedSlipData.CrShoId = item.CrShoId;
				bECashFlowAdjustedSlipData.CrBuId = item.CrBuId;
				bECashFlowAdjustedSlipData.CrMoney = item.CrMoney;
				bECashFlowAdjustedSlipData.LabelId = item.LabelId;
				bECashFlowAdjustedSlipData.LabelString = item.LabelString;
				bECashFlowAdjustedSlipData.LineNumber = item.LineNumber;
				bECashFlowAdjustedSlipData.Number1 = item.Number1;
				bECashFlowAdjustedSlipData.Number2 = item.Number2;
				bECashFlowAdjustedSlipData.Summary = item.Summary;
				bECashFlowAdjustedSlip.DataList.Add(bECashFlowAdjustedSlipData);
			});
			return bECashFlowAdjustedSlip;
		}

		/// <summary>
		/// Shows the error carried in by the relaunch. For the lock error code, the edits are
		/// undone and the lock dropped, as in Modify.
		/// </summary>
		public void ShowKickError()
		{
			TormetoBusinessErrorBox.Show(this.MainForm, this.ErrorJournalResult, base.ClientInfo.Caption);
			if (this.ErrorJournalResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Journal, ErrorType.Lock, "BCCFA"))
			{
				base.Undo(false);
				base.ExclusiveRecord = null;
				this.MainForm.ChangeReferState();
			}
		}

		/// <summary>
		/// Rebuilds the screen after a failed background save. The pre-edit slip becomes the
		/// selected entity and the failed slip the modified one, and ids no longer found in the
		/// masters are zeroed. The lock from the failed modify is taken over, and the form opens in
		/// new or modify state depending on whether the pre-edit slip had a header id.
		/// </summary>
		private void InitializeLaunchedByClient_LaunchedByErrorJournal(Controller.KickInfoCashFlowAdjustedJournalError kickInfoJournalError)
		{
			this.MainForm.ChangeNewState();
			BECashFlowAdjustedSlip errorCashFlowAdjustedSlip = kickInfoJournalError.ErrorCashFlowAdjustedSlip;
			this.DataCount = errorCashFlowAdjustedSlip.DataList.Count;
			BECashFlowAdjustedSlip selectedCashFlowAdjustedSlip = kickInfoJournalError.SelectedCashFlowAdjustedSlip;
			this.UpdateActiveEntity(selectedCashFlowAdjustedSlip, selectedCashFlowAdjustedSlip.SlipState);
			base.ModifiedEntity = errorCashFlowAdjustedSlip;
			// An unknown manager also clears the departments on every line.
			if (base.JournalMasters.GetMgr(errorCashFlowAdjustedSlip.Header.MgrId, true) == null)
			{
				errorCashFlowAdjustedSlip.Header.MgrId = 0;
				errorCashFlowAdjustedSlip.DataList.ForEach(delegate(BECashFlowAdjustedSlipData target)
				{
					target.DrBuId = 0;
					target.CrBuId = 0;
				});
			}
			// A missing account clears its sub-account, sho and department, and a missing
			// sub-account clears its sho.
			errorCashFlowAdjustedSlip.DataList.ForEach(delegate(BECashFlowAdjustedSlipData target)
			{
				if (base.JournalMasters.GetKmk(target.DrKmkId, true) == null)
				{
					target.DrKmkId = 0;
					target.DrHojoId = 0;
					target.DrShoId = 0;
					target.DrBuId = 0;
				}
				else
				{
					if (base.JournalMasters.GetHojo(target.DrHojoId) == null)
					{
						target.DrHojoId = 0;
						target.DrShoId = 0;
					}
					if (base.JournalMasters.GetHojo(target.DrShoId) == null)
					{
						target.DrShoId = 0;
					}
					if (base.JournalMasters.GetBu(target.DrBuId, true) == null)
					{
						target.DrBuId = 0;
					}
				}
				if (base.JournalMasters.GetKmk(target.CrKmkId, true) == null)
				{
					target.CrKmkId = 0;
					target.CrHojoId = 0;
					target.CrShoId = 0;
					target.CrBuId = 0;
					return;
				}
				if (base.JournalMasters.GetHojo(target.CrHojoId) == null)
				{
					target.CrHojoId = 0;
					target.CrShoId = 0;
				}
				if (base.JournalMasters.GetHojo(target.CrShoId) == null)
				{
					target.CrShoId = 0;
				}
				if (base.JournalMasters.GetBu(target.CrBuId, true) == null)
				{
					target.CrBuId = 0;
				}
			});
			if (selectedCashFlowAdjustedSlip != null && selectedCashFlowAdjustedSlip.Header.Id != 0)
			{
				base.IsSearchModeOn = true;
			}
			this.MainForm.UpdateLocalEntity<BECashFlowAdjustedSlip>(errorCashFlowAdjustedSlip);
			try
			{
				// IsInitializing is set around the fill and reset in finally, even if the fill
				// throws.
				base.IsInitializing = true;
				this.MainForm.InitializeFormItemValues<BECashFlowAdjustedSlip>(errorCashFlowAdjustedSlip);
			}
			finally
			{
				base.IsInitializing = false;
			}
			base.ExclusiveRecord = kickInfoJournalError.JournalLockRecord;
			this.ErrorJournalResult = kickInfoJournalError.ErrorResult;
			if (selectedCashFlowAdjustedSlip == null || selectedCashFlowAdjustedSlip.Header.Id == 0)
			{
				this.MainForm.ChangeNewState();
			}
			else
			{
				this.MainForm.ChangeModifyState();
			}
			this.MainForm.FocusFirst();
			// Marked as editing so the failed input counts as unsaved.
			base.IsEditing = true;
		}

		/// <summary>
		/// Opens, with a lock, the slip a report asked for. An UnMatch error closes the form
		/// without a message. Other errors retry without a lock, and a Find error also marks the
		/// slip to open read-only. A slip that is not Modifiable is shown read-only and unlocked.
		/// </summary>
		private void InitializeLaunchedByClient_LaunchedByReport(KickInfoJournal kickInfoJournal)
		{
			this.MainForm.IsFocusFirstByShown = false;
			bool flag = false;
			BusinessEntityWithLockResult<BECashFlowAdjustedSlip> businessEntityWithLockResult = CPCashFlowAdjustedJournalFactory.Create().Get(base.ClientInfo.CallerId, kickInfoJournal.JournalHeaderId, true);
			if (businessEntityWithLockResult.Status == BusinessStatus.Error)
			{
				if (businessEntityWithLockResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Get, ErrorType.UnMatch, "BCCFA"))
				{
					this.MainForm.Close();
					return;
				}
				if (businessEntityWithLockResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Get, ErrorType.Find, "BCCFA"))
				{
					flag = true;
				}
				businessEntityWithLockResult = CPCashFlowAdjustedJournalFactory.Create().Get(base.ClientInfo.CallerId, kickInfoJournal.JournalHeaderId, false);
				if (businessEntityWithLockResult.Status == BusinessStatus.Error)
				{
					TormetoBusinessErrorBox.Show(this.MainForm, businessEntityWithLockResult, this.MainForm.ProgramName);
					this.MainForm.Close();
					return;
				}
			}
			BECashFlowAdjustedSlip target = businessEntityWithLockResult.Target;
			this.DataCount = target.DataList.Count;
			if (businessEntityWithLockResult.Target.SlipState != SlipState.New)
			{
				base.ExclusiveRecord = businessEntityWithLockResult.ExclusiveRecord;
			}
			this.UpdateActiveEntity(target, target.SlipState);
			if (target.SlipState != SlipState.Modifiable)
			{
				this.MainForm.ChangeReferState();
				base.SetHeaderLabelText(target.SlipState);
				base.Unlock();
			}
			else
			{
				if (flag)
				{
					this.MainForm.ChangeReferState();
				}
				else
				{
					this.MainForm.ChangeModifyState();
					this.MainForm.FocusFirst();
				}
			}
			// Line numbers from the report are 1-based. A value of 0 or less leaves LaunchedLine
			// unchanged.
			if (kickInfoJournal.LineNumber > 0)
			{
				this.LaunchedLine = kickInfoJournal.LineNumber - 1;
			}
		}

		/// <summary>
		/// Releases the given lock only when the server still reports it as held. Otherwise the
		/// freshly created BusinessResult is returned unchanged.
		/// </summary>
		private BusinessResult Unlock(BEExclusiveRecord reserveLock)
		{
			BusinessResult businessResult = new BusinessResult();
			CPAccExclusiveRecord cPAccExclusiveRecord = CPAccExclusiveRecordFactory.Create();
			if (cPAccExclusiveRecord.IsLocking(base.ClientInfo.CallerId, reserveLock).BusinessValue)
			{
				businessResult = cPAccExclusiveRecord.Unlock(base.ClientInfo.CallerId, reserveLock);
			}
			return businessResult;
		}

		/// <summary>
		/// Removes blank lines in place. A line stays when any id, amount or the summary is set,
		/// or, with checkAllItem true, a label id, label text, Number1 or Number2. Kept lines get
		/// the slip's header id, so a padded 999-line slip with two filled lines ends with two
		/// lines.
		/// </summary>
		private void AdjustData(BECashFlowAdjustedSlip beCashFlowAdjustedSlip, bool checkAllItem)
		{
			List<BECashFlowAdjustedSlipData> addEntries = new List<BECashFlowAdjustedSlipData>();
			beCashFlowAdjustedSlip.DataList.ForEach(delegate(BECashFlowAdjustedSlipData beCashFlowAdjustedSlipData)
			{
				if (beCashFlowAdjustedSlipData.DrKmkId != 0 || beCashFlowAdjustedSlipData.CrKmkId != 0 || beCashFlowAdjustedSlipData.DrHojoId != 0 || beCashFlowAdjustedSlipData.CrHojoId != 0 || beCashFlowAdjustedSlipData.DrShoId != 0 || beCashFlowAdjustedSlipData.CrShoId != 0 || beCashFlowAdjustedSlipData.DrBuId != 0 || beCashFlowAdjustedSlipData.CrBuId != 0 || beCashFlowAdjustedSlipData.DrMoney != decimal.Zero || beCashFlowAdjustedSlipData.CrMoney != decimal.Zero || (checkAllItem && (beCashFlowAdjustedSlipData.LabelId != 0 || !string.IsNullOrEmpty(beCashFlowAdjustedSlipData.LabelString))) || !string.IsNullOrEmpty(beCashFlowAdjustedSlipData.Summary) || (checkAllItem && !string.IsNullOrEmpty(beCashFlowAdjustedSlipData.Number1)) || (checkAllItem && !string.IsNullOrEmpty(beCashFlowAdjustedSlipData.Number2)))
				{
					beCashFlowAdjustedSlipData.HeaderId = beCashFlowAdjustedSlip.Header.Id;
					addEntries.Add(beCashFlowAdjustedSlipData);
				}
			});
			beCashFlowAdjustedSlip.DataList.Clear();
			beCashFlowAdjustedSlip.DataList.AddRange(addEntries);
		}

		/// <summary>
		/// After a failed background save, warns the user and relaunches this program. The relaunch
		/// carries the pre-edit slip, the failed slip, the server result and any held lock, so the
		/// failed input can be corrected there.
		/// </summary>
		private void ShowWorkerError(Controller.CashFlowAdjustedJournalWorkerState journalWorkerState)
		{
			this.MainForm.ShowExclamationMessage(string.Format(JournalCommonMessage.Exclamation.RegistrationFailure, this.MasterName));
			Controller.KickInfoCashFlowAdjustedJournalError launchInfo = new Controller.KickInfoCashFlowAdjustedJournalError
			{
				SelectedCashFlowAdjustedSlip = journalWorkerState.SelectedEntity,
				ErrorCashFlowAdjustedSlip = journalWorkerState.ModifiedEntity,
				ErrorResult = journalWorkerState.Result,
				JournalLockRecord = journalWorkerState.JournalLock
			};
			base.ClientInfo.LaunchClient(base.ClientInfo.ProgramId, launchInfo, true);
		}

		/// <summary>
		/// Shows only the failed lock release, since the save itself succeeded.
		/// </summary>
		private void ShowWorkerRelatedError(Controller.CashFlowAdjustedJournalWorkerState journalWorkerState)
		{
			if (!journalWorkerState.ExistsRelatedError())
			{
				return;
			}
			if (journalWorkerState.JournalUnlockResult != null && journalWorkerState.JournalUnlockResult.Status == BusinessStatus.Error)
			{
				TormetoBusinessErrorBox.Show(this.MainForm, journalWorkerState.JournalUnlockResult);
			}
		}
	}
}
