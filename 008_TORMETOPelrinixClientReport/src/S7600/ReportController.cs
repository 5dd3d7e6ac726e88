/*
 * Builds the printed report titled 仕入帳 or 購買帳. It hides most output options, supplies the key and
 * range item lists, and loads and saves per-app settings through the CPS7600 proxy. At print time,
 * ExecuteOutputHelper asks the proxy to calculate the report. AddEntityList then turns the
 * returned rows into output entities for one of three detail types (Hinmei, Denpyo, Nikkei),
 * choosing the layout row names for each row, and runs the document. GetOutputDesignLayout,
 * GetOutputDocument and SetColor each switch on the same CurrentCondition.DetailType, so the
 * layout resource, the document class and the colour slots must match the entity builder used for
 * that type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;

using TORMETO.Controls;
using TORMETO.OutputTools;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;

using TORMETO.ClientTemplates.OutputClients;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    /// 仕入帳 帳票出力画面処理制御クラス
    /// </summary>
    public class ReportController : PelrinixReportOutputControllerBase<BES7600Condition>
    {
        /// <summary>
        /// 色付けできる項目名
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // Comma-separated colour item names. Position 0 is 罫線, 1 タイトル行, 2 明細行, 3 伝票計, 4
                // 日計, 5 毎名, 6 is blank, 7 期間合計, 8 マイナス値, and the trailing positions are blank.
                // SetColor reads ColorSetting only at indexes 0–5, 7 and 8, so editing this list
                // without also changing SetColor shifts the colours applied.
                return "罫線,タイトル行,明細行,伝票計,日計,毎名,,期間合計,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="mainForm">メイン画面</param>
        /// <param name="container"></param>
        public ReportController(MainForm mainForm, IContainer container) : base(mainForm, container)
        {
        }

        /// <summary>
        /// 条件初期化
        /// 
        /// タイトル番号を科目から設定
        /// </summary>
        protected override bool InitializeConditionData()
        {
            // The base initialisation runs first, and its failure is passed on before
            // ConditionCollection is read.
            if (!base.InitializeConditionData()) { return false; }
            // The report title number follows the first condition's Kamoku value, cast to short.
            // ConditionCollection must hold at least one entry once the base has initialised it.
            TitleNo = (short)ConditionCollection[0].Kamoku;
            return true;
        }

        /// <summary>
        /// 前回条件に戻す
        /// </summary>
        public override void DataPrev()
        {
            // With either collection missing there is nothing to restore, and TitleNo is left as
            // it was.
            if (ConditionCollection == null || OldConditionCollection == null) { return; }
            // Copies by matching index. ConditionCollection must be at least as long as
            // OldConditionCollection, or the indexer fails partway through the copy.
            for (int i = 0; i < OldConditionCollection.Count; i++)
            {
                ((BEPelrinixConditionBase)OldConditionCollection[i]).CopyTo((BEPelrinixConditionBase)ConditionCollection[i]);
            }
            // Kamoku may have changed during the restore, so the title number is derived again
            // from the first condition, as in InitializeConditionData.
            TitleNo = (short)ConditionCollection[0].Kamoku;
        }

        /// <summary>
        /// 集計項目名リストを取得
        /// </summary>
        /// <returns>項目名リスト</returns>
        public List<string> GetKey1NameList()
        {
            List<string> target = new List<string>();
            // Keeps the order of GetKey1IDList, so position i here names item i of that list. With
            // its seven IDs, this returns seven display names from SysInfo.GetName with the second
            // argument true.
            GetKey1IDList().ForEach(komokuID =>
            {
                target.Add(SysInfo.GetName(komokuID, true));
            });
            return target;
        }

        /// <summary>
        /// 条件設定（印刷条件は固定）
        /// </summary>
        /// <param name="OutputCondition">出力条件コンポーネント</param>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // 表形式移体表出力は常に不可
            base.OutputCondition.TabularEnabled = false;
            // エクセル出力（常に不可）
            base.OutputCondition.ExcelVisible = false;
            // テキスト出力（常に不可）
            base.OutputCondition.TextFileVisible = false;
            // プレビュー 常に不可
            base.OutputCondition.PreviewVisible = false;
            // 印刷設定 常に不可
            base.OutputCondition.ButtonPrintSettingsVisible = false;
        }

        /// <summary>
        /// 集計項目リストを取得（親クラスの抽象メソッド）
        /// </summary>
        /// <returns>KomokuIDの列挙型リスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // The seven key items, in display order. GetKey1NameList depends on this order, so
            // inserting or moving an entry also changes the name list the screen sees.
            List<KomokuID> list = new List<KomokuID>();
            list.Add(KomokuID.Syobun);
            list.Add(KomokuID.DaibunruiCode);
            list.Add(KomokuID.SyobunruiCode);
            list.Add(KomokuID.TantosyaCode);
            list.Add(KomokuID.SokoCode);
            list.Add(KomokuID.BumonCode);
            list.Add(KomokuID.ShiresakiCode);
            return list;
        }

        /// <summary>
        /// 出力項目リストを取得（親クラスの抽象メソッド）
        /// </summary>
        /// <returns>KomokuIDの列挙型リスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // The eleven range items. Unlike the key list, this one leaves out DaibunruiCode and
            // adds the five ShiresakiKubun entries before ShiresakiCode.
            List<KomokuID> list = new List<KomokuID>();
            list.Add(KomokuID.Syobun);
            list.Add(KomokuID.SyobunruiCode);
            list.Add(KomokuID.TantosyaCode);
            list.Add(KomokuID.SokoCode);
            list.Add(KomokuID.BumonCode);
            list.Add(KomokuID.ShiresakiKubun1);
            list.Add(KomokuID.ShiresakiKubun2);
            list.Add(KomokuID.ShiresakiKubun3);
            list.Add(KomokuID.ShiresakiKubun4);
            list.Add(KomokuID.ShiresakiKubun5);
            list.Add(KomokuID.ShiresakiCode);
            return list;
        }

        /// <summary>
        /// アプリ毎勘定情報の取得
        /// </summary>
        /// <returns>BEAMC情報(リスト)</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // A fresh proxy is created from the factory on each call, and the settings are loaded
            // for this screen's CallerId.
            return CPS7600Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>
        /// アプリ毎勘定情報の保存
        /// </summary>
        /// <param name="amcList">amc情報リスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Saves through a new proxy under the same CallerId that GetAMC loads from.
            CPS7600Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// OutputWorkerState初期化（抽象メソッド）
        /// </summary>
        /// <param name="outputCondition">出力条件の編集</param>
        protected override OutputWorkerStateBase CreateDisplayViewState(
            BES7600Condition condition,
            OutputConditionEx outputCondition)
        {
            // The plain base state is enough here. ExecuteOutputHelper only reads Condition,
            // OutputCondition and ErrorInfo from it.
            return new OutputWorkerStateBase(condition, outputCondition);
        }

        /// <summary>
        /// 帳票を作成するメソッド(印刷時に実行)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // 条件内容をコピー
            BES7600Condition condition = workerState.Condition;
            var outputCondition = workerState.OutputCondition;

            // Cancellation is checked before the server call, so a cancelled wait skips the
            // calculation entirely.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
            // Server-side calculation of the report rows for this condition. The result carries a
            // Status and, on success, the row collections in Target.
            BusinessEntityResult<BES7600CL> s7600Result = CPS7600Factory.Create().CalculateOutput(CallerId, condition);

            // Checked again after the call, because the user may have cancelled while the
            // calculation was running.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }

            // 仕入帳情報が取得できた場合
            if (s7600Result.Status == BusinessStatus.Ok)
            {
                // Ok with a null Target adds no records and does not execute the document. Control
                // then falls through to the final cancellation check.
                if (s7600Result.Target != null) // 対象あり
                {
                    // 帳票別でBEから詰め替え
                    var outputDocument = workerState.OutputEngine;
                    // AddEntityList both fills and executes the document. A false result means the
                    // execution did not return Ok, and the output is then cancelled.
                    var isSuccess = this.AddEntityList(outputEngine, s7600Result.Target);
                    if (!isSuccess)
                    {
                        outputEngine.Cancel = true;
                        return;
                    }
                }
            }
            else if (s7600Result.Status == BusinessStatus.Error)
            {
                // エラーメッセージを設定
                workerState.ErrorInfo = s7600Result;
                // On Error, the whole result is kept as ErrorInfo and the method returns without
                // setting Cancel. Any status other than Ok or Error falls through to the last
                // check with nothing added.
                return;
            }

            // A final cancellation check, reached after records were added and executed or when
            // nothing was added.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
        }

        private Boolean AddEntityList(OutputEngine engine, BES7600CL addList)
        {
            // No rows gives false, which makes the caller cancel the output.
            if (addList == null) { return false; }
            Boolean isSuccess;

            // The detail type is read from the document header, not from the worker state. The
            // header must be a non-empty List<BES7600Condition>, or the cast and index fail.
            switch ((engine.Document.Header as List<BES7600Condition>)[0].DetailType)
            {
                case DetailType.Hinmei:
                    this.AddEntityListHinmei(engine, addList);
                    break;
                case DetailType.Denpyo:
                    this.AddEntityListDenpyo(engine, addList);
                    break;
                case DetailType.Nikkei:
                    this.AddEntityListNikkei(engine, addList);
                    break;
            }
            // Runs even when the detail type matched none of the three cases, in which case no
            // records were added first.
            var result = engine.ExecuteCurrentDocument();
            // Only an Ok status from execution counts as success. Any other status makes
            // ExecuteOutputHelper cancel.
            isSuccess = (result.Status == BusinessStatus.Ok);
            return isSuccess;
        }

        /// <summary>
        /// Builds S7600OutputEntityHinmei records from BEHinmeiCollection in source order. Total
        /// rows get a layout row type and printable row names. Breakdown (Uchiwake) rows are merged
        /// into one record per group. All records are added to the document in a single AddRecords
        /// call at the end.
        /// </summary>
        private void AddEntityListHinmei(OutputEngine engine, BES7600CL addList)
        {
            List<S7600OutputEntityHinmei> outputTargetHinmei = new List<S7600OutputEntityHinmei>();
            S7600OutputEntityHinmei uchiwakeHinmei = null;
            /// index
            int count = -1;

            addList.BEHinmeiCollection.ForEach(S7600Hinmei =>
            {
                // count starts at -1 and is incremented first, so inside the lambda it equals the
                // current source index. BEHinmeiCollection[count - 1] is then the previous source
                // row, whatever its kind.
                count++;
                // An entity is built for every source row, but for Uchiwake rows it is dropped by
                // the early return below.
                S7600OutputEntityHinmei outputEntityHinmei = new S7600OutputEntityHinmei(S7600Hinmei);

                switch (S7600Hinmei.DataKubun)
                {
                    case BES7600.DataKubunType.ShiwakeData:
                        // A detail row is marked "*" in Raikan only when its denku is Raikan and
                        // Shirebi differs from Seisanbi. With equal dates, or another denku,
                        // Raikan is left as constructed.
                        if (S7600Hinmei.DataKubun == BES7600.DataKubunType.ShiwakeData &&
                            S7600Hinmei.denku == Denku.Raikan &&
                            S7600Hinmei.Shirebi != S7600Hinmei.Seisanbi)
                        {
                            outputEntityHinmei.Raikan = "*";
                        }
                        // 伝票ヘッダー取得
                        outputEntityHinmei.DenpyoHeader = GetDenpyoHeader(S7600Hinmei, SysInfo);
                        break;
                    case BES7600.DataKubunType.DenpyoTotal1:
                        // 調整有り
                        if ((S7600Hinmei.ChoseigakuFlag == BES7600.ChoseigakuType.Choseigaku && S7600Hinmei.Hosei != 0) ||
                            (S7600Hinmei.UchiZeiChoseigakuFlag == BES7600.ChoseigakuType.Choseigaku && S7600Hinmei.UchiZeiHosei != 0))
                        {
                            // Marked when either adjustment flag is Choseigaku with a nonzero
                            // amount. Example: ChoseigakuFlag set with Hosei 0, and
                            // UchiZeiChoseigakuFlag set with UchiZeiHosei 50, still gives "*"
                            // through the second clause.
                            outputEntityHinmei.CyoseigakuFla = "*";
                        }
                        // 印字対象行名を設定
                        this.SetHinmeiRowTypeDenpyoTotal(outputEntityHinmei, addList.BEHinmeiCollection[count - 1]);
                        // This is called before the current entity is appended at the bottom of
                        // the lambda. The backward walk therefore only touches earlier output rows
                        // of the same DataKubun.
                        this.SetHinmeiPrintableRowName(outputEntityHinmei, outputTargetHinmei);
                        break;
                    case BES7600.DataKubunType.DenpyoTotalizer1:
                        // 調整有り
                        if ((S7600Hinmei.ChoseigakuFlag == BES7600.ChoseigakuType.Choseigaku && S7600Hinmei.Hosei != 0) ||
                            (S7600Hinmei.UchiZeiChoseigakuFlag == BES7600.ChoseigakuType.Choseigaku && S7600Hinmei.UchiZeiHosei != 0))
                        {
                            outputEntityHinmei.CyoseigakuFla = "*";
                        }
                        // 印字対象行名を設定
                        this.SetHinmeiRowTypeDenpyoTotalizer(outputEntityHinmei, addList.BEHinmeiCollection[count - 1]);
                        // Same order as the slip total: the row type is chosen from the previous
                        // source row, then passed back to the preceding rows of the same kind.
                        this.SetHinmeiPrintableRowName(outputEntityHinmei, outputTargetHinmei);
                        break;
                    case BES7600.DataKubunType.DayTotal1:
                        // 印字対象行名を設定
                        this.SetHinmeiRowTypeDateTotal(outputEntityHinmei, addList.BEHinmeiCollection[count - 1]);
                        // The day total row type depends on whether the previous source row was
                        // also DayTotal1. See SetHinmeiRowTypeDateTotal.
                        this.SetHinmeiPrintableRowName(outputEntityHinmei, outputTargetHinmei);
                        break;
                    case BES7600.DataKubunType.DayTotalizer1:
                        // 印字対象行名を設定
                        this.SetHinmeiRowTypeDateTotalizer(outputEntityHinmei, addList.BEHinmeiCollection[count - 1]);
                        // See SetHinmeiRowTypeDateTotalizer for how the tax class adds Zeinai
                        // here.
                        this.SetHinmeiPrintableRowName(outputEntityHinmei, outputTargetHinmei);
                        break;
                    case BES7600.DataKubunType.Key1Total:
                        // 印字対象行名を設定
                        this.SetHinmeiRowTypeKey1Total(outputEntityHinmei, addList.BEHinmeiCollection[count - 1]);
                        // Period total rows follow the same first-of-run and tax-class rule as the
                        // slip total.
                        this.SetHinmeiPrintableRowName(outputEntityHinmei, outputTargetHinmei);
                        break;
                    case BES7600.DataKubunType.Key1Totalizer:
                        // 印字対象行名を設定
                        this.SetHinmeiRowTypeKey1Totalizer(outputEntityHinmei, addList.BEHinmeiCollection[count - 1]);
                        // Period totalizer rows count Zeinai as well as Shire and Ryohin toward
                        // the first variant.
                        this.SetHinmeiPrintableRowName(outputEntityHinmei, outputTargetHinmei);
                        break;
                    case BES7600.DataKubunType.Uchiwake:
                        // The breakdown rows of one group become a single output record. Shiire
                        // opens the record, and the later kinds fill their amount into it.
                        switch (S7600Hinmei.UchiwakeSyubetsu)
                        {
                            case BES7600.UchiwakeType.Shiire:
                                // The new record is added to the list at once, so it keeps its
                                // place among the other rows. The fields set below still appear in
                                // it, because the list holds that same object.
                                uchiwakeHinmei = new S7600OutputEntityHinmei(S7600Hinmei);
                                outputTargetHinmei.Add(uchiwakeHinmei);
                                uchiwakeHinmei.Shire = S7600Hinmei.kingaku;
                                break;
                            case BES7600.UchiwakeType.Henpin:
                                // This and the following kinds write into the record opened by the
                                // latest Shiire row. They rely on a Shiire row having come earlier
                                // in the collection, since uchiwakeHinmei starts as null.
                                uchiwakeHinmei.Henpin = S7600Hinmei.kingaku;
                                break;
                            case BES7600.UchiwakeType.Nebikiritsu:
                                uchiwakeHinmei.Nebiki = S7600Hinmei.kingaku;
                                break;
                            case BES7600.UchiwakeType.Zatsushire:
                                uchiwakeHinmei.ZatsuShire = S7600Hinmei.kingaku;
                                break;
                            case BES7600.UchiwakeType.RyohinHikou:
                                uchiwakeHinmei.Syozapi = S7600Hinmei.kingaku;
                                break;
                        }
                        // Returning here skips the append below, so breakdown rows never add their
                        // own record.
                        return;
                }
                // Every non-breakdown row is appended once. A DataKubun not named in the switch is
                // added with only what its constructor set.
                outputTargetHinmei.Add(outputEntityHinmei);
            });
            // エンティティを格納
            engine.Document.AddRecords(outputTargetHinmei);
        }

        /// <summary>
        /// エンティティを格納（伝票明細）
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="addList"></param>
        private void AddEntityListDenpyo(OutputEngine engine, BES7600CL addList)
        {
            // Builds S7600OutputEntityGokei records for the Denpyo type. Each total row gets a
            // variant 1 or 2 from the previous source row and optional extra printable rows.
            // Breakdown rows are merged as in the Hinmei builder.
            List<S7600OutputEntityGokei> outputTargetDenpyo = new List<S7600OutputEntityGokei>();
            S7600OutputEntityGokei uchiwakeDenpyo = null;
            /// index
            int count = 0;

            addList.BEGokeiCollection.ForEach(S7600Denpyo =>
            {
                S7600OutputEntityGokei outputEntityDenpyo = new S7600OutputEntityGokei(S7600Denpyo);
                // preEntity is the previous source row, including breakdown rows, not the previous
                // output record. It is null for the first row.
                BES7600Gokei preEntity = (count == 0) ? null : addList.BEGokeiCollection[count - 1];
                bool isNeedAdd = true;

                switch (S7600Denpyo.DataKubun)
                {
                    case BES7600.DataKubunType.DayTotal1:
                        // Variant 1 starts a run and variant 2 continues it. Example: three
                        // DayTotal1 rows in a row get RowDayTotal1, RowDayTotal2, RowDayTotal2.
                        outputEntityDenpyo.RowType =
                            (preEntity == null || preEntity.DataKubun != BES7600.DataKubunType.DayTotal1) ? "RowDayTotal1" : "RowDayTotal2";
                        // Extra rows are listed only when HasHoseiKikan is true: the row type plus
                        // variant 3, and variant 4 when HasHoseiKikanNaiAndGai is also true.
                        // Otherwise PrintableRowNames keeps whatever the constructor put there.
                        if (outputEntityDenpyo.HasHoseiKikan)
                        {
                            outputEntityDenpyo.PrintableRowNames.Add(outputEntityDenpyo.RowType);
                            outputEntityDenpyo.PrintableRowNames.Add("RowDayTotal3");
                            if (outputEntityDenpyo.HasHoseiKikanNaiAndGai)
                            {
                                outputEntityDenpyo.PrintableRowNames.Add("RowDayTotal4");
                            }
                        }
                        break;
                    case BES7600.DataKubunType.DayTotalizer1:
                        // The same run rule as for DayTotal1, but it compares against
                        // DayTotalizer1.
                        outputEntityDenpyo.RowType =
                            (preEntity == null || preEntity.DataKubun != BES7600.DataKubunType.DayTotalizer1) ? "RowDayTotalizer1" : "RowDayTotalizer2";
                        if (outputEntityDenpyo.HasHoseiKikan)
                        {
                            outputEntityDenpyo.PrintableRowNames.Add(outputEntityDenpyo.RowType);
                            outputEntityDenpyo.PrintableRowNames.Add("RowDayTotalizer3");
                            if (outputEntityDenpyo.HasHoseiKikanNaiAndGai)
                            {
                                outputEntityDenpyo.PrintableRowNames.Add("RowDayTotalizer4");
                            }
                        }
                        break;
                    case BES7600.DataKubunType.Key1Total:
                        // Period totals use the RowKikanTotal names, with the same 1/2 run rule
                        // and optional 3/4 rows.
                        outputEntityDenpyo.RowType =
                            (preEntity == null || preEntity.DataKubun != BES7600.DataKubunType.Key1Total) ? "RowKikanTotal1" : "RowKikanTotal2";
                        if (outputEntityDenpyo.HasHoseiKikan)
                        {
                            outputEntityDenpyo.PrintableRowNames.Add(outputEntityDenpyo.RowType);
                            outputEntityDenpyo.PrintableRowNames.Add("RowKikanTotal3");
                            if (outputEntityDenpyo.HasHoseiKikanNaiAndGai)
                            {
                                outputEntityDenpyo.PrintableRowNames.Add("RowKikanTotal4");
                            }
                        }
                        break;
                    case BES7600.DataKubunType.Key1Totalizer:
                        // Period totalizers use the RowKikanTotalizer names under the same rule.
                        outputEntityDenpyo.RowType =
                            (preEntity == null || preEntity.DataKubun != BES7600.DataKubunType.Key1Totalizer) ? "RowKikanTotalizer1" : "RowKikanTotalizer2";
                        if (outputEntityDenpyo.HasHoseiKikan)
                        {
                            outputEntityDenpyo.PrintableRowNames.Add(outputEntityDenpyo.RowType);
                            outputEntityDenpyo.PrintableRowNames.Add("RowKikanTotalizer3");
                            if (outputEntityDenpyo.HasHoseiKikanNaiAndGai)
                            {
                                outputEntityDenpyo.PrintableRowNames.Add("RowKikanTotalizer4");
                            }
                        }
                        break;
                    case BES7600.DataKubunType.Uchiwake:
                        switch (S7600Denpyo.UchiwakeSyubetsu)
                        {
                            case BES7600.UchiwakeType.Shiire:
                                // Shiire opens a new merged record and adds it straight away. Its
                                // five tax columns come from this row.
                                uchiwakeDenpyo = new S7600OutputEntityGokei(S7600Denpyo);
                                outputTargetDenpyo.Add(uchiwakeDenpyo);
                                uchiwakeDenpyo.ShireMenZeiShire = S7600Denpyo.MenZeiShire;
                                uchiwakeDenpyo.ShireSotoZeiShire = S7600Denpyo.SotoZeiShire;
                                uchiwakeDenpyo.ShireUchiZeiShire = S7600Denpyo.UchiZeiShire;
                                uchiwakeDenpyo.ShireHiKazeiShire = S7600Denpyo.HiKazeiShire;
                                uchiwakeDenpyo.ShireGokei = S7600Denpyo.Gokei;
                                break;
                            case BES7600.UchiwakeType.Henpin:
                                // The Henpin, Nebikiritsu, Zatsushire and RyohinHikou rows copy
                                // their five tax columns into the record opened by the latest
                                // Shiire row, each under its own prefix.
                                uchiwakeDenpyo.HenpinMenZeiShire = S7600Denpyo.MenZeiShire;
                                uchiwakeDenpyo.HenpinSotoZeiShire = S7600Denpyo.SotoZeiShire;
                                uchiwakeDenpyo.HenpinUchiZeiShire = S7600Denpyo.UchiZeiShire;
                                uchiwakeDenpyo.HenpinHiKazeiShire = S7600Denpyo.HiKazeiShire;
                                uchiwakeDenpyo.HenpinGokei = S7600Denpyo.Gokei;
                                break;
                            case BES7600.UchiwakeType.Nebikiritsu:
                                uchiwakeDenpyo.NebikiMenZeiShire = S7600Denpyo.MenZeiShire;
                                uchiwakeDenpyo.NebikiSotoZeiShire = S7600Denpyo.SotoZeiShire;
                                uchiwakeDenpyo.NebikiUchiZeiShire = S7600Denpyo.UchiZeiShire;
                                uchiwakeDenpyo.NebikiHiKazeiShire = S7600Denpyo.HiKazeiShire;
                                uchiwakeDenpyo.NebikiGokei = S7600Denpyo.Gokei;
                                break;
                            case BES7600.UchiwakeType.Zatsushire:
                                uchiwakeDenpyo.ZatsuShireMenZeiShire = S7600Denpyo.MenZeiShire;
                                uchiwakeDenpyo.ZatsuShireSotoZeiShire = S7600Denpyo.SotoZeiShire;
                                uchiwakeDenpyo.ZatsuShireUchiZeiShire = S7600Denpyo.UchiZeiShire;
                                uchiwakeDenpyo.ZatsuShireHiKazeiShire = S7600Denpyo.HiKazeiShire;
                                uchiwakeDenpyo.ZatsuShireGokei = S7600Denpyo.Gokei;
                                break;
                            case BES7600.UchiwakeType.RyohinHikou:
                                uchiwakeDenpyo.SyozapiMenZeiShire = S7600Denpyo.MenZeiShire;
                                uchiwakeDenpyo.SyozapiSotoZeiShire = S7600Denpyo.SotoZeiShire;
                                uchiwakeDenpyo.SyozapiUchiZeiShire = S7600Denpyo.UchiZeiShire;
                                uchiwakeDenpyo.SyozapiHiKazeiShire = S7600Denpyo.HiKazeiShire;
                                uchiwakeDenpyo.SyozapiGokei = S7600Denpyo.Gokei;
                                break;
                        }
                        // Breakdown rows contribute only through the merged record, so their own
                        // entity is not appended.
                        isNeedAdd = false;
                        break;
                }

                if (isNeedAdd)
                {
                    outputTargetDenpyo.Add(outputEntityDenpyo);
                }
                // Incremented after the row is handled, so on the next row count - 1 points at
                // this one.
                count++;
            });
            // エンティティを格納
            engine.Document.AddRecords(outputTargetDenpyo);
        }

        /// <summary>
        /// エンティティを格納（日計）
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="addList"></param>
        private void AddEntityListNikkei(OutputEngine engine, BES7600CL addList)
        {
            // Same structure as the Denpyo builder, with two differences. DayTotal1 rows choose
            // between RowDefault names by date and key, and there is no DayTotalizer1 case, so
            // such rows would be appended with only their constructor values.
            List<S7600OutputEntityGokei> outputTargetNikkei = new List<S7600OutputEntityGokei>();
            S7600OutputEntityGokei uchiwakeNikkei = null;
            /// index
            int count = 0;

            addList.BEGokeiCollection.ForEach(S7600Nikkei =>
            {
                S7600OutputEntityGokei outputEntityNikkei = new S7600OutputEntityGokei(S7600Nikkei);
                BES7600Gokei preEntity = (count == 0) ? null : addList.BEGokeiCollection[count - 1];
                bool isNeedAdd = true;

                switch (S7600Nikkei.DataKubun)
                {
                    case BES7600.DataKubunType.DayTotal1:
                        // RowDefault2 only when the previous source row has the same Shirebi,
                        // DataKubun and Key1Code; otherwise RowDefault1. Example: two DayTotal1
                        // rows for the same date and key give RowDefault1 then RowDefault2. On the
                        // first row preEntity is null, and the ?. operators keep the comparison
                        // from dereferencing it.
                        outputEntityNikkei.RowType =
                                (preEntity?.Shirebi == outputEntityNikkei.Shirebi && 
                                preEntity?.DataKubun == outputEntityNikkei.DataKubun &&
                                preEntity?.Key1Code == outputEntityNikkei.Key1Code) ? "RowDefault2" : "RowDefault1";
                        // As in the other builders, variants 3 and 4 are listed only under
                        // HasHoseiKikan, with 4 also needing HasHoseiKikanNaiAndGai.
                        if (outputEntityNikkei.HasHoseiKikan)
                        {
                            outputEntityNikkei.PrintableRowNames.Add(outputEntityNikkei.RowType);
                            outputEntityNikkei.PrintableRowNames.Add("RowDefault3");
                            if (outputEntityNikkei.HasHoseiKikanNaiAndGai)
                            {
                                outputEntityNikkei.PrintableRowNames.Add("RowDefault4");
                            }
                        }
                        break;
                    case BES7600.DataKubunType.Key1Total:
                        // Period totals here follow the same run rule as in the Denpyo builder.
                        outputEntityNikkei.RowType =
                            (preEntity == null || preEntity.DataKubun != BES7600.DataKubunType.Key1Total) ? "RowKikanTotal1" : "RowKikanTotal2";
                        if (outputEntityNikkei.HasHoseiKikan)
                        {
                            outputEntityNikkei.PrintableRowNames.Add(outputEntityNikkei.RowType);
                            outputEntityNikkei.PrintableRowNames.Add("RowKikanTotal3");
                            if (outputEntityNikkei.HasHoseiKikanNaiAndGai)
                            {
                                outputEntityNikkei.PrintableRowNames.Add("RowKikanTotal4");
                            }
                        }
                        break;
                    case BES7600.DataKubunType.Key1Totalizer:
                        outputEntityNikkei.RowType =
                            (preEntity == null || preEntity.DataKubun != BES7600.DataKubunType.Key1Totalizer) ? "RowKikanTotalizer1" : "RowKikanTotalizer2";
                        if (outputEntityNikkei.HasHoseiKikan)
                        {
                            outputEntityNikkei.PrintableRowNames.Add(outputEntityNikkei.RowType);
                            outputEntityNikkei.PrintableRowNames.Add("RowKikanTotalizer3");
                            if (outputEntityNikkei.HasHoseiKikanNaiAndGai)
                            {
                                outputEntityNikkei.PrintableRowNames.Add("RowKikanTotalizer4");
                            }
                        }
                        break;
                    case BES7600.DataKubunType.Uchiwake:
                        switch (S7600Nikkei.UchiwakeSyubetsu)
                        {
                            case BES7600.UchiwakeType.Shiire:
                                // The breakdown merge works as in the Denpyo builder: Shiire opens
                                // and adds the record, and the other kinds fill it.
                                uchiwakeNikkei = new S7600OutputEntityGokei(S7600Nikkei);
                                outputTargetNikkei.Add(uchiwakeNikkei);
                                uchiwakeNikkei.ShireMenZeiShire = S7600Nikkei.MenZeiShire;
                                uchiwakeNikkei.ShireSotoZeiShire = S7600Nikkei.SotoZeiShire;
                                uchiwakeNikkei.ShireUchiZeiShire = S7600Nikkei.UchiZeiShire;
                                uchiwakeNikkei.ShireHiKazeiShire = S7600Nikkei.HiKazeiShire;
                                uchiwakeNikkei.ShireGokei = S7600Nikkei.Gokei;
                                break;
                            case BES7600.UchiwakeType.Henpin:
                                uchiwakeNikkei.HenpinMenZeiShire = S7600Nikkei.MenZeiShire;
                                uchiwakeNikkei.HenpinSotoZeiShire = S7600Nikkei.SotoZeiShire;
                                uchiwakeNikkei.HenpinUchiZeiShire = S7600Nikkei.UchiZeiShire;
                                uchiwakeNikkei.HenpinHiKazeiShire = S7600Nikkei.HiKazeiShire;
                                uchiwakeNikkei.HenpinGokei = S7600Nikkei.Gokei;
                                break;
                            case BES7600.UchiwakeType.Nebikiritsu:
                                uchiwakeNikkei.NebikiMenZeiShire = S7600Nikkei.MenZeiShire;
                                uchiwakeNikkei.NebikiSotoZeiShire = S7600Nikkei.SotoZeiShire;
                                uchiwakeNikkei.NebikiUchiZeiShire = S7600Nikkei.UchiZeiShire;
                                uchiwakeNikkei.NebikiHiKazeiShire = S7600Nikkei.HiKazeiShire;
                                uchiwakeNikkei.NebikiGokei = S7600Nikkei.Gokei;
                                break;
                            case BES7600.UchiwakeType.Zatsushire:
                                uchiwakeNikkei.ZatsuShireMenZeiShire = S7600Nikkei.MenZeiShire;
                                uchiwakeNikkei.ZatsuShireSotoZeiShire = S7600Nikkei.SotoZeiShire;
                                uchiwakeNikkei.ZatsuShireUchiZeiShire = S7600Nikkei.UchiZeiShire;
                                uchiwakeNikkei.ZatsuShireHiKazeiShire = S7600Nikkei.HiKazeiShire;
                                uchiwakeNikkei.ZatsuShireGokei = S7600Nikkei.Gokei;
                                break;
                            case BES7600.UchiwakeType.RyohinHikou:
                                uchiwakeNikkei.SyozapiMenZeiShire = S7600Nikkei.MenZeiShire;
                                uchiwakeNikkei.SyozapiSotoZeiShire = S7600Nikkei.SotoZeiShire;
                                uchiwakeNikkei.SyozapiUchiZeiShire = S7600Nikkei.UchiZeiShire;
                                uchiwakeNikkei.SyozapiHiKazeiShire = S7600Nikkei.HiKazeiShire;
                                uchiwakeNikkei.SyozapiGokei = S7600Nikkei.Gokei;
                                break;
                        }
                        // Keeps the breakdown row's own entity out of the output list.
                        isNeedAdd = false;
                        break;
                }

                if (isNeedAdd)
                {
                    outputTargetNikkei.Add(outputEntityNikkei);
                }
                count++;
            });
            // エンティティを格納
            engine.Document.AddRecords(outputTargetNikkei);
        }

        /// <summary>
        /// 伝票ヘッダー部取得メソッド
        /// </summary>
        /// <param name="s7600Hinmei"></param>
        /// <param name="beSysInfo"></param>
        /// <returns></returns>
        private static string GetDenpyoHeader(BES7600 s7600Hinmei, BESysInfo beSysInfo)
        {
            // -1 stands for a width that has not been set. Only Keta6 and Keta8 replace it.
            int denpyoLength = -1;
            int bumonLength = -1;
            string denpyo = null;
            string bumon = null;
            string tantositu = null;
            string tantosha = null;

            // 伝票番号桁数
            switch (beSysInfo.DenpyoNoKeta)
            {
                case DenpyoNoKetaType.Keta6:
                    denpyoLength = 6;
                    break;
                case DenpyoNoKetaType.Keta8:
                    denpyoLength = 8;
                    break;
                default:
                    break;
            }
            // The slip number is right-aligned to 6 or 8 characters. Example: with Keta6, 123
            // becomes "   123". PadLeft never truncates, so a longer number keeps its full width
            // and shifts the later fields.
            denpyo = s7600Hinmei.DenpyoNo.ToString().PadLeft(denpyoLength);

            // 部門 4桁又は部門桁数
            bumonLength = (beSysInfo.BumonKeta >= 4) ? beSysInfo.BumonKeta : 4;
            // The department code is left-aligned to at least 4 characters. Example: BumonKeta 3
            // and code "12" give width 4 and "12  ". BumonKeta 6 gives width 6.
            bumon = s7600Hinmei.BumonCode.PadRight(bumonLength);
            // The person code is padded to TantosyaKeta.
            tantosha = s7600Hinmei.TantosyaCode.PadRight((int)beSysInfo.TantosyaKeta);

            // 仕入先名
            tantositu = KomokuEdit.EditCode(KomokuID.ShiresakiCode, beSysInfo, s7600Hinmei.ShiresakiCode, s7600Hinmei.ShiresakiMei1, s7600Hinmei.ShiresakiMei2);

            StringBuilder sb = new StringBuilder();
            // The four parts are joined with single spaces in the order slip, department, person
            // and supplier text from KomokuEdit.EditCode. Column alignment depends entirely on the
            // padding above.
            sb.AppendFormat("{0} {1} {2} {3}", denpyo, bumon, tantosha, tantositu);
            return sb.ToString();
        }

        /// <summary>
        /// 明細行の行タイプ格納（伝票計）
        /// </summary>
        /// <param name="outputEntity"></param>
        /// <param name="preEntity"></param>
        private void SetHinmeiRowTypeDenpyoTotal(S7600OutputEntityHinmei outputEntity, BES7600 preEntity)
        {
            // True when the previous source row is not a slip total, that is, this row starts a
            // run of slip totals.
            bool isKinkeiTotal = preEntity.DataKubun != BES7600.DataKubunType.DenpyoTotal1;
            // Shire and Ryohin always count, and Zeinuki counts only when SotoZeigaku2 is nonzero.
            bool isZeinuki = (outputEntity.ZeiKubun == BES7600.ZeiType.Shire ||
                outputEntity.ZeiKubun == BES7600.ZeiType.Ryohin ||
                (outputEntity.ZeiKubun == BES7600.ZeiType.Zeinuki && outputEntity.SotoZeigaku2 != 0));

            // The two flags select one of four names. Start with the tax condition gives 1, start
            // alone gives 2, continuing with the tax condition gives 3, and continuing without it
            // gives 4. Example: previous row DenpyoTotal1 and ZeiKubun Zeinuki with SotoZeigaku2 0
            // gives RowDenpyoTotal4.
            if (isKinkeiTotal && isZeinuki)
            {
                outputEntity.RowType = "RowDenpyoTotal1";
            }
            else if (isKinkeiTotal)
            {
                outputEntity.RowType = "RowDenpyoTotal2";
            }
            else if (isZeinuki)
            {
                outputEntity.RowType = "RowDenpyoTotal3";
            }
            else if (!isKinkeiTotal && !isZeinuki)
            {
                // Whenever this branch is reached, both flags are false, so every row leaves with
                // one of the four names.
                outputEntity.RowType = "RowDenpyoTotal4";
            }
        }

        /// <summary>
        /// 明細行の行タイプ格納（伝票計）
        /// </summary>
        /// <param name="outputEntity"></param>
        /// <param name="preEntity"></param>
        private void SetHinmeiRowTypeDenpyoTotalizer(S7600OutputEntityHinmei outputEntity, BES7600 preEntity)
        {
            // True when this row starts a run, because the previous source row is not
            // DenpyoTotalizer1.
            bool isZangoTotal = preEntity.DataKubun != BES7600.DataKubunType.DenpyoTotalizer1;
            // Narrower than the slip total: only Shire and Ryohin count, and Zeinuki never does.
            bool isZeinuki = (outputEntity.ZeiKubun == BES7600.ZeiType.Shire || outputEntity.ZeiKubun == BES7600.ZeiType.Ryohin);

            // The same four-way mapping as the slip total. Example: first row in a run with
            // ZeiKubun Ryohin gives RowDenpyoTotalizer1.
            if (isZangoTotal && isZeinuki)
            {
                outputEntity.RowType = "RowDenpyoTotalizer1";
            }
            else if (isZangoTotal)
            {
                outputEntity.RowType = "RowDenpyoTotalizer2";
            }
            else if (isZeinuki)
            {
                outputEntity.RowType = "RowDenpyoTotalizer3";
            }
            else if (!isZangoTotal && !isZeinuki)
            {
                outputEntity.RowType = "RowDenpyoTotalizer4";
            }
        }

        /// <summary>
        /// 明細行の行タイプ格納（日計）
        /// </summary>
        /// <param name="outputEntity"></param>
        /// <param name="preEntity"></param>
        private void SetHinmeiRowTypeDateTotal(S7600OutputEntityHinmei outputEntity, BES7600 preEntity)
        {
            // Starts a run when the previous source row is not DayTotal1.
            bool isDateTotal = preEntity.DataKubun != BES7600.DataKubunType.DayTotal1;
            // The same tax condition as the slip total, with Zeinuki counting only when
            // SotoZeigaku2 is nonzero.
            bool isZeinuki = (outputEntity.ZeiKubun == BES7600.ZeiType.Shire ||
                outputEntity.ZeiKubun == BES7600.ZeiType.Ryohin ||
                (outputEntity.ZeiKubun == BES7600.ZeiType.Zeinuki && outputEntity.SotoZeigaku2 != 0));

            // Maps to RowDayTotal1–4 in the same order as the slip total.
            if (isDateTotal && isZeinuki)
            {
                outputEntity.RowType = "RowDayTotal1";
            }
            else if (isDateTotal)
            {
                outputEntity.RowType = "RowDayTotal2";
            }
            else if (isZeinuki)
            {
                outputEntity.RowType = "RowDayTotal3";
            }
            else if (!isDateTotal && !isZeinuki)
            {
                outputEntity.RowType = "RowDayTotal4";
            }
        }

        /// <summary>
        /// 明細行の行タイプ格納（日計）
        /// </summary>
        /// <param name="outputEntity"></param>
        /// <param name="preEntity"></param>
        private void SetHinmeiRowTypeDateTotalizer(S7600OutputEntityHinmei outputEntity, BES7600 preEntity)
        {
            // Starts a run when the previous source row is not DayTotalizer1.
            bool isDateTotal = preEntity.DataKubun != BES7600.DataKubunType.DayTotalizer1;
            // For totalizers, Zeinai counts alongside Shire and Ryohin, and Zeinuki does not.
            bool isZeinuki = (
                outputEntity.ZeiKubun == BES7600.ZeiType.Shire ||
                outputEntity.ZeiKubun == BES7600.ZeiType.Ryohin ||
                outputEntity.ZeiKubun == BES7600.ZeiType.Zeinai);

            // Example: continuing a run with ZeiKubun Zeinai gives RowDayTotalizer3.
            if (isDateTotal && isZeinuki)
            {
                outputEntity.RowType = "RowDayTotalizer1";
            }
            else if (isDateTotal)
            {
                outputEntity.RowType = "RowDayTotalizer2";
            }
            else if (isZeinuki)
            {
                outputEntity.RowType = "RowDayTotalizer3";
            }
            else if (!isDateTotal && !isZeinuki)
            {
                outputEntity.RowType = "RowDayTotalizer4";
            }
        }

        /// <summary>
        /// 明細行の行タイプ格納（期間）
        /// </summary>
        /// <param name="outputEntity"></param>
        /// <param name="preEntity"></param>
        private void SetHinmeiRowTypeKey1Total(S7600OutputEntityHinmei outputEntity, BES7600 preEntity)
        {
            // Starts a run when the previous source row is not Key1Total.
            bool isKikanTotal = preEntity.DataKubun != BES7600.DataKubunType.Key1Total;
            // The same tax condition as the slip and day totals.
            bool isZeinuki = (outputEntity.ZeiKubun == BES7600.ZeiType.Shire ||
                outputEntity.ZeiKubun == BES7600.ZeiType.Ryohin ||
                (outputEntity.ZeiKubun == BES7600.ZeiType.Zeinuki && outputEntity.SotoZeigaku2 != 0));

            // Maps to RowKikanTotal1–4 in the same order as the other total rows.
            if (isKikanTotal && isZeinuki)
            {
                outputEntity.RowType = "RowKikanTotal1";
            }
            else if (isKikanTotal)
            {
                outputEntity.RowType = "RowKikanTotal2";
            }
            else if (isZeinuki)
            {
                outputEntity.RowType = "RowKikanTotal3";
            }
            else if (!isKikanTotal && !isZeinuki)
            {
                outputEntity.RowType = "RowKikanTotal4";
            }
        }

        /// <summary>
        /// 明細行の行タイプ格納（期間）
        /// </summary>
        /// <param name="outputEntity"></param>
        /// <param name="preEntity"></param>
        private void SetHinmeiRowTypeKey1Totalizer(S7600OutputEntityHinmei outputEntity, BES7600 preEntity)
        {
            // Starts a run when the previous source row is not Key1Totalizer.
            bool isKikanTotal = preEntity.DataKubun != BES7600.DataKubunType.Key1Totalizer;
            // Shire, Ryohin or Zeinai count, as for the day totalizer.
            bool isZeinuki = (outputEntity.ZeiKubun == BES7600.ZeiType.Shire ||
                outputEntity.ZeiKubun == BES7600.ZeiType.Ryohin ||
                outputEntity.ZeiKubun == BES7600.ZeiType.Zeinai);

            // Example: first in a run with ZeiKubun Zeinuki gives RowKikanTotalizer2.
            if (isKikanTotal && isZeinuki)
            {
                outputEntity.RowType = "RowKikanTotalizer1";
            }
            else if (isKikanTotal)
            {
                outputEntity.RowType = "RowKikanTotalizer2";
            }
            else if (isZeinuki)
            {
                outputEntity.RowType = "RowKikanTotalizer3";
            }
            else if (!isKikanTotal && !isZeinuki)
            {
                outputEntity.RowType = "RowKikanTotalizer4";
            }
        }

        /// <summary>
        /// 印字対象行名を設定
        /// </summary>
        /// <param name="outputEntity"></param>
        /// <param name="outputTargetHinmei"></param>
        private void SetHinmeiPrintableRowName(S7600OutputEntityHinmei outputEntity, List<S7600OutputEntityHinmei> outputTargetHinmei)
        {
            // The run is identified by the DataKubun of the row being added.
            BES7600.DataKubunType currentType = outputEntity.DataKubun;
            // A row always lists its own type first.
            outputEntity.PrintableRowNames.Add(outputEntity.RowType);
            // Walks back from the last output row while DataKubun matches, adding this row's type
            // to each. Example: totals A, B and C in one run end with A listing A, B, C; B listing
            // B, C; and C listing C. The loop has no lower bound, so it relies on an earlier row
            // with another DataKubun being in the list.
            for (int i = outputTargetHinmei.Count - 1; outputTargetHinmei[i].DataKubun == currentType; i--)
            {
                outputTargetHinmei[i].PrintableRowNames.Add(outputEntity.RowType);
            }
        }

        /// <summary>
        /// デザインレイアウト定義取得
        /// </summary>
        /// <returns>OutputDesignLayoutオブジェクト</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string resourceKey = null;
            // Picks the embedded layout resource for the detail type. Any other type leaves
            // resourceKey null before the edit.
            switch (CurrentCondition.DetailType)
            {
                // 仕入日計表
                case DetailType.Nikkei:
                    resourceKey = "TORMETO.Pelrinix.S7600.Nikkei.OutputDesign";
                    break;
                case DetailType.Denpyo:
                    resourceKey = "TORMETO.Pelrinix.S7600.Denpyo.OutputDesign";
                    break;
                // 仕入明細表・予定表共用
                case DetailType.Hinmei:
                    resourceKey = "TORMETO.Pelrinix.S7600.Hinmei.OutputDesign";
                    break;
                default:
                    break;
            }
            // The layout editor receives the current condition and applies it to the chosen
            // resource for this CallerId.
            var layoutEditor = new LayoutEditorS7600(CurrentCondition);
            return layoutEditor.Edit(CallerId, resourceKey);
        }

        /// <summary>
        /// 帳票出力ドキュメント取得
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The document class must match the records the builders add. Hinmei records go into
            // the Hinmei document, and both Gokei builders use the shared Gokei document.
            switch (CurrentCondition.DetailType)
            {
                // 仕入明細表・予定表
                case DetailType.Hinmei:
                    return new ReportOutputDocumentHinmei();
                // 仕入伝票明細・日計表共通
                case DetailType.Denpyo:
                case DetailType.Nikkei:
                    return new ReportOutputDocumentGokei();
                default:
                    // An unknown detail type has no document class and stops output with an
                    // exception.
                    throw new TormetoException();
            }
        }

        /// <summary>
        /// 色情報を設定
        /// </summary>
        /// <param name="outputEngine"></param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Each detail type colours only the styles its layout uses. ColorSetting indexes line
            // up with the ColorItemName positions, and index 6 is never read.
            switch (CurrentCondition.DetailType)
            {
                // 仕入日計表
                case DetailType.Nikkei:
                    // The daily layout has no slip or day total styles, so indexes 3 and 4 are not
                    // used.
                    outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
                    outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
                    outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
                    outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
                    outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
                    outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
                    break;
                // 仕入伝票明細表
                case DetailType.Denpyo:
                    // The slip layout leaves out only the slip total style at index 3.
                    outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
                    outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
                    outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
                    outputEngine.DesignLayout.ColorTypes["DayTotal"].ForeColor = OutputCondition.ColorSetting[4];
                    outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
                    outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
                    outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
                    break;
                // 仕入明細表・予定表共用
                case DetailType.Hinmei:
                    // The item layout uses every named slot: 0–5, 7 and 8.
                    outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
                    outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
                    outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
                    outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = OutputCondition.ColorSetting[3];
                    outputEngine.DesignLayout.ColorTypes["DayTotal"].ForeColor = OutputCondition.ColorSetting[4];
                    outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
                    outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
                    outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// エクセル出力用デザインレイアウト定義取得（不要）
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output is hidden in SetOutputCondition, so no Excel layout is supplied.
            return null;
        }

        /// <summary>
        /// 帳票タイトルの取得
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <returns>文字列</returns>
        protected override string MakeEDocSummary(BES7600Condition condition)
        {
            var programKey = condition.ProgramKey;
            // Only the exact program key "S760001" gives 仕入帳. Any other key, null included, gives
            // 購買帳.
            if (programKey == "S760001")
            {
                return "仕入帳";
            }
            else
            {
                return "購買帳";
            }
        }
    }
}
