/*
 * Lets the user choose which columns a sales and purchase report prints, whether it prints detail
 * rows, and how many digits of the SyohinMei2 field to show, all read from and written back to the
 * controller's CurrentCondition. On load, UpdateItems builds the checked list once, then copies
 * the condition's flags into the list, the detail checkbox and the digits box. While the dialog is
 * open, the detail checkbox turns the row-level items on or off, and the SyohinMei2 item turns the
 * digits box on or off. On OK, the dialog first requires at least one item that is both checked
 * and enabled. It then writes every item's checked state, the detail flag and the clamped digit
 * count back into the same condition object.
 */
namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
    internal class ItemSelectDialog : TORMETO.Pelrinix.UIParts.Dialogs.PelrinixItemSelectDialog
    {
        /// <summary>
        /// Both the source and the destination of every setting: InitializeItemCollection and the
        /// other Initialize methods read CurrentCondition through it, and the Retrieve methods
        /// write back into that same instance, so the caller sees the changes without a return
        /// value.
        /// </summary>
        private readonly TORMETO.Pelrinix.Client.Report.Z4A00.ReportController m_Controller;

        /// <summary>
        /// Set by CreateOutputItemCollection so that UpdateItems adds the list items only once,
        /// even if the load path runs again on the same instance.
        /// </summary>
        private bool m_ItemCreated;

        /// <summary>
        /// Upper bound for the SyohinMei2 digit count, and also the value used when the box text
        /// does not parse. The designer's MaxLimit of 256 on the number box matches it.
        /// </summary>
        private const int SYOHINMEI2KETAMAX = 256;

        /// <summary>
        /// Lower bound for the SyohinMei2 digit count, matching the designer's MinLimit of 20 and
        /// the box's initial text.
        /// </summary>
        private const int SYOHINMEI2KETAMIN = 20;

        /// <summary>
        /// Designer container, released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private TORMETO.Controls.TormetoCheckBox CheckBoxOutputDetail;

        private TORMETO.Controls.TormetoGroupBox GroupBoxOutputKeta;

        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox LabeledNumberBoxSyohinMei2;

        private TORMETO.Controls.TormetoLabel LabelKeta;

        /// <summary>
        /// Reads through the controller on every access, so item labels and the lot, stock and
        /// profit switches always reflect the controller's current SysInfo.
        /// </summary>
        private TORMETO.Pelrinix.BusinessEntity.BESysInfo SysInfo
        {
            get { return m_Controller.SysInfo; }
        }

        /// <summary>
        /// Nothing in InitializeComponent reads m_Controller, so storing it after the controls are
        /// built is enough. The condition itself is only read later, in OnLoad.
        /// </summary>
        public ItemSelectDialog(TORMETO.Pelrinix.Client.Report.Z4A00.ReportController controller)
        {
            InitializeComponent();
            m_Controller = controller;
        }

        /// <summary>
        /// With no current condition, returns before validation and before base.ClickOkButton, so
        /// nothing is written back. The write-back steps run only after validation succeeds and the
        /// base handling has run.
        /// </summary>
        protected override void ClickOkButton()
        {
            if (m_Controller.CurrentCondition == null)
            {
                return;
            }
            if (!ValidateItem())
            {
                // A DialogResult of None keeps the form open after a failed check, so the user can
                // correct the selection in place.
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            base.ClickOkButton();
            RetrieveOutputItemValue();
            RetrieveOutputDetail();
            RetrieveSyohinMei2DisplayDigits();
        }

        /// <summary>
        /// Items and controls are filled before base.OnLoad, so any Load event handlers already see
        /// the populated list and the condition's values.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            UpdateItems();
            base.OnLoad(e);
        }

        /// <summary>
        /// Runs after the form is visible, because focusing a control earlier may have no effect.
        /// It puts the caret on the detail checkbox, which is tab index 0.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            CheckBoxOutputDetail.Focus();
        }

        /// <summary>
        /// Enables the digits box only from the SyohinMei2 item's own checked state. The detail
        /// flag is combined in only by CheckBoxOutputDetail_CheckedChanged and
        /// InitializeSyohinMei2DisplayDigits.
        /// </summary>
        public override void OnCheckedChanged(TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem item)
        {
            if (item.Key == "SyohinMei2")
            {
                LabeledNumberBoxSyohinMei2.Enabled = GetItemChecked("SyohinMei2");
            }
            base.OnCheckedChanged(item);
        }

        /// <summary>
        /// The order matters. The items must exist before InitializeItemCollection and
        /// InitializeSyohinMei2DisplayDigits look them up by key. The items are added before the
        /// null check, so a missing condition throws with the list already filled.
        /// </summary>
        private void UpdateItems()
        {
            if (!m_ItemCreated)
            {
                AddRangeListBoxItems(CreateOutputItemCollection().ToArray());
            }
            if (m_Controller.CurrentCondition == null)
            {
                throw new TORMETO.BaseFramework.TormetoArgumentException("帳票の条件指示がnullです。");
            }
            InitializeItemCollection();
            InitializeOutputDetail();
            InitializeSyohinMei2DisplayDigits();
        }

        /// <summary>
        /// Builds the list in display order. Each key is the lookup string that every other method
        /// in this class uses, and the keys do not always match the condition property names:
        /// "UriageZeikomiGokei" maps to IsUriageKingakuZeikomi, "Kikaku" to IsKikakuKataban, and
        /// "ChokusousakiCode" to IsChokusosakiCode. Several labels come from SysInfo name
        /// properties, so their text depends on system settings.
        /// </summary>
        private System.Collections.Generic.List<TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // Raised before any item is built, so the guard in UpdateItems holds even if a SysInfo
            // read below throws.
            m_ItemCreated = true;
            var items = new System.Collections.Generic.List<TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem>();
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageShireKubun", "売上仕入区分"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Uriagebi", "売上日"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Shirebi", "仕入日"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SyoriMei", "処理名"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("DenpyoNo", "伝票No"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageMaisu", "売伝数"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireMaisu", "仕伝数"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageNo", "売伝No"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireNo", "仕伝No"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("TokuisakiCode", "得意先コード"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("TokuisakiMei", "得意先名"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShiresakiCode", "仕入先コード"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShiresakiMei", "仕入先名"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageZeikomiGokei", "売上金額(税込)"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireZeikomiGokei", "仕入金額(税込)"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SeikyusakiCode", "請求先コード"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SeikyusakiMei", "請求先名"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("BunruiCode", "分類コード"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("DenpyoKubun", "伝票区分"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ChokusousakiCode", "直送先コード"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageNo2", "売上 " + SysInfo.UriageNo2Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageTantousyaCode", "売上 担当者"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageBumonCode", "売上 部門"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageTekiyomei", "売上 摘要"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageProjectCode", "売上 " + SysInfo.ProjectMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireNo2", "仕入 " + SysInfo.ShireNo2Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireTantousyaCode", "仕入 担当者"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireBumonCode", "仕入 部門"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireTekiyomei", "仕入 摘要"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireProjectCode", "仕入 " + SysInfo.ProjectMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Fusen", "フセン"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SyohinCode", "商品コード"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SyohinMei", "商品名"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SyohinMei2", SysInfo.SyohinMei2Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Kikaku", SysInfo.KikakuMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Color", SysInfo.ColorMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Size", SysInfo.SizeMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SokoCode", "倉庫"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageTaniKubun", "売上単位区分"));
            // The four lot items exist only when LotOption is On. Every other method that touches
            // them checks the same flag, so with the option Off those keys are never looked up.
            if (SysInfo.LotOption == TORMETO.Pelrinix.BusinessEntity.OnOffType.On)
            {
                items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageLotNo", "売上ロットNo"));
                items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageLotYukoKigen", "売上ロット期限"));
            }
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageIrisu", "売上" + SysInfo.IrisuMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageHakosu", "売上" + SysInfo.HakosuMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageSuryo", "売上数量"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageTani", "売上" + SysInfo.TaniMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageTaniKubun1Suryo_Tani", "売上" + SysInfo.TaniKubun1Mei + "数量・" + SysInfo.TaniMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageTanka", "売上単価"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageKingaku", "売上金額"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("GenTanka", "原単価"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Genka", "原価"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Ararieki", "粗利益"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("Riekiritsu", "利益率"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("BaiTanka", "売単価"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("BaikaKingaku", "売価金額"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireTaniKubun", "仕入単位区分"));
            if (SysInfo.LotOption == TORMETO.Pelrinix.BusinessEntity.OnOffType.On)
            {
                items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireLotNo", "仕入ロットNo"));
                items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireLotYukoKigen", "仕入ロット期限"));
            }
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireIrisu", "仕入" + SysInfo.IrisuMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireHakosu", "仕入" + SysInfo.HakosuMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireSuryo", "仕入数量"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireTani", "仕入" + SysInfo.TaniMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireTaniKubun1Suryo_Tani", "仕入" + SysInfo.TaniKubun1Mei + "数量・" + SysInfo.TaniMei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireTanka", "仕入単価"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireKingaku", "仕入金額"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SyohinKomoku1", SysInfo.SyohinKomoku1Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SyohinKomoku2", SysInfo.SyohinKomoku2Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("SyohinKomoku3", SysInfo.SyohinKomoku3Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageKomoku1", SysInfo.UriageKomoku1Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageKomoku2", SysInfo.UriageKomoku2Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageKomoku3", SysInfo.UriageKomoku3Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireKomoku1", SysInfo.ShireKomoku1Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireKomoku2", SysInfo.ShireKomoku2Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireKomoku3", SysInfo.ShireKomoku3Mei));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("UriageBiko", "売上備考"));
            items.Add(new TORMETO.Pelrinix.UIParts.ListBox.PelrinixListBoxItem("ShireBiko", "仕入備考"));
            return items;
        }

        /// <summary>
        /// For each item, passes the condition's stored flag plus a second boolean that
        /// CheckBoxOutputDetail_CheckedChanged recomputes with the same expressions for the same
        /// keys. Header items get a constant true. UriageShireKubun and all line-level items get
        /// the detail flag, in some cases combined with a SysInfo switch.
        /// </summary>
        private void InitializeItemCollection()
        {
            var condition = m_Controller.CurrentCondition;
            bool detail = condition.IsOutputDetail;
            UpdateItem("UriageShireKubun", condition.IsUriageShireKubun, detail);
            UpdateItem("Uriagebi", condition.IsUriagebi, true);
            UpdateItem("Shirebi", condition.IsShirebi, true);
            UpdateItem("SyoriMei", condition.IsSyoriMei, true);
            UpdateItem("DenpyoNo", condition.IsDenpyoNo, true);
            UpdateItem("UriageMaisu", condition.IsUriageMaisu, true);
            UpdateItem("ShireMaisu", condition.IsShireMaisu, true);
            UpdateItem("UriageNo", condition.IsUriageNo, true);
            UpdateItem("ShireNo", condition.IsShireNo, true);
            UpdateItem("TokuisakiCode", condition.IsTokuisakiCode, true);
            UpdateItem("TokuisakiMei", condition.IsTokuisakiMei, true);
            UpdateItem("ShiresakiCode", condition.IsShiresakiCode, true);
            UpdateItem("ShiresakiMei", condition.IsShiresakiMei, true);
            UpdateItem("UriageZeikomiGokei", condition.IsUriageKingakuZeikomi, true);
            UpdateItem("ShireZeikomiGokei", condition.IsShireKingakuZeikomi, true);
            UpdateItem("SeikyusakiCode", condition.IsSeikyusakiCode, true);
            UpdateItem("SeikyusakiMei", condition.IsSeikyusakiMei, true);
            UpdateItem("BunruiCode", condition.IsBunruiCode, true);
            UpdateItem("DenpyoKubun", condition.IsDenpyoKubun, true);
            UpdateItem("ChokusousakiCode", condition.IsChokusosakiCode, true);
            UpdateItem("UriageNo2", condition.IsUriageNo2, true);
            UpdateItem("UriageTantousyaCode", condition.IsUriageTantosyaCode, true);
            UpdateItem("UriageBumonCode", condition.IsUriageBumonCode, true);
            UpdateItem("UriageTekiyomei", condition.IsUriageTekiyoMei, true);
            UpdateItem("UriageProjectCode", condition.IsUriageProCode, true);
            UpdateItem("ShireNo2", condition.IsShireNo2, true);
            UpdateItem("ShireTantousyaCode", condition.IsShireTantosyaCode, true);
            UpdateItem("ShireBumonCode", condition.IsShireBumonCode, true);
            UpdateItem("ShireTekiyomei", condition.IsShireTekiyoMei, true);
            UpdateItem("ShireProjectCode", condition.IsShireProCode, true);
            UpdateItem("Fusen", condition.IsFusen, true);
            UpdateItem("SyohinCode", condition.IsSyohinCode, detail);
            UpdateItem("SyohinMei", condition.IsSyohinMei, detail);
            UpdateItem("SyohinMei2", condition.IsSyohinMei2, detail);
            UpdateItem("Kikaku", condition.IsKikakuKataban, detail);
            UpdateItem("Color", condition.IsColor, detail);
            UpdateItem("Size", condition.IsSize, detail);
            // The warehouse item needs both ZaikoKanri On and detail. For example, with detail
            // true but ZaikoKanri not On, the second argument is false.
            UpdateItem("SokoCode", condition.IsSokoCode, SysInfo.ZaikoKanri == TORMETO.Pelrinix.BusinessEntity.RevOnOffType.On && detail);
            UpdateItem("UriageTaniKubun", condition.IsUriageTaniKubun, detail);
            if (SysInfo.LotOption == TORMETO.Pelrinix.BusinessEntity.OnOffType.On)
            {
                UpdateItem("UriageLotNo", condition.IsUriageLotNo, detail);
                UpdateItem("UriageLotYukoKigen", condition.IsUriageLotYukoKigen, detail);
            }
            UpdateItem("UriageIrisu", condition.IsUriageIrisu, detail);
            UpdateItem("UriageHakosu", condition.IsUriageHakosu, detail);
            UpdateItem("UriageSuryo", condition.IsUriageSuryo, detail);
            UpdateItem("UriageTani", condition.IsUriageTani, detail);
            UpdateItem("UriageTaniKubun1Suryo_Tani", condition.IsUriageTaniKubun1SuryoTani, detail);
            UpdateItem("UriageTanka", condition.IsUriageTanka, detail);
            UpdateItem("UriageKingaku", condition.IsUriageKingaku, detail);
            // The four cost and profit items need IsArariekiUser as well as detail. With
            // IsArariekiUser true and detail false, all four receive false, as they do whenever
            // IsArariekiUser is false.
            UpdateItem("GenTanka", condition.IsGenTanka, SysInfo.IsArariekiUser && detail);
            UpdateItem("Genka", condition.IsGenka, SysInfo.IsArariekiUser && detail);
            UpdateItem("Ararieki", condition.IsArarieki, SysInfo.IsArariekiUser && detail);
            UpdateItem("Riekiritsu", condition.IsRiekiritsu, SysInfo.IsArariekiUser && detail);
            UpdateItem("BaiTanka", condition.IsBaiTanka, detail);
            UpdateItem("BaikaKingaku", condition.IsBaikaKingaku, detail);
            UpdateItem("ShireTaniKubun", condition.IsShireTaniKubun, detail);
            if (SysInfo.LotOption == TORMETO.Pelrinix.BusinessEntity.OnOffType.On)
            {
                UpdateItem("ShireLotNo", condition.IsShireLotNo, detail);
                UpdateItem("ShireLotYukoKigen", condition.IsShireLotYukoKigen, detail);
            }
            UpdateItem("ShireIrisu", condition.IsShireIrisu, detail);
            UpdateItem("ShireHakosu", condition.IsShireHakosu, detail);
            UpdateItem("ShireSuryo", condition.IsShireSuryo, detail);
            UpdateItem("ShireTani", condition.IsShireTani, detail);
            UpdateItem("ShireTaniKubun1Suryo_Tani", condition.IsShireTaniKubun1SuryoTani, detail);
            UpdateItem("ShireTanka", condition.IsShireTanka, detail);
            UpdateItem("ShireKingaku", condition.IsShireKingaku, detail);
            UpdateItem("SyohinKomoku1", condition.IsSyohinKomoku1, detail);
            UpdateItem("SyohinKomoku2", condition.IsSyohinKomoku2, detail);
            UpdateItem("SyohinKomoku3", condition.IsSyohinKomoku3, detail);
            UpdateItem("UriageKomoku1", condition.IsUriageKomoku1, detail);
            UpdateItem("UriageKomoku2", condition.IsUriageKomoku2, detail);
            UpdateItem("UriageKomoku3", condition.IsUriageKomoku3, detail);
            UpdateItem("ShireKomoku1", condition.IsShireKomoku1, detail);
            UpdateItem("ShireKomoku2", condition.IsShireKomoku2, detail);
            UpdateItem("ShireKomoku3", condition.IsShireKomoku3, detail);
            UpdateItem("UriageBiko", condition.IsUriageBiko, detail);
            UpdateItem("ShireBiko", condition.IsShireBiko, detail);
        }

        /// <summary>
        /// Copies each item's checked state into the condition, whether or not the item is enabled,
        /// so a checked but disabled line item still stores true. The validation step counts only
        /// enabled items.
        /// </summary>
        private void RetrieveOutputItemValue()
        {
            var condition = m_Controller.CurrentCondition;
            condition.IsUriageShireKubun = GetItemChecked("UriageShireKubun");
            condition.IsUriagebi = GetItemChecked("Uriagebi");
            condition.IsShirebi = GetItemChecked("Shirebi");
            condition.IsSyoriMei = GetItemChecked("SyoriMei");
            condition.IsDenpyoNo = GetItemChecked("DenpyoNo");
            condition.IsUriageMaisu = GetItemChecked("UriageMaisu");
            condition.IsShireMaisu = GetItemChecked("ShireMaisu");
            condition.IsUriageNo = GetItemChecked("UriageNo");
            condition.IsShireNo = GetItemChecked("ShireNo");
            condition.IsTokuisakiCode = GetItemChecked("TokuisakiCode");
            condition.IsTokuisakiMei = GetItemChecked("TokuisakiMei");
            condition.IsShiresakiCode = GetItemChecked("ShiresakiCode");
            condition.IsShiresakiMei = GetItemChecked("ShiresakiMei");
            condition.IsUriageKingakuZeikomi = GetItemChecked("UriageZeikomiGokei");
            condition.IsShireKingakuZeikomi = GetItemChecked("ShireZeikomiGokei");
            condition.IsSeikyusakiCode = GetItemChecked("SeikyusakiCode");
            condition.IsSeikyusakiMei = GetItemChecked("SeikyusakiMei");
            condition.IsBunruiCode = GetItemChecked("BunruiCode");
            condition.IsDenpyoKubun = GetItemChecked("DenpyoKubun");
            condition.IsChokusosakiCode = GetItemChecked("ChokusousakiCode");
            condition.IsUriageNo2 = GetItemChecked("UriageNo2");
            condition.IsUriageTantosyaCode = GetItemChecked("UriageTantousyaCode");
            condition.IsUriageBumonCode = GetItemChecked("UriageBumonCode");
            condition.IsUriageTekiyoMei = GetItemChecked("UriageTekiyomei");
            condition.IsUriageProCode = GetItemChecked("UriageProjectCode");
            condition.IsShireNo2 = GetItemChecked("ShireNo2");
            condition.IsShireTantosyaCode = GetItemChecked("ShireTantousyaCode");
            condition.IsShireBumonCode = GetItemChecked("ShireBumonCode");
            condition.IsShireTekiyoMei = GetItemChecked("ShireTekiyomei");
            condition.IsShireProCode = GetItemChecked("ShireProjectCode");
            condition.IsFusen = GetItemChecked("Fusen");
            condition.IsSyohinCode = GetItemChecked("SyohinCode");
            condition.IsSyohinMei = GetItemChecked("SyohinMei");
            condition.IsSyohinMei2 = GetItemChecked("SyohinMei2");
            condition.IsKikakuKataban = GetItemChecked("Kikaku");
            condition.IsColor = GetItemChecked("Color");
            condition.IsSize = GetItemChecked("Size");
            condition.IsSokoCode = GetItemChecked("SokoCode");
            condition.IsUriageTaniKubun = GetItemChecked("UriageTaniKubun");
            // With LotOption Off the lot items were never created, so the four lot flags keep
            // whatever the condition already held.
            if (SysInfo.LotOption == TORMETO.Pelrinix.BusinessEntity.OnOffType.On)
            {
                condition.IsUriageLotNo = GetItemChecked("UriageLotNo");
                condition.IsUriageLotYukoKigen = GetItemChecked("UriageLotYukoKigen");
            }
            condition.IsUriageIrisu = GetItemChecked("UriageIrisu");
            condition.IsUriageHakosu = GetItemChecked("UriageHakosu");
            condition.IsUriageSuryo = GetItemChecked("UriageSuryo");
            condition.IsUriageTani = GetItemChecked("UriageTani");
            condition.IsUriageTaniKubun1SuryoTani = GetItemChecked("UriageTaniKubun1Suryo_Tani");
            condition.IsUriageTanka = GetItemChecked("UriageTanka");
            condition.IsUriageKingaku = GetItemChecked("UriageKingaku");
            condition.IsGenTanka = GetItemChecked("GenTanka");
            condition.IsGenka = GetItemChecked("Genka");
            condition.IsArarieki = GetItemChecked("Ararieki");
            condition.IsRiekiritsu = GetItemChecked("Riekiritsu");
            condition.IsBaiTanka = GetItemChecked("BaiTanka");
            condition.IsBaikaKingaku = GetItemChecked("BaikaKingaku");
            condition.IsShireTaniKubun = GetItemChecked("ShireTaniKubun");
            if (SysInfo.LotOption == TORMETO.Pelrinix.BusinessEntity.OnOffType.On)
            {
                condition.IsShireLotNo = GetItemChecked("ShireLotNo");
                condition.IsShireLotYukoKigen = GetItemChecked("ShireLotYukoKigen");
            }
            condition.IsShireIrisu = GetItemChecked("ShireIrisu");
            condition.IsShireHakosu = GetItemChecked("ShireHakosu");
            condition.IsShireSuryo = GetItemChecked("ShireSuryo");
            condition.IsShireTani = GetItemChecked("ShireTani");
            condition.IsShireTaniKubun1SuryoTani = GetItemChecked("ShireTaniKubun1Suryo_Tani");
            condition.IsShireTanka = GetItemChecked("ShireTanka");
            condition.IsShireKingaku = GetItemChecked("ShireKingaku");
            condition.IsSyohinKomoku1 = GetItemChecked("SyohinKomoku1");
            condition.IsSyohinKomoku2 = GetItemChecked("SyohinKomoku2");
            condition.IsSyohinKomoku3 = GetItemChecked("SyohinKomoku3");
            condition.IsUriageKomoku1 = GetItemChecked("UriageKomoku1");
            condition.IsUriageKomoku2 = GetItemChecked("UriageKomoku2");
            condition.IsUriageKomoku3 = GetItemChecked("UriageKomoku3");
            condition.IsShireKomoku1 = GetItemChecked("ShireKomoku1");
            condition.IsShireKomoku2 = GetItemChecked("ShireKomoku2");
            condition.IsShireKomoku3 = GetItemChecked("ShireKomoku3");
            condition.IsUriageBiko = GetItemChecked("UriageBiko");
            condition.IsShireBiko = GetItemChecked("ShireBiko");
        }

        /// <summary>
        /// Succeeds only when at least one checked item is also enabled. For example, if only Genka
        /// is checked and detail is off, Genka is disabled, the count is 0, and an exclamation box
        /// titled with the client caption appears. A null CheckedItems fails the same way.
        /// </summary>
        private bool ValidateItem()
        {
            if (CheckedItems == null || System.Linq.Enumerable.Count(CheckedItems, item => item.Enabled) == 0)
            {
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(this, "出力項目の指定が正しくありません。", m_Controller.ClientInfo.Caption);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs when the user toggles the checkbox, and also whenever InitializeOutputDetail
        /// assigns a different Checked value. It reapplies the second boolean for UriageShireKubun
        /// and every line-level item with the same rules as InitializeItemCollection. The
        /// non-short-circuit &amp; gives the same result as &amp;&amp; on bools here.
        /// </summary>
        private void CheckBoxOutputDetail_CheckedChanged(object sender, System.EventArgs e)
        {
            bool detail = CheckBoxOutputDetail.Checked;
            UpdateItem("UriageShireKubun", detail);
            UpdateItem("SyohinCode", detail);
            UpdateItem("SyohinMei", detail);
            UpdateItem("SyohinMei2", detail);
            UpdateItem("Kikaku", detail);
            UpdateItem("Color", detail);
            UpdateItem("Size", detail);
            UpdateItem("SokoCode", SysInfo.ZaikoKanri == TORMETO.Pelrinix.BusinessEntity.RevOnOffType.On & detail);
            UpdateItem("UriageTaniKubun", detail);
            if (SysInfo.LotOption == TORMETO.Pelrinix.BusinessEntity.OnOffType.On)
            {
                UpdateItem("UriageLotNo", detail);
                UpdateItem("UriageLotYukoKigen", detail);
            }
            UpdateItem("UriageIrisu", detail);
            UpdateItem("UriageHakosu", detail);
            UpdateItem("UriageSuryo", detail);
            UpdateItem("UriageTani", detail);
            UpdateItem("UriageTaniKubun1Suryo_Tani", detail);
            UpdateItem("UriageTanka", detail);
            UpdateItem("UriageKingaku", detail);
            UpdateItem("GenTanka", SysInfo.IsArariekiUser & detail);
            UpdateItem("Genka", SysInfo.IsArariekiUser & detail);
            UpdateItem("Ararieki", SysInfo.IsArariekiUser & detail);
            UpdateItem("Riekiritsu", SysInfo.IsArariekiUser & detail);
            UpdateItem("BaiTanka", detail);
            UpdateItem("BaikaKingaku", detail);
            UpdateItem("ShireTaniKubun", detail);
            if (SysInfo.LotOption == TORMETO.Pelrinix.BusinessEntity.OnOffType.On)
            {
                UpdateItem("ShireLotNo", detail);
                UpdateItem("ShireLotYukoKigen", detail);
            }
            UpdateItem("ShireIrisu", detail);
            UpdateItem("ShireHakosu", detail);
            UpdateItem("ShireSuryo", detail);
            UpdateItem("ShireTani", detail);
            UpdateItem("ShireTaniKubun1Suryo_Tani", detail);
            UpdateItem("ShireTanka", detail);
            UpdateItem("ShireKingaku", detail);
            UpdateItem("SyohinKomoku1", detail);
            UpdateItem("SyohinKomoku2", detail);
            UpdateItem("SyohinKomoku3", detail);
            UpdateItem("UriageKomoku1", detail);
            UpdateItem("UriageKomoku2", detail);
            UpdateItem("UriageKomoku3", detail);
            UpdateItem("ShireKomoku1", detail);
            UpdateItem("ShireKomoku2", detail);
            UpdateItem("ShireKomoku3", detail);
            UpdateItem("UriageBiko", detail);
            UpdateItem("ShireBiko", detail);
            // Re-applies the rule that the digits box is editable only while SyohinMei2 is checked
            // and detail output is on.
            LabeledNumberBoxSyohinMei2.Enabled = GetItemChecked("SyohinMei2") & detail;
        }

        /// <summary>
        /// Runs after InitializeItemCollection. If this assignment changes the checkbox state, the
        /// CheckedChanged handler recomputes the same enabling values that were just set, so the
        /// two stay consistent.
        /// </summary>
        private void InitializeOutputDetail()
        {
            CheckBoxOutputDetail.Checked = m_Controller.CurrentCondition.IsOutputDetail;
        }

        private void RetrieveOutputDetail()
        {
            m_Controller.CurrentCondition.IsOutputDetail = CheckBoxOutputDetail.Checked;
        }

        /// <summary>
        /// Sets the box label from the system-defined SyohinMei2 name, passed through
        /// ClTool.EscapeUseMnemonic, and loads the stored digit count as text. It needs the items
        /// already created, because GetItemChecked looks up the SyohinMei2 key.
        /// </summary>
        private void InitializeSyohinMei2DisplayDigits()
        {
            LabeledNumberBoxSyohinMei2.LabelText = TORMETO.Pelrinix.ClTools.ClTool.EscapeUseMnemonic(m_Controller.SysInfo.SyohinMei2Mei);
            LabeledNumberBoxSyohinMei2.NumberText = m_Controller.CurrentCondition.SyohinMei2DisplayDigits.ToString();
            LabeledNumberBoxSyohinMei2.Enabled = GetItemChecked("SyohinMei2") && m_Controller.CurrentCondition.IsOutputDetail;
        }

        /// <summary>
        /// Clamps the entered text into the range from SYOHINMEI2KETAMIN to SYOHINMEI2KETAMAX
        /// before storing it. Examples: "100" stores 100, "5" stores 20, "300" stores 256, and
        /// empty or non-numeric text falls back to 256.
        /// </summary>
        private void RetrieveSyohinMei2DisplayDigits()
        {
            int digits;
            if (!int.TryParse(LabeledNumberBoxSyohinMei2.NumberText, out digits))
            {
                digits = SYOHINMEI2KETAMAX;
            }
            if (digits < SYOHINMEI2KETAMIN)
            {
                m_Controller.CurrentCondition.SyohinMei2DisplayDigits = SYOHINMEI2KETAMIN;
                return;
            }
            if (SYOHINMEI2KETAMAX < digits)
            {
                m_Controller.CurrentCondition.SyohinMei2DisplayDigits = SYOHINMEI2KETAMAX;
                return;
            }
            m_Controller.CurrentCondition.SyohinMei2DisplayDigits = digits;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base dialog
        /// release its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reconfigures controls inherited from the base dialog: the group box caption and size,
        /// the checked list's position with MaxItemCount 20, and the button positions. It adds the
        /// detail checkbox above the list and a digits group below it. The number box is limited to
        /// 20 through 256 with at most three characters, which matches the constants. The
        /// checkbox's CheckedChanged is wired here, so the handler exists before OnLoad sets
        /// Checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.CheckBoxOutputDetail = new TORMETO.Controls.TormetoCheckBox();
            this.GroupBoxOutputKeta = new TORMETO.Controls.TormetoGroupBox();
            this.LabeledNumberBoxSyohinMei2 = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.LabelKeta = new TORMETO.Controls.TormetoLabel();
            this.tormetoGroupBox.SuspendLayout();
            this.GroupBoxOutputKeta.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Controls.Add(this.CheckBoxOutputDetail);
            this.tormetoGroupBox.Size = new System.Drawing.Size(253, 379);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            this.tormetoGroupBox.Controls.SetChildIndex(this.CheckBoxOutputDetail, 0);
            this.tormetoGroupBox.Controls.SetChildIndex(this.pelrinixCheckedListBox1, 0);
            // 
            // pelrinixCheckedListBox1
            // 
            this.pelrinixCheckedListBox1.Location = new System.Drawing.Point(9, 41);
            this.pelrinixCheckedListBox1.MaxItemCount = 20;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(229, 324);
            this.pelrinixCheckedListBox1.TabIndex = 1;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(37, 478);
            this.ButtonOK.TabIndex = 2;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(115, 478);
            this.ButtonCancel.TabIndex = 3;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(193, 478);
            this.ButtonHelp.TabIndex = 4;
            // 
            // CheckBoxOutputDetail
            // 
            this.CheckBoxOutputDetail.Location = new System.Drawing.Point(9, 18);
            this.CheckBoxOutputDetail.Name = "CheckBoxOutputDetail";
            this.CheckBoxOutputDetail.Size = new System.Drawing.Size(120, 20);
            this.CheckBoxOutputDetail.TabIndex = 0;
            this.CheckBoxOutputDetail.Text = "明細を出力する";
            this.CheckBoxOutputDetail.UseVisualStyleBackColor = true;
            this.CheckBoxOutputDetail.CheckedChanged += new System.EventHandler(this.CheckBoxOutputDetail_CheckedChanged);
            // 
            // GroupBoxOutputKeta
            // 
            this.GroupBoxOutputKeta.AutoTopMargin = false;
            this.GroupBoxOutputKeta.BottomControl = null;
            this.GroupBoxOutputKeta.Controls.Add(this.LabeledNumberBoxSyohinMei2);
            this.GroupBoxOutputKeta.Controls.Add(this.LabelKeta);
            this.GroupBoxOutputKeta.Location = new System.Drawing.Point(12, 410);
            this.GroupBoxOutputKeta.Name = "GroupBoxOutputKeta";
            this.GroupBoxOutputKeta.Size = new System.Drawing.Size(253, 56);
            this.GroupBoxOutputKeta.TabIndex = 1;
            this.GroupBoxOutputKeta.TabStop = false;
            this.GroupBoxOutputKeta.Text = "出力桁数(&B)";
            // 
            // LabeledNumberBoxSyohinMei2
            // 
            this.LabeledNumberBoxSyohinMei2.LabelText = "商品名２";
            this.LabeledNumberBoxSyohinMei2.Location = new System.Drawing.Point(12, 22);
            this.LabeledNumberBoxSyohinMei2.Margin = new System.Windows.Forms.Padding(0);
            this.LabeledNumberBoxSyohinMei2.MaxLabelLength = 15;
            this.LabeledNumberBoxSyohinMei2.MaxLength = 3;
            this.LabeledNumberBoxSyohinMei2.MaxLimit = new decimal(new int[] { 256, 0, 0, 0 });
            this.LabeledNumberBoxSyohinMei2.MaxTextLength = 10;
            this.LabeledNumberBoxSyohinMei2.MinLimit = new decimal(new int[] { 20, 0, 0, 0 });
            this.LabeledNumberBoxSyohinMei2.Name = "LabeledNumberBoxSyohinMei2";
            this.LabeledNumberBoxSyohinMei2.NumberText = "20";
            this.LabeledNumberBoxSyohinMei2.ProgramName = null;
            this.LabeledNumberBoxSyohinMei2.Size = new System.Drawing.Size(150, 20);
            this.LabeledNumberBoxSyohinMei2.StatusMsg = null;
            this.LabeledNumberBoxSyohinMei2.TabIndex = 0;
            this.LabeledNumberBoxSyohinMei2.ZeroSuppress = false;
            // 
            // LabelKeta
            // 
            this.LabelKeta.Location = new System.Drawing.Point(174, 22);
            this.LabelKeta.MaxTextLength = 11;
            this.LabelKeta.Name = "LabelKeta";
            this.LabelKeta.Size = new System.Drawing.Size(66, 20);
            this.LabelKeta.TabIndex = 1;
            this.LabelKeta.Text = "(20～256)";
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(277, 512);
            this.Controls.Add(this.GroupBoxOutputKeta);
            this.MaxItemCount = 20;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.GroupBoxOutputKeta, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoGroupBox.ResumeLayout(false);
            this.GroupBoxOutputKeta.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
