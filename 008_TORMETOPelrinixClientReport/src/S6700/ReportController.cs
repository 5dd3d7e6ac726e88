/*
 * Drives the S6700 transfer report. It loads and adjusts saved search conditions, shows the
 * condition dialog, and fetches rows through the CPS6700 proxy for the on-screen view. It also
 * renders those rows as a general list, a continuous or single-sheet special form, an Excel file
 * or a PDF. Both data fetches shown here first synchronise the bank master cache through the
 * CPS1A00 proxy and stop on an error. Output settings live under a per-layout profile name from
 * CreateProfileName: SetOutputConditionProp picks and loads that profile, and ExecuteOutput and
 * ExportExcel save back to it. ExecuteOutput hands an OutputEngine to a wait dialog whose callback
 * turns each BES6700 row into S6700OutputEntity records in AddEntityList, and the account chosen
 * through GetKaisyaKoza is kept for GetBankAccountInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.ClientProxy;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System.IO;
using System.Xml.XPath;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using System.ComponentModel;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.Client.Report.S6700;
using TORMETO.EDocIntegration;

namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// ReportController の概要の説明です。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES6700Condition>
    {
        // ●	'Design Pattern': Reference the same instance from different threads of
        //      control rather than passing instance subsets 
        //      as arguments to pass, introducing copied instances
        class OutputWorkerState : PelrinixReportControllerBase<BES6700Condition>.OutputWorkerStateBase
        {
            /// <summary>
            /// Hides the base ViewDocument with the S6700 ViewDocument type. The getter casts
            /// whatever the base holds, so it only works while that object is the one
            /// CreateViewDocument below produces.
            /// </summary>
            public new ViewDocument ViewDocument
            {
                get
                {
                    return (ViewDocument)base.ViewDocument;
                }

                set
                {
                    base.ViewDocument = value;
                }
            }

            /// <summary>
            /// Only passes both arguments to the base. In this class the only creator is
            /// CreateDisplayViewState, which ExecuteOutput calls with the cloned condition and
            /// output condition.
            /// </summary>
            public OutputWorkerState(BES6700Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            { }

            /// <summary>
            /// Factory override that supplies the concrete ViewDocument, so that
            /// ReflectedViewDocument and the typed getter above can cast it back without failing.
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
        /// <summary>
        /// Typed wrapper over the base DisplayViewState. The cast holds because
        /// CreateDisplayViewState in this class always returns an OutputWorkerState; storing any
        /// other state type in the base would make this getter throw.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get
            {
                return (OutputWorkerState)base.DisplayViewState;
            }
            set
            {
                base.DisplayViewState = value;
            }
        }

        #region プロパティ
        #region ColorItemName プロパティ

        /// <summary>
        /// 色の項目名を取得します
        /// </summary>
        public override string ColorItemName
        {
            // Comma-separated colour item names, indexed by position from 0: 罫線 is 0, タイトル行 1, 明細行
            // 2, 別名／別計 4, 総合計 7 and マイナス値 8, and the empty slots keep later names at fixed
            // indexes. SetColor reads OutputCondition.ColorSetting with exactly these indexes, so
            // moving a name here shifts which colour each layout part gets.
            get { return "罫線,タイトル行,明細行,,別名／別計,,,総合計,マイナス値,,,,,,,"; }
        }
        #endregion ColorItemName プロパティ
        #region MainForm プロパティ

        /// <summary>
        /// MainForm を取得します
        /// </summary>
        public new MainForm MainForm
        {
            // Narrows the base MainForm to this report's MainForm type so that ShowCondition and
            // Close can be called directly.
            get { return (MainForm)base.MainForm; }
        }
        #endregion MainForm プロパティ
        /// <summary>
        /// Set only by GetKaisyaKoza when it is called with isFrom true and finds an account;
        /// GetBankAccountInfo reads it and needs it to be non-null before the transfer dialog
        /// opens.
        /// </summary>
        BEBankAccount BEBankAccountFrom { get; set; }
        #region LocalKozaCodeFrom プロパティ

        /// <summary>
        /// 
        /// </summary>
        public string LocalKozaCodeFrom
        {
            // The four Local... properties are plain pass-throughs to the m_Koza... fields below,
            // which start as empty strings rather than null, so readers can concatenate or compare
            // them without a null check.
            get
            {
                return this.m_KozaCodeFrom;
            }
            set
            {
                this.m_KozaCodeFrom = value;
            }
        }
        #endregion

        #region LocalKozaCodeTo プロパティ

        /// <summary>
        /// 
        /// </summary>
        public string LocalKozaCodeTo
        {
            get
            {
                return this.m_KozaCodeTo;
            }
            set
            {
                this.m_KozaCodeTo = value;
            }
        }
        #endregion

        #region LocalKozaMeiFrom プロパティ

        /// <summary>
        /// 
        /// </summary>
        public string LocalKozaMeiFrom
        {
            get
            {
                return this.m_KozaMeiFrom;
            }
            set
            {
                this.m_KozaMeiFrom = value;
            }
        }
        #endregion

        #region LocalKozaMeiTo プロパティ

        /// <summary>
        /// 
        /// </summary>
        public string LocalKozaMeiTo
        {
            get
            {
                return this.m_KozaMeiTo;
            }
            set
            {
                this.m_KozaMeiTo = value;
            }
        }
        #endregion

        #region private フィールド
        private string m_KozaCodeFrom = "";
        private string m_KozaCodeTo = "";
        private string m_KozaMeiFrom = "";
        private string m_KozaMeiTo = "";
        #endregion private フィールド
        #endregion プロパティ

        #region コンストラクタ
        /// <summary>
        /// 
        /// </summary>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // The condition dialog gets this controller so it can call back into it. The same
            // instance is later used as the owner window of the transfer-data dialog in
            // ShowCreateTransferDlg.
            this.m_ConditionDialog = new ConditionDialog(this);
        }
        #endregion コンストラクタ

        #region Load
        //=====================================================================
        /// <summary>
        /// 初期化時の処理
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        public override bool Load()
        {
            // 親クラスの処理を実行
            bool rtn = base.Load();

            //見た目と印刷内容を変更しないボタンなので、印刷イメージ、アウトプットプロパティ共に非表示にする
            ((PelrinixSimpleOutputConditionDialog)this.OutputConditionDialog).ColorButtonAllwaysHide = true;

            // Preview and PDF are offered, text-file output is not, and the header items are
            // locked while page numbering stays on. SetOutputConditionDialog reapplies the same
            // set after a profile may have replaced OutputCondition.
            this.OutputCondition.PreviewVisible = true;
            this.OutputCondition.PdfVisible = true;
            this.OutputCondition.TextFileVisible = false;

            this.OutputCondition.CompanyNameEnabled = false;
            this.OutputCondition.OutputDateEnabled = false;
            this.OutputCondition.TabularEnabled = false;
            this.OutputCondition.OutputUserEnabled = false;
            this.OutputCondition.PageNumEnabled = false;
            this.OutputCondition.OtherOutputCondition.IsPageNum = true;
            // The base result is returned unchanged, but the option flags above are applied
            // whether or not the base load succeeded.
            return rtn;
        }
        #endregion Load

        #region 検索条件制御
        //=====================================================================
        /// <summary>
        /// 検索条件をメモリ上にロードする
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        protected override bool InitializeConditionData()
        {
            // The base loads the stored conditions first; if that fails nothing is adjusted and
            // the failure is passed straight on.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            // Any loaded condition whose OutputDesignation is ReceAreai is reset to UnsetCondi, so
            // that designation never survives a reload. Conditions with other designations are
            // left untouched.
            foreach (BES6700Condition condition in this.ConditionCollection)
            {
                if (condition.OutputDesignation == BES6700.OutputDesignationType.ReceAreai)
                {
                    condition.OutputDesignation = BES6700.OutputDesignationType.UnsetCondi;
                }
            }
            // Reached only after the base load succeeded and every condition was checked.
            return true;
        }
        #endregion 検索条件制御

        #region その他のデータソース取得
        //=====================================================================
        /// <summary>
        /// 会社情報のデータソースを取得します
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        protected override BusinessEntityResult<System.Collections.Generic.List<TORMETO.Pelrinix.BusinessEntity.BEAMC>> GetAMC()
        {
            // Loads the application settings list through a fresh CPS6700 proxy, identified by
            // CallerId; SaveAMC below writes the same list back through the same kind of proxy.
            return CPS6700Factory.Create().LoadPelrinixApp(this.CallerId);
        }
        //=====================================================================
        /// <summary>
        /// 会社情報の保存を行います
        /// </summary>
        /// <param name="amcList"></param>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        protected override void SaveAMC(System.Collections.Generic.List<TORMETO.Pelrinix.BusinessEntity.BEAMC> amcList)
        {
            // Counterpart of GetAMC: writes the given list back through a new CPS6700 proxy for
            // the same CallerId.
            CPS6700Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }
        #endregion その他のデータソース取得

        #region 条件ダイアログ表示
        //=====================================================================
        /// <summary>
        /// 条件ダイアログを表示する
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        public override void ShowConditionDialog(Form parent)
        {

            // Modal; the condition dialog decides the report's whole lifetime at this point.
            DialogResult dr = this.ConditionDialog.ShowDialog(parent);
            // On OK the chosen conditions are shown on the main form before DisplayView fetches
            // and shows the data. Any other result, including closing the dialog, closes the main
            // form, so cancelling here ends the report window.
            if (dr == DialogResult.OK)
            {
                //検索条件表示
                this.MainForm.ShowCondition();

                this.DisplayView(parent);
            }
            else
            {
                this.MainForm.Close();
            }
        }
        #endregion 条件ダイアログ表示


        #region 表示データ
        #region 項目一覧
        //=====================================================================
        /// <summary>
        /// 項目一覧を作成する
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        protected override System.Collections.Generic.List<KomokuItem> GetKomokuColumnList()
        {
            // Column identifiers for the view, in display order: the tree and check columns first,
            // then bank, deposit type, payee, the amounts and the two trailing columns.
            return new System.Collections.Generic.List<KomokuItem>
            {
                new KomokuItem("TreeView"),
                new KomokuItem("Check"),
                new KomokuItem("KinyuKikanCode"),
                new KomokuItem("KinyuKikanMei"),
                new KomokuItem("YokinSyumoku"),
                new KomokuItem("ShiharaisakiMei"),
                new KomokuItem("FurikomiKingaku"),
                new KomokuItem("Tesuryo"),
                new KomokuItem("Gokei"),
                new KomokuItem("Furikomi"),
                new KomokuItem("Sonota"),
            };
        }
        //=====================================================================
        /// <summary>
        /// Key1 の項目一覧を作成する
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        protected override System.Collections.Generic.List<KomokuID> GetKey1IDList()
        {
            // This report defines no Key1, Key2, Key3 or output-range items; each of these
            // overrides returns a new empty list rather than null.
            return new System.Collections.Generic.List<KomokuID> { };
        }
        //=====================================================================
        /// <summary>
        /// Key2 の項目一覧を作成する
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        protected override System.Collections.Generic.List<KomokuID> GetKey2IDList()
        {
            return new System.Collections.Generic.List<KomokuID> { };
        }
        //=====================================================================
        /// <summary>
        /// Key3 の項目一覧を作成する
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        protected override System.Collections.Generic.List<KomokuID> GetKey3IDList()
        {
            return new System.Collections.Generic.List<KomokuID> { };
        }
        //=====================================================================
        /// <summary>
        /// 出力範囲の項目一覧を作成する
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        protected override System.Collections.Generic.List<KomokuID> GetOutputRangeIDList()
        {
            // Empty like the key lists, so no output-range items are offered for this report.
            return new System.Collections.Generic.List<KomokuID> { };
        }

        #endregion 項目一覧
        #endregion 表示データ


        #region 振込データ作成
        /// <summary>
        /// Returns true only when the transfer-data dialog closes with OK; any other result returns
        /// false. The accountId argument is not read here, and the source account comes from
        /// BEBankAccountFrom instead.
        /// </summary>
        public bool ShowCreateTransferDlg(int accountId)
        {
            // Needs BEBankAccountFrom to have been set by GetKaisyaKoza with isFrom true, because
            // GetBankAccountInfo reads its branch and bank ids.
            BEBankAccountInformation hkFrom = GetBankAccountInfo();

            // The dialog receives the current condition, the account information and the system,
            // client and output settings. The using block disposes it on both the OK and the
            // cancel path.
            using (CreateTransferDataDialog dlg = new CreateTransferDataDialog( this.CurrentCondition, hkFrom, this.SysInfo, this.ClientInfo, this.OutputCondition))
            {
                //1.データ作成
                if (dlg.ShowDialog(this.m_ConditionDialog) != DialogResult.OK)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion 振込データ作成
        /// <summary>
        /// Builds the account information from BEBankAccountFrom and then looks up its branch and
        /// its bank separately. A failed or empty lookup leaves that part unset, and the method
        /// still returns the partly filled object instead of failing.
        /// </summary>
        public BEBankAccountInformation GetBankAccountInfo()
        {
            BEBankAccountInformation accountinfo = new BEBankAccountInformation();
            accountinfo.BankAccount = BEBankAccountFrom;
            accountinfo.BankInformation = new BEBankInformation();
            // Exact-id search for the branch; only the first match is used.
            var branchBus = CPS1A00Factory.Create().FindBankBranch(this.ClientInfo.CallerId, new BEBankBranchCondition { Id = accountinfo.BankAccount.BankBranchId, IdOperator = WhereQueryOperator.Equal });
            // An error status or an empty result skips the assignment, leaving BankBranch as the
            // fresh BEBankInformation holds it.
            if (branchBus.Status != BusinessStatus.Error && branchBus.Target.Count > 0)
            {
                accountinfo.BankInformation.BankBranch = branchBus.Target[0];
            }
            // Same pattern for the bank itself, keyed by the account's BankId; this is independent
            // of whether the branch lookup succeeded.
            var bankBus = CPS1A00Factory.Create().FindBank(this.ClientInfo.CallerId, new BEBankCondition { Id = accountinfo.BankAccount.BankId, IdOperator = WhereQueryOperator.Equal });
            if (bankBus.Status != BusinessStatus.Error && bankBus.Target.Count > 0)
            {
                accountinfo.BankInformation.Bank = bankBus.Target[0];
            }
            return accountinfo;
        }

        /// <summary>
        /// Finds a bank account by Id, or by code when Id is 0. Id takes priority, so Id 5 with
        /// code "X" searches only Id 5. With Id 0 and an empty code it returns a new empty account.
        /// A failed or empty search returns null. With isFrom true, a found account is also stored
        /// in BEBankAccountFrom.
        /// </summary>
        public virtual BEBankAccount GetKaisyaKoza(int Id, string code, string programName, bool isFrom)
        {
            // Nothing to search for: an empty account is returned instead of null, so callers can
            // tell "no selection" from "not found".
            if (Id == 0 && code == string.Empty)
            {
                return new BEBankAccount();
            }

            // Id search wins over code search whenever Id is non-zero, even if a code is also
            // given.
            if (Id != 0)
            {
                var condition = new BEBankAccountCondition() { Id = Id, IdOperator = WhereQueryOperator.Equal };
                var bresult = CPS1A00Factory.Create().FindAccount(this.ClientInfo.CallerId, condition);
                // Error status and zero matches are treated alike: null, and BEBankAccountFrom
                // keeps its previous value.
                if (bresult.Status == BusinessStatus.Error || bresult.Target.Count == 0)
                {
                    return null;
                }

                // Only the source side is remembered; a lookup with isFrom false returns the
                // account without touching the stored one.
                if (isFrom)
                {
                    this.BEBankAccountFrom = bresult.Target[0];
                }

                return bresult.Target[0];
            }

            // Code search with an exact-match operator, reached only when Id is 0; it follows the
            // same null, store and return rules as the Id branch.
            if (code != string.Empty)
            {
                var condition = new BEBankAccountCondition() { Code = code, CodeOperator = WhereQueryOperator.Equal };
                var bresult = CPS1A00Factory.Create().FindAccount(this.ClientInfo.CallerId, condition);
                if (bresult.Status == BusinessStatus.Error || bresult.Target.Count == 0)
                {
                    return null;
                }
                if (isFrom)
                {
                    this.BEBankAccountFrom = bresult.Target[0];
                }

                return bresult.Target[0];

            }
            return null;
        }
        /// <summary>
        /// Refreshes the master cache on the server through CPS1A00 and returns the first error
        /// result, or a fresh BusinessResult when none failed. Callers test only for
        /// BusinessStatus.Error and stop their output on it.
        /// </summary>
        private BusinessResult SyncCacheMasterOnBankRequestFrom()
        {
            List<BusinessResult> results = new List<BusinessResult>();
            IAsyncResult iResult = null;
            CPS1A00 proxy = CPS1A00Factory.Create();

            /////////////////////////////////
            ///キャッシュを更新する
            iResult = proxy.BeginSyncCache(this.CallerId, null, null);
            // End is called right after Begin, so this thread waits for the cache sync to finish
            // before any data is fetched.
            results.Add(proxy.EndSyncCache(iResult));
            // Scans the collected results and returns the first one with an error status.
            foreach (BusinessResult result in results)
            {
                if (result.Status == BusinessStatus.Error)
                {
                    return result;
                }
            }
            return new BusinessResult();
        }
        /// <summary>
        /// 画面終了時の処理
        /// </summary>
        /// <history>
        /// <name></name>
        /// <date></date>
        /// <note></note>
        /// </history>
        protected override void SaveConditionOnClosing()
        {
            // Overrides closing so the condition save the base would do on close does not happen.
            // Output settings are saved explicitly in ExecuteOutput and ExportExcel instead.
            return;
        }

        internal void GetOutputCondition()
        {
            // Replaces OutputCondition with what ConditionDataFile holds under the layout-specific
            // profile name, so CurrentCondition must already be set.
            this.OutputCondition = this.ConditionDataFile.GetOutputCondition(this.CreateProfileName());
        }
        internal void SaveOutputCondition()
        {
            // Writes OutputCondition back under the same layout-specific profile name that
            // GetOutputCondition reads.
            this.ConditionDataFile.SetOutputCondition(this.OutputCondition, this.CreateProfileName());
        }
        /// <summary>
        /// Picks one of three profile suffixes from the current condition, so each layout keeps its
        /// own saved settings.
        /// </summary>
        private string CreateProfileName()
        {
            // Report, or Others with any form other than FurikomiIraisyo, gives ProgramId +
            // "_Ouyo". Otherwise Yoshi decides: Except gives "_SenyoRenzoku" and any other value
            // "_SenyoTanpyo". Others with FurikomiIraisyo and Tanpyo therefore maps to
            // "_SenyoTanpyo".
            if (this.CurrentCondition.OutputCategoryType == OutputCategoryType.Report ||(this.CurrentCondition.OutputCategoryType == OutputCategoryType.Others && this.CurrentCondition.OutputYoshiki != BES6700.OutputYoshikiType.FurikomiIraisyo))
            {
                return this.ProgramId + "_Ouyo";
            }
            else if (CurrentCondition.Yoshi == BES6700.YoshiType.Except)
            {
                return this.ProgramId + "_SenyoRenzoku";
            }
            else
            {
                return this.ProgramId + "_SenyoTanpyo";
            }
        }
        /// <summary>
        /// Gives the current OutputCondition to the output dialog and reapplies the fixed option
        /// flags. The object Load configured may have been replaced by GetOutputCondition, so the
        /// flags must be set again on the new one.
        /// </summary>
        private void SetOutputConditionDialog()
        {
            PelrinixSimpleOutputConditionDialog dlg = (PelrinixSimpleOutputConditionDialog)this.OutputConditionDialog;
            dlg.OutputCondition = this.OutputCondition;
            
            //見た目と印刷内容を変更しないボタンなので、印刷イメージ、アウトプットプロパティ共に非表示にする
            dlg.ColorButtonAllwaysHide = true;

            this.OutputCondition.PreviewVisible = true;
            this.OutputCondition.PdfVisible = true;
            this.OutputCondition.TextFileVisible = false;

            this.OutputCondition.CompanyNameEnabled = false;
            this.OutputCondition.OutputDateEnabled = false;
            this.OutputCondition.TabularEnabled = false;
            this.OutputCondition.OutputUserEnabled = false;
            this.OutputCondition.PageNumEnabled = false;
            this.OutputCondition.OtherOutputCondition.IsPageNum = true;


        }
        /// <summary>
        /// Loads the output settings for the current layout, migrating older settings where needed.
        /// It then switches options between the general layout (colour, Excel, header items) and
        /// the special forms (monochrome, formal printer), selects the print-condition profile
        /// section, and shares the loaded print condition with both settings dialogs.
        /// </summary>
        public void SetOutputConditionProp()
        {
            // The output dialog must be a PelrinixSimpleOutputConditionDialog; the cast throws
            // otherwise.
            PelrinixSimpleOutputConditionDialog dlg = (PelrinixSimpleOutputConditionDialog)this.OutputConditionDialog;
            //■　通常出力
            if (this.CurrentCondition.OutputCategoryType == OutputCategoryType.Report || (this.CurrentCondition.OutputCategoryType == OutputCategoryType.Others && this.CurrentCondition.OutputYoshiki != BES6700.OutputYoshikiType.FurikomiIraisyo))
            {
                //出力条件
                string normalName = ProgramId + "_OutputCondition";
                // The section name looked up is the layout profile plus "_OutputCondition", for
                // example ProgramId + "_Ouyo_OutputCondition". The older shared section is
                // ProgramId + "_OutputCondition".
                string profileName = this.CreateProfileName() + "_OutputCondition";
                // The roaming user profile is opened only to check which section names exist and
                // is disposed at the end of the block.
                using (ProfileSettings ps = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
                {
                    // A layout-specific section already exists, so it is loaded directly.
                    if (ps.Sections.Names.Contains(profileName))
                    {
                        GetOutputCondition();
                    }
                    else if (ps.Sections.Names.Contains(normalName))
                    {
                        //通常帳票の出力条件を上書き保存する
                        this.OutputCondition =  this.ConditionDataFile.GetOutputCondition(this.ProgramId);
                        // Migration path: the settings stored under ProgramId alone are held in a
                        // temporary variable, and the layout profile load that follows is
                        // discarded. The held settings are then restored and saved under the
                        // layout profile name, so the next run takes the first branch.
                        OutputConditionEx OutputConditionTemp = this.OutputCondition;
                        this.GetOutputCondition();
                        this.OutputCondition = OutputConditionTemp;
                        //通常帳票の出力条件を上書き保存する
                        this.SaveOutputCondition();
                    }
                    else
                    {
                        // No stored section of either kind: the layout profile is read anyway,
                        // leaving the value for a missing section to ConditionDataFile.
                        GetOutputCondition();
                    }
                }
                // Must run before the lines below, because it sets ColorButtonAllwaysHide to true
                // and resets the enabled flags that the general layout then turns back on.
                this.SetOutputConditionDialog();

                // The general layout shows the colour button again, unlike Load and the special
                // forms.
                dlg.ColorButtonAllwaysHide = false;

                // Colour and Excel output are offered only for the general layout.
                this.OutputCondition.ColorMode = true;
                this.OutputCondition.ExcelVisible = true;
                
                // Company name, output date and output user can be chosen here; the page-number
                // and tabular options stay locked from SetOutputConditionDialog.
                this.OutputCondition.CompanyNameEnabled = true;
                this.OutputCondition.OutputDateEnabled = true;
                this.OutputCondition.OutputUserEnabled = true;
                
                //印刷条件     
                this.PrintCondition.ProfileSection = ProgramId + "_Ouyo_PrintCondition";
                // Row height, column width and font gradations are turned off for the general
                // layout, and the ordinary printer settings are used instead of the formal
                // printer.
                this.PrintCondition.UseRowHeightGradation = false;
                this.PrintCondition.UseColoumnWidthGradation = false;
                this.PrintCondition.UseFontGradation = false;
                this.PrintCondition.UseFormalPrinterSettings = false;
            }
            //■　専用紙
            else
            {
                //出力条件
                string normalName = ProgramId + "_OutputCondition";
                // Same profile lookup and migration as the general branch, but CreateProfileName
                // now returns "_SenyoRenzoku" or "_SenyoTanpyo".
                string profileName = this.CreateProfileName() + "_OutputCondition";
                using (ProfileSettings ps = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
                {
                    if (ps.Sections.Names.Contains(profileName))
                    {
                        GetOutputCondition();
                    }
                    else if (ps.Sections.Names.Contains(normalName))
                    {
                        //通常帳票の出力条件を上書き保存する
                        this.OutputCondition = this.ConditionDataFile.GetOutputCondition(this.ProgramId);
                        OutputConditionEx OutputConditionTemp = this.OutputCondition;
                        this.GetOutputCondition();
                        this.OutputCondition = OutputConditionTemp;
                        //通常帳票の出力条件を上書き保存する
                        this.SaveOutputCondition();
                    }
                    else
                    {
                        GetOutputCondition();
                    }
                }
                // Reapplies the fixed flags to the just-loaded OutputCondition before the
                // special-form overrides below.
                this.SetOutputConditionDialog();

                //見た目と印刷内容を変更しないボタンなので、印刷イメージ、アウトプットプロパティ共に非表示にする
                dlg.ColorButtonAllwaysHide = true;

                // Special forms print monochrome only and cannot be exported to Excel.
                this.OutputCondition.ColorMode = false;
                this.OutputCondition.ExcelVisible = false;

                // The header items stay locked because the special form fixes its own content.
                this.OutputCondition.CompanyNameEnabled = false;
                this.OutputCondition.OutputDateEnabled = false;
                this.OutputCondition.OutputUserEnabled = false;

                //印刷条件
                if (this.CurrentCondition.Yoshi == BES6700.YoshiType.Except)
                {
                    // The print-condition section follows the same Except test as
                    // CreateProfileName, so the continuous and single-sheet forms keep separate
                    // printer settings.
                    this.PrintCondition.ProfileSection = ProgramId + "_SenyoRenzoku_PrintCondition";
                }
                else
                {
                    this.PrintCondition.ProfileSection = ProgramId + "_SenyoTanpyo_PrintCondition";
                }
                // The special forms use the formal printer settings, with the continuation line
                // type option removed from the formal print dialog.
                this.PrintCondition.UseFormalPrinterSettings = true;
                this.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.RemoveFormContinuationLineType;

            }

            // Reached by both branches: loads the print condition from the section chosen above
            // and gives the same object to both the print and PDF settings dialogs.
            this.PrintCondition.LoadPrintCondition(true);
            this.PrintSettingsDialog.PrintCondition = this.PrintCondition;
            this.PdfSettingsDialog.PrintCondition = this.PrintCondition;
        }
        #region プレビュー印刷
        //=====================================================================
        /// <summary>
        /// 出力ワーカへの受渡し引数を生成します。
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <param name="outputCondition">出力条件</param>
        /// <returns>ワーカの引数</returns>
        /// <history>
        /// <name></name>
        /// <date></date>
        /// <note></note>
        /// </history>
        //=====================================================================
        protected override OutputWorkerStateBase CreateDisplayViewState(BES6700Condition condition, OutputConditionEx outputCondition)
        {
            // Always returns the nested OutputWorkerState, which is what the casts in
            // DisplayViewState, ExecuteOutput and ExecuteOutputAsync rely on.
            return new OutputWorkerState(condition, outputCondition);
        }

        //=====================================================================
        /// <summary>
        /// データソースから表示用のデータを取得します。
        /// </summary>
        /// <returns></returns>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        protected override BusinessResult CalculateOutput(BES6700Condition condition)
        {
            //Proxyの取得
            var result = SyncCacheMasterOnBankRequestFrom();
            // A failed cache sync is returned as the output result, and the S6700 data is not
            // fetched.
            if (result.Status == BusinessStatus.Error)
            {
                return result;
            }
            // Fetches the rows for the screen view with the last argument false; the print path in
            // OutputHelper calls the same method with true.
            return CPS6700Factory.Create().CalculateOutput(this.CallerId, condition, false);
        }

        //=====================================================================
        /// <summary>
        /// 表示用データに格納します。
        /// </summary>
        /// <param name="view"></param>
        /// <param name="resultBase"></param>
        /// <param name="state"></param>
        /// <history>
        /// <name>＿＿＿＿</name>
        /// <date>＿＿＿＿</date>
        /// <note>＿＿＿＿＿＿＿＿＿＿＿＿＿</note>
        /// </history>
        //=====================================================================
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The result is expected to carry a list of BES6700, and the view to be this report's
            // ViewDocument.
            BusinessEntityResult<List<BES6700>> result = resultBase as BusinessEntityResult<List<BES6700>>;
            ViewDocument document = (ViewDocument)view;
            // Cleared first so that a repeated display replaces the rows instead of appending to
            // them.
            document.S6700Result.Clear();
            // A null Target leaves the view empty rather than failing in CreateDisplayData.
            if (result.Target != null)
            {
                document.S6700Result.AddRange(CreateDisplayData(result.Target));
            }
        }


        public List<BES6700> CreateDisplayData(List<BES6700> beS6700Collection)
        {
            // Removes every row whose DataKubun is Joken and keeps the rest in order. For example,
            // [Joken, FurikomiList, FurikomiMeisai] becomes [FurikomiList, FurikomiMeisai]. The
            // input list is not changed.
            return beS6700Collection.Where(entity => entity.DataKubun != BES6700.DataKubunType.Joken).ToList();
        }
        #endregion プレビュー印刷

        #region 一覧表エディタ

        //=====================================================================
        /// <summary>
        /// 一覧表出力ドキュメント作成
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        /// <history>
        /// <name></name>
        /// <date>20141028</date>
        /// <note>新規作成</note>
        /// </history>
        //=====================================================================
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Returns a new ReportOutputDocument each time; the output condition argument is not
            // used.
            return new ReportOutputDocument();
        }
        //=====================================================================
        /// <summary>
        /// 一覧表出力デザインレイアウト作成
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        /// <history>
        /// <name></name>
        /// <date>20141028</date>
        /// <note>新規作成</note>
        /// </history>
        //=====================================================================
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            OutputDesignLayout layout;
            // The general layout comes from LayoutEditorS6700Ouyo, built with the current
            // condition and the S6700 OutputDesign name. ExecuteOutput builds the same layout for
            // its general branch.
            layout = new LayoutEditorS6700Ouyo(this.CurrentCondition).Edit(this.CallerId, "TORMETO.Pelrinix.S6700.OutputDesign");

            return layout;
        }
        //=====================================================================
        /// <summary>
        /// 	総合振込依頼書及び専用紙（連続・単票）印刷時に印刷範囲が余裕ある大きさかどうかの判定
        /// </summary>
        /// <param name="areaHeight"></param>
        /// <returns></returns>
        //=====================================================================
        private bool IsEnoughPrintArea(float areaHeight, Form owner)
        {
            // Only Others output with the FurikomiIraisyo form on Tanpyo paper is checked. It is
            // refused when the printable height is below AdjustDesignValues.SetRowValue(60.5f,
            // RowPitch.Default). Every other combination passes without a check.
            if (
                this.CurrentCondition.OutputCategoryType == OutputCategoryType.Others &&
                this.CurrentCondition.OutputYoshiki == BES6700.OutputYoshikiType.FurikomiIraisyo &&
                this.CurrentCondition.Yoshi == BES6700.YoshiType.Tanpyo &&
                areaHeight < AdjustDesignValues.SetRowValue(60.5f, RowPitch.Default))
            {
                // Tells the user to change the paper size in the print settings and returns false,
                // which stops ExecuteOutput or cancels the printer change in the preview.
                TormetoMessageBox.ShowExclamation(owner, "用紙の縦ｻｲｽﾞが小さいのでこの帳票はﾌﾟﾘﾝﾄできません。「印刷設定」で用紙ｻｲｽﾞを変更してください。", this.Title);
                return false;
            }
            return true;
        }
        #endregion

        #region 一覧表印刷
        //=====================================================================
        /// <summary>
        /// 一覧表印刷
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        /// <history>
        /// <name></name>
        /// <date>20141028</date>
        /// <note>新規作成</note>
        /// </history>
        //=====================================================================
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // The worker state gets these Clone and CloneEx results instead of the live
            // CurrentCondition and OutputCondition objects.
            BES6700Condition condition = this.CurrentCondition.Clone();
            OutputConditionEx outputCondition = this.OutputCondition.CloneEx();

            // The output settings are saved under the layout profile before anything is rendered,
            // so they persist even if the output is cancelled later.
            SaveOutputCondition();

            // One engine per output run, titled with the report caption, using the dialog's
            // document header and the shared print settings dialog, with font gradation disabled.
            OutputEngine outputEngine = new OutputEngine(this.Caption);
            outputEngine.DocumentHeader = this.OutputConditionDialog.DocumentHeader;
            outputEngine.PrintSettingsDialog = this.PrintSettingsDialog;
            outputEngine.PrintSettingsDialog.FontGradationDisable = true;

            // Special-form path: Others with FurikomiIraisyo uses a dedicated continuous or
            // single-sheet layout, chosen by the same Except test as the profile names.
            if(this.CurrentCondition.OutputCategoryType == OutputCategoryType.Others && this.CurrentCondition.OutputYoshiki == BES6700.OutputYoshikiType.FurikomiIraisyo)
            {
                if(this.CurrentCondition.Yoshi == BES6700.YoshiType.Except)
                {
                    // Continuous special-form layout from the FurikomiRen design.
                    LayoutEditorS6700 edit = new LayoutEditor6700Ren(this.CurrentCondition);
                    outputEngine.DesignLayout = edit.Edit(this.CallerId, "TORMETO.Pelrinix.S6700.FurikomiRen.OutputDesign");
                }
                else
                {
                    // Every Yoshi value other than Except, Tanpyo included, gets the single-sheet
                    // FurikomiTan design.
                    LayoutEditorS6700 edit = new LayoutEditor6700Tan(this.CurrentCondition);
                    outputEngine.DesignLayout = edit.Edit(this.CallerId, "TORMETO.Pelrinix.S6700.FurikomiTan.OutputDesign");
                }
                // Special forms never print the footer line.
                outputEngine.DesignLayout.FooterLineVisible = false;
                outputEngine.Document = new ReportOutputDocument();

                // 印刷方法により印刷設定を作る
                if (!SetPrintProc(outputEngine, methodType))
                {
                    // The formal print dialog was not confirmed, so nothing is prepared or
                    // written.
                    return;
                }
                
            }
            else
            {
                // General path: Report output, or Others with any other form, uses the same
                // LayoutEditorS6700Ouyo layout as GetOutputDesignLayout.
                LayoutEditorS6700Ouyo edit = new LayoutEditorS6700Ouyo(this.CurrentCondition);
                outputEngine.DesignLayout = edit.Edit(this.CallerId, "TORMETO.Pelrinix.S6700.OutputDesign");
                //出力ヘッダで報告日付が印刷されない時（OutputTools直下のBlueprintDocument.csのPrint(NormalPageEventArgs e)内で制御されている）があるので、明示的に指定する
                if (outputEngine.DocumentHeader.PageVisible == false)
                {
                    // With page numbers turned off in the header, both page spot items are removed
                    // from the layout. A null collection is simply skipped.
                    OutputItemCollection items = outputEngine.DesignLayout.GetItemCollection(OutputClass.SpotItem);
                    if (items != null)
                    {
                        items.RemoveAll(item => item.Name == "Page" || item.Name == "PageManually");
                    }
                }

                //フッタ線を印刷するかをセットする
                outputEngine.DesignLayout.FooterLineVisible = this.OutputCondition.OtherOutputCondition.IsOutputUser || this.OutputCondition.OtherOutputCondition.IsOutputDate;

                // Option index 0 of the active method's condition means monochrome. Any output
                // type other than Print, Preview or PdfWrite, such as Excel, keeps colour.
                bool Monochrome_temp = false;
                if (outputEngine.DocumentHeader.OutputType == OutputType.Print)
                {
                    Monochrome_temp = this.OutputCondition.GetOutputMethodCondition(OutputMethodType.Print).OptionSelectedIndex == 0;
                }
                else if (outputEngine.DocumentHeader.OutputType == OutputType.Preview)
                {
                    Monochrome_temp = this.OutputCondition.GetOutputMethodCondition(OutputMethodType.Preview).OptionSelectedIndex == 0;
                }
                else if (outputEngine.DocumentHeader.OutputType == OutputType.PdfWrite)
                {
                    Monochrome_temp = this.OutputCondition.GetOutputMethodCondition(OutputMethodType.PdfWrite).OptionSelectedIndex == 0;
                }

                //単偏
                outputEngine.DesignLayout.Monochrome = Monochrome_temp;
                // Colours from ColorSetting are applied only for colour output, using the index
                // map described at ColorItemName.
                if (!outputEngine.DesignLayout.Monochrome)
                {
                    //色を取得して出力デザインにセットする。
                    this.SetColor(outputEngine);
                }
                outputEngine.Document = new ReportOutputDocument();

                // The general path loads the print condition itself with gradations set to 0; the
                // special path does the same inside SetPrintProc.
                outputEngine.PrintSettings = this.PrintCondition;
                outputEngine.PrintSettings.LoadPrintCondition(true);
                outputEngine.PrintSettings.PrintFontGradations = 0;
            }


            // Reassigned after both branches so the engine always uses this controller's
            // PrintCondition, including when the special path returned early.
            outputEngine.PrintSettings = this.PrintCondition;

            // 印刷するのに必要な情報を格納させる
            ((PelrinixOutputDocumentBase)outputEngine.Document).PrintFromPreview += base.PrintFromPreview;

            // ヘッダが指定された場合の処理
            outputEngine.Document.Header = SetOutputHeader(condition);


            // 対象印刷範囲の大きさを取得する
            SizeF printArea = outputEngine.PrintSettings.GetOutputAreaSize(outputEngine.DocumentHeader.OutputType);
            // The area is measured with the output type's print settings and checked before
            // PrepareDocument, so an unusable paper size stops output before any preparation work.
            if (!IsEnoughPrintArea(printArea.Height,parent))
            {
                // The message has already been shown by IsEnoughPrintArea, so this simply stops.
                return ;
            }


            //印刷前に準備を行う
            if (!outputEngine.PrepareDocument(parent, null))
            {
                //[印刷する]→[プリンタ設定]
                return;
            }

            // ワーカに受け渡すステート
            OutputWorkerState workerState = (OutputWorkerState)CreateDisplayViewState(condition, outputCondition);

            // 出力エンジンの受け渡し
            workerState.OutputEngine = outputEngine;
            // The worker state carries the engine and the owner window, so the callback running
            // under the wait dialog has everything it needs without further arguments.
            workerState.Owner = parent;

            // The operation log is written before the data is produced, so it records the attempt
            // whatever the outcome.
            this.WriteOpelationLog(methodType);

            // 待機ダイアログの生成
            WaitDialog dialog = new WaitDialog();
            // The wait dialog carries the method type and the worker state and shows a marquee
            // progress bar until OutputHelper sets a maximum from the row count.
            dialog.Tag = methodType;
            dialog.ProgressBarVisible = true;
            dialog.ProgressBarStyle = ProgressBarStyle.Marquee;
            dialog.ExecuteState = workerState;

            // 待機ダイアログから呼ばれるコールバックメソッドを登録
            dialog.Callback = new ExecuteCallback(ExecuteOutputAsync);

            // Three routes: Preview runs the callback under a modal wait dialog and then opens the
            // preview; PdfWrite goes through the base PDF integration; any other method shows the
            // wait dialog without blocking and queues the work with AddOutputTask.
            if (methodType == OutputMethodType.Preview)
            {
                // 待機ダイアログの表示
                dialog.ShowDialog(parent);
                // By this point the modal dialog has returned and the callback has finished, so
                // IsExistData holds the result from ExecuteOutputAsync.
                dialog.Dispose();
                // The preview opens only when FinalizeDocument reported data, so an empty or
                // failed run shows just the message from the callback.
                if (workerState.IsExistData)
                {
                    // [印刷する]→[印刷ﾌﾟﾚﾋﾞｭｰ](確認" + vbCrLf + vbCrLf + "ﾌﾟﾘﾝﾀの用紙ｻｲｽﾞが変更された場合、表示が乱れることがあります。)
                    outputEngine.PrintSettingsDialog.ValidatePrinter += new EventHandler<TORMETO.UITools.ValidatePrinterEventArgs>(PrintSettingsDialog_ValidatePrinter);
                    // While the preview is open, each printer change is checked against the paper
                    // height through PrintSettingsDialog_ValidatePrinter. The handler is removed
                    // afterwards so later runs do not stack duplicate handlers.
                    outputEngine.ShowPreviewDailog(null);
                    outputEngine.PrintSettingsDialog.ValidatePrinter -= new EventHandler<TORMETO.UITools.ValidatePrinterEventArgs>(PrintSettingsDialog_ValidatePrinter);
                }
            }
            else if (methodType == OutputMethodType.PdfWrite)
            {
                // With document integration on, a tag built from the worker's cloned condition is
                // attached before the PDF is written.
                if (this.PdfEDocIntegration)
                {
                    workerState.EDocItemTag = this.CreateEDocItemTag(workerState.Condition);
                }
                base.OutputPdfIntegration(dialog);
            }
            else
            {
                // 待機ダイアログの表示
                dialog.Show(this.MainForm);
                // 非同期に実行するデリゲートの追加
                base.AddOutputTask(dialog);
            }
        }

        //====================================================================
        /// <summary>
        /// プリンタ変更時に、用紙の縦サイズの検査
        ///対象外印刷範囲の大きさに対して1行の行間隔が16pt相当未満
        /// </summary>
        /// <param name="areaSize"></param>
        //====================================================================
        void PrintSettingsDialog_ValidatePrinter(object sender, TORMETO.UITools.ValidatePrinterEventArgs e)
        {
            // The sender is used as the owner of the message box. If it is not a Form, owner is
            // null.
            Form owner = sender as Form;
            if (!IsEnoughPrintArea(e.OutputAreaSize.Height, owner))
            {
                // Setting Cancel rejects the printer or paper change whose printable height is too
                // small for the single-sheet form.
                e.Cancel = true;
            }
        }

        //=====================================================================
        /// <summary>
        /// 出力エンジンに設定を行う
        /// </summary>
        /// <param name="outputEngine">出力を行うエンジン</param>
        /// <history>
        /// <name></name>
        /// <date>20141225</date>
        /// <note>新規作成</note>
        /// </history>
        //=====================================================================
        protected override void SetColor(OutputEngine outputEngine)
        {
            //罫線
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            //タイトル行
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            //明細行
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
            //別名／別計
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[4];
            //総合計
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
            //マイナス値
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        //=====================================================================
        /// <summary>
        /// 非同期出力処理
        /// </summary>
        /// <param name="context">WaitContext</param>
        /// <param name="executeState">executeState</param>
        /// <history>
        /// <name></name>
        /// <date></date>
        /// <note></note>
        /// </history>
        //=====================================================================
        private void ExecuteOutputAsync(WaitContext context, object executeState)
        {
            // Runs as the wait dialog's callback and gets back the worker state that ExecuteOutput
            // attached to the dialog.
            OutputWorkerState workerState = (OutputWorkerState)executeState;
            OutputEngine outputEngine = workerState.OutputEngine;

            // Fills the engine's document with records, or marks the engine as cancelled.
            this.ExecuteOutputHelper(context, workerState, outputEngine);

            // The document is finalised whether filling succeeded or not; the result reports an
            // error or whether any data was written.
            BusinessEntityResult<TORMETO.OutputTools.BEOutput> result = outputEngine.FinalizeDocument();
            // Reset first so that an error result leaves IsExistData false, which keeps the
            // preview from opening.
            workerState.IsExistData = false;
            if (result.Status == BusinessStatus.Error)
            {
                context.SetErrorOnFinish(result.ErrorMessage, this.Caption);
            }
            else
            {
                // ExistData decides whether the preview opens in ExecuteOutput.
                workerState.IsExistData = result.Target.ExistData;
                // The "no data" message is shown only when OutputHelper did not already record an
                // error in ErrorInfo, so the user never gets both messages.
                if (!workerState.IsExistData && workerState.ErrorInfo == null)
                {
                    context.SetErrorOnFinish("対象データがありません。", this.Caption, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// 待機ダイアログに定義される非同期処理の具体的な処理内容
        /// </summary>
        /// <param name="context">待機コンテキスト</param>
        /// <param name="workerState">出力ワーカへの受渡し引数を生成します</param>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState,
            OutputEngine outputEngine)
        {
            // Supplies AddEntityList as the callback that turns rows into records. Any false
            // result, whether from an error, a cancel or a failed render, sets Cancel on the
            // engine.
            if (!this.OutputHelper(context, (OutputWorkerState)workerState, outputEngine,
                this.AddEntityList
            ))
            {
                outputEngine.Cancel = true;
            }
        }
        /// <summary>
        /// Generic over the engine type so that the record-building step comes in as a delegate. It
        /// returns true only when the cache sync, the fetch and the delegate all succeed and the
        /// user has not cancelled.
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T outputEngine,
            Func<T, List<BES6700>, bool> addS6700List)
        {
            // Every early exit below returns this false value.
            bool rt = false;

            var currentCondition = state.Condition;

            ////
            ///キャッシュを更新する
            var result = SyncCacheMasterOnBankRequestFrom();
            // A failed cache sync returns false without a message being set here.
            if (result.Status == BusinessStatus.Error)
            {
                return rt;
            }
            //キャンセルされた場合
            if (context.Cancel)
            {
                // Cancellation is checked between each long step: after the cache sync, after the
                // fetch and after building the records.
                return rt;
            }

            //Proxyの取得
            BusinessEntityResult<List<BES6700>> results = CPS6700Factory.Create().CalculateOutput(this.CallerId, currentCondition, true);

            //キャンセルされた場合
            if (context.Cancel)
            {
                return rt;
            }
            
            // The progress bar's maximum is set to the number of fetched rows, for example 250
            // rows gives a maximum of 250.
            if (results != null && results.Target != null)
            {
                context.MaximumProgressValue = results.Target.Count;
            }

            //登録処理
            if (results.Status == BusinessStatus.Ok)
            {
                // Only an Ok status builds records. A false result from AddEntityList, meaning the
                // document render did not return Ok, ends with false.
                if (!addS6700List(outputEngine, results.Target))
                {
                    return rt;
                }
            }
            else if (results.Status == BusinessStatus.Error)
            {
                // The error result is kept in the state so ExecuteOutputAsync skips its "no data"
                // message, and the error text is shown when the wait dialog finishes.
                state.ErrorInfo = results;
                context.SetErrorOnFinish(results.ErrorMessage, this.Caption);
                return rt;
            }

            //キャンセルされた場合
            if (context.Cancel)
            {
                return rt;
            }

            // Reached for an Ok status and also for any status that is neither Ok nor Error; such
            // a result builds no records but still counts as success here.
            rt = true;
            return rt;
        }
        /// <summary>
        /// 印刷方法により印刷設定を作る
        /// </summary>
        /// <param name="outputEngine"></param>
        /// <param name="methodType"></param>
        /// <returns></returns>
        private bool SetPrintProc(OutputEngine outputEngine, OutputMethodType methodType)
        {
            // Loads the print condition into the engine with font gradations turned off, as the
            // general path in ExecuteOutput does.
            outputEngine.PrintSettings = this.PrintCondition;
            outputEngine.PrintSettings.LoadPrintCondition(true);
            outputEngine.PrintSettings.PrintFontGradations = 0;

            // Only direct printing asks anything. When the formal settings are set to open at
            // start-up, the formal print dialog must end with Print, or false stops the output.
            if (methodType == OutputMethodType.Print)
            {
                //正式プリンタの印刷を使用する＝True、[ﾌﾟﾘﾝﾀ設定]、[印刷する]
                //[ﾌﾟﾘﾝﾀ設定]←[印刷する]
                if (outputEngine.PrintSettings.StartUpFormalSetting)
                {
                    //[ﾌﾟﾘﾝﾀ設定]←[印刷する]→[印刷する]
                    if (outputEngine.ShowFormalPrintDialog(this.ConditionDialog, PrintSettingItemFlags.RemoveFormContinuationLineType) != FormalPrintDialogResult.Print)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Converts the fetched rows into S6700OutputEntity records, adds them to the engine's
        /// document and renders it. Returns true only when ExecuteCurrentDocument reports Ok. The
        /// mode comes from the first condition in the document header and from whether the output
        /// type is Excel.
        /// </summary>
        private bool AddEntityList(OutputEngine engine, List<BES6700> addList)
        {

            // Records are collected here and added to the document in one call after every row has
            // been handled.
            List<S6700OutputEntity> outputTarget = new List<S6700OutputEntity>();
            // The document header must be a list of BES6700Condition; only its first entry is read
            // below.
            var condition = (List<BES6700Condition>)engine.Document.Header;
            // Excel output keeps FurikomiList rows only as the key source and adds no bank-code
            // column text.
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;

            if (addList != null)
            {
                // In FurikomiIraisyo mode soPage is the number of Gokeikensu rows, for example 3
                // such rows gives 3; in all other modes it stays 0. It is written to every detail
                // and total row as SoPage.
                int soPage = 0;
                if (condition[0].OutputCategoryType == OutputCategoryType.Others && condition[0].OutputYoshiki == BES6700.OutputYoshikiType.FurikomiIraisyo)
                {
                    soPage = addList.Count(entity => entity.DataKubun == BES6700.DataKubunType.Gokeikensu);
                }
                // Holds the most recent FurikomiList row. Detail rows that follow copy bank and
                // requester data from it, so each FurikomiList row must come before its detail
                // rows; a detail row in Excel or FurikomiIraisyo mode with no key row before it
                // would fail.
                S6700OutputEntity outputKeyEntity = null;
                // Rows are handled strictly in list order, and a row whose DataKubun has no case
                // below is dropped.
                addList.ForEach(S6700 =>
                {
                    S6700OutputEntity outputEntity = new S6700OutputEntity(S6700);

                    // 1:データ区分
                    switch (outputEntity.DataKubun)
                    {
                        // FurikomiList rows are records themselves only in normal printing; in
                        // FurikomiIraisyo and Excel modes they only become the key entity.
                        case BES6700.DataKubunType.FurikomiList:

                            //C# WEB版コードに基づき
                            if (condition[0].OutputCategoryType == OutputCategoryType.Others && condition[0].OutputYoshiki == BES6700.OutputYoshikiType.FurikomiIraisyo)
                            {
                                outputKeyEntity = new S6700OutputEntity(S6700);
                            }
                            //Excel出力
                            else if (isExcel)
                            {
                                //項目書き出し用Key1
                                {
                                    outputKeyEntity = new S6700OutputEntity(S6700);
                                }
                            }
                            //通常印刷
                            else
                            {
                                //金融機関・コード支店コード		 					
                                if (string.IsNullOrEmpty(outputEntity.KinyukikanCode))
                                {
                                    // With no bank code, four spaces stand in front of the hyphen
                                    // so the branch number stays in the same position. For
                                    // example, MiseBango "123" gives "    -123".
                                    outputEntity.KinyukikanShitenCode = "    -" + outputEntity.MiseBango;
                                }
                                else
                                {
                                    // For example, KinyukikanCode "0001" and MiseBango "123" give
                                    // "0001-123".
                                    outputEntity.KinyukikanShitenCode = outputEntity.KinyukikanCode + "-" + outputEntity.MiseBango;
                                }
                                //ＤｉｓｐｌａｙＫ１鍵（印刷ﾁｪｯｸ)
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        // Detail rows are enriched by mode: special-form splitting and SoPage for
                        // FurikomiIraisyo, data from the key row for Excel, and bank code, payee
                        // code and kana text for normal printing. Every detail row is then added.
                        case BES6700.DataKubunType.FurikomiMeisai:

                            if (condition[0].OutputCategoryType == OutputCategoryType.Others && condition[0].OutputYoshiki == BES6700.OutputYoshikiType.FurikomiIraisyo)
                            {
                                //振込依頼書編集部分を移動しました
                                EditMeisaiSenyoshi(outputEntity, outputKeyEntity, condition[0]);
                                //送り番号編集部分を移動しました
                                outputEntity.SoPage = soPage;
                            }
                            else if (isExcel)
                            {
                                // An empty char array makes TrimStart remove leading white-space
                                // from the account number.
                                outputEntity.KozaBango = outputEntity.KozaBango.TrimStart(new char[] { });
                                //振込情報の編集部分を移動しました。
                                this.EditExcelMeisai(outputEntity, outputKeyEntity, condition[0]);
                            }
                            else
                            {

                                //金融機関・コード支店コード		
                                if (string.IsNullOrEmpty(outputEntity.KinyukikanCode))
                                {
                                    // Same bank and branch code text as for the FurikomiList rows
                                    // above.
                                    outputEntity.KinyukikanShitenCode = "    -" + outputEntity.MiseBango;
                                }
                                else
                                {
                                    outputEntity.KinyukikanShitenCode = outputEntity.KinyukikanCode + "-" + outputEntity.MiseBango;
                                }


                                //仕払先Ｃｏｄｅ
                                String kana = "";
                                //仕入桁数
                                if (SysInfo.ShireKeta > 7)
                                {
                                    //法人番号桁無し仕入桁数7を超えていた場合
                                    kana = kana.PadRight(37 - SysInfo.ShireKeta);
                                    // When ShireKeta is above 7, the kana text width shrinks as
                                    // the code gets longer: ShireKeta 9 gives 37 minus 9, so the
                                    // leading part is 28 long.
                                    kana = outputEntity.ShiharaisakiKana.GetStartSubString(37 - SysInfo.ShireKeta);
                                }
                                else
                                {
                                    // Otherwise the leading part of the kana name is taken at a
                                    // fixed width of 30.
                                    kana = kana.PadRight(30);
                                    kana = outputEntity.ShiharaisakiKana.GetStartSubString(30);
                                }
                                //法人番号桁数追加
                                outputEntity.ShiharaisakiCodeKana = KomokuEdit.EditCode(KomokuID.ShiharaisakiCode, SysInfo, outputEntity.ShiharaisakiCode) + kana;
                            }
                            //ExcelWriterだと項目順は固定と思われるので、ここでadd
                            outputTarget.Add(outputEntity);
                            break;
                        // Totals rows always get SoPage and are always added.
                        case BES6700.DataKubunType.Gokeikensu:

                            //送り番号の編集
                            outputEntity.SoPage = soPage;

                            outputTarget.Add(outputEntity);

                            // Only for printed single-sheet FurikomiIraisyo output, and only when
                            // SoPage is greater than this row's KeiCount, are the collected
                            // records with the same KeiCount copied.
                            if (!isExcel && condition[0].OutputCategoryType == OutputCategoryType.Others && condition[0].OutputYoshiki == BES6700.OutputYoshikiType.FurikomiIraisyo && condition[0].Yoshi == BES6700.YoshiType.Tanpyo && outputEntity.SoPage > outputEntity.KeiCount)
                            {
                                /// 同じサーバ上でLINQが正しく動作しないことがあるので暫定対応
                                IEnumerable<S6700OutputEntity> be = new List<S6700OutputEntity>();
                                // The matching records are taken into a separate list first, so
                                // appending copies does not change the set being walked.
                                be = outputTarget.Where(target => target.KeiCount == outputEntity.KeiCount).ToList();
                                // Two passes over the same matches append two more copies of each
                                // matching record after the originals.
                                be.ToList().ForEach(S6700hikae =>
                                    {
                                        S6700OutputEntity outputEntity3 = new S6700OutputEntity(S6700hikae);
                                        outputTarget.Add(SetEntities(outputEntity3));
                                    });

                                be.ToList().ForEach(S6700hikae =>
                                {
                                    S6700OutputEntity outputEntity3 = new S6700OutputEntity(S6700hikae);
                                    outputTarget.Add(SetEntities(outputEntity3));
                                });
                            }
                            break;
                        // Detail-total rows get SoPage in FurikomiIraisyo mode, key data in Excel
                        // mode and no changes in normal printing, and are always added.
                        case BES6700.DataKubunType.MeisaiGoukei:
                            if (condition[0].OutputCategoryType == OutputCategoryType.Others && condition[0].OutputYoshiki == BES6700.OutputYoshikiType.FurikomiIraisyo)
                            {
                                //送り番号の編集
                                outputEntity.SoPage = soPage;
                            }
                            else if (isExcel)
                            {
                                //振込情報の編集部分を移動しました。
                                this.EditExcelMeisai(outputEntity, outputKeyEntity, condition[0]);
                            }

                            outputTarget.Add(outputEntity);

                            // Same copying as for Gokeikensu, but it fires when SoPage equals
                            // KeiCount instead of exceeding it.
                            if (!isExcel && condition[0].OutputCategoryType == OutputCategoryType.Others && condition[0].OutputYoshiki == BES6700.OutputYoshikiType.FurikomiIraisyo && condition[0].Yoshi == BES6700.YoshiType.Tanpyo && outputEntity.SoPage == outputEntity.KeiCount)
                            {
                                /// 同じサーバ上でLINQが正しく動作しないことがあるので暫定対応
                                IEnumerable<S6700OutputEntity> be = new List<S6700OutputEntity>();
                                be = outputTarget.Where(target => target.KeiCount == outputEntity.KeiCount).ToList();

                                be.ToList().ForEach(S6700hikae =>
                                {
                                    S6700OutputEntity outputEntity3 = new S6700OutputEntity(S6700hikae);
                                    outputTarget.Add(SetEntities(outputEntity3));
                                });

                                be.ToList().ForEach(S6700hikae =>
                                {
                                    S6700OutputEntity outputEntity3 = new S6700OutputEntity(S6700hikae);
                                    outputTarget.Add(SetEntities(outputEntity3));
                                });
                            }
                            break;
                        // Summary rows are always added; for Excel they also carry the condition's
                        // transfer date as an int.
                        case BES6700.DataKubunType.Syukei:
                            {
                                //条件記録部から範囲日付を取得し、処理日付から現在日付を取得(基本1日前)
                                if (isExcel)
                                {
                                    outputEntity.Furikomibi = (int)condition[0].Furikomibi;
                                }
                                outputTarget.Add(outputEntity);
                                break;
                            }
                    }
                });

            }

            //出力用データ作成が全て終わった後に出力データをdsに格納
            engine.Document.AddRecords(outputTarget);

            // The records go into the document in one call, and the result reflects only whether
            // rendering that document returned Ok.
            return BusinessStatus.Ok == engine.ExecuteCurrentDocument().Status;
        }
        /// <summary>
        /// Returns a new S6700OutputEntity built from the given one through the copy constructor,
        /// so every appended copy is a separate object.
        /// </summary>
        private S6700OutputEntity SetEntities(S6700OutputEntity target)
        {
            S6700OutputEntity outputEntity = new S6700OutputEntity(target);
            return outputEntity;
        }

        // 303_試験で発見された不具合の修正
        // 付加、エクセルの場合は送り番号不要
        private void EditExcelMeisai(S6700OutputEntity outputEntity, S6700OutputEntity outputkeyEntity, BES6700Condition condition)
        {
            // Fills an Excel detail row with the condition's transfer date and with the bank,
            // branch, deposit type, account and requester code copied from the key entity. The key
            // entity must not be null.
            outputEntity.Furikomibi = (int)condition.Furikomibi;

            // Key1で書き出した情報から、取り扱い金融機関を取得する
            outputEntity.ToriatsukaiKinyukikanCode = outputkeyEntity.KinyukikanCode;                  //■金融機関Ｃｏｄｅ
            outputEntity.ToriatsukaiKinyukikanMiseBango = outputkeyEntity.MiseBango;                  //●支店コード
            outputEntity.ToriatsukaiKinyukikanMei = outputkeyEntity.KinyukikanMei;                    //■金融機関名称
            outputEntity.ToriatsukaiKinyukikanKinyukikanKana = outputkeyEntity.KinyukikanKana;        //■金融機関 カナ
            outputEntity.ToriatsukaiKinyukikanShitenMei = outputkeyEntity.ShitenMei;                  //■支店名称（漢字）
            outputEntity.ToriatsukaiKinyukikanShitenKana = outputkeyEntity.ShitenKana;                //■支店名称(カナ)
            outputEntity.ToriatsukaiKinyukikanYokinSyumokuMei = outputkeyEntity.YokinSyumokuMei;      //●預金種目
            // The key row's account number loses its leading white-space here, in the same way as
            // the detail row's own account number.
            outputEntity.ToriatsukaiKinyukikanKozaBango = outputkeyEntity.KozaBango.TrimStart(new char[] { });  //●口座番号
            outputEntity.ItakuBango = outputkeyEntity.ItakuBango;                                     //依頼者コード
        }

        // 303_試験で発見された不具合の修正
        // 303_振込一覧表・専用紙印刷：依頼人コード、依頼人名、連絡欄のレイアウトを素入力のExcel入力指示書と揃える
        //条件記録2から送り番号、依頼人コードを取得
        //条件記録3から送り番号、仕払人名（依頼人名）を取得
        private void EditMeisaiSenyoshi(S6700OutputEntity outputEntity, S6700OutputEntity outputkeyEntity, BES6700Condition condition)
        {
            //"●依頼人名[漢字]"
            outputEntity.ToriatsukaiKinyukikanMei = outputkeyEntity.KinyukikanMei;              //■金融機関名称
            // Special-form detail rows always take the bank name, branch name and requester names
            // from the key entity before the layout-specific splitting below.
            outputEntity.ToriatsukaiKinyukikanShitenMei = outputkeyEntity.ShitenMei;            //■支店名称（漢字）
            //依頼人情報確認
            outputEntity.ItakusyaMei = outputkeyEntity.ItakusyaMei;                             //■依頼人名
            outputEntity.ItakusyaMeiKana = outputkeyEntity.ItakusyaMeiKana;                     //■依頼人名かな

            // Except and every other Yoshi value use different length limits and split widths, as
            // measured by GetStringLength after trimming trailing white-space. Except uses 14/10
            // for the bank name, 11/11 for the branch and 26/20 for the payee; the other case uses
            // 12/10, 10/10 and 24/24.
            if (condition.Yoshi == BES6700.YoshiType.Except)
            {
                //○金融機関名称(漢字)
                if (outputEntity.KinyukikanMei.TrimEnd(new char[] { }).GetStringLength() > 14)
                {
                    // A long bank name is cut into pieces of 10. The first piece goes to row 1,
                    // and with three pieces the second and third are joined into row 2. More than
                    // three pieces leave row 2 unset.
                    string[] array = outputEntity.KinyukikanMei.SplitByLength(10);
                    if (array.Length > 0)
                    {
                        outputEntity.KinyukikanMeiRow1 = array[0];
                    }
                    if (array.Length == 2)
                    {
                        outputEntity.KinyukikanMeiRow2 = array[1];
                    }
                    else if (array.Length == 3)
                    {
                        outputEntity.KinyukikanMeiRow2 = array[1] + array[2];
                    }

                }
                else
                {
                    // A name that fits is placed on row 2 only, and row 1 keeps whatever the
                    // entity already holds.
                    outputEntity.KinyukikanMeiRow2 = outputEntity.KinyukikanMei;
                }

                //○金融機関名称(支店名)
                if (outputEntity.ShitenMei.TrimEnd(new char[] { }).GetStringLength() > 11)
                {
                    // A long branch name is cut into pieces of 11. Row 2 takes only the second
                    // piece, so any third piece is not printed.
                    string[] array = outputEntity.ShitenMei.SplitByLength(11);
                    if (array.Length > 0)
                    {
                        outputEntity.ShitenMeiRow1 = array[0];
                    }
                    if (array.Length > 1)
                    {
                        outputEntity.ShitenMeiRow2 = array[1];
                    }
                }
                else
                {
                    outputEntity.ShitenMeiRow2 = outputEntity.ShitenMei;
                }
                //○仕払先名
                if (outputEntity.FurikomisakiMei.TrimEnd(new char[] { }).GetStringLength() > 26)
                {
                    // A payee name over 26 is cut into pieces of 20 and spread over two rows in
                    // the same way as the bank name.
                    string[] array = outputEntity.FurikomisakiMei.SplitByLength(20);
                    if (array.Length > 0)
                    {
                        outputEntity.ShiharaisakiMeiRow1 = array[0];
                    }
                    if (array.Length == 2)
                    {
                        outputEntity.ShiharaisakiMeiRow2 = array[1];
                    }
                    else if (array.Length == 3)
                    {
                        outputEntity.ShiharaisakiMeiRow2 = array[1] + array[2];
                    }
                }
                else
                {
                    // A short payee name goes to row 2, as with the bank and branch names.
                    outputEntity.ShiharaisakiMeiRow2 = outputEntity.FurikomisakiMei;
                }
            }
            else
            {

                //○金融機関名称(漢字)
                if (outputEntity.KinyukikanMei.TrimEnd(new char[] { }).GetStringLength() > 12)
                {
                    // Outside Except the bank name limit is 12, but the pieces are still 10 long.
                    string[] array = outputEntity.KinyukikanMei.SplitByLength(10);
                    if (array.Length > 0)
                    {
                        outputEntity.KinyukikanMeiRow1 = array[0];
                    }
                    if (array.Length == 2)
                    {
                        outputEntity.KinyukikanMeiRow2 = array[1];
                    }
                    else if (array.Length == 3)
                    {
                        outputEntity.KinyukikanMeiRow2 = array[1] + array[2];
                    }

                }
                else
                {
                    outputEntity.KinyukikanMeiRow2 = outputEntity.KinyukikanMei;
                }
                //○金融機関名称(支店名)
                if (outputEntity.ShitenMei.TrimEnd(new char[] { }).GetStringLength() > 10)
                {
                    // Branch names longer than 10 are cut into pieces of 10; as above, only the
                    // first two pieces are used.
                    string[] array = outputEntity.ShitenMei.SplitByLength(10);
                    if (array.Length > 0)
                    {
                        outputEntity.ShitenMeiRow1 = array[0];
                    }
                    if (array.Length > 1)
                    {
                        outputEntity.ShitenMeiRow2 = array[1];
                    }
                }
                else
                {
                    outputEntity.ShitenMeiRow2 = outputEntity.ShitenMei;
                }
                //○仕払先名
                if (outputEntity.FurikomisakiMei.TrimEnd(new char[] { }).GetStringLength() > 24)
                {
                    // The payee limit and the piece width are both 24 here, so a 30-unit name
                    // becomes a 24-unit row 1 and a 6-unit row 2.
                    string[] array = outputEntity.FurikomisakiMei.SplitByLength(24);
                    if (array.Length > 0)
                    {
                        outputEntity.ShiharaisakiMeiRow1 = array[0];
                    }
                    if (array.Length == 2)
                    {
                        outputEntity.ShiharaisakiMeiRow2 = array[1];
                    }
                    else if (array.Length == 3)
                    {
                        outputEntity.ShiharaisakiMeiRow2 = array[1] + array[2];
                    }
                }
                else
                {
                    outputEntity.ShiharaisakiMeiRow2 = outputEntity.FurikomisakiMei;
                }
            }
        }
        #endregion


        #region Excel出力
        //=====================================================================
        /// <summary>
        /// 出力条件を保存してから Excel 出力を行います
        /// </summary>
        /// <param name="parent">parent</param>
        /// <returns></returns>
        /// <history>
        /// <name></name>
        /// <date></date>
        /// <note></note>
        /// </history>
        //=====================================================================
        public override void ExportExcel(Form parent)
        {
            // Saves the current output settings under the layout profile before the base export
            // runs, as ExecuteOutput does for the other output types.
            this.SaveOutputCondition();

            base.ExportExcel(parent);
        }
        /// <summary>
        /// Excel出力時に使用するLayoutEditorを作る
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // The Excel export uses its own ExcelDesign layout, loaded through the shared
            // GetDesign helper instead of the layout editors used for printing.
            return TORMETO.Pelrinix.Common.PelrinixOutputControllerBase.GetDesign(this.CallerId, "TORMETO.Pelrinix.S6700.ExcelDesign");
        }
        #endregion Excel出力

        #region 帳票表示させない条件制御
        //=====================================================================
        /// <summary>
        /// 不可視項目を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetInvisibleTypeList()
        {

            // Lists the column names to hide; an empty list hides nothing.
            List<string> list = new List<string>();
            //法人番号が表示/非表示条件
            if (!this.CurrentCondition.IsHojinBango)
            {
                // The corporate number column is hidden whenever the condition does not ask for
                // it.
                list.Add("ColShiharaisakiHojinBango");
            }

            return list;

        }
        #endregion

        #region EDocIntegration
        /// <summary>
        /// E文書保存用の概要情報を作成
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected override string MakeEDocSummary(BES6700Condition condition)
        {
            // The summary text depends only on the form type: one text for the transfer list and
            // one for the transfer request.
            switch (condition.OutputYoshiki)
            {
                case BES6700.OutputYoshikiType.FurikomiIchiran:
                    return "振込一覧表";

                case BES6700.OutputYoshikiType.FurikomiIraisyo:
                    return "総合振込依頼書";

                default:
                    // Any other form type throws, so the document integration only works for these
                    // two forms.
                    throw new InvalidEnumArgumentException("OutputYoshiki", (int)condition.OutputYoshiki, typeof(BES6700.OutputYoshikiType));
            }
        }
        #endregion
    }
}
