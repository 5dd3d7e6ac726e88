/*
 * A dialog that sets a temporary allocation account (科目, with its 補助/中/小 levels) for each
 * department and optional department-staff pair, once for fund journals and once for non-fund
 * journals, in two virtual tables. Initialize must run before the dialog is shown. It filters the
 * masters down to unlocked entries, builds lookup dictionaries and one row-data list per table,
 * then sizes the tables. From then on the tables pull cell text through DemandCellData and push
 * edits through ValidatingCell, ClickRefButton and SpecialKeyDown, each of which updates the row
 * data and re-enables cells. A pending focus move is stored in m_NextRowIndex and m_NextCellName
 * and consumed once. On OK, cell input and bottom-level settings are checked, then changed rows
 * are collected into ModifyAllocationTempKmkList.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
	#region AllocationTempKmkSettingDialog

	/// <summary>
	/// 配賦仮科目設定ダイアログです。
	/// </summary>
	internal class AllocationTempKmkSettingDialog : TormetoDialog
	{
		#region Fields

		/// <summary>
		/// クライアント情報です。
		/// </summary>
		private readonly ClientProcessInfo m_ClientInfo;

		/// <summary>
		/// 一部選択不能な事を示すためのメッセージテンプレートです。
		/// </summary>
		private const string UnavailableMessageFormat = "利用できない科目または{0}があります。";

		/// <summary>
		/// 末端設定ではない事を通知するエラーメッセージです。
		/// </summary>
		private const string NotBottomSettingMessageFormat = "{0}を入力してください。";

		#endregion // Fields

		#region Properties

		/// <summary>
		/// 変更された配賦仮科目設定リストを取得します。
		/// </summary>
		public List<BEAllocationTempKmk> ModifyAllocationTempKmkList
		{
			// Stays null until an OK press passes every check, because RetrieveFormItem is the
			// only place that assigns it.
			get;
			private set;
		}

		#endregion // Properties

		#region Members

		/// <summary>
		/// 会社です。
		/// </summary>
		private BEComp m_Comp;

		/// <summary>
		/// 部門のリストです。（利用不能な物は除いています）
		/// </summary>
		private List<BEMgr> m_MgrList_NoLock;

		/// <summary>
		/// 部門担当者マスターのリストです。（利用不能な物は除いています）
		/// </summary>
		private List<BEBu> m_BuList_NoLock;

		/// <summary>
		/// 科目のリストです。（利用不能な物は除いています）
		/// </summary>
		private List<BEKmk> m_KmkList_NoLock;

		/// <summary>
		/// 補助科目のリストです。（利用不能な物は除いています）
		/// </summary>
		private List<BEHojoSimple> m_HojoList_NoLock;

		/// <summary>
		/// 科目検索グループ情報のリストです。
		/// </summary>
		private IEnumerable<BEKmkAttributeGroup> m_KmkAttributeGroups;

		/// <summary>
		/// 科目のディクショナリです。
		/// </summary>
		private Dictionary<int, BEKmk> m_KmkDict;

		/// <summary>
		/// 補助科目のディクショナリです。
		/// </summary>
		private Dictionary<int, BEHojoSimple> m_HojoDict;

		/// <summary>
		/// 資金仕訳用の行データです。
		/// </summary>
		private List<AllocationTempKmkRowData> m_RowsShikin;

		/// <summary>
		/// 非資金仕訳用の行データです。
		/// </summary>
		private List<AllocationTempKmkRowData> m_RowsNonShikin;

		/// <summary>
		/// ロックメッセージを有効にする場合はtrue、それ以外ではfalseです。
		/// </summary>
		private bool m_ShowLockMessage;

		/// <summary>
		/// 次の行インデックスを保持するための変数です。
		/// </summary>
		private int m_NextRowIndex = -1;

		/// <summary>
		/// 次のセルの列名、または未設定を示すstring.Emptyを保持するための変数です。
		/// </summary>
		private string m_NextCellName;

		#endregion // Members

		#region Constructor

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="clientInfo">クライアント情報を指定します。</param>
		public AllocationTempKmkSettingDialog(
			ClientProcessInfo clientInfo)
		{
			InitializeComponent();
			// The client info supplies the collation used to order codes and is handed to the
			// reference dialog.
			m_ClientInfo = clientInfo;
		}

		#endregion // Constructor

		#region Methods

		/// <summary>
		/// [登録]ボタンがクリックされた時に呼ばれます。
		/// </summary>
		protected override void ClickOkButton()
		{
			base.ClickOkButton();
			// Pending typed codes in each table are validated first, so a half-typed code fails as
			// a cell error before the row-level bottom-setting check runs.
			if (!TableShikin.ValidateInputCellValue())
			{
				DialogResult = DialogResult.None;
				return;
			}
			if (!TableNonShikin.ValidateInputCellValue())
			{
				DialogResult = DialogResult.None;
				return;
			}

			// ValidateFormItem shows its own message and moves focus to the offending cell, so
			// nothing more is needed here than keeping the dialog open.
			if (!ValidateFormItem())
			{
				// Each failed check resets DialogResult to None to keep the dialog open.
				DialogResult = DialogResult.None;
				return;
			}

			// Reached only when both tables and every row passed, so the result list reflects a
			// fully valid form.
			RetrieveFormItem();
		}

		/// <summary>
		/// ダイアログを初期化します。
		/// </summary>
		/// <param name="beComp">会社マスター</param>
		/// <param name="beMgrList">部門マスターリスト</param>
		/// <param name="beBuList">部門担当者マスターリスト</param>
		/// <param name="kmkAttributeGroups">科目を絞り込むためのフィルタ情報</param>
		/// <param name="beKmkList">科目マスターリスト</param>
		/// <param name="beHojoList">補助科目マスターリスト</param>
		/// <param name="beAllocationTempKmkList">配賦仮科目マスターリスト</param>
		public void Initialize(
			BEComp beComp,
			List<BEMgr> beMgrList,
			List<BEBu> beBuList,
			IEnumerable<BEKmkAttributeGroup> kmkAttributeGroups,
			List<BEKmk> beKmkList,
			List<BEHojo> beHojoList,
			List<BEAllocationTempKmk> beAllocationTempKmkList)
		{
			// Casts each BEHojo to BEHojoSimple and delegates to the other overload, so both
			// overloads share one initialization path.
			Initialize(beComp, beMgrList, beBuList, kmkAttributeGroups, beKmkList,
				beHojoList.ConvertAll(target => (BEHojoSimple)target), beAllocationTempKmkList);
		}

		/// <summary>
		/// ダイアログを初期化します。
		/// </summary>
		/// <param name="beComp">会社マスター</param>
		/// <param name="beMgrList">部門マスターリスト</param>
		/// <param name="beBuList">部門担当者マスターリスト</param>
		/// <param name="kmkAttributeGroups">科目を絞り込むためのフィルタ情報</param>
		/// <param name="beKmkList">科目マスターリスト</param>
		/// <param name="beHojoList">補助科目マスターリスト</param>
		/// <param name="beAllocationTempKmkList">配賦仮科目マスターリスト</param>
		public void Initialize(
			BEComp beComp,
			List<BEMgr> beMgrList,
			List<BEBu> beBuList,
			IEnumerable<BEKmkAttributeGroup> kmkAttributeGroups,
			List<BEKmk> beKmkList,
			List<BEHojoSimple> beHojoList,
			List<BEAllocationTempKmk> beAllocationTempKmkList)
		{
			// Only the company is checked for null here; the lists are dereferenced directly in
			// the helper methods.
			if (beComp == null)
			{
				throw new TormetoArgumentException(string.Format("{0}を空にすることはできません。正しい値を指定してください。", "法人基本情報"));
			}

			// Order matters: this sets m_Comp and the unlocked department and staff lists,
			// InitializeKmk builds m_KmkDict, and the hojo filter below and InitializeRow both
			// read those results.
			InitializeMgrAndBu(beComp, beMgrList, beBuList);
			InitializeKmk(beKmkList);
			m_KmkAttributeGroups = kmkAttributeGroups;

			// A hojo is kept only if it is unlocked and its parent kmk survived InitializeKmk's
			// usability and lock filters, so every entry in m_HojoDict has a parent in m_KmkDict.
			m_HojoList_NoLock = beHojoList.FindAll(hojo =>
				hojo.KmkLockType == MasterLockType.None && m_KmkDict.ContainsKey(hojo.KmkId));
			// ToDictionary throws if two kept hojo share an Id.
			m_HojoDict = m_HojoList_NoLock.ToDictionary(hojo => hojo.Id);

			// Existing settings are keyed by department, staff and fund mode; two settings with
			// the same triple make ToDictionary throw.
			Dictionary<AllocationTempKmkKey, BEAllocationTempKmk> allocationTempKmkDict = beAllocationTempKmkList.ToDictionary(
				target => new AllocationTempKmkKey(target.MgrId, target.BuId, target.FundTradeMode));

			// Builds both row lists. This can also switch on m_ShowLockMessage when an existing
			// setting points at a locked account.
			InitializeRow(allocationTempKmkDict);

			// 非資金会計の法人は資金仕訳用のテーブルを初期化する必要がないので消す
			if (m_Comp.ProductType == NpcProductType.Koeki20)
			{
				// For Koeki20 companies only the non-fund table is set up, the fund tab is removed
				// and the remaining tab's caption is blanked so it does not read as one of two.
				AllocationTempKmkTableManager.InitializeTable(TableNonShikin, beComp, false);
				TableNonShikin.DataRowCount = m_RowsNonShikin.Count;
				TabControlMain.TabPages.Remove(TabPageShikin);
				TabControlMain.TabStop = false;
				TabPageNonShikin.Text = string.Empty;
			}
			else
			{
				AllocationTempKmkTableManager.InitializeTable(TableShikin, beComp, true);
				TableShikin.DataRowCount = m_RowsShikin.Count;
				AllocationTempKmkTableManager.InitializeTable(TableNonShikin, beComp, false);
				TableNonShikin.DataRowCount = m_RowsNonShikin.Count;
			}

			// Must come after InitializeRow, because SetRow can still set m_ShowLockMessage.
			UpdateGuideMessage();
		}

		/// <summary>
		/// 処理対象のテーブル内の最下層設定ではない行がないかチェックする
		/// </summary>
		/// <returns>全ての行が最下層設定ならtrue、それ以外ではfalse。</returns>
		private bool ValidateFormItem()
		{
			// These defaults describe the outcome when every row passes:
			// notBottomSettingEntityType stays Kmk, which the finally block maps to no message.
			bool isShikin = true;
			int notBottomSettingRowIndex = 0;
			EntityType notBottomSettingEntityType = EntityType.Kmk;
			bool isFrom = false;
			try
			{
				// Fund rows are scanned before non-fund rows, and the first failing row ends the
				// scan.
				for (int i = 0; i < m_RowsShikin.Count; i++)
				{
					if (!m_RowsShikin[i].ValidateBottomSetting(out notBottomSettingEntityType, out isFrom))
					{
						notBottomSettingRowIndex = i;
						return false;
					}
				}

				// 処理対象がなくなったら、処理対象を整備する
				isShikin = false;
				
				// isShikin is already false here, so a failure in this loop focuses the non-fund
				// tab.
				for (int i = 0; i < m_RowsNonShikin.Count; i++)
				{
					if (!m_RowsNonShikin[i].ValidateBottomSetting(out notBottomSettingEntityType, out isFrom))
					{
						notBottomSettingRowIndex = i;
						return false;
					}
				}

				return true;
			}
			finally
			{
				// The finally block runs on every return. Only Hojo, Cyu and Sho produce a
				// message; a Kmk result shows nothing and does not move focus.
				string entityName = null;
				switch (notBottomSettingEntityType)
				{
					case EntityType.Hojo:
						entityName = "補助科目";
						break;
					case EntityType.Cyu:
						entityName = "中科目";
						break;
					case EntityType.Sho:
						entityName = "小科目";
						break;
				}
				
				if (!string.IsNullOrEmpty(entityName))
				{
					TormetoMessageBox.ShowExclamation(this, string.Format(NotBottomSettingMessageFormat, entityName), Text);
					// For example, a failure on non-fund row 3 for 小科目 calls SetFocus(3, Sho,
					// isFrom, false).
					SetFocus(notBottomSettingRowIndex, notBottomSettingEntityType, isFrom, isShikin);
				}
			}
		}

		/// <summary>
		/// フォーカスを設定する
		/// </summary>
		/// <param name="rowIndex"></param>
		/// <param name="entityType"></param>
		/// <param name="isFrom"></param>
		/// <param name="isShikin"></param>
		private void SetFocus(int rowIndex, EntityType entityType, bool isFrom, bool isShikin)
		{
			// isShikin selects the table, the row list and the tab together, so all three always
			// refer to the same side.
			TormetoTable table = isShikin ? TableShikin : TableNonShikin;
			AllocationTempKmkRowData rowData = isShikin ? m_RowsShikin[rowIndex] : m_RowsNonShikin[rowIndex];
			TabPage tabPage = isShikin ? TabPageShikin : TabPageNonShikin;

			TabControlMain.SelectedTab = tabPage;
			// Applies the row's enabled-cell state before the focus is set, so the focus lands on
			// a cell whose state matches the row's current data.
			AllocationTempKmkTableManager.SetCellsEnabled(table, rowData);
			table.SetCellFocus(rowIndex, AllocationTempKmkCellDefine.GetCellName(entityType, true, isFrom));
		}

		/// <summary>
		/// [登録]ボタン押下時にフォームの値を取得します。
		/// </summary>
		private void RetrieveFormItem()
		{
			// Only rows whose Retrieve returns true are added: fund rows first, then non-fund
			// rows, each in table order.
			List<BEAllocationTempKmk> modifyList = new List<BEAllocationTempKmk>();

			foreach (AllocationTempKmkRowData rowData in m_RowsShikin)
			{
				if (rowData.Retrieve())
				{
					modifyList.Add(rowData.AllocationTempKmk);
				}
			}

			foreach (AllocationTempKmkRowData rowData in m_RowsNonShikin)
			{
				if (rowData.Retrieve())
				{
					modifyList.Add(rowData.AllocationTempKmk);
				}
			}

			ModifyAllocationTempKmkList = modifyList;
		}

		/// <summary>
		/// 会社、部門、事業マスターを初期化します
		/// </summary>
		/// <param name="beComp">会社</param>
		/// <param name="beMgrList">引数で渡された部門マスター</param>
		/// <param name="beBuList">引数で渡された部門担当者マスター</param>
		private void InitializeMgrAndBu(
			BEComp beComp,
			List<BEMgr> beMgrList,
			List<BEBu> beBuList)
		{
			// m_Comp is set here, and both Initialize and UpdateGuideMessage read it afterward.
			m_Comp = beComp;

			// Unlocked departments are sorted by code with the collation-aware comparer, and this
			// order becomes the table's department order.
			m_MgrList_NoLock = beMgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None)
				.OrderBy(mgr => mgr.Code, new CodeComparer(m_ClientInfo.Collation)).ToList();

			// 事業を行わないモードの場合
			if (m_Comp.BuManageMode == BuManageMode.NotManage)
			{
				// When staff are not managed there are no staff rows, so the lock message depends
				// only on departments. For example, 5 departments with 1 locked leaves 4, the
				// counts differ, and the message is shown.
				m_BuList_NoLock = new List<BEBu>();
				m_ShowLockMessage = m_MgrList_NoLock.Count != beMgrList.Count;
				return;
			}

			// A staff entry is kept only when both its own lock and its department's lock are
			// None.
			m_BuList_NoLock = beBuList.FindAll(bu =>
				bu.BuLockType == MasterLockType.None && bu.MgrLockType == MasterLockType.None);
			m_ShowLockMessage = (m_MgrList_NoLock.Count != beMgrList.Count) || (m_BuList_NoLock.Count != beBuList.Count);
		}

		/// <summary>
		/// 科目情報を初期化する。
		/// </summary>
		/// <param name="beKmkList">科目リスト</param>
		private void InitializeKmk(List<BEKmk> beKmkList)
		{
			// 配賦可能の条件で絞込みをしておく
			beKmkList = beKmkList.FindAll(mgr =>
				mgr.KmkGroupLevel == KmkGroupLevel.None && mgr.IsExpansionType(KmkExpansionFlags.仕訳使用可));
			// The count is checked after the usability filter but before the lock filter, so a
			// list whose usable accounts are all locked passes this check and leaves
			// m_KmkList_NoLock empty.
			if (beKmkList.Count < 1)
			{
				throw new TormetoArgumentException("設定可能な科目が存在しません。");
			}

			// ロック状態チェック
			m_KmkList_NoLock = beKmkList.FindAll(kmk => kmk.KmkLockType == MasterLockType.None);
			// Keyed by Id for the hojo filter and reference-result lookups; duplicate Ids make
			// ToDictionary throw.
			m_KmkDict = m_KmkList_NoLock.ToDictionary(kmk => kmk.Id);
		}

		/// <summary>
		/// 行データを初期化します
		/// </summary>
		/// <param name="allocationTempKmkDict">配賦仮科目マスター(データを抜くためのDictionary)</param>
		private void InitializeRow(Dictionary<AllocationTempKmkKey, BEAllocationTempKmk> allocationTempKmkDict)
		{
			// Both lists are created fresh, so calling Initialize again replaces the previous
			// rows.
			m_RowsShikin = new List<AllocationTempKmkRowData>();
			m_RowsNonShikin = new List<AllocationTempKmkRowData>();

			// 部門担当者を部門IDでまとめておく
			var buDict = m_BuList_NoLock.ToLookup(bu => bu.MgrId);

			// テーブルの行情報を作る
			foreach (var mgr in m_MgrList_NoLock)
			{
				// 部門に紐付く部門担当者を取得する（部門担当無しの行を含める）
				List<BEBu> buList = new List<BEBu> { null };
				// The list starts with null, giving each department a row with no staff. Matching
				// staff follow, sorted by code. For example, a department with 2 staff yields 3
				// rows in each table.
				if (buDict.Contains(mgr.Id))
				{
					buList.AddRange(buDict[mgr.Id].OrderBy(bu => bu.Code,
						new CodeComparer(m_ClientInfo.Collation)));
				}

				foreach (BEBu bu in buList)
				{
					// Each department and staff pair is offered to both tables, and SetRow decides
					// by fund mode which list receives it.
					SetRow(mgr, bu, true, allocationTempKmkDict, m_KmkDict, m_HojoDict);
					SetRow(mgr, bu, false, allocationTempKmkDict, m_KmkDict, m_HojoDict);
				}
			}
		}

		/// <summary>
		/// 行データをセットする
		/// </summary>
		/// <param name="beMgr">部門</param>
		/// <param name="beBu">部門担当者</param>
		/// <param name="fundTradeMode">資金取引モード</param>
		/// <param name="allocationTempKmkDict">配賦仮科目マスター(データを抜くためのDictionary)</param>
		/// <param name="kmkDict">科目Dictionary</param>
		/// <param name="hojoDict">補助科目Dictionary</param>
		private void SetRow(BEMgr beMgr, BEBu beBu, bool fundTradeMode,
			Dictionary<AllocationTempKmkKey, BEAllocationTempKmk> allocationTempKmkDict,
			Dictionary<int, BEKmk> kmkDict, Dictionary<int, BEHojoSimple> hojoDict)
		{
			// The row is created before the lookup, so a pair with no existing setting still gets
			// an empty row.
			AllocationTempKmkRowData rowData = new AllocationTempKmkRowData(beMgr, beBu, fundTradeMode);

			// 配賦仮科目マスターから対応した物を取得する
			BEAllocationTempKmk beAllocationTempKmk;
			// GetId maps the staff entry, possibly null, to the id used in the key, so the
			// no-staff row matches its stored setting.
			int buId = AllocationTempKmkTool.GetId(beBu);
			if (allocationTempKmkDict.TryGetValue(new AllocationTempKmkKey(beMgr.Id, buId, fundTradeMode),
				out beAllocationTempKmk))
			{
				// 科目レベルでのロック状態をチェックする。
				if (beAllocationTempKmk.KmkLockType != MasterLockType.None)
				{
					// If the stored account is locked, the row is not added at all, so that pair
					// is missing from this table and the guide message is shown.
					m_ShowLockMessage = true;
					return;
				}

				// 科目をセットする
				rowData.SetAllocationTempKmk(beAllocationTempKmk, kmkDict, hojoDict);
			}

			// データをlistに格納する
			if (fundTradeMode)
			{
				m_RowsShikin.Add(rowData);
			}
			else
			{
				m_RowsNonShikin.Add(rowData);
			}
		}

		/// <summary>
		/// 指定されたテーブルの行データを取得します。
		/// </summary>
		/// <param name="table">テーブル</param>
		/// <param name="rowIndex">行インデックス</param>
		/// <returns>テーブルに合わせたラインデータ</returns>
		private AllocationTempKmkRowData GetRowData(TormetoTable table, int rowIndex)
		{
			// Tables are compared by reference; any other table throws below.
			if (table == TableShikin)
			{
				return m_RowsShikin[rowIndex];
			}
			if (table == TableNonShikin)
			{
				return m_RowsNonShikin[rowIndex];
			}

			throw new TormetoArgumentException("指定されたオブジェクトが不正です。");
		}

		/// <summary>
		/// ガイドメッセージを更新する
		/// </summary>
		private void UpdateGuideMessage()
		{
			if (m_ShowLockMessage)
			{
				// The term placed in the message depends on whether staff are managed.
				var unavaiableTerm = (m_Comp.BuManageMode == BuManageMode.NotManage) ? TermTool.会計区分 : TermTool.事業;
				GuideLabel.Visible = true;
				LabelDummy.Visible = true;
				GuideLabel.Text = string.Format(UnavailableMessageFormat, unavaiableTerm);
			}
			else
			{
				GuideLabel.Text = string.Empty;
				GuideLabel.Visible = false;
				LabelDummy.Visible = false;
			}
		}

		/// <summary>
		/// ダイアログを表示する
		/// </summary>
		/// <param name="refButton">参照ボタン</param>
		/// <param name="entityType">エンティティタイプ</param>
		/// <param name="isFrom">親テーブルならtrue、それ以外はfalse</param>
		/// <param name="rowData">残高編集の行データ</param>
		/// <param name="onLineRowData">上の行の行データ（一番上じゃない行の場合のみ指定する）</param>
		/// <returns>科目情報</returns>
		private BERefEntityEx ShowRefDialog(
			Control refButton,
			EntityType entityType, bool isFrom,
			AllocationTempKmkRowData rowData, AllocationTempKmkRowData onLineRowData)
		{
			// Candidates are all unlocked accounts followed by all unlocked hojo, converted into
			// one list.
			List<BERefEntityEx> items = new List<BERefEntityEx>();
			items.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(m_KmkList_NoLock));
			items.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(m_HojoList_NoLock));

			// 科目設定を上の行からコピーできるかチェックして、コピー可能な場合は上の行の情報を元に検索ダイアログを表示する
			bool isLineCopied = (onLineRowData != null) && rowData.ValidateCopyOnLine(entityType, isFrom, onLineRowData);
			// The preselected item is the bottom-level entity of the row above when copying from
			// it is allowed, and otherwise the bottom-level entity of the current row.
			BERefEntityEx beRefEntityEx = null;
			if (isLineCopied)
			{
				beRefEntityEx = items.Find(entityEx => entityEx.EntityType == onLineRowData.GetBottomType(isFrom)
															 && entityEx.Id == onLineRowData.GetBottomId(isFrom));
			}
			else
			{
				beRefEntityEx = items.Find(entityEx => entityEx.EntityType == rowData.GetBottomType(isFrom)
															 && entityEx.Id == rowData.GetBottomId(isFrom));
			}

			// The using block disposes the reference dialog on every return path.
			using (var refDialog = AllocationTempKmkTool.GetAccKmkRefDaialg(refButton, m_ClientInfo))
			{
				refDialog.ExtensionSetting.Type = entityType;
				refDialog.ExtensionSetting.ListViewFilter =
					AllocationTempKmkTool.GetFilter(entityType, isFrom, (isLineCopied ? onLineRowData : rowData));
				refDialog.Items = items;
				refDialog.UpdateKmk(m_KmkList_NoLock);
				refDialog.UpdateKmkFilter(m_KmkAttributeGroups.ToList());
				if (beRefEntityEx != null)
				{
					refDialog.SelectedItem = beRefEntityEx;
				}

				// Cancel or any result other than OK returns null, and the caller restores focus
				// to the clicked cell.
				if (refDialog.ShowDialog(this) != DialogResult.OK)
				{
					return null;
				}
				return refDialog.SelectedItem;
			}
		}

		/// <summary>
		/// セルの値を元に、行データを科目データを取り出してセルデータに反映する
		/// </summary>
		/// <param name="table">テーブル</param>
		/// <param name="entityType">科目タイプ</param>
		/// <param name="isFrom">親テーブルならtrue、それ以外はfalse</param>
		/// <param name="rowIndex">行インデックス</param>
		/// <param name="newCode">科目コード</param>
		private AllocationTempKmkRowData SetKmkData(TormetoTable table, EntityType entityType, bool isFrom, int rowIndex,
			string newCode)
		{
			// Lookups cascade: the account is found from the code, the hojo from that account, and
			// the sho from that hojo, each compared with the client's collation.
			AllocationTempKmkRowData rowData = GetRowData(table, rowIndex);
			BEKmk beKmk = AllocationTempKmkTableManager.GetKmk(entityType, isFrom, newCode, rowData,
				m_KmkList_NoLock, m_ClientInfo.Collation);
			BEHojoSimple beHojo = AllocationTempKmkTableManager.GetHojo(entityType, isFrom, newCode,
				beKmk, rowData, m_HojoList_NoLock, m_ClientInfo.Collation);
			BEHojoSimple beSho = AllocationTempKmkTableManager.GetSho(entityType, isFrom, newCode,
				beHojo, rowData, m_HojoList_NoLock, m_ClientInfo.Collation);

			// マスタに存在しなかった場合はnullを返す
			if ((entityType == EntityType.Hojo && beHojo == null)
				|| (entityType == EntityType.Cyu && beHojo == null)
				|| (entityType == EntityType.Sho && beSho == null))
			{
				// Only Hojo, Cyu and Sho can fail here. A Kmk code that matches nothing leaves
				// beKmk null, and Table_ValidatingCell then cancels if the typed code was not
				// empty.
				return null;
			}

			// Writes the resolved levels, then refreshes enabled cells before cell values so the
			// displayed values match the new row state.
			rowData.SetKmkData(isFrom, beKmk, beHojo, beSho);
			AllocationTempKmkTableManager.SetCellsEnabled(table, rowData);
			AllocationTempKmkTableManager.SetKmkCellValue(table, rowIndex, isFrom, rowData);
			return rowData;
		}

		/// <summary>
		/// 上の行の情報から単独科目設定して、セルデータに反映する
		/// </summary>
		/// <param name="table">テーブル</param>
		/// <param name="entityType">科目タイプ</param>
		/// <param name="isFrom">親テーブルならtrue、それ以外はfalse</param>
		/// <param name="rowIndex">行インデックス</param>
		/// <param name="newCode">科目コード</param>
		private AllocationTempKmkRowData SetOnLineData(TormetoTable table, EntityType entityType, bool isFrom,
			int rowIndex, string newCode)
		{
			// Copying from the row above applies only below the first row and only when the cell
			// was left empty. For example, row 0 returns null, and so does typed code "101" on any
			// row.
			if ((rowIndex < 1) || !string.IsNullOrEmpty(newCode))
			{
				return null;
			}

			AllocationTempKmkRowData rowData = GetRowData(table, rowIndex);
			AllocationTempKmkRowData onLineRowData = GetRowData(table, rowIndex - 1);

			// When copying is not allowed, returning null makes the caller fall back to normal
			// code lookup.
			if (!rowData.ValidateCopyOnLine(entityType, isFrom, onLineRowData))
			{
				return null;
			}

			// 単独科目を設定する
			switch (entityType)
			{
				case EntityType.Kmk:
					// At the Kmk level only the account is copied, and the lower levels are
					// cleared.
					var beKmk = onLineRowData.GetKmk(isFrom);
					rowData.SetKmkData(isFrom, beKmk, null, null);
					break;
				case EntityType.Hojo:
				case EntityType.Cyu:
					// Hojo and Cyu copy the hojo value and clear sho.
					var beHojo = onLineRowData.GetHojo(isFrom);
					rowData.SetHojoData(isFrom, beHojo, null);
					break;
				case EntityType.Sho:
					var beSho = onLineRowData.GetSho(isFrom);
					rowData.SetShoData(isFrom, beSho);
					break;
				default:
					// Any other entity type for the cell stops validation with an exception.
					throw new TormetoArgumentException("指定されたセルに対応する科目種別が正しく取得できていません。");
			}

			// 上の行から上位に向けて、単独科目を引く当てる
			SetOnlyKmk(entityType, isFrom, rowData);

			// Enabled cells are refreshed before values, the same order SetKmkData uses.
			AllocationTempKmkTableManager.SetCellsEnabled(table, rowData);
			AllocationTempKmkTableManager.SetKmkCellValue(table, rowIndex, isFrom, rowData);

			return rowData;
		}

		/// <summary>
		/// 単独科目設定
		/// </summary>
		/// <param name="entityType">科目タイプ</param>
		/// <param name="isFrom">親テーブルならtrue、それ以外はfalse</param>
		/// <param name="rowData">行データ</param>
		private void SetOnlyKmk(EntityType entityType, bool isFrom, AllocationTempKmkRowData rowData)
		{
			// isSet stays false for Sho and for unlisted types, so the row is written only when a
			// lower level was actually found.
			bool isSet = false;
			BEKmk beKmk = null;
			BEHojoSimple beHojo = null;
			BEHojoSimple beSho = null;

			if (entityType == EntityType.Kmk)
			{
				beKmk = isFrom ? rowData.FromKmk : rowData.ToKmk;
				// Starting from the account, the lower levels are filled when the helper returns a
				// value. This is the only branch that can fill both hojo and sho.
				beHojo = AllocationTempKmkTableManager.GetHojoOnly(beKmk, m_HojoList_NoLock);
				beSho = AllocationTempKmkTableManager.GetShoOnly(beHojo, m_HojoList_NoLock);

				isSet = (beHojo != null) || (beSho != null);
			}
			else if (entityType == EntityType.Hojo || entityType == EntityType.Cyu)
			{
				beKmk = isFrom ? rowData.FromKmk : rowData.ToKmk;
				beHojo = isFrom ? rowData.FromHojo : rowData.ToHojo;
				beSho = AllocationTempKmkTableManager.GetShoOnly(beHojo, m_HojoList_NoLock);
				// Starting from the existing hojo, only the sho level can be filled.
				isSet = (beSho != null);
			}

			if (isSet)
			{
				rowData.SetKmkData(isFrom, beKmk, beHojo, beSho);
			}
		}

		/// <summary>
		/// 次に移動するセルにフォーカスを移動する
		/// </summary>
		/// <param name="table">テーブル</param>
		private void SetNextCellFocus(TormetoTable table)
		{
			// A null or empty name means no move is pending, so focus stays where the table put
			// it.
			if (string.IsNullOrEmpty(m_NextCellName))
			{
				return;
			}

			table.SetCellFocus(m_NextRowIndex, m_NextCellName);
			// Cleared after use so a stored move applies only once.
			ClearNextCellInformation();
		}

		/// <summary>
		/// 次に移動するセルを決定して登録する
		/// </summary>
		/// <param name="rowIndex">行インデックス</param>
		/// <param name="entityType">科目タイプ</param>
		/// <param name="isFrom">親テーブルならtrue、それ以外はfalse</param>
		/// <param name="rowData">行データ</param>
		/// <param name="maxRowCount">テーブルの行数</param>
		private void SetNextCellInfromation(int rowIndex, EntityType entityType, bool isFrom,
			AllocationTempKmkRowData rowData, int maxRowCount)
		{
			string nextCellName = AllocationTempKmkTableManager.GetNextCell(entityType, isFrom, rowData);

			// Moving to FromKmkCode means starting the next row. For example, row 4 gives row 5,
			// and with DataRowCount 5 the check below fails and no move is stored.
			int nextRowIndex = (nextCellName == AllocationTempKmkCellDefine.FromKmkCode) ? rowIndex + 1 : rowIndex;

			// 次に移動する場所が末端科目の場合は、移動しないようにしておく（フォーカスを設定した時に行追加が発生するのを防ぐ）
			if (nextRowIndex < maxRowCount)
			{
				this.m_NextRowIndex = nextRowIndex;
				this.m_NextCellName = nextCellName;
			}
		}

		/// <summary>
		/// 移動しないセルを決定して登録する
		/// </summary>
		/// <param name="rowIndex">行インデックス</param>
		/// <param name="entityType">科目タイプ</param>
		/// <param name="isFrom">親テーブルならtrue、それ以外はfalse</param>
		/// <param name="rowData">行データ</param>
		private void SetCellInfromation(int rowIndex, EntityType entityType, bool isFrom, AllocationTempKmkRowData rowData)
		{
			// Used for up and down moves: the target row's usable cell for the same column. The
			// caller checks the row range before calling.
			string nextCellName = AllocationTempKmkTableManager.GetEnabledCell(entityType, isFrom, rowData);
			this.m_NextRowIndex = rowIndex;
			this.m_NextCellName = nextCellName;
		}

		/// <summary>
		/// 次の行インデックスと列名を未設定に戻す
		/// </summary>
		private void ClearNextCellInformation()
		{
			// -1 and null together mean no move is pending. Table_LostCellFocus tests the index,
			// and SetNextCellFocus tests the name.
			m_NextRowIndex = -1;
			m_NextCellName = null;
		}

		/// <summary>
		/// [参照]ボタンクリック
		/// </summary>
		private void Table_ClickRefButton(object sender, CellEventArgs args)
		{
			// Both tables share this handler, and the sender tells them apart.
			TormetoTable table = (TormetoTable)sender;

			AllocationTempKmkRowData rowData = GetRowData(table, args.Point.Y);
			AllocationTempKmkRowData onLineRowData = null;
			// The top row has no row above, so onLineRowData stays null and ShowRefDialog skips
			// copying.
			if (args.Point.Y > 0)
			{
				onLineRowData = GetRowData(table, args.Point.Y - 1);
			}

			bool isFrom = AllocationTempKmkCellDefine.IsFrom(args.CellName);
			EntityType entityType = AllocationTempKmkCellDefine.GetEntityType(args.CellName);

			// 値が入力途中の状態で参照ボタンが押されたため、各コードの入力値を検証する。
			if (!table.ValidateInputCellValue())
			{
				// Invalid typed input keeps the table's own error state, and the dialog is not
				// opened.
				return;
			}

			// ダイアログ表示
			BERefEntityEx beRefEntityEx = ShowRefDialog(table.RefButton, entityType, isFrom, rowData, onLineRowData);
			if (beRefEntityEx == null)
			{
				// Cancelling the reference dialog puts focus back on the clicked cell without
				// changing the row.
				table.SetCellFocus(args.Point.Y, args.CellName);
				return;
			}

			// Converts the chosen entity into an account, hojo and sho triple using the unlocked
			// dictionaries.
			var kmkPair = AllocationTempKmkTool.GetKmkFromRefEntityEx(beRefEntityEx, m_KmkDict, m_HojoDict);
			rowData.SetKmkData(isFrom, kmkPair.Item1, kmkPair.Item2, kmkPair.Item3);

			// 上の行から科目を引き当てて設定する
			SetOnlyKmk(beRefEntityEx.EntityType, isFrom, rowData);

			AllocationTempKmkTableManager.SetCellsEnabled(table, rowData);
			AllocationTempKmkTableManager.SetKmkCellValue(table, args.Point.Y, isFrom, rowData);

			// The next cell is worked out from the chosen entity's type, not from the clicked
			// cell's type, because the user may pick a deeper level than the cell.
			SetNextCellInfromation(args.Point.Y, beRefEntityEx.EntityType, isFrom, rowData, table.DataRowCount);
			// Unlike the validation path, the focus moves at once instead of waiting for
			// LostCellFocus.
			SetNextCellFocus(table);
		}

		/// <summary>
		/// セルデータ要求
		/// </summary>
		private void Table_DemandCellData(object sender, DemandCellEventArgs args)
		{
			TormetoTable table = (TormetoTable)sender;
			// The tables hold no values of their own; each request is answered from the row list
			// at that index.
			AllocationTempKmkRowData rowData = GetRowData(table, args.RowIndex);

			AllocationTempKmkTableManager.DemandCellData(args, rowData);
		}

		/// <summary>
		/// 行入力開始
		/// </summary>
		private void Table_EnterInputRow(object sender, InputRowEventArgs args)
		{
			TormetoTable table = (TormetoTable)sender;
			AllocationTempKmkRowData rowData = GetRowData(table, args.RowIndex);
			// Enabled cells follow the row data whenever a row is entered, so stale states from
			// other rows do not carry over.
			AllocationTempKmkTableManager.SetCellsEnabled(table, rowData);
		}

		/// <summary>
		/// セルのフォーカス離脱
		/// </summary>
		private void Table_LostCellFocus(object sender, CellEventArgs args)
		{
			TormetoTable table = (TormetoTable)sender;

			// When a stored move targets a different row, that row's enabled cells are prepared
			// before the focus lands there.
			if (0 <= m_NextRowIndex)
			{
				if (args.Point.Y != m_NextRowIndex)
				{
					AllocationTempKmkRowData rowData = GetRowData(table, m_NextRowIndex);
					AllocationTempKmkTableManager.SetCellsEnabled(table, rowData);
				}
			}

			// Runs the move stored by ValidatingCell, then clears it.
			SetNextCellFocus(table);
		}

		/// <summary>
		/// 特殊キー押下
		/// </summary>
		private void Table_SpecialKeyDown(object sender, SpecialKeyEventArgs args)
		{
			// セル上でのキー操作か
			if (args.ElementType != ViewElementType.Cell)
			{
				// Only key presses on cells are handled.
				return;
			}

			TormetoTable table = (TormetoTable)sender;

			// 入力対象の値を登録する。
			AllocationTempKmkRowData rowData = GetRowData(table, args.Point.Y);
			EntityType entityType = AllocationTempKmkCellDefine.GetEntityType(args.CellName);
			bool isFrom = AllocationTempKmkCellDefine.IsFrom(args.CellName);

			// Modifier bits are masked off, so Shift+Space or Ctrl+Space also count as Space.
			Keys keyData = args.KeyData & (~(Keys.Shift | Keys.Control | Keys.Alt));
			if (keyData == Keys.Space)
			{
				// Space on an account-code cell clears the whole side, meaning the account, hojo
				// and sho together.
				if (args.CellName == AllocationTempKmkCellDefine.FromKmkCode
					|| args.CellName == AllocationTempKmkCellDefine.ToKmkCode)
				{
					// Clearing the account also disables its dependent cells through
					// SetCellsEnabled before the values are redrawn.
					rowData.SetKmkData(isFrom, null, null, null);

					AllocationTempKmkTableManager.SetCellsEnabled(table, rowData);
					AllocationTempKmkTableManager.SetKmkCellValue(table, args.Point.Y, isFrom, rowData);

					SetNextCellInfromation(args.Point.Y, entityType, isFrom, rowData, table.DataRowCount);
					SetNextCellFocus(table);
				}
			}
		}

		/// <summary>
		/// セルバリデート
		/// </summary>
		private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
		{
			// 前回セットしていた次の移動セルの情報をクリアする
			ClearNextCellInformation();

			// 行データを取得する
			TormetoTable table = (TormetoTable)sender;
			// rowData stays null unless copying from the row above succeeds, which selects the
			// normal lookup below.
			AllocationTempKmkRowData rowData = null;

			EntityType entityType = AllocationTempKmkCellDefine.GetEntityType(args.CellName);
			bool isFrom = AllocationTempKmkCellDefine.IsFrom(args.CellName);


			// 上の行から科目設定をする処理
			if (args.Cause == ValidatingCause.None)
			{
				// Copying from the row above is attempted only when Cause is None.
				rowData = SetOnLineData(table, entityType, isFrom, args.Point.Y, (string)args.NewValue);
			}

			// データが取れていなかったら、値を通常通りセットする
			if (rowData == null)
			{
				// 値をセットする
				rowData = SetKmkData(table, entityType, isFrom, args.Point.Y, (string)args.NewValue);
			}

			// 逆方向カーソル移動かどうかを判定
			bool reverseFlag = AllocationTempKmkTool.IsReverseKey(args.KeyData);

			// 下キーまたは上キーかどうか確認を行う
			bool isNextRowKey = AllocationTempKmkTool.IsNextRowKey(args.KeyData);

			// 取得に失敗している or まだ科目が入っていないのに空じゃなかったらキャンセルする.
			if ((rowData == null) || (!string.IsNullOrEmpty((string)args.NewValue) && rowData.GetKmk(isFrom) == null))
			{
				// A failed lookup, or non-empty text with no account resolved, cancels the edit.
				// MoveForCancel is also set for non-None causes, reverse keys and up/down keys.
				args.Cancel = true;
				if (args.Cause != ValidatingCause.None || reverseFlag || isNextRowKey)
				{
					args.MoveForCancel = true;
				}
				return;
			}

			// 上下キー押下時は縦移動する
			if (args.Cause == ValidatingCause.None)
			{
				// An up or down key stores a move to the same column on the adjacent row, but only
				// inside the table. For example, Up on row 0 gives -1, and nothing is stored.
				if (isNextRowKey)
				{
					int nextRowIndex = reverseFlag ? args.Point.Y - 1 : args.Point.Y + 1;
					if (0 <= nextRowIndex && nextRowIndex < table.DataRowCount)
					{
						AllocationTempKmkRowData nextRow = GetRowData(table, nextRowIndex);
						SetCellInfromation(nextRowIndex, entityType, isFrom, nextRow);
					}
				}
				else if (!reverseFlag)
				{
					// Forward moves store the next cell, while a reverse move without an up/down
					// key stores nothing and lets the table move normally.
					SetNextCellInfromation(args.Point.Y, entityType, isFrom, rowData, table.DataRowCount);
				}
			}
		}

		#endregion // Methods

		#region Designer generated code

		/// <summary>
		/// デザイナ生成用のフィールドです。
		/// <para>デザイナを使う場合は、コードを変更しないで下さい。</para>
		/// </summary>
		private System.ComponentModel.IContainer components;

		private TORMETO.Controls.TormetoTabControl TabControlMain;
		private System.Windows.Forms.TabPage TabPageShikin;
		private System.Windows.Forms.TabPage TabPageNonShikin;
		/// <summary>
		/// Both tables wire the same six handlers, and GetRowData routes each call to the matching
		/// row list.
		/// </summary>
		private TormetoTable TableShikin;
		private TormetoTable TableNonShikin;
		private TORMETO.Controls.TormetoPanel PanelBase;
		/// <summary>
		/// GuideLabel and LabelDummy are shown and hidden together by UpdateGuideMessage.
		/// </summary>
		private TORMETO.Controls.TormetoGuideLabel GuideLabel;
		private TORMETO.Controls.TormetoLabel LabelDummy;

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes designer components only during explicit disposal, then lets the base class
			// release the rest.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// <para>このメソッドの内容をコード エディタで変更しないでください。</para>
		/// </summary>
		private void InitializeComponent()
		{
			this.TabControlMain = new TORMETO.Controls.TormetoTabControl();
			this.TabPageShikin = new System.Windows.Forms.TabPage();
			this.TableShikin = new TORMETO.Controls.TormetoTable();
			this.TabPageNonShikin = new System.Windows.Forms.TabPage();
			this.TableNonShikin = new TORMETO.Controls.TormetoTable();
			this.PanelBase = new TORMETO.Controls.TormetoPanel();
			this.LabelDummy = new TORMETO.Controls.TormetoLabel();
			this.GuideLabel = new TORMETO.Controls.TormetoGuideLabel();
			this.TabControlMain.SuspendLayout();
			this.TabPageShikin.SuspendLayout();
			this.TabPageNonShikin.SuspendLayout();
			this.PanelBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(522, 605);
			this.ButtonOK.Text = "登録(F5)";
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(600, 605);
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(600, 605);
			// 
			// TabControlMain
			// 
			this.TabControlMain.Controls.Add(this.TabPageShikin);
			this.TabControlMain.Controls.Add(this.TabPageNonShikin);
			this.TabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabControlMain.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.TabControlMain.Location = new System.Drawing.Point(12, 38);
			this.TabControlMain.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
			this.TabControlMain.Name = "TabControlMain";
			this.TabControlMain.SelectedIndex = 0;
			this.TabControlMain.Size = new System.Drawing.Size(660, 558);
			this.TabControlMain.TabIndex = 2;
			// 
			// TabPageShikin
			// 
			this.TabPageShikin.AutoScroll = true;
			this.TabPageShikin.Controls.Add(this.TableShikin);
			this.TabPageShikin.Location = new System.Drawing.Point(4, 22);
			this.TabPageShikin.Name = "TabPageShikin";
			this.TabPageShikin.Padding = new System.Windows.Forms.Padding(3);
			this.TabPageShikin.Size = new System.Drawing.Size(652, 532);
			this.TabPageShikin.TabIndex = 0;
			this.TabPageShikin.Text = "資金仕訳用";
			this.TabPageShikin.UseVisualStyleBackColor = true;
			// 
			// TableShikin
			// 
			this.TableShikin.AutoInputMode = true;
			this.TableShikin.BodyTextHeight = 3F;
			this.TableShikin.ContextMenu = null;
			this.TableShikin.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.None;
			this.TableShikin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableShikin.HeadContextMenu = null;
			this.TableShikin.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.TableShikin.InputFrameMode = true;
			this.TableShikin.Location = new System.Drawing.Point(3, 3);
			this.TableShikin.Name = "TableShikin";
			this.TableShikin.SelectedMultiArea = new System.Drawing.Rectangle[0];
			this.TableShikin.Size = new System.Drawing.Size(646, 526);
			this.TableShikin.TabIndex = 0;
			this.TableShikin.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
			this.TableShikin.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
			this.TableShikin.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
			this.TableShikin.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
			this.TableShikin.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
			this.TableShikin.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
			// 
			// TabPageNonShikin
			// 
			this.TabPageNonShikin.AutoScroll = true;
			this.TabPageNonShikin.Controls.Add(this.TableNonShikin);
			this.TabPageNonShikin.Location = new System.Drawing.Point(4, 22);
			this.TabPageNonShikin.Name = "TabPageNonShikin";
			this.TabPageNonShikin.Padding = new System.Windows.Forms.Padding(3);
			this.TabPageNonShikin.Size = new System.Drawing.Size(652, 532);
			this.TabPageNonShikin.TabIndex = 1;
			this.TabPageNonShikin.Text = "非資金仕訳用";
			this.TabPageNonShikin.UseVisualStyleBackColor = true;
			// 
			// TableNonShikin
			// 
			this.TableNonShikin.AutoInputMode = true;
			this.TableNonShikin.BodyTextHeight = 3F;
			this.TableNonShikin.ContextMenu = null;
			this.TableNonShikin.DisabledViewStyle = TORMETO.Controls.DisabledViewStyle.None;
			this.TableNonShikin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TableNonShikin.HeadContextMenu = null;
			this.TableNonShikin.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.TableNonShikin.InputFrameMode = true;
			this.TableNonShikin.Location = new System.Drawing.Point(3, 3);
			this.TableNonShikin.Name = "TableNonShikin";
			this.TableNonShikin.SelectedMultiArea = new System.Drawing.Rectangle[0];
			this.TableNonShikin.Size = new System.Drawing.Size(646, 526);
			this.TableNonShikin.TabIndex = 0;
			this.TableNonShikin.ClickRefButton += new TORMETO.Controls.CellEventHandler(this.Table_ClickRefButton);
			this.TableNonShikin.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.Table_ValidatingCell);
			this.TableNonShikin.LostCellFocus += new TORMETO.Controls.CellEventHandler(this.Table_LostCellFocus);
			this.TableNonShikin.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.Table_EnterInputRow);
			this.TableNonShikin.SpecialKeyDown += new System.EventHandler<TORMETO.Controls.SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
			this.TableNonShikin.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.Table_DemandCellData);
			// 
			// PanelBase
			// 
			this.PanelBase.Controls.Add(this.TabControlMain);
			this.PanelBase.Controls.Add(this.LabelDummy);
			this.PanelBase.Controls.Add(this.GuideLabel);
			this.PanelBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelBase.Location = new System.Drawing.Point(0, 0);
			this.PanelBase.Name = "PanelBase";
			this.PanelBase.Padding = new System.Windows.Forms.Padding(12, 12, 12, 43);
			this.PanelBase.Size = new System.Drawing.Size(684, 639);
			this.PanelBase.TabIndex = 0;
			// 
			// LabelDummy
			// 
			this.LabelDummy.Dock = System.Windows.Forms.DockStyle.Top;
			this.LabelDummy.Location = new System.Drawing.Point(12, 30);
			this.LabelDummy.MaxLine = 0;
			this.LabelDummy.MaxTextLength = 0;
			this.LabelDummy.Name = "LabelDummy";
			this.LabelDummy.Size = new System.Drawing.Size(0, 8);
			this.LabelDummy.TabIndex = 1;
			// 
			// GuideLabel
			// 
			this.GuideLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
			this.GuideLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.GuideLabel.ForeColor = System.Drawing.Color.Black;
			this.GuideLabel.Location = new System.Drawing.Point(12, 12);
			this.GuideLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.GuideLabel.MaxTextLength = 60;
			this.GuideLabel.Name = "GuideLabel";
			this.GuideLabel.ShrinkHeightMode = TORMETO.Controls.ShrinkHeightMode.Limit;
			this.GuideLabel.Size = new System.Drawing.Size(385, 18);
			this.GuideLabel.TabIndex = 0;
			this.GuideLabel.Text = "メッセージを設定してください。";
			this.GuideLabel.Visible = false;
			// 
			// AllocationTempKmkSettingDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(684, 661);
			this.Controls.Add(this.PanelBase);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.HelpVisible = false;
			this.MinimumSize = new System.Drawing.Size(500, 320);
			this.Name = "AllocationTempKmkSettingDialog";
			this.OkText = "登録";
			this.ShowIcon = false;
			this.Text = "配賦仮科目の設定";
			this.Controls.SetChildIndex(this.PanelBase, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.TabControlMain.ResumeLayout(false);
			this.TabPageShikin.ResumeLayout(false);
			this.TabPageNonShikin.ResumeLayout(false);
			this.PanelBase.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion // Designer generated code

		#region Nested type

		/// <summary>
		/// 配賦仮科目設定をキーにしたDictionaryのキー値です。
		/// </summary>
		private struct AllocationTempKmkKey
		{
			#region Properties

			/// <summary>
			/// Together, MgrId, BuId and FundTradeMode are the identity used by the settings
			/// dictionary in Initialize and SetRow.
			/// </summary>
			public int MgrId
			{
				get
				{
					return m_MgrId;
				}
			}

			public int BuId
			{
				get
				{
					return m_BuId;
				}
			}

			public bool FundTradeMode
			{
				get
				{
					return m_FundTradeMode;
				}
			}

			#endregion

			#region Members

			/// <summary>
			/// 部門ID
			/// </summary>
			private int m_MgrId;

			/// <summary>
			/// 部門担当者ID
			/// </summary>
			private int m_BuId;

			/// <summary>
			/// 資金取引モード
			/// </summary>
			private bool m_FundTradeMode;

			#endregion

			#region Constructor

			/// <summary>
			/// コンストラクタです。
			/// </summary>
			/// <param name="mgrId">部門ID</param>
			/// <param name="buId">部門担当者ID</param>
			/// <param name="fundTradeMode">資金取引モード</param>
			public AllocationTempKmkKey(int mgrId, int buId, bool fundTradeMode)
			{
				m_MgrId = mgrId;
				m_BuId = buId;
				m_FundTradeMode = fundTradeMode;
			}
			#endregion

			#region Methods
			/// <summary>
			/// オブジェクトのハッシュ関数となる値を取得します。
			/// </summary>
			/// <returns>ハッシュ値</returns>
			public override int GetHashCode()
			{
				// Bool hashes are 1 for true and 0 for false, so (1,2,true) gives 1^2^1=2 and
				// (2,0,false) also gives 2. Equals tells such collisions apart.
				return (this.MgrId ^ this.BuId ^ this.FundTradeMode.GetHashCode());
			}

			/// <summary>
			/// 等値を判定します。
			/// </summary>
			/// <param name="obj">objと現在のオブジェクトを比較します。</param>
			/// <returns>引数と現在のオブジェクトが等しい場合はtrue、それ以外はfalse</returns>
			public override bool Equals(object obj)
			{
				// Anything other than this key type, including null, is unequal.
				if (!(obj is AllocationTempKmkKey))
				{
					return false;
				}
				AllocationTempKmkKey key = (AllocationTempKmkKey)obj;
				return (this.MgrId == key.MgrId && this.BuId == key.BuId
					&& this.FundTradeMode == key.FundTradeMode);
			}

			/// <summary>
			/// 現在のオブジェクトを表す文字列を取得します。
			/// </summary>
			/// <returns>現在のオブジェクトの文字列表現</returns>
			public override string ToString()
			{
				// The parts are joined with no separators between them.
				return "MgrId=" + this.MgrId.ToString() + "BuId=" + this.BuId.ToString()
					+ "FundTradeMode=" + this.FundTradeMode.ToString();
			}

			#endregion
		}
		#endregion

		#region CodeComparer

		/// <summary>
		/// コードを比較するクラス
		/// </summary>
		private class CodeComparer : IComparer<string>
		{
			#region Members

			/// <summary>
			/// The collation decides code ordering for departments and staff.
			/// </summary>
			private readonly DatabaseCollationType m_Collation;
			#endregion // Members

			#region Constructor

			/// <summary>
			/// 文字列の比較方法を指定して、比較クラスのインスタンスを生成します。
			/// </summary>
			/// <param name="collation">文字列の比較方法</param>
			public CodeComparer(DatabaseCollationType collation)
			{
				this.m_Collation = collation;
			}

			/// <summary>
			/// 文字列の比較方法に沿って、文字列の比較を行います。
			/// </summary>
			/// <param name="x">1 つ目の比較対象となる文字列</param>
			/// <param name="y">2 つ目の比較対象となる文字列</param>
			/// <returns>
			/// 文字列の並びの値。x が y よりも先に並ぶ場合、並びの値は負の値になります。
			/// x が y よりも後に並ぶ場合、並びの値は正の値になります。
			/// x と y が同位の場合、並びの値は 0 になります。
			/// </returns>
			public int Compare(string x, string y)
			{
				// Delegates to StringTool.Compare with the stored collation, so the sort order
				// matches the client's collation setting.
				return StringTool.Compare(x, y, this.m_Collation);
			}
			#endregion // Constructor
		}

		#endregion // CodeComparer
	}

	#endregion // AllocationTempKmkSettingDialog
}
