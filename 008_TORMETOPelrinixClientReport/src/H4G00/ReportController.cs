/*
 * Drives a master checklist report listing Tokuisaki or Syohin entries. It loads and saves profile
 * conditions through a proxy from CPH4G00Factory, supplies the selectable key lists and columns,
 * and requests calculated rows for a condition. For the on-screen view, ReflectedViewDocument
 * keeps the raw rows plus an expanded copy in which a product row can be followed by SyohinMei2
 * and KikakuSet rows; FindDisplayEntity then filters that copy by Key1Code. For print or Excel,
 * ExecuteOutputHelper calculates again and AddEntityList formats each row by Key3 and data kind
 * before the engine runs it, with document and design chosen by Key3 and the tabular flag. The
 * first condition's six digit settings are copied to the others on load and zeroed on close for
 * every condition except program key H4G0001.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using System.IO;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
    /// <summary>
    /// 取引先マスタチェックリストのコントローラクラス。
    /// </summary>
    public class ReportController : PelrinixReportControllerBase<BEH4G00Condition>
    {
        /// <summary>
        /// 印刷・画面出力作業のメインスレッドに引き渡す作業情報を取得します。
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            // The cast holds for states made by CreateDisplayViewState below; any other
            // OutputWorkerStateBase in the base property would make it throw InvalidCastException.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }


        public override String ColorItemName
        {
            get
            {
                // Comma-separated color labels by position; SetColor reads ColorSetting at
                // positions 0, 1, 2, 4 and 5, which match the non-empty labels here, and the empty
                // positions have no label.
                return "罫線,タイトル行,明細行,,別名,毎名,,,,,,,,,,";
            }
        }

        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are bound to this controller instance.
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// 帳票作成機能の起動から終了までの処理を管理します。
        /// </summary>
        /// <returns>正常に処理が行われたらtrue。</returns>
        public override bool Load()
        {
            // The base load runs first; text-file output is then hidden whatever the base
            // returned, and that result is passed back unchanged.
            Boolean result = base.Load();
            base.OutputCondition.TextFileVisible = false;
            return result;
        }

        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Reads the stored profile entries for CallerId through a proxy created for this call.
            return CPH4G00Factory.Create().LoadPelrinixApp(CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Writes the given profile list back through a new proxy; any result from the proxy is
            // ignored here.
            CPH4G00Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// プロファイル情報から条件のリストを作成します。
        /// </summary>
        /// <param name="amcCollection">プロファイル情報。</param>
        /// <returns>条件のリスト。</returns>
        protected override List<BEH4G00Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            var conditionCollection = base.CreateConditionList(amcCollection);
            // First() throws InvalidOperationException if the base returns an empty list, so at
            // least one condition is required; the first condition is the source of the six digit
            // settings.
            var tParent = conditionCollection.First();
            // Each later condition takes the same six values, e.g. if the first has
            // TorihikisakiDisplayDigits 20, the second and third also get 20, whatever they were
            // loaded with.
            foreach (var tSelect in conditionCollection.Skip(1))
            {
                tSelect.TorihikisakiDisplayDigits = tParent.TorihikisakiDisplayDigits;
                tSelect.TorihikisakiWidthDigits = tParent.TorihikisakiWidthDigits;
                tSelect.SyohinMeiDisplayDigits = tParent.SyohinMeiDisplayDigits;
                tSelect.SyohinInfoWidthDigits = tParent.SyohinInfoWidthDigits;
                tSelect.SyohinMei2DisplayDigits = tParent.SyohinMei2DisplayDigits;
                tSelect.KikakuKatabanDisplayDigits = tParent.KikakuKatabanDisplayDigits;
            }

            return conditionCollection;
        }

        public override bool Closing()
        {
            // Conditions whose ProgramKey is not H4G0001 have their six digit settings set to 0
            // before base.Closing runs, so the base close sees the zeros and only H4G0001 keeps
            // its values.
            foreach (var tSelect in this.ConditionCollection.Where(condition => condition.ProgramKey != "H4G0001").ToList())
            {
                tSelect.TorihikisakiDisplayDigits = 0;
                tSelect.TorihikisakiWidthDigits = 0;
                tSelect.SyohinMeiDisplayDigits = 0;
                tSelect.SyohinInfoWidthDigits = 0;
                tSelect.SyohinMei2DisplayDigits = 0;
                tSelect.KikakuKatabanDisplayDigits = 0;
            }
            return base.Closing();
        }

        protected override List<KomokuID> GetKey1IDList()
        {
            // Choices for Key1; None hides the Key1 code and name columns in GetInvisibleTypeList,
            // and a Kessansyu key hides only the name column.
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.SyuShiresakiCode,
                KomokuID.EigyoTantoCode,
                KomokuID.SeikyusakiCode,
                KomokuID.Kubun1Code,
                KomokuID.Kubun2Code,
                KomokuID.Kubun3Code,
                KomokuID.Kubun4Code,
                KomokuID.Kubun5Code,
                KomokuID.TokuKubun1Code,
                KomokuID.TokuKubun2Code,
                KomokuID.TokuKubun3Code,
                KomokuID.TokuKubun4Code,
                KomokuID.TokuKubun5Code,
                KomokuID.Kessansyu1,
                KomokuID.Kessansyu2,
                KomokuID.Kessansyu3
            };
        }

        protected override List<KomokuID> GetKey2IDList()
        {
            // Same seventeen choices as Key1, with the same column hiding for None and the
            // Kessansyu keys.
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.SyuShiresakiCode,
                KomokuID.EigyoTantoCode,
                KomokuID.SeikyusakiCode,
                KomokuID.Kubun1Code,
                KomokuID.Kubun2Code,
                KomokuID.Kubun3Code,
                KomokuID.Kubun4Code,
                KomokuID.Kubun5Code,
                KomokuID.TokuKubun1Code,
                KomokuID.TokuKubun2Code,
                KomokuID.TokuKubun3Code,
                KomokuID.TokuKubun4Code,
                KomokuID.TokuKubun5Code,
                KomokuID.Kessansyu1,
                KomokuID.Kessansyu2,
                KomokuID.Kessansyu3
            };
        }

        protected override List<KomokuID> GetKey3IDList()
        {
            // Key3 picks the report kind; AddEntityList, GetInvisibleTypeList and the layout
            // methods handle only these two values.
            return new List<KomokuID>
            {
                KomokuID.TokuisakiKey,
                KomokuID.SyohinKey
            };
        }

        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Same as the key lists except that SyuShiresakiCode is not offered as an output
            // range.
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.EigyoTantoCode,
                KomokuID.SeikyusakiCode,
                KomokuID.Kubun1Code,
                KomokuID.Kubun2Code,
                KomokuID.Kubun3Code,
                KomokuID.Kubun4Code,
                KomokuID.Kubun5Code,
                KomokuID.TokuKubun1Code,
                KomokuID.TokuKubun2Code,
                KomokuID.TokuKubun3Code,
                KomokuID.TokuKubun4Code,
                KomokuID.TokuKubun5Code,
                KomokuID.Kessansyu1,
                KomokuID.Kessansyu2,
                KomokuID.Kessansyu3
            };
        }

        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Tokuisaki and Syohin columns are listed together whichever Key3 is chosen, starting
            // with TreeView.
            return new List<KomokuItem>
            {
                new KomokuItem( "TreeView"),
                new KomokuItem( "TokuisakiKey"),
                new KomokuItem( "TokuisakiKubun1Code"),
                new KomokuItem( "TokuisakiKubun2Code"),
                new KomokuItem( "TokuisakiKubun3Code"),
                new KomokuItem( "TokuisakiKubun4Code"),
                new KomokuItem( "TokuisakiKubun5Code"),
                new KomokuItem( "YubinBango"),
                new KomokuItem( "Jyusyo1"),
                new KomokuItem( "Jyusyo2"),
                new KomokuItem( "KaisyaTel"),
                new KomokuItem( "KaisyaFax"),
                new KomokuItem( "SeikyusakiCode"),
                new KomokuItem( "SyohinKey"),
                new KomokuItem( "MasterKubun"),
                new KomokuItem( "Irisu"),
                new KomokuItem( "SyohinKubun1Code"),
                new KomokuItem( "SyohinKubun2Code"),
                new KomokuItem( "SyohinKubun3Code"),
                new KomokuItem( "SyohinKubun4Code"),
                new KomokuItem( "SyohinKubun5Code"),
                new KomokuItem( "SyuShiresakiCode"),
            };
        }

        protected override OutputWorkerStateBase CreateDisplayViewState(BEH4G00Condition condition, OutputConditionEx outputCondition)
        {
            // Builds the nested state holding this report's ViewDocument, which the
            // DisplayViewState cast relies on.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 計算器へ帳票作成のデータ取得を依頼します。
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>帳票出力情報の一覧。</returns>
        protected override BusinessResult CalculateOutput(BEH4G00Condition condition)
        {
            // Runs the calculation for CallerId and the given condition through a new proxy.
            return CPH4G00Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The view must be this report's ViewDocument, or the cast throws.
            var viewDocument = (ViewDocument)view;

            // resultBase must be a BusinessEntityResult<List<BEH4G00>> with Target set; the as
            // cast gives null for any other type, and Target is read without a check.
            var result = resultBase as BusinessEntityResult<List<BEH4G00>>;
            // ResultAddBefore keeps the rows as calculated, while Result receives the expanded
            // list with the added SyohinMei2 and KikakuSet rows.
            viewDocument.ResultAddBefore = result.Target;
            viewDocument.Result = this.CreateSyohinMei2Kikaku(result.Target);
        }

        public List<BEH4G00> FindDisplayEntity(String key1)
        {
            // With key1 null the expanded list itself is returned, not a new list; otherwise a new
            // list of rows whose Key1Code equals key1.
            var beH4G00Collection = DisplayViewState.ViewDocument.Result;
            if (key1 == null)
            {
                return beH4G00Collection;
            }
            // Added SyohinMei2 and KikakuSet rows carry their parent's Key1Code, so they are kept
            // together with it by this filter.
            return DisplayViewState.ViewDocument.Result.Where(be => be.Key1Code == key1).ToList();
        }

        public List<BEH4G00> CreateSyohinMei2Kikaku(List<BEH4G00> beH4G00Collection)
        {
            // Each input row is kept in order; extra rows follow a Tsj10 row only when Key3 is
            // SyohinKey. Example: with IsSyohinMei2 and IsColor set, three Tsj10 rows become nine,
            // each followed by a SyohinMei2 row and then a KikakuSet row.
            var convertedCollection = new List<BEH4G00>();
            var beDisplay = new BEH4G00();
            beH4G00Collection.ForEach(beH4G00 =>
            {
                beDisplay = beH4G00;
                convertedCollection.Add(beDisplay);
                // Key2 rows and Tokuisaki reports pass through unchanged.
                if (this.CurrentCondition.Key3 == KomokuID.SyohinKey && beH4G00.DataKubun == BEH4G00.DataKubunType.Tsj10)
                {
                    if (this.CurrentCondition.IsSyohinMei2)
                    {
                        // The added row holds only Key1Code, SyohinMei2 and its own DataKubun.
                        beDisplay = new BEH4G00()
                                    {
                                        Key1Code = beH4G00.Key1Code,
                                        SyohinMei2 = beH4G00.SyohinMei2,
                                        DataKubun = BEH4G00.DataKubunType.SyohinMei2
                                    };
                        convertedCollection.Add(beDisplay);
                    }
                    // One KikakuSet row carries KikakuKataban, Color and Size together when any of
                    // the three flags is set, so IsColor alone still adds the row with all three
                    // values.
                    if (this.CurrentCondition.IsKikaku || this.CurrentCondition.IsColor || this.CurrentCondition.IsSize)
                    {
                        beDisplay = new BEH4G00()
                                    {
                                        Key1Code = beH4G00.Key1Code,
                                        KikakuKataban = beH4G00.KikakuKataban,
                                        Color = beH4G00.Color,
                                        Size = beH4G00.Size,
                                        DataKubun = BEH4G00.DataKubunType.KikakuSet
                                    };
                        convertedCollection.Add(beDisplay);
                    }
                }
            });
            return convertedCollection;
        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The tabular flag selects the table document, which sets one row type per record;
            // otherwise the line document, which inserts the extra row types itself.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new ReportOutputDocumentTable();
            }
            else
            {
                return new ReportOutputDocument();
            }
        }

        /// <summary>
        /// 帳票出力処理を行います。
        /// </summary>
        /// <param name="context">コンテキスト。</param>
        /// <param name="workerState">ワーカー間で共有するステータス。</param>
        /// <param name="outputEngine">出力エンジン。</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // Cancellation is checked before the calculation, after it and at the end; each time
            // the engine's Cancel is set and the method returns.
            var condition = workerState.Condition;
            var outputConditionEx = workerState.OutputCondition;
            // 作業途中でキャンセルが押された場合は作業中断
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }

            // 計算処理
            BusinessEntityResult<List<BEH4G00>> result = CPH4G00Factory.Create().CalculateOutput(
                    CallerId, condition);
            // The calculation is redone here from the worker's condition; its rows go to
            // AddEntityList without CreateSyohinMei2Kikaku's expansion.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }

            var reportDataList = new BusinessEntityResult<List<BEH4G00>>();

            // Rows are sent only for Normal status with a non-null Target; if adding or executing
            // them fails, the engine is cancelled too.
            if (result.Status == BusinessStatus.Normal && result.Target != null)
            {
                if (!AddEntityList(outputEngine, result.Target))
                {
                    outputEngine.Cancel = true;
                    return;
                }
            }

            // エラー処理
            if (result.Status == BusinessStatus.Error)
            {
                // エラーだった場合はエラー情報を引数にして作業詳細を終了する
                workerState.ErrorInfo = (BusinessResult)result;
                // ErrorInfo on the shared worker state carries the failed result out of this
                // worker.
                outputEngine.Cancel = true;
                return;
            }

            // 作業途中でキャンセルが押された場合は作業中断
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 指定した出力エンジンの出力文書にレコードを追加します。
        /// </summary>
        /// <param name="engine">出力エンジン。</param>
        /// <param name="addList">レコードを追加するリスト。</param>
        /// <returns>成功したらtrue。</returns>
        private Boolean AddEntityList(IOutputEngine engine, List<BEH4G00> addList)
        {
            var outputTarget = new List<H4G00OutputEntity>();
            // The condition comes from the first element of the document header, which must be a
            // List<BEH4G00Condition>.
            var condition = ((List<BEH4G00Condition>)engine.Document.Header)[0];
            var isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;
            if (addList != null)
            {
                // A Key3 other than the two cases adds no rows, yet the empty document is still
                // executed below.
                switch (condition.Key3)
                {
                    case KomokuID.TokuisakiKey:
                        addList.ForEach(
                            report =>
                            {
                                var be = new H4G00OutputEntity(report);
                                switch (report.DataKubun)
                                {
                                    case BEH4G00.DataKubunType.Tsj10:
                                        if (!isExcel)
                                        {
                                            // Print output combines the code and Mei1 into
                                            // Code_Mei1; Excel output keeps the fields as set by
                                            // the H4G00OutputEntity constructor.
                                            be.Code_Mei1 = KomokuEdit.EditCode(KomokuID.TokuisakiKey, this.SysInfo, report.TokuisakiCode, report.TokuisakiMei1, null);
                                            // Mei2 is prefixed with TokuisakiKeta + 6 spaces, e.g.
                                            // TokuisakiKeta 6 gives 12 spaces.
                                            be.Mei2 = new String(' ', condition.SysInfo.TokuisakiKeta + 2 + 4) + report.TokuisakiMei2;
                                            be.Jyusyo2 = new String(' ', 4) + report.Jyusyo2;
                                        }
                                        break;
                                    case BEH4G00.DataKubunType.Key2:
                                        if (isExcel)
                                        {
                                            // This return leaves only the current lambda call, so
                                            // in Excel output the Key2 rows are dropped while the
                                            // other rows are still added.
                                            return;
                                        }
                                        if (condition.Key2 == KomokuID.SyuShiresakiCode)
                                        {
                                            // A SyuShiresakiCode key is formatted as a Bumon group
                                            // code using BumonKeta; other keys use EditCode with
                                            // Key2.
                                            be.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, report.Key2Code, report.Key2Mei1);
                                        }
                                        else
                                        {
                                            be.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, condition.SysInfo, report.Key2Code, report.Key2Mei1, null);
                                        }
                                        break;
                                }
                                // Rows of any other DataKubun are added with only the
                                // constructor's values.
                                outputTarget.Add(be);
                            });
                        break;
                    case KomokuID.SyohinKey:
                        addList.ForEach(
                            report =>
                            {
                                var be = new H4G00OutputEntity(report);
                                switch (report.DataKubun)
                                {
                                    case BEH4G00.DataKubunType.Tsj10:
                                        if (!isExcel)
                                        {
                                            // IsScd decides whether the product code is printed in
                                            // front of SyohinMei or the name alone is used.
                                            if (condition.IsScd)
                                            {
                                                be.Code_Mei1 = KomokuEdit.EditCode(KomokuID.SyohinKey, this.SysInfo, report.SyohinCode, report.SyohinMei, null);
                                            }
                                            else
                                            {
                                                be.Code_Mei1 = report.SyohinMei;
                                            }
                                        }
                                        break;
                                    case BEH4G00.DataKubunType.Key2:
                                        if (isExcel)
                                        {
                                            return;
                                        }
                                        // Unlike the Tokuisaki case, there is no SyuShiresakiCode
                                        // branch; every Key2 goes through EditCode.
                                        be.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, condition.SysInfo, report.Key2Code, report.Key2Mei1, null);
                                        break;
                                }
                                outputTarget.Add(be);
                            });
                        break;
                }
            }

            // 出力
            engine.Document.AddRecords(outputTarget);
            // Returns true only when the engine reports Normal for the document; the caller
            // cancels otherwise.
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal;
        }

        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Any Key3 other than TokuisakiKey uses the Syohin designs; the four names are the
            // combinations of Key3 and the tabular flag.
            var isTokuisaki = this.CurrentCondition.Key3 == KomokuID.TokuisakiKey;
            string designName = null;
            var isTable = this.OutputCondition.OtherOutputCondition.IsTabular;
            if (isTokuisaki)
            {
                if (isTable)
                {
                    designName = "TORMETO.Pelrinix.H4G00.TokuiTable.OutputDesign";
                }
                else
                {
                    designName = "TORMETO.Pelrinix.H4G00.Tokui.OutputDesign";
                }
            }
            else
            {
                if (isTable)
                {
                    designName = "TORMETO.Pelrinix.H4G00.SyohinTable.OutputDesign";
                }
                else
                {
                    designName = "TORMETO.Pelrinix.H4G00.Syohin.OutputDesign";
                }
            }

            // The named design is adjusted by LayoutEditorH4G00 for the current condition and
            // output settings before use.
            return new LayoutEditorH4G00(this.CurrentCondition, this.OutputCondition).Edit(this.CallerId, designName);
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // Index 3 of ColorSetting is not used, matching the empty label at that position in
            // ColorItemName.
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];           //罫線色
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];    //タイトル文字色
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[2];  //明細文字色
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = base.OutputCondition.ColorSetting[4];    //別名称文字色
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = base.OutputCondition.ColorSetting[5];    //毎名称文字色
        }

        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            String designName = null;
            // Excel designs depend only on Key3; the tabular flag is not consulted.
            if (this.CurrentCondition.Key3 == KomokuID.TokuisakiKey)
            {
                designName = "TORMETO.Pelrinix.H4G00.Tokui.ExcelDesign";
            }
            else
            {
                designName = "TORMETO.Pelrinix.H4G00.Syohin.ExcelDesign";
            }
            return PelrinixOutputControllerBase.GetDesign(this.CallerId, designName);
        }

        /// <summary>
        /// 非表示とする列の一覧を取得します。
        /// </summary>
        /// <returns>非表示とする列名の一覧。</returns>
        protected override List<String> GetInvisibleTypeList()
        {
            var list = new List<String>();
            // Example: Key1 None and Key2 Kessansyu2 give ColKey1Code, ColKey1Mei1 and
            // ColKey2Mei1; any other key hides nothing here.
            switch (this.CurrentCondition.Key1)
            {
                case KomokuID.None: list.Add("ColKey1Code"); list.Add("ColKey1Mei1"); break;
                case KomokuID.Kessansyu1: case KomokuID.Kessansyu2: case KomokuID.Kessansyu3: list.Add("ColKey1Mei1"); break;
            }
            switch (this.CurrentCondition.Key2)
            {
                case KomokuID.None: list.Add("ColKey2Code"); list.Add("ColKey2Mei1"); break;
                case KomokuID.Kessansyu1: case KomokuID.Kessansyu2: case KomokuID.Kessansyu3: list.Add("ColKey2Mei1"); break;
            }
            switch (this.CurrentCondition.Key3)
            {
                // Each unset Tokuisaki option hides its columns: address gives three, telephone
                // two, Seikyusaki one.
                case KomokuID.TokuisakiKey:
                    if (!this.CurrentCondition.IsJusyo)
                    {
                        list.Add("ColYubinBango");
                        list.Add("ColJyusyo1");
                        list.Add("ColJyusyo2");
                    }
                    if (!this.CurrentCondition.IsTel)
                    {
                        list.Add("ColTelNo");
                        list.Add("ColFAXNo");
                    }
                    if (!this.CurrentCondition.IsSeikyusakiCode)
                    {
                        list.Add("ColSeikyusakiCode");
                    }
                    break;
                // Each unset Syohin option hides its own column, so with all six set no Syohin
                // column is hidden.
                case KomokuID.SyohinKey:
                    if (!this.CurrentCondition.IsScd)
                    {
                        list.Add("ColSyohinCode");
                    }
                    if (!this.CurrentCondition.IsSyohinMei2)
                    {
                        list.Add("ColSyohinMei2");
                    }
                    if (!this.CurrentCondition.IsKikaku)
                    {
                        list.Add("ColKikakuKataban");
                    }
                    if (!this.CurrentCondition.IsColor)
                    {
                        list.Add("ColColor");
                    }
                    if (!this.CurrentCondition.IsSize)
                    {
                        list.Add("ColSize");
                    }
                    if (!this.CurrentCondition.IsSyuShiresakiCode)
                    {
                        list.Add("ColSyuShiresaki");
                    }
                    break;
            }
            return list;
        }

        #region 各ワーカー間でやり取りするデータを格納するクラス
        /// <summary>
        /// 各ワーカー間でやり取りするデータを格納するクラス。
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// new hides the base property with a typed version that still reads and writes
            /// base.ViewDocument, so both views see the same object.
            /// </summary>
            public new ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BEH4G00Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
                // Each state starts with its own new ViewDocument.
                this.ViewDocument = new ViewDocument();
            }
        }
        #endregion
    }
}
