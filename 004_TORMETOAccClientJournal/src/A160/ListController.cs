/*
 * Runs the allocation pattern list screen. It loads the shared master lists, fills the list with
 * the patterns whose department, account and management lock types are all None, and passes single
 * patterns to an InputController for editing. PreLoad must run first: it builds ClientInfo and
 * Masters, loads the related masters through LoadRelationalEntities, sets up the columns and
 * fetches the pattern headers. The master lists are created once and shared by reference with the
 * InputController, so every later load clears and refills them in place. InputController events
 * call back here for code checks, master reloads and lock notices, while other entry points handle
 * bulk edits, the temporary allocation account dialog and searches.
 */
#region using
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.BaseFramework;
using TORMETO.UITools;
#endregion

using TORMETO.Acc.Client.Journal.A280;
namespace TORMETO.Acc.Client.Journal.A160
{
    /// <summary>
    /// リストコントローラクラスです。
    /// </summary>
    public class ListController : EntityListController<BEAllocationPattern>
    {
        #region フィールド
        /// <summary>
        /// メインフォーム
        /// </summary>
        private MainForm m_MainForm;

        /// <summary>
        /// 検索条件
        /// </summary>
        private BEAllocationPatternCondition m_SearchCondition;

        /// <summary>
        /// エリアユーザー
        /// </summary>
        private BEAreaUser m_AreaUser;

        /// <summary>
        /// 管理リスト
        /// </summary>
        private readonly List<BEMgr> m_MgrList = new List<BEMgr>();

        /// <summary>
        /// 備考リスト
        /// </summary>
        private readonly List<BERem> m_RemList = new List<BERem>();

        /// <summary>
        /// 科目属性グループリスト
        /// </summary>
        private readonly List<BEKmkAttributeGroup> m_KmkAttributeGroupList = new List<BEKmkAttributeGroup>();

        /// <summary>
        /// 定型摘要リスト
        /// </summary>
        private readonly List<BEPaperTitle> m_PaperTitleList = new List<BEPaperTitle>();

        /// <summary>
        /// 配賦基準リスト
        /// </summary>
        private readonly List<BEAllocationBasis> m_AllocationBasisList = new List<BEAllocationBasis>();

        /// <summary>
        /// 消費税区分リスト
        /// </summary>
        private readonly List<BETaxClass> m_TaxClassList = new List<BETaxClass>();
        #endregion

        #region プロパティ
        /// <summary>
        /// 入力コントローラを取得または設定します。
        /// </summary>
        public new InputController InputController
        {
            get
            {
                // The cast holds because the setter below only accepts this file's InputController
                // type, so base.InputController is never set to another type through this
                // property.
                return (InputController)base.InputController;
            }
            set
            {
                // The handler is attached before the controller is stored, so a silent-update
                // request from the input side reaches LoadRelationalEntities(false) as soon as the
                // controller is in use.
                value.UpdateTacitly += this.InputController_UpdateTacitly;
                base.InputController = value;
            }
        }

        /// <summary>
        /// マスター情報を取得または設定します。
        /// </summary>
        public Masters Masters { get; set; }

        /// <summary>
        /// 会社情報を取得または設定します。
        /// </summary>
        internal BEComp Comp { get; set; }

        /// <summary>
        /// 部門リストを取得します。
        /// </summary>
        internal List<BEBu> BuList { get; private set; }

        /// <summary>
        /// 科目リストを取得します。
        /// </summary>
        internal List<BEKmk> KmkList { get; private set; }

        /// <summary>
        /// 補助科目リストを取得します。
        /// </summary>
        internal List<BEHojoSimple> HojoList { get; private set; }

        /// <summary>
        /// 試算表パターンを取得します。
        /// </summary>
        public BETrialBalancePattern TrialBalancePattern { get; private set; }

