/*
 * Builds a report of slip lines with tax amounts, for the screen and for print or Excel output.
 * Records come from the proxy's CalculateOutput. ReflectedViewDocument stores the raw list and a
 * filtered, cloned display list, and the print path queries again and maps each record to an
 * H4A00OutputEntity in AddEntityList. Both paths walk the records in server order with a
 * DenkeiCondition queue. The queue is filled once per slip and drained by the slip-total rows that
 * follow it, so record order matters. Most choices read CurrentCondition, and InjiTypeSyohin picks
 * the output document, layout and Excel design together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4A00
{
    /// <summary>
    /// レポートのコントローラです。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEH4A00Condition>
    {
        /// <summary>
        /// 伝票内訳の明細データタイプです。
        /// </summary>
        private enum DenkeiDataType
        {
            /// <summary>
            /// GetNextDenkeiDataType returns None when the queue is empty, and GetDenkeiText turns
            /// None into an empty string, so a slip-total row with no detail left gets a blank
            /// caption.
            /// </summary>
            None = 0,
            /// <summary>
            /// The order of members here does not set the order of caption lines; that order is the
            /// order in which SetDenkeiCondition enqueues them.
            /// </summary>
            Tekiyo = 1,
            BunruiDenpyo,
            Seikyusaki,
            /// <summary>直送先</summary>
            Chokusosaki,
            Spot,
            UriageNo2,
            Project,
        }

        /// <summary>
        /// A first-in, first-out queue of caption kinds for the current slip, plus an IsDefault
        /// flag. IsDefault starts false on a new instance, because an auto-property defaults to
        /// false, and only Clear sets it true. Callers treat true as "not yet filled for this
        /// slip", so a fresh instance is filled only after a Row or TitleRowHidden record has
        /// cleared it.
        /// </summary>
        private class DenkeiCondition
        {
            /// <summary>
            /// Used as a queue: items are appended at the end and taken from index 0.
            /// </summary>
            private List<DenkeiDataType> m_DenkeiOutputTypes = new List<DenkeiDataType>();

            /// <summary>
            /// Tstc_Empty handling loops on this count until every queued caption has produced its
            /// own row.
            /// </summary>
            public int RowCount
            {
                get { return m_DenkeiOutputTypes.Count; }
            }

            public bool IsDefault
            {
                get; private set;
            }

            /// <summary>
            /// Once anything is queued, IsDefault turns false, so later total rows of the same slip
            /// drain the queue instead of rebuilding it. If SetDenkeiCondition queues nothing,
            /// IsDefault stays true and the next total row calls it again, with the same empty
            /// result under the same condition.
            /// </summary>
            public void AddDenkeiDataType(DenkeiDataType target)
            {
                m_DenkeiOutputTypes.Add(target);
                IsDefault = false;
            }

            /// <summary>
            /// Takes the front item and removes it, so each call hands a different caption line to
            /// the next total row. On an empty queue it returns None and removes nothing.
            /// </summary>
            public DenkeiDataType GetNextDenkeiDataType()
            {
                if (!m_DenkeiOutputTypes.Any())
                {
                    return DenkeiDataType.None;
                }

                var result = m_DenkeiOutputTypes.First();
                m_DenkeiOutputTypes.RemoveAt(0);
                return result;
            }

            /// <summary>
            /// Called for every Row and TitleRowHidden record and at the start of
            /// SetDenkeiCondition, so captions from one slip never carry into the next.
            /// </summary>
            public void Clear()
            {
                m_DenkeiOutputTypes.Clear();
                IsDefault = true;
            }
        }

        /// <summary>
        /// Replaces the unit text on Annai-master rows whose quantity is not zero, in both the
        /// display path and the print path.
        /// </summary>
        private const string DISCOUNT_TANI = "％ﾚｽ";
        /// <summary>
        /// Returned as tax text when no tax amount applies to a non-tax row, and as rate text for a
        /// zero-rate tax-rate total row.
        /// </summary>
        private const string NO_TAX = "非課税";

        /// <summary>
        /// Gives the worker state a typed ViewDocument, so this controller reads ViewDocument
        /// without casting. The getter's cast holds because CreateViewDocument below builds this
        /// report's ViewDocument.
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// 帳票ドキュメントを取得または設定します。
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // Throws InvalidCastException if base.ViewDocument ever holds another
                // IViewDocument type. The setter here only accepts ViewDocument.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// コンストラクタです。
            /// </summary>
            /// <param name="condition">条件情報</param>
            /// <param name="outputCondition">出力条件情報</param>
            public OutputWorkerState(BEH4A00Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// <summary>
            /// 帳票ドキュメント情報を作成します。
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }

        /// <summary>
        /// <see cref="MainForm"/> を取得します。
        /// </summary>
        public new MainForm MainForm
        {
            // Assumes base.MainForm returns the form handed to the constructor, which only accepts
            // a MainForm.
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// 集計表の色項目を取得します。
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // Each comma-separated position is an index into OutputCondition.ColorSetting as
                // read by SetColor. Position 0 is lines, 1 is the title, 2 is detail, 3 is slip
                // total, 4 is the Key2 total, 5 is the Key1 total, 7 is the period total and 8 is
                // minus values. Positions 6 and 9 to 16 are blank, and SetColor reads none of
                // them, so naming a blank slot also needs a matching SetColor line.
                return "罫線,タイトル行,明細行,伝票計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,,";
            }
        }

        /// <summary>
        /// The cast holds because CreateDisplayViewState below returns an OutputWorkerState.
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// <see cref="ReportController"/> クラスのコンストラクタです。
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="container"></param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // Load later casts m_ConditionDialog to ConditionDialog, so assigning another dialog
            // type here would make Load throw.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// 初期化処理をします。
        /// </summary>
        public override bool Load()
        {
            // The base result is kept but only returned at the end, so a false from base.Load
            // still goes on to the tax lookup and the dialog setup.
            bool result = base.Load();

            // Turns off the text-file option and the tabular option for this report.
            OutputCondition.TextFileVisible = false;
            OutputCondition.TabularEnabled = false;

            // If the tax lookup fails, the form is closed and loading stops with a failure result.
            BusinessEntityResult<List<BETAX>> taxResult = CPTAXFactory.Create().Find(CallerId, new BETAXCondition());
            if (taxResult.Status != BusinessStatus.Success)
            {
                TormetoMessageBox.ShowExclamation(MainForm, taxResult.ErrorMessage, Caption);
                MainForm.Close();
                return false;
            }

            //条件情報を初期化
            ((ConditionDialog)m_ConditionDialog).Initialize(taxResult.Target);

            // On a successful tax lookup the result is whatever base.Load returned.
            return result;
        }

        /// <summary>
        /// AMC情報を取得します。
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Both AMC load and save go through a new proxy from CPH4A00Factory.Create on each
            // call, with this screen's CallerId.
            return CPH4A00Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>
        /// AMC情報を保存します。
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPH4A00Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// 条件情報コレクションを作成します。
        /// 先頭の条件の桁数設定を他の条件にも反映します。
        /// </summary>
        protected override List<BEH4A00Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // First() below throws InvalidOperationException when the base returns an empty list,
            // so at least one condition set must exist.
            List<BEH4A00Condition> result = base.CreateConditionList(amcCollection);

            BEH4A00Condition first = result.First();
            // Every later condition takes the digit settings of the first one. For example, if the
            // first has TorihikisakiDisplayDigits 20 and the second was stored with 0, both end up
            // with 20. SyohinMei2 and KikakuKataban have only a display-digit setting here, so
            // only that value is copied for them.
            foreach (var condition in result.Skip(1))
            {
                condition.TorihikisakiDisplayDigits = first.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = first.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = first.SyohinMeiDisplayDigits;
                condition.SyohinMeiWidthDigits = first.SyohinMeiWidthDigits;
                condition.SyohinMei2DisplayDigits = first.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = first.KikakuKatabanDisplayDigits;
            }
            return result;
        }

        /// <summary>
        /// フォーム終了時処理
        /// 先頭以外の条件の桁数設定に０を設定します。
        /// </summary>
        public override bool Closing()
        {
            // Every condition whose ProgramKey is not "H4A0001" has its six digit settings set to
            // 0. When the H4A0001 condition is first in the list, the next CreateConditionList
            // copies its values back into the others.
            List<BEH4A00Condition> removeList = ConditionCollection.Where(condition => condition.ProgramKey != "H4A0001").ToList();
            foreach (BEH4A00Condition condition in removeList)
            {
                condition.TorihikisakiDisplayDigits = 0;
                condition.TorihikisakiWidthDigits = 0;
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinMeiWidthDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
            }

            // The zeroing has to come before base.Closing, so that whatever base.Closing does with
            // ConditionCollection sees the zeros.
            bool result = base.Closing();

            return result;
        }

        /// <summary>
        /// 共通条件情報を初期化します。
        /// ※条件編集後に編集内容に変更があったらデータ再取得処理(このメソッド)が呼ばれる
        /// </summary>
        protected override bool InitializeConditionData()
        {
            // A failure in the base stops here, before the lot cleanup touches any condition.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            if (SysInfo.LotOption == OnOffType.Off)
            {
                // Conditions can hold lot-based keys or ranges; while the lot option is off, those
                // choices are reset before the data is fetched again.
                ConditionCollection.ForEach( condition =>
                {
                    //ロット情報がOFFの場合、ロット関連の項目を除外する
                    if (condition.Key1 == KomokuID.LotNo || condition.Key1 == KomokuID.ExpireDate)
                    {
                        condition.Key1 = KomokuID.None;
                    }
                    if (condition.Key2 == KomokuID.LotNo || condition.Key2 == KomokuID.ExpireDate)
                    {
                        condition.Key1 = KomokuID.None;
                        // GetKey2IDList has no None entry, so Key2 falls back to Tokuisaki rather
                        // than None.
                        condition.Key2 = KomokuID.Tokuisaki;
                    }
                    // ExpireDate is not in GetOutputRangeIDList, so LotNo is the only lot item the
                    // three ranges can hold.
                    if (condition.Hani1 == KomokuID.LotNo)
                    {
                        condition.Hani1 = KomokuID.None;
                    }
                    if (condition.Hani2 == KomokuID.LotNo)
                    {
                        condition.Hani2 = KomokuID.None;
                    }
                    if (condition.Hani3 == KomokuID.LotNo)
                    {
                        condition.Hani3 = KomokuID.None;
                    }
                });
            }

            // After a successful base call this always returns true; the lot cleanup itself cannot
            // fail.
            return true;
        }

        /// <summary>
        /// 表示用のデータを作成します。
        /// </summary>
        /// <param name="beH4A00Collection">取得したデータのコレクション</param>
        /// <returns>表示用のデータ</returns>
        public List<BEH4A00> CreateDisplayData(List<BEH4A00> beH4A00Collection)
        {
            // 元データを変更しないよう複製してから表示用に加工する。
            List<BEH4A00> cloneCollection = new List<BEH4A00>();
            // ReflectedViewDocument stores the list it received in AllResult. The Tani, Key1Mei1
            // and SyohinMei rewrites in GetDisplayCollection land only on these clones, which go
            // to ReportResult. A null list throws NullReferenceException here.
            beH4A00Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));

            // The clones keep the server's order, which the slip-caption queue in
            // GetDisplayCollection depends on.
            return GetDisplayCollection(cloneCollection);
        }

        /// <summary>
        /// 選択されている集計区分に応じて金額行が出力対象かチェックする
        /// 　金額行とは「区分を含まない金額合計行（伝票内訳の伝票計以外の全ての行）」と「区分を含む金額行」
        /// </summary>
        /// <returns> true : 出力対象である / false : 出力対象でない </returns>
        public bool CheckKingakuRow()
        {
            // 消費税額,原価,行粗利益,利益率,売価金額を含む　または
            // 合計対象の商品項目・売上項目を含む
            if (   CurrentCondition.IsSyohizei
                || CurrentCondition.IsGenka
                || CurrentCondition.IsArarieki
                || CurrentCondition.IsRiekiritsu
                || CurrentCondition.IsBaikaKingaku
                || (CurrentCondition.IsSyohinKomoku1 &&  SysInfo.SyohinKomoku1Gokei == OnOffType.On)
                || (CurrentCondition.IsSyohinKomoku2 &&  SysInfo.SyohinKomoku2Gokei == OnOffType.On)
                || (CurrentCondition.IsSyohinKomoku3 &&  SysInfo.SyohinKomoku3Gokei == OnOffType.On)
                || (CurrentCondition.IsUriageKomoku1 &&  SysInfo.UriageKomoku1Gokei == OnOffType.On)
                || (CurrentCondition.IsUriageKomoku2 &&  SysInfo.UriageKomoku2Gokei == OnOffType.On)
                || (CurrentCondition.IsUriageKomoku3 &&  SysInfo.UriageKomoku3Gokei == OnOffType.On))
            {
                // Any one flag is enough. A product or sales item counts only when SysInfo marks
                // that item as totalled. For example, if IsSyohinKomoku1 is the only flag set and
                // SyohinKomoku1Gokei is Off, the result is false.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fills the caption queue for one slip from its slip-total record. The Add calls run in a
        /// fixed order: Tekiyo, BunruiDenpyo, Seikyusaki, Chokusosaki, Spot, UriageNo2, Project.
        /// That order is the order in which the later total rows and Tstc_Empty rows show them. A
        /// null queue is ignored.
        /// </summary>
        private void SetDenkeiCondition(BEH4A00 beH4A00, DenkeiCondition denkeiCondition, bool isPrint, BEH4A00Condition condition)
        {
            if (denkeiCondition == null)
            {
                return;
            }

            // Clearing first means no caption from an earlier slip survives. If nothing is added
            // below, IsDefault stays true after this Clear.
            denkeiCondition.Clear();

            // The Syohin layout gets no caption lines: the queue stays empty and every total row
            // takes None, which is an empty caption.
            if (condition.InjiTypeSyohin)
            {
                return;
            }

            if (condition.IsTekiyo)
            {
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Tekiyo);
            }

            if (condition.IsBunrui)
            {
                // Either code being set is enough. GetDenkeiText then prints both, one of them
                // possibly blank.
                if (beH4A00.BunruiCode != "" || beH4A00.DenpyoKubun != "")
                {
                    denkeiCondition.AddDenkeiDataType(DenkeiDataType.BunruiDenpyo);
                }
            }

            if (condition.IsSeikyusaki)
            {
                if (!beH4A00.SeikyusakiCode.IsNullOrEmpty())
                {
                    denkeiCondition.AddDenkeiDataType(DenkeiDataType.Seikyusaki);
                }
            }

            if (condition.IsChokusosaki)
            {
                // With Key2 Tokuisaki the caption shows the direct-delivery party. With Key2
                // Tokuisaki_CYK it shows the customer instead, the party not used as the grouping
                // key. GetDenkeiText makes the same swap.
                if ((condition.Key2 == KomokuID.Tokuisaki && !beH4A00.ChokusosakiCode.IsNullOrEmpty()) ||
                    (condition.Key2 == KomokuID.Tokuisaki_CYK && !beH4A00.TokuisakiCode.IsNullOrEmpty()))
                {
                    denkeiCondition.AddDenkeiDataType(DenkeiDataType.Chokusosaki);
                }
            }

            // A spot caption needs a nonzero party id for the matching Key2 and names that are not
            // blank after TrimEnd. For example, SpotMei1 "   " with SpotMei2 "" trims to empty, so
            // nothing is added.
            if ((condition.Key2 == KomokuID.Tokuisaki && beH4A00.AitesakiId != 0 &&
                    !(beH4A00.SpotMei1 + beH4A00.SpotMei2).TrimEnd().IsNullOrEmpty()) ||
                (condition.Key2 == KomokuID.Tokuisaki_CYK && beH4A00.ChokusoAitesakiId != 0 &&
                    !(beH4A00.SpotChokusoMei1 + beH4A00.SpotChokusoMei2).TrimEnd().IsNullOrEmpty()))
            {
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Spot);
            }

            // Only the print path passes isPrint true; GetDisplayCollection passes false, so the
            // screen never gets this caption line.
            if (beH4A00.DenpyoNo2 != "" && isPrint && condition.IsUriageNo2)
            {
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.UriageNo2);
            }

            if (condition.IsProject)
            {
                // Compares with string.Empty, so only a present, non-empty project code adds the
                // line.
                if (beH4A00.ProCode != string.Empty)
                {
                    denkeiCondition.AddDenkeiDataType(DenkeiDataType.Project);
                }
            }
        }

        /// <summary>
        /// 出力対象の１番目の項目リストを取得する
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Each of these list methods builds a new list on every call, so a caller may change
            // the returned list without affecting later calls. Key1 can be None or KingakuTotal,
            // and GetInvisibleTypeList hides Key1 columns for both.
            return new List<KomokuID>
                   {
                        KomokuID.None,
                        KomokuID.KingakuTotal,
                        KomokuID.Tokuisaki,
                        KomokuID.Syohin,
                        KomokuID.TenpoTantosya,
                        KomokuID.TokuisakiTantosya,
                        KomokuID.Tantosya,
                        KomokuID.TokuisakiBumon,
                        KomokuID.Bumon,
                        KomokuID.TokuisakiBunrui1,
                        KomokuID.TokuisakiBunrui2,
                        KomokuID.TokuisakiBunrui3,
                        KomokuID.TokuisakiBunrui4,
                        KomokuID.TokuisakiBunrui5,
                        KomokuID.SyohinBunrui1,
                        KomokuID.SyohinBunrui2,
                        KomokuID.SyohinBunrui3,
                        KomokuID.SyohinBunrui4,
                        KomokuID.SyohinBunrui5,
                        KomokuID.Soko,
                        KomokuID.SyohinKeiyakuKomoku,
                        KomokuID.SyohinKomoku1,
                        KomokuID.SyohinKomoku2,
                        KomokuID.SyohinKomoku3,
                        KomokuID.Tokuisaki_CYK,
                        KomokuID.Project,
                        KomokuID.ProductUnitPrice,
                        KomokuID.Kikan,
                        KomokuID.Seikyusaki,
                        KomokuID.LotNo,
                        KomokuID.ExpireDate,
                    };
        }
        /// <summary>
        /// 出力対象の２番目の項目リストを取得する
        /// </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Key2 has no None entry, so a valid condition always groups by one of these.
            // SetDenkeiCondition, GetDenkeiText and AddEntityList branch on Tokuisaki and
            // Tokuisaki_CYK against Syohin and the lot items.
            return new List<KomokuID>
                   {
                           KomokuID.Tokuisaki,
                           KomokuID.Syohin,
                           KomokuID.Tokuisaki_CYK,
                           KomokuID.LotNo,
                           KomokuID.ExpireDate,
                   };
        }
        /// <summary>
        /// 出力対象の３番目の項目リストを取得する
        /// </summary>
        protected override List<KomokuID> GetKey3IDList()
        {
            // An empty list, so no third key can be chosen.
            return new List<KomokuID>
                   {
                   };
        }
        /// <summary>
        /// 出力対象の項目リストを取得する
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // The same items as the Key1 list, minus KingakuTotal, TenpoTantosya and ExpireDate.
            return new List<KomokuID>
                   {
                        KomokuID.None,
                        KomokuID.Tokuisaki,
                        KomokuID.Syohin,
                        KomokuID.TokuisakiTantosya,
                        KomokuID.Tantosya,
                        KomokuID.TokuisakiBumon,
                        KomokuID.Bumon,
                        KomokuID.TokuisakiBunrui1,
                        KomokuID.TokuisakiBunrui2,
                        KomokuID.TokuisakiBunrui3,
                        KomokuID.TokuisakiBunrui4,
                        KomokuID.TokuisakiBunrui5,
                        KomokuID.SyohinBunrui1,
                        KomokuID.SyohinBunrui2,
                        KomokuID.SyohinBunrui3,
                        KomokuID.SyohinBunrui4,
                        KomokuID.SyohinBunrui5,
                        KomokuID.Soko,
                        KomokuID.SyohinKeiyakuKomoku,
                        KomokuID.SyohinKomoku1,
                        KomokuID.SyohinKomoku2,
                        KomokuID.SyohinKomoku3,
                        KomokuID.Tokuisaki_CYK,
                        KomokuID.Project,
                        KomokuID.ProductUnitPrice,
                        KomokuID.Kikan,
                        KomokuID.Seikyusaki,
                        KomokuID.LotNo,
                   };
        }
        /// <summary>
        /// 表示対象項目リストを取得する
        ///  非表示にする場合は 項目名を GetInvisibleTypeList で返します
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),/* No00     ツリービュー                */
                new KomokuItem("TokuisakiKey"),/* No01     得意先／供給先キー             */
                new KomokuItem("SyohinKey"),/* No02     商品キー                        */
                new KomokuItem("Uriagebi"),/* No04     売上日・請求日                  */
                new KomokuItem("UriageNo"),/* No05     売上No.                         */
                new KomokuItem("Ku"),/* No06     区（任意項目として表示可）      */
                new KomokuItem("Denku"),/* No07     伝区                            */
                new KomokuItem("Seikyubi"),/* No08     請求日                          */
                new KomokuItem("JuchuMitsumoriNo"),/* No09     受注No･見積No                  */
                new KomokuItem("UriageNo2"),/* No10     売上NO2 項目印字情報(マスタ)    */
                new KomokuItem("BumonCode"),/* No11     部門コード                      */
                new KomokuItem("TantousyaCode"),/* No12     担当者コード                    */
                new KomokuItem("TaniKubun"),/* No13     単位区分                        */
                new KomokuItem("SokoCode"),/* No14     倉庫                            */
                new KomokuItem("LotNo"),/* No15     ロット No                       */
                new KomokuItem("LotYukoKigen"),/* No16     ロット 有効期限                 */
                new KomokuItem("Irisu"),/* No17     入数(箱入数)                    */
                new KomokuItem("Hakosu"),/* No18     箱                              */
                new KomokuItem("Suryo"),/* No19     数量                            */
                new KomokuItem("Tani"),/* No20     単位                            */
                new KomokuItem("TaniKubun1Suryo"),/* No21     単位区分1数量                  */
                new KomokuItem("TaniKubun1Tani"),/* No22     単位区分1単位                  */
                new KomokuItem("Tanka"),/* No23     単価                            */
                new KomokuItem("UriageKingaku_ZeikomiMark"),/* No24     売上金額・請求金額             */
                new KomokuItem("ZeiRitsu_KeigenZeiRitsuMark"),/* No25     消費税率・軽減税率表示記号     */
                new KomokuItem("Syohizei"),/* No26     消費税                          */
                new KomokuItem("HyojunKakaku"),/* No27     標準価格                        */
                new KomokuItem("Genka_ZeikomiMark"),/* No28     原価・税込表示記号              */
                new KomokuItem("GenkaZeiRitsu_KeigenZeiRitsuMark"),/* No29     原価税率・軽減税率表示記号      */
                new KomokuItem("Ararieki"),/* No30     行粗利益                        */
                new KomokuItem("Riekiritsu"),/* No31     利益率（行粗利益/売上金額）     */
                new KomokuItem("BaiTanka"),/* No32     売単価(売価金額/数量)           */
                new KomokuItem("BaikaKingaku"),/* No33     売価金額(売価 x 数量)           */
                new KomokuItem("SyohinKomoku1"),/* No34     商品項目1                       */
                new KomokuItem("SyohinKomoku2"),/* No35     商品項目2                       */
                new KomokuItem("SyohinKomoku3"),/* No36     商品項目3                       */
                new KomokuItem("UriageKomoku1"),/* No37     売上項目1                       */
                new KomokuItem("UriageKomoku2"),/* No38     売上項目2                       */
                new KomokuItem("UriageKomoku3"),/* No39     売上項目3                       */
                new KomokuItem("Biko"),/* No40     備考                            */
                new KomokuItem("SyohinMei2"),/* No41     商品名２（付加情報）            */
                new KomokuItem("Kikaku"),/* No42     規格・型番（付加情報）          */
                new KomokuItem("Color"),/* No43     カラー（付加情報）              */
                new KomokuItem("Size"),/* No44     サイズ（付加情報）              */
                new KomokuItem("NyukaMark"),/* No45     入荷記号                        */
            };
        }


        /// <summary>
        /// 集計結果コレクションから表示用のコレクションを作成する
        /// </summary>
        /// <param name="targetCollection">集計結果のコレクション</param>
        private List<BEH4A00> GetDisplayCollection(List<BEH4A00> targetCollection)
        {
            // A single pass in record order. Each DataKubun is kept or dropped according to
            // CurrentCondition flags, and slip-total rows get their SyohinMei caption from the
            // queue.
            List<BEH4A00> resultCollection = new List<BEH4A00>();

            // Maps each Key1 group total's Key1Code to its Key1Mei1. ToDictionary throws if two
            // Maikei records share a Key1Code or one has a null Key1Code. The map is built before
            // the loop, so detail rows that come before their group's total still find the name.
            var key1Mei1Collection = targetCollection.Where(target => target.DataKubun == BEH4A00.DataKubunType.Maikei).ToDictionary(key => key.Key1Code, value => value.Key1Mei1);
            // One queue serves the whole pass. It starts with IsDefault false, so it is first
            // filled only after a Title or Row record has cleared it.
            DenkeiCondition denkeiCondition = new DenkeiCondition();

            targetCollection.ForEach(beH4A00 =>
            {
                switch (beH4A00.DataKubun)
                {
                    case BEH4A00.DataKubunType.TitleRowHidden:
                        // A title row starts a new section, so any captions left from the previous
                        // slip are dropped.
                        denkeiCondition.Clear();
                        resultCollection.Add(beH4A00);

                        break;
                    case BEH4A00.DataKubunType.Row:
                        // Each detail row clears the queue, so the first total row after a slip's
                        // last detail row fills it again for that slip.
                        denkeiCondition.Clear();
                        // 数量が0以外の場合は単位を「％ﾚｽ」と表示する
                        if (beH4A00.MasterKubun == MasterType.Annai && beH4A00.Suryo != 0)
                        {
                            beH4A00.Tani = DISCOUNT_TANI;
                        }

                        string key1Mei1 = string.Empty;
                        // If the group has no Maikei record, the row keeps the Key1Mei1 it came
                        // with.
                        if (key1Mei1Collection.TryGetValue(beH4A00.Key1Code, out key1Mei1))
                        {
                            beH4A00.Key1Mei1 = key1Mei1;
                        }

                        resultCollection.Add(beH4A00);
                        break;
                    case BEH4A00.DataKubunType.Bekkei:
                    case BEH4A00.DataKubunType.Maikei:
                    case BEH4A00.DataKubunType.PeriodTotalRow:
                        // Key2, Key1 and period totals appear only when IsGokei is set.
                        if (CurrentCondition.IsGokei)
                        {
                            resultCollection.Add(beH4A00);
                        }

                        break;
                    case BEH4A00.DataKubunType.Bekkei_Zeiritsu:
                    case BEH4A00.DataKubunType.Maikei_Zeiritsu:
                    case BEH4A00.DataKubunType.PeriodTotalRow_Zeiritsu:
                        // Tax-rate breakdown totals need both IsZeiRitsu and
                        // IsZeiRitsuBetsuUchiwake.
                        if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake)
                        {
                            resultCollection.Add(beH4A00);
                        }

                        break;
                    case BEH4A00.DataKubunType.Bekkei_Syohizei:
                    case BEH4A00.DataKubunType.Maikei_Syohizei:
                    case BEH4A00.DataKubunType.PeriodTotalRow_Syohizei:
                        // The extra tax-amount lines of the plain totals need both IsGokei and
                        // IsSyohizei.
                        if (CurrentCondition.IsGokei && CurrentCondition.IsSyohizei)
                        {
                            resultCollection.Add(beH4A00);
                        }

                        break;
                    case BEH4A00.DataKubunType.Bekkei_Zeiritsu_Syohizei:
                    case BEH4A00.DataKubunType.Maikei_Zeiritsu_Syohizei:
                    case BEH4A00.DataKubunType.PeriodTotalRow_Zeiritsu_Syohizei:
                        if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake && CurrentCondition.IsSyohizei)
                        {
                            resultCollection.Add(beH4A00);
                        }

                        break;
                    case BEH4A00.DataKubunType.Tstc:
                        // The queue is filled here even when IsGokei is false, but a caption is
                        // taken only when the row is shown. For example, with queue [Tekiyo,
                        // Project] and IsGokei off, both captions stay for the Tstc_Empty record.
                        if (denkeiCondition.IsDefault)
                        {
                            SetDenkeiCondition(beH4A00, denkeiCondition, false, CurrentCondition);
                        }

                        if (CurrentCondition.IsGokei)
                        {
                            beH4A00.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH4A00, false, CurrentCondition);
                            resultCollection.Add(beH4A00);
                        }

                        break;

                    case BEH4A00.DataKubunType.Tstc_Syohizei:
                        // No fill here; this row relies on a Tstc or Tstc_Zeiritsu row earlier in
                        // the same slip and takes the next caption only when it is shown.
                        if (CurrentCondition.IsGokei && CurrentCondition.IsSyohizei)
                        {
                            beH4A00.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH4A00, false, CurrentCondition);
                            resultCollection.Add(beH4A00);
                        }

                        break;
                    case BEH4A00.DataKubunType.Tstc_Empty:
                        // The Tstc_Empty record itself is not added. Instead one new row with only
                        // Key1Code, HeaderId, DataKubun and the caption is made for each caption
                        // still queued. For example, with [Tekiyo, Project] queued and Tstc
                        // showing Tekiyo, one row "プロジェクト名:…" follows. This path never fills the
                        // queue, so if no earlier total row did, nothing is produced.
                        while (denkeiCondition.RowCount > 0)
                        {
                            BEH4A00 newh4A00 = new BEH4A00()
                            {
                                Key1Code = beH4A00.Key1Code,
                                HeaderId = beH4A00.HeaderId,
                                DataKubun = BEH4A00.DataKubunType.Tstc_Empty,
                                SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH4A00, false, CurrentCondition)
                            };

                            resultCollection.Add(newh4A00);
                        }
                        break;
                    case BEH4A00.DataKubunType.Tstc_Zeiritsu:
                        // As with Tstc, the fill happens whether or not this row is shown, so a
                        // later Tstc in the same slip drains the same queue rather than building a
                        // new one.
                        if (denkeiCondition.IsDefault)
                        {
                            SetDenkeiCondition(beH4A00, denkeiCondition, false, CurrentCondition);
                        }

                        if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake)
                        {
                            beH4A00.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH4A00, false, CurrentCondition);
                            resultCollection.Add(beH4A00);
                        }

                        break;
                    case BEH4A00.DataKubunType.Tstc_Zeiritsu_Syohizei:
                        if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake && CurrentCondition.IsSyohizei)
                        {
                            beH4A00.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH4A00, false, CurrentCondition);
                            resultCollection.Add(beH4A00);
                        }

                        break;
                    default:
                        break;
                }
            });

            // Records of any DataKubun not listed above are dropped.
            return resultCollection;
        }

        /// <summary>
        /// Turns one caption kind into "name:value" text for a slip-total line. None gives an empty
        /// string, and BunruiDenpyo uses its own two-part format.
        /// </summary>
        private string GetDenkeiText(DenkeiDataType type, BEH4A00 beH4A00, bool forPrint, BEH4A00Condition condition)
        {
            string nameText = string.Empty;
            string valueText = string.Empty;

            switch (type)
            {
                case DenkeiDataType.None:
                    return string.Empty;
                case DenkeiDataType.Tekiyo:
                    nameText = "摘要";
                    valueText = beH4A00.Tekiyo;
                    break;
                case DenkeiDataType.BunruiDenpyo:
                    // Returns early, so this text has no single name before a colon; it holds both
                    // codes even when one is blank.
                    return "分類:" + beH4A00.BunruiCode + " 伝票:" + beH4A00.DenpyoKubun;
                case DenkeiDataType.Seikyusaki:
                    nameText = "請求";
                    valueText = KomokuEdit.EditCode(KomokuID.Tokuisaki, SysInfo, beH4A00.SeikyusakiCode, beH4A00.SeikyusakiMei1, beH4A00.SeikyusakiMei2);
                    break;
                case DenkeiDataType.Chokusosaki:
                    // Any Key2 other than Tokuisaki takes the else branch and shows the customer.
                    if (condition.Key2 == KomokuID.Tokuisaki)
                    {
                        nameText = "直送";
                        valueText = KomokuEdit.EditCode(KomokuID.Tokuisaki_CYK, SysInfo, beH4A00.ChokusosakiCode, beH4A00.ChokusosakiMei1, beH4A00.ChokusosakiMei2);
                    }
                    else
                    {
                        nameText = "得意";
                        valueText = KomokuEdit.EditCode(KomokuID.Tokuisaki, SysInfo, beH4A00.TokuisakiCode, beH4A00.TokuisakiMei1, beH4A00.TokuisakiMei2);
                    }
                    break;
                case DenkeiDataType.Spot:
                    nameText = "スポ";
                    // For other Key2 values the value stays empty and the result is "スポ:".
                    // SetDenkeiCondition queues Spot only for these two keys, so that case is not
                    // reached through the queue.
                    if (condition.Key2 == KomokuID.Tokuisaki)
                    {
                        valueText = beH4A00.SpotMei1 + " " + beH4A00.SpotMei2;
                    }
                    else if (condition.Key2 == KomokuID.Tokuisaki_CYK)
                    {
                        valueText = beH4A00.SpotChokusoMei1 + " " + beH4A00.SpotChokusoMei2;
                    }
                    break;
                case DenkeiDataType.UriageNo2:
                    // The label comes from a system setting passed through GetStartSubString(4),
                    // so renaming the item in settings changes this caption.
                    nameText = SysInfo.UriageNo2Mei.GetStartSubString(4);
                    valueText = beH4A00.DenpyoNo2;
                    break;
                case DenkeiDataType.Project:
                    nameText = SysInfo.ProjectMei.GetStartSubString(4);
                    valueText = KomokuEdit.EditCode(KomokuID.Project, SysInfo, beH4A00.ProCode, beH4A00.ProMei);
                    break;
            }

            // Example: Tekiyo "ABC" gives "摘要:ABC".
            return nameText + ":" + valueText;
        }

        /// <summary>
        /// エンティティから消費税額を取得する
        /// </summary>
        /// <param name="H4A00">エンティティ</param>
        /// <param name="condition">条件情報</param>
        /// <returns>消費税額</returns>
        public decimal? GetShohizei(BEH4A00 H4A00, BEH4A00Condition condition)
        {
            // Null means no amount applies; callers turn null into NO_TAX or a blank.
            decimal? result = null;

            // マスタ区分が取扱い注意ものは消費税額を返さない。
            if (H4A00.MasterKubun == MasterType.TorikaiChuimono)
            {
                // Before the DataKubun switch, so no row of this master kind ever reports a tax
                // amount.
                return result;
            }

            switch (H4A00.DataKubun)
            {
                // 行
                case BEH4A00.DataKubunType.Row:
                    // 外税の場合は外税額 内税の場合は内税額
                    if (H4A00.ZeiRitsu != 0m)
                    {
                        // A zero rate gives null. Otherwise ZeikomiKubun picks the outer tax
                        // amount for Soto and the inner amount for every other value.
                        if (H4A00.ZeikomiKubun == TaxType.Soto)
                        {
                            result = H4A00.SotoZeigaku;
                        }
                        else
                        {
                            result = H4A00.UchiZeigaku;
                        }
                    }

                    break;
                case BEH4A00.DataKubunType.Tstc:                            // 伝票計
                case BEH4A00.DataKubunType.Tstc_Zeiritsu:                   // 伝票計 + 税率別内訳
                case BEH4A00.DataKubunType.Bekkei:                          // 別計
                case BEH4A00.DataKubunType.Bekkei_Zeiritsu:                 // 別計 + 税率別計
                case BEH4A00.DataKubunType.Maikei:                          // 毎計
                case BEH4A00.DataKubunType.Maikei_Zeiritsu:                 // 毎計 + 税率別計
                case BEH4A00.DataKubunType.PeriodTotalRow:                  // 期間合計
                case BEH4A00.DataKubunType.PeriodTotalRow_Zeiritsu:         // 期間合計 + 税率別計
                    // 消費税集計区分が集計しない設定になっていたら消費税額を返さない
                    if (H4A00.ZeiCalcOutput != ZeiCalcOutputType.eNone)
                    {
                        // 内税集計区分の場合は内税額 それ以外は外税額
                        if (H4A00.ZeiCalcOutput == ZeiCalcOutputType.eUchi)
                        {
                            // 伝計を使用できる場合は内税額合計を表示する
                            if (condition.CanUseDenkei)
                            {
                                result = H4A00.UchiZeiGokei;
                            }
                            else
                            {
                                result = H4A00.UchiZeigaku;
                            }
                        }
                        else
                        {
                            // 伝計を使用できる場合は外税額合計を表示する
                            if (condition.CanUseDenkei)
                            {
                                result = H4A00.SotoZeiGokei;
                            }
                            else
                            {
                                result = H4A00.SotoZeigaku;
                            }
                        }
                    }

                    break;
                case BEH4A00.DataKubunType.Tstc_Syohizei:                   // 伝票計 + 消費税
                case BEH4A00.DataKubunType.Tstc_Zeiritsu_Syohizei:          // 伝票計 + 税率別内訳 + 消費税
                case BEH4A00.DataKubunType.Bekkei_Syohizei:                 // 別計 + 消費税
                case BEH4A00.DataKubunType.Bekkei_Zeiritsu_Syohizei:        // 別計 + 税率別計 + 消費税
                case BEH4A00.DataKubunType.Maikei_Syohizei:                 // 毎計 + 消費税
                case BEH4A00.DataKubunType.Maikei_Zeiritsu_Syohizei:        // 毎計 + 税率別計 + 消費税
                case BEH4A00.DataKubunType.PeriodTotalRow_Syohizei:         // 期間合計 + 消費税
                case BEH4A00.DataKubunType.PeriodTotalRow_Zeiritsu_Syohizei:// 期間合計 + 税率別計 + 消費税
                    // 消費税行のデータ
                    // 消費税集計区分が内税・外税両方の場合のみ内税額を返す
                    if (H4A00.ZeiCalcOutput == ZeiCalcOutputType.eUchiAndSoto)
                    {
                        // 伝計を使用できる場合は内税額合計を表示する
                        if (condition.CanUseDenkei)
                        {
                            result = H4A00.UchiZeiGokei;
                        }
                        else
                        {
                            result = H4A00.UchiZeigaku;
                        }
                    }

                    break;
            }
            // Kinds not listed, such as title rows, return null.
            return result;
        }

        /// <summary>
        /// 消費税の表示テキストを取得する
        /// </summary>
        /// <param name="h4A00">データリーダーのレコード</param>
        /// <param name="dataKubunType">データ区分</param>
        /// <param name="isCopy">コピーかどうか</param>
        /// <returns>表示するテキスト</returns>
        public string GetShohizeiDisplayText(BEH4A00 h4A00, BEH4A00.DataKubunType dataKubunType, bool isCopy)
        {
            // Uses CurrentCondition, so the result follows the condition selected now rather than
            // the one the data was fetched with.
            return GetShohizeiDisplayText(h4A00, dataKubunType, isCopy, CurrentCondition);
        }

        /// <summary>
        /// 消費税の表示テキストを取得する
        /// </summary>
        /// <param name="h4A00">データリーダーのレコード</param>
        /// <param name="dataKubunType">データ区分</param>
        /// <param name="isCopy">コピーかどうか</param>
        /// <param name="condition">条件情報</param>
        /// <returns>表示するテキスト</returns>
        public string GetShohizeiDisplayText(BEH4A00 h4A00, BEH4A00.DataKubunType dataKubunType, bool isCopy, BEH4A00Condition condition)
        {
            string txt;

            // 消費税額を取得し、取得できない場合は空を返す
            decimal? shohizei = GetShohizei(h4A00, condition);

            // The choice between blank and NO_TAX follows the dataKubunType argument, while the
            // amount comes from h4A00.DataKubun inside GetShohizei.
            if (!shohizei.HasValue)
            {
                // Extra tax-amount lines stay blank when they have no amount. Every other kind,
                // including a zero-rate detail row, shows NO_TAX.
                switch (dataKubunType)
                {
                    case BEH4A00.DataKubunType.Tstc_Syohizei:                   // 伝票計 + 消費税
                    case BEH4A00.DataKubunType.Tstc_Zeiritsu_Syohizei:          // 伝票計 + 税率別内訳 + 消費税
                    case BEH4A00.DataKubunType.Bekkei_Syohizei:                 // 別計 + 消費税
                    case BEH4A00.DataKubunType.Bekkei_Zeiritsu_Syohizei:        // 別計 + 税率別計 + 消費税
                    case BEH4A00.DataKubunType.Maikei_Syohizei:                 // 毎計 + 消費税
                    case BEH4A00.DataKubunType.Maikei_Zeiritsu_Syohizei:        // 毎計 + 税率別計 + 消費税
                    case BEH4A00.DataKubunType.PeriodTotalRow_Syohizei:         // 期間合計 + 消費税
                    case BEH4A00.DataKubunType.PeriodTotalRow_Zeiritsu_Syohizei:// 期間合計 + 税率別計 + 消費税
                        txt = "";
                        break;
                    default:
                        txt = NO_TAX;
                        break;
                }
            }
            else
            {
                Decimal zei = (decimal)shohizei;
                txt = GetShohizeiText(h4A00, zei, isCopy);               // 消費税額をフォーマット変換する
            }

            return txt;
        }

        /// <summary>
        /// 消費税額をテキストに変換して返す
        /// </summary>
        /// <param name="H4A00">エンティティ</param>
        /// <param name="zei">消費税額</param>
        /// <param name="isCopy">コピーかどうか</param>
        /// <returns>消費税額テキスト</returns>
        private string GetShohizeiText(BEH4A00 H4A00, decimal zei, bool isCopy)
        {
            string txt = string.Empty;
            // Copy text goes through GetCopyValueString and PadLeft(15), so a 5-character value
            // gets 10 leading spaces. Print text goes through GetDisplayString with
            // NumericEditType.Plus.
            string shohizeiText = string.Empty;

            // フォーマット変換
            if (isCopy)
            {
                // コピー
                shohizeiText = ClTool.GetCopyValueString(zei, Digit.None).PadLeft(15, ' ');
            }
            else
            {
                // 印字
                shohizeiText = ClTool.GetDisplayString(zei, Digit.None, NumericEditType.Plus, false, false);
            }

            // Outer tax is wrapped as "<…>" and inner tax as "(…)", following the same choices
            // GetShohizei made for the amount, so the brackets show which tax the number is. Kinds
            // not listed, and a zero-rate detail row, give an empty string.
            switch (H4A00.DataKubun)
            {
                // 行
                case BEH4A00.DataKubunType.Row:
                    // 外税は<>内 内税は()内
                    if (H4A00.ZeiRitsu != 0m)
                    {
                        if (H4A00.ZeikomiKubun == TaxType.Soto)
                        {
                            txt = "<" + shohizeiText + ">";
                        }
                        else
                        {
                            txt = "(" + shohizeiText + ")";
                        }
                    }

                    break;
                case BEH4A00.DataKubunType.Tstc:                            // 伝票計
                case BEH4A00.DataKubunType.Tstc_Zeiritsu:                   // 伝票計 + 税率別内訳
                case BEH4A00.DataKubunType.Bekkei:                          // 別計
                case BEH4A00.DataKubunType.Bekkei_Zeiritsu:                 // 別計 + 税率別計
                case BEH4A00.DataKubunType.Maikei:                          // 毎計
                case BEH4A00.DataKubunType.Maikei_Zeiritsu:                 // 毎計 + 税率別計
                case BEH4A00.DataKubunType.PeriodTotalRow:                  // 期間合計
                case BEH4A00.DataKubunType.PeriodTotalRow_Zeiritsu:         // 期間合計 + 税率別計
                    // 消費税集計区分が集計しない設定になっていたら消費税額を返さない
                    if (H4A00.ZeiCalcOutput != ZeiCalcOutputType.eNone)
                    {
                        // 内税集計区分の場合は()内 それ以外は<>内
                        if (H4A00.ZeiCalcOutput == ZeiCalcOutputType.eUchi)
                        {
                            if (CurrentCondition.CanUseDenkei)
                            {
                                txt = "(" + shohizeiText + ")";
                            }
                            else
                            {
                                txt = "(" + shohizeiText + ")";
                            }
                        }
                        else
                        {
                            if (CurrentCondition.CanUseDenkei)
                            {
                                txt = "<" + shohizeiText + ">";
                            }
                            else
                            {
                                txt = "<" + shohizeiText + ">";
                            }
                        }
                    }

                    break;
                case BEH4A00.DataKubunType.Tstc_Syohizei:                   // 伝票計 + 消費税
                case BEH4A00.DataKubunType.Tstc_Zeiritsu_Syohizei:          // 伝票計 + 税率別内訳 + 消費税
                case BEH4A00.DataKubunType.Bekkei_Syohizei:                 // 別計 + 消費税
                case BEH4A00.DataKubunType.Bekkei_Zeiritsu_Syohizei:        // 別計 + 税率別計 + 消費税
                case BEH4A00.DataKubunType.Maikei_Syohizei:                 // 毎計 + 消費税
                case BEH4A00.DataKubunType.Maikei_Zeiritsu_Syohizei:        // 毎計 + 税率別計 + 消費税
                case BEH4A00.DataKubunType.PeriodTotalRow_Syohizei:         // 期間合計 + 消費税
                case BEH4A00.DataKubunType.PeriodTotalRow_Zeiritsu_Syohizei:// 期間合計 + 税率別計 + 消費税
                    // 消費税行のデータ
                    // 消費税集計区分が内税・外税両方の場合のみ内税額を()内に表示する
                    if (H4A00.ZeiCalcOutput == ZeiCalcOutputType.eUchiAndSoto)
                    {
                        if (CurrentCondition.CanUseDenkei)
                        {
                            txt = "(" + shohizeiText + ")";
                        }
                        else
                        {
                            txt = "(" + shohizeiText + ")";
                        }
                    }

                    break;
            }

            return txt;
        }

        /// <summary>
        /// 税率の表示テキストを取得する
        /// </summary>
        /// <param name="source">データリーダーのレコード</param>
        /// <returns>表示するテキスト</returns>
        public string GetZeiRitsuDisplayText(BEH4A00 source)
        {
            // A detail row with a nonzero rate gets the rate through EditZeiSyubetsuWithoutPercent
            // with the reduced-rate mark, and a zero-rate detail row gets an empty string.
            // Tax-rate totals with a zero rate get NO_TAX unless tax aggregation is eNone. Every
            // other kind gets an empty string.
            if (source.DataKubun == BEH4A00.DataKubunType.Row)
            {
                if (source.ZeiRitsu != 0m)
                {
                    return KomokuEdit.EditZeiSyubetsuWithoutPercent(source.ZeiRitsu, source.UriageZeiSyubetsu, SysInfo.KeigenZeiritsuMark);
                }
            }
            else if (source.DataKubun == BEH4A00.DataKubunType.Tstc_Zeiritsu ||
                     source.DataKubun == BEH4A00.DataKubunType.Bekkei_Zeiritsu ||
                     source.DataKubun == BEH4A00.DataKubunType.Maikei_Zeiritsu ||
                     source.DataKubun == BEH4A00.DataKubunType.PeriodTotalRow_Zeiritsu)
            {
                if (source.ZeiRitsu != 0m)
                {
                    return KomokuEdit.EditZeiSyubetsuWithoutPercent(source.ZeiRitsu, source.UriageZeiSyubetsu, SysInfo.KeigenZeiritsuMark);
                }
                else
                {
                    // A zero-rate group inside a tax-rate breakdown is labelled as non-taxable
                    // only when tax is being aggregated at all.
                    if (source.ZeiCalcOutput != ZeiCalcOutputType.eNone)
                    {
                        return NO_TAX;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Makes the same choices as GetZeiRitsuDisplayText, but formats the rate with
        /// GetDisplayString and PlusWithoutPercent and adds no reduced-rate mark. AddEntityList
        /// uses it for ZeiRitsuTo.
        /// </summary>
        private string GetZeiRitsuPrintText(BEH4A00 source)
        {
            if (source.DataKubun == BEH4A00.DataKubunType.Row)
            {
                if (source.ZeiRitsu != 0m)
                {
                    return ClTool.GetDisplayString(source.ZeiRitsu, Digit.None, NumericEditType.PlusWithoutPercent, false, false);
                }
            }
            else if (source.DataKubun == BEH4A00.DataKubunType.Tstc_Zeiritsu ||
                     source.DataKubun == BEH4A00.DataKubunType.Bekkei_Zeiritsu ||
                     source.DataKubun == BEH4A00.DataKubunType.Maikei_Zeiritsu ||
                     source.DataKubun == BEH4A00.DataKubunType.PeriodTotalRow_Zeiritsu)
            {
                if (source.ZeiRitsu != 0m)
                {
                    return ClTool.GetDisplayString(source.ZeiRitsu, Digit.None, NumericEditType.PlusWithoutPercent, false, false);
                }
                else
                {
                    if (source.ZeiCalcOutput != ZeiCalcOutputType.eNone)
                    {
                        return NO_TAX;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 帳票ドキュメント情報を作成します。
        /// </summary>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH4A00Condition condition, OutputConditionEx outputCondition)
        {
            // Returning OutputWorkerState here is what keeps the casts in DisplayViewState and
            // ExecuteOutputHelper valid.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 出力データを計算します。
        /// </summary>
        protected override BusinessResult CalculateOutput(BEH4A00Condition condition)
        {
            // The same proxy call that OutputHelper repeats for printing.
            return CPH4A00Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// 取得した値を帳票に反映する処理
        /// </summary>
        protected override void ReflectedViewDocument(
               IViewDocument view, BusinessResult resultBase, object state)
        {
            //実データ取得
            var result = resultBase as BusinessEntityResult<List<BEH4A00>>;

            // If resultBase is not a BusinessEntityResult<List<BEH4A00>>, "as" gives null and
            // result.Target below throws NullReferenceException.
            ViewDocument resultView = (ViewDocument)view;

            //取得したデータを格納
            resultView.AllResult.Clear();
            // AllResult keeps the server records unchanged.
            resultView.AllResult.AddRange(result.Target);

            //表示データを格納
            resultView.ReportResult.Clear();
            // ReportResult gets filtered clones with rewritten captions, units and group names.
            resultView.ReportResult.AddRange(CreateDisplayData(result.Target));
        }

        /// <summary>
        /// 帳票出力データのベースとなるデータクラスを取得する
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // GetOutputDesignLayout and GetOutputDesignLayoutExcel make the same InjiTypeSyohin
            // choice; changing one without the others would pair a document with the wrong layout.
            if (CurrentCondition.InjiTypeSyohin)
            {
                return new ReportOutputDocumentSyohin();
            }
            else
            {
                return new ReportOutputDocumentTokui();
            }
        }

        /// <summary>
        /// 取得したデータを印刷する処理のメイン処理
        /// </summary>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The engine is passed as the generic document, together with AddEntityList. Any false
            // result, whether from cancellation, a query error or a failed print, cancels the
            // engine.
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 取得した値を印刷する
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEH4A00>, bool> addH4A00List)
        {
            // Fetches the data again for output rather than reusing the screen data, and checks
            // for cancellation before the query, after it and after the records are added.
            bool result = false;

            BEH4A00Condition condition = state.Condition;

            // キャンセルされたら検索しない
            if (context.Cancel)
            {
                return result;
            }

            //伝票データ取得
            var findResult = CPH4A00Factory.Create().CalculateOutput(CallerId, condition);

            if (context.Cancel)
            {
                return result;
            }

            //【印刷用データ検索処理】
            if (findResult.Status == BusinessStatus.Success)
            {
                //新たに要素をリストへ追加する
                if (!addH4A00List(document, findResult.Target))
                {
                    return result;
                }
            }
            else if (findResult.Status == BusinessStatus.Error)
            {
                // The error result is kept on the worker state so it can be reported after the
                // worker ends.
                state.ErrorInfo = findResult;

                return result;
            }

            if (context.Cancel)
            {
                return result;
            }

            // A status that is neither Success nor Error adds no records but still returns true
            // unless cancelled.
            result = true;
            return result;
        }

        /// <summary>
        /// Maps each record to an H4A00OutputEntity, keeps or drops it by condition flags and Excel
        /// output in the same record-order pass as the display path, then prints the collected
        /// list. The condition comes from the document header, not CurrentCondition.
        /// </summary>
        private bool AddEntityList(OutputEngine engine, List<BEH4A00> addList)
        {
            //データリスト
            List<H4A00OutputEntity> outputTarget = new List<H4A00OutputEntity>();
            // The header must be a List<BEH4A00Condition> with at least one element; only element
            // 0 is used.
            BEH4A00Condition condition = ((List<BEH4A00Condition>)engine.Document.Header)[0];

            //出力データ格納
            if (addList != null)
            {
                // A fresh queue per call, with IsDefault false until the first Title or Row record
                // clears it.
                DenkeiCondition denkeiCondition = new DenkeiCondition();
                // Set when a tax-rate breakdown slip total was printed since the last detail row;
                // the Tstc case uses it to print one extra caption line.
                bool isOutputDenpyoTotalUchiwake = false;

                // Excel output drops title rows, every extra tax-amount line and all Tstc_Empty
                // caption rows.
                bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;

                addList.ForEach(H4A00 =>
                {
                    H4A00OutputEntity outputEntity = new H4A00OutputEntity(H4A00);

                    switch (outputEntity.DataKubun)
                    {
                        case BEH4A00.DataKubunType.TitleRowHidden:
                            denkeiCondition.Clear();
                            if (!isExcel)
                            {
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        case BEH4A00.DataKubunType.Row:
                            denkeiCondition.Clear();
                            // Both the source record and the output entity must have a nonzero
                            // quantity before the unit is replaced.
                            if (outputEntity.MasterKubun == MasterType.Annai)
                            {
                                // 数量が0のときは単位を置換しない
                                if (H4A00.Suryo != 0 && outputEntity.Suryo != 0)
                                {
                                    outputEntity.Tani = DISCOUNT_TANI;
                                }
                            }
                            // When Key2 groups by product or lot, the third-key columns show the
                            // customer; otherwise they show the product.
                            if (condition.Key2 == KomokuID.Syohin ||
                                condition.Key2 == KomokuID.LotNo || 
                                condition.Key2 == KomokuID.ExpireDate)
                            {
                                outputEntity.Key3Code = outputEntity.TokuisakiCode;
                                if (isExcel)
                                {
                                    outputEntity.Key3Mei1 = outputEntity.TokuisakiMei1;
                                    outputEntity.Key3Mei2 = outputEntity.TokuisakiMei2;
                                }
                                else
                                {
                                    var sp = "";
                                    outputEntity.Key3Mei1 = KomokuEdit.EditCode(KomokuID.Tokuisaki, 
                                                                                SysInfo, outputEntity.TokuisakiCode, outputEntity.TokuisakiMei1);
                                    // Padding an empty string with PadLeft gives that many spaces.
                                    // With TokuisakiKeta 6 the second name line starts after 12
                                    // spaces.
                                    outputEntity.Key3Mei2 = sp.PadLeft(SysInfo.TokuisakiKeta + 2 + 4) + outputEntity.TokuisakiMei2;
                                }
                            }
                            else
                            {
                                outputEntity.Key3Code = outputEntity.SyohinCode;
                                // Product code and name are joined only on print output with IsScd
                                // set; otherwise the name stands alone.
                                if (!isExcel && condition.IsScd)
                                {
                                    outputEntity.Key3Mei1 = KomokuEdit.EditCode(KomokuID.Syohin, 
                                                                                SysInfo, outputEntity.SyohinCode, outputEntity.SyohinMei);
                                    outputEntity.Key3Mei2 = string.Empty;
                                }
                                else
                                {
                                    outputEntity.Key3Mei1 = outputEntity.SyohinMei;
                                    outputEntity.Key3Mei2 = string.Empty;
                                }
                            }

                            if (!condition.InjiTypeSyohin)
                            {
                                // In the customer layout the bill date is blanked when it equals
                                // the sales date, so it prints only when the two differ.
                                if (outputEntity.Uriagebi == outputEntity.Seikyubi)
                                {
                                    outputEntity.Seikyubi = IntDate.Empty;
                                }
                            }

                            outputTarget.Add(outputEntity);
                            // Each detail row resets the flag, so it only covers totals after the
                            // slip's last detail row.
                            isOutputDenpyoTotalUchiwake = false;
                            break;
                        case BEH4A00.DataKubunType.Tstc_Zeiritsu:
                            // Unlike the display path, the queue is filled here only when the
                            // breakdown row is printed.
                            if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
                            {
                                if (denkeiCondition.IsDefault)
                                {
                                    SetDenkeiCondition(outputEntity, denkeiCondition, true, condition);
                                }
                                outputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), outputEntity, true, condition);
                                outputTarget.Add(outputEntity);
                                isOutputDenpyoTotalUchiwake = true;
                            }
                            break;
                        case BEH4A00.DataKubunType.Tstc_Zeiritsu_Syohizei:
                            if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
                            {
                                // This line takes a caption only when it is actually printed, so
                                // on Excel output the caption moves on to the next total row.
                                if (!isExcel && condition.IsSyohizei)
                                {
                                    outputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), outputEntity, true, condition);
                                    outputTarget.Add(outputEntity);
                                }
                            }
                            break;
                        case BEH4A00.DataKubunType.Tstc:
                            // When a breakdown row was printed for this slip, non-Excel output
                            // gets one extra line before the plain slip total. For example, with
                            // [Tekiyo, Seikyusaki, Project] queued and two breakdown rows taking
                            // the first two, the extra line shows the Project caption and the
                            // slip-total row gets an empty caption.
                            if (condition.IsGokei)
                            {
                                if (denkeiCondition.IsDefault)
                                {
                                    SetDenkeiCondition(outputEntity, denkeiCondition, true, condition);
                                }
                                if (!isExcel && condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake && isOutputDenpyoTotalUchiwake)
                                {
                                    outputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), outputEntity, true, condition);
                                    // A new H4A00OutputEntity built from outputEntity is added;
                                    // outputEntity then receives the next caption and is added
                                    // itself.
                                    outputTarget.Add(new H4A00OutputEntity(outputEntity));
                                }
                                outputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), outputEntity, true, condition);
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        case BEH4A00.DataKubunType.Tstc_Syohizei:
                            if (!isExcel && condition.IsSyohizei)
                            {
                                if (condition.IsGokei)
                                {
                                    outputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), outputEntity, true, condition);
                                    outputTarget.Add(outputEntity);
                                }
                            }
                            break;
                        case BEH4A00.DataKubunType.Tstc_Empty:
                            // Unlike the display path, this case fills the queue itself if needed.
                            // On Excel output the remaining captions are left until the next
                            // Clear.
                            if (denkeiCondition.IsDefault)
                            {
                                SetDenkeiCondition(outputEntity, denkeiCondition, true, condition);
                            }

                            if (!isExcel)
                            {
                                while (denkeiCondition.RowCount > 0)
                                {
                                    outputEntity.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), outputEntity, true, condition);
                                    // One new entity is added per remaining caption, each built
                                    // from outputEntity after it receives that caption.
                                    outputTarget.Add(new H4A00OutputEntity(outputEntity));
                                }
                            }
                            break;
                        case BEH4A00.DataKubunType.Bekkei_Zeiritsu:
                            if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
                            {
                                // The caption is the Key2 item name from EditBunruiId with
                                // trailing spaces removed.
                                outputEntity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true).TrimEnd();
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        case BEH4A00.DataKubunType.Bekkei:
                            if (condition.IsGokei)
                            {
                                outputEntity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true).TrimEnd();
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        case BEH4A00.DataKubunType.Maikei_Zeiritsu:
                            if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
                            {
                                // Key1 totals take their caption from Key1 in the same way Key2
                                // totals use Key2.
                                outputEntity.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true).TrimEnd();
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        case BEH4A00.DataKubunType.Maikei:
                            if (condition.IsGokei)
                            {
                                outputEntity.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true).TrimEnd();
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        case BEH4A00.DataKubunType.PeriodTotalRow_Zeiritsu:
                            if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
                            {
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        case BEH4A00.DataKubunType.PeriodTotalRow:
                            if (condition.IsGokei)
                            {
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        case BEH4A00.DataKubunType.Bekkei_Syohizei:
                        case BEH4A00.DataKubunType.Maikei_Syohizei:
                        case BEH4A00.DataKubunType.PeriodTotalRow_Syohizei:
                            // Extra tax-amount lines of the plain totals are printed only on
                            // non-Excel output with both IsGokei and IsSyohizei set.
                            if (!isExcel && condition.IsGokei && condition.IsSyohizei)
                            {
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        case BEH4A00.DataKubunType.Bekkei_Zeiritsu_Syohizei:
                        case BEH4A00.DataKubunType.Maikei_Zeiritsu_Syohizei:
                        case BEH4A00.DataKubunType.PeriodTotalRow_Zeiritsu_Syohizei:
                            if (!isExcel && condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake && condition.IsSyohizei)
                            {
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        default:
                            break;
                    }
                    //消費税額(対象)
                    if (GetShohizei(outputEntity, condition).HasValue)
                    {
                        outputEntity.SyohizeiTo = (Decimal)GetShohizei(outputEntity, condition);
                    }
                    //消費税率(対象)
                    outputEntity.ZeiRitsuTo = GetZeiRitsuPrintText(outputEntity);
                });
            }
            //印刷
            engine.Document.AddRecords(outputTarget);
            // Even a null addList reaches here, and an empty record list is still executed. True
            // only for a Success status.
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Success;
        }

        /// <summary>
        /// レイアウトを取得します。
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string designId;
            PelrinixReportLayoutEditor pelrinixLayoutEditor;
            if (CurrentCondition.InjiTypeSyohin)
            {
                // Each design id is paired with its own layout editor, and both are picked by
                // InjiTypeSyohin like the output document.
                designId = "TORMETO.Pelrinix.H4A00.Syohin.OutputDesign";
                pelrinixLayoutEditor = new LayoutEditorH4A00Syohin(CurrentCondition);
            }
            else
            {
                designId = "TORMETO.Pelrinix.H4A00.Tokui.OutputDesign";
                pelrinixLayoutEditor = new LayoutEditorH4A00Tokui(CurrentCondition);
            }

            return pelrinixLayoutEditor.Edit(CallerId, designId);
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // Needs at least 9 ColorSetting entries; index 6 is skipped, matching the blank
            // seventh name in ColorItemName.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = OutputCondition.ColorSetting[3];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            if (CurrentCondition.InjiTypeSyohin)
            {
                // The Excel designs follow the same InjiTypeSyohin choice as the print layout.
                return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.H4A00.Syohin.ExcelDesign");
            }
            else
            {
                return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.H4A00.Tokui.ExcelDesign");
            }
        }

        protected override List<string> GetInvisibleTypeList()
        {
            List<string> invisibleColumnList = new List<string>();
            // With no Key1 both the Key1 code and name columns are hidden.
            if (CurrentCondition.Key1 == KomokuID.None)
            {
                invisibleColumnList.Add("ColKey1Code");
                invisibleColumnList.Add("ColKey1Mei1");
            }
            else if (CurrentCondition.Key1 == KomokuID.KingakuTotal
                || CurrentCondition.Key1 == KomokuID.SyohinKeiyakuKomoku
                || CurrentCondition.Key1 == KomokuID.SyohinKomoku1
                || CurrentCondition.Key1 == KomokuID.SyohinKomoku2
                || CurrentCondition.Key1 == KomokuID.SyohinKomoku3
                || CurrentCondition.Key1 == KomokuID.ProductUnitPrice
                || CurrentCondition.Key1 == KomokuID.Kikan)
            {
                // For these Key1 items only the name column is hidden.
                invisibleColumnList.Add("ColKey1Mei1");
            }

            // The second name column is shown only for customer, direct-delivery, lot and expiry
            // keys.
            if (CurrentCondition.Key1 != KomokuID.Tokuisaki
                && CurrentCondition.Key1 != KomokuID.Tokuisaki_CYK
                && CurrentCondition.Key1 != KomokuID.LotNo
                && CurrentCondition.Key1 != KomokuID.ExpireDate)
            {
                invisibleColumnList.Add("ColKey1Mei2");
            }

            // A product Key2 hides the Key2 second name. A customer Key2 hides the third-key
            // second name, and the third-key code unless IsScd is set.
            if (CurrentCondition.Key2 == KomokuID.Syohin)
            {
                invisibleColumnList.Add("ColKey2Mei2");
            }
            else if (CurrentCondition.Key2 == KomokuID.Tokuisaki
                || CurrentCondition.Key2 == KomokuID.Tokuisaki_CYK)
            {
                invisibleColumnList.Add("ColKey3Mei2");
                if(!CurrentCondition.IsScd)
                {
                    invisibleColumnList.Add("ColKey3Code");
                }
            }

            if (!CurrentCondition.IsDenku)
            {
                invisibleColumnList.Add("ColDenku");
            }

            if (!CurrentCondition.IsSeibi)
            {
                invisibleColumnList.Add("ColSeikyubi");
            }

            if (!CurrentCondition.IsMJno)
            {
                invisibleColumnList.Add("ColJuchuNo");
            }

            if (!CurrentCondition.IsBumonTanto)
            {
                invisibleColumnList.Add("ColBumonCode");
                invisibleColumnList.Add("ColTantosyaCode");
            }

            // The warehouse column also needs inventory control on in the system settings, not
            // just the column flag.
            if (!CurrentCondition.IsSoko || (CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.Off))
            {
                invisibleColumnList.Add("ColSokoCode");
            }

            //ロットオプションがオフの場合
            if (!CurrentCondition.IsLotNo || (CurrentCondition.SysInfo.LotOption == OnOffType.Off))
            {
                // Each lot column needs its own flag and the lot option on, matching the lot
                // cleanup in InitializeConditionData.
                invisibleColumnList.Add("ColLotNo");
            }

            //ロットオプションがオフの場合
            if (!CurrentCondition.IsLotYukoKigen || (CurrentCondition.SysInfo.LotOption == OnOffType.Off))
            {
                invisibleColumnList.Add("ColLotLimit");
            }

            if (!CurrentCondition.IsIriHako)
            {
                invisibleColumnList.Add("ColIrisu");
                invisibleColumnList.Add("ColHakosu");
            }

            if (!CurrentCondition.IsTani)
            {
                invisibleColumnList.Add("ColTani");
            }

            if (!CurrentCondition.IsZeikomiKingakuMark)
            {
                invisibleColumnList.Add("ColUriageKingakuZeikomiMark");
            }

            if (!CurrentCondition.IsZeiRitsu)
            {
                invisibleColumnList.Add("ColZeiRitsu_KeigenZeiRitsuMark");
                invisibleColumnList.Add("ColZeiRitsuMark");
            }

            // Turning off tax amounts hides all three tax columns at once.
            if (!CurrentCondition.IsSyohizei)
            {
                invisibleColumnList.Add("ColSyohizeiTo");
                invisibleColumnList.Add("ColSotoZeigaku");
                invisibleColumnList.Add("ColUchiZeigaku");
            }

            if (!CurrentCondition.IsHyojunkakaku)
            {
                invisibleColumnList.Add("ColHyojunKakaku");
            }

            // Cost and profit columns also require SysInfo.IsArariekiUser; when it is false they
            // are hidden whatever the condition says.
            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsGenka)
            {
                invisibleColumnList.Add("ColGenka_ZeikomiMark");
                invisibleColumnList.Add("ColGenkaZeikomiMark");
            }

            // ColGenkaZeikomiMark is hidden when either IsGenka or IsZeikomiGenkaMark is off.
            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsZeikomiGenkaMark)
            {
                invisibleColumnList.Add("ColGenkaZeikomiMark");
            }

            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsGenkaZeiRitsu)
            {
                invisibleColumnList.Add("ColGenkaZeiRitsu_KeigenZeiRitsuMark");
                invisibleColumnList.Add("ColGenkaZeiRitsuMark");
            }

            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsArarieki)
            {
                invisibleColumnList.Add("ColArarieki");
            }

            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsRiekiritsu)
            {
                invisibleColumnList.Add("ColRiekiritsu");
            }

            if (!CurrentCondition.IsBaitanka)
            {
                invisibleColumnList.Add("ColBaiTanka");
            }

            if (!CurrentCondition.IsBaikaKingaku)
            {
                invisibleColumnList.Add("ColBaikaKingaku");
            }

            if (!CurrentCondition.IsSyohinKomoku1)
            {
                invisibleColumnList.Add("ColSyohinKomoku1");
            }

            if (!CurrentCondition.IsSyohinKomoku2)
            {
                invisibleColumnList.Add("ColSyohinKomoku2");
            }

            if (!CurrentCondition.IsSyohinKomoku3)
            {
                invisibleColumnList.Add("ColSyohinKomoku3");
            }

            if (!CurrentCondition.IsUriageKomoku1)
            {
                invisibleColumnList.Add("ColUriageKomoku1");
            }

            if (!CurrentCondition.IsUriageKomoku2)
            {
                invisibleColumnList.Add("ColUriageKomoku2");
            }

            if (!CurrentCondition.IsUriageKomoku3)
            {
                invisibleColumnList.Add("ColUriageKomoku3");
            }

            if (!CurrentCondition.IsBiko)
            {
                invisibleColumnList.Add("ColBiko");
            }

            if (!CurrentCondition.IsSyohinMei2)
            {
                invisibleColumnList.Add("ColSyohinMei2");
            }

            if (!CurrentCondition.IsKikaku)
            {
                invisibleColumnList.Add("ColKikakuKataban");
            }

            if (!CurrentCondition.IsColor)
            {
                invisibleColumnList.Add("ColColor");
            }

            if (!CurrentCondition.IsSize)
            {
                invisibleColumnList.Add("ColSize");
            }

            if (!CurrentCondition.IsTaniKubun)
            {
                invisibleColumnList.Add("ColTaniKubun");
            }

            if (!CurrentCondition.IsTaniKubun1SuryoTani)
            {
                invisibleColumnList.Add("ColTaniKubun1Suryo");
                invisibleColumnList.Add("ColTaniKubun1Tani");
            }

            if (!CurrentCondition.IsTekiyo)
            {
                invisibleColumnList.Add("ColTekiyo");
            }

            // These hide flags use the same condition flags that decide which slip-total captions
            // SetDenkeiCondition queues.
            if (!CurrentCondition.IsBunrui)
            {
                invisibleColumnList.Add("ColBunruiCode");
                invisibleColumnList.Add("ColDenpyoKubun");
            }

            if (!CurrentCondition.IsChokusosaki)
            {
                invisibleColumnList.Add("ColChokusosakiCode");
                invisibleColumnList.Add("ColChokusosakiMei1");
                invisibleColumnList.Add("ColChokusosakiMei2");
            }

            if (!CurrentCondition.IsUriageNo2)
            {
                invisibleColumnList.Add("ColDenpyoNo2");
            }

            if (!CurrentCondition.IsProject)
            {
                invisibleColumnList.Add("ColProCode");
                invisibleColumnList.Add("ColProMei");
            }

            if (!CurrentCondition.IsNyukaMark)
            {
                invisibleColumnList.Add("ColNyukaMark");
            }

            if (!CurrentCondition.IsSeikyusaki)
            {
                invisibleColumnList.Add("ColSeikyusakiCode");
                invisibleColumnList.Add("ColSeikyusakiMei1");
                invisibleColumnList.Add("ColSeikyusakiMei2");
            }

            // Column names here use a Col prefix and are separate strings from the KomokuItem
            // names in GetKomokuColumnList.
            return invisibleColumnList;
        }
    }
}
