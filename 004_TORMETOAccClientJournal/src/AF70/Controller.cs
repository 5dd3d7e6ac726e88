/*
 * Drives a payroll journal screen. Loading syncs the master caches, reads the payroll journal
 * rows, and reads the master lists from client proxies. It then refuses to start when any loaded
 * account, office or department is reference-locked, and finally applies the user profile before
 * the base load runs. Saving goes through Modify, which sends only rows with a debit or credit
 * account, then reloads the list and pads it to 100 rows. Output writes two fixed-width text
 * files: PHA holds journal rows and PHB holds office and department pairs. Both files are prepared
 * first, then filled, finalized and closed in order inside a wait dialog callback.
 */
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.OutputTools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.AF70
{
    /// <summary>
    /// 給与仕訳取込のコントローラークラスです。
    /// </summary>
    internal class Controller : OutputController
    {
        /// <summary>
        /// テキスト作成時の出力進捗用、ステータスオブジェクト
        /// </summary>
        private class OutputWorkerState
        {
            /// <summary>
            /// Created and prepared in CreateTextFile, then filled, finalized and closed by
            /// CreateTextFileAsync.
            /// </summary>
            public TextFileCreator TextFileCreator { get; set; }
            public System.Windows.Forms.Form Owner { get; set; }
            public bool IsExistData { get; set; }
            /// <summary>
            /// Fixed-width layouts for this state's file. For PHA, index 0 is the header layout and
            /// index 1 the data layout. For PHB, index 0 is the data layout.
            /// </summary>
            public List<List<TextItem>> TextItemsList { get { return m_TextItemsList; } set { m_TextItemsList = value; } }
            private List<List<TextItem>> m_TextItemsList = new List<List<TextItem>>();
        }

        /// <summary>
        /// メインフォーム
        /// </summary>
        private MainForm m_MainForm;
        /// <summary>
        /// Exclusive record returned with the payroll journal fetch. It stays null until
        /// LoadJournalPay succeeds, and Unlock does nothing while it is null.
        /// </summary>
        private TORMETO.BaseFramework.BEExclusiveRecord m_ExclusiveRecord;

        /// <summary>
        /// 条件ダイアログを取得します。
        /// </summary>
        protected override TORMETO.UITools.TormetoConditionDialog ConditionDialog
        {
            // No condition dialog is supplied; only the output condition dialog below returns an
            // instance.
            get { return null; }
        }

        /// <summary>
        /// 出力条件ダイアログを取得します。
        /// </summary>
        protected override TORMETO.UITools.TormetoOutputConditionDialog OutputConditionDialog
        {
            get
            {
                // Each read of this property builds a new dialog instance rather than reusing one.
                return new TORMETO.UITools.TormetoOutputConditionDialog();
            }
        }

        /// <summary>
        /// 主テーブルを取得、設定します。
        /// </summary>
        internal ClTools.JournalMasters Masters { get; set; }
        /// <summary>
        /// 会社定義情報を取得します。
        /// </summary>
        internal BusinessEntity.BEComp Comp { get; private set; }
        /// <summary>
        /// 科目情報のリストを取得します。
        /// </summary>
        internal List<BusinessEntity.BEKmk> KmkList { get; private set; }
        /// <summary>
        /// 補助科目情報のリストを取得します。
        /// </summary>
        internal List<BusinessEntity.BEHojo> HojoList { get; private set; }
        /// <summary>
        /// 部門情報のリストを取得します。
        /// </summary>
        internal List<BusinessEntity.BEBu> BuList { get; private set; }
        /// <summary>
        /// 事業所情報のリストを取得します。
        /// </summary>
        internal List<BusinessEntity.BEMgr> MgrList { get; private set; }
        /// <summary>
        /// 税区分情報のリストを取得します。
        /// </summary>
        internal List<BusinessEntity.BETaxClass> TaxList { get; private set; }
        /// <summary>
        /// 科目属性グループ情報のリストを取得します。
        /// </summary>
        internal List<BusinessEntity.BEKmkAttributeGroup> KmkAttributeGroupList { get; private set; }

        /// <summary>
        /// 給与仕訳情報のリストを取得、設定します。
        /// </summary>
        internal List<BusinessEntity.BEJournalPay> JournalPayList { get; set; }

        /// <summary>
        /// 出力用の給与仕訳情報のリストを取得、設定します。
        /// </summary>
        internal List<BusinessEntity.BEJournalPay> OutputEntity { get; set; }

        /// <summary>
        /// 出力ディレクトリパスを取得、設定します。
        /// </summary>
        internal string OutputFolderPath { get; set; }

        /// <summary>
        /// 給与仕訳取込の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm">画面情報</param>
        public Controller(MainForm mainForm)
            : base(mainForm)
        {
            // Masters is not assigned here, so a caller must set it before LoadMaster calls
            // Initialize on it. Every list starts empty so the later Clear and AddRange calls
            // always have a target.
            m_MainForm = mainForm;
            this.Comp = new BusinessEntity.BEComp();
            this.KmkList = new List<BusinessEntity.BEKmk>();
            this.HojoList = new List<BusinessEntity.BEHojo>();
            this.BuList = new List<BusinessEntity.BEBu>();
            this.MgrList = new List<BusinessEntity.BEMgr>();
            this.TaxList = new List<BusinessEntity.BETaxClass>();
            this.KmkAttributeGroupList = new List<BusinessEntity.BEKmkAttributeGroup>();
            this.JournalPayList = new List<BusinessEntity.BEJournalPay>();
            this.OutputEntity = new List<BusinessEntity.BEJournalPay>();
        }

        /// <summary>
        /// 給与仕訳取込を起動する。
        /// </summary>
        /// <returns>リロード結果</returns>
        public override bool Load()
        {
            // Steps run in a fixed order and stop at the first failure. Caches are synced before
            // the reads that ask for cached data with ByCache, and the payroll rows load before
            // the masters.
            if (!this.SyncCacheMasters(true))
            {
                //マスターのキャッシュが作られていない場合は強制終了。
                return false;
            }

            if (!this.LoadJournalPay())
            {
                //給与仕訳の取得に失敗した場合は強制終了。
                return false;
            }

            // Boot mode is the only path that also fetches the company definition, tax classes and
            // attribute groups.
            if (!this.LoadMaster(true))
            {
                //主テーブルの取得に失敗した場合は強制終了。
                return false;
            }

            //使用可能でない主科目がいた場合は強制終了。
            if (KmkList.Exists(kmk => kmk.KmkLockType == BusinessEntity.MasterLockType.Reference))
            {
                // KmkList has already been narrowed to accounts usable in journals, so only those
                // are checked for a Reference lock. Offices and departments below follow the same
                // rule, each with its own message.
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this.MainForm, "利用できない主科目があるため、処理を起動できません。", this.ClientInfo.Caption);
                return false;
            }
            //使用可能でない事業所者がいた場合は強制終了。
            if (MgrList.Exists(mgr => mgr.MgrLockType == BusinessEntity.MasterLockType.Reference))
            {
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this.MainForm, Acc.ClCommon.ExclamationMessage.StartUpExistLockMgr, this.ClientInfo.Caption);
                return false;
            }
            //使用可能でない部門がいた場合は強制終了。
            if (BuList.Exists(bu => bu.BuLockType == BusinessEntity.MasterLockType.Reference))
            {
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this.MainForm, Acc.ClCommon.ExclamationMessage.StartUpExistLockBu, this.ClientInfo.Caption);
                return false;
            }

            //プロファイルの取得
            this.LoadProfile();

            // Profile values are applied to the form before the base load runs, and the base
            // result becomes this method's result.
            return base.Load();
        }

        /// <summary>
        /// 給与仕訳を取得する。
        /// </summary>
        /// <returns>取得の成否</returns>
        public bool LoadJournalPay()
        {
            // The result carries both the payroll rows and the exclusive record that Unlock later
            // releases.
            var findResult = Acc.ClientProxy.CPJournalPayFactory.Create().Get(this.ClientInfo.CallerId, true);
            if (findResult.Status == BaseFramework.BusinessStatus.Error)
            {
                TORMETO.UITools.TormetoBusinessErrorBox.Show(this.MainForm, findResult, this.ClientInfo.Caption);
                return false;
            }

            // The existing list is cleared and refilled rather than reassigned, so anything
            // holding this list instance sees the new rows.
            this.JournalPayList.Clear();
            this.JournalPayList.AddRange(findResult.Target);
            // Pads the loaded rows with blank entries up to 100.
            this.CreateInitializeData(this.JournalPayList);

            // Set only after a successful fetch; on error the method returns first and the
            // previous record is kept.
            this.m_ExclusiveRecord = findResult.ExclusiveRecord;

            return true;
        }

        /// <summary>
        /// 主テーブルを取得する。
        /// </summary>
        /// <param name="boot">起動時か操作時か</param>
        /// <returns>取得の成否</returns>
        public bool LoadMaster(bool boot)
        {
            // Proxies are created up front so each Begin call is matched by an End call on the
            // same instance.
            var kmkCp = Acc.ClientProxy.CPKmkFactory.Create();
            var hojoCp = Acc.ClientProxy.CPHojoFactory.Create();
            var buCp = Acc.ClientProxy.CPBuFactory.Create();
            var taxCp = Acc.ClientProxy.CPTaxClassFactory.Create();
            var mgrCp = Acc.ClientProxy.CPMgrFactory.Create();
            var atrCp = Acc.ClientProxy.CPKmkAttributeGroupFactory.Create();

            System.IAsyncResult compResult = null;
            BaseFramework.BusinessEntityResult<List<BusinessEntity.BETaxClass>> taxResult = null;
            IAsyncResult atrResult = null;
            BaseFramework.BusinessEntityResult<List<BusinessEntity.BEKmkAttributeGroup>> atrBResult = null;

            // The company cache is read synchronously first because the attribute group query
            // needs Comp.ProductType.
            if (boot)
            {
                var result = Acc.ClientProxy.CPCompFactory.Create().GetCache(this.ClientInfo.CallerId);
                if (result.Status == BaseFramework.BusinessStatus.Error)
                {
                    TORMETO.UITools.TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                    return false;
                }
                this.Comp = result.Target;

                // compResult holds the tax-class find. Both boot-only finds run alongside the four
                // finds started below.
                compResult = taxCp.BeginFind(this.ClientInfo.CallerId,
                    new BusinessEntity.BETaxClassCondition() { ByCache = true }, null, null);

                atrResult = atrCp.BeginFind(this.ClientInfo.CallerId,
                    new BusinessEntity.BEKmkAttributeGroupCondition() { ProductType = this.Comp.ProductType, ByCache = true, Rank = 1 }, null, null);
            }

            // All four finds are started before any EndFind, so they overlap; each EndFind then
            // waits for its own result.
            var kmkResult = kmkCp.BeginFind(this.ClientInfo.CallerId,
                new BusinessEntity.BEKmkCondition() { RequireWindLock = false, UseMode = true, RequireMemo = false, KmkGroupLevel = BusinessEntity.KmkGroupLevel.None, ByCache = true }, null, null);
            var hojoResult = hojoCp.BeginFind(this.ClientInfo.CallerId,
                new BusinessEntity.BEHojoCondition() { ByCache = true }, null, null);
            var buResult = buCp.BeginFind(this.ClientInfo.CallerId,
                new BusinessEntity.BEBuCondition() { ByCache = true }, null, null);
            var mgrResult = mgrCp.BeginFind(this.ClientInfo.CallerId,
                new BusinessEntity.BEMgrCondition() { ByCache = true }, null, null);

            var kmkFindResult = kmkCp.EndFind(kmkResult);
            var hojoFindResult = hojoCp.EndFind(hojoResult);
            var buFindResult = buCp.EndFind(buResult);
            var mgrFindResult = mgrCp.EndFind(mgrResult);

            // On a non-boot call these handles are null, so taxResult and atrBResult stay null.
            if (compResult != null)
            {
                taxResult = taxCp.EndFind(compResult);
            }
            if (atrResult != null)
            {
                atrBResult = atrCp.EndFind(atrResult);
            }

            // Null results from skipped boot-only finds pass the null check. The first error is
            // shown and the method returns before any list is cleared, so a failed reload leaves
            // the previous lists in place.
            var results = new List<BaseFramework.BusinessResult>();
            results.Add(kmkFindResult);
            results.Add(hojoFindResult);
            results.Add(buFindResult);
            results.Add(mgrFindResult);
            results.Add(taxResult);
            results.Add(atrBResult);
            foreach (var result in results)
            {
                if (result != null && result.Status == BaseFramework.BusinessStatus.Error)
                {
                    TORMETO.UITools.TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                    return false;
                }
            }

            KmkList.Clear();
            // Only accounts carrying the 仕訳使用可 expansion flag are kept, so the lock check in Load
            // and the Masters lookups see just those.
            KmkList.AddRange(kmkFindResult.Target.FindAll(kmk => kmk.IsExpansionType(BusinessEntity.KmkExpansionFlags.仕訳使用可)));
            HojoList.Clear();
            HojoList.AddRange(hojoFindResult.Target);
            BuList.Clear();
            BuList.AddRange(buFindResult.Target);

            // On non-boot calls the tax and attribute group lists keep what the last boot call
            // loaded.
            if (taxResult != null)
            {
                this.TaxList.Clear();
                this.TaxList.AddRange(taxResult.Target);
            }

            if (atrBResult != null)
            {
                this.KmkAttributeGroupList.Clear();
                this.KmkAttributeGroupList.AddRange(atrBResult.Target);
            }

            MgrList.Clear();
            MgrList.AddRange(mgrFindResult.Target);
            // The fifth argument is passed as null. TaxList here is whatever the last boot call
            // loaded.
            this.Masters.Initialize(KmkList, HojoList, BuList, TaxList, null, MgrList);

            //読み込んだマスターのデータを画面に初期設定する
            this.m_MainForm.InitializeDialog();

            return true;
        }

        /// <summary>
        /// マスターキャッシュを同期する。
        /// </summary>
        /// <param name="isBoot"></param>
        /// <returns>同期の成否</returns>
        public bool SyncCacheMasters(bool isBoot)
        {
            var compCp = Acc.ClientProxy.CPCompFactory.Create();
            var kmkCp = Acc.ClientProxy.CPKmkFactory.Create();
            var hojoCp = Acc.ClientProxy.CPHojoFactory.Create();
            var buCp = Acc.ClientProxy.CPBuFactory.Create();
            var mgrCp = Acc.ClientProxy.CPMgrFactory.Create();

            //Async
            System.IAsyncResult compResult = null;
            // The company cache is synced only at boot; the other four syncs are started in every
            // mode and run concurrently.
            if (isBoot)
            {
                compResult = compCp.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            }
            var kmkResult = kmkCp.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            var hojoResult = hojoCp.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            var buResult = buCp.BeginSyncCache(this.ClientInfo.CallerId, null, null);
            var mgrResult = mgrCp.BeginSyncCache(this.ClientInfo.CallerId, null, null);

            // Stays null on non-boot calls and is then skipped by the null check below.
            BaseFramework.BusinessResult compSyncResult = null;
            if (isBoot)
            {
                compSyncResult = compCp.EndSyncCache(compResult);
            }
            var kmkCacheSyncResult = kmkCp.EndSyncCache(kmkResult);
            var hojoCacheSyncResult = hojoCp.EndSyncCache(hojoResult);
            var buCacheSyncResult = buCp.EndSyncCache(buResult);
            var mgrCacheSyncResult = mgrCp.EndSyncCache(mgrResult);

            var results = new List<BaseFramework.BusinessResult>();
            results.Add(compSyncResult);
            results.Add(kmkCacheSyncResult);
            results.Add(hojoCacheSyncResult);
            results.Add(buCacheSyncResult);
            results.Add(mgrCacheSyncResult);
            // Only the first error found is shown, and later results are not reported.
            foreach (var result in results)
            {
                if (result != null && result.Status == BaseFramework.BusinessStatus.Error)
                {
                    TORMETO.UITools.TormetoBusinessErrorBox.Show(this.MainForm, result, this.ClientInfo.Caption);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 給与仕訳を変更する。
        /// </summary>
        /// <param name="target">変更対象</param>
        /// <returns>再描画の成否</returns>
        public bool Modify(List<BusinessEntity.BEJournalPay> target)
        {
            // Kept so the finally block restores the cursor whether the update fails, returns
            // early or throws.
            var oldCurosr = this.m_MainForm.Cursor;
            try
            {
                this.m_MainForm.Cursor = Cursors.WaitCursor;

                // 給与仕訳情報を更新する。
                var modifyTarget = this.AdjustData(target);

                // Only the rows picked by AdjustData are sent. On success the returned rows
                // replace JournalPayList and are padded again before the form redraws.
                var findResult = Acc.ClientProxy.CPJournalPayFactory.Create().Modify(this.ClientInfo.CallerId, modifyTarget);
                if (findResult.Status == BaseFramework.BusinessStatus.Error)
                {
                    TORMETO.UITools.TormetoBusinessErrorBox.Show(this.MainForm, findResult, this.ClientInfo.Caption);
                    return false;
                }

                this.JournalPayList.Clear();
                this.JournalPayList.AddRange(findResult.Target);
                this.CreateInitializeData(this.JournalPayList);

                //給与仕訳を再描画する。
                this.m_MainForm.InitializeEntity();

                return true;
            }
            finally
            {
                this.m_MainForm.Cursor = oldCurosr;
            }
        }

        /// <summary>
        /// 指定されたリストに、残りの行数分の新規行を挿入する。
        /// </summary>
        /// <param name="target">対象リスト</param>
        private void CreateInitializeData(List<BusinessEntity.BEJournalPay> target)
        {
            // Example: 37 rows gives addCount 63, so 63 blank entries are added. At 100 or more
            // rows addCount is zero or negative, and the loop adds nothing.
            var addCount = 100 - target.Count;
            for (var addLoop = 0; addLoop < addCount; addLoop++)
            {
                target.Add(new BusinessEntity.BEJournalPay());
            }
            // Called after padding so the blank rows are included.
            target.SetLineNumber();
        }

        /// <summary>
        /// 入力データを更新(存在チェック・採番)する。
        /// </summary>
        /// <param name="target">対象データ</param>
        internal List<BusinessEntity.BEJournalPay> AdjustData(List<BusinessEntity.BEJournalPay> target)
        {
            // 処理対象のデータを抽出
            var addEntities = new List<BusinessEntity.BEJournalPay>();
            // Builds a new list in input order and leaves the target list unchanged. A row is kept
            // if either account id is nonzero; for example, a row with DrKmkId 0 and CrKmkId 5 is
            // still sent.
            target.ForEach(entity =>
                {
                    // 借方科目ID、貸方科目IDが０でないデータを対象とする。
                    if (entity.DrKmkId != 0 || entity.CrKmkId != 0)
                    {
                        addEntities.Add(entity);
                    }
                });

            return addEntities;
        }

        /// <summary>
        /// 解除処理。
        /// </summary>
        public void Unlock()
        {
            // 排他レコードが存在しない場合は処理しない。
            if (this.m_ExclusiveRecord == null)
            {
                return;
            }

            // A failed unlock only shows an error box, and the record reference is left as it is.
            var unlockResult = Acc.ClientProxy.CPAccExclusiveRecordFactory.Create().Unlock(this.ClientInfo.CallerId, this.m_ExclusiveRecord);
            if (unlockResult.Status == BaseFramework.BusinessStatus.Error)
            {
                TORMETO.UITools.TormetoBusinessErrorBox.Show(this.m_MainForm, unlockResult, this.ClientInfo.Caption);
            }
        }

        /// <summary>
        /// プロファイルを読み込む。
        /// </summary>
        public void LoadProfile()
        {
            // Settings live in a roaming user profile section named by the program id. The profile
            // is disposed when the block ends.
            using (var profile = BaseFramework.ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                var sectionName = this.ClientInfo.ProgramId;
                // true and an empty string are the fallback values passed to the getters.
                this.m_MainForm.ConfirmSave = profile.Sections[sectionName].Entries["ConfirmSave"].GetBool(true);
                this.m_MainForm.DialogPathSetText = profile.Sections[sectionName].Entries["Path"].GetString(string.Empty);
            }
        }

        /// <summary>
        /// プロファイルを保存する。
        /// </summary>
        public void SaveProfile()
        {
            using (var profile = BaseFramework.ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                var sectionName = this.ClientInfo.ProgramId;
                // Writes the same two entries LoadProfile reads, and Save then persists them.
                profile.Sections[sectionName].Entries["ConfirmSave"].SetBool(this.m_MainForm.ConfirmSave);
                profile.Sections[sectionName].Entries["Path"].SetString(this.m_MainForm.DialogPathSetText);
                profile.Save();
            }
        }

        /// <summary>
        /// テキストファイル作成処理
        /// </summary>
        /// <param name="parent">親画面を表すインスタンス。</param>
        public override void CreateTextFile(Form parent)
        {
            // Masters are refreshed through the non-boot path, so tax classes and attribute groups
            // keep their boot values.
            this.SyncCacheMasters(false);
            this.LoadMaster(false);

            // Holds one state per output file, PHA first and PHB second. CreateTextFileAsync
            // relies on that order.
            var workerStateList = new List<OutputWorkerState>();

            //出力処理前バリデートは行わない

            for (int outputFileLoop = 0; outputFileLoop < 2; outputFileLoop++)
            {
                //TextFileCreatorの設定
                var creator = new TextFileCreator();
                creator.Document = new OutputDocument();
                creator.DocumentHeader = new TORMETO.OutputTools.OutputDocumentHeader();
                creator.DocumentHeader.KoyomiMode = TORMETO.BaseFramework.KoyomiMode.Seireki;
                creator.DocumentHeader.OutputType = TORMETO.BaseFramework.OutputType.Create;
                creator.DocumentHeader.TextFileSeparator = TORMETO.BaseFramework.TextFileSeparator.Fixed;
                // Pass 0 builds the PHA file and pass 1 the PHB file. The extension text is
                // appended directly to the company code, so the file name is Comp.Code immediately
                // followed by that text, inside OutputFolderPath.
                var type = outputFileLoop == 0
                    ? TORMETO.Acc.BusinessEntity.TermTool.GetEnumFieldText(typeof(Extend), Extend.PHA)
                    : TORMETO.Acc.BusinessEntity.TermTool.GetEnumFieldText(typeof(Extend), Extend.PHB);
                creator.DocumentHeader.FilePath = System.IO.Path.Combine(this.OutputFolderPath, this.Comp.Code + type);

                // If either document fails to prepare, nothing is written at all. When the second
                // one fails, the first creator has already been prepared, and this path closes it
                // before returning.
                if (!creator.PrepareDocument(parent, null))
                {
                    workerStateList.ForEach(s => s.TextFileCreator.Close());
                    return;
                }

                var st = new OutputWorkerState();
                st.TextFileCreator = creator;
                // The layout is chosen by pass so each state carries the formats its records are
                // built from.
                st.TextItemsList = outputFileLoop == 0 ? this.CreateTextFormatPHA() : this.CreateTextFormatPHB();

                workerStateList.Add(st);
            }

            // ShowDialog runs CreateTextFileAsync with workerStateList as its state. AddOutputTask
            // is called after the dialog closes.
            using (var waitDialog = new UITools.WaitDialog())
            {
                waitDialog.Tag = BaseFramework.OutputMethodType.File;
                waitDialog.ProgressBarVisible = true;
                waitDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                waitDialog.ExecuteState = workerStateList;
                waitDialog.Callback = this.CreateTextFileAsync;

                waitDialog.ShowDialog(parent);

                this.AddOutputTask(waitDialog);
            }
        }

        /// <summary>
        /// テキストファイル作成実施
        /// </summary>
        /// <param name="context">進捗ダイアログへの情報を設定するクラス。</param>
        /// <param name="callbackState">状態を含むオブジェクト。</param>
        private void CreateTextFileAsync(TORMETO.UITools.WaitContext context, object callbackState)
        {
            // outputLoop counts files as they finish: 0 selects the PHA state and 1 the PHB state,
            // matching the list order.
            var stateList = (List<OutputWorkerState>)callbackState;

            //DocumentにAddRecords
            var outputLoop = 0;
            foreach (var state in stateList)
            {
                // A cancel between files closes the current creator and those not yet written. Any
                // files already written stay as they are.
                if (context.Cancel)
                {
                    for (var i = outputLoop; i < stateList.Count; i++) stateList[i].TextFileCreator.Close();
                    return;
                }
                var outputList = new List<BEPayJournalOutputEntity>();
                var document = state.TextFileCreator.Document as OutputDocument;

                // The header gets OutputEntity.Count as its row count, and each OutputEntity row
                // becomes one data record. OutputEntity must therefore be filled before output
                // starts.
                if (outputLoop == 0)
                {
                    //PHAレコードの作成
                    outputList.Add(document.ConvertForPrint_PHAHeader(this.Comp, this.OutputEntity.Count, state.TextItemsList[0]));

                    for (int loop = 0; loop < this.OutputEntity.Count; loop++)
                    {
                        var journalPay = this.OutputEntity[loop];

                        // Each data record uses the Masters lookups and the data layout at index
                        // 1.
                        outputList.Add(document.ConvertForPrint_PHAData(journalPay, this.Masters, state.TextItemsList[1]));
                    }

                    document.AddRecords(outputList);
                }
                else if (outputLoop == 1)
                {
                    //部門と、部門の所属する事業所をペアにする
                    var mgrAndBuListDict = new Dictionary<BusinessEntity.BEMgr, List<BusinessEntity.BEBu>>();
                    // Each office maps to the departments whose MgrId equals its Id. A department
                    // matching no office in MgrList yields no PHB record, and neither does an
                    // office with no departments.
                    MgrList.ForEach(mgr => { mgrAndBuListDict.Add(mgr, BuList.FindAll(bu => bu.MgrId == mgr.Id)); });

                    //PHBレコードの作成
                    foreach (var mgrAndBuList in mgrAndBuListDict)
                    {
                        mgrAndBuList.Value.ForEach(bu =>
                            {
                                // Every PHB record is built from an office, one of its departments
                                // and the single data layout.
                                outputList.Add(document.ConvertForPrint_PHB(mgrAndBuList.Key, bu, state.TextItemsList[0]));
                            });
                    }

                    document.AddRecords(outputList);
                }

                // This second cancel check sits between building the records and writing them, so
                // a cancel during record building writes nothing for this file.
                if (context.Cancel)
                {
                    for (var i = outputLoop; i < stateList.Count; i++) stateList[i].TextFileCreator.Close();
                    return;
                }
                state.TextFileCreator.ExecuteCurrentDocument();

                // If finalizing fails, the remaining files are skipped. This creator and the
                // remaining ones are closed on that path.
                var commitResult = state.TextFileCreator.FinalizeDocument();
                if (commitResult.Status == BaseFramework.BusinessStatus.Error)
                {
                    // The error message is passed to the context to be shown when the dialog
                    // finishes.
                    context.SetErrorOnFinish(commitResult.ErrorMessage, this.ClientInfo.Caption);
                    for (var i = outputLoop; i < stateList.Count; i++) stateList[i].TextFileCreator.Close();
                    return;
                }

                // The operation log is written only once, after the second file is finalized, and
                // records the output folder.
                ++outputLoop;
                if (outputLoop == 2)
                {
                    ClTools.AccOperationLog.Write(this.ClientInfo.CallerId, new BaseFramework.BEOperationLog
                    {
                        Type = BaseFramework.OperationLogType.Print,
                        Summary = string.Format("給与仕訳を[{0}]に作成", this.OutputFolderPath)
                    });
                }

                // On success each creator is closed right after its own file. That is why the
                // cancel and error paths close only from the current index onward.
                state.TextFileCreator.Close();
            }
        }

        /// <summary>
        /// PHAテキストファイル項目書式を取得する
        /// </summary>
        /// <returns>PHAテキストファイル項目書式コレクション</returns>
        private List<List<TextItem>> CreateTextFormatPHA()
        {
            // Header layout first, data layout second; CreateTextFileAsync reads them by these
            // indexes.
            var textItemsList = new List<List<TextItem>>();

            //○ データヘッダ部のフォーマット
            var headerItems = new List<TextItem>();
            // The declared widths of the header fields add up to 65.
            headerItems.Add(new TextItem("CompCode", 4));
            headerItems.Add(new TextItem("CompName", 40));
            headerItems.Add(new TextItem("OperationCode", 2, TextItemType.Number));
            headerItems.Add(new TextItem("CreateDate", 8, TextItemType.Number));
            headerItems.Add(new TextItem("DenpNum", 5, TextItemType.Number));
            headerItems.Add(new TextItem("InputRowCount", 3, TextItemType.Number));
            headerItems.Add(new TextItem("InputProgramClass", 2));
            headerItems.Add(new TextItem("IdentifyApplication", 1, TextItemType.Number));
            textItemsList.Add(headerItems);

            //○ データ部のフォーマット
            var dataItems = new List<TextItem>();
            dataItems.Add(new TextItem("LineNumber", 3, TextItemType.Number));
            dataItems.Add(new TextItem("MgrCode", 3));
            dataItems.Add(new TextItem("BuCode", 6));
            dataItems.Add(new TextItem("TaxCalcMode", 1, TextItemType.Number));
            dataItems.Add(new TextItem("DrKmkCode", 10));
            dataItems.Add(new TextItem("DrKmkName", 14));
            dataItems.Add(new TextItem("DrHojoCode", 10));
            dataItems.Add(new TextItem("DrHojoName", 14));
            dataItems.Add(new TextItem("DrShoCode", 10));
            dataItems.Add(new TextItem("DrShoName", 14));

            dataItems.Add(new TextItem("DrTaxClassCode", 2));
            // Money fields are built by CreateDecimalTextItem with 0 as the last argument. The
            // credit block below mirrors this debit block field for field.
            dataItems.Add(ClCommon.ClTool.CreateDecimalTextItem("DrMoney", 12, 0));
            dataItems.Add(ClCommon.ClTool.CreateDecimalTextItem("DrTaxMoney", 11, 0));
            dataItems.Add(new TextItem("CrKmkCode", 10));
            dataItems.Add(new TextItem("CrKmkName", 14));
            dataItems.Add(new TextItem("CrHojoCode", 10));
            dataItems.Add(new TextItem("CrHojoName", 14));
            dataItems.Add(new TextItem("CrShoCode", 10));
            dataItems.Add(new TextItem("CrShoName", 14));

            dataItems.Add(new TextItem("CrTaxClassCode", 2));
            dataItems.Add(ClCommon.ClTool.CreateDecimalTextItem("CrMoney", 12, 0));
            dataItems.Add(ClCommon.ClTool.CreateDecimalTextItem("CrTaxMoney", 11, 0));
            textItemsList.Add(dataItems);

            return textItemsList;
        }

        /// <summary>
        /// PHBテキストファイル項目書式を取得する
        /// </summary>
        /// <returns>PHBテキストファイル項目書式コレクション</returns>
        private List<List<TextItem>> CreateTextFormatPHB()
        {
            // PHB has no header layout, so its only list sits at index 0.
            var textItemsList = new List<List<TextItem>>();
            //○ データ部のフォーマット
            var dataItems = new List<TextItem>();
            // The declared widths of these four fields add up to 89.
            dataItems.Add(new TextItem("MgrCode", 3));
            dataItems.Add(new TextItem("MgrName", 40));
            dataItems.Add(new TextItem("BuCode", 6));
            dataItems.Add(new TextItem("BuName", 40));
            textItemsList.Add(dataItems);

            return textItemsList;
        }


        /// <summary>
        /// Sets up a wait dialog with the same tag, marquee progress bar, state and callback that
        /// CreateTextFile assigns inline.
        /// </summary>
        private static UITools.WaitDialog CreateWaitDialog(BaseFramework.OutputMethodType methodType, object workerState, UITools.ExecuteCallback callback)
        {
            using (var waitDialog = new UITools.WaitDialog())
            {
                waitDialog.Tag = methodType;
                waitDialog.ProgressBarVisible = true;
                waitDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                waitDialog.ExecuteState = workerState;
                waitDialog.Callback = new UITools.ExecuteCallback(callback);

                return waitDialog;
            }
        }
    }
}