        /// <summary>
        /// 他のプログラムから起動されたかどうかを取得します。
        /// </summary>
        private bool IsLaunchedByClient
        {
            get
            {
                // The screen counts as launched by another program only when ClientInfo says so
                // and the calling program id is not "AFG0"; a launch from that caller takes the
                // normal list path in PreLoad.
                return this.ClientInfo.IsLaunchedByClient && this.ClientInfo.InvocationChain.ProgramId != "AFG0";
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// リストコントローラを初期化します。
        /// </summary>
        /// <param name="form">リストフォーム</param>
        public ListController(MainForm form) : base(form)
        {
            // 各シートでプロパティを利用できるように、前もって初期化する。
            this.Comp = new BEComp();
            // These list instances are created here so that the same objects can be handed to the
            // InputController below; LoadRelationalEntities later clears and refills them rather
            // than replacing them, which keeps both sides pointing at the same data.
            this.BuList = new List<BEBu>();
            this.KmkList = new List<BEKmk>();
            this.HojoList = new List<BEHojoSimple>();
            // This empty pattern is only a placeholder until LoadRelationalEntities assigns the
            // fetched pattern and passes it on to the InputController.
            this.TrialBalancePattern = new BETrialBalancePattern();
            
            //// 入力コントローラを作成
            this.InputController = new InputController(new InputForm())
            {
                KmkList = this.KmkList,
                HojoList = this.HojoList,
                BuList = this.BuList,
                MgrList = this.m_MgrList,
                RemList = this.m_RemList,
                KmkAttributeGroupList = this.m_KmkAttributeGroupList,
                PaperTitleList = this.m_PaperTitleList,
                AllocationBasisList = this.m_AllocationBasisList,
                TaxClassList = this.m_TaxClassList 
            };

            // The InputController raises these two events while a code is being entered; the
            // handlers answer them from ForBinaryAllocationPatternList, which PreLoad fills.
            this.InputController.RequestCheckCodeUnique += this.InputController_RequestCheckCodeUnique;
            this.InputController.RequestCheckCodeDifferentCase += this.InputController_RequestCheckCodeDifferentCase;

            // 配賦パターンの一覧
            this.Entities = new List<BEAllocationPattern>();
            // SearchedEntities keeps this instance; FindEntitiesBySearch clears and refills it
            // instead of assigning a new list.
            this.SearchedEntities = new List<BEAllocationPattern>();

            // The constructor does not use the form itself, but PreLoad, the dialogs and the error
            // boxes all take m_MainForm as their owner.
            this.m_MainForm = form;
        }
        #endregion

        #region 入力モードに移行する

        /// <summary>
        /// 入力モードに移行します。
        /// </summary>
        /// <param name="targetEntity">操作対象のエンティティ</param>
        protected override void ShowEntityInputFormCore(BEAllocationPattern targetEntity)
        {
            // 対象マスターの再取得
            BusinessEntityWithLockResult<BEAllocationPattern> getResult =
                TORMETO.Acc.ClientProxy.CPAllocationPatternFactory.Create()
                        .Get(this.ClientInfo.CallerId, targetEntity.Id, false);
            // The pattern is fetched again by Id so that the input form shows current data rather
            // than the header row from the list. The third argument is false here, whereas
            // BatchModifyPriorKmk passes true and then unlocks the ExclusiveRecord it gets back.
            if (getResult.Status == BusinessStatus.Error)
            {
                // On error the input form is not opened at all.
                TormetoBusinessErrorBox.Show(this.m_MainForm, getResult, this.m_MainForm.Text);
                return;
            }

            // The fetched pattern is sorted before the base class opens the input form, so the
            // form shows it in the sorted order.
            this.InputController.SortSource(getResult.Target);
            //親クラスの入力フォーム起動処理を呼び出す。
            base.ShowEntityInputFormCore(getResult.Target);
        }
        #endregion

        /// <summary>
        /// 隣接モードに移行します。
        /// </summary>
        /// <param name="targetIndex">隣接モードに移行する対象のリスト項目のインデックス</param>
        /// <returns>指定した対象に隣接モードに移行する場合はTrue、しない場合はFalse</returns>
        protected override bool MoveNeighbor(int targetIndex)
        {
            // An index outside 0..ListEntitiesCount-1 means there is no neighbour to move to; for
            // example, with 5 rows, the indices -1 and 5 both return false without touching the
            // list.
            if (targetIndex < 0 ||
                this.ListForm.ListEntitiesCount <= targetIndex)
            {
                return false;
            }

            // The list focus moves before the pattern is fetched, so the focus stays on the new
            // row even when the fetch below fails.
            this.ListForm.UpdateListEntityFocused(targetIndex);

            // A row that does not hold a BEAllocationPattern yields null and stops the move.
            var entity = this.ListForm.GetListEntity<BEAllocationPattern>(targetIndex);
            if (entity == null)
            {
                return false;
            }

            // 配賦パターンの再取得
            var getResult = TORMETO.Acc.ClientProxy.CPAllocationPatternFactory.Create()
                        .Get(this.ClientInfo.CallerId, entity.Id, false);
            // As in ShowEntityInputFormCore, an error shows a box and leaves the input form on its
            // current pattern.
            if (getResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.m_MainForm, getResult, this.m_MainForm.Text);
                return false;
            }

            // The pattern is sorted before it becomes SelectedEntity, in the same order of steps
            // as ShowEntityInputFormCore.
            this.InputController.SortSource(getResult.Target);
            this.InputController.SelectedEntity = getResult.Target;

            //入力コントローラへモードの移行を委ねる。
            this.InputController.ActiveInputForm();
            // True tells the caller that the input controller has switched to the neighbouring
            // pattern.
            return true;
        }

        #region プリロード処理

        /// <summary>
        /// プリロード処理を行います。
        /// </summary>
        /// <returns>オープン処理を続ける場合はTrue、キャンセルする場合はFalse</returns>
        public override bool PreLoad()
        {
            // プロパティの初期化
            this.ClientInfo = new ClientProcessInfo();
            // ClientInfo is rebuilt from the main form first, because CallerId is passed to every
            // proxy call below and CallReceiver supplies the logon user id and collation.
            this.ClientInfo.CallerId = this.m_MainForm.CallerId;
            this.ClientInfo.CallReceiver = this.m_MainForm.CallReceiver;
            this.ClientInfo.ClientGuid = this.m_MainForm.ClientGuid;
            this.ClientInfo.ProgramId = this.m_MainForm.ProgramId;

            // Masters needs ClientInfo, and LoadRelationalEntities later fills it through
            // Masters.Initialize.
            this.Masters = new Masters(this.ClientInfo);

            // 入力コントローラで共通的に保持される情報の初期化
            this.InputController.Masters = this.Masters;
            // IsLaunchedByClient and ProgramName are copied into the InputController now, so they
            // stay fixed for the rest of the session.
            this.InputController.IsLaunchedByClient = this.IsLaunchedByClient;
            this.InputController.ProgramName = this.ClientInfo.Caption;
            // This subscription adds a handler on every PreLoad call; it lets the input side ask
            // for the locked-master notice to be shown.
            this.InputController.UpdateMasterLockedEntity += this.InputController_UpdateMasterLockedEntity;

            // 関連エンティティデータを取得する
            var syncProcessResult = this.LoadRelationalEntities(true);
            // True also loads the fixed masters (company, account attribute groups, area user, tax
            // classes); if any load fails, the opening is cancelled.
            if (syncProcessResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, syncProcessResult, this.InputController.ProgramName);
                return false;
            }

            // The columns are built after the masters load because they read ClientInfo.Collation
            // and the ListForm size.
            this.InitializeListItems();

            // データ取得
            var cond = new BEAllocationPatternCondition();
            // An empty condition is sent, so the header search is not narrowed by anything set on
            // this screen.
            var result = TORMETO.Acc.ClientProxy.CPAllocationPatternFactory.Create().FindHeader(this.ClientInfo.CallerId, cond);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, result, this.InputController.ProgramName);
                return false;
            }

            // Only patterns whose department, account and management lock types are all None are
            // shown in the list.
            List<BEAllocationPattern> targetEntities = result.Target
                .FindAll(beAllocationPattern =>
                    beAllocationPattern.BuLockType == MasterLockType.None
                    && beAllocationPattern.KmkLockType == MasterLockType.None
                    && beAllocationPattern.MgrLockType == MasterLockType.None);
            // If any pattern was filtered out, the notice is shown; for example, 10 headers with 2
            // locked give 8 list rows and the notice, while 10 with none locked clear it.
            if (targetEntities.Count != result.Target.Count)
            {
                ShowDisplayText();
            }
            else
            {
                this.ListForm.DisplayPanelSupport = false;
                this.ListForm.DisplayText = string.Empty;
            }

            this.Entities = targetEntities;
            // The shown patterns are sorted by the column in ListItems.SortIndex, in its current
            // direction and with the client collation.
            this.ListItems[this.ListItems.SortIndex].Sort(this.Entities, this.ListItems.Ascending, this.ClientInfo.Collation);

            // The unfiltered result is passed, so the code checks also see patterns hidden here
            // because of a locked master.
            this.InputController.SetForBinaryList(result.Target); // コードの大文字小文字比較用にすべての配賦パターンを渡す

            this.SetupDefaultViewPattern();

