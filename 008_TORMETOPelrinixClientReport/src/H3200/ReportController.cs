/*
 * Drives one report's screen and printed output. It loads and saves report settings through the
 * CPH3200 proxy, fetches rows with CalculateOutput, and turns those rows into the on-screen list
 * (CreateDisplayData then GetDisplayCollection) or into records for the output engine
 * (ExecuteOutputHelper, OutputHelper, then AddEntityList). Both paths walk the rows in order and
 * pick which detail, total and tax rows survive from each row's DataKubun and the condition flags.
 * Along the way they share a DenkeiCondition queue that feeds caption texts into slip-total rows.
 * Load has to succeed before the condition dialog is usable, because that is where the dialog is
 * initialised with the tax master.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H3200
{
    #region ReportController
    /// <summary>
    /// レポートコントローラです
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEH3200Condition>
    {
        #region Field
        //-------------------------------------------------
        //フィールド
        private bool m_ViewKingakuRow;

        #endregion
        #region プロパティ

        /// <summary>
        /// Re-exposes the base view state as this report's own OutputWorkerState; the getter casts,
        /// so it only works while the base holds the object made by CreateDisplayViewState.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// Gives the base form back typed as this report's MainForm; Load uses it as the owner of
        /// the error box and closes it when the tax master cannot be read.
        /// </summary>
        public MainForm MainForm
        {
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// Names for the colour settings, joined by commas into 16 entries; the position of each
        /// name is the index that SetColor reads from OutputCondition.ColorSetting.
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // Positions 0 to 5, 7 and 8 carry names, and position 6 and positions 9 to 15 are
                // empty strings; SetColor reads exactly the named positions.
                return "罫線" + "," + "タイトル行" + "," + "明細行" + "," + "伝票計" + "," + "別名／別計" + "," + "毎名／毎計" + "," + "" + "," + "期間合計" + "," + "マイナス値" + ","
                        + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "";
            }
        }

        #endregion
        #region 基本系
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm"></param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are created here with a reference back to this controller; Load later
            // casts m_ConditionDialog to ConditionDialog, so it has to stay that type.
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// ロード処理のオーバーライド
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {
            // The base result is kept and returned at the end, so a base failure still makes Load
            // return false even when the tax master loads without error.
            bool ret = base.Load();
           
            // Text-file output and tabular output are switched off for this report; these
            // assignments come after base.Load, so they are the values left in place once loading
            // ends.
            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.TabularEnabled = false;
            // The tax master is loaded before the condition dialog is set up. If loading fails,
            // the form is closed and loading stops with a failure result.
            var result = CPTAXFactory.Create().Find(CallerId, new BETAXCondition());
            // Any status other than Normal counts as failure here, warnings included; the dialog
            // is then never initialised.
            if (result.Status != BusinessStatus.Normal)
            {
                TormetoMessageBox.ShowExclamation(MainForm, result.ErrorMessage, this.Caption);
                MainForm.Close();
                return false;
            }
            ((ConditionDialog)m_ConditionDialog).Initialize(result.Target);

            // Reached only when the tax master was read with Normal status and handed to the
            // condition dialog.
            return ret;
        }
        /// <summary>
        /// Supplies the saved report settings to the base class, read through the same H3200 proxy
        /// that CalculateOutput and SaveAMC use.
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            //データベースから帳票設定読込
            return CPH3200Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// The proxy's return value is not checked, so a failed write does not reach the caller.
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            //データベースへ帳票設定書込
            CPH3200Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// Copies the six digit settings from the first condition onto every later one, so all
        /// saved conditions share the first one's widths; with one condition the loop does nothing.
        /// </summary>
        protected override List<BEH3200Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base must return at least one condition, because First() on an empty list throws
            // InvalidOperationException.
            List<BEH3200Condition> conditions = base.CreateConditionList(amcCollection);
            BEH3200Condition newer = conditions.First();
            // Skip(1) leaves the first condition unchanged and uses it as the source for all the
            // others.
            foreach (var old in conditions.Skip(1))
            {
                old.TorihikisakiDisplayDigits = newer.TorihikisakiDisplayDigits;
                old.TorihikisakiWidthDigits = newer.TorihikisakiWidthDigits;
                old.SyohinMeiDisplayDigits = newer.SyohinMeiDisplayDigits;
                old.SyohinMeiWidthDigits = newer.SyohinMeiWidthDigits;
                old.SyohinMei2DisplayDigits = newer.SyohinMei2DisplayDigits;
                old.KikakuKatabanDisplayDigits = newer.KikakuKatabanDisplayDigits;
            }
            return conditions;
        }

        /// <summary>
        /// Before the base closing runs, the six digit settings are zeroed on every condition whose
        /// ProgramKey is not "H320001", so only that key keeps them; on the next load,
        /// CreateConditionList spreads the first condition's values again.
        /// </summary>
        public override bool Closing()
        {
            // ToList() takes a snapshot of the matching conditions before any of them is changed.
            foreach (var condition in ConditionCollection.Where(condition => condition.ProgramKey != "H320001").ToList())
            {
                condition.TorihikisakiDisplayDigits = 0;
                condition.TorihikisakiWidthDigits = 0;
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinMeiWidthDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
            }
            // Zeroing happens first so that whatever the base closing does with the conditions
            // sees the cleared values.
            return base.Closing();
        }
        /// <summary>
        /// 条件値を初期化します
        /// </summary>
        protected override bool InitializeConditionData()
        {
            // The lot clean-up below only runs after the base has filled ConditionCollection; a
            // base failure stops initialisation here.
            if (!base.InitializeConditionData())
            {
                return false;
            }
            // When the lot option is off, saved conditions may still name lot items; each one is
            // swapped for a choice that remains valid without lots.
            if (SysInfo.LotOption == OnOffType.Off)
            {
                ConditionCollection.ForEach(condition =>
                    {
                        // A lot key in Key1 becomes None, which is the first entry of
                        // GetKey1IDList.
                        if (condition.Key1 == KomokuID.LotNo || condition.Key1 == KomokuID.LotYukoKigen)
                        {
                            condition.Key1 = KomokuID.None;
                        }
                        // Key2 has no None choice in GetKey2IDList, so a lot key in Key2 falls
                        // back to Torihikisaki.
                        if (condition.Key2 == KomokuID.LotNo || condition.Key2 == KomokuID.LotYukoKigen)
                        {
                            condition.Key1 = KomokuID.None;
                            condition.Key2 = KomokuID.Torihikisaki;
                        }
                        // Only LotNo is checked for the three range items, since LotYukoKigen is
                        // not offered in GetOutputRangeIDList.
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
            return true;
        }
        #endregion
        #region Protected & Public Method
        /// <summary>
        /// Screen entry point: builds the visible rows using CurrentCondition.
        /// </summary>
        public List<BEH3200> CreateDisplayData(List<BEH3200> beH3200Collection)
        {
            return CreateDisplayData(beH3200Collection,CurrentCondition);
        }
        /// <summary>
        /// Sets m_ViewKingakuRow from the given condition, then filters cloned rows.
        /// GetDisplayCollection reads this flag, but its own per-row checks use CurrentCondition,
        /// so the two agree only when the condition passed in is the current one.
        /// </summary>
        public List<BEH3200> CreateDisplayData(List<BEH3200> beH3200Collection, BEH3200Condition condition)
        {
           
            m_ViewKingakuRow = this.CheckKingakuRow(condition);
            var cloneCollection = new List<BEH3200>();
            // Each row is run through Clone() before GetDisplayCollection writes Tani and
            // SyohinMei, so those edits are made on what Clone returns rather than on the list
            // passed in (ReflectedViewDocument keeps that list in AllResult).
            beH3200Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));

            return GetDisplayCollection(cloneCollection);
        }
        /// <summary>
        /// Same test as the overload below, applied to CurrentCondition.
        /// </summary>
        public bool CheckKingakuRow()
        {
            return this.CheckKingakuRow(this.CurrentCondition);
        }

        /// <summary>
        /// Decides whether amount-bearing total rows are worth showing. The product-print layout
        /// always shows them. Otherwise they show when at least one amount column is selected;
        /// gross-profit columns count only for gross-profit users, and the six extra item columns
        /// count only when their matching SysInfo total switch is On.
        /// </summary>
        public bool CheckKingakuRow(BEH3200Condition condition)
        {
            if (condition.InjiTypeSyohin)
            {
                return true;
            }
            // Example: a condition with only IsSKomoku1 set counts only when
            // SysInfo.SyohinKomoku1Gokei is On; with that switch Off and nothing else selected,
            // the result is false and key and slip totals are hidden.
            if (condition.IsJucKingaku || condition.IsZei ||
                (SysInfo.IsArariekiUser && (condition.IsGenka || condition.IsArari || condition.IsRitu)) ||
                condition.IsJucZandaka || condition.IsBaika ||
                (condition.IsSKomoku1 && SysInfo.SyohinKomoku1Gokei == OnOffType.On) ||
                (condition.IsSKomoku2 && SysInfo.SyohinKomoku2Gokei == OnOffType.On) ||
                (condition.IsSKomoku3 && SysInfo.SyohinKomoku3Gokei == OnOffType.On) ||
                (condition.IsUKomoku1 && SysInfo.UriageKomoku1Gokei == OnOffType.On) ||
                (condition.IsUKomoku2 && SysInfo.UriageKomoku2Gokei == OnOffType.On) ||
                (condition.IsUKomoku3 && SysInfo.UriageKomoku3Gokei == OnOffType.On))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Test used for period-total rows; its body applies the same conditions as
        /// CheckKingakuRow, and GetDisplayCollection and AddEntityList call it for the KikanGoukei
        /// kinds.
        /// </summary>
        public bool CheckKingakuRowKikankei(BEH3200Condition condition)
        {
            if (condition.InjiTypeSyohin)
            {
                return true;
            }
            if (condition.IsJucKingaku || condition.IsZei ||
                (SysInfo.IsArariekiUser && (condition.IsGenka || condition.IsArari || condition.IsRitu)) ||
                condition.IsJucZandaka || condition.IsBaika ||
                (condition.IsSKomoku1 && SysInfo.SyohinKomoku1Gokei == OnOffType.On) ||
                (condition.IsSKomoku2 && SysInfo.SyohinKomoku2Gokei == OnOffType.On) ||
                (condition.IsSKomoku3 && SysInfo.SyohinKomoku3Gokei == OnOffType.On) ||
                (condition.IsUKomoku1 && SysInfo.UriageKomoku1Gokei == OnOffType.On) ||
                (condition.IsUKomoku2 && SysInfo.UriageKomoku2Gokei == OnOffType.On) ||
                (condition.IsUKomoku3 && SysInfo.UriageKomoku3Gokei == OnOffType.On))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Fills the caption queue for one slip from the slip-total row. The queue is cleared
        /// first, so it holds only this slip's entries, in the order Tekiyo, Chokusosaki, Spot,
        /// JuchuNo2, Project. With a null queue nothing happens.
        /// </summary>
        private void SetDenkeiCondition(BEH3200 beH3200, DenkeiCondition denkeiCondition, bool isPrint, BEH3200Condition condition)
        {
            if (denkeiCondition == null) return;
            denkeiCondition.Clear();

            // The product-print layout gets no captions; the queue stays empty, and
            // GetDenkeiText(None) later yields an empty string.
            if (condition.InjiTypeSyohin)
            {
                return;
            }
            if (condition.IsTekiyo)
            {
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Tekiyo);
            }
            if (condition.IsYms)
            {
                // The direct-delivery caption shows the other party of the slip: with Torihikisaki
                // as Key2 it needs a direct-delivery code, and with Chokusosaki as Key2 it needs a
                // customer code.
                if (condition.Key2 == KomokuID.Torihikisaki && beH3200.ChokusosakiCode != string.Empty
                    || condition.Key2 == KomokuID.Chokusosaki && (beH3200.TokuisakiCode != string.Empty))
                {
                    denkeiCondition.AddDenkeiDataType(DenkeiDataType.Chokusosaki);
                }
            }
            // The spot caption needs a non-zero party id and some spot name text once trailing
            // blanks are trimmed; which pair of ids and names is checked follows Key2 in the same
            // way.
            if (condition.Key2 == KomokuID.Torihikisaki && beH3200.AitesakiId != 0 && !PelrinixStringTool.IsNullOrEmpty((beH3200.SpotMei1 + beH3200.SpotMei2).TrimEnd()) ||
                condition.Key2 == KomokuID.Chokusosaki && beH3200.ChokusoAitesakiId != 0 && !PelrinixStringTool.IsNullOrEmpty((beH3200.SpotChokusoMei1 + beH3200.SpotChokusoMei2).TrimEnd()))
            {
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Spot);
            }
            // JuchuNo2 is queued only when isPrint is true: AddEntityList passes true and
            // GetDisplayCollection passes false, so the screen never shows this caption.
            if (isPrint && beH3200.DenpyoNo2 != "" && condition.IsJucNo2)
            {
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.JuchuNo2);
            }
            if (condition.IsProject && beH3200.ProCode != string.Empty)
            {
                denkeiCondition.AddDenkeiDataType(DenkeiDataType.Project);
            }
        }

        /// <summary>
        /// Walks the rows in order and keeps the ones the current condition allows. The queue is
        /// cleared at each heading or detail row and refilled at the first slip-total row that
        /// finds it cleared. The following slip-total and tax rows each take the next caption, and
        /// a DenpyoKeiHosoku row turns whatever is left into extra rows.
        /// </summary>
        private List<BEH3200> GetDisplayCollection(List<BEH3200> targetCollection)
        {
            List<BEH3200> resultCollection = new List<BEH3200>();
            // A new DenkeiCondition reports IsDefault false until Clear runs, so the queue is only
            // filled after a Koumoku or Meisai row has come before the slip total.
            DenkeiCondition denkeiCondition = new DenkeiCondition();
            targetCollection.ForEach(beH3200 =>
            {
                switch (beH3200.DataKubun)
                {
                    case BEH3200.DataKubunType.Koumoku:
                        denkeiCondition.Clear();
                        resultCollection.Add(beH3200);
                        break;
                    case BEH3200.DataKubunType.Meisai:
                        {
                            denkeiCondition.Clear();
                            // A Garally-type detail row with a non-zero quantity gets this fixed
                            // text as its unit.
                            if (beH3200.MasterKubun == MasterType.Garally && beH3200.Juchusu != 0)
                            {
                                beH3200.Tani = "％ﾚｽ";
                            }
                            resultCollection.Add(beH3200);
                        }
                        break;
                    // Per-key subtotals need both the totals switch and m_ViewKingakuRow, which
                    // CreateDisplayData set just before.
                    case BEH3200.DataKubunType.BetsuKei:
                        {
                            if (m_ViewKingakuRow && this.CurrentCondition.IsGokei)
                            {
                                resultCollection.Add(beH3200);
                            }
                            break;
                        }
                    case BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwake:
                        {
                            if (m_ViewKingakuRow && this.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.CurrentCondition.IsZeiRitsu)
                            {
                                resultCollection.Add(beH3200);
                            }
                            break;
                        }
                    case BEH3200.DataKubunType.MaiKei:
                        {
                            if (this.CurrentCondition.IsGokei && m_ViewKingakuRow)
                            {
                                resultCollection.Add(beH3200);
                            }
                            break;
                        }
                    // Period totals use CheckKingakuRowKikankei on CurrentCondition instead of the
                    // stored m_ViewKingakuRow flag.
                    case BEH3200.DataKubunType.KikanGoukei:
                        {
                            if (this.CurrentCondition.IsGokei && CheckKingakuRowKikankei(this.CurrentCondition))
                            {
                                resultCollection.Add(beH3200);
                            }
                            break;
                        }
                    case BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwake:
                        {
                            if (this.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.CurrentCondition.IsZeiRitsu && m_ViewKingakuRow)
                            {
                                resultCollection.Add(beH3200);
                            }
                            break;
                        }
                    case BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwake:
                        {
                            if (this.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.CurrentCondition.IsZeiRitsu && CheckKingakuRowKikankei(this.CurrentCondition))
                            {
                                resultCollection.Add(beH3200);
                            }
                            break;
                        }
                    // Tax lines of key, per-key and period totals depend only on the tax and
                    // totals switches, not on m_ViewKingakuRow.
                    case BEH3200.DataKubunType.BetsuKeiZei:
                    case BEH3200.DataKubunType.MaiKeiZei:
                    case BEH3200.DataKubunType.KikanGoukeiZei:
                        {
                            if (this.CurrentCondition.IsZei && this.CurrentCondition.IsGokei)
                            {
                                resultCollection.Add(beH3200);
                            }
                            break;
                        }
                    // Tax lines of the per-rate breakdown need the tax column plus both rate
                    // switches.
                    case BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwakeZei:
                    case BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwakeZei:
                    case BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwakeZei:
                        {
                            if (this.CurrentCondition.IsZei && this.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.CurrentCondition.IsZeiRitsu)
                            {
                                resultCollection.Add(beH3200);
                            }
                            break;
                        }
                    case BEH3200.DataKubunType.DenpyoKei:
                        {
                            //ﾃﾞｰﾀがあるか
                            if (denkeiCondition.IsDefault)
                            {
                                SetDenkeiCondition(beH3200, denkeiCondition, false, this.CurrentCondition);
                            }
                            if (this.CurrentCondition.IsGokei && m_ViewKingakuRow)
                            {
                                // Example: with IsTekiyo and IsProject set and a project code
                                // present, the queue is [Tekiyo, Project]; this row gets "摘要:"
                                // plus the memo text, and the next slip tax row gets the project
                                // caption.
                                beH3200.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH3200, false, this.CurrentCondition);
                                resultCollection.Add(beH3200);
                            }
                        }
                        break;
                    case BEH3200.DataKubunType.DenpyoKeiZei:
                        {
                            // If this row is filtered out, its caption is not taken and stays in
                            // the queue for DenpyoKeiHosoku.
                            if (this.CurrentCondition.IsZei && this.CurrentCondition.IsGokei && m_ViewKingakuRow)
                            {
                                beH3200.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH3200, false, this.CurrentCondition);
                                resultCollection.Add(beH3200);
                            }
                        }
                        break;
                    case BEH3200.DataKubunType.DenpyoKeiHosoku:
                        {
                            // Every caption still queued becomes its own row carrying only key,
                            // header id, kind and caption text; with IsTekiyo and IsProject set
                            // and no slip tax row shown, one Project row is produced here.
                            while (denkeiCondition.RowCount > 0)
                            {
                                resultCollection.Add(new BEH3200()
                                {
                                    Key1Code = beH3200.Key1Code,
                                    HeaderId = beH3200.HeaderId,
                                    DataKubun = BEH3200.DataKubunType.DenpyoKeiHosoku,
                                    SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH3200, false, this.CurrentCondition)
                                });
                            }
                        }
                        break;
                    case BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwake:
                        {
                            //ﾃﾞｰﾀがあるか
                            if (denkeiCondition.IsDefault)
                            {
                                SetDenkeiCondition(beH3200, denkeiCondition, false, this.CurrentCondition);
                            }
                            if (this.CurrentCondition.IsZeiRitsu && this.CurrentCondition.IsZeiRitsuBetsuUchiwake && m_ViewKingakuRow)
                            {
                                beH3200.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH3200, false, this.CurrentCondition);
                                resultCollection.Add(beH3200);
                            }
                        }
                        break;
                    case BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwakeZei:
                        {
                            // Unlike the plain slip tax row, this one does not need
                            // m_ViewKingakuRow.
                            if (this.CurrentCondition.IsZei && this.CurrentCondition.IsZeiRitsu && this.CurrentCondition.IsZeiRitsuBetsuUchiwake)
                            {
                                beH3200.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH3200, false, this.CurrentCondition);
                                resultCollection.Add(beH3200);
                            }
                        }
                        break;
                    default:
                        //処理なし
                        break;
                }
            });
            return resultCollection;
        }
        /// <summary>
        /// Builds "heading:text" for one caption kind and returns an empty string for None, so a
        /// row with no queued caption gets no text. The project and second order-number headings
        /// are the configured names cut with GetStartSubString(…, 4). The spot and direct-delivery
        /// texts follow Key2; with any other Key2 the text stays empty and only "heading:" remains.
        /// </summary>
        private string GetDenkeiText(DenkeiDataType type, BEH3200 beH3200, bool forPrint, BEH3200Condition condition)
        {
            string header = string.Empty;
            string text = string.Empty;
            switch (type)
            {
                case DenkeiDataType.Project:
                    header = StringTool.GetStartSubString(SysInfo.ProjectMei, 4);
                    text = KomokuEdit.EditCode(KomokuID.Project, SysInfo, beH3200.ProCode, beH3200.ProMei);
                    break;
                case DenkeiDataType.None:
                    return string.Empty;
                case DenkeiDataType.Tekiyo:
                    header = "摘要";
                    text = beH3200.Tekiyo;
                    break;
                case DenkeiDataType.Spot:
                    header = "スポ";
                    if ((condition).Key2 == KomokuID.Torihikisaki)
                    {
                        text = beH3200.SpotMei1 + " " + beH3200.SpotMei2;
                    }
                    else if (condition.Key2 == KomokuID.Chokusosaki)
                    {
                        text = beH3200.SpotChokusoMei1 + " " + beH3200.SpotChokusoMei2;
                    }
                    break;
                case DenkeiDataType.Chokusosaki:
                    // With Torihikisaki as Key2 the caption shows the direct-delivery party, and
                    // with Chokusosaki as Key2 it shows the customer, matching the check in
                    // SetDenkeiCondition.
                    if (condition.Key2 == KomokuID.Torihikisaki)
                    {
                        header = "直送";
                        text = KomokuEdit.EditCode(KomokuID.Chokusosaki, SysInfo, beH3200.ChokusosakiCode, beH3200.ChokusosakiMei1, beH3200.ChokusosakiMei2);
                    }
                    else if (condition.Key2 == KomokuID.Chokusosaki)
                    {
                        header = "得意";
                        text = KomokuEdit.EditCode(KomokuID.Torihikisaki, SysInfo, beH3200.TokuisakiCode, beH3200.TokuisakiMei1, beH3200.TokuisakiMei2);
                    }
                    break;
                case DenkeiDataType.JuchuNo2:
                    header = StringTool.GetStartSubString(SysInfo.JuchuNo2Mei, 4);
                    text = beH3200.DenpyoNo2;
                    break;
            }
            return header + ":" + text;
        }

        /// <summary>
        /// Picks the tax amount for one row, or null when there is none to show. Non-taxable
        /// masters give null. A detail row gives external or internal tax according to its
        /// tax-inclusion type, and null when its rate is 0. Total rows give the slip-wide sum
        /// fields (…Gokei) when slip calculation is allowed, and the row's own amounts otherwise.
        /// </summary>
        private decimal? GetShohizei(BEH3200 h3200, BEH3200Condition condition)
        {
            //非課税？
            if (h3200.MasterKubun == MasterType.Hikazei)
            {
                return null;
            }

            // flg_Skt chooses between the …Gokei fields and the per-row amount fields in the
            // switch below.
            var flg_Skt = condition.CanUseDenkei;
            //自由帳票で売上日上限か下限の条件指定があるとき、伝票計算不可
            if (condition.NokiDateFrom != IntDate.Zero || condition.NokiDateTo != IntDate.Zero)
            {
                flg_Skt = false;
            }

            switch (h3200.DataKubun)
            {
                case BEH3200.DataKubunType.Meisai:
                    if (h3200.ZeiRitsu != 0)
                    {
                        if (h3200.ZeikomiKubun == TaxType.Gaikomi)
                        {
                            return h3200.SotoZeigaku;
                        }
                        return h3200.UchiZeigaku;
                    }
                    break;
                case BEH3200.DataKubunType.DenpyoKei:
                case BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwake:
                case BEH3200.DataKubunType.BetsuKei:
                case BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwake:
                case BEH3200.DataKubunType.MaiKei:
                case BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwake:
                case BEH3200.DataKubunType.KikanGoukei:
                case BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwake:
                    // Amount totals show tax unless the output type is Nashi: UchiZeigaku output
                    // gives internal tax, and any other type gives external tax.
                    if (h3200.ZeiCalcOutput != ZeiCalcOutputType.Nashi)
                    {
                        if (h3200.ZeiCalcOutput == ZeiCalcOutputType.UchiZeigaku)
                        {
                            if (flg_Skt)
                            {
                                return h3200.UchiZeiGokei;
                            }
                            return h3200.UchiZeigaku;
                        }
                        if (flg_Skt)
                        {
                            return h3200.SotoZeiGokei;
                        }
                        return h3200.SotoZeigaku;
                    }
                    break;
                case BEH3200.DataKubunType.DenpyoKeiZei:
                case BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwakeZei:
                case BEH3200.DataKubunType.BetsuKeiZei:
                case BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwakeZei:
                case BEH3200.DataKubunType.MaiKeiZei:
                case BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwakeZei:
                case BEH3200.DataKubunType.KikanGoukeiZei:
                case BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwakeZei:
                    // Tax-only total rows give an amount only for the KingakuNashi output type,
                    // and then always the internal figures.
                    if (h3200.ZeiCalcOutput == ZeiCalcOutputType.KingakuNashi)
                    {
                        if (flg_Skt)
                        {
                            return h3200.UchiZeiGokei;
                        }
                        return h3200.UchiZeigaku;
                    }
                    break;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Print version of the tax text: it uses the amount already stored on the output entity,
        /// not GetShohizei. When that is null, tax-only rows print blank and every other kind
        /// prints "非課税".
        /// </summary>
        public string GetShohizeiPrintText(H3200OutputEntity outputEntity, BEH3200.DataKubunType dataKubunType, BEH3200Condition condition)
        {
            string text = string.Empty;
            if (!outputEntity.Syohizei.HasValue)
            {
                switch (dataKubunType)
                {
                    case BEH3200.DataKubunType.DenpyoKeiZei:
                    case BEH3200.DataKubunType.MaiKeiZei:
                    case BEH3200.DataKubunType.BetsuKeiZei:
                    case BEH3200.DataKubunType.KikanGoukeiZei:
                    case BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwakeZei:
                    case BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwakeZei:
                    case BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwakeZei:
                    case BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwakeZei:
                        text = "";
                        break;
                    default:
                        text = "非課税";
                        break;
                }
            }
            else
            {
                text = GetShohizeiText(outputEntity, outputEntity.Syohizei.Value, false, true, condition);
            }

            return text;
        }
        /// <summary>
        /// Screen version: it works out the amount with GetShohizei on CurrentCondition, then falls
        /// back as in the print version when that yields null.
        /// </summary>
        public string GetShohizeiDisplayText(BEH3200 h3200, BEH3200.DataKubunType dataKubunType, bool isCopy)
        {
            string text = string.Empty;
            decimal? shohizei = GetShohizei(h3200,CurrentCondition);
            if (!shohizei.HasValue)
            {
                switch (dataKubunType)
                {
                    case BEH3200.DataKubunType.DenpyoKeiZei:
                    case BEH3200.DataKubunType.MaiKeiZei:
                    case BEH3200.DataKubunType.BetsuKeiZei:
                    case BEH3200.DataKubunType.KikanGoukeiZei:
                    case BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwakeZei:
                    case BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwakeZei:
                    case BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwakeZei:
                    case BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwakeZei:
                        text = "";
                        break;
                    default:
                        text = "非課税";
                        break;
                }
            }
            else
            {
                text = GetShohizeiText(h3200, shohizei.Value, isCopy, false, CurrentCondition);
            }

            return text;
        }
        /// <summary>
        /// Formats the amount three ways (copy text padded left to 15 characters, print text, or
        /// screen text), then wraps it: angle brackets mark external tax and round brackets mark
        /// internal tax. When no case applies, for example a detail row with rate 0, the result is
        /// an empty string.
        /// </summary>
        private string GetShohizeiText(BEH3200 h3200, decimal zei, bool isCopy, bool isPrint, BEH3200Condition condition)
        {
            string explain = string.Empty;
            string text = string.Empty;
            if (isCopy)
            {
                text = ClTool.GetCopyValueString(zei, Digit.Baika).PadLeft(15, ' ');
            }
            else if (isPrint)
            {
                text = PelrinixStringTool.UsingData(zei, Digit.Baika, NumericEditType.小数点有_符号有);
            }
            else
            {
                text = ClTool.GetDisplayString(zei, Digit.Baika, NumericEditType.小数点有_符号有);
            }

            // flg_Skt is worked out as in GetShohizei; both of its branches below produce the same
            // brackets.
            var flg_Skt = condition.CanUseDenkei;
            //自由帳票で売上日上限か下限の条件指定があるとき、伝票計算不可
            if (condition.NokiDateFrom != IntDate.Zero || condition.NokiDateTo != IntDate.Zero)
            {
                flg_Skt = false;
            }

            switch (h3200.DataKubun)
            {
                case BEH3200.DataKubunType.Meisai:
                    if (h3200.ZeiRitsu != 0)
                    {
                        // Example: an external-tax detail row with tax 80 becomes "<" + the
                        // formatted 80 + ">"; with internal tax it is "(" + the formatted 80 +
                        // ")".
                        if (h3200.ZeikomiKubun == TaxType.Gaikomi)
                        {
                            explain = "<" + text + ">";
                        }
                        else
                        {
                            explain = "(" + text + ")";
                        }
                    }
                    break;
                case BEH3200.DataKubunType.DenpyoKei:
                case BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwake:
                case BEH3200.DataKubunType.BetsuKei:
                case BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwake:
                case BEH3200.DataKubunType.MaiKei:
                case BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwake:
                case BEH3200.DataKubunType.KikanGoukei:
                case BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwake:
                    if (h3200.ZeiCalcOutput != ZeiCalcOutputType.Nashi)
                    {
                        if (h3200.ZeiCalcOutput == ZeiCalcOutputType.UchiZeigaku)
                        {
                            if (flg_Skt)
                            {
                                explain = "(" + text + ")";
                            }
                            else
                            {
                                explain = "(" + text + ")";
                            }
                        }
                        else if (flg_Skt)
                        {
                            explain = "<" + text + ">";
                        }
                        else
                        {
                            explain = "<" + text + ">";
                        }
                    }
                    break;
                case BEH3200.DataKubunType.DenpyoKeiZei:
                case BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwakeZei:
                case BEH3200.DataKubunType.BetsuKeiZei:
                case BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwakeZei:
                case BEH3200.DataKubunType.MaiKeiZei:
                case BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwakeZei:
                case BEH3200.DataKubunType.KikanGoukeiZei:
                case BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwakeZei:
                    if (h3200.ZeiCalcOutput == ZeiCalcOutputType.KingakuNashi)
                    {
                        if (flg_Skt)
                        {
                            explain = "(" + text + ")";
                        }
                        else
                        {
                            explain = "(" + text + ")";
                        }
                    }
                    break;
                default:
                    break;
            }

            return explain;
        }

        /// <summary>
        /// Rate text for printed rows: a detail row with a rate, or a rate-breakdown total, shows
        /// the rate formatted with 整数_マーク表示. A breakdown total with rate 0 shows "非課税" unless its
        /// output type is Nashi, and every other row shows nothing.
        /// </summary>
        private string GetZeiRitsuPrintText(BEH3200 source)
        {
            if (source.DataKubun == BEH3200.DataKubunType.Meisai && source.ZeiRitsu != 0)
            {
                return ClTool.GetDisplayString(source.ZeiRitsu, Digit.Baika, NumericEditType.整数_マーク表示);
            }
            else if (source.DataKubun == BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwake ||
                source.DataKubun == BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwake ||
                source.DataKubun == BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwake ||
                source.DataKubun == BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwake)
            {
                if (source.ZeiRitsu != 0)
                {
                    return ClTool.GetDisplayString(source.ZeiRitsu, Digit.Baika, NumericEditType.整数_マーク表示);
                }
                else if (source.ZeiCalcOutput != ZeiCalcOutputType.Nashi)
                {
                    return "非課税";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Screen counterpart of the rate text: the rate is edited by KomokuEdit together with the
        /// sales tax kind and the reduced-rate mark from SysInfo, and the zero-rate and empty cases
        /// match the print version.
        /// </summary>
        public string GetZeiRitsuDisplayText(BEH3200 source)
        {
            if (source.DataKubun == BEH3200.DataKubunType.Meisai && source.ZeiRitsu != 0)
            {
                return KomokuEdit.EditZeiSyubetsuWithoutPercent(source.ZeiRitsu, source.UriageZeiSyubetsu, SysInfo.KeigenZeiritsuMark);
            }
            else if (source.DataKubun == BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwake ||
                source.DataKubun == BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwake ||
                source.DataKubun == BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwake ||
                source.DataKubun == BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwake)
            {
                if (source.ZeiRitsu != 0)
                {
                    return KomokuEdit.EditZeiSyubetsuWithoutPercent(source.ZeiRitsu, source.UriageZeiSyubetsu, SysInfo.KeigenZeiritsuMark);
                }
                else if (source.ZeiCalcOutput != ZeiCalcOutputType.Nashi)
                {
                    return "非課税";
                }
            }
            return string.Empty;
        }
        #endregion
        #region 抽象メソッドオーバーライド
        /// <summary>
        /// Choices offered for the first grouping key; None lets the report run without one, and
        /// the lot entries are cleared again by InitializeConditionData when the lot option is off.
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            return new List<KomokuID>()
            {
              KomokuID.None,
              KomokuID.Bumon,
              KomokuID.Tantosha,
              KomokuID.Torihikisaki,
              KomokuID.Syohin,
              KomokuID.SyohinSyubetsu,
              KomokuID.JuchuDate,
              KomokuID.JuchuNo,
              KomokuID.MitsumoriNo,
              KomokuID.JuchuNo2,
              KomokuID.TorihikisakiBunrui1,
              KomokuID.TorihikisakiBunrui2,
              KomokuID.TorihikisakiBunrui3,
              KomokuID.TorihikisakiBunrui4,
              KomokuID.TorihikisakiBunrui5,
              KomokuID.SyohinBunrui1,
              KomokuID.SyohinBunrui2,
              KomokuID.SyohinBunrui3,
              KomokuID.SyohinBunrui4,
              KomokuID.SyohinBunrui5,
              KomokuID.SyohinGrp,
              KomokuID.Souko,
              KomokuID.SyohinKomoku1,
              KomokuID.SyohinKomoku2,
              KomokuID.SyohinKomoku3,
              KomokuID.Chokusosaki,
              KomokuID.Project,
              KomokuID.TorihikisakiTantosya,
              KomokuID.Denpyo,
              KomokuID.Noki,
              KomokuID.LotNo,
              KomokuID.LotYukoKigen,
            };
        }

        /// <summary>
        /// Choices for the second key; there is no None here, which is why InitializeConditionData
        /// falls back to Torihikisaki.
        /// </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>()
            {
              KomokuID.Torihikisaki,
              KomokuID.Syohin,
              KomokuID.Chokusosaki,
              KomokuID.LotNo,
              KomokuID.LotYukoKigen
            };
        }

        /// <summary>
        /// An empty list: this report offers no third key.
        /// </summary>
        protected override List<KomokuID> GetKey3IDList()
        {
            return new List<KomokuID>()
            {
            };
        }

        /// <summary>
        /// Range items offered; LotNo is included but LotYukoKigen is not, matching the Hani checks
        /// in InitializeConditionData.
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>()
            {
              KomokuID.None,
              KomokuID.Torihikisaki,
              KomokuID.Syohin,
              KomokuID.JuchuDate,
              KomokuID.JuchuNo,
              KomokuID.MitsumoriNo,
              KomokuID.JuchuNo2,
              KomokuID.TorihikisakiBunrui1,
              KomokuID.TorihikisakiBunrui2,
              KomokuID.TorihikisakiBunrui3,
              KomokuID.TorihikisakiBunrui4,
              KomokuID.TorihikisakiBunrui5,
              KomokuID.SyohinBunrui1,
              KomokuID.SyohinBunrui2,
              KomokuID.SyohinBunrui3,
              KomokuID.SyohinBunrui4,
              KomokuID.SyohinBunrui5,
              KomokuID.SyohinGrp,
              KomokuID.Souko,
              KomokuID.SyohinKomoku1,
              KomokuID.SyohinKomoku2,
              KomokuID.SyohinKomoku3,
              KomokuID.Chokusosaki,
              KomokuID.Project,
              KomokuID.TorihikisakiTantosya,
              KomokuID.Denpyo,
              KomokuID.Noki,
              KomokuID.LotNo
            };
        }

        /// <summary>
        /// Column item names handed to the base class for this report.
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>()
            {
            new KomokuItem("TreeView"),
            new KomokuItem("TokuisakiKey"),
            new KomokuItem("SyohinKey"),
            new KomokuItem("Juchubi"),
            new KomokuItem("Noki"),
            new KomokuItem("JuchuNo"),
            new KomokuItem("MitsumoriNo"),
            new KomokuItem("JuchuNo2"),
            new KomokuItem("BumonCode"),
            new KomokuItem("TantousyaCode"),
            new KomokuItem("TaniKubun"),
            new KomokuItem("LotNo"),
            new KomokuItem("LotYukoKigen"),
            new KomokuItem("SokoCode"),
            new KomokuItem("Irisu"),
            new KomokuItem("Hakosu"),
            new KomokuItem("Juchusu"),
            new KomokuItem("Tani"),
            new KomokuItem("Tanka"),
            new KomokuItem("TaniKubun1JuchuHachuSu"),
            new KomokuItem("TaniKubun1Tani"),
            new KomokuItem("JuchuKingaku_ZeikomiMark"),
            new KomokuItem("ZeiRitsu_KeigenZeiRitsuMark"),
            new KomokuItem("Syohizei"),
            new KomokuItem("HyojunKakaku"),
            new KomokuItem("Genka_ZeikomiMark"),
            new KomokuItem("GenkaZeiRitsu_KeigenZeiRitsuMark"),
            new KomokuItem("Ararieki"),
            new KomokuItem("Riekiritsu"),
            new KomokuItem("SyukaMark"),
            new KomokuItem("JuchuZansu"),
            new KomokuItem("TaniKubun1JuchuHachuZansu"),
            new KomokuItem("JuchuZandaka"),
            new KomokuItem("BaiTanka"),
            new KomokuItem("BaikaKingaku"),
            new KomokuItem("SyohinKomoku1"),
            new KomokuItem("SyohinKomoku2"),
            new KomokuItem("SyohinKomoku3"),
            new KomokuItem("UriageKomoku1"),
            new KomokuItem("UriageKomoku2"),
            new KomokuItem("UriageKomoku3"),
            new KomokuItem("Biko"),
            new KomokuItem("SyohinMei2"),
            new KomokuItem("Kikaku"),
            new KomokuItem("Color"),
            new KomokuItem("Size"),
            new KomokuItem("HachuMark"),
            };
        }

        /// <summary>
        /// The state made here is the one that DisplayViewState and ExecuteOutputHelper cast back
        /// to OutputWorkerState.
        /// </summary>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH3200Condition condition,OutputConditionEx outputCondition)
        {
            return new OutputWorkerState(condition,outputCondition);
        }

        /// <summary>
        /// Screen data comes from the same proxy call that OutputHelper makes for output.
        /// </summary>
        protected override BusinessResult CalculateOutput(BEH3200Condition condition)
        {
            return CPH3200Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// Stores the raw rows in AllResult and the filtered display rows in ReportResult; the `as`
        /// cast yields null for any other result type, and the next lines would then fail on
        /// result.Target.
        /// </summary>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            var result = resultBase as BusinessEntityResult<List<BEH3200>>;
            ViewDocument doc = (ViewDocument)view;
            doc.AllResult.Clear();
            doc.AllResult.AddRange(result.Target);
            doc.ReportResult.Clear();
            doc.ReportResult.AddRange(CreateDisplayData(result.Target,CurrentCondition));
        }

        /// <summary>
        /// The product-print flag picks the document type, in the same way as the layout keys in
        /// GetOutputDesignLayout and GetOutputDesignLayoutExcel.
        /// </summary>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            if (CurrentCondition.InjiTypeSyohin)
            {
                return new ReportOutputDocumentSyohin();
            }
            return new ReportOutputDocumentTokui();
        }

        /// <summary>
        /// Passes the engine as the document and AddEntityList as the step that adds records; any
        /// false result, whether from cancel, error or a failed engine run, cancels the engine.
        /// </summary>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// Fetches the rows again for output and hands them to addH3200List. It returns false on
        /// cancel before or after the fetch, on a false result from addH3200List, or on Error
        /// status, which is kept in state.ErrorInfo. Any status other than Normal or Error adds
        /// nothing and still returns true.
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEH3200>, bool> addH3200List)
        {
            bool result = false;
            var condition = state.Condition;
            var outputCondition = state.OutputCondition;

            if (context.Cancel)
            {
                return result;
            }

            BusinessEntityResult<List<BEH3200>> h3200Result = CPH3200Factory.Create().CalculateOutput(CallerId, condition);

            if (context.Cancel)
            {
                return result;
            }

            if (h3200Result.Status == BusinessStatus.Normal)
            {
                // The progress maximum is the raw row count, including rows that AddEntityList
                // later leaves out.
                context.MaximumProgressValue = h3200Result.Target.Count;
                //OutputEngineに対してレコードを追加し、帳票作成を実行する
                var outputEngine = state.OutputEngine;
                if (!addH3200List(document, h3200Result.Target))
                {
                    return result;
                }
            }
            else if (h3200Result.Status == BusinessStatus.Error)
            {
                state.ErrorInfo = h3200Result;
                return result;
            }
            if (context.Cancel)
            {
                return result;
            }
            result = true;
            return result;
        }
        
        /// <summary>
        /// The product-print flag picks both the design key and the matching layout editor, and the
        /// editor is built from CurrentCondition.
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string key;
            PelrinixReportLayoutEditor editor;
            if (CurrentCondition.InjiTypeSyohin)
            {
                key = "TORMETO.Pelrinix.H3200.Syohin.OutputDesign";
                editor = new LayoutEditorH3200Syohin(CurrentCondition);
            }
            else
            {
                key = "TORMETO.Pelrinix.H3200.Tokui.OutputDesign";
                editor = new LayoutEditorH3200Tokui(CurrentCondition);
            }
            OutputDesignLayout layout = editor.Edit(this.CallerId, key);
            //ユーザー名か日付を出力するときだけフッタ行を表示
            layout.FooterLineVisible = this.OutputCondition.OtherOutputCondition.IsOutputUser || this.OutputCondition.OtherOutputCondition.IsOutputDate;
            return layout;
        }

        /// <summary>
        /// Each index matches a named position in ColorItemName; index 6 is read nowhere because
        /// its name is empty.
        /// </summary>
        protected override void SetColor(TORMETO.OutputTools.OutputEngine outputEngine)
        {
            //罫線
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            //タイトル
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            //明細行
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
            //伝票計
            outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = this.OutputCondition.ColorSetting[3];
            //別計
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = this.OutputCondition.ColorSetting[4];
            //毎計
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
            //期間合計
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
            //マイナス値
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Print counterpart of GetDisplayCollection. The condition comes from the first entry of
        /// the document header, not from CurrentCondition. Captions are built with isPrint true, so
        /// JuchuNo2 can be queued. The records are added to the document and the engine is run, and
        /// the result is true only for Normal status.
        /// </summary>
        private bool AddEntityList(OutputEngine engine, List<BEH3200> addList)
        {
            List<H3200OutputEntity> outputTarget = new List<H3200OutputEntity>();
            // The header has to be a List<BEH3200Condition> with at least one entry, or the cast
            // or the index fails.
            var condition = ((List<BEH3200Condition>)engine.Document.Header)[0];
            var viewKingakuRow = CheckKingakuRow(condition);
            var isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;
            // flg_Skt is set up as in GetShohizei.
            var flg_Skt = condition.CanUseDenkei;
            //自由帳票で売上日上限か下限の条件指定があるとき、伝票計算不可
            if (condition.NokiDateFrom != IntDate.Zero || condition.NokiDateTo != IntDate.Zero)
            {
                flg_Skt = false;
            }

            // With a null list no records are added, but the engine still runs.
            if (addList != null)
            {
                // As on screen, a new queue has IsDefault false until a heading or detail row
                // clears it.
                DenkeiCondition denkeiCondition = new DenkeiCondition();
                var isOutputDenpyoTotalUchiwake = false;
                addList.ForEach(h3200 =>
                {
                    switch (h3200.DataKubun)
                    {
                        case BEH3200.DataKubunType.Koumoku:
                            {
                                denkeiCondition.Clear();
                                // the heading of key 2: its code and name, as the screen's heading row shows it
                                outputTarget.Add(new H3200OutputEntity(h3200) { Key2Title = KomokuEdit.EditCode(condition.Key2, this.SysInfo, h3200.Key2Code, h3200.Key2Mei1, h3200.Key2Mei2) });
                            }
                            break;
                        case BEH3200.DataKubunType.Meisai:
                            {
                                denkeiCondition.Clear();
                                // A Garally-type detail row with a non-zero quantity gets the same
                                // fixed unit text as on screen.
                                if (h3200.MasterKubun == MasterType.Garally && h3200.Juchusu != 0)
                                {
                                    h3200.Tani = "％ﾚｽ";
                                }
                                outputTarget.Add(new H3200OutputEntity(h3200));
                            }
                            break;
                        // A slip tax row shows only with the tax and totals switches and
                        // viewKingakuRow; when it is shown it takes the next queued caption.
                        case BEH3200.DataKubunType.DenpyoKeiZei:
                            {
                                if (condition.IsZei && condition.IsGokei && viewKingakuRow)
                                {
                                    H3200OutputEntity entity = new H3200OutputEntity(h3200);
                                    entity.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), h3200, true, condition);
                                    outputTarget.Add(entity);
                                }
                            }
                            break;
                        case BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwakeZei:
                            {
                                if (condition.IsZei && condition.IsZeiRitsu && isOutputDenpyoTotalUchiwake)
                                {
                                    H3200OutputEntity entity = new H3200OutputEntity(h3200);
                                    entity.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), h3200, true, condition);
                                    outputTarget.Add(entity);
                                }
                            }
                            break;
                        case BEH3200.DataKubunType.DenpyoKei:
                            {
                                //ﾃﾞｰﾀがあるか
                                if (denkeiCondition.IsDefault)
                                {
                                    // The queue is filled once per slip, with the print flag set
                                    // so that the second order number can become a caption.
                                    SetDenkeiCondition(h3200, denkeiCondition, true, condition);
                                }

                                if (condition.IsGokei && viewKingakuRow)
                                {
                                    H3200OutputEntity entity = new H3200OutputEntity(h3200);
                                    entity.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), h3200, true, condition);
                                    outputTarget.Add(entity);
                                }
                            }
                            break;

                        // the key and period totals, as the screen takes them
                        case BEH3200.DataKubunType.BetsuKei:
                        case BEH3200.DataKubunType.MaiKei:
                            if (condition.IsGokei && viewKingakuRow)
                            {
                                outputTarget.Add(new H3200OutputEntity(h3200));
                            }
                            break;
                        case BEH3200.DataKubunType.KikanGoukei:
                            // Period totals use CheckKingakuRowKikankei, as on screen.
                            if (condition.IsGokei && CheckKingakuRowKikankei(condition))
                            {
                                outputTarget.Add(new H3200OutputEntity(h3200));
                            }
                            break;
                        case BEH3200.DataKubunType.BetsuKeiZei:
                        case BEH3200.DataKubunType.MaiKeiZei:
                        case BEH3200.DataKubunType.KikanGoukeiZei:
                            // Tax lines of key, per-key and period totals need only the tax and
                            // totals switches.
                            if (condition.IsZei && condition.IsGokei)
                            {
                                outputTarget.Add(new H3200OutputEntity(h3200));
                            }
                            break;
                        case BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwake:
                            {
                                if (condition.IsZeiRitsuBetsuUchiwake && condition.IsZeiRitsu && viewKingakuRow)
                                {
                                    outputTarget.Add(new H3200OutputEntity(h3200));
                                }
                            }
                            break;
                        case BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwake:
                            {
                                if (condition.IsZeiRitsuBetsuUchiwake && condition.IsZeiRitsu && viewKingakuRow)
                                {
                                    outputTarget.Add(new H3200OutputEntity(h3200));
                                }
                            }
                            break;
                        case BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwake:
                            {
                                // Here the period breakdown needs viewKingakuRow as well as
                                // CheckKingakuRowKikankei, while the screen path checks only the
                                // latter.
                                if (condition.IsZeiRitsuBetsuUchiwake && condition.IsZeiRitsu && viewKingakuRow && CheckKingakuRowKikankei(condition))
                                {
                                    outputTarget.Add(new H3200OutputEntity(h3200));
                                }
                            }
                            break;
                        case BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwake:
                            {
                                //ﾃﾞｰﾀがあるか
                                if (denkeiCondition.IsDefault)
                                {
                                    SetDenkeiCondition(h3200, denkeiCondition, true, condition);
                                }
                                if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake && viewKingakuRow)
                                {
                                    H3200OutputEntity entity = new H3200OutputEntity(h3200);
                                    entity.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), h3200, true, condition);
                                    outputTarget.Add(entity);
                                }
                            }
                            break;
                        case BEH3200.DataKubunType.DenpyoKeiHosoku:
                            {
                                // Every remaining caption becomes its own record, built from a new
                                // row that holds only key, header id, kind and caption text.
                                while (denkeiCondition.RowCount > 0)
                                {
                                    BEH3200 denkeiH3200 = new BEH3200()
                                    {
                                        Key1Code = h3200.Key1Code,
                                        HeaderId = h3200.HeaderId,
                                        DataKubun = BEH3200.DataKubunType.DenpyoKeiHosoku,
                                        SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), h3200, true, condition)
                                    };
                                    outputTarget.Add(new H3200OutputEntity(denkeiH3200));
                                }
                            }
                            break;
                        default:
                            break;
                    }
                });
            }

            // All records of the batch are added at once before the engine runs the document.
            engine.Document.AddRecords(outputTarget);
            //帳票作成を実行します
            BusinessResult ret = engine.ExecuteCurrentDocument();
            return (ret.Status == BusinessStatus.Normal);
        }

        /// <summary>
        /// Excel output uses separate design keys, chosen by the same product-print flag.
        /// </summary>
        protected override TORMETO.OutputTools.OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            if (CurrentCondition.InjiTypeSyohin)
            {
                return GetDesign(CallerId, "TORMETO.Pelrinix.H3200.Syohin.ExcelDesign");
            }
            return GetDesign(CallerId, "TORMETO.Pelrinix.H3200.Tokui.ExcelDesign");
        }

        /// <summary>
        /// Collects the names of columns to hide from the current condition and system settings; a
        /// name can be added twice, for example ColJuchuKingakuZeikomiMark when both the amount
        /// column and its mark are off.
        /// </summary>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> invisibles = new List<string>();
            // Without a first key, the code and first-name columns are hidden; for the listed
            // kinds only the first name is hidden, and the code stays.
            if (CurrentCondition.Key1 == KomokuID.None)
            {
                invisibles.Add("ColKey1Code");
                invisibles.Add("ColKey1Mei1");
            }
            else if (CurrentCondition.Key1 == KomokuID.Bumon
                || CurrentCondition.Key1 == KomokuID.Tantosha
                || CurrentCondition.Key1 == KomokuID.Souko
                || CurrentCondition.Key1 == KomokuID.SyohinKomoku1
                || CurrentCondition.Key1 == KomokuID.SyohinKomoku2
                || CurrentCondition.Key1 == KomokuID.SyohinKomoku3
                || CurrentCondition.Key1 == KomokuID.TorihikisakiTantosya
                || CurrentCondition.Key1 == KomokuID.Denpyo)
            {
                invisibles.Add("ColKey1Mei1");
            }
            // The second-name column stays only for Torihikisaki, Chokusosaki and the lot keys.
            // Example: Key1 = Bumon hides ColKey1Mei1 and ColKey1Mei2 and keeps ColKey1Code.
            if (CurrentCondition.Key1 != KomokuID.Torihikisaki
                && CurrentCondition.Key1 != KomokuID.Chokusosaki
                && CurrentCondition.Key1 != KomokuID.LotNo
                && CurrentCondition.Key1 != KomokuID.LotYukoKigen)
            {
                invisibles.Add("ColKey1Mei2");
            }

            // A product Key2 hides its second name; a party Key2 hides the third key's second
            // name, and hides its code as well unless IsScd is set.
            if (CurrentCondition.Key2 == KomokuID.Syohin)
            {
                invisibles.Add("ColKey2Mei2");
            }
            else if (CurrentCondition.Key2 == KomokuID.Torihikisaki
                || CurrentCondition.Key2 == KomokuID.Chokusosaki)
            {
                invisibles.Add("ColKey3Mei2");
                if (!CurrentCondition.IsScd)
                {
                    invisibles.Add("ColKey3Code");
                }
            }
            if (!CurrentCondition.IsMno)
            {
                invisibles.Add("ColMitsumoriNo");
            }
            if (!CurrentCondition.IsJucNo2)
            {
                invisibles.Add("ColDenpyoNo2");
            }

            if (!CurrentCondition.IsBmnTan)
            {
                invisibles.Add("ColBumonCode");
                invisibles.Add("ColTantosyaCode");
            }
            // The warehouse column needs stock control on and IsSoko set.
            if (CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.Off || !CurrentCondition.IsSoko)
            {
                invisibles.Add("ColSokoCode");
            }
            // Memo, direct-delivery and project columns are checked only for the non-product
            // layout; with product printing these names are never added.
            if (!CurrentCondition.InjiTypeSyohin)
            {
                if (!CurrentCondition.IsTekiyo)
                {
                    invisibles.Add("ColTekiyo");
                }
                if (!CurrentCondition.IsYms)
                {
                    invisibles.Add("ColChokusoTokuisakiCode");
                    invisibles.Add("ColChokusoTokuisakiMei1");
                    invisibles.Add("ColChokusoTokuisakiMei2");
                }
                if (!CurrentCondition.IsProject)
                {
                    invisibles.Add("ColProCode");
                    invisibles.Add("ColProMei");
                }
            }
            // Lot columns need both the lot option and their own switch.
            if (CurrentCondition.SysInfo.LotOption == OnOffType.Off || !CurrentCondition.IsLotNo)
            {
                invisibles.Add("ColLotNo");
            }
            if (CurrentCondition.SysInfo.LotOption == OnOffType.Off || !CurrentCondition.IsLotYukoKigen)
            {
                invisibles.Add("ColLotLimit");
            }
            if (!CurrentCondition.IsIriHako)
            {
                invisibles.Add("ColIrisu");
                invisibles.Add("ColHakosu");
            }
            if (!CurrentCondition.IsTani)
            {
                invisibles.Add("ColTani");
            }
            if (!CurrentCondition.IsJucKingaku)
            {
                invisibles.Add("ColJuchuKingaku_ZeikomiMark");
                invisibles.Add("ColJuchuKingakuZeikomiMark");
            }
            if (!CurrentCondition.IsZeikomiKingakuMark)
            {
                invisibles.Add("ColJuchuKingakuZeikomiMark");
            }
            if (!CurrentCondition.IsZeiRitsu)
            {
                invisibles.Add("ColZeiRitsu_KeigenZeiRitsuMark");
                invisibles.Add("ColZeiRitsuMark");
            }
            if (!CurrentCondition.IsZei)
            {
                invisibles.Add("ColSotoZeigaku");
                invisibles.Add("ColUchiZeigaku");
            }
            if (!CurrentCondition.IsHyo)
            {
                invisibles.Add("ColHyojunKakaku");
            }
            // Cost and profit columns need IsArariekiUser; without it they are hidden whatever the
            // condition says.
            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsGenka)
            {
                invisibles.Add("ColGenka_ZeikomiMark");
                invisibles.Add("ColGenkaZeikomiMark");
            }
            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsZeikomiGenkaMark)
            {
                invisibles.Add("ColGenkaZeikomiMark");
            }
            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsGenkaZeiRitsu)
            {
                invisibles.Add("ColGenkaZeiRitsu_KeigenZeiRitsuMark");
                invisibles.Add("ColGenkaZeiRitsuMark");
            }
            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsArari)
            {
                invisibles.Add("ColArarieki");
            }
            if (!SysInfo.IsArariekiUser || !CurrentCondition.IsRitu)
            {
                invisibles.Add("ColRiekiRitsu");
            }
            if (!CurrentCondition.IsNMark)
            {
                invisibles.Add("ColSyukaMark");
            }
            if (!CurrentCondition.IsJucZansu)
            {
                invisibles.Add("ColJuchuZansu");
            }
            if (!CurrentCondition.IsJucZandaka)
            {
                invisibles.Add("ColJuchuZandaka");
            }
            if (!CurrentCondition.IsBaitan)
            {
                invisibles.Add("ColBaiTanka");
            }
            if (!CurrentCondition.IsBaika)
            {
                invisibles.Add("ColBaikaKingaku");
            }
            if (!CurrentCondition.IsSKomoku1)
            {
                invisibles.Add("ColSyohinKomoku1");
            }
            if (!CurrentCondition.IsSKomoku2)
            {
                invisibles.Add("ColSyohinKomoku2");
            }
            if (!CurrentCondition.IsSKomoku3)
            {
                invisibles.Add("ColSyohinKomoku3");
            }
            if (!CurrentCondition.IsUKomoku1)
            {
                invisibles.Add("ColUriageKomoku1");
            }
            if (!CurrentCondition.IsUKomoku2)
            {
                invisibles.Add("ColUriageKomoku2");
            }
            if (!CurrentCondition.IsUKomoku3)
            {
                invisibles.Add("ColUriageKomoku3");
            }
            if (!CurrentCondition.IsSyohinMei2)
            {
                invisibles.Add("ColSyohinMei2");
            }
            if (!CurrentCondition.IsKikaku)
            {
                invisibles.Add("ColKikakuKataban");
            }
            if (!CurrentCondition.IsColor)
            {
                invisibles.Add("ColColor");
            }
            if (!CurrentCondition.IsSize)
            {
                invisibles.Add("ColSize");
            }
            if (!CurrentCondition.IsTaniKubun)
            {
                invisibles.Add("ColTaniKubun");
            }
            if (!CurrentCondition.IsTaniKubun1JuchusuTani)
            {
                invisibles.Add("ColTaniKubun1JuchuHachuSu");
                invisibles.Add("ColTaniKubun1Tani");
            }
            if (!CurrentCondition.IsTaniKubun1JucZansu)
            {
                invisibles.Add("ColTaniKubun1JuchuHachuZansu");
            }
            if (!CurrentCondition.IsBiko)
            {
                invisibles.Add("ColBiko");
            }
            if (!CurrentCondition.IsHachuMark)
            {
                invisibles.Add("ColHachuMark");
            }
            return invisibles;
        }
        #endregion

        #region Inner Class
        /// <summary>
        /// Kinds of caption a slip total can carry; None is what an empty queue gives back.
        /// </summary>
        private enum DenkeiDataType
        {
            None,
            Tekiyo,
            Spot,
            Chokusosaki,
            JuchuNo2,
            Project
        }
        /// <summary>
        /// A first-in, first-out queue of caption kinds for the current slip. IsDefault is true
        /// only after Clear and before any Add, and popping entries leaves it unchanged.
        /// </summary>
        private class DenkeiCondition
        {
            #region プロパティ
            /// <summary>
            /// 行数
            /// </summary>
            public int RowCount { get { return m_DenkeiOutputTypes.Count; } }
            /// <summary>
            /// データがない
            /// </summary>
            public bool IsDefault { get; private set; }

            #endregion
            #region メソッド
            /// <summary>
            /// 必要な伝区分計を追加します
            /// </summary>
            public void AddDenkeiDataType(DenkeiDataType target)
            {
                // Any add marks the queue as filled, so callers do not fill it again for the same
                // slip.
                m_DenkeiOutputTypes.Add(target);
                IsDefault = false;
            }

            /// <summary>
            /// 伝区分計を取り出します
            /// </summary>
            public DenkeiDataType GetNextDenkeiDataType()
            {
                // An empty queue gives None, so callers can keep popping without a count check;
                // GetDenkeiText then returns an empty string.
                if (m_DenkeiOutputTypes.Any() == false)
                {
                    return DenkeiDataType.None;
                }
                var denkeiType = m_DenkeiOutputTypes.First();
                // Removing the head keeps the order in which SetDenkeiCondition added the kinds.
                m_DenkeiOutputTypes.RemoveAt(0);
                return denkeiType;
            }

            /// <summary>
            /// クリアします
            /// </summary>
            public void Clear()
            {
                // Clear also sets IsDefault, which makes the next slip total fill the queue again.
                m_DenkeiOutputTypes.Clear();
                IsDefault = true;
            }
            #endregion
            #region Field
            /// <summary>
            /// 伝表を出力する条件
            /// </summary>
            private List<DenkeiDataType> m_DenkeiOutputTypes = new List<DenkeiDataType>();
            #endregion
        }

        /// <summary>
        /// 表示用状態クラスです
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            #region プロパティ
            /// <summary>
            /// 表示ドキュメントを処理します
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // Typed view of the base view document; the cast works because CreateViewDocument
                // below always makes a ViewDocument.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }
            #endregion
            #region 生成メソッド
            public OutputWorkerState(BEH3200Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }
            protected override IViewDocument CreateViewDocument()
            {
                // ReflectedViewDocument casts the view to ViewDocument, so this type has to stay
                // as it is.
                return new ViewDocument();
            }
            #endregion
        }
        #endregion
    }
    #endregion
}
