/*
 * Lets the user choose which columns a report prints, whether detail rows are included and how
 * many digits SyohinMei2 gets, all kept on the controller's CurrentCondition. When the dialog
 * loads, UpdateItems builds the checked list once from SysInfo, copies the condition's flags into
 * it, sets the detail checkbox and fills the digits box. Toggling the detail checkbox turns the
 * detail-level items and the digits box on or off. On OK, the dialog checks that at least one
 * enabled item is checked, calls the base handler, then writes the checks, the detail flag and the
 * clamped digit count back into CurrentCondition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
    internal partial class ItemSelectDialog
        : TORMETO.Pelrinix.UIParts.Dialogs.PelrinixItemSelectDialog
    {
        /// <summary>
        /// Upper bound for SyohinMei2DisplayDigits, and also the value used when the box text can't
        /// be parsed. It matches the designer's MaxLimit of 256 and the label "(20～256)", so a
        /// change here must be made in the designer too, or the box will accept values that the
        /// save step then clamps.
        /// </summary>
        private const int SYOHINMEI2KETAMAX = 256;
        /// <summary>
        /// Lower bound for SyohinMei2DisplayDigits. It matches the designer's MinLimit and the
        /// box's initial text of 20; anything below it is raised to 20 when saved.
        /// </summary>
        private const int SYOHINMEI2KETAMIN = 20;

        /// <summary>
        /// 項目コレクションが初期化されていればTrue
        /// </summary>
        private bool m_ItemCreated = false;
        /// <summary>
        /// 帳票コントローラ
        /// </summary>
        private readonly ReportController m_Controller;
        
        /// <summary>
        /// システム情報
        /// </summary>
        private BESysInfo SysInfo { get { return this.m_Controller.SysInfo; } }

        /// <summary>
        /// 出力項目選択ダイアログコンストラクタ
        /// </summary>
        /// <param name="controller"></param>
        public ItemSelectDialog(ReportController controller)
        {
            // Runs before m_Controller is assigned. This is fine only because the designer never
            // sets CheckBoxOutputDetail.Checked. If it did, the CheckedChanged handler wired up
            // here would reach SysInfo, which reads m_Controller, while it is still null.
            InitializeComponent();
            // The controller is the one source of CurrentCondition, SysInfo and ClientInfo for
            // every method below. Nothing here checks it for null; the first dereference happens
            // in UpdateItems during load.
            this.m_Controller = controller;
        }

        /// <summary>
        /// OKボタンをクリック
        /// </summary>
        protected override void ClickOkButton()
        {
            // With no condition there is nothing to write to. The method leaves before validation
            // and before base.ClickOkButton, so no setting is read back from the dialog.
            if(this.m_Controller.CurrentCondition == null)
                return;

            // Validation comes before anything else so that a rejected selection changes nothing
            // in CurrentCondition. ValidateItem has already shown the warning by the time this
            // returns false.
            if (!this.ValidateItem())
            {
                // Resetting DialogResult to None keeps the modal dialog open after the OK click,
                // so the user can correct the selection.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // The base OK handling runs only once validation has passed, and the three write-backs
            // below run after it.
            base.ClickOkButton();

            // The three write-backs touch separate properties of CurrentCondition, so their order
            // among themselves doesn't matter.
            this.RetrieveOutputItemValue();
            this.RetrieveOutputDetail();
            this.RetrieveSyohinMei2DisplayDigits();
        }

        /// <summary>
        /// ロード時
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The list is filled and its checks set before base.OnLoad raises Load, so any Load
            // handler already sees populated items. If CurrentCondition is null, UpdateItems
            // throws and the load is aborted.
            this.UpdateItems();
            base.OnLoad(e);
        }

        /// <summary>
        /// Show後
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus is given only after the form is shown, because a control that isn't yet
            // visible can't take focus.
            this.CheckBoxOutputDetail.Focus();
        }

        /// <summary>
        /// チェック状態が切り替わった後
        /// </summary>
        /// <param name="item"></param>
        public override void OnCheckedChanged(TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem item)
        {
            // Only SyohinMei2 has a control that depends on it. The key string must match the one
            // used in CreateOutputItemCollection exactly, or this branch never runs.
            if(item.Key == "SyohinMei2")
            {
                // This considers only the item's own check. The detail checkbox is also taken into
                // account in CheckBoxOutputDetail_CheckedChanged and in
                // InitializeSyohinMei2DisplayDigits.
                this.LabeledNumberBoxSyohinMei2.Enabled = this.GetItemChecked("SyohinMei2");
            }

            // The dependent box is updated before the base handling runs for the changed item.
            base.OnCheckedChanged(item);
        }

        /// <summary>
        /// 出力項目リストを更新
        /// </summary>
        private void UpdateItems()
        {
            // The flag is set inside CreateOutputItemCollection, so repeated calls to UpdateItems
            // don't add a second copy of the items.
            if(!this.m_ItemCreated)
            {
                this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
            }

            // This check comes after the list is built, and building it needs only SysInfo. So the
            // items exist even when this throws.
            if(this.m_Controller.CurrentCondition == null)
                throw new BaseFramework.TormetoArgumentException("帳票の条件指示がnullです。");
            // Order matters here. Item checks and enabled states are set first. Setting the detail
            // checkbox may then fire its handler, which re-applies the enabled states. The
            // SyohinMei2 box is set last, so its enabled state is final whether or not the handler
            // fired.
            this.InitializeItemCollection();
            this.InitializeOutputDetail();
            this.InitializeSyohinMei2DisplayDigits();
        }

        /// <summary>
        /// 出力項目リストを作成する
        /// </summary>
        /// <returns>リストボックスアイテムのリスト</returns>
        private List<UIParts.ListBox.PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // Set at the start, so UpdateItems will not call this again on the same dialog.
            this.m_ItemCreated = true;

            List<UIParts.ListBox.PelrinixListBoxItem> collection = new List<UIParts.ListBox.PelrinixListBoxItem>();

            // Each item pairs a key with its caption. The key is what UpdateItem, GetItemChecked
            // and OnCheckedChanged look up, and the same strings are repeated in the initialize,
            // write-back and detail-toggle methods. A key renamed here must be renamed in all of
            // them.
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuHachuKubun", "受注発注区分"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("Juchubi", "受注日"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("Hachubi", "発注日"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("SyoriMei", "処理名"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("DenpyoNo", "伝票No"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuMaisu", "受伝数"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuMaisu", "発伝数"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuNo", "受伝No"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("ChumonNo", "発伝No"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("TokuisakiCode", "得意先コード"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("TokuisakiMei", "得意先名"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachusakiCode", "発注先コード"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachusakiMei", "発注先名"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuZeikomiGokei", "受注金額(税込)"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuZeikomiGokei", "発注金額(税込)"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuChokusousakiCode", "受注 直送先コード"));
            // Captions that include a SysInfo name are built when the list is created, so they
            // show the names current at that moment.
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuNo2", "受注 " + this.SysInfo.JuchuNo2Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuTantousyaCode", "受注 担当者"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuBumonCode", "受注 部門"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuTekiyomei", "受注 摘要"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuProjectCode", "受注 " + this.SysInfo.ProjectMei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuChokusousakiCode", "発注 直送先コード"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("ChumonNo2", "発注 " + this.SysInfo.ChumonNo2Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuTantousyaCode", "発注 担当者"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuBumonCode", "発注 部門"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuTekiyomei", "発注 摘要"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuProjectCode", "発注 " + this.SysInfo.ProjectMei));
            // Fusen closes the first group. Apart from JuchuHachuKubun, these items are always
            // enabled and are not touched by the detail checkbox.
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("Fusen", "フセン"));

            // From SyohinCode to the end come the detail-level items, whose enabled state follows
            // the detail checkbox.
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("SyohinCode", "商品コード"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("SyohinMei", "商品名"));
            // This caption comes entirely from SysInfo. InitializeSyohinMei2DisplayDigits uses the
            // same name for the digits box label.
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("SyohinMei2", this.SysInfo.SyohinMei2Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("Kikaku", this.SysInfo.KikakuMei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("Color", this.SysInfo.ColorMei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("Size", this.SysInfo.SizeMei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("SokoCode", "倉庫"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuTaniKubun", "受注単位区分"));
            // Lot items exist only when LotOption is ON. The list then holds 70 items, otherwise
            // 68. The initialize, write-back and toggle methods test the same option before they
            // use these keys.
            if(this.SysInfo.LotOption == OnOffType.ON)
            {
                collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuLotNo", "受注ロットNo"));
                collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuLotYukoKigen", "受注ロット期限"));
            }
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuIrisu", "受注" + this.SysInfo.IrisuMei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuHakosu", "受注" + this.SysInfo.HakosuMei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuSuryo", "受注数量"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuTani", "受注" + this.SysInfo.TaniMei));
            // The caption joins two SysInfo names. The key keeps an underscore that the matching
            // condition property drops (IsJuchuTaniKubun1SuryoTani).
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuTaniKubun1Suryo_Tani", "受注" + this.SysInfo.TaniKubun1Mei + "数量・" + this.SysInfo.TaniMei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuTanka", "受注単価"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuKingaku", "受注金額"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("GenTanka", "原単価"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("Genka", "原価"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("Ararieki", "粗利益"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("Riekiritsu", "利益率"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("BaiTanka", "売単価"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("BaikaKingaku", "売価金額"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuTaniKubun", "発注単位区分"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuIrisu", "発注" + this.SysInfo.IrisuMei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuHakosu", "発注" + this.SysInfo.HakosuMei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuSuryo", "発注数量"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuTani", "発注" + this.SysInfo.TaniMei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuTaniKubun1Suryo_Tani", "発注" + this.SysInfo.TaniKubun1Mei + "数量・" + this.SysInfo.TaniMei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuTanka", "発注単価"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuKingaku", "発注金額"));
            // These nine captions all come from SysInfo, so the text shown depends on how the
            // names are set there.
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("SyohinKomoku1", this.SysInfo.SyohinKomoku1Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("SyohinKomoku2", this.SysInfo.SyohinKomoku2Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("SyohinKomoku3", this.SysInfo.SyohinKomoku3Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("UriageKomoku1", this.SysInfo.UriageKomoku1Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("UriageKomoku2", this.SysInfo.UriageKomoku2Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("UriageKomoku3", this.SysInfo.UriageKomoku3Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("ShireKomoku1", this.SysInfo.ShireKomoku1Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("ShireKomoku2", this.SysInfo.ShireKomoku2Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("ShireKomoku3", this.SysInfo.ShireKomoku3Mei));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("JuchuBiko", "受注備考"));
            collection.Add(new UIParts.ListBox.PelrinixListBoxItem("HachuBiko", "発注備考"));

            // The list goes to AddRangeListBoxItems as an array, in the order it was built.
            return collection;
        }

        /// <summary>
        /// 出力項目の表示チェック状態を初期化する
        /// </summary>
        private void InitializeItemCollection()
        {
            // For each item, the condition flag comes first, then an enabled value.
            // JuchuHachuKubun is the only first-group item tied to IsOutputDetail, and the detail
            // toggle handler includes it for the same reason.
            this.UpdateItem("JuchuHachuKubun", this.m_Controller.CurrentCondition.IsJuchuHachuKubun, this.m_Controller.CurrentCondition.IsOutputDetail);
            // First-group items get a constant true, so detail mode never changes them.
            this.UpdateItem("Juchubi", this.m_Controller.CurrentCondition.IsJuchubi, true);
            this.UpdateItem("Hachubi", this.m_Controller.CurrentCondition.IsHachubi, true);
            this.UpdateItem("SyoriMei", this.m_Controller.CurrentCondition.IsSyoriMei, true);
            this.UpdateItem("DenpyoNo", this.m_Controller.CurrentCondition.IsDenpyoNo, true);
            this.UpdateItem("JuchuMaisu", this.m_Controller.CurrentCondition.IsJuchuMaisu, true);
            this.UpdateItem("HachuMaisu", this.m_Controller.CurrentCondition.IsHachuMaisu, true);
            this.UpdateItem("JuchuNo", this.m_Controller.CurrentCondition.IsJuchuNo, true);
            this.UpdateItem("ChumonNo", this.m_Controller.CurrentCondition.IsChumonNo, true);
            this.UpdateItem("TokuisakiCode", this.m_Controller.CurrentCondition.IsTokuisakiCode, true);
            this.UpdateItem("TokuisakiMei", this.m_Controller.CurrentCondition.IsTokuisakiMei, true);
            this.UpdateItem("HachusakiCode", this.m_Controller.CurrentCondition.IsHachusakiCode, true);
            this.UpdateItem("HachusakiMei", this.m_Controller.CurrentCondition.IsHachusakiMei, true);
            // Key and property names differ here (JuchuZeikomiGokei and IsJuchuKingakuZeikomi), as
            // they do for several items below. The pairing must match RetrieveOutputItemValue.
            this.UpdateItem("JuchuZeikomiGokei", this.m_Controller.CurrentCondition.IsJuchuKingakuZeikomi, true);
            this.UpdateItem("HachuZeikomiGokei", this.m_Controller.CurrentCondition.IsHachuKingakuZeikomi, true);
            this.UpdateItem("JuchuChokusousakiCode", this.m_Controller.CurrentCondition.IsJuchuChokusosakiCode, true);
            this.UpdateItem("JuchuNo2", this.m_Controller.CurrentCondition.IsJuchuNo2, true);
            this.UpdateItem("JuchuTantousyaCode", this.m_Controller.CurrentCondition.IsJuchuTantosyaCode, true);
            this.UpdateItem("JuchuBumonCode", this.m_Controller.CurrentCondition.IsJuchuBumonCode, true);
            this.UpdateItem("JuchuTekiyomei", this.m_Controller.CurrentCondition.IsJuchuTekiyoMei, true);
            this.UpdateItem("JuchuProjectCode", this.m_Controller.CurrentCondition.IsJuchuProCode, true);
            this.UpdateItem("HachuChokusousakiCode", this.m_Controller.CurrentCondition.IsHachuChokusosakiCode, true);
            this.UpdateItem("ChumonNo2", this.m_Controller.CurrentCondition.IsChumonNo2, true);
            this.UpdateItem("HachuTantousyaCode", this.m_Controller.CurrentCondition.IsHachuTantosyaCode, true);
            this.UpdateItem("HachuBumonCode", this.m_Controller.CurrentCondition.IsHachuBumonCode, true);
            this.UpdateItem("HachuTekiyomei", this.m_Controller.CurrentCondition.IsHachuTekiyoMei, true);
            this.UpdateItem("HachuProjectCode", this.m_Controller.CurrentCondition.IsHachuProCode, true);
            this.UpdateItem("Fusen", this.m_Controller.CurrentCondition.IsFusen, true);
            // Detail items are enabled only when IsOutputDetail is set. The same expressions
            // appear in CheckBoxOutputDetail_CheckedChanged with the checkbox value in its place,
            // and the two lists must stay in step.
            this.UpdateItem("SyohinCode", this.m_Controller.CurrentCondition.IsSyohinCode, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("SyohinMei", this.m_Controller.CurrentCondition.IsSyohinMei, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("SyohinMei2", this.m_Controller.CurrentCondition.IsSyohinMei2, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("Kikaku", this.m_Controller.CurrentCondition.IsKikakuKataban, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("Color", this.m_Controller.CurrentCondition.IsColor, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("Size", this.m_Controller.CurrentCondition.IsSize, this.m_Controller.CurrentCondition.IsOutputDetail);
            // SokoCode also needs ZaikoKanri set to RevOnOffType.ON, so with that option off it
            // stays disabled even in detail mode.
            this.UpdateItem("SokoCode", this.m_Controller.CurrentCondition.IsSokoCode, (this.SysInfo.ZaikoKanri == RevOnOffType.ON) && this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("JuchuTaniKubun", this.m_Controller.CurrentCondition.IsJuchuTaniKubun, this.m_Controller.CurrentCondition.IsOutputDetail);
            // This guard must match the one in CreateOutputItemCollection, since the lot keys are
            // not in the list otherwise.
            if(this.SysInfo.LotOption == OnOffType.ON)
            {
                this.UpdateItem("JuchuLotNo", this.m_Controller.CurrentCondition.IsJuchuLotNo, this.m_Controller.CurrentCondition.IsOutputDetail);
                this.UpdateItem("JuchuLotYukoKigen", this.m_Controller.CurrentCondition.IsJuchuLotYukoKigen, this.m_Controller.CurrentCondition.IsOutputDetail);
            }
            this.UpdateItem("JuchuIrisu", this.m_Controller.CurrentCondition.IsJuchuIrisu, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("JuchuHakosu", this.m_Controller.CurrentCondition.IsJuchuHakosu, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("JuchuSuryo", this.m_Controller.CurrentCondition.IsJuchuSuryo, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("JuchuTani", this.m_Controller.CurrentCondition.IsJuchuTani, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("JuchuTaniKubun1Suryo_Tani", this.m_Controller.CurrentCondition.IsJuchuTaniKubun1SuryoTani, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("JuchuTanka", this.m_Controller.CurrentCondition.IsJuchuTanka, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("JuchuKingaku", this.m_Controller.CurrentCondition.IsJuchuKingaku, this.m_Controller.CurrentCondition.IsOutputDetail);
            // GenTanka, Genka, Ararieki and Riekiritsu also need IsArariekiUser. Without it, these
            // four stay disabled whatever the detail setting is.
            this.UpdateItem("GenTanka", this.m_Controller.CurrentCondition.IsGenTanka, this.SysInfo.IsArariekiUser && this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("Genka", this.m_Controller.CurrentCondition.IsGenka, this.SysInfo.IsArariekiUser && this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("Ararieki", this.m_Controller.CurrentCondition.IsArarieki, this.SysInfo.IsArariekiUser && this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("Riekiritsu", this.m_Controller.CurrentCondition.IsRiekiritsu, this.SysInfo.IsArariekiUser && this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("BaiTanka", this.m_Controller.CurrentCondition.IsBaiTanka, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("BaikaKingaku", this.m_Controller.CurrentCondition.IsBaikaKingaku, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("HachuTaniKubun", this.m_Controller.CurrentCondition.IsHachuTaniKubun, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("HachuIrisu", this.m_Controller.CurrentCondition.IsHachuIrisu, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("HachuHakosu", this.m_Controller.CurrentCondition.IsHachuHakosu, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("HachuSuryo", this.m_Controller.CurrentCondition.IsHachuSuryo, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("HachuTani", this.m_Controller.CurrentCondition.IsHachuTani, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("HachuTaniKubun1Suryo_Tani", this.m_Controller.CurrentCondition.IsHachuTaniKubun1SuryoTani, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("HachuTanka", this.m_Controller.CurrentCondition.IsHachuTanka, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("HachuKingaku", this.m_Controller.CurrentCondition.IsHachuKingaku, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("SyohinKomoku1", this.m_Controller.CurrentCondition.IsSyohinKomoku1, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("SyohinKomoku2", this.m_Controller.CurrentCondition.IsSyohinKomoku2, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("SyohinKomoku3", this.m_Controller.CurrentCondition.IsSyohinKomoku3, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("UriageKomoku1", this.m_Controller.CurrentCondition.IsUriageKomoku1, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("UriageKomoku2", this.m_Controller.CurrentCondition.IsUriageKomoku2, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("UriageKomoku3", this.m_Controller.CurrentCondition.IsUriageKomoku3, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("ShireKomoku1", this.m_Controller.CurrentCondition.IsShireKomoku1, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("ShireKomoku2", this.m_Controller.CurrentCondition.IsShireKomoku2, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("ShireKomoku3", this.m_Controller.CurrentCondition.IsShireKomoku3, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("JuchuBiko", this.m_Controller.CurrentCondition.IsJuchuBiko, this.m_Controller.CurrentCondition.IsOutputDetail);
            this.UpdateItem("HachuBiko", this.m_Controller.CurrentCondition.IsHachuBiko, this.m_Controller.CurrentCondition.IsOutputDetail);
        }

        /// <summary>
        /// 設定値を出力項目をレポートコンテキスト関連オブジェクトに反映する。
        /// </summary>
        private void RetrieveOutputItemValue()
        {
            // Every item's GetItemChecked result is copied back, including items that are
            // currently disabled. Enabled state is not checked here.
            this.m_Controller.CurrentCondition.IsJuchuHachuKubun = this.GetItemChecked("JuchuHachuKubun");
            this.m_Controller.CurrentCondition.IsJuchubi = this.GetItemChecked("Juchubi");
            this.m_Controller.CurrentCondition.IsHachubi = this.GetItemChecked("Hachubi");
            this.m_Controller.CurrentCondition.IsSyoriMei = this.GetItemChecked("SyoriMei");
            this.m_Controller.CurrentCondition.IsDenpyoNo = this.GetItemChecked("DenpyoNo");
            this.m_Controller.CurrentCondition.IsJuchuMaisu = this.GetItemChecked("JuchuMaisu");
            this.m_Controller.CurrentCondition.IsHachuMaisu = this.GetItemChecked("HachuMaisu");
            this.m_Controller.CurrentCondition.IsJuchuNo = this.GetItemChecked("JuchuNo");
            this.m_Controller.CurrentCondition.IsChumonNo = this.GetItemChecked("ChumonNo");
            this.m_Controller.CurrentCondition.IsTokuisakiCode = this.GetItemChecked("TokuisakiCode");
            this.m_Controller.CurrentCondition.IsTokuisakiMei = this.GetItemChecked("TokuisakiMei");
            this.m_Controller.CurrentCondition.IsHachusakiCode = this.GetItemChecked("HachusakiCode");
            this.m_Controller.CurrentCondition.IsHachusakiMei = this.GetItemChecked("HachusakiMei");
            // This reverses the key-to-property mapping in InitializeItemCollection. An item
            // missing from either method would not round-trip between the dialog and the
            // condition.
            this.m_Controller.CurrentCondition.IsJuchuKingakuZeikomi = this.GetItemChecked("JuchuZeikomiGokei");
            this.m_Controller.CurrentCondition.IsHachuKingakuZeikomi = this.GetItemChecked("HachuZeikomiGokei");
            this.m_Controller.CurrentCondition.IsJuchuChokusosakiCode = this.GetItemChecked("JuchuChokusousakiCode");
            this.m_Controller.CurrentCondition.IsJuchuNo2 = this.GetItemChecked("JuchuNo2");
            this.m_Controller.CurrentCondition.IsJuchuTantosyaCode = this.GetItemChecked("JuchuTantousyaCode");
            this.m_Controller.CurrentCondition.IsJuchuBumonCode = this.GetItemChecked("JuchuBumonCode");
            this.m_Controller.CurrentCondition.IsJuchuTekiyoMei = this.GetItemChecked("JuchuTekiyomei");
            this.m_Controller.CurrentCondition.IsJuchuProCode = this.GetItemChecked("JuchuProjectCode");
            this.m_Controller.CurrentCondition.IsHachuChokusosakiCode = this.GetItemChecked("HachuChokusousakiCode");
            this.m_Controller.CurrentCondition.IsChumonNo2 = this.GetItemChecked("ChumonNo2");
            this.m_Controller.CurrentCondition.IsHachuTantosyaCode = this.GetItemChecked("HachuTantousyaCode");
            this.m_Controller.CurrentCondition.IsHachuBumonCode = this.GetItemChecked("HachuBumonCode");
            this.m_Controller.CurrentCondition.IsHachuTekiyoMei = this.GetItemChecked("HachuTekiyomei");
            this.m_Controller.CurrentCondition.IsHachuProCode = this.GetItemChecked("HachuProjectCode");
            this.m_Controller.CurrentCondition.IsFusen = this.GetItemChecked("Fusen");
            this.m_Controller.CurrentCondition.IsSyohinCode = this.GetItemChecked("SyohinCode");
            this.m_Controller.CurrentCondition.IsSyohinMei = this.GetItemChecked("SyohinMei");
            this.m_Controller.CurrentCondition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
            // The key Kikaku maps to IsKikakuKataban.
            this.m_Controller.CurrentCondition.IsKikakuKataban = this.GetItemChecked("Kikaku");
            this.m_Controller.CurrentCondition.IsColor = this.GetItemChecked("Color");
            this.m_Controller.CurrentCondition.IsSize = this.GetItemChecked("Size");
            this.m_Controller.CurrentCondition.IsSokoCode = this.GetItemChecked("SokoCode");
            this.m_Controller.CurrentCondition.IsJuchuTaniKubun = this.GetItemChecked("JuchuTaniKubun");
            // When LotOption is not ON, IsJuchuLotNo and IsJuchuLotYukoKigen are left as they
            // were, because their items don't exist.
            if(this.SysInfo.LotOption == OnOffType.ON)
            {
                this.m_Controller.CurrentCondition.IsJuchuLotNo = this.GetItemChecked("JuchuLotNo");
                this.m_Controller.CurrentCondition.IsJuchuLotYukoKigen = this.GetItemChecked("JuchuLotYukoKigen");
            }
            this.m_Controller.CurrentCondition.IsJuchuIrisu = this.GetItemChecked("JuchuIrisu");
            this.m_Controller.CurrentCondition.IsJuchuHakosu = this.GetItemChecked("JuchuHakosu");
            this.m_Controller.CurrentCondition.IsJuchuSuryo = this.GetItemChecked("JuchuSuryo");
            this.m_Controller.CurrentCondition.IsJuchuTani = this.GetItemChecked("JuchuTani");
            this.m_Controller.CurrentCondition.IsJuchuTaniKubun1SuryoTani = this.GetItemChecked("JuchuTaniKubun1Suryo_Tani");
            this.m_Controller.CurrentCondition.IsJuchuTanka = this.GetItemChecked("JuchuTanka");
            this.m_Controller.CurrentCondition.IsJuchuKingaku = this.GetItemChecked("JuchuKingaku");
            // These flags are written even when IsArariekiUser is false. In that case they hold
            // whatever check the disabled items carry.
            this.m_Controller.CurrentCondition.IsGenTanka = this.GetItemChecked("GenTanka");
            this.m_Controller.CurrentCondition.IsGenka = this.GetItemChecked("Genka");
            this.m_Controller.CurrentCondition.IsArarieki = this.GetItemChecked("Ararieki");
            this.m_Controller.CurrentCondition.IsRiekiritsu = this.GetItemChecked("Riekiritsu");
            this.m_Controller.CurrentCondition.IsBaiTanka = this.GetItemChecked("BaiTanka");
            this.m_Controller.CurrentCondition.IsBaikaKingaku = this.GetItemChecked("BaikaKingaku");
            this.m_Controller.CurrentCondition.IsHachuTaniKubun = this.GetItemChecked("HachuTaniKubun");
            this.m_Controller.CurrentCondition.IsHachuIrisu = this.GetItemChecked("HachuIrisu");
            this.m_Controller.CurrentCondition.IsHachuHakosu = this.GetItemChecked("HachuHakosu");
            this.m_Controller.CurrentCondition.IsHachuSuryo = this.GetItemChecked("HachuSuryo");
            this.m_Controller.CurrentCondition.IsHachuTani = this.GetItemChecked("HachuTani");
            this.m_Controller.CurrentCondition.IsHachuTaniKubun1SuryoTani = this.GetItemChecked("HachuTaniKubun1Suryo_Tani");
            this.m_Controller.CurrentCondition.IsHachuTanka = this.GetItemChecked("HachuTanka");
            this.m_Controller.CurrentCondition.IsHachuKingaku = this.GetItemChecked("HachuKingaku");
            this.m_Controller.CurrentCondition.IsSyohinKomoku1 = this.GetItemChecked("SyohinKomoku1");
            this.m_Controller.CurrentCondition.IsSyohinKomoku2 = this.GetItemChecked("SyohinKomoku2");
            this.m_Controller.CurrentCondition.IsSyohinKomoku3 = this.GetItemChecked("SyohinKomoku3");
            this.m_Controller.CurrentCondition.IsUriageKomoku1 = this.GetItemChecked("UriageKomoku1");
            this.m_Controller.CurrentCondition.IsUriageKomoku2 = this.GetItemChecked("UriageKomoku2");
            this.m_Controller.CurrentCondition.IsUriageKomoku3 = this.GetItemChecked("UriageKomoku3");
            this.m_Controller.CurrentCondition.IsShireKomoku1 = this.GetItemChecked("ShireKomoku1");
            this.m_Controller.CurrentCondition.IsShireKomoku2 = this.GetItemChecked("ShireKomoku2");
            this.m_Controller.CurrentCondition.IsShireKomoku3 = this.GetItemChecked("ShireKomoku3");
            this.m_Controller.CurrentCondition.IsJuchuBiko = this.GetItemChecked("JuchuBiko");
            this.m_Controller.CurrentCondition.IsHachuBiko = this.GetItemChecked("HachuBiko");
        }

        /// <summary>
        /// 出力項目の指定が正しいか
        /// </summary>
        /// <returns>出力項目の指定が正しければTrue</returns>
        private bool ValidateItem()
        {
            // 最低でも一つは出力Onにしなければいけない
            if(this.CheckedItems == null || this.CheckedItems.Count(item => item.Enabled) == 0)
            {
                // Only checked items that are enabled count toward the rule. For example, with
                // detail off and only SyohinCode checked, the checked list holds one disabled
                // item, the count is 0, and this warning appears with the client caption as its
                // title.
                UITools.TormetoMessageBox.ShowExclamation(this, "出力項目の指定が正しくありません。", this.m_Controller.ClientInfo.Caption);
                // Returning false makes ClickOkButton reset DialogResult and skip both
                // base.ClickOkButton and the write-back.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 明細出力の表示非表示切り替え時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxOutputDetail_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox's new state decides whether every detail item is enabled. The first
            // group is not touched, except JuchuHachuKubun.
            bool visable = this.CheckBoxOutputDetail.Checked;
            // This two-argument form passes only the enabled value, so the items' check marks are
            // not touched here.
            this.UpdateItem("JuchuHachuKubun", visable);
            this.UpdateItem("SyohinCode", visable);
            this.UpdateItem("SyohinMei", visable);
            this.UpdateItem("SyohinMei2", visable);
            this.UpdateItem("Kikaku", visable);
            this.UpdateItem("Color", visable);
            this.UpdateItem("Size", visable);
            // Same conditions as in InitializeItemCollection, with the checkbox in place of
            // IsOutputDetail. For example, ZaikoKanri off with the checkbox on gives false.
            this.UpdateItem("SokoCode", (this.SysInfo.ZaikoKanri == RevOnOffType.ON) && visable);
            this.UpdateItem("JuchuTaniKubun", visable);
            // The lot keys exist only under LotOption ON, so they are toggled only then.
            if(this.SysInfo.LotOption == OnOffType.ON)
            {
                this.UpdateItem("JuchuLotNo", visable);
                this.UpdateItem("JuchuLotYukoKigen", visable);
            }
            this.UpdateItem("JuchuIrisu", visable);
            this.UpdateItem("JuchuHakosu", visable);
            this.UpdateItem("JuchuSuryo", visable);
            this.UpdateItem("JuchuTani", visable);
            this.UpdateItem("JuchuTaniKubun1Suryo_Tani", visable);
            this.UpdateItem("JuchuTanka", visable);
            this.UpdateItem("JuchuKingaku", visable);
            // The gross-profit items also require IsArariekiUser, so turning detail on doesn't
            // enable them for other users.
            this.UpdateItem("GenTanka", this.SysInfo.IsArariekiUser && visable);
            this.UpdateItem("Genka", this.SysInfo.IsArariekiUser && visable);
            this.UpdateItem("Ararieki", this.SysInfo.IsArariekiUser && visable);
            this.UpdateItem("Riekiritsu", this.SysInfo.IsArariekiUser && visable);
            this.UpdateItem("BaiTanka", visable);
            this.UpdateItem("BaikaKingaku", visable);
            this.UpdateItem("HachuTaniKubun", visable);
            this.UpdateItem("HachuIrisu", visable);
            this.UpdateItem("HachuHakosu", visable);
            this.UpdateItem("HachuSuryo", visable);
            this.UpdateItem("HachuTani", visable);
            this.UpdateItem("HachuTaniKubun1Suryo_Tani", visable);
            this.UpdateItem("HachuTanka", visable);
            this.UpdateItem("HachuKingaku", visable);
            this.UpdateItem("SyohinKomoku1", visable);
            this.UpdateItem("SyohinKomoku2", visable);
            this.UpdateItem("SyohinKomoku3", visable);
            this.UpdateItem("UriageKomoku1", visable);
            this.UpdateItem("UriageKomoku2", visable);
            this.UpdateItem("UriageKomoku3", visable);
            this.UpdateItem("ShireKomoku1", visable);
            this.UpdateItem("ShireKomoku2", visable);
            this.UpdateItem("ShireKomoku3", visable);
            this.UpdateItem("JuchuBiko", visable);
            this.UpdateItem("HachuBiko", visable);

            // 明細出力OFFの時に商品名２の桁数は無効にする
            this.LabeledNumberBoxSyohinMei2.Enabled = this.GetItemChecked("SyohinMei2") && visable;
        }

        /// <summary>
        /// 明細出力チェックを初期化
        /// </summary>
        private void InitializeOutputDetail()
        {
            // Setting Checked raises CheckedChanged only when the value actually changes. The
            // designer leaves the box unchecked, so when IsOutputDetail is false the handler
            // doesn't run here, and the states from InitializeItemCollection stay as they are.
            this.CheckBoxOutputDetail.Checked = this.m_Controller.CurrentCondition.IsOutputDetail;
        }

        /// <summary>
        /// 明細出力チェックを反映
        /// </summary>
        private void RetrieveOutputDetail()
        {
            // The checkbox state is saved as is. The per-item flags are written separately by
            // RetrieveOutputItemValue.
            this.m_Controller.CurrentCondition.IsOutputDetail = this.CheckBoxOutputDetail.Checked;
        }

        /// <summary>
        /// 商品名２の設定を初期化
        /// </summary>
        private void InitializeSyohinMei2DisplayDigits()
        {
            // The label reuses the same SysInfo name as the SyohinMei2 list caption, passed
            // through ClTool.EscapeUseMnemonic before it is shown.
            this.LabeledNumberBoxSyohinMei2.LabelText = ClTool.EscapeUseMnemonic(this.SysInfo.SyohinMei2Mei);
            // The saved digit count is shown as plain text. Out-of-range text is corrected only
            // when the dialog saves.
            this.LabeledNumberBoxSyohinMei2.NumberText = this.m_Controller.CurrentCondition.SyohinMei2DisplayDigits.ToString();
            // This sets the final enabled state, because it runs after the detail checkbox handler
            // may have set it. The box is enabled only when SyohinMei2 is checked and
            // IsOutputDetail is true.
            this.LabeledNumberBoxSyohinMei2.Enabled = this.GetItemChecked("SyohinMei2") && this.m_Controller.CurrentCondition.IsOutputDetail;
        }

        /// <summary>
        /// 商品名２の設定を反映
        /// </summary>
        private void RetrieveSyohinMei2DisplayDigits()
        {
            // The initial 0 is never used: TryParse overwrites it, and a failed parse replaces it
            // with the maximum.
            int keta = 0;
            // Text that int.TryParse rejects, such as an empty string, letters or a number too big
            // for int like "99999999999", becomes 256 rather than an error.
            if(!int.TryParse(this.LabeledNumberBoxSyohinMei2.NumberText, out keta))
            {
                keta = SYOHINMEI2KETAMAX;
            }

            // The value is clamped into 20..256. For example, "15" saves 20 and "100" saves 100.
            if(keta < SYOHINMEI2KETAMIN)
            {
                this.m_Controller.CurrentCondition.SyohinMei2DisplayDigits = SYOHINMEI2KETAMIN;
            }
            else if(SYOHINMEI2KETAMAX < keta)
            {
                // For example, "300" saves 256.
                this.m_Controller.CurrentCondition.SyohinMei2DisplayDigits = SYOHINMEI2KETAMAX;
            }
            else
            {
                // Values from 20 to 256 inclusive are stored unchanged.
                this.m_Controller.CurrentCondition.SyohinMei2DisplayDigits = keta;
            }
        }
    }
}
