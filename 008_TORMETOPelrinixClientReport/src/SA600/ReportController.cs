/*
 * Drives the SA600 stocktaking survey report by adapting the shared report controller base. It
 * picks sort keys, range items, design layouts, the document class, colors and hidden columns from
 * SysInfo and CurrentCondition, and it loads, saves and calculates through a proxy from
 * CPSA600Factory. During output, ExecuteOutputHelper asks the proxy for records, and AddEntityList
 * wraps them as SA600OutputEntity, adds them to the engine's document and runs it. Lot choices
 * test both SysInfo.LotOption and IsLotTaniOutput, and GetOutputDesignLayout and GetOutputDocument
 * use the same test, so the lot design is paired with the lot document class.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using TORMETO.ClientTemplates.Dialogs;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;

using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SA600
{
    /// <summary>
    /// 棚卸調査表出力処理のコントローラです。
    /// </summary>
    public class ReportController : PelrinixReportOutputControllerBase<BESA600Condition>
    {
        /// <summary>
        /// ユーザ定義で登録する色の色項目名称を、カンマ区切りで取得します。
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // Entry positions are zero-based, and the named ones sit at 0, 1, 2, 6 and 8.
                // These are the same indices that SetColor reads from ColorSetting, so moving a
                // name here means changing SetColor to match.
                return "罫線,タイトル行,明細行,,,,倉庫名,,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="container">コンテナ</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The report's own dialog replaces the base one, so ShowItemSelectDialog can cast
            // PelrinixItemSelectDialog to ItemSelectDialog.
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// 出力条件の共通設定を更新します。
        /// </summary>
        /// <param name="OutputCondition">編集対象の出力条件</param>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // Hides the text file output, preview and print-settings button for this report;
            // nothing else in the output condition is changed here.
            base.OutputCondition.TextFileVisible = false;
            base.OutputCondition.PreviewVisible = false;
            base.OutputCondition.ButtonPrintSettingsVisible = false;
        }

        /// <summary>
        /// 心棒モジュールから、画面会社情報を取得します。
        /// </summary>
        /// <returns></returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Each call gets a new proxy from CPSA600Factory and passes CallerId; SaveAMC below
            // goes through the same factory.
            BusinessEntityResult<List<BEAMC>> retVal = CPSA600Factory.Create().LoadPelrinixApp(CallerId);
            return retVal;
        }

        /// <summary>
        /// 画面会社情報を、心棒モジュールで保存します。
        /// </summary>
        /// <param name="amcList">保存する会社情報の情報リスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPSA600Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// 条件情報を初期化します。
        /// </summary>
        /// <returns></returns>
        protected override bool InitializeConditionData()
        {
            // When the base initialization fails, the method returns false before any lot field is
            // touched.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            // ロット管理をしない場合、ロット別単位は無効とする
            if (CurrentCondition.SysInfo.LotOption == OnOffType.Off)
            {
                // With lot management off, every lot flag is cleared and the expiry start date is
                // emptied, so the condition never carries lot settings into output.
                CurrentCondition.IsLotTaniOutput = false;
                CurrentCondition.IsLotYukoKigen = false;
                CurrentCondition.LotYukoKigenFrom = IntDate.Empty;
                CurrentCondition.IsNotOutputProhibitionLot = false;
            }
            return true;
        }

        /// <summary>
        /// 送信項目設定ダイアログを表示します。
        /// </summary>
        /// <param name="parent">親フォームとして指定する画面</param>
        /// <returns>ユーザがダイアログで選択した結果</returns>
        public override DialogResult ShowItemSelectDialog(Form parent)
        {
            // ロット別単位で出力するかどうかを設定
            var mainForm = parent as MainForm;
            (PelrinixItemSelectDialog as ItemSelectDialog).IsLotTaniOutput = mainForm.IsLotTaniOutput;

            // 項目選択ダイアログを表示
            return base.ShowItemSelectDialog(parent);
        }

        /// <summary>
        /// 出力対象の並び替えの第1キーの項目IDのリストを返します。
        /// </summary>
        /// <returns>出力対象の並び替えの第1キーの項目IDのリスト（出力しない場合はnull）</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // With ZaikoKanri off, the first sort key is the warehouse code. This keeps each
            // warehouse's rows together, which the page break on a SokoCode change in
            // ReportOutputDocument relies on. With ZaikoKanri on, the first key is the item group.
            if (SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                return new List<KomokuID>
                {
                    KomokuID.SokoCode
                };
            }
            return new List<KomokuID>
            {
                KomokuID.SyohinGroup
            };
        }

        /// <summary>
        /// 出力対象の並び替えの第2キーの項目IDのリストを返します。
        /// </summary>
        /// <returns>出力対象の並び替えの第2キーの項目IDのリスト（出力しない場合はnull）</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            return null;
        }

        /// <summary>
        /// 出力対象の範囲指定の項目IDのリストを返します。
        /// </summary>
        /// <returns>出力対象の範囲指定の項目IDのリスト（出力しない場合はnull）</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Items are added in the order the range inputs appear. The warehouse code is included
            // only when ZaikoKanri is off, and the lot number only when LotOption is on. For
            // example, ZaikoKanri on with LotOption off gives 9 items, while ZaikoKanri off with
            // LotOption on gives 11.
            var list = new List<KomokuID>();
            list.Add(KomokuID.SyohinGroup);
            list.Add(KomokuID.SyohinCode);
            if (SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                list.Add(KomokuID.SokoCode);
            }
            list.Add(KomokuID.BrandCode);
            list.Add(KomokuID.DepartCode);
            list.Add(KomokuID.TantoCode);
            list.Add(KomokuID.TokuisakiCode);
            list.Add(KomokuID.ChugaisakiCode);
            list.Add(KomokuID.ZaiYMD);
            list.Add(KomokuID.SiiresakiCode);
            if (SysInfo.LotOption == OnOffType.On)
            {
                list.Add(KomokuID.LotNo);
            }
            return list;
        }

        /// <summary>
        /// 呼び出し側で保持する表示用のクラスを生成して返します。
        /// </summary>
        /// <param name="condition">出力に使用する条件</param>
        /// <param name="outputCondition">出力先を含む出力条件</param>
        /// <returns>呼び出し側で保持する表示用のクラスのインスタンス</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BESA600Condition condition, OutputConditionEx outputCondition)
        {
            // The base state class is used as it is; this report keeps no extra state for display.
            return new OutputWorkerStateBase(condition, outputCondition);
        }

        /// <summary>
        /// 出力処理補助メソッドです。
        /// </summary>
        /// <param name="context">バックグラウンド処理の状態通知と制御を行うコンテキスト</param>
        /// <param name="workerState">出力を行う際に使用しているデータを格納するクラス</param>
        /// <param name="outputEngine">出力を行うオブジェクト</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The worker reads the condition and output condition captured in workerState, not
            // CurrentCondition.
            BESA600Condition condition = workerState.Condition;
            OutputConditionEx outputCondition = workerState.OutputCondition;

            // Cancellation is checked before the calculation, after it and after registration. The
            // calculation call itself is not interrupted, so a cancel during it takes effect only
            // once it returns.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }

            // 連携処理呼び出し
            BusinessEntityResult<List<BESA600>> retVal = CPSA600Factory.Create().CalculateOutput(CallerId, condition);

            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
            // On a non-normal status or a null result nothing is added and no cancel is set. The
            // output then ends with no records, and a refusal of the calculation is kept for the
            // caller to show.
            if ((retVal.Status == BusinessStatus.Normal) && (retVal.Target != null))
            {
                OutputEngine engine = workerState.OutputEngine;

                // 連携処理の結果を出力用に登録
                if (!this.AddEntityList(outputEngine, retVal.Target))
                {
                    // If running the document does not finish normally, the output is marked as
                    // canceled.
                    outputEngine.Cancel = true;
                    return;
                }
            }
            else if (retVal.Status != BusinessStatus.Normal)
            {
                workerState.ErrorInfo = retVal;
            }
            // A cancel that arrives while records are being registered still marks the engine as
            // canceled.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 指定したリストの要素を、出力対象として出力エンジンに登録します。
        /// </summary>
        /// <param name="engine">出力するために必要なDocumentContextなどを保持している出力エンジン</param>
        /// <param name="addList">出力エンジンに登録するレコードのリスト</param>
        /// <returns>登録成功時はtrue／中断された場合はfalse</returns>
        private bool AddEntityList(OutputEngine engine, List<BESA600> addList)
        {
            // The condition is the first element of the document header list, so the header must
            // be a non-empty List<BESA600Condition>.
            List<SA600OutputEntity> outputTarget = new List<SA600OutputEntity>();
            BESA600Condition condition = (engine.Document.Header as List<BESA600Condition>)[0];
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;
            if (addList != null)
            {
                addList.ForEach(SA600 => {
                    // For Excel, records whose DataKubun is Contents are left out, and
                    // SyohinCodeMei is not built.
                    if (isExcel && SA600.DataKubun == BESA600.DataKubunType.Contents)
                    {
                        return;
                    }
                    var entity = new SA600OutputEntity(SA600);
                    outputTarget.Add(entity);
                    if (!isExcel)
                    {
                        // For print and preview, SyohinCodeMei is the code and name combined by
                        // EditCode when IsScd is set, and the name alone otherwise.
                        // OnBeginItemPrint widens this field's display width in the IsScd case.
                        entity.SyohinCodeMei = condition.IsScd ?
                            KomokuEdit.EditCode(KomokuID.SyohinCode, SysInfo, entity.SyohinCode, entity.SyohinMei) : entity.SyohinMei;
                    }
                });
            }
            // All records are added in one batch before the document is run once. An empty or null
            // list still runs the document, just with no records.
            engine.Document.AddRecords(outputTarget);

            // Returns true only when the run's status is Normal; any other status makes
            // ExecuteOutputHelper cancel.
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal;
        }

        /// <summary>
        /// 出力するドキュメントのデザインレイアウトを返します。
        /// </summary>
        /// <returns>出力するドキュメントのデザインレイアウト</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Four designs are possible. For example, tabular output with lot-unit output on and
            // LotOption on resolves to "TORMETO.Pelrinix.SA600.Lot.Table.OutputDesign". Lot-unit
            // output with LotOption off falls back to the plain design.
            var design = OutputCondition.OtherOutputCondition.IsTabular ? "Table.OutputDesign" : "OutputDesign";
            if (SysInfo.LotOption == OnOffType.On && CurrentCondition.IsLotTaniOutput)
            {
                design = OutputCondition.OtherOutputCondition.IsTabular ? "Lot.Table.OutputDesign" : "Lot.OutputDesign";
            }
            return new SA600LayoutEditor(CurrentCondition, OutputCondition.OtherOutputCondition.IsTabular).Edit(CallerId, "TORMETO.Pelrinix.SA600." + design);
        }

        /// <summary>
        /// 出力するドキュメントのOutputDocumentを返します。
        /// </summary>
        /// <param name="OutputCondition">編集対象の出力条件</param>
        /// <returns>出力するドキュメントのOutputDocument</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Uses the same lot test as GetOutputDesignLayout, so the lot document class runs only
            // with a lot design.
            if (SysInfo.LotOption == OnOffType.On && CurrentCondition.IsLotTaniOutput)
            {
                return new ReportOutputDocumentLot(OutputCondition);
            }
            return new ReportOutputDocument(OutputCondition);
        }

        /// <summary>
        /// Excel出力のOutputDesignLayoutを返します。
        /// </summary>
        /// <returns>Excel出力のOutputDesignLayout対象</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel uses one fixed design whatever the tabular and lot settings are.
            return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.SA600.ExcelDesign");
        }

        /// <summary>
        /// カラー情報をOutputDesignLayoutに設定します。
        /// </summary>
        /// <param name="outputEngine">生成したOutputEngine</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each ColorSetting index matches the position of its name in ColorItemName: 0 line, 1
            // title, 2 detail, 6 warehouse, 8 minus.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Soko"].ForeColor = OutputCondition.ColorSetting[6];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 出力条件によってプレビューレイアウトから非表示にする列の一覧を返します。
        /// </summary>
        /// <returns>プレビューレイアウトから非表示にする列のフィールド名（OutputElementの属性名）の一覧</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            var list = new List<string>();

            // Warehouse columns are hidden when ZaikoKanri is on; in that case warehouse is also
            // dropped from the sort key and the range items.
            if (SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                list.Add("ColSokoCode");
                list.Add("ColSokoMei");
            }

            if (!CurrentCondition.IsScd)
            {
                list.Add("ColSyohinCode");
            }

            if (!CurrentCondition.IsSyohinMei2)
            {
                list.Add("ColSyohinMei2");
            }

            if (!CurrentCondition.IsKikaku)
            {
                list.Add("ColKikakuKataban");
            }

            if (!CurrentCondition.IsColor)
            {
                list.Add("ColColor");
            }

            if (!CurrentCondition.IsSize)
            {
                list.Add("ColSize");
            }

            // ロット別単位
            if (SysInfo.LotOption == OnOffType.Off || !CurrentCondition.IsLotTaniOutput)
            {
                list.Add("ColDataKubun");
                list.Add("ColLotNo");
            }

            // ロット有効期限
            if (SysInfo.LotOption == OnOffType.Off
                || !CurrentCondition.IsLotTaniOutput
                || !CurrentCondition.IsLotYukoKigen)
            {
                list.Add("ColLotYukoKigen");
            }

            return list;
        }

        /// <summary>
        /// 輪転帳票出力（Ｅ－ｄｏｃ）用の集計欄の文字列を作成します
        /// </summary>
        /// <param name="condition">出力条件クラス</param>
        /// <returns>集計欄の文字列</returns>
        protected override string MakeEDocSummary(BESA600Condition condition)
        {
            // The summary text is fixed and does not depend on the condition.
            return "棚卸調査表";
        }
    }
}
