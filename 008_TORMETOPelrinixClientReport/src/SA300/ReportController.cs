/*
 * Drives one inventory report: it loads and saves stored conditions, runs the server calculation
 * through CPSA300Factory, and turns the returned BESA300 rows into screen data or print/Excel
 * records. For the screen, ReflectedViewDocument fills the view document's ReportResult with
 * cloned rows filtered by GetDisplayCollection, and the FindDisplayEntity/FindNext/FindPrev
 * methods then search that list. For print or Excel, ExecuteOutputHelper calls OutputHelper, which
 * fetches the data again and hands it to AddEntityList to build output entities. GetSouko,
 * GetSyohin, GetZaiko and GetSeihin look up master records and can show warning boxes; GetSyohin
 * also stores the stock location in LocNo.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.SA300
{
    #region << ReportController >> 在庫受払帳 ReportController
    /// <summary>
    /// Report controller bound to BESA300Condition; the base class calls the protected overrides
    /// below to load conditions, build view state, compute results and render output.
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BESA300Condition>
    {
        /// <summary>
        /// 各項目選択ダイアログ
        /// </summary>
        private ItemSelectDialog m_ItemSelectDialog;

        /// <summary>
        /// 帳票の状態(プレビュー画面)
        /// </summary>
        private new OutputWorkerState DisplayViewState { get { return (OutputWorkerState)base.DisplayViewState; } set { base.DisplayViewState = value; } }

        /// <summary>
        /// Hides the base MainForm with a cast to this report's MainForm, so CreateMainFormGamen
        /// can call CreateGamen; the cast throws if the base holds another form type.
        /// </summary>
        public new MainForm MainForm { get { return (MainForm)base.MainForm; } }

        /// <summary>
        /// Comma-separated color slot names; SetColor reads ColorSetting by position, using indexes
        /// 0, 1, 2, 4, 5, 6 and 8, so the empty entries at positions 3 and 7 and the trailing
        /// empties get no color assignment there.
        /// </summary>
        public override string ColorItemName { get { return "罫線,タイトル行,明細行,,別名／期間合計,毎名,倉庫名,,マイナス値,,,,,,,"; } }

        /// <summary>
        /// Stock location number set by GetSyohin from the stock master record; it is reset to
        /// empty at the start of each GetSyohin stock lookup, so it stays empty whenever that
        /// lookup fails.
        /// </summary>
        public string LocNo { get; set; }

        #region 出力対象データ列挙体
        /// <summary>
        /// 出力対象データ列挙体
        /// </summary>
        public enum OutputDataType : short
        {
            /// <summary>
            /// Selects how EditMei lays out the name column: Gamen joins the two names with a
            /// space, Print pads and truncates to fixed widths, and Excel pads only the first name.
            /// </summary>
            Gamen = 0,
            Print,
            Excel
        };
        #endregion

        #region << ReportController >> コンストラクタ
        /// <summary>
        /// Both dialogs are created once here and reused for the controller's lifetime; each
        /// receives this controller.
        /// </summary>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }
        #endregion

        #region << Load >> ロード
        public override bool Load()
        {
            // The base load runs first so OutputCondition exists before its flags are changed
            // below; the base result is returned unchanged.
            bool result = base.Load();

            // テキストファイルは使用不可
            base.OutputCondition.TextFileVisible = false;
            // Turns off the tabular output option along with the text file option above.
            base.OutputCondition.TabularEnabled = false;

            return result;
        }
        #endregion

        #region << GetAMC >>
        /// <summary>
        /// Saved application conditions are read through the SA300 client proxy under the current
        /// CallerId; CreateConditionList later turns them into conditions.
        /// </summary>
        protected override BaseFramework.BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            return CPSA300Factory.Create().LoadPelrinixApp(CallerId);
        }
        #endregion

        #region << SaveAMC >>
        /// <summary>
        /// Persists the conditions only when ClTool.IsGenerallyLaunched returns true for the
        /// current client; otherwise the list is silently discarded.
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // 会社設定起動でなければ保存しない
            if (!ClTool.IsGenerallyLaunched(ClientInfo))
            {
                return;
            }

            CPSA300Factory.Create().SavePelrinixApp(CallerId, amcList);
            return;
        }
        #endregion

        #region << ShowItemSelectDialog >> 項目選択画面
        /// <summary>
        /// 項目選択ダイアログを表示します
        /// </summary>
        /// <returns></returns>
        public override DialogResult ShowItemSelectDialog(Form parent)
        {
            // Shows the item-select dialog created in the constructor, modal to the given parent
            // form.
            return this.m_ItemSelectDialog.ShowDialog(parent);
        }
        #endregion

        /// <summary>
        /// 出力用データの作成
        /// </summary>
        /// <param name="bESA300Collection"></param>
        /// <returns></returns>
        public List<BESA300> CreateDisplayData(List<BESA300> bESA300Collection)
        {
            // Works on a new list of each entity's Clone() result, so the filtering below does not
            // change the list it was passed.
            List<BESA300> cloneCollection = new List<BESA300>();
            bESA300Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));
            // Example: input kinds [Total, NormalRow, X, NormalTotal], where X is any other kind,
            // come back as [Total, NormalRow, NormalTotal] in the same order.
            return this.GetDisplayCollection(cloneCollection);
        }

        /// <summary>
        /// 名称欄の編集
        /// </summary>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public string EditMei(BESA300 rowData, BESysInfo beSysinfo, OutputDataType type)
        {
            // Every path that is not a NormalRow leaves this empty, so totals and other row kinds
            // get an empty name column.
            string result = string.Empty;
            string edit1 = string.Empty;
            string edit2 = string.Empty;
            string repeat = string.Empty;

            // 名称欄に入る内容は別名期間合計・通常期間合計・伝票行のみ。
            if (rowData.DataKubun == BESA300.DataKubunType.NormalRow)
            {
                //在庫調整の場合、伝票種別は除外
                if (rowData.DenpyoSyurui != BESA300.DenpyoSyuruiType.ZaikoTyosei || (rowData.DenpyoSyurui == BESA300.DenpyoSyuruiType.ZaikoTyosei && rowData.DenpyoShikibetu == 0))
                {
                    // 前繰越は出力内容を統括
                    if (rowData.DenpyoSyurui != BESA300.DenpyoSyuruiType.ZenKurikoshi)
                    {
                        if (type == OutputDataType.Gamen)
                        {
                            // Screen layout: the two names joined by a single space, with no
                            // padding or truncation.
                            result = rowData.NyuSyukasakiMei1 + " " + rowData.NyuSyukasakiMei2;
                        }
                        else
                        {
                            if (type == OutputDataType.Print)
                            {
                                // Print layout, first name: only the first 30-length piece from
                                // SplitByLength is kept; if it still measures over 30 by
                                // StringTool.GetStringLength it is blanked, then spaces pad it to
                                // 30. Example: a first name measuring 12 gets 18 spaces.
                                string[] listEdit1 = BaseFramework.StringTool.SplitByLength(rowData.NyuSyukasakiMei1, 30);
                                if (listEdit1.Length != 0) { edit1 = listEdit1[0]; }
                                if (BaseFramework.StringTool.GetStringLength(edit1) > 30) { edit1 = string.Empty; }
                                repeat = new string(' ', 30 - BaseFramework.StringTool.GetStringLength(edit1));
                                edit1 = edit1 + repeat;

                                // Second name keeps only the first 20-length piece, without
                                // padding, so the combined text is the padded 30, one space, then
                                // up to 20.
                                string[] listEdit2 = BaseFramework.StringTool.SplitByLength(rowData.NyuSyukasakiMei2, 20);
                                if (listEdit2.Length != 0) { edit2 = listEdit2[0]; }

                                result = edit1 + " " + edit2;
                            }
                            else
                            {
                                // Excel layout: the first name is padded with spaces up to length
                                // 40 and not truncated; the second name is appended in full after
                                // one space.
                                repeat = new string(' ', 40 - BaseFramework.StringTool.GetStringLength(rowData.NyuSyukasakiMei1));
                                edit1 = rowData.NyuSyukasakiMei1 + repeat;
                                edit2 = rowData.NyuSyukasakiMei2;

                                result = edit1 + " " + edit2;
                            }
                        }
                    }
                    else
                    {
                        // Carry-forward rows show only the first name, whatever the output type.
                        result = rowData.NyuSyukasakiMei1;
                    }

                }
                else
                {
                    // Stock adjustment rows with a nonzero DenpyoShikibetu show a formatted
                    // warehouse code instead of the counterpart names: the trimmed second name is
                    // passed as the code and the first name as the name.
                    result = KomokuEdit.EditCode(KomokuID.SokoCode, beSysinfo, rowData.NyuSyukasakiMei2.TrimEnd(), rowData.NyuSyukasakiMei1);
                }
            }

            return result;

        }

        /// <summary>
        /// 出力用データの集計
        /// </summary>
        /// <param name="beSA300Collection"></param>
        /// <returns></returns>
        private List<BESA300> GetDisplayCollection(List<BESA300> targetCollection)
        {
            // Keeps only the three row kinds handled by EditMei and AddEntityList; rows of any
            // other DataKubun are dropped, and input order is preserved.
            List<BESA300> resultCollection = new List<BESA300>();

            //期間合計、通常期間合計、通常に分ける
            targetCollection.ForEach(beSA300 =>
                {
                    switch (beSA300.DataKubun)
                    {
                        case BESA300.DataKubunType.Total:
                            resultCollection.Add(beSA300);
                            break;
                        case BESA300.DataKubunType.NormalRow:
                            resultCollection.Add(beSA300);
                            break;
                        case BESA300.DataKubunType.NormalTotal:
                            resultCollection.Add(beSA300);
                            break;
                    }
                });

            return resultCollection;
        }

        /// <summary>
        /// キー１項目リスト取得
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // ロット別か否かで内容変更
            if (this.SysInfo.LotOption == OnOffType.Off)
            {
                // With the lot option off, warehouse code is not offered as key 1; any other
                // LotOption value uses the list below, which puts SokoCode second.
                return new List<KomokuID>()
                {
                    KomokuID.Nothing,
                    KomokuID.ShohinCode,
                    KomokuID.ShohinKataban,
                    KomokuID.ShohinColor,
                    KomokuID.ShohinSize,
                    KomokuID.ShohinKikaku,
                    KomokuID.Seihin
                };                
            }
            else
            {
                return new List<KomokuID>()
                {
                    KomokuID.Nothing,
                    KomokuID.SokoCode,
                    KomokuID.ShohinCode,
                    KomokuID.ShohinKataban,
                    KomokuID.ShohinColor,
                    KomokuID.ShohinSize,
                    KomokuID.ShohinKikaku,
                    KomokuID.Seihin
                };
            }
        }

        /// <summary>
        /// キー２項目リスト取得
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Key 2 choices are warehouse code and key 1 only.
            return new List<KomokuID>()
            {
                KomokuID.SokoCode,
                KomokuID.Key1
            };
        }

        /// <summary>
        /// キー３項目リスト取得
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // An empty list, so no item is offered for key 3.
            return new List<KomokuID>()
            {
            };
        }

        /// <summary>
        /// 出力範囲項目リスト取得
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Items the output range can be set on; Key1 is included so the range can follow
            // whatever key 1 was chosen.
            return new List<KomokuID>()
            {
                KomokuID.Nothing,
                KomokuID.SokoCode,
                KomokuID.WarehouseDivision,
                KomokuID.ShohinCode,
                KomokuID.ShohinKataban,
                KomokuID.ShohinColor,
                KomokuID.ShohinSize,
                KomokuID.ShohinKikaku,
                KomokuID.Seihin,
                KomokuID.Key1
            };
        }

        /// <summary>
        /// Column identifiers for the item-select list, in display order; they are plain strings,
        /// so they must match the column names used by the view.
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>()
            {
                new KomokuItem("TreeView"),
                new KomokuItem("NyuSyukabii"),
                new KomokuItem("DenpyoSyurui"),
                new KomokuItem("DenpyoNo"),
                new KomokuItem("ShireTanka"),
                new KomokuItem("Nyukasu"),
                new KomokuItem("Syukasu"),
                new KomokuItem("Zaikosu"),
                new KomokuItem("NyuSyukasakiMei")
            };
        }

        #region << CreateConditionList >> 抽出条件作成
        /// <summary>
        /// 抽出条件作成
        /// </summary>
        /// <param name="amcCollection"></param>
        /// <returns></returns>
        protected override List<BESA300Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            List<BESA300Condition> conditionList = new List<BESA300Condition>();
            // Adds a default BEAMC to the caller's own list when nothing was saved, so the loop
            // below always creates at least one condition.
            if (amcCollection.Count == 0) { amcCollection.Add(new BEAMC()); } // 保存がなければ新しい条件１つ
            for (int i = 0; i < amcCollection.Count; i++)
            {
                BESA300Condition condition = new BESA300Condition();
                // Each condition is filled from its saved record, then given the controller's
                // SysInfo, which the report and layout editor read from the condition.
                condition.Initialize(amcCollection[i]);
                // 帳票・レイアウトエディターが読むシステム情報
                condition.SysInfo = base.SysInfo;

                // １番目の条件を選択する
                if (i == 0)
                {
                    // Only the first condition gets SelectedIndex 0; later conditions keep
                    // whatever Initialize set.
                    condition.SelectedIndex = 0;
                }
                conditionList.Add(condition);
            }
            return conditionList;
        }
        #endregion

        protected override PelrinixReportControllerBase<BESA300Condition>.OutputWorkerStateBase CreateDisplayViewState(BESA300Condition condition, OutputConditionEx outputCondition)
        {
            // Supplies this report's worker state, whose CreateViewDocument returns the SA300
            // ViewDocument that DisplayViewState and ReflectedViewDocument cast to.
            return new OutputWorkerState(condition, outputCondition);
        }

        protected override BaseFramework.BusinessResult CalculateOutput(BESA300Condition condition)
        {
            // Server-side calculation for the given condition under this client's CallerId; the
            // base class passes the result on to ReflectedViewDocument.
            return CPSA300Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        protected override void ReflectedViewDocument(IViewDocument view, BaseFramework.BusinessResult resultBase, Object state)
        {
            // The "as" cast yields null if the result is not a BESA300 list result, in which case
            // result.Target below would throw.
            BaseFramework.BusinessEntityResult<List<BESA300>> result = resultBase as BaseFramework.BusinessEntityResult<List<BESA300>>;
            ViewDocument document = (ViewDocument)view;

            // ReportResult is cleared and refilled in place, so any code already holding this list
            // sees the new rows; the Find methods read it through DisplayViewState.
            document.ReportResult.Clear();
            document.ReportResult.AddRange(this.CreateDisplayData(result.Target));
        }


        /// <summary>
        /// 指定した倉庫、キー1、商品にあてはまるデータを返す
        /// </summary>
        /// <param name="soko"></param>
        /// <param name="key1"></param>
        /// <param name="syohin"></param>
        /// <returns></returns>
        public List<BESA300> FindDisplayEntity(string soko, string key1, string syohin,int lotId)
        {
            // Searches the current screen rows; string filters here count null and empty as
            // absent, unlike the navigation methods below, which test only for null.
            List<BESA300> result = this.DisplayViewState.ViewDocument.ReportResult;
            List<BESA300> searchResult = new List<BESA300>();

            // In lot mode key1 is ignored and the lot id must match; without a warehouse, every
            // warehouse's rows for the product and lot are returned.
            if (base.CurrentCondition.IsLotBetsuSyukei)
            {
                if (!string.IsNullOrEmpty(soko))
                {
                    searchResult = result.Where(be => be.SokoCode == soko && be.SyohinCode == syohin && be.LotId == lotId).ToList();
                }
                else
                {
                    searchResult = result.Where(be => be.SyohinCode == syohin && be.LotId == lotId).ToList();
                }
            }
            else
            {
                // Without lot mode the product always matches, and warehouse and key1 are added
                // only when non-empty. Example: soko empty and key1 "K" filters by key1 and
                // product.
                if (string.IsNullOrEmpty(soko) && string.IsNullOrEmpty(key1))
                {
                    searchResult = result.Where(be => be.SyohinCode == syohin).ToList();
                }
                else if (!string.IsNullOrEmpty(soko))
                {
                    if (string.IsNullOrEmpty(key1))
                    {
                        searchResult = result.Where(be => be.SokoCode == soko && be.SyohinCode == syohin).ToList();
                    }
                    else
                    {
                        searchResult = result.Where(be => be.SokoCode == soko && be.Key1Code == key1 && be.SyohinCode == syohin).ToList();
                    }
                }
                else
                {
                    searchResult = result.Where(be => be.Key1Code == key1 && be.SyohinCode == syohin).ToList();
                }
            }

                return searchResult;
        }

        /// <summary>
        /// 表示商品の次商品を返す
        /// </summary>
        /// <param name="soko"></param>
        /// <param name="key1"></param>
        /// <param name="syohin"></param>
        /// <returns></returns>
        public string FindNextSyohin(string soko, string key1, string syohin)
        {
            // Returns the product code of the row that follows the last row of the given product,
            // within rows narrowed by warehouse and/or key1.
            List<BESA300> result = this.DisplayViewState.ViewDocument.ReportResult;
            List<BESA300> searchResult = new List<BESA300>();
            int searchTarget = -1;
            string syohinCode = string.Empty;

            // Only null means no filter here; an empty string is compared as a real code.
            if (soko == null && key1 == null)
            {
                searchResult = result;
            }
            else if(soko != null)
            {
                if (key1 == null)
                {
                    searchResult = result.Where(be => be.SokoCode == soko).ToList();
                }
                else
                {
                    searchResult = result.Where(be => be.SokoCode == soko && be.Key1Code == key1).ToList();
                }
            }
            else //key1 != null
            {
                searchResult = result.Where(be => be.Key1Code == key1).ToList();
            }

            // Last matching row, so the row after it belongs to a different product. Example:
            // codes A, A, B, B, C with syohin A gives index 1, so B at index 2 is returned.
            searchTarget = searchResult.FindLastIndex(be => be.SyohinCode == syohin);

            // For the last product (C above: index 4, count 5) nothing follows and the empty
            // string is returned; if syohin is absent the index is -1, so the first row's code is
            // returned.
            if(searchResult.Count > (searchTarget + 1))
            {
                syohinCode = searchResult[(searchTarget + 1)].SyohinCode;
            }

            return syohinCode;
        }

        /// <summary>
        /// 表示商品の前商品を返す
        /// </summary>
        /// <param name="soko"></param>
        /// <param name="key1"></param>
        /// <param name="syohin"></param>
        /// <returns></returns>
        public string FindPrevSyohin(string soko, string key1, string syohin)
        {
            // Mirrors FindNextSyohin with the same filtering, but steps back from the first row of
            // the given product.
            List<BESA300> result = this.DisplayViewState.ViewDocument.ReportResult;
            List<BESA300> searchResult = new List<BESA300>();
            int searchTarget = -1;
            string syohinCode = string.Empty;

            if (soko == null && key1 == null)
            {
                searchResult = result;
            }
            else if (soko != null)
            {
                if (key1 == null)
                {
                    searchResult = result.Where(be => be.SokoCode == soko).ToList();
                }
                else
                {
                    searchResult = result.Where(be => be.SokoCode == soko && be.Key1Code == key1).ToList();
                }
            }
            else //key1 != null
            {
                searchResult = result.Where(be => be.Key1Code == key1).ToList();
            }

            // First matching row, so the row before it belongs to the previous product. Example:
            // codes A, A, B, B, C with syohin B gives index 2, and A at index 1 is returned.
            searchTarget = searchResult.FindIndex(be => be.SyohinCode == syohin);

            // A match at index 0 or no match (-1) returns the empty string.
            if (searchTarget > 0)
            {
                syohinCode = searchResult[(searchTarget - 1)].SyohinCode;
            }

            return syohinCode;
        }

        /// <summary>
        /// 表示ロットの次ロットを返す
        /// </summary>
        /// <param name="soko"></param>
        /// <param name="syohin"></param>
        /// <returns></returns>
        public int FindNextLot(string soko, string syohin, int lotId)
        {
            // Lot counterpart of FindNextSyohin: returns the lot id after the last row of the
            // given lot, or -1 when none follows.
            List<BESA300> result = this.DisplayViewState.ViewDocument.ReportResult;
            List<BESA300> searchResult = new List<BESA300>();
            int searchTarget = -1;
            int lot = -1;

            // With a warehouse, both warehouse and product must match, even when syohin is null;
            // without a warehouse, only the product is compared.
            if (soko == null && syohin == null)
            {
                searchResult = result;
            }
            else if (soko != null)
            {
                searchResult = result.Where(be => be.SokoCode == soko && be.SyohinCode == syohin).ToList();
            }
            else
            {
                searchResult = result.Where(be => be.SyohinCode == syohin).ToList();
            }

            // Example: lot ids 5, 5, 7 with lotId 5 gives index 1 and returns 7; lotId 7 gives
            // index 2, nothing follows, and -1 is returned.
            searchTarget = searchResult.FindLastIndex(be => be.LotId == lotId);

            if (searchResult.Count > (searchTarget + 1))
            {
                lot = searchResult[(searchTarget + 1)].LotId;
            }

            return lot;
        }

        /// <summary>
        /// 表示商品の前ロットを返す
        /// </summary>
        /// <param name="soko"></param>
        /// <param name="syohin"></param>
        /// <returns></returns>
        public int FindPrevLot(string soko, string syohin, int lotId)
        {
            // Lot counterpart of FindPrevSyohin, with the same filtering as FindNextLot.
            List<BESA300> result = this.DisplayViewState.ViewDocument.ReportResult;
            List<BESA300> searchResult = new List<BESA300>();
            int searchTarget = -1;
            int lot = -1;

            if (soko == null && syohin == null)
            {
                searchResult = result;
            }
            else if (soko != null)
            {
                searchResult = result.Where(be => be.SokoCode == soko && be.SyohinCode == syohin).ToList();
            }
            else
            {
                searchResult = result.Where(be => be.SyohinCode == syohin).ToList();
            }

            // First row of the lot; a match at index 0 or no match leaves the result at -1.
            // Example: lot ids 5, 5, 7 with lotId 7 gives index 2 and returns 5.
            searchTarget = searchResult.FindIndex(be => be.LotId == lotId);

            if (searchTarget > 0)
            {
                lot = searchResult[(searchTarget - 1)].LotId;
            }

            return lot;
        }

        /// <summary>
        /// 作成ボタン
        /// </summary>
        public void CreateMainFormGamen()
        {
            // Delegates the create-button action to MainForm.CreateGamen.
            this.MainForm.CreateGamen();
        }

        /// <summary>
        /// 帳票(設計用)の初期化
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // A fresh SA300 output document per call; the output condition argument is not used.
            return new SA300OutputDocumentBase();
        }

        /// <summary>
        /// Runs OutputHelper with AddEntityList as the record builder; a false result, from
        /// cancellation or a failed render, sets Cancel on the output engine.
        /// </summary>
        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BESA300Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            if (!this.OutputHelper(context, (OutputWorkerState)workerState, outputEngine, this.AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// Generic over the document type so the record-adding step is passed in; here T is
        /// OutputEngine and addSA300List is AddEntityList.
        /// </summary>
        private Boolean OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BESA300>, Boolean> addSA300List)
        {
            BESA300Condition condition = state.Condition;
            OutputConditionEx conditionEx = state.OutputCondition;


            // Cancellation is checked before the server call, after it and at the end, so a cancel
            // during the slow fetch stops output without adding records.
            if (context.Cancel) return false;

            //データの取得
            BaseFramework.BusinessEntityResult<List<BESA300>> result = CPSA300Factory.Create().CalculateOutput(this.CallerId, condition);

            if (context.Cancel) return false;

            // Progress maximum is the number of calculated rows, set before the status is
            // inspected.
            context.MaximumProgressValue = result.Target.Count;

            // When the status is not Ok, no records are added and the calculation's refusal is kept
            // for the caller to show, but the method still returns true unless cancelled.
            if (result.Status == BaseFramework.BusinessStatus.Ok)
            {
                OutputEngine engine = state.OutputEngine;
                //作成したデータを入れていく
                if (!addSA300List(document, result.Target))
                {
                    // A false from the record builder, meaning the engine did not finish with Ok,
                    // stops output at once.
                    return false;
                }
            }
            else
            {
                state.ErrorInfo = result;
            }

            if (context.Cancel) return false;

            return true;
        }

        /// <summary>
        /// Opens the SA300 layout editor on the current condition for the named design and returns
        /// the edited layout.
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            //帳票エディタを呼び出して、デザインを変更する
            string designName = "TORMETO.Pelrinix.SA300.OutputDesign";

            LayoutEditorSA300 editor = new LayoutEditorSA300(this.CurrentCondition);
            OutputDesignLayout designLayout = editor.Edit(CallerId, designName);

            // フッターの罫線表示設定
            designLayout.FooterLineVisible = base.OutputCondition.OtherOutputCondition.IsOutputUser || base.OutputCondition.OtherOutputCondition.IsOutputDate;

            return designLayout;
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each design color comes from a fixed ColorSetting position that matches the order of
            // ColorItemName; the keys "Line", "Title" and the others must exist in the design
            // layout.
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = base.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = base.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["Souko"].ForeColor = base.OutputCondition.ColorSetting[6];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 帳票の作成
        /// </summary>
        /// <param name="outputEngine"></param>
        /// <param name="addList"></param>
        /// <returns></returns>
        private bool AddEntityList(OutputEngine engine, List<BESA300> addList)
        {
            // Builds the output entities for one batch, adds them to the engine's document,
            // renders it, and reports whether rendering returned Ok.
            List<SA300OutputEntity> outputTarget = new List<SA300OutputEntity>();
            // The document header is expected to be a BESA300Condition list; only its first
            // element is used for every entity.
            BESA300Condition condition = ((List<BESA300Condition>)engine.Document.Header)[0];
            Boolean isExcel = engine.DocumentHeader.OutputType == TORMETO.BaseFramework.OutputType.Excel;

            // 取得データのAdd
            if (addList != null)
            {
                // A null list adds no records, but the document is still executed below.
                addList.ForEach(SA300 =>
                {
                    SA300OutputEntity entity = new SA300OutputEntity(SA300, condition, isExcel);
                    switch (entity.DataKubun)
                    {
                        case BESA300.DataKubunType.NormalRow:
                            // 帳票で「try..catch」できないため、「名称欄色出し」をこの場で処理します。
                            // 名称欄の編集(印刷用)
                            if (!isExcel)
                            {
                                // The name column is built here for detail rows only; passing
                                // entity to EditMei means SA300OutputEntity is used as a BESA300.
                                entity.NyuSyukasakiMei = this.EditMei(entity, base.SysInfo, OutputDataType.Print);
                            }
                            else
                            {
                                entity.NyuSyukasakiMei = this.EditMei(entity, base.SysInfo, OutputDataType.Excel);
                            }
                            outputTarget.Add(entity);
                            break;
                        case BESA300.DataKubunType.Total:
                        // Both total kinds are added unchanged; every other kind falls to default
                        // and is left out of the output.
                        case BESA300.DataKubunType.NormalTotal:
                            outputTarget.Add(entity);
                            break;
                        default:
                            break;
                    }
                });
            }

            //zanをaddする
            engine.Document.AddRecords(outputTarget);

            //完走
            return (engine.ExecuteCurrentDocument().Status == BaseFramework.BusinessStatus.Ok);
        }

        /// <summary>
        /// 帳票(Excelを開いて名前を付けて保存)の初期化
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // The Excel layout is loaded by design name from the shared output controller instead
            // of through the layout editor.
            return PelrinixOutputControllerBase
                .GetDesign(CallerId
                        , "TORMETO.Pelrinix.SA300.ExcelDesign");
        }

        /// <summary>
        /// Builds the names of columns to hide, based on the current condition; each rule below
        /// adds names independently, so one column can be hidden by several rules.
        /// </summary>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> columntypelist = new List<string>();

            // 在庫管理不使用時は倉庫情報を非表示にする。
            if (base.CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // Warehouse code and name are hidden when ZaikoKanri is On, which the comment
                // above treats as stock management not in use.
                columntypelist.Add("ColSokoCode");
                columntypelist.Add("ColSokoMei");
            }

            // キー１が無い、商品別、またはキー１が倉庫の場合、キー１コードは表示しない
            if (base.CurrentCondition.Key1 == KomokuID.Nothing || base.CurrentCondition.SelectMode == BESA300.SelectModeType.ShohinBetsu || base.CurrentCondition.Key1 == KomokuID.SokoCode)
            {
                // Key 1 code and name are hidden when key 1 is Nothing or the warehouse, or in
                // ShohinBetsu mode.
                columntypelist.Add("ColKey1Code");
                columntypelist.Add("ColKey1Mei1");
            }
            
            // 完成品の場合、製品名①非表示
            if (base.CurrentCondition.Key1 != KomokuID.Seihin || base.CurrentCondition.SelectMode == BESA300.SelectModeType.ShohinBetsu)
            {
                // The second key-1 name column is shown only when key 1 is Seihin and the mode is
                // not ShohinBetsu.
                columntypelist.Add("ColKey1Mei2");
            }

            // 在庫情報非表示切替
            if (base.CurrentCondition.IsSyohinMei2 == false || base.CurrentCondition.IsLotBetsuSyukei == true)
            {
                // In lot aggregation, the second product name, spec, color and size columns are
                // hidden whatever their own flags say; only lot aggregation shows the lot number
                // column.
                columntypelist.Add("ColSyohinMei2");
            }

            if (base.CurrentCondition.IsKikaku == false || base.CurrentCondition.IsLotBetsuSyukei == true)
            {
                columntypelist.Add("ColKikakuKataban");
            }

            if (base.CurrentCondition.IsColor == false || base.CurrentCondition.IsLotBetsuSyukei == true)
            {
                columntypelist.Add("ColColor");
            }

            if (base.CurrentCondition.IsSize == false || base.CurrentCondition.IsLotBetsuSyukei == true)
            {
                columntypelist.Add("ColSize");
            }

            if (base.CurrentCondition.IsLotBetsuSyukei == false)
            {
                columntypelist.Add("ColLotNo");
            }

            return columntypelist;
        }

        protected override string MakeEDocSummary(BESA300Condition condition)
        {
            // The summary text is fixed and does not depend on the condition.
            return "在庫受払帳";
        }

        /// <summary>
        /// 倉庫マスタ参照
        /// </summary>
        /// <returns></returns>
        public BEEMS GetSouko(string souko, bool showMessage)
        {
            // SokoKeta gives the warehouse code width; an empty code becomes that many '0'
            // characters. Example: width 3 gives "000".
            int SokoKeta = Convert.ToInt32(SysInfo.SokoKeta);
            if (string.IsNullOrEmpty(souko)) { souko = new string('0', SokoKeta); }

            BaseFramework.BusinessEntityResult<List<BEEMS>> result = CPEMSFactory.Create().Find(base.ClientInfo.CallerId
                                                                                                , new BEEMSCondition()
                                                                                                {
                                                                                                    ems_id = EmsId.Souko,
                                                                                                    ems_idOperator = BaseFramework.WhereQueryOperator.Equal,
                                                                                                    ems_kbn = souko,
                                                                                                    ems_kbnOperator = BaseFramework.WhereQueryOperator.Equal
                                                                                                });
            // A Warning status or no rows returns null, with a message only when showMessage is
            // true.
            if (result.Status == BaseFramework.BusinessStatus.Warning || result.Target.Count == 0)
            {
                if (showMessage) { TormetoMessageBox.ShowExclamation(this.MainForm, string.Format("{0}が未登録です。", "倉庫"), base.Title); }
                return null;
            }
            return result.Target[0];
        }

        /// <summary>
        /// 商品マスタ参照
        /// </summary>
        /// <returns></returns>
        public BESMS GetSyohin(string syohin, bool showMessage)
        {
            // An empty product code is rejected before any lookup.
            if (string.IsNullOrEmpty(syohin))
            {
                if (showMessage) { TormetoMessageBox.ShowExclamation(this.MainForm, "商品が未入力です。", ((Control)this.MainForm).Text); }
                return null;
            }

            BaseFramework.BusinessEntityResult<List<BESMS>> result
                                                                = CPSMSFactory.Create().Find(base.ClientInfo.CallerId
                                                                                            , new BESMSCondition()
                                                                                            {
                                                                                                sms_scd = syohin,
                                                                                                sms_scdOperator = BaseFramework.WhereQueryOperator.Equal
                                                                                            });
            // The checks run in order: not found, SJ system type, non-Ippan master type, then
            // sms_zkbn On; the last three show their message even when showMessage is false.
            if (result.Status == BaseFramework.BusinessStatus.Warning || result.Target == null || result.Target.Count == 0)
            {
                if (showMessage) { TormetoMessageBox.ShowExclamation(this.MainForm, string.Format("{0}が未登録です。", "商品"), base.Title); }
                return null;
            }

            if (result.Target[0].sms_syskbn == SystemType.SJ)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, string.Format("{0}専用のコードです。", "売上"), base.Title);
                return null;
            }

            if (result.Target[0].sms_mkbn != MasterType.Ippan)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "一般商品以外のコードは入力不可です。", base.Title);
                return null;
            }

            if (result.Target[0].sms_zkbn == RevOnOffType.On)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "「在庫管理しない」商品は入力不可です。", base.Title);
                return null;
            }

            // LocNo is cleared first so it holds a value only after a successful stock lookup
            // against the current condition's warehouse.
            this.LocNo = string.Empty;
            BEZMS zmsEntity = this.GetZaiko(base.CurrentCondition.SokoCode, syohin);
            if (zmsEntity == null)
            {
                if (showMessage) { TormetoMessageBox.ShowExclamation(this.MainForm, "倉庫に対する在庫マスターが未登録です。", base.Title); }
                return null;
            }
            this.LocNo = zmsEntity.zms_locno;

            return result.Target[0];
        }

        /// <summary>
        /// 在庫マスタ参照
        /// </summary>
        /// <returns></returns>
        public BEZMS GetZaiko(string souko, string syohin)
        {
            // Same code width as GetSouko; the warehouse is replaced by the zero-filled code when
            // empty or when ZaikoKanri is On, so the lookup then ignores the passed warehouse.
            int SokoKeta = Convert.ToInt32(SysInfo.SokoKeta);
            if (string.IsNullOrEmpty(souko) || base.CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.On) { souko = new string('0', SokoKeta); }

            BaseFramework.BusinessEntityResult<List<BEZMS>> result
                                                                = CPZMSFactory.Create().Find(base.ClientInfo.CallerId
                                                                                            , new BEZMSCondition()
                                                                                            {
                                                                                                zms_souko = souko,
                                                                                                zms_scd = syohin,
                                                                                                zms_soukoOperator = BaseFramework.WhereQueryOperator.Equal,
                                                                                                zms_scdOperator = BaseFramework.WhereQueryOperator.Equal
                                                                                            });
            // Returns null without any message on Warning or no rows; callers decide whether to
            // warn.
            if (result.Status == BaseFramework.BusinessStatus.Warning || result.Target.Count == 0)
            {
                return null;
            }
            return result.Target[0];
        }

        /// <summary>
        /// 製品マスタ参照
        /// </summary>
        /// <returns></returns>
        public BESMS GetSeihin(string seihin, string soko, bool showMessage)
        {
            // Unlike GetSyohin, an empty code is not rejected before the lookup, the caller
            // supplies the warehouse, and LocNo is not changed.
            BaseFramework.BusinessEntityResult<List<BESMS>> result
                                                                = CPSMSFactory.Create().Find(base.ClientInfo.CallerId
                                                                                            , new BESMSCondition()
                                                                                            {
                                                                                                sms_scd = seihin,
                                                                                                sms_scdOperator = BaseFramework.WhereQueryOperator.Equal
                                                                                            });
            if (result.Status == BaseFramework.BusinessStatus.Warning || result.Target == null || result.Target.Count == 0)
            {
                if (showMessage) { TormetoMessageBox.ShowExclamation(this.MainForm, string.Format("{0}が未登録です。", "製品"), base.Title); }
                return null;
            }
            if (result.Target[0].sms_syskbn == SystemType.SJ)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "製品が" + string.Format("{0}専用のコードです。", "売上"), base.Title);
                return null;
            }

            if (result.Target[0].sms_mkbn != MasterType.Ippan)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "一般商品以外の製品コードです。", base.Title);
                return null;
            }

            if (result.Target[0].sms_zkbn == RevOnOffType.On)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "「在庫管理しない」商品は入力不可です。", base.Title);
                return null;
            }

            // The stock check uses the warehouse passed in, which GetZaiko may still replace with
            // the zero-filled code.
            BEZMS zmsEntity = this.GetZaiko(soko, seihin);

            if (zmsEntity == null)
            {
                if (showMessage) { TormetoMessageBox.ShowExclamation(this.MainForm, "倉庫に対する在庫マスターが未登録です。", base.Title); }
                return null;
            }

            return result.Target[0];
        }

        /// <summary>
        /// 出力ワーカのストレージ
        /// </summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BESA300Condition>.OutputWorkerStateBase
        {
            /// <summary>
            /// 出力用クライアントの状態
            /// </summary>
            public new ViewDocument ViewDocument { get { return (ViewDocument)base.ViewDocument; } set { base.ViewDocument = value; } }

            /// <summary>
            /// Holds the condition and output settings for one output run; the base constructor
            /// stores them.
            /// </summary>
            public OutputWorkerState(BESA300Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }
            /// <summary>
            /// Creating the SA300 ViewDocument here is what lets the ViewDocument property and the
            /// controller's casts succeed.
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
    }
    #endregion
}