            // When the screen was launched by another program, the input form is opened directly
            // with the launch parameters, and false stops the normal list opening.
            if (this.IsLaunchedByClient)
            {
                // 他のプログラムから起動された場合の処理です。
                this.DoLaunchedByClientProcess();
                return false;
            }
            // The base class decides whether the normal opening goes on.
            return base.PreLoad();
        }

        private void InputController_UpdateMasterLockedEntity(object sender, EventArgs e)
        {
            // The notice is shown on request without recounting the list, so it stays until
            // Refresh or PreLoad find no filtered patterns.
            this.ShowDisplayText();
        }

        private void ShowDisplayText()
        {
            // The display panel has to be turned on for DisplayText to show.
            this.ListForm.DisplayPanelSupport = true;
            // The master named in the notice depends on the company's department mode: NotManage
            // uses the term from TermTool.会計区分, and any other mode uses the term from TermTool.事業.
            string masterName =
                this.Comp.BuManageMode == BuManageMode.NotManage ? TermTool.会計区分 : TermTool.事業;
            this.ListForm.DisplayText = JournalCommonMessage.HeaderLabel.GetExistLockedMasterMessage(masterName, "配賦パターン");
        }

        #endregion

        #region リストを更新する
        /// <summary>
        /// リストアイテムを更新します。
        /// </summary>
        /// <param name="changedEntity">リストを更新する変更後のエンティティ</param>
        /// <param name="itemFocus">フォーカスをリストアイテムに設定する場合はTrue</param>
        protected override void UpdateChangedListItem(BEAllocationPattern changedEntity, bool itemFocus)
        {
            // リストアイテムを更新する
            base.UpdateChangedListItem(changedEntity, itemFocus);
        }

        /// <summary>
        /// リストアイテムを更新します。
        /// </summary>
        /// <param name="deletedEntity">リストを更新する削除後のエンティティ</param>
        protected override void UpdateDeletedListItem(BEAllocationPattern deletedEntity)
        {
            // リストアイテムを更新する
            base.UpdateDeletedListItem(deletedEntity);

            // After the base class removes the row, the InputController drops the same Id from its
            // own list so that both sides stay in step.
            this.InputController.RemoveListErasedEntity(deletedEntity.Id);

        }
        #endregion

        #region 検索処理

        /// <summary>
        /// ビューフィルタによる絞り込みは行いません。
        /// </summary>
        /// <param name="viewFilter">検索条件</param>
        protected override void FindEntities(ViewFilter<BEAllocationPattern> viewFilter)
        {
        }

        #endregion

        /// <summary>
        /// リストアイテムを初期化します。
        /// </summary>
        private void InitializeListItems()
        {
            // The columns are rebuilt from scratch, so calling this again does not add duplicate
            // columns.
            this.ListItems.Clear();
            this.ListItems.Collation = this.ClientInfo.Collation;

            // Column widths are counted in character widths of the list control's font, so the
            // columns follow the font size.
            int charWidth = ControlSizeUnit.CalculateSize(this.ListForm.ListEntities).Width;

            // コード
            int calcData = 4;
            // Each width is the larger of the header text and the expected data length (4 here),
            // plus 6 characters of padding. A header longer than 4 gives (its length + 6)
            // characters; otherwise 10 = 4 + 6.
            int codeColumnWidth = (calcData < StringTool.GetStringLength("コード"))
                ? ((StringTool.GetStringLength("コード") + 6) * charWidth)
                : (10 * charWidth);

            // 名称
            calcData = 40;
            // Same rule as the code column with an expected length of 40: a longer header gives
            // (length + 6) characters, otherwise 46 = 40 + 6.
            int nameColumnWidth = (calcData < StringTool.GetStringLength("配賦パターン名"))
                ? ((StringTool.GetStringLength("配賦パターン名") + 6) * charWidth)
                : (46 * charWidth);

            // カナ索引
            calcData = 5;
            // Same rule with an expected length of 5: a longer header gives (length + 6)
            // characters, otherwise 11 = 5 + 6.
            int kanaColumnWidth = (calcData < StringTool.GetStringLength("ｶﾅ索引"))
                ? ((StringTool.GetStringLength("ｶﾅ索引") + 6) * charWidth)
                : (11 * charWidth);
            // 配賦基準の使用
            int useAllocationBasisModeColumnWidth = (StringTool.GetStringLength("配賦基準の使用") + 6) * charWidth;
            // 優先配賦先科目
            int priorKmkColumnWidth = (StringTool.GetStringLength("優先配賦先科目") + 6) * charWidth;

            // コード
            this.ListItems.Add(new ListItemCustomSort<BEAllocationPattern>(
               "コード",
               codeColumnWidth,
               true,
               true,
               HorizontalAlignment.Left,
               new CodeItem(),
               this.CompareCode
          ));
            // 配賦パターン名
            this.ListItems.Add(new ListItemCustomSort<BEAllocationPattern>(
                "配賦パターン名",
               nameColumnWidth,
               true,
               true,
               HorizontalAlignment.Left,
               new NameItem(),
               this.CompareName
          ));
            // カナ索引
            this.ListItems.Add(new ListItemCustomSort<BEAllocationPattern>(
                "ｶﾅ索引",
               kanaColumnWidth,
               true,
               true,
               HorizontalAlignment.Left,
               new KanaItem(),
               this.CompareKana
          ));
            // 配賦基準の使用
            this.ListItems.Add(new ListItem<BEAllocationPattern>(
                 "配賦基準の使用",
                 useAllocationBasisModeColumnWidth,
                 true,
                 true,
                 HorizontalAlignment.Left,
                new UseAllocationBasisModeItem()));
            // 優先配賦先科目
            this.ListItems.Add(new ListItem<BEAllocationPattern>(
                 "優先配賦先科目",
                 priorKmkColumnWidth,
                 true,
                 true,
                 HorizontalAlignment.Left,
                new PriorKmkItem()));
            // The widths above are in plain character units and are scaled for the screen DPI only
            // once, after all the columns have been added.
            this.ListItems.ScaleByDpi();
            // The header is set up only after scaling, so the list control receives the final
            // widths.
            this.ListItems.SetupListHeader(this.ListForm.ListEntities);
        }

        #region リスト用の比較メソッド

        /// <summary>
        /// Sorts by code, then kana, then name, all under the client collation, and finally by Id.
        /// For example, two patterns with code "10", the same kana and the same name but Ids 3 and
        /// 7 give a negative result, so Id 3 sorts first.
        /// </summary>
        private int CompareCode(BEAllocationPattern x, BEAllocationPattern y)
        {
            // The same collation is used as for PreLoad's initial sort, so clicking the column
            // gives the same order as the first load.
            DatabaseCollationType collation = this.ClientInfo.Collation;
            int result = StringTool.Compare(x.Code, y.Code, collation);
            if (result == 0)
            {
                result = StringTool.Compare(x.Kana, y.Kana, collation);
            }
            if (result == 0)
            {
                result = StringTool.Compare(x.Name, y.Name, collation);
            }
            if (result == 0)
            {
                // The Id tiebreak means that two different patterns never compare as equal, so
                // their relative order does not depend on the order of the list.
                result = x.Id - y.Id;
            }
            return result;
        }

        /// <summary>
        /// Sorts by name first, then code, then kana, and finally by Id, so patterns with the same
        /// name are ordered by code.
        /// </summary>
        private int CompareName(BEAllocationPattern x, BEAllocationPattern y)
        {
            DatabaseCollationType collation = this.ClientInfo.Collation;
            int result = StringTool.Compare(x.Name, y.Name, collation);
            if (result == 0)
            {
                result = StringTool.Compare(x.Code, y.Code, collation);
            }
            if (result == 0)
            {
                result = StringTool.Compare(x.Kana, y.Kana, collation);
            }
            if (result == 0)
            {
                result = x.Id - y.Id;
            }
            return result;
        }

        /// <summary>
        /// Sorts by kana first, then code, then name, and finally by Id.
        /// </summary>
        private int CompareKana(BEAllocationPattern x, BEAllocationPattern y)
        {
            DatabaseCollationType collation = this.ClientInfo.Collation;
            int result = StringTool.Compare(x.Kana, y.Kana, collation);
            if (result == 0)
            {
                result = StringTool.Compare(x.Code, y.Code, collation);
            }
            if (result == 0)
            {
                result = StringTool.Compare(x.Name, y.Name, collation);
            }
            if (result == 0)
            {
                result = x.Id - y.Id;
            }
            return result;
        }
        #endregion


        /// <summary>
        /// ListForm の情報を更新します。
        /// </summary>
        public override void Refresh()
        {
            // Refresh fetches the headers with an empty condition again, as PreLoad does; on error
            // the list keeps its current contents.
            var cond = new BEAllocationPatternCondition();
            var result = TORMETO.Acc.ClientProxy.CPAllocationPatternFactory.Create().FindHeader(this.ClientInfo.CallerId, cond);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, result, this.InputController.ProgramName);
                return;
            }

            // As in PreLoad, this filter tests the department, account and management lock types.
            List<BEAllocationPattern> targetEntities = result.Target
                .FindAll(beAllocationPattern =>
                    beAllocationPattern.BuLockType == MasterLockType.None
                    && beAllocationPattern.KmkLockType == MasterLockType.None
                    && beAllocationPattern.MgrLockType == MasterLockType.None);
            // Here the notice is also cleared when no pattern is filtered out any more, for
            // example after a locked master has been unlocked.
            if (targetEntities.Count != result.Target.Count)
            {
                ShowDisplayText();
            }
            else
            {
                this.ListForm.DisplayPanelSupport = false;
                this.ListForm.DisplayText = string.Empty;
            }

            // Entities gets the new list, which is then sorted by the current sort column and
            // direction.
            this.Entities = targetEntities;
            this.ListItems[this.ListItems.SortIndex].Sort(this.Entities, this.ListItems.Ascending, this.ClientInfo.Collation);
            // FindEntities does nothing in this class; the selected view filter is still passed to
            // ShowFilterResult to redraw the list.
            this.FindEntities(this.ListForm.GetSelectedViewFilter<BEAllocationPattern>());
            this.ShowFilterResult(this.ListForm.GetSelectedViewFilter<BEAllocationPattern>());

            // The base class refresh runs only after Entities has been replaced and sorted.
            base.Refresh();

            // The main form is activated again, because a dialog or the input form may have had
            // focus.
            this.m_MainForm.Activate();
        }

        #region 印刷・プレビュー

        /// <summary>
        /// 印刷を行います。
        /// </summary>
        public override void Print()
        {
            // The base print runs first; the program "A1A0" is then launched without parameters.
            base.Print();

            // A1A0を起動する。
            var launchResult = this.ClientInfo.LaunchClient("A1A0", null, false);
            // A failed launch only shows the launch result and does not undo the base print.
            if (launchResult != ClientLaunchResult.Success)
            {
                TormetoMessageBox.ShowLaunchResult(this.ListForm, launchResult, this.ClientInfo.Caption);
            }
        }
        #endregion
        #region ランチャーから起動された時の処理

        /// <summary>
        /// ランチャーから起動された場合の処理を実行します。
        /// </summary>
        public void DoLaunchedByClientProcess()
        {
            // The launching program's InvocationState is read as a BEAllocationPattern. The input
            // form receives the result of Clone rather than the state object itself, together with
            // the filtered Entities.
            var entity = this.ClientInfo.InvocationState as BEAllocationPattern;

            //入力コントローラへモードの移行を委ねる。ランチャーから割り当てられたパラメータの設定を行う。
            this.InputController.ActiveInputFormByLaunched((BEAllocationPattern)entity.Clone(), this.Entities);
        }
        #endregion

        /// <summary>
        /// 一時配賦科目設定ダイアログを表示します。
        /// </summary>
        public void ShowAllocationTempKmkSettingDialog()
        {
            // exclusiveRecord stays null until the fetch succeeds, so the finally block only
            // unlocks a record that was actually obtained.
            BEExclusiveRecord exclusiveRecord = null;

            try
            {
                //一時配賦科目の取得
                var getResult = TORMETO.Acc.ClientProxy.CPAllocationTempKmkFactory.Create().Get(this.ClientInfo.CallerId, true);
                // On a fetch error the dialog is not shown; exclusiveRecord is still null, so
                // nothing is unlocked.
                if (getResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.m_MainForm, getResult, this.ClientInfo.Caption);
                    return;
                }
                // The record is kept so that the lock is released after the dialog closes, whether
                // it is saved, cancelled or fails with an exception.
                exclusiveRecord = getResult.ExclusiveRecord;

                //配賦科目設定ダイアログ起動
                using (AllocationTempKmkSettingDialog dialog = new AllocationTempKmkSettingDialog(this.ClientInfo))
                {
                    //取得したマスターをダイアログにパラメータ設定して初期化
                    dialog.Initialize(this.Comp, this.m_MgrList, this.BuList, this.m_KmkAttributeGroupList, this.KmkList, this.HojoList, getResult.Target);

                    //結果判定
                    if (dialog.ShowDialog(this.m_MainForm) == DialogResult.OK)
                    {
                        //ダイアログからの戻り値であるマスターを登録
                        var modifyResult = TORMETO.Acc.ClientProxy.CPAllocationTempKmkFactory.Create()
                            .BatchModify(this.ClientInfo.CallerId, dialog.ModifyAllocationTempKmkList, true);
                        //登録結果によってメッセージ出力
                        if (modifyResult.Status == BusinessStatus.Error)
                        {
                            // A failed save shows a box, and the lock is still released in the
                            // finally block.
                            TormetoBusinessErrorBox.Show(this.m_MainForm, modifyResult, this.ClientInfo.Caption);
                        }
                    }
                }
            }
            finally
            {
                //排他解除
                if (exclusiveRecord != null)
                {
                    // Unlocking runs after any outcome; an unlock failure is only reported.
                    var unlockResult = TORMETO.BaseFramework.ClientProxy.CPExclusiveRecordFactory.Create().Unlock(this.ClientInfo.CallerId, exclusiveRecord);
                    if (unlockResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this.m_MainForm, unlockResult, this.ClientInfo.Caption);
                    }
                }
            }
        }

        /// <summary>
        /// 優先配賦先科目を一括修正します。
        /// </summary>
        public void BatchModifyPriorKmk()
        {
            // The dialog is disposed when the using block ends, after the bulk update and the
            // Refresh.
            using (var dialog = new BatchModifyPriorKmkDialog())
            {
                // A cancelled dialog changes nothing and skips the Refresh.
                if (dialog.ShowDialog(this.ListForm) != DialogResult.OK)
                {
                    return;
                }

                // The whole update loop runs under a wait cursor on the list form.
                this.ListForm.WaitCursorScope(
                    () =>
                    {
                        // 優先配賦先科目が変更されない配賦パターンは対象外
                        List<BEAllocationPattern> entities =
                            this.Entities.FindAll(target => target.PriorKmk != dialog.SelectedPriorKmk);
                        // When every shown pattern already has the chosen account, no proxy call
                        // is made. For example, with 5 shown patterns of which 2 already use it,
                        // only 3 are updated.
                        if (entities.Count == 0)
                        {
                            return;
                        }

                        // Only the patterns in Entities (those with no locked master) take part;
                        // patterns hidden by the lock filter are not loaded here.
                        BEExclusiveRecord exclusiveRecord = null;
                        // A single proxy instance serves every Get and Modify in the loop.
                        var api = TORMETO.Acc.ClientProxy.CPAllocationPatternFactory.Create();
                        // Each pattern is locked, changed, saved and unlocked on its own, so at
                        // most one lock is held at a time.
                        foreach (var entity in entities)
                        {
                            try
                            {
                                // The reset comes first in each pass, so an earlier pattern's
                                // record is not unlocked again when the next Get fails.
                                exclusiveRecord = null;
                                // True asks for a lock; the ExclusiveRecord returned is released
                                // in the finally block.
                                var loadResult = api.Get(this.ClientInfo.CallerId, entity.Id, true);
                                if (loadResult.Status == BusinessStatus.Error)
                                {
                                    TormetoBusinessErrorBox.Show(this.ListForm, loadResult, this.ClientInfo.Caption);
                                        // This return leaves the lambda, so the remaining patterns
                                        // are skipped; patterns already saved stay saved, and the
                                        // Refresh after the lambda still runs.
                                        return;
                                }
                                exclusiveRecord = loadResult.ExclusiveRecord;
                                BEAllocationPattern loaded = loadResult.Target;

                                // Only PriorKmk is changed on the freshly loaded pattern; all
                                // other fields are saved as they were fetched.
                                loaded.PriorKmk = dialog.SelectedPriorKmk;

                                // The save runs while the lock from Get is held.
                                var modifyResult = api.Modify(this.ClientInfo.CallerId, loaded);       
                                if (modifyResult.Status == BusinessStatus.Error)
                                {
                                    TormetoBusinessErrorBox.Show(this.ListForm, modifyResult, this.ClientInfo.Caption);
                                    return;
                                }
                            }
                            finally
                            {
                                // The unlock runs for every pattern that got a lock, including
                                // after a failed Modify and before the early return ends the loop.
                                if (exclusiveRecord != null)
                                {
                                    var unlockResult = TORMETO.BaseFramework.ClientProxy.CPExclusiveRecordFactory.Create().Unlock(this.ClientInfo.CallerId, exclusiveRecord);
                                    if (unlockResult.Status == BusinessStatus.Error)
                                    {
                                        TormetoBusinessErrorBox.Show(this.m_MainForm, unlockResult, this.ClientInfo.Caption);
                                    }
                                }
                            }
                        }
                    });

                // 一覧を更新する。
                this.Refresh();
            }
        }

        /// <summary>
        /// 入力フォームからのコード重複チェック要求をハンドルします。
        /// </summary>
        /// <param name="sender">参照元</param>
        /// <param name="e">チェック対象情報</param>
        private void InputController_RequestCheckCodeUnique(object sender, CheckCodeUniqueEventargs e)
        {
            // The collation comes from CallReceiver here, while the list sorting uses
            // ClientInfo.Collation.
            var collation = this.ClientInfo.CallReceiver.Collation;
            // If the full list has not been set yet, only the shown patterns are checked.
            List<BEAllocationPattern> checkList = this.InputController.ForBinaryAllocationPatternList ?? this.Entities;
            // If both lists are null, e.Duplicated is left as the caller set it.
            if (checkList != null)
            {
                // ForBinaryAllocationPatternList also holds patterns hidden because a master is
                // locked, so their codes count as used too. The receiver's collation decides
                // whether "ab" and "AB" collide.
                e.Duplicated = checkList.Exists(entity => StringTool.Equals(entity.Code, e.Code, collation));
            }
        }

        /// <summary>
        /// 入力フォームからのコード大文小文字違いチェック要求をハンドルします。
        /// </summary>
        /// <param name="sender">参照元</param>
        /// <param name="e">チェック対象情報</param>
        private void InputController_RequestCheckCodeDifferentCase(object sender, CheckCodeDifferentCaseEventargs e)
        {
            // This check runs only once PreLoad has handed over the full list; otherwise
            // e.DifferentedCase keeps its incoming value.
            if (this.InputController.ForBinaryAllocationPatternList != null)
            {
                // First all codes that match case-insensitively are collected.
                var found = this.InputController.ForBinaryAllocationPatternList.FindAll(entity => StringTool.Equals(entity.Code, e.Code, DatabaseCollationType.CaseInsensitive));
                // The result is true when there is some match but not a single exact-case one. For
                // example, with existing codes "AB" and "ab", input "ab" gives 2 matches and true;
                // with only "AB", it gives 1 match and no exact one, so true; with only "ab",
                // false; with no match, false.
                e.DifferentedCase = (found.Count > 0) &&
                    (found.Count != 1 || !found.Exists(entity => StringTool.Equals(entity.Code, e.Code, DatabaseCollationType.CaseSensitive)));
            }
        }
        #region ヘルパメソッド
        
        /// <summary>
        /// 入力フォームからの更新依頼をハンドルします。
        /// </summary>
        /// <param name="sender">参照元</param>
        /// <param name="e">更新情報</param>
        private void InputController_UpdateTacitly(object sender, EventArgs e)
        {
            // False refreshes only the basic masters; the company, area user, account attribute
            // groups and tax classes keep their loaded values. An error is shown over the input
            // form.
            var syncProcessResult = this.LoadRelationalEntities(false);
            if (syncProcessResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.InputController.InputForm, syncProcessResult, this.InputController.ProgramName);
            }
        }

        /// <summary>
        /// 関連エンティティデータをキャッシュから最新のものを取得し、画面上のコントローラ経由で参照できるようにする
        /// </summary>
        /// <param name="loadFixMaster">固定マスタ類を読み込んだ場合はTrue　そうでない場合はFalse</param>
        private BusinessResult SyncCacheMasters(bool loadFixMaster)
        {
            // Each cache is refreshed through a Begin/End pair; all Begin calls are made before
            // any End, so the syncs run at the same time.
            var compFactory = TORMETO.Acc.ClientProxy.CPCompFactory.Create();
            CPKmk kmkFactory = TORMETO.Acc.ClientProxy.CPKmkFactory.Create();
            CPHojo hojoFactory = TORMETO.Acc.ClientProxy.CPHojoFactory.Create();
            CPBu buFactory = TORMETO.Acc.ClientProxy.CPBuFactory.Create();
            CPMgr mgrFactory = TORMETO.Acc.ClientProxy.CPMgrFactory.Create();
            CPRem remFactory = TORMETO.Acc.ClientProxy.CPRemFactory.Create();
            var kmkAttributeFactory = TORMETO.Acc.ClientProxy.CPKmkAttributeGroupFactory.Create();
            var areaUserFactory = TORMETO.Acc.ClientProxy.CPAreaUserFactory.Create();
            var paperTitleFactory = TORMETO.Acc.ClientProxy.CPPaperTitleFactory.Create();
            var taxClassFactory = TORMETO.Acc.ClientProxy.CPTaxClassFactory.Create();

            // 固定マスター
            IAsyncResult compResult = null;
            IAsyncResult kmkAttrResult = null;
            IAsyncResult areaUserResult = null;
            IAsyncResult taxClassResult = null;
            // 基本マスター
            IAsyncResult kmkResult;
            IAsyncResult hojoResult;
            IAsyncResult buResult;
            IAsyncResult mgrResult;
            IAsyncResult remResult;
            IAsyncResult paperTitleResult;

            if (loadFixMaster)
            {
                // The fixed masters are synced only when loadFixMaster is true; otherwise their
                // handles stay null and their End calls are skipped.
                compResult = compFactory.BeginSyncCache(this.ClientInfo.CallerId, null, null);
                kmkAttrResult = kmkAttributeFactory.BeginSyncCache(this.ClientInfo.CallerId, null, null);
                areaUserResult = areaUserFactory.BeginSyncCache(this.ClientInfo.CallerId, null, null);
                taxClassResult = taxClassFactory.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            }
            // These six basic masters are synced on every call.
            kmkResult = kmkFactory.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            hojoResult = hojoFactory.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            buResult = buFactory.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            mgrResult = mgrFactory.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            remResult = remFactory.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            paperTitleResult = paperTitleFactory.BeginSyncCache(this.ClientInfo.CallerId, null, null);

            BusinessResult compSyncResult = null;
            BusinessResult kmkAttrSyncResult = null;
            BusinessResult areaUserSyncResult = null;
            BusinessResult taxClassSyncResult = null;
            // 基本マスター
            BusinessResult kmkSyncResult;
            BusinessResult hojoSyncResult;
            BusinessResult buSyncResult;
            BusinessResult mgrSyncResult;
            BusinessResult remSyncResult;
            BusinessResult paperTitleSyncResult;

            if (loadFixMaster)
            {
                // The End calls for the fixed masters use the same flag as their Begin calls, so
                // no null handle is passed to EndSyncCache.
                compSyncResult = compFactory.EndSyncCache(compResult);
                kmkAttrSyncResult = kmkAttributeFactory.EndSyncCache(kmkAttrResult);
                areaUserSyncResult = areaUserFactory.EndSyncCache(areaUserResult);
                taxClassSyncResult = taxClassFactory.EndSyncCache(taxClassResult);
            }

            // Each End call waits for its own sync; the errors are only checked after all of them
            // have finished.
            kmkSyncResult = kmkFactory.EndSyncCache(kmkResult);
            hojoSyncResult = hojoFactory.EndSyncCache(hojoResult);
            buSyncResult = buFactory.EndSyncCache(buResult);
            mgrSyncResult = mgrFactory.EndSyncCache(mgrResult);
            remSyncResult = remFactory.EndSyncCache(remResult);
            paperTitleSyncResult = paperTitleFactory.EndSyncCache(paperTitleResult);

            // The fixed master results are null when they were not loaded; the loop below skips
            // null entries.
            var syncMethodResults = new List<BusinessResult>()
            {
                compSyncResult,
                kmkAttrSyncResult,
                kmkSyncResult,
                hojoSyncResult,
                buSyncResult,
                mgrSyncResult,
                remSyncResult,
                areaUserSyncResult,
                paperTitleSyncResult,
                taxClassSyncResult
            };

            foreach (var result in syncMethodResults)
            {
                // The first error in this list order is returned, for example the company result
                // before the account result.
                if (result != null && result.Status == BusinessStatus.Error)
                {
                    return result;
                }
            }

            // An empty BusinessResult is used as the success value; callers only check its Status
            // for Error.
            return new BusinessResult();
        }

        /// <summary>
        /// 他から参照される基本マスタを取得します。
        /// </summary>
        /// <param name="loadFixMaster">固定マスタ類を読み込んだ場合はTrue　そうでない場合はFalse</param>
        private BusinessResult LoadRelationalEntities(bool loadFixMaster)
        {
            // The cursor is saved so that the finally block can restore it on every return path,
            // including the early error returns.
            var oldCursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // キャッシュから最新のマスター類を取得し、コントローラで共通的に保持される情報の切り替えを行う
                var loadToCacheMasterResult = this.SyncCacheMasters(loadFixMaster);
                // If a cache sync fails, no list is changed, because nothing has been fetched yet.
                if (loadToCacheMasterResult.Status == BusinessStatus.Error)
                {
                    return loadToCacheMasterResult;
                }

                // 各マスターのAPIを作成する
                var kmkApi = TORMETO.Acc.ClientProxy.CPKmkFactory.Create();
                var hojoApi = TORMETO.Acc.ClientProxy.CPHojoFactory.Create();
                var buApi = TORMETO.Acc.ClientProxy.CPBuFactory.Create();
                var mgrApi = TORMETO.Acc.ClientProxy.CPMgrFactory.Create();
                var remApi = TORMETO.Acc.ClientProxy.CPRemFactory.Create();
                var kmkAttributeApi = TORMETO.Acc.ClientProxy.CPKmkAttributeGroupFactory.Create();
                var areaUserApi = TORMETO.Acc.ClientProxy.CPAreaUserFactory.Create();
                // The trial balance proxy is assigned below on every call, whatever the flag.
                CPTrialBalancePattern trialBalancePatternApi = null;
                //定型摘要の取得
                var paperTitleApi = TORMETO.Acc.ClientProxy.CPPaperTitleFactory.Create();
                //配賦基準
                var allocationBasisApi = TORMETO.Acc.ClientProxy.CPAllocationBasisFactory.Create();
                //消費税区分の取得
                var taxClassApi = TORMETO.Acc.ClientProxy.CPTaxClassFactory.Create();

                #region 非同期プロセス用IAsyncResult変数 
                IAsyncResult kmkSyncResult = null;
                IAsyncResult hojoSyncResult = null;
                IAsyncResult buSyncResult = null;
                IAsyncResult mgrSyncResult = null;
                IAsyncResult remSyncResult = null;
                IAsyncResult kmkAttributeSyncResult = null;
                IAsyncResult areaUserSyncResult = null;
                IAsyncResult trialBalancePatternSyncResult = null;
                IAsyncResult paperTitleSyncResult = null;
                IAsyncResult allocationBasisSyncResult = null;
                IAsyncResult taxClassSyncResult = null;
                #endregion

                #region 同期プロセス用BusinessEntityResult変数 
                BusinessEntityResult<List<BEKmk>> kmkResult = null;
                BusinessEntityResult<List<BEHojoSimple>> hojoResult = null;
                BusinessEntityResult<List<BEBu>> buResult = null;
                BusinessEntityResult<List<BEMgr>> mgrResult = null;
                BusinessEntityResult<List<BERem>> remResult = null;
                BusinessEntityResult<List<BEKmkAttributeGroup>> kmkAttributeResult = null;
                BusinessEntityResult<List<BEAreaUser>> areaUserResult = null;
                BusinessEntityResult<List<BEPaperTitle>> paperTitleResult = null;
                BusinessEntityResult<List<BEAllocationBasis>> allocationBasisResult = null;
                BusinessEntityResult<List<BETaxClass>> taxClassResult = null;
                BusinessEntityResult<List<BETrialBalanceHeader>> trialBalanceHeaderResult;
                BusinessEntityResult<List<NpcPaperType>> paperTypeListResult;
                OutputSheetTypeFlags outputSheetTypeFlags;
                BusinessEntityWithLockResult<BETrialBalancePattern> trialBalanceTableResult;
                #endregion

                // 固定マスター取得
                if (loadFixMaster)
                {
                    // 以下のデータを取得し、一つでもエラーの場合は処理を中断する
                    var compResult = TORMETO.Acc.ClientProxy.CPCompFactory.Create().GetCache(this.ClientInfo.CallerId);
                    // The company is loaded first and on its own, because the account attribute
                    // group, trial balance and account conditions below read fields of Comp. When
                    // loadFixMaster is false, the Comp from the earlier load is used.
                    if (compResult.Status == BusinessStatus.Error)
                    {
                        return compResult;
                    }
                    this.Comp = compResult.Target;
                    // The same company object is passed to the InputController.
                    this.InputController.Comp = this.Comp;

                    // Only rank 1 account attribute groups for the company's product type are
                    // fetched, from the cache.
                    kmkAttributeSyncResult = kmkAttributeApi.BeginFind(
                            this.ClientInfo.CallerId,
                            new BEKmkAttributeGroupCondition()
                            {
                                ProductType = this.Comp.ProductType,
                                ByCache = true,
                                Rank = 1
                            },
                            null, null);

                    // Only the in-use area user entries for the logged-on user, ordered by user
                    // id, are fetched.
                    areaUserSyncResult = areaUserApi.BeginFind(
                            this.ClientInfo.CallerId,
                            new BEAreaUserCondition()
                            {
                                OrderBy = BEAreaUserCondition.OrderByType.UserId,
                                Status = AreaUserStatus.Using,
                                UserId = this.ClientInfo.CallReceiver.LogOnUserId,
                                ByCache = true
                            },
                            null, null);

                    // Tax classes are read from the cache with no other condition.
                    taxClassSyncResult = taxClassApi.BeginFind(this.ClientInfo.CallerId, new BETaxClassCondition { ByCache = true }, null, null);
                }

                // 試算表マスタ
                trialBalancePatternApi = TORMETO.Acc.ClientProxy.CPTrialBalancePatternFactory.Create();

                // 試算表マスタのヘッダ情報を取得
                trialBalanceHeaderResult = 
                    trialBalancePatternApi.Find(
                        this.ClientInfo.CallerId,
                        new BETrialBalancePatternCondition()
                        {
                            // 会社会計帳票体系コード
                            LayoutPattern = this.Comp.AccLayoutPattern,
                            LayoutPatternOperator = WhereQueryOperator.Equal,
                            // プロダクト種別
                            ProductType = this.Comp.ProductType,
                            ProductTypeOperator = WhereQueryOperator.Equal
                        });

                // The trial balance header search runs at once, not in the background, because its
                // result is needed to start the two calls that follow.
                if (trialBalanceHeaderResult.Status == BusinessStatus.Error)
                {
                    return trialBalanceHeaderResult;
                }

                // 先頭の試算表の帳票種別リストを取得
                paperTypeListResult = trialBalancePatternApi
                    .GetPaperTypeList(this.ClientInfo.CallerId, trialBalanceHeaderResult.Target[0].Id, true);

                // An error here ends the load before any basic master call has been started.
                if (paperTypeListResult.Status == BusinessStatus.Error)
                {
                    return paperTypeListResult;
                }

                // 今回出力に対応する帳票分類を判定する
                outputSheetTypeFlags = JournalCommonTools.SettingOutputSheetType(paperTypeListResult.Target);

                // 試算表マスタのフォーマット情報の取得を開始する
                trialBalancePatternSyncResult = trialBalancePatternApi.BeginGet(
                    this.ClientInfo.CallerId,
                    trialBalanceHeaderResult.Target[0].Id,
                    false,
                    outputSheetTypeFlags,
                    AllocationDefine.AxisOptionFlags,
                    null, null);
                
                // 使用する科目を取得する
                kmkSyncResult = kmkApi.BeginFind(
                        this.ClientInfo.CallerId,
                        new BEKmkCondition()
                        {
                            Pattern = this.Comp.DefaultKmkAttributePattern,
                            UseMode = true,
                            ByCache = true
                        },
                        null, null);

                // These calls are all started before any of them is ended, so they run at the same
                // time as the trial balance format fetch.
                hojoSyncResult = hojoApi.BeginFindSimple(this.ClientInfo.CallerId, new BEHojoCondition { ByCache = true }, null, null);
                buSyncResult = buApi.BeginFind(this.ClientInfo.CallerId, new BEBuCondition() { ByCache = true, IsSelectBuGroup = true }, null, null);
                mgrSyncResult = mgrApi.BeginFind(this.ClientInfo.CallerId, new BEMgrCondition { ByCache = true }, null, null);
                remSyncResult = remApi.BeginFind(this.ClientInfo.CallerId, new BERemCondition { ByCache = true }, null, null);
                // The standard descriptions are fetched for the program id "A3B0".
                paperTitleSyncResult = paperTitleApi.BeginGet(this.ClientInfo.CallerId, "A3B0", false, null, null);
                // The allocation bases are fetched with a null condition.
                allocationBasisSyncResult = allocationBasisApi.BeginFind(this.ClientInfo.CallerId, null, null, null);

                // The fixed master End calls follow the same flag as their Begin calls, so the
                // handles are never null when used.
                if (loadFixMaster)
                {
                    // 固定マスター
                    kmkAttributeResult = kmkAttributeApi.EndFind(kmkAttributeSyncResult);
                    areaUserResult = areaUserApi.EndFind(areaUserSyncResult);
                    taxClassResult = taxClassApi.EndFind(taxClassSyncResult);
                }

                // 基本マスター
                kmkResult = kmkApi.EndFind(kmkSyncResult);
                // All End calls are made before any Status check, so every started call is ended
                // even when an earlier result is an error.
                hojoResult = hojoApi.EndFindSimple(hojoSyncResult);
                buResult = buApi.EndFind(buSyncResult);
                mgrResult = mgrApi.EndFind(mgrSyncResult);
                remResult = remApi.EndFind(remSyncResult);
                paperTitleResult = paperTitleApi.EndGet(paperTitleSyncResult);
                // From here on, each result is checked in turn; an error returns at once, and the
                // lists not yet reached keep their old contents.
                allocationBasisResult = allocationBasisApi.EndFind(allocationBasisSyncResult);

                // 固定マスター
                if (loadFixMaster)
                {
                    // 科目属性グループ
                    if (kmkAttributeResult.Status == BusinessStatus.Error)
                    {
                        // On this error none of the shared lists has been changed yet.
                        return kmkAttributeResult;
                    }
                    // Clear and AddRange keep the list instance shared with the InputController,
                    // so the input form sees the new data without being given it again.
                    this.m_KmkAttributeGroupList.Clear();
                    this.m_KmkAttributeGroupList.AddRange(kmkAttributeResult.Target);

                    // エリアユーザー
                    if (areaUserResult.Status == BusinessStatus.Error)
                    {
                        return areaUserResult;
                    }
                    // The first area user in the result is stored and passed to the
                    // InputController.
                    this.m_AreaUser = areaUserResult.Target[0];
                    this.InputController.AreaUser = this.m_AreaUser;

                    // 消費税区分
                    if (taxClassResult.Status == BusinessStatus.Error)
                    {
                        return taxClassResult;
                    }
                    // The shared tax class list is refilled in place.
                    this.m_TaxClassList.Clear();
                    this.m_TaxClassList.AddRange(taxClassResult.Target);
                }

                // 基本マスター
                // 科目
                if (kmkResult.Status == BusinessStatus.Error)
                {
                    return kmkResult;
                }
                // KmkList, HojoList and BuList are the same objects the InputController received
                // in the constructor, so they are refilled in place.
                this.KmkList.Clear();
                this.KmkList.AddRange(kmkResult.Target);

                // 補助科目
                if (hojoResult.Status == BusinessStatus.Error)
                {
                    return hojoResult;
                }
                this.HojoList.Clear();
                this.HojoList.AddRange(hojoResult.Target);

                // 部門
                if (buResult.Status == BusinessStatus.Error)
                {
                    return buResult;
                }
                // The department list is refilled before the batch setting below reads it.
                this.BuList.Clear();
                this.BuList.AddRange(buResult.Target);
                // 配賦登録情報の参照先部門情報を取得する
                if (this.Comp.BuManageMode != BuManageMode.NotManage && this.InputController.BatchSettingEntity != null)
                {
                    // When departments are managed, the batch setting entity receives only the
                    // departments whose lock type is None.
                    this.InputController.BatchSettingEntity.UpdateMaster(this.BuList.FindAll(bu => bu.BuLockType == MasterLockType.None));
                }

                // 管理
                if (mgrResult.Status == BusinessStatus.Error)
                {
                    return mgrResult;
                }
                this.m_MgrList.Clear();
                this.m_MgrList.AddRange(mgrResult.Target);
                // 配賦登録情報の参照先管理情報を取得する
                if (this.Comp.BuManageMode == BuManageMode.NotManage && this.InputController.BatchSettingEntity != null)
                {
                    // When departments are not managed, the batch setting entity receives the
                    // unlocked management entries instead, so only one of the two updates runs.
                    this.InputController.BatchSettingEntity.UpdateMaster(this.m_MgrList.FindAll(mgr => mgr.MgrLockType == MasterLockType.None));
                }
                
                // 備考定型
                if (remResult.Status == BusinessStatus.Error)
                {
                    return remResult;
                }
                // Reference lists are refilled in place, in the same way as the other shared
                // lists.
                this.m_RemList.Clear();
                this.m_RemList.AddRange(remResult.Target);

                // 定型摘要
                if (paperTitleResult.Status == BusinessStatus.Error)
                {
                    return paperTitleResult;
                }
                // The standard description list is refilled in place.
                this.m_PaperTitleList.Clear();
                this.m_PaperTitleList.AddRange(paperTitleResult.Target);

                // 配賦基準
                if (allocationBasisResult.Status == BusinessStatus.Error)
                {
                    return allocationBasisResult;
                }
                // The allocation basis list is refilled in place.
                this.m_AllocationBasisList.Clear();
                this.m_AllocationBasisList.AddRange(allocationBasisResult.Target);

                // 試算表マスタのフォーマット情報を取得
                trialBalanceTableResult = trialBalancePatternApi.EndGet(trialBalancePatternSyncResult);
                // The format result is ended last. The patterns are joined with KmkList and
                // HojoList next, so those lists must already have been refilled above.
                if (trialBalanceTableResult.Status == BusinessStatus.Error)
                {
                    return trialBalanceTableResult;
                }

                // The fetched pattern replaces the one from the constructor, and the
                // InputController receives the same object. Rows of type Kmk that have neither an
                // account nor a sub-account are then removed from it.
                TrialBalancePattern = trialBalanceTableResult.Target;
                this.InputController.TrialBalancePattern = this.TrialBalancePattern;

                // 取得した試算表明細情報に科目・補助科目情報を補完する
                BETrialBalanceItem.Join(TrialBalancePattern.Item, KmkList, HojoList);

                // 通常明細で科目・補助科目が未設定の明細は取得しない
                TrialBalancePattern.Item.RemoveAll(item =>
                    item.DisplayItemType == DisplayItemType.Kmk &&
                    BEKmk.IsNullOrEmpty(item.Kmk) &&
                    BEHojoSimple.IsNullOrEmpty(item.Hojo));

                // パターンビューの編集でマスターを参照できるように、取得したマスターを渡しておく
                this.Masters.Initialize(KmkList, HojoList, BuList, m_TaxClassList, this.TrialBalancePattern, m_MgrList, m_AllocationBasisList);

                // 入力フォームへマスターをセットする
                this.InputController.InputForm.InitializeEntities();
            }
            finally
            {
                // The saved cursor is restored even after an early error return.
                Cursor.Current = oldCursor;
            }

            // The load reaches this point only when every result was free of errors.
            return new BusinessResult();
        }

        /// <summary>
        /// 関連エンティティデータを取得します。
        /// </summary>
        protected override void LoadRelativeEntities()
        {
            // The base class loads its data first, and this class's reload follows it.
            base.LoadRelativeEntities();

            // The base load runs first, and then the related masters are refreshed without the
            // fixed ones.
            var syncProcessResult = this.LoadRelationalEntities(false);
            // An error is only reported; the list stays open.
            if (syncProcessResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, syncProcessResult, this.InputController.ProgramName);
            }
        }

        /// <summary>
        /// 検索条件ダイアログを開きます。
        /// </summary>
        /// <returns>検索を実行する場合はTrue</returns>
        protected override bool ShowSearchDialog()
        {
            // The dialog is labelled with the pattern name field and returns a
            // BEAllocationPatternCondition.
            using (var dialog = new AllocationSearchConditionDialog<BEAllocationPatternCondition>("配賦パターン名"))
            {
                if (dialog.ShowDialog(this.m_MainForm) != DialogResult.OK)
                {
                    // A cancel leaves m_SearchCondition unchanged and stops the search.
                    return false;
                }

                // The condition is read before the dialog is disposed and is kept for
                // FindEntitiesBySearch.
                this.m_SearchCondition = dialog.Condition;
            }
            // True tells the base class to go on with FindEntitiesBySearch.
            return true;
        }

        /// <summary>
        /// 格納済みの検索情報、または、検索ダイアログに入力された情報を条件にデータリストを取得します。
        /// </summary>
        protected override void FindEntitiesBySearch()
        {
            // 配賦パターンの取得
            var result = TORMETO.Acc.ClientProxy.CPAllocationPatternFactory.Create().Find(this.ClientInfo.CallerId, this.m_SearchCondition);
            // The stored condition is sent unchanged; on error the earlier search results stay.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, result, this.ClientInfo.Caption);
                return;
            }

            // The search results are not filtered by lock type, unlike the list built in PreLoad
            // and Refresh.
            this.SearchedEntities.Clear();
            this.SearchedEntities.AddRange(result.Target);

            // The results are shown first and then sorted through ListItems.
            this.ShowSearchResult();

            this.ListItems.Sort(this.SearchedEntities);
        }

        /// <summary>
        /// 配賦パターンを検索します。
        /// </summary>
        /// <param name="code">配賦パターンコード</param>
        /// <param name="entity">該当配賦パターン、該当なしの場合はNULL</param>
        /// <returns>処理を継続する場合はTrue　継続しない場合はFalse</returns>
        protected override bool FindEntityByCode(string code, out BEAllocationPattern entity)
        {
            // entity is set to null first, so every return path leaves it defined.
            entity = null;
            var cond = new BEAllocationPatternCondition()
            {
                Code = code,
            };

            // Only the first pattern returned for the code is looked at.
            var result = TORMETO.Acc.ClientProxy.CPAllocationPatternFactory.Create().Find(this.ClientInfo.CallerId, cond);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.ListForm, result, this.ClientInfo.Caption);
                return false;
            }

            // A pattern that has any locked department, account or management master is treated as
            // not found, which matches the list filter.
            if (result.Target.Count > 0)
            {
                var found = result.Target[0];
                if (found.KmkLockType == MasterLockType.None
                    && found.MgrLockType == MasterLockType.None
                    && found.BuLockType == MasterLockType.None)
                { 
                    entity = found;
                }
            }
            // True is returned even when nothing matched; the caller tells the cases apart by
            // whether entity is null.
            return true;
        }

        #endregion

    }
}
