/*
 * Hands out data access objects for the accounting data layer through one shared factory instance.
 * The private constructor runs once, when the static field is initialized, and reads ServerType
 * from the base factory. For PostgreSql and OtherDsn it registers pairs of types with
 * SetTypeMapping; for any other server type it registers none. Each Create method then passes the
 * Type of the class it is named for to the inherited CreateInstance and casts the result to that
 * class. The mapping keys in the constructor are those same Type objects, so a Create method and
 * its registered pair must be edited together.
 */
using System.Diagnostics;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess.DA.Journal.ReceivedJournal;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// このアプリケーションで使用するすべてのデータアクセスビジネスアプリケーションクラスの
	/// インスタンスを生成するためのクラスです。注：このクラスはシングルトンパターンです。
	/// </summary>

	[DebuggerStepThrough()]
	internal class DAFactory : DAFactoryBase
	{
		/// <summary>
		/// Set by the type initializer before Instance first returns it, so the constructor body,
		/// and the ServerType switch inside it, runs a single time per application domain. Every
		/// caller of Instance shares this one object and the mappings it registered.
		/// </summary>
		static DAFactory s_Singleton = new DAFactory();

		/// <summary>
		/// Private, so the only instance is the one held in s_Singleton, and code outside the class
		/// reaches the factory through Instance. Because this runs only once, a change to
		/// ServerType after the factory is created does not change which mappings were registered.
		/// </summary>
		private DAFactory()
		{
			// Chooses the set of mappings by database server type. The Create methods below never
			// look at ServerType themselves; they only pass their own type to CreateInstance.
			switch (ServerType)
			{
				// PostgreSql and OtherDsn fall through to the same block, so both server types get
				// the identical fourteen mappings below.
				case DatabaseServerType.PostgreSql:
				case DatabaseServerType.OtherDsn:
					// In each call the first argument is the type a Create method asks for, and
					// the second is the class registered against it. For example, CreateDAKmk
					// passes typeof(DAKmk), which is the key registered here with DAKmkPostgres.
					// Because CreateDAKmk casts to DAKmk, whatever CreateInstance returns for that
					// key must be assignable to DAKmk, or the cast throws InvalidCastException.
					SetTypeMapping(typeof(DAKmk), typeof(DAKmkPostgres));
					SetTypeMapping(typeof(DABu), typeof(DABuPostgres));
					SetTypeMapping(typeof(DAHojo), typeof(DAHojoPostgres));
					SetTypeMapping(typeof(DABuGroup), typeof(DABuGroupPostgres));
					SetTypeMapping(typeof(DADateZan), typeof(DADateZanPostgres));
					// DATotalLedger and DAGeneralLedger, five lines below, are registered as
					// separate pairs.
					SetTypeMapping(typeof(DATotalLedger), typeof(DATotalLedgerPostgres));
					SetTypeMapping(typeof(DACashFlowJournalCheckList), typeof(DACashFlowJournalCheckListPostgres));
					// Unlike the other pairs, DAProgress is registered with DALocalProgress rather
					// than a class whose name ends in Postgres; CreateDAProgress passes this key.
					SetTypeMapping(typeof(DAProgress), typeof(DALocalProgress));
					SetTypeMapping(typeof(DAJournal), typeof(DAJournalPostgres));
					SetTypeMapping(typeof(DAReportKmkInformation), typeof(DAReportKmkInformationPostgres));
					SetTypeMapping(typeof(DAGeneralLedger), typeof(DAGeneralLedgerPostgres));
					SetTypeMapping(typeof(DAMaintenance), typeof(DAMaintenancePostgres));
					SetTypeMapping(typeof(DATransactionDetailKey), typeof(DATransactionDetailKeyPostgres));
					// DADealData is the last of the fourteen keys. Types whose Create methods pass
					// a key not listed here, such as DAAuto or DAComp, get no mapping from this
					// constructor under any server type.
					SetTypeMapping(typeof(DADealData), typeof(DADealDataPostgres));
					break;
				// Any other server type registers no mappings at all, so every Create method
				// passes its type to CreateInstance with nothing registered for it by this class.
				default:
					break;
			}
		}

		/// <summary>
		/// The shared factory; callers go through this property because the constructor is private.
		/// </summary>
		public static DAFactory Instance
		{
			get
			{
				// Always the same object, the one built when the class was initialized, so the
				// mappings registered in the constructor apply to every caller.
				return s_Singleton;
			}
		}

		#region 個別実装を可能とする

		/// <summary>
		/// DAAutoクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAAutoクラスのインスタンス</returns>		
		public virtual DAAuto CreateDAAuto()
		{
			// Every Create method in this region has this shape: it passes typeof of its own
			// return type to the inherited CreateInstance and casts the object it gets back. A
			// null result passes through the cast as null. A non-null object that is not
			// assignable to the target type throws InvalidCastException. DAAuto has no mapping
			// registered in the constructor.
			return (DAAuto)this.CreateInstance(typeof(DAAuto));
		}

		/// <summary>
		/// DACompクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DACompクラスのインスタンス</returns>		
		public virtual DAComp CreateDAComp()
		{
			// DAComp is not among the mapped keys, so for every server type this passes
			// typeof(DAComp) with no pair registered by this class.
			return (DAComp)this.CreateInstance(typeof(DAComp));
		}

		/// <summary>
		/// DABuクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABuクラスのインスタンス</returns>		
		public virtual DABu CreateDABu()
		{
			// DABu is one of the mapped keys. Under PostgreSql or OtherDsn the constructor
			// registered DABuPostgres against typeof(DABu), which is the exact Type passed here.
			// The cast to DABu succeeds for any object derived from DABu.
			return (DABu)this.CreateInstance(typeof(DABu));
		}

		/// <summary>
		/// DATaxClassクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DATaxClassクラスのインスタンス</returns>		
		public virtual DATaxClass CreateDATaxClass()
		{
			return (DATaxClass)this.CreateInstance(typeof(DATaxClass));
		}

		/// <summary>
		/// DATaxReportクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DATaxReportクラスのインスタンス</returns>
		public virtual DATaxReport CreateDaTaxReport()
		{
			// The method name uses lower-case 'Da' while the type is DATaxReport, so callers must
			// use the name exactly as declared. DATaxReport has no mapping registered in the
			// constructor.
			return (DATaxReport)this.CreateInstance(typeof(DATaxReport));
		}

		/// <summary>
		/// DAKmkAttributeクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAKmkAttributeクラスのインスタンス</returns>		
		public virtual DAKmkAttribute CreateDAKmkAttribute()
		{
			return (DAKmkAttribute)this.CreateInstance(typeof(DAKmkAttribute));
		}

		/// <summary>
		/// DAKmkAttributeGroupクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAKmkAttributeGroupクラスのインスタンス</returns>		
		public virtual DAKmkAttributeGroup CreateDAKmkAttributeGroup()
		{
			// DAKmkAttributeGroup is a separate type from DAKmkAttribute and DAKmk; of the three,
			// only DAKmk appears in the constructor's mappings.
			return (DAKmkAttributeGroup)this.CreateInstance(typeof(DAKmkAttributeGroup));
		}

		/// <summary>
		/// DAKmkクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAKmkクラスのインスタンス</returns>		
		public virtual DAKmk CreateDAKmk()
		{
			// DAKmk is mapped to DAKmkPostgres for PostgreSql and OtherDsn. Passing any other type
			// here would bypass that registration.
			return (DAKmk)this.CreateInstance(typeof(DAKmk));
		}

		/// <summary>
		/// DAKmkMemoクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAKmkMemoクラスのインスタンス</returns>		
		public virtual DAKmkMemo CreateDAKmkMemo()
		{
			// DAKmkMemo, and DAKmkWindLock, DAKmkExpandPattern and DAKmkReference in the next
			// three methods, are not among the constructor's mappings; only DAKmk is.
			return (DAKmkMemo)this.CreateInstance(typeof(DAKmkMemo));
		}

		/// <summary>
		/// DAKmkWindLockクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAKmkWindLockクラスのインスタンス</returns>		
		public virtual DAKmkWindLock CreateDAKmkWindLock()
		{
			return (DAKmkWindLock)this.CreateInstance(typeof(DAKmkWindLock));
		}

		/// <summary>
		/// DAKmkExpandPatternクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAKmkExpandPatternクラスのインスタンス</returns>		
		public virtual DAKmkExpandPattern CreateDAKmkExpandPattern()
		{
			return (DAKmkExpandPattern)this.CreateInstance(typeof(DAKmkExpandPattern));
		}

		/// <summary>
		/// DAKmkReferenceクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAKmkReferenceクラスのインスタンス</returns>		
		public virtual DAKmkReference CreateDAKmkReference()
		{
			return (DAKmkReference)this.CreateInstance(typeof(DAKmkReference));
		}

		/// <summary>
		/// DAMonthRangeクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAMonthRangeクラスのインスタンス</returns>		
		public virtual DAMonthRange CreateDAMonthRange()
		{
			return (DAMonthRange)this.CreateInstance(typeof(DAMonthRange));
		}

		/// <summary>
		/// DAHojoクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAHojoクラスのインスタンス</returns>		
		public virtual DAHojo CreateDAHojo()
		{
			// DAHojo is registered with DAHojoPostgres under PostgreSql and OtherDsn; for other
			// server types no mapping exists for this key.
			return (DAHojo)this.CreateInstance(typeof(DAHojo));
		}

		/// <summary>
		/// DALabelクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DALabelクラスのインスタンス</returns>		
		public virtual DALabel CreateDALabel()
		{
			return (DALabel)this.CreateInstance(typeof(DALabel));
		}

		/// <summary>
		/// DAAccAreaUserクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAAccAreaUserクラスのインスタンス</returns>		
		public virtual DAAccAreaUser CreateDAAccAreaUser()
		{
			return (DAAccAreaUser)this.CreateInstance(typeof(DAAccAreaUser));
		}

		/// <summary>
		/// DABuGroupクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABuGroupクラスのインスタンス</returns>		
		public virtual DABuGroup CreateDABuGroup()
		{
			// Mapped to DABuGroupPostgres for PostgreSql and OtherDsn, separately from the DABu
			// mapping used by CreateDABu.
			return (DABuGroup)this.CreateInstance(typeof(DABuGroup));
		}

		/// <summary>
		/// DARemクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DARemクラスのインスタンス</returns>		
		public virtual DARem CreateDARem()
		{
			return (DARem)this.CreateInstance(typeof(DARem));
		}

		/// <summary>
		/// DAReserveKmkHojoPatternクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAReserveKmkHojoPatternクラスのインスタンス</returns>		
		public virtual DAReserveKmkHojoPattern CreateDAReserveKmkHojoPattern()
		{
			return (DAReserveKmkHojoPattern)this.CreateInstance(typeof(DAReserveKmkHojoPattern));
		}

		/// <summary>
		/// DAZanCalcクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAZanCalcクラスのインスタンス</returns>		
		public virtual DAZanCalc CreateDAZanCalc()
		{
			// DAZanCalc is not mapped, although DADateZan below is. DAPastZan later is not mapped
			// either, so among these balance-related keys only DADateZan has a registration from
			// the constructor.
			return (DAZanCalc)this.CreateInstance(typeof(DAZanCalc));
		}

		/// <summary>
		/// DAReportクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAReportクラスのインスタンス</returns>		
		public virtual DAReport CreateDAReport()
		{
			return (DAReport)this.CreateInstance(typeof(DAReport));
		}

		/// <summary>
		/// DADateZanクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DADateZanクラスのインスタンス</returns>
		public virtual DADateZan CreateDADateZan()
		{
			// DADateZan is one of the mapped keys, with DADateZanPostgres registered for
			// PostgreSql and OtherDsn.
			return (DADateZan)this.CreateInstance(typeof(DADateZan));
		}

		/// <summary>
		/// DAJournalNumberクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAJournalNumberクラスのインスタンス</returns>		
		public virtual DAJournalNumber CreateDAJournalNumber()
		{
			return (DAJournalNumber)this.CreateInstance(typeof(DAJournalNumber));
		}

		/// <summary>
		/// DAAllocationPatternクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAAllocationPatternクラスのインスタンス</returns>		
		public virtual DAAllocationPattern CreateDAAllocationPattern()
		{
			return (DAAllocationPattern)this.CreateInstance(typeof(DAAllocationPattern));
		}

		/// <summary>
		/// DAAllocationTempKmkクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAAllocationTempKmkクラスのインスタンス</returns>		
		public virtual DAAllocationTempKmk CreateDAAllocationTempKmk()
		{
			return (DAAllocationTempKmk)this.CreateInstance(typeof(DAAllocationTempKmk));
		}

		/// <summary>
		/// DAJournalクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAJournalクラスのインスタンス</returns>
		public virtual DAJournal CreateDAJournal()
		{
			// DAJournal is mapped to DAJournalPostgres for PostgreSql and OtherDsn. The related
			// classes created by CreateDACashFlowAdjustedJournal, CreateDaJournalBook and
			// CreateDAJournalNumber are not mapped, so they go to CreateInstance with their own
			// types for every server type.
			return (DAJournal)this.CreateInstance(typeof(DAJournal));
		}

		/// <summary>
		/// DACashFlowAdjustedJournalクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DACashFlowAdjustedJournalクラスのインスタンス</returns>
		public virtual DACashFlowAdjustedJournal CreateDACashFlowAdjustedJournal()
		{
			return (DACashFlowAdjustedJournal)this.CreateInstance(typeof(DACashFlowAdjustedJournal));
		}

		/// <summary>
		/// DAJournalBookクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAJournalBookクラスのインスタンス</returns>
		public virtual DAJournalBook CreateDaJournalBook()
		{
			// The method name uses lower-case 'Da', as CreateDaTaxReport does; the returned type
			// is DAJournalBook.
			return (DAJournalBook)this.CreateInstance(typeof(DAJournalBook));
		}

		/// <summary>
		/// DAReserveクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAReserveクラスのインスタンス</returns>		
		public virtual DAReserve CreateDAReserve()
		{
			// DAReserve, and the DAReserveKmkHojoPattern class created by
			// CreateDAReserveKmkHojoPattern, are not mapped, unlike DAKmk and DAHojo.
			return (DAReserve)this.CreateInstance(typeof(DAReserve));
		}

		/// <summary>
		/// DATrialBalancePatternクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DATrialBalancePatternクラスのインスタンス</returns>		
		public virtual DATrialBalancePattern CreateDATrialBalancePattern()
		{
			return (DATrialBalancePattern)this.CreateInstance(typeof(DATrialBalancePattern));
		}

		/// <summary>
		/// DAListConditionクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAListConditionクラスのインスタンス</returns>		
		public virtual DAListCondition CreateDAListCondition()
		{
			return (DAListCondition)this.CreateInstance(typeof(DAListCondition));
		}

		/// <summary>
		/// DAJournalCheckListクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAJournalCheckListクラスのインスタンス</returns>
		public virtual DAJournalCheckList CreateDAJournalCheckList()
		{
			return (DAJournalCheckList)this.CreateInstance(typeof(DAJournalCheckList));
		}

		/// <summary>
		/// DAFinancialStatementsPatternクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAFinancialStatementsPatternクラスのインスタンス</returns>		
		public virtual DAFinancialStatementsPattern CreateDAFinancialStatementsPattern()
		{
			return (DAFinancialStatementsPattern)this.CreateInstance(typeof(DAFinancialStatementsPattern));
		}

		/// <summary>
		/// DAGeneralLedgerクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAGeneralLedgerクラスのインスタンス</returns>		
		public virtual DAGeneralLedger CreateDAGeneralLedger()
		{
			// DAGeneralLedger is mapped to DAGeneralLedgerPostgres, while DATotalLedger below has
			// its own pair, DATotalLedgerPostgres; the two keys are registered independently.
			return (DAGeneralLedger)this.CreateInstance(typeof(DAGeneralLedger));
		}

		/// <summary>
		/// DATotalLedgerクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DATotalLedgerクラスのインスタンス</returns>		
		public virtual DATotalLedger CreateDATotalLedger()
		{
			return (DATotalLedger)this.CreateInstance(typeof(DATotalLedger));
		}

		/// <summary>
		/// DAMaintenanceクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAMaintenanceクラスのインスタンス</returns>		
		public virtual DAMaintenance CreateDAMaintenance()
		{
			// DAMaintenance is mapped to DAMaintenancePostgres for PostgreSql and OtherDsn.
			return (DAMaintenance)this.CreateInstance(typeof(DAMaintenance));
		}

		/// <summary>
		/// DAPastCompTermクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAPastCompTermクラスのインスタンス</returns>		
		public virtual DAPastCompTerm CreateDAPastCompTerm()
		{
			return (DAPastCompTerm)this.CreateInstance(typeof(DAPastCompTerm));
		}

		/// <summary>
		/// DAPastZanクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAPastZanクラスのインスタンス</returns>
		public virtual DAPastZan CreateDAPastZan()
		{
			return (DAPastZan)this.CreateInstance(typeof(DAPastZan));
		}

		/// <summary>
		/// DABudgetクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABudgetクラスのインスタンス</returns>
		public virtual DABudget CreateDABudget()
		{
			// DABudget is not mapped, and neither are DABudgetHeader, DABudgetData,
			// DABudgetCheckList and DABudgetCalc, created further down.
			return (DABudget)this.CreateInstance(typeof(DABudget));
		}

		/// <summary>
		/// DAJournalNumberCheckListクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAJournalNumberCheckListクラスのインスタンス</returns>
		public virtual DAJournalNumberCheckList CreateDAJournalNumberCheckList()
		{
			return (DAJournalNumberCheckList)this.CreateInstance(typeof(DAJournalNumberCheckList));
		}

		/// <summary>
		/// DACashFlowPatternクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DACashFlowPatternクラスのインスタンス</returns>
		public virtual DACashFlowPattern CreateDACashFlowPattern()
		{
			return (DACashFlowPattern)this.CreateInstance(typeof(DACashFlowPattern));
		}

		/// <summary>
		/// DACashFlowStatementクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DACashFlowStatementクラスのインスタンス</returns>
		public virtual DACashFlowStatement CreateDACashFlowStatement()
		{
			return (DACashFlowStatement)this.CreateInstance(typeof(DACashFlowStatement));
		}

		/// <summary>
		/// DaCashFlowJournalCheckListクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DaCashFlowJournalCheckListクラスのインスタンス</returns>
		public virtual DACashFlowJournalCheckList CreateDaCashFlowJournalCheckList()
		{
			// Declared with lower-case 'Da' although the type is DACashFlowJournalCheckList. This
			// key is mapped in the constructor to DACashFlowJournalCheckListPostgres for
			// PostgreSql and OtherDsn; DACashFlowPattern and DACashFlowStatement above are not.
			return (DACashFlowJournalCheckList)this.CreateInstance(typeof(DACashFlowJournalCheckList));
		}

		/// <summary>
		/// DABankTransferクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABankTransferクラスのインスタンス</returns>
		public virtual DABankTransfer CreateDABankTransfer()
		{
			return (DABankTransfer)this.CreateInstance(typeof(DABankTransfer));
		}

		/// <summary>
		/// DABankTransferRequestFormクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABankTransferRequestFormクラスのインスタンス</returns>
		public virtual DABankTransferRequestForm CreateDABankTransferRequestForm()
		{
			return (DABankTransferRequestForm)this.CreateInstance(typeof(DABankTransferRequestForm));
		}

		/// <summary>
		/// DAApprovalSealクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAApprovalSealクラスのインスタンス</returns>
		public virtual DAApprovalSeal CreateDAApprovalSeal()
		{
			return (DAApprovalSeal)this.CreateInstance(typeof(DAApprovalSeal));
		}

		/// <summary>
		/// DAProgressクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAProgressクラスのインスタンス</returns>
		public virtual DAProgress CreateDAProgress()
		{
			// This key has the one mapping whose class does not end in Postgres: under PostgreSql
			// and OtherDsn the constructor registered DALocalProgress against typeof(DAProgress).
			return (DAProgress)this.CreateInstance(typeof(DAProgress));
		}

		/// <summary>
		/// DABusinessAnalysisExpressionクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABusinessAnalysisExpressionクラスのインスタンス</returns>
		public virtual DABusinessAnalysisExpression CreateDABusinessAnalysisExpression()
		{
			return (DABusinessAnalysisExpression)this.CreateInstance(typeof(DABusinessAnalysisExpression));
		}

		/// <summary>
		/// DAFileReceivePatternクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAFileReceivePatternクラスのインスタンス</returns>		
		public virtual DAFileReceivePattern CreateDAFileReceivePattern()
		{
			return (DAFileReceivePattern)this.CreateInstance(typeof(DAFileReceivePattern));
		}

		/// <summary>
		/// DAEDocLinkクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAEDocLinkクラスのインスタンス</returns>		
		public virtual DAEDocLink CreateDAEDocLink()
		{
			return (DAEDocLink)this.CreateInstance(typeof(DAEDocLink));
		}

		/// <summary>
		/// DAAccDataAreaクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAAccDataAreaクラスのインスタンス</returns>		
		public virtual DAAccDataArea CreateDAAccDataArea()
		{
			// DAAccDataArea has no mapping. As with every Create method here, the object comes
			// from the inherited CreateInstance, and only the cast is done in this class.
			return (DAAccDataArea)this.CreateInstance(typeof(DAAccDataArea));
		}

		/// <summary>
		/// DAJournalPayクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAJournalPayクラスのインスタンス</returns>
		public virtual DAJournalPay CreateDAJournalPay()
		{
			return (DAJournalPay)this.CreateInstance(typeof(DAJournalPay));
		}

		/// <summary>
		/// DAMasterLogクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAMasterLogクラスのインスタンス</returns>		
		public virtual DAMasterLog CreateDAMasterLog()
		{
			return (DAMasterLog)this.CreateInstance(typeof(DAMasterLog));
		}

		/// <summary>
		/// DABankAccountConnectionKmkクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABankAccountConnectionKmkクラスのインスタンス</returns>
		public virtual DABankAccountConnectionKmk CreateDABankAccountConnectionKmk()
		{
			return (DABankAccountConnectionKmk)this.CreateInstance(typeof(DABankAccountConnectionKmk));
		}

		/// <summary>
		/// DAJournalErrorMessageクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAJournalErrorMessageクラスのインスタンス</returns>
		public virtual DAJournalErrorMessage CreateDAJournalErrorMessage()
		{
			return (DAJournalErrorMessage)this.CreateInstance(typeof(DAJournalErrorMessage));
		}

		/// <summary>
		/// DAEBBankSettingクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAEBBankSettingクラスのインスタンス</returns>
		public virtual DAEBBankSetting CreateDAEBBankSetting()
		{
			return (DAEBBankSetting)this.CreateInstance(typeof(DAEBBankSetting));
		}

		/// <summary>
		/// DAEBJournalSettingクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAEBJournalSettingクラスのインスタンス</returns>
		public virtual DAEBJournalSetting CreateDAEBJournalSetting()
		{
			return (DAEBJournalSetting)this.CreateInstance(typeof(DAEBJournalSetting));
		}

		/// <summary>
		/// DAFeeClassクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAFeeClassクラスのインスタンス</returns>
		public virtual DAFeeClass CreateDAFeeClass()
		{
			return (DAFeeClass)this.CreateInstance(typeof(DAFeeClass));
		}

		/// <summary>
		/// DAMgrクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAMgrクラスのインスタンス</returns>
		public virtual DAMgr CreateDAMgr()
		{
			return (DAMgr)this.CreateInstance(typeof(DAMgr));
		}

		/// <summary>
		/// DAMgrGroupクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAMgrGroupクラスのインスタンス</returns>
		public virtual DAMgrGroup CreateDAMgrGroup()
		{
			// DAMgrGroup and DAMgr above are distinct types, and neither has a registration in the
			// constructor.
			return (DAMgrGroup)this.CreateInstance(typeof(DAMgrGroup));
		}

		/// <summary>
		/// DAInTranNameクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAInTranNameクラスのインスタンス</returns>
		public virtual DAInTranName CreateDAInTranName()
		{
			return (DAInTranName)this.CreateInstance(typeof(DAInTranName));
		}

		/// <summary>
		/// DAPaperTitleクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAPaperTitleクラスのインスタンス</returns>
		public virtual DAPaperTitle CreateDAPaperTitle()
		{
			return (DAPaperTitle)this.CreateInstance(typeof(DAPaperTitle));
		}

		/// <summary>
		/// DANotesStatementHeaderクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DANotesStatementHeaderクラスのインスタンス</returns>
		public virtual DANotesStatementHeader CreateDANotesStatementHeader()
		{
			// This and the next five DANotesStatement methods each pass their own type, with no
			// mapping from the constructor.
			return (DANotesStatementHeader)this.CreateInstance(typeof(DANotesStatementHeader));
		}

		/// <summary>
		/// DANotesStatementDataクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DANotesStatementDataクラスのインスタンス</returns>
		public virtual DANotesStatementData CreateDANotesStatementData()
		{
			return (DANotesStatementData)this.CreateInstance(typeof(DANotesStatementData));
		}

		/// <summary>
		/// DANotesStatementItemクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DANotesStatementItemクラスのインスタンス</returns>
		public virtual DANotesStatementItem CreateDANotesStatementItem()
		{
			return (DANotesStatementItem)this.CreateInstance(typeof(DANotesStatementItem));
		}

		/// <summary>
		/// DANotesStatementCaptionクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DANotesStatementCaptionクラスのインスタンス</returns>
		public virtual DANotesStatementCaption CreateDANotesStatementCaption()
		{
			return (DANotesStatementCaption)this.CreateInstance(typeof(DANotesStatementCaption));
		}

		/// <summary>
		/// DANotesStatementClassクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DANotesStatementClassクラスのインスタンス</returns>
		public virtual DANotesStatementClass CreateDANotesStatementClass()
		{
			return (DANotesStatementClass)this.CreateInstance(typeof(DANotesStatementClass));
		}

		/// <summary>
		/// DANotesStatementHfTextクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DANotesStatementHfTextクラスのインスタンス</returns>
		public virtual DANotesStatementHfText CreateDANotesStatementHfText()
		{
			return (DANotesStatementHfText)this.CreateInstance(typeof(DANotesStatementHfText));
		}

		/// <summary>
		/// DAFootNotesクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAFootNotesクラスのインスタンス</returns>
		public virtual DAFootNotes CreateDAFootNotes()
		{
			return (DAFootNotes)this.CreateInstance(typeof(DAFootNotes));
		}

		/// <summary>
		/// DAInitialBuクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAInitialBuクラスのインスタンス</returns>
		public virtual DAInitialBu CreateDAInitialBu()
		{
			return (DAInitialBu)this.CreateInstance(typeof(DAInitialBu));
		}

		/// <summary>
		/// DABudgetHeaderクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABudgetHeaderクラスのインスタンス</returns>
		public virtual DABudgetHeader CreateDABudgetHeader()
		{
			return (DABudgetHeader)this.CreateInstance(typeof(DABudgetHeader));
		}

		/// <summary>
		/// DABudgetDataクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABudgetDataクラスのインスタンス</returns>
		public virtual DABudgetData CreateDABudgetData()
		{
			return (DABudgetData)this.CreateInstance(typeof(DABudgetData));
		}

		/// <summary>
		/// DABudgetCheckListクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABudgetCheckListクラスのインスタンス</returns>
		public virtual DABudgetCheckList CreateDABudgetCheckList()
		{
			return (DABudgetCheckList)this.CreateInstance(typeof(DABudgetCheckList));
		}

		/// <summary>
		/// DAPeriodicPapersクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAPeriodicPapersクラスのインスタンス</returns>
		public virtual DAPeriodicPapers CreateDAPeriodicPapers()
		{
			// DAPeriodicPapers and DAPeriodicPapersData, in the next method, are not mapped in the
			// constructor.
			return (DAPeriodicPapers)this.CreateInstance(typeof(DAPeriodicPapers));
		}

		/// <summary>
		/// DAPeriodicPapersDataクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAPeriodicPapersDataクラスのインスタンス</returns>
		public virtual DAPeriodicPapersData CreateDAPeriodicPapersData()
		{
			return (DAPeriodicPapersData)this.CreateInstance(typeof(DAPeriodicPapersData));
		}

		/// <summary>
		/// DAInTranAdjustedDataクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAInTranAdjustedDataクラスのインスタンス</returns>
		public virtual DAInTranAdjustedData CreateDAInTranAdjustedData()
		{
			return (DAInTranAdjustedData)this.CreateInstance(typeof(DAInTranAdjustedData));
		}

		/// <summary>
		/// DABudgetCalcクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABudgetCalcクラスのインスタンス</returns>
		public virtual DABudgetCalc CreateDABudgetCalc()
		{
			return (DABudgetCalc)this.CreateInstance(typeof(DABudgetCalc));
		}

		/// <summary>
		/// DAInTranKmkクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAInTranKmkクラスのインスタンス</returns>
		public virtual DAInTranKmk CreateDAInTranKmk()
		{
			// DAInTranKmk is one of several InTran types, with DAInTranName, DAInTranAdjustedData
			// and DAInTranCalc, that the constructor does not map.
			return (DAInTranKmk)this.CreateInstance(typeof(DAInTranKmk));
		}

		/// <summary>
		/// DABusinessAnalysisElementクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABusinessAnalysisElementクラスのインスタンス</returns>
		public virtual DABusinessAnalysisElement CreateDABusinessAnalysisElement()
		{
			return (DABusinessAnalysisElement)this.CreateInstance(typeof(DABusinessAnalysisElement));
		}

		/// <summary>
		/// DABusinessAnalysisEnterDayCareクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABusinessAnalysisEnterDayCareクラスのインスタンス</returns>
		public virtual DABusinessAnalysisEnterDayCare CreateDABusinessAnalysisEnterDayCare()
		{
			return (DABusinessAnalysisEnterDayCare)this.CreateInstance(typeof(DABusinessAnalysisEnterDayCare));
		}

		/// <summary>
		/// DABusinessAnalysisTargetクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABusinessAnalysisTargetクラスのインスタンス</returns>
		public virtual DABusinessAnalysisTarget CreateDABusinessAnalysisTarget()
		{
			return (DABusinessAnalysisTarget)this.CreateInstance(typeof(DABusinessAnalysisTarget));
		}

		/// <summary>
		/// DABusinessAnalysisItemクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABusinessAnalysisItemクラスのインスタンス</returns>
		public virtual DABusinessAnalysisItem CreateDABusinessAnalysisItem()
		{
			return (DABusinessAnalysisItem)this.CreateInstance(typeof(DABusinessAnalysisItem));
		}

		/// <summary>
		/// DABusinessAnalysisItemEntryクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABusinessAnalysisItemEntryクラスのインスタンス</returns>
		public virtual DABusinessAnalysisItemEntry CreateDABusinessAnalysisItemEntry()
		{
			return (DABusinessAnalysisItemEntry)this.CreateInstance(typeof(DABusinessAnalysisItemEntry));
		}

		/// <summary>
		/// DAAllocationBasisクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAAllocationBasisクラスのインスタンス</returns>
		public virtual DAAllocationBasis CreateDAAllocationBasis()
		{
			return (DAAllocationBasis)this.CreateInstance(typeof(DAAllocationBasis));
		}

		/// <summary>
		/// DAInTranCalcクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAInTranCalcクラスのインスタンス</returns>
		public virtual DAInTranCalc CreateDAInTranCalc()
		{
			return (DAInTranCalc)this.CreateInstance(typeof(DAInTranCalc));
		}

		/// <summary>
		/// DAAnalysisPatternクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAAnalysisPatternクラスのインスタンス</returns>
		public virtual DAAnalysisPattern CreateDAAnalysisPattern()
		{
			return (DAAnalysisPattern)this.CreateInstance(typeof(DAAnalysisPattern));
		}

		/// <summary>
		/// DAReportKmkInformationクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAReportKmkInformationクラスのインスタンス</returns>
		public virtual DAReportKmkInformation CreateDAReportKmkInformation()
		{
			// DAReportKmkInformation is mapped to DAReportKmkInformationPostgres, while DAReport,
			// created by CreateDAReport, has no pair.
			return (DAReportKmkInformation)this.CreateInstance(typeof(DAReportKmkInformation));
		}

		/// <summary>
		/// DABankTransferReportクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABankTransferReportクラスのインスタンス</returns>
		public virtual DABankTransferReport CreateDABankTransferReport()
		{
			return (DABankTransferReport)this.CreateInstance(typeof(DABankTransferReport));
		}

		/// <summary>
		/// DAUkagaiSettingクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAUkagaiSettingクラスのインスタンス</returns>
		public virtual DAUkagaiSetting CreateDAUkagaiSetting()
		{
			return (DAUkagaiSetting)this.CreateInstance(typeof(DAUkagaiSetting));
		}

		/// <summary>
		/// DAUkagaiPatternクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAUkagaiPatternクラスのインスタンス</returns>
		public virtual DAUkagaiPattern CreateDAUkagaiPattern()
		{
			return (DAUkagaiPattern)this.CreateInstance(typeof(DAUkagaiPattern));
		}

		/// <summary>
		/// DAUkagaiDesignクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAUkagaiDesignクラスのインスタンス</returns>
		public virtual DAUkagaiDesign CreateDAUkagaiDesign()
		{
			return (DAUkagaiDesign)this.CreateInstance(typeof(DAUkagaiDesign));
		}

		/// <summary>
		/// DAUkagaiクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAUkagaiクラスのインスタンス</returns>
		public virtual DAUkagai CreateDAUkagai()
		{
			// DAUkagai, and the DAUkagaiSetting, DAUkagaiPattern and DAUkagaiDesign methods above
			// it, have no registration in the constructor.
			return (DAUkagai)this.CreateInstance(typeof(DAUkagai));
		}

		/// <summary>
		/// DAHnReceiveMatchingクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAHnReceiveMatchingクラスのインスタンス</returns>
		public virtual DAHnReceiveMatching CreateDAHnReceiveMatching()
		{
			return (DAHnReceiveMatching)this.CreateInstance(typeof(DAHnReceiveMatching));
		}

		/// <summary>
		/// DAJournalAllocationクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAJournalAllocationクラスのインスタンス</returns>
		public virtual DAJournalAllocation CreateDAJournalAllocation()
		{
			return (DAJournalAllocation)this.CreateInstance(typeof(DAJournalAllocation));
		}

		/// <summary>
		/// DACombinationAreaクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DACombinationAreaクラスのインスタンス</returns>
		public virtual DACombinationArea CreateDACombinationArea()
		{
			return (DACombinationArea)this.CreateInstance(typeof(DACombinationArea));
		}

		/// <summary>
		/// DAInventoryEditクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAInventoryEditクラスのインスタンス</returns>
		public virtual DAInventoryEdit CreateDAInventoryEdit()
		{
			return (DAInventoryEdit)this.CreateInstance(typeof(DAInventoryEdit));
		}

		/// <summary>
		/// DABankAccountクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABankAccountクラスのインスタンス</returns>
		public virtual DABankAccount CreateDABankAccount()
		{
			// The bank classes created here and in the next three methods (DABankAccount, DABank,
			// DABankBranch, DABankFeeGroup) have no mapping registered in the constructor.
			return (DABankAccount)this.CreateInstance(typeof(DABankAccount));
		}

		/// <summary>
		/// DABankクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABankクラスのインスタンス</returns>
		public virtual DABank CreateDABank()
		{
			return (DABank)this.CreateInstance(typeof(DABank));
		}

		/// <summary>
		/// DABankBranchクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABankBranchクラスのインスタンス</returns>
		public virtual DABankBranch CreateDABankBranch()
		{
			return (DABankBranch)this.CreateInstance(typeof(DABankBranch));
		}

		/// <summary>
		/// DABankFeeGroupクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DABankFeeGroupクラスのインスタンス</returns>
		public virtual DABankFeeGroup CreateDABankFeeGroup()
		{
			return (DABankFeeGroup)this.CreateInstance(typeof(DABankFeeGroup));
		}

		/// <summary>
		/// DAWamKmkクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAWamKmkクラスのインスタンス</returns>
		public virtual DAWamKmk CreateDAWamKmk()
		{
			// DAWamKmk is not among the mapped keys even though DAKmk is; each SetTypeMapping call
			// names one type.
			return (DAWamKmk)this.CreateInstance(typeof(DAWamKmk));
		}

		/// <summary>
		/// DAWamMgrBuクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAWamMgrBuクラスのインスタンス</returns>
		public virtual DAWamMgrBu CreateDAWamMgrBu()
		{
			return (DAWamMgrBu)this.CreateInstance(typeof(DAWamMgrBu));
		}
		/// <summary>
		/// DAExternalMasterRelationalSettingクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAExternalMasterRelationalSettingクラスのインスタンス</returns>
		public virtual DAExternalMasterRelationalSetting CreateDAExternalMasterRelationalSetting()
		{
			return (DAExternalMasterRelationalSetting)this.CreateInstance(typeof(DAExternalMasterRelationalSetting));
		}

		/// <summary>
		/// DAMLSourceクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAMLSourceクラスのインスタンス</returns>		
		public virtual DAMLSource CreateDAMLSource()
		{
			return (DAMLSource)this.CreateInstance(typeof(DAMLSource));
		}

		/// <summary>
		/// DAReceivedJournalPatternクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAReceivedJournalPatternクラスのインスタンス</returns>		
		public virtual DAReceivedJournalPattern CreateDAReceivedJournalPattern()
		{
			// DAReceivedJournalPattern, DAReceivedJournalLog and DADealReceivedJournalLog are not
			// mapped in the constructor, while DATransactionDetailKey and DADealData in this group
			// are.
			return (DAReceivedJournalPattern)this.CreateInstance(typeof(DAReceivedJournalPattern));
		}

		/// <summary>
		/// DATransactionDetailKeyクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DATransactionDetailKeyクラスのインスタンス</returns>		
		public virtual DATransactionDetailKey CreateDATransactionDetailKey()
		{
			// Mapped to DATransactionDetailKeyPostgres for PostgreSql and OtherDsn;
			// DATransactionDetail below, created by CreateDATransactionDetail, is not.
			return (DATransactionDetailKey)this.CreateInstance(typeof(DATransactionDetailKey));
		}

		/// <summary>
		/// DAReceivedJournalLogクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAReceivedJournalLogクラスのインスタンス</returns>		
		public virtual DAReceivedJournalLog CreateDAReceivedJournalLog()
		{
			return (DAReceivedJournalLog)this.CreateInstance(typeof(DAReceivedJournalLog));
		}

		/// <summary>
		/// DATransactionDetailクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DATransactionDetailクラスのインスタンス</returns>		
		public virtual DATransactionDetail CreateDATransactionDetail()
		{
			return (DATransactionDetail)this.CreateInstance(typeof(DATransactionDetail));
		}

		/// <summary>
		/// DATransactionDetailReceivedSettingクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DATransactionDetailReceivedSettingクラスのインスタンス</returns>		
		public virtual DATransactionDetailReceivedSetting CreateDATransactionDetailReceivedSetting()
		{
			return (DATransactionDetailReceivedSetting)this.CreateInstance(typeof(DATransactionDetailReceivedSetting));
		}

		/// <summary>
		/// DADealItemSettingクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DADealItemSettingクラスのインスタンス</returns>		
		public virtual DADealItemSetting CreateDADealItemSetting()
		{
			return (DADealItemSetting)this.CreateInstance(typeof(DADealItemSetting));
		}

		/// <summary>
		/// DADealRemSettingクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DADealRemSettingクラスのインスタンス</returns>		
		public virtual DADealRemSetting CreateDADealRemSetting()
		{
			return (DADealRemSetting)this.CreateInstance(typeof(DADealRemSetting));
		}

		/// <summary>
		/// DADealDataクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DADealDataクラスのインスタンス</returns>		
		public virtual DADealData CreateDADealData()
		{
			// DADealData is mapped to DADealDataPostgres. The neighbouring DADealItemSetting and
			// DADealRemSetting are not, so among the Deal classes only this key has a registration
			// from the constructor.
			return (DADealData)this.CreateInstance(typeof(DADealData));
		}

		/// <summary>
		/// DADealReceivedJournalLogクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DADealReceivedJournalLogクラスのインスタンス</returns>		
		public virtual DADealReceivedJournalLog CreateDADealReceivedJournalLog()
		{
			return (DADealReceivedJournalLog)this.CreateInstance(typeof(DADealReceivedJournalLog));
		}

		/// <summary>
		/// DACustomerTaxReportクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DACustomerTaxReportクラスのインスタンス</returns>
		public virtual DACustomerTaxReport CreateDACustomerTaxReport()
		{
			// DACustomerTaxReport is a separate type from DATaxReport and has no mapping of its
			// own.
			return (DACustomerTaxReport)this.CreateInstance(typeof(DACustomerTaxReport));

		}
		/// <summary>
		/// DAProgramConfigurationクラスのインスタンスを生成するメソッドです。
		/// </summary>
		/// <returns>DAProgramConfigurationクラスのインスタンス</returns>
		public virtual DAProgramConfiguration CreateDAProgramConfiguration()
		{
			// A new DA class follows this same shape. A server-specific variant is registered with
			// a SetTypeMapping call in the PostgreSql and OtherDsn block of the constructor, keyed
			// by the same type passed here.
			return (DAProgramConfiguration)this.CreateInstance(typeof(DAProgramConfiguration));
		}
		#endregion
	}
}
