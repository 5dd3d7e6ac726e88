/*
 * Sets up the stock-count report for SA700 conditions and drives its output. It adjusts condition
 * defaults and the selectable key lists to the lot and warehouse settings in SysInfo.
 * ExecuteOutputHelper loads rows through a proxy from CPSA700Factory.Create() and passes them to
 * AddEntityList. AddEntityList fills display-only fields according to each row's DataKubun, adds
 * the records to the engine's document and runs that document. GetOutputDesignLayout,
 * GetInvisibleTypeList and SetColor choose the layout, the hidden columns and the colors from
 * CurrentCondition and OutputCondition. Application master data is loaded and saved through the
 * same proxy factory, keyed by CallerId.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SA700
{
    public class ReportController:PelrinixReportOutputControllerBase<BESA700Condition>

    {
        /// <summary>
        /// Comma-separated captions, one slot per color setting, where an empty slot has no
        /// caption. SetColor reads ColorSetting at indices 0, 1, 2, 4, 6 and 8, which are exactly
        /// the non-empty slots here (rule lines, title row, detail row, alternate name/total,
        /// warehouse name/total, negative values). Keep the two in step when adding or moving a
        /// caption.
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                return "罫線,タイトル行,明細行,,別名／別計,,倉庫名／倉庫計,,マイナス値,,,,,,,";
            }
        }


        #region Constructors

        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The screen's own item-select dialog; ShowItemSelectDialog later casts
            // PelrinixItemSelectDialog to this SA700 ItemSelectDialog type.
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        #endregion
        #region protected method

        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // These settings go through the controller's OutputCondition property and hide
            // text-file output, preview and the print-settings button for this report.
            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.PreviewVisible = false;
            this.OutputCondition.ButtonPrintSettingsVisible = false;
        }

        /// <summary>
        /// アプリケーションマスタを取得する。
        /// </summary>
        /// <returns>
        /// アプリケーションマスタの取得結果
        /// </returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // A new proxy is created on every call, and CallerId identifies the calling screen to
            // the service.
            return CPSA700Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>
        /// アプリケーションマスタを登録する
        /// </summary>
        /// <param name="amcList">アプリケーションマスタリスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPSA700Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// 抽出条件の規定値を設定する。
        /// </summary>
        /// <returns>
        /// 条件設定結果
        /// </returns>
        protected override bool InitializeConditionData()
        {
            // If the base defaults fail, the lot adjustments below are skipped and the failure is
            // passed on.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            // With the lot option off, lot choices left over in a saved condition are cleared:
            // Key2 Lot_No becomes None, lot-number order falls back to Key2_Syohin_Jun, and the
            // lot expiry flag is switched off. This keeps the condition inside the lists that
            // GetKey1IDList and GetKey2IDList offer when lots are off.
            if (SysInfo.LotOption == OnOffType.Off)
            {
                if (CurrentCondition.Key2 == KomokuID.Lot_No)
                {
                    CurrentCondition.Key2 = KomokuID.None;
                }
                if (CurrentCondition.OrderKomoku == KomokuID.Lot_No_Jun)
                {
                    CurrentCondition.OrderKomoku = KomokuID.Key2_Syohin_Jun;
                }
                CurrentCondition.IsLotYukoKigen = false;
            }

            return true;
        }
        /// <summary>
        /// 条件による項目のIDをリストで取得する
        /// </summary>
        /// <returns>項目IDリスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Starts with None and adds Lot_No only when the lot option is on, followed by the six
            // product-attribute keys, so the list has 7 entries with lots off and 8 with lots on.
            var list = new List<KomokuID>();

            list.Add(KomokuID.None);

            if (SysInfo.LotOption == OnOffType.On)
            {
                list.Add(KomokuID.Lot_No);
            }

            list.Add(KomokuID.Syohin);
            list.Add(KomokuID.Key2_Kikaku_Kataban);
            list.Add(KomokuID.Key2_Color);
            list.Add(KomokuID.Key2_Size);
            list.Add(KomokuID.Key2_Sumiwake_1);
            list.Add(KomokuID.SyohinMei2);

            return list;
        }

        /// <summary>
        /// 条件による項目のIDをリストで取得する
        /// </summary>
        /// <returns>項目IDリスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Key2_Syohin_Jun and Lot_No are always present, and Lot_No_Jun is added only with the
            // lot option on, giving 2 or 3 entries.
            var list = new List<KomokuID>();

            list.Add(KomokuID.Key2_Syohin_Jun);
            list.Add(KomokuID.Lot_No);

            if (SysInfo.LotOption == OnOffType.On)
            {
                list.Add(KomokuID.Lot_No_Jun);
            }

            return list;
        }

        /// <summary>
        /// 条件による項目のIDをリストで取得する
        /// </summary>
        /// <returns>項目IDリスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            var list = new List<KomokuID>();

            list.Add(KomokuID.None);
            list.Add(KomokuID.Lot_No);
            // Warehouse is offered as a range only when ZaikoKanri is Off, the same setting under
            // which GetInvisibleTypeList keeps the warehouse columns visible.
            if (SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                list.Add(KomokuID.Soko); 
            }
            list.Add(KomokuID.Syohin);
            list.Add(KomokuID.Key2_Kikaku_Kataban);
            list.Add(KomokuID.Key2_Color);
            list.Add(KomokuID.Key2_Size);
            list.Add(KomokuID.Key2_Sumiwake_1);
            list.Add(KomokuID.SyohinMei2);
            list.Add(KomokuID.Key2_Syohin_Jun);
            if (SysInfo.LotOption == OnOffType.On)
            {
                list.Add(KomokuID.Lot_No_Jun);
            }

            // There are 9 fixed entries, plus Soko and Lot_No_Jun when their settings allow, for
            // at most 11.
            return list;
        }

        public override DialogResult ShowItemSelectDialog(Form parent)
        {
            var dlg = PelrinixItemSelectDialog as Client.Report.SA700.ItemSelectDialog;
            var mf = MainForm as Client.Report.SA700.MainForm;
            // Copies the main form's current classification order into the dialog before showing
            // it, so the dialog opens with that choice. Both casts assume the SA700 dialog and
            // main form types.
            dlg.BunruiOrderKomoku = mf.SelectedBunruiOrderKomoku;
            return dlg.ShowDialog(parent);
        }

        /// <summary>
        /// 画面表示用出力ワーカーの状態を作成する。
        /// </summary>
        /// <returns>
        /// 画面表示用出力ワーカーの状態
        /// </returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BESA700Condition condition, OutputConditionEx outputCondition)
        {
            return new OutputWorkerStateBase(condition, outputCondition);
        }

        /// <summary>
        /// 出力処理の実行
        /// </summary>
        /// <param name="context">出力処理の実行時のコンテキスト情報</param>
        /// <param name="workerState">出力処理のワーカーの状態</param>
        /// <param name="outputEngine">出力処理の出力エンジン</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            var condition = workerState.Condition;

            // Cancellation is checked before the service call, after it, and after records are
            // added. Each check sets outputEngine.Cancel and returns, so a cancel made during the
            // long CalculateOutput call is honoured before any records are built.
            if (context.Cancel == true)
            {
                outputEngine.Cancel = true;
                return;
            }

            var result = CPSA700Factory.Create().CalculateOutput(CallerId, condition);

            if (context.Cancel == true)
            {
                outputEngine.Cancel = true;
                return;
            }

            // A failed status or a null list adds nothing and is not treated as a cancel; output
            // continues with an empty document, and a failed status is kept for the caller to show.
            if (result.Status == BusinessStatus.Ok && result.Target != null)
            {
                // AddEntityList returns false when running the document does not end Ok, and that
                // is turned into a cancelled output.
                if (!AddEntityList(outputEngine, result.Target))
                {
                    outputEngine.Cancel = true;
                    return;
                }
            }
            else if (result.Status != BusinessStatus.Ok)
            {
                workerState.ErrorInfo = result;
            }

            if (context.Cancel == true)
            {
                outputEngine.Cancel = true;
                return;
            }
        }
        #endregion
        #region private method

        /// <summary>
        /// 取得したデータを出力エンジンのドキュメントに追加する
        /// </summary>
        /// <param name="engine">出力エンジン</param>
        /// <param name="addList">追加するデータのリスト</param>
        /// <returns>出力処理の結果</returns>
        private bool AddEntityList(OutputEngine engine, List<BESA700> addList)
        {
            // The condition is taken from the first element of the document header list rather
            // than from workerState, so the header must already hold the BESA700Condition list.
            var outputTarget = new List<SA700OutputEntity>();
            var condition = ((List<BESA700Condition>)engine.Document.Header)[0];
            var isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;

            if (addList != null)
            {
                addList.ForEach(SA700 =>
                {
                    var entity = new SA700OutputEntity(SA700);

                    switch (SA700.DataKubun)
                    {
                        // Group heading rows are dropped entirely for Excel. For other targets
                        // they get a "■" title made from the Key2 code and names, formatted for
                        // the key chosen in condition.Key2.
                        case BESA700.DataKubunType.Key2:
                            if (isExcel)
                            {
                                break;
                            }

                            entity.Key2Title = "■" +
                                 KomokuEdit.EditCode(condition.Key2, SysInfo,
                                    SA700.Key2Code, SA700.Key2Mei1, SA700.Key2Mei2);

                            outputTarget.Add(entity);

                            break;

                        case BESA700.DataKubunType.Syohin:

                            // Product rows are always added, even for Excel. The entity is added
                            // before SyohinCodeMei is set, and the later assignment still reaches
                            // the record because the list holds the same object.
                            outputTarget.Add(entity);

                            if (isExcel)
                            {
                                break;
                            }
                            // 商品コーﾄﾞ＋商品名
                            entity.SyohinCodeMei = (condition.IsScd) ?
                                    KomokuEdit.EditCode(KomokuID.Syohin, SysInfo, entity.SyohinCode, entity.SyohinMei) : entity.SyohinMei;
                            break;

                        case BESA700.DataKubunType.Key2Total:
                            // The group total caption is the display name of the chosen Key2
                            // classification.
                            entity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true);
                            outputTarget.Add(entity);
                            break;

                        case BESA700.DataKubunType.TotalCaption:

                            // In single-warehouse mode the total caption is a fixed padded string;
                            // otherwise it is the warehouse classification name.
                            if (SysInfo.ZaikoKanri == RevOnOffType.On)
                            {
                                entity.SokoTotalCaption = "合        ";
                            }
                            else
                            {
                                entity.SokoTotalCaption = KomokuEdit.EditBunruiId(KomokuID.Soko, SysInfo, true);
                            }

                            outputTarget.Add(entity);

                            break;
                        // Any other DataKubun produces no record.
                        default:
                            break;
                    }
                });
            }

            engine.Document.AddRecords(outputTarget);

            // Records are added first and the current document is then executed; only an Ok status
            // counts as success.
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
        }

        /// <summary>
        /// デザインを取得
        /// </summary>
        /// <returns>デザイン</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string designName = null;
            var table = OutputCondition.OtherOutputCondition.IsTabular;

            // The lot designs apply only when the lot option is on and the order is by lot number.
            // For example, lots on, Lot_No_Jun and tabular selects the lot table design, while a
            // non-lot order with tabular off selects the plain design. Four designs are possible
            // in all.
            if (SysInfo.LotOption == OnOffType.On
                && CurrentCondition.OrderKomoku == KomokuID.Lot_No_Jun)
            {
                if (table)
                {
                    designName = "TORMETO.Pelrinix.SA700.Lot.Table.OutputDesign";
                }
                else
                {
                    designName = "TORMETO.Pelrinix.SA700.Lot.OutputDesign";
                }
            }
            else if (table)
            {
                designName = "TORMETO.Pelrinix.SA700.Table.OutputDesign";
            }
            else
            {
                designName = "TORMETO.Pelrinix.SA700.OutputDesign";
            }

            // The chosen design is loaded and then adjusted by SA700LayoutEditor from the current
            // condition and the tabular flag.
            var editor = new SA700LayoutEditor(CurrentCondition, table);
            return editor.Edit(CallerId, designName);
        }

        /// <summary>
        /// ドキュメントを作成する。
        /// </summary>
        /// <param name="OutputCondition">出力条件情報</param>
        /// <returns>
        /// ドキュメント
        /// </returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new ReportOutputDocument(OutputCondition);
        }

        /// <summary>
        /// デザインを取得
        /// </summary>
        /// <returns>デザイン</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel always uses one fixed design, whatever the tabular flag or the order.
            return GetDesign(CallerId, "TORMETO.Pelrinix.SA700.ExcelDesign");
        }

        /// <summary>
        /// 色の設定
        /// </summary>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // The layout must define the pen type "Line" and the color types Title, Detail, Betsu,
            // Soko and Minus. The ColorSetting indices match the non-empty slots in ColorItemName.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Betsu"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Soko"].ForeColor = OutputCondition.ColorSetting[6];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 不可表示タイプの列を取得する。
        /// </summary>
        /// <returns>
        /// 不可表示タイプの列リスト
        /// </returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Column names are gathered into a list that may hold duplicates. For example, with
            // Key2 None, ColKey2Mei2 is added both by the None check and by the not-SyohinMei2
            // check.
            var list = new List<string>();

            // 単一倉庫管理の場合
            if (SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                list.Add("ColSokoCode");
                list.Add("ColSokoMei");
            }

            if (CurrentCondition.Key2 == KomokuID.None)
            {
                list.Add("ColKey2Code");
                list.Add("ColKey2Mei1");
                list.Add("ColKey2Mei2");
            }

            // 部別が商品名2ではない場合
            if (CurrentCondition.Key2 != KomokuID.SyohinMei2)
            {
                list.Add("ColKey2Mei2");
            }
            // 商品名非表示
            if (!CurrentCondition.IsScd || CurrentCondition.OrderKomoku == KomokuID.Lot_No_Jun)
            {
                list.Add("ColSyohinCode");
            }
            if (CurrentCondition.OrderKomoku == KomokuID.Lot_No_Jun)
            {
                list.Add("ColSyohinMei");
            }
            if (!CurrentCondition.IsSyohinMei2 || CurrentCondition.OrderKomoku == KomokuID.Lot_No_Jun)
            {
                list.Add("ColSyohinMei2");
            }

            // 規格型番表示
            if (!CurrentCondition.IsKikaku || CurrentCondition.OrderKomoku == KomokuID.Lot_No_Jun)
            {
                list.Add("ColKikakuKataban");
            }
            // 色表示
            if (!CurrentCondition.IsColor || CurrentCondition.OrderKomoku == KomokuID.Lot_No_Jun)
            {
                list.Add("ColColor");
            }

            // サイズ非表示
            if (!CurrentCondition.IsSize || CurrentCondition.OrderKomoku == KomokuID.Lot_No_Jun)
            {
                list.Add("ColSize");
            }
            // ロットNo非表示
            if (CurrentCondition.OrderKomoku != KomokuID.Lot_No_Jun)
            {
                list.Add("ColLotNo");
                list.Add("ColLotNoKei");
            }
            // ロット有効期限非表示
            if (CurrentCondition.OrderKomoku != KomokuID.Lot_No_Jun
                || !CurrentCondition.IsLotYukoKigen)
            {
                list.Add("ColLotYukoKigen");
            }
            return list;
        }

        /// <summary>
        /// Eドキュメントのサマリーを作成する。
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <returns>サマリー</returns>
        protected override string MakeEDocSummary(BESA700Condition condition)
        {
            // The summary is the same fixed report title for every condition.
            return "棚卸表";
        }

        #endregion
    }
}
