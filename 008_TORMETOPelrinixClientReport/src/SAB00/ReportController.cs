/*
 * Controls the expired-stock list report. It offers the key and column choices, corrects saved
 * conditions after loading, and calls the SAB00 client proxy both for screen rows and for print
 * output. For the screen, CreateDisplayViewState supplies a ViewDocument, and
 * ReflectedViewDocument fills AllResult with the calculated rows and ReportResult with those rows
 * expanded by CreateDisplayData. For printing, the document type and layout depend on the tabular
 * flag, ExecuteOutputHelper recalculates and feeds SAB00OutputEntity records to the engine, and
 * SetColor maps colour-setting slots onto the layout. Several methods read SysInfo's stock-control
 * and lot options, so the available choices change with those settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    /// <summary>
    /// 期限切れ在庫一覧表の帳票コントローラです。キーと列の選択肢、保存された条件のそろえ、
    /// 画面用の行（商品名２・規格の行）の作成、印刷を受け持ちます。
    /// </summary>
    class ReportController : PelrinixReportControllerBase<BESAB00Condition>
    {
        /// <summary>画面表示の計算の状態です。</summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BESAB00Condition>.OutputWorkerStateBase
        {
            /// <summary>
            /// Passes both conditions unchanged to the base state; the subclass exists only to
            /// supply this report's ViewDocument.
            /// </summary>
            public OutputWorkerState(BESAB00Condition condition, OutputConditionEx outputCondition) : base(condition, outputCondition)
            {
            }

            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }

        /// <summary>色の設定の項目（0 罫線、1 タイトル行、2 明細行、4 キー２の見出し・計、6 キー１の計、8 マイナス値）</summary>
        public override string ColorItemName
        {
            // Comma-separated and positional: 0 line, 1 title, 2 detail, 4 classification
            // heading/total, 6 warehouse total/grand total, 8 minus. The empty entries keep these
            // positions in line with the indexes SetColor reads.
            get { return "罫線,タイトル行,明細行,,分類見出し／分類計,,倉庫計／合計,,マイナス値,,,,,,,"; }
        }

        /// <summary>コンストラクタ</summary>
        public ReportController(MainForm mainForm, IContainer container) : base(mainForm, container)
        {
            // Both dialogs are built with this controller and stored in the base-class fields.
            base.m_ConditionDialog = new ConditionDialog(this);
            base.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// 保存された条件を読み、基準日の空いた条件は今日に、在庫管理ありなら並びを倉庫別・商品順に、
        /// ロットを使わないならロットのキーを商品にそろえます。
        /// </summary>
        public override bool Load()
        {
            // The base result is returned unchanged, even though the loop below may alter the
            // loaded conditions.
            bool result = base.Load();
            base.ConditionCollection.ForEach(condition =>
            {
                // With stock control on, the order is forced to warehouse-then-product, whatever
                // was saved.
                if (base.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    condition.Order = LIST_ORDER.SokoOrder;
                }
                // Any order value other than the two known ones, for example KomokuID.None, falls
                // back to warehouse order.
                if (condition.Order != LIST_ORDER.SokoOrder && condition.Order != LIST_ORDER.ShohinOrder)
                {
                    condition.Order = LIST_ORDER.SokoOrder;
                }
                // An empty base date becomes today, so the calculation never runs with a blank
                // date.
                if (condition.CalcDateTo.IsEmpty())
                {
                    condition.CalcDateTo = IntDate.Today;
                }
                // Keys are checked against the current option lists: a saved Key1 of Lot with the
                // lot option now off is not in [SyohinCD], so it is reset to SyohinCD.
                if (!this.GetKey1IDList().Contains(condition.Key1))
                {
                    condition.Key1 = KomokuID.SyohinCD;
                }
                // Key2 falls back to None, which every Key2 list contains.
                if (!this.GetKey2IDList().Contains(condition.Key2))
                {
                    condition.Key2 = KomokuID.None;
                }
                if (!this.GetKey3IDList().Contains(condition.Key3))
                {
                    condition.Key3 = KomokuID.SyohinCD;
                }
            });
            return result;
        }

        /// <summary>
        /// Saved conditions are loaded and saved through the SAB00 client proxy under the caller
        /// id.
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            return CPSAB00Factory.Create().LoadPelrinixApp(base.CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPSAB00Factory.Create().SavePelrinixApp(base.CallerId, amcList);
        }

        /// <summary>主キー（商品別・倉庫順の並びのキー）。ロットNoはロットを使うときだけです。</summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            // SyohinCD is always offered; Lot is appended only when the lot option is on, giving
            // [SyohinCD, Lot].
            List<KomokuID> list = new List<KomokuID> { KomokuID.SyohinCD };
            if (base.SysInfo.LotOption == OnOffType.On)
            {
                list.Add(KomokuID.Lot);
            }
            return list;
        }

        /// <summary>分類の見出し（倉庫別・商品順の並びのキー２）</summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            List<KomokuID> list = new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.SyohinKubun1CD,
                KomokuID.SyohinKubun2CD,
                KomokuID.SyohinKubun3CD,
                KomokuID.SyohinKubun4CD,
                KomokuID.SyohinKubun5CD,
            };
            if (base.SysInfo.LotOption == OnOffType.On)
            {
                // With lots on, SyohinCD goes right after None, so the list becomes None,
                // SyohinCD, then classifications 1 to 5.
                list.Insert(1, KomokuID.SyohinCD);
            }
            return list;
        }

        /// <summary>明細のキー（倉庫別・商品順の並びのキー３）。ロットNoはロットを使うときだけです。</summary>
        protected override List<KomokuID> GetKey3IDList()
        {
            List<KomokuID> list = new List<KomokuID> { KomokuID.SyohinCD };
            if (base.SysInfo.LotOption == OnOffType.On)
            {
                list.Add(KomokuID.Lot);
            }
            return list;
        }

        /// <summary>
        /// Fixed list that, unlike the key lists, does not depend on the lot option.
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID> { KomokuID.None, KomokuID.SyohinCD, KomokuID.Soko, KomokuID.Lot };
        }

        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),
                new KomokuItem("SyohinKey"),
                new KomokuItem("Lot"),
                new KomokuItem("SokoKey"),
                new KomokuItem("Suryo"),
                new KomokuItem("Tani"),
                new KomokuItem("Tanka"),
                new KomokuItem("Kingaku"),
                new KomokuItem("YukoKikanTo"),
                new KomokuItem("LotYukoKigen"),
                new KomokuItem("LocationNo"),
            };
        }

        protected override OutputWorkerStateBase CreateDisplayViewState(BESAB00Condition condition, OutputConditionEx outputCondition)
        {
            return new OutputWorkerState(condition, outputCondition);
        }

        protected override BusinessResult CalculateOutput(BESAB00Condition condition)
        {
            return CPSAB00Factory.Create().CalculateOutput(base.CallerId, condition);
        }

        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // as gives null for any other result type, and a null result or Target leaves both
            // lists empty instead of throwing.
            BusinessEntityResult<List<BESAB00>> result = resultBase as BusinessEntityResult<List<BESAB00>>;
            ViewDocument viewDocument = (ViewDocument)view;
            // Both lists are cleared first so each calculation replaces the previous rows.
            viewDocument.AllResult.Clear();
            viewDocument.ReportResult.Clear();
            if (result != null && result.Target != null)
            {
                viewDocument.AllResult.AddRange(result.Target);
                // ReportResult can hold more rows than AllResult because CreateDisplayData adds
                // sub rows.
                viewDocument.ReportResult.AddRange(this.CreateDisplayData(result.Target));
            }
        }

        /// <summary>
        /// 画面に出す行を作ります。商品が明細のキーのとき、明細の行の後に商品名２の行（Sub1）と
        /// 規格・カラー・サイズの行（Sub2）を、出す設定で中身のあるものだけ加えます。
        /// </summary>
        public List<BESAB00> CreateDisplayData(List<BESAB00> source)
        {
            // Reads the controller's CurrentCondition, not a condition passed in with the rows.
            BESAB00Condition condition = base.CurrentCondition;
            // Sub rows apply under warehouse order, or with stock control on, and only when the
            // detail key is not Lot: warehouse order with Key3 = SyohinCD gives sub rows, while
            // Key3 = Lot gives none.
            bool syohinRow = (base.SysInfo.ZaikoKanri == RevOnOffType.On || condition.Order == LIST_ORDER.SokoOrder)
                && condition.Key3 != KomokuID.Lot;
            List<BESAB00> target = new List<BESAB00>();
            foreach (BESAB00 be in source)
            {
                // Every source row is added once, in source order, whatever its DataKubun; only
                // Data rows can be followed by sub rows.
                BESAB00 row = be.Clone();
                target.Add(row);
                if (!syohinRow || row.DataKubun != BESAB00.DataKubunType.Data)
                {
                    continue;
                }
                // Sub1 is added only when product name 2 is chosen and the row's SyohinMei2 is
                // non-empty.
                if (condition.IsSyohinMei2 && !string.IsNullOrEmpty(row.SyohinMei2))
                {
                    BESAB00 sub = row.Clone();
                    sub.DataKubun = BESAB00.DataKubunType.Sub1;
                    target.Add(sub);
                }
                // Sub2 needs spec, colour or size chosen and non-empty combined text; a Data row
                // with SyohinMei2 set and a colour shown becomes three rows: Data, Sub1, Sub2.
                if ((condition.IsKikaku || condition.IsColor || condition.IsSize)
                    && !string.IsNullOrEmpty(KomokuEdit.EditKikakuColorSize(row.KikakuKataban, row.Color, row.Size, condition)))
                {
                    BESAB00 sub = row.Clone();
                    sub.DataKubun = BESAB00.DataKubunType.Sub2;
                    target.Add(sub);
                }
            }
            return target;
        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Same tabular flag that makes GetOutputDesignLayout pick the Table design.
            if (base.OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new ReportOutputDocumentTable();
            }
            return new ReportOutputDocument();
        }

        /// <summary>印刷の行を計算して出力エンジンに渡します。取り消されたか失敗したら出力を止めます。</summary>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            BESAB00Condition condition = (BESAB00Condition)workerState.Condition;
            // Checked before the service call so that a cancel made beforehand skips the
            // calculation.
            if (context.Cancel)
            {
                outputEngine.Cancel = true;
                return;
            }
            BusinessEntityResult<List<BESAB00>> result = CPSAB00Factory.Create().CalculateOutput(base.CallerId, condition);
            // A cancel, a non-Ok status or a null Target each stop the engine; an empty list still
            // goes on to output.
            if (context.Cancel || result.Status != BusinessStatus.Ok || result.Target == null)
            {
                outputEngine.Cancel = true;
                return;
            }
            context.MaximumProgressValue = result.Target.Count;
            // Excel view and Excel printing both mark each entity as Excel output.
            bool isExcel = outputEngine.DocumentHeader.OutputType == OutputType.ExcelView
                || outputEngine.DocumentHeader.OutputType == OutputType.PrintExcel;
            // Print uses the calculated rows directly, without CreateDisplayData's sub rows.
            outputEngine.Document.AddRecords(result.Target.Select(be => new SAB00OutputEntity(be, condition, isExcel)).ToList());
            // A failed document run, or a cancel arriving during it, both cancel the engine.
            if (outputEngine.ExecuteCurrentDocument().Status != BusinessStatus.Ok || context.Cancel)
            {
                outputEngine.Cancel = true;
            }
        }

        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Tabular and standard print use different design names.
            string designName = base.OutputCondition.OtherOutputCondition.IsTabular
                ? "TORMETO.Pelrinix.SAB00.Table.OutputDesign"
                : "TORMETO.Pelrinix.SAB00.OutputDesign";
            return new LayoutEditorSAB00(base.CurrentCondition, base.OutputCondition, false).Edit(base.CallerId, designName);
        }

        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel always uses the standard design, tabular or not, with the editor's third
            // argument true.
            return new LayoutEditorSAB00(base.CurrentCondition, base.OutputCondition, true).Edit(base.CallerId, "TORMETO.Pelrinix.SAB00.OutputDesign");
        }

        /// <summary>色の設定を印刷のレイアウトに反映します（番号は ColorItemName の位置）。</summary>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Only indexes 0, 1, 2, 4, 6 and 8 are applied, matching the named slots of
            // ColorItemName, so ColorSetting must reach index 8.
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = base.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = base.OutputCondition.ColorSetting[6];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[8];
        }
    }
}
