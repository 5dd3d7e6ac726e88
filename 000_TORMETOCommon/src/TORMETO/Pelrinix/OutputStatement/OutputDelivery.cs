/*
 * Turns sales slips into delivery-note pages and outputs them once for each chosen print type.
 * BeginPrintDeliveryModal checks the input, routes hub delivery elsewhere, stores the breakdown
 * order, runs Refusal, and then loops over the print types. In that loop, CreateEntities builds
 * pages using SetAtesaki, SetSyamei and, on each slip's last page, SetUchiwake, and Output then
 * picks the design named by GetDesignKey. Only BeginPrintDeliveryModal sets the breakdown-order
 * field, so BeginPrintDeliveryTest uses whatever value was stored last, or 0 if none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 納品書を出力します。レイアウトは様式ごとの帳票定義 TORMETO.Pelrinix.H4400.&lt;様式&gt;.OutputDesign で、伝票一枚が一行（RowSlip）、
    /// 明細は一枚に DeliveryOutputEntity.LineCount 行までで、続きは次の一枚です。シリーズ余白なら、様式ごとに続けて出力します。
    /// </summary>
    public class OutputDelivery : OutputStatementBase
    {
        /// <summary>正式印刷の設定画面の種類</summary>
        public enum FormalPrintDialogType
        {
            /// <summary>印刷する帳票だけ</summary>
            OnlyPrintDocument = 0,
        }

        /// <summary>税率ごとの内訳の並び（0：税率の高い順、1：税率の低い順）</summary>
        private short m_ZeiritsuUchiwakeOutputOrder;

        /// <summary>
        /// 納品書の出力を用意します。
        /// </summary>
        /// <param name="parent">親の画面</param>
        /// <param name="clientInfo">プログラムの情報</param>
        /// <param name="condition">納品書の設定と発行の条件</param>
        /// <param name="header">出力の見出し（出力先のファイルが決まっていれば、そのファイルに出力します）</param>
        /// <param name="printSettingsDialog">印刷設定の画面（印刷の条件を持ちます）</param>
        public OutputDelivery(Form parent, ClientProcessInfo clientInfo, BEDeliveryCondition condition, OutputDocumentHeader header, TormetoPrintSettingsDialog printSettingsDialog)
            : base(parent, clientInfo, header, printSettingsDialog)
        {
            // The condition is read by every later step, including refusal checks, page building
            // and design adjustment.
            this.DeliveryCondition = condition;
        }

        /// <summary>納品書の設定と発行の条件</summary>
        public BEDeliveryCondition DeliveryCondition { get; private set; }

        /// <summary>伝票配信ハブへの送付（納品書発行を選んだときに使います）</summary>
        public HubTranSlipDeliveryControllerBase TranSlipDeliveryController { get; set; }

        /// <summary>
        /// 正式印刷の設定画面を出します。テスト印刷を選んだらテスト用の納品書を出力します。
        /// </summary>
        /// <returns>印刷を続けるなら true、取り消したら false</returns>
        public bool ShowFormalPrintDialog(FormalPrintDialogType type)
        {
            // The base dialog receives a callback that previews the test page with isColor false.
            return this.ShowFormalPrintDialog(() => this.BeginPrintDeliveryTest(false));
        }

        /// <summary>
        /// 売上伝票の納品書を出力します。シリーズ余白なら、様式ごとに出力します（PDF は二つ目の様式から名前に様式の番号を付けます）。
        /// 納品書発行（配信）は伝票配信ハブに送ります。
        /// </summary>
        /// <param name="methodType">出力方法</param>
        /// <param name="dataList">納品書にする売上伝票</param>
        /// <param name="isModal">出力が終わるまで待つなら true（この出力はいつも終わるまで待ちます）</param>
        /// <param name="zeiritsuUchiwakeOutputOrder">税率ごとの内訳の並び（0：税率の高い順、1：税率の低い順）</param>
        public OutputStatementResult BeginPrintDeliveryModal(OutputMethodType methodType, List<BEInputSYK> dataList, bool isModal, short zeiritsuUchiwakeOutputOrder)
        {
            // A null or empty list shows a notice and returns NoData before anything is output.
            if (dataList == null || dataList.Count == 0)
            {
                TormetoMessageBox.ShowInformation(m_Parent, "対象データがありません。", this.JobName);
                return OutputStatementResult.NoData;
            }
            // The delivery method builds no pages. It needs an active hub connection and otherwise
            // calls FinishDelivery on the controller; the slips in dataList are not handed to it
            // here.
            if (methodType == OutputMethodType.Delivery)
            {
                if (this.TranSlipDeliveryController == null || !this.TranSlipDeliveryController.ActivatesHubTranSlip)
                {
                    TormetoMessageBox.ShowExclamation(m_Parent, "伝票配信サービスに接続していないため、納品書を配信できません。", this.JobName);
                    return OutputStatementResult.Error;
                }
                this.TranSlipDeliveryController.FinishDelivery();
                return OutputStatementResult.OKForm;
            }

            // This value must be stored before CreateEntities runs, because SetUchiwake reads it
            // while building the last page of each slip.
            m_ZeiritsuUchiwakeOutputOrder = zeiritsuUchiwakeOutputOrder;
            // A non-empty PrintTypeCollection means a series of print types is output in turn.
            // Otherwise a one-item list holding PrintType is used.
            List<short> printTypes = this.DeliveryCondition.PrintTypeCollection != null && this.DeliveryCondition.PrintTypeCollection.Count > 0
                ? this.DeliveryCondition.PrintTypeCollection
                : new List<short>() { this.DeliveryCondition.PrintType };
            // The check covers all print types before any output starts, so a refused condition
            // never leaves a series half printed.
            string refusal = this.Refusal(printTypes);
            if (refusal != null)
            {
                TormetoMessageBox.ShowExclamation(m_Parent, refusal, this.JobName);
                return OutputStatementResult.Error;
            }
            OutputStatementResult result = OutputStatementResult.OKForm;
            // The loop stops at the first result other than OKForm, and the remaining print types
            // are not output.
            for (int i = 0; i < printTypes.Count && result == OutputStatementResult.OKForm; i++)
            {
                if (methodType == OutputMethodType.SplitPDF)
                {
                    foreach (BEInputSYK slip in dataList)
                    {
                        // One output per slip. For slip 123, the suffix is "_123" for the first
                        // type; from the second type on, an underscore and the type number follow,
                        // for example "_123_5".
                        result = this.Output(methodType, printTypes[i], this.CreateEntities(new List<BEInputSYK>() { slip }, printTypes[i]), "_" + slip.InputSYKH.DenpyoNo + (i > 0 ? "_" + printTypes[i] : string.Empty));
                        if (result != OutputStatementResult.OKForm)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // All slips go into one output. The suffix is empty for the first type and "_"
                    // plus the type number for each later type.
                    result = this.Output(methodType, printTypes[i], this.CreateEntities(dataList, printTypes[i]), i > 0 ? "_" + printTypes[i] : string.Empty);
                }
            }
            return result;
        }

        /// <summary>
        /// 様式に書いていない印字の指定なら断りの文を返します：カラーの品名の様式の切り取り線、便利帳票（コンビニ・郵便の払込票）の
        /// 払込票の部分の指定（口座番号・請求先代号・バーコード幅・ラベル印字修正値・フォントサイズ。払込票の部分は用紙に刷ってあり印字しません）。
        /// </summary>
        private string Refusal(List<short> printTypes)
        {
            BEDeliveryCondition c = this.DeliveryCondition;
            // Applies only when the color item-name form is among the chosen types and the detail
            // separator is set to a cut line.
            if (printTypes.Contains((short)BEDelivery.PrintType.ColorHinmei) && c.PrintRowNewCut == BEDelivery.PrintRowType.CutLine)
            {
                return "切り取り線の納品書の様式はないため、明細の区切りは「罫線なし」か「罫線あり」にしてください。";
            }
            // Applies when a convenience-store or postal form is chosen and any transfer-slip
            // setting differs from its default.
            if ((printTypes.Contains((short)BEDelivery.PrintType.Conveni) || printTypes.Contains((short)BEDelivery.PrintType.Postal))
                && (c.KozaNoRight || c.MarkDaiGo || c.AdjustModuleWidth != BEDelivery.AdjustModuleWidth.None || c.ModuleWidth != 0 || c.ClientFontSize != BEDelivery.ClientFontType.Normal))
            {
                return "便利帳票の払込票の部分は印字しないため、口座番号・請求先代号・バーコード幅・ラベル印字修正値・フォントサイズは指定できません。";
            }
            // null means no objection.
            return null;
        }

        /// <summary>品名の様式（カラーも）で明細の「罫線なし」を選んだら、明細の行の間の罫線（最後の行の下のほかの下の線）を消します。</summary>
        protected override void AdjustDesign(OutputDesignLayout layout, string designName)
        {
            // The item-name forms take their separator from PrintRow or PrintRowNewCut. Every
            // other design gets Line, so no borders are removed.
            BEDelivery.PrintRowType row = designName.EndsWith(".H4400.Hinmei.OutputDesign") ? this.DeliveryCondition.PrintRow
                : designName.EndsWith(".H4400.ColorHinmei.OutputDesign") ? this.DeliveryCondition.PrintRowNewCut : BEDelivery.PrintRowType.Line;
            // With LineCount 10, this is "[9]".
            string last = "[" + (DeliveryOutputEntity.LineCount - 1) + "]";
            // Only per-line items, whose names end in a bracketed index, lose their bottom border,
            // and only when NoLine is chosen. For example, "SyohinMei[3]" loses it and
            // "SyohinMei[9]" keeps it, so the last line stays closed.
            foreach (OutputItem item in layout.GetItemCollection(OutputClass.Body).Where(i => row == BEDelivery.PrintRowType.NoLine && i.Name.EndsWith("]") && !i.Name.EndsWith(last)))
            {
                item.BorderBottom = LineStyle.None;
            }
        }

        /// <summary>
        /// 用紙の位置合わせのテスト用の納品書（見本の値）を一枚プレビューします。
        /// </summary>
        /// <param name="isColor">出力先の選択肢の２つ目（カラー）なら true（表題に「カラー」と付けます）</param>
        public OutputStatementResult BeginPrintDeliveryTest(bool isColor)
        {
            BEInputSYK sample = new BEInputSYK();
            sample.InputSYKH.DenpyoNo = 999999;
            sample.InputSYKH.Uriagebi = IntDate.Today;
            sample.InputSYKH.TokuisakiCode = "9999999999999";
            sample.InputSYKH.TokuisakiMei1 = "得意先名１";
            sample.InputSYKH.TokuisakiMei2 = "得意先名２";
            sample.InputSYKH.YubinBango = "999-9999";
            sample.InputSYKH.Jyusyo1 = "住所１";
            sample.InputSYKH.Jyusyo2 = "住所２";
            sample.InputSYKH.TelNo = "99-9999-9999";
            // Exactly LineCount sample lines fill a single page.
            for (short i = 1; i <= DeliveryOutputEntity.LineCount; i++)
            {
                sample.InputSYKM.Add(new BEInputSYKM() { Gyo = i, SyohinCode = "商品コード", SyohinMei = "商品名", Suryo = 999, Tani = "個", Tanka = 99999, Kingaku = 99999999, Biko = "備考" });
            }
            sample.InputSYKT.UriageGokei = 999999999;
            // ActivePrintType is used when it is above 0; otherwise PrintType is used.
            short printType = this.DeliveryCondition.ActivePrintType > 0 ? this.DeliveryCondition.ActivePrintType : this.DeliveryCondition.PrintType;
            // Take(1) keeps one page even when OutputCount repeats the slip.
            List<DeliveryOutputEntity> records = this.CreateEntities(new List<BEInputSYK>() { sample }, printType).Take(1).ToList();
            if (isColor)
            {
                // The title gets "（カラー）" appended.
                records[0].Title += "（カラー）";
            }
            return this.Output(OutputMethodType.Preview, printType, records, string.Empty);
        }

        /// <summary>出力の名前</summary>
        protected override string JobName
        {
            get { return "納品書"; }
        }

        /// <summary>
        /// 伝票の納品書の各枚の印字する値を作ります（部数の分だけ繰り返します）。
        /// </summary>
        private List<DeliveryOutputEntity> CreateEntities(List<BEInputSYK> dataList, short printType)
        {
            BEDeliveryCondition condition = this.DeliveryCondition;
            // The convenience-store and postal forms are always addressed to the customer, never
            // to the direct-delivery destination.
            bool formal = printType == (short)BEDelivery.PrintType.Conveni || printType == (short)BEDelivery.PrintType.Postal;
            List<DeliveryOutputEntity> records = new List<DeliveryOutputEntity>();
            foreach (BEInputSYK slip in dataList)
            {
                BEInputSYKH h = slip.InputSYKH;
                BEInputSYKT t = slip.InputSYKT;
                // This is the number of pages, rounded up. 23 lines give (23+9)/10 = 3 pages. 0
                // lines still give 1 page, so the header prints.
                int pages = Math.Max(1, (slip.InputSYKM.Count + DeliveryOutputEntity.LineCount - 1) / DeliveryOutputEntity.LineCount);
                List<DeliveryOutputEntity> slipRecords = new List<DeliveryOutputEntity>();
                for (int page = 0; page < pages; page++)
                {
                    DeliveryOutputEntity entity = new DeliveryOutputEntity()
                    {
                        RowType = "RowSlip",
                        Title = "納品書",
                        DenpyoNo = condition.IsDenpyoNo ? "No. " + h.DenpyoNo : string.Empty,
                        Uriagebi = h.Uriagebi.IsEmpty() ? string.Empty : h.Uriagebi.ToDisplayString(m_Header.KoyomiMode, IntDateDisplayStyle.Full),
                        Page = pages > 1 ? (page + 1) + "/" + pages : string.Empty,
                        Tekiyo = h.Tekiyo,
                    };
                    this.SetAtesaki(entity, slip, !formal && condition.IsSendChokusosaki);
                    this.SetSyamei(entity);
                    for (int i = 0; i < DeliveryOutputEntity.LineCount; i++)
                    {
                        int index = page * DeliveryOutputEntity.LineCount + i;
                        if (index >= slip.InputSYKM.Count)
                        {
                            break;
                        }
                        BEInputSYKM m = slip.InputSYKM[index];
                        entity.SyohinCode[i] = m.SyohinCode;
                        entity.SyohinMei[i] = m.SyohinMei;
                        // For example, 1234.5 prints as "1,234.5" and 999 as "999". Kingaku uses
                        // "#,0" and so shows no decimals.
                        entity.Suryo[i] = m.Suryo.ToString("#,0.####");
                        entity.Tani[i] = m.Tani;
                        entity.Tanka[i] = m.Tanka.ToString("#,0.####");
                        entity.Kingaku[i] = m.Kingaku.ToString("#,0");
                        // With NoOutput, the note column stays blank while the other columns are
                        // still filled.
                        entity.Biko[i] = condition.OutputBikoNew == MeisaiBikoType.NoOutput ? string.Empty : m.Biko;
                    }
                    // The tax breakdown and totals are filled only on a slip's last page.
                    if (page == pages - 1)
                    {
                        // For example, with UriageGokei 1100, UchiZeiGokei 100 and UchiZeiHosei 0,
                        // the pre-tax total is 1000. With tax-inclusive pricing the tax is 100,
                        // and the printed total is 1100.
                        decimal zeinuki = t.UriageGokei - t.UchiZeiGokei - t.UchiZeiHosei;
                        decimal zei = h.SyohizeiTsuchi == CalcTaxPelrinix.Int ? t.UchiZeiGokei + t.UchiZeiHosei : t.SotoZeiGokei + t.Hosei;
                        this.SetUchiwake(entity, slip);
                        BEPrintTotalCondition total = condition.TotalCondition;
                        // Each total line is printed only when its own flag is on; otherwise it
                        // stays blank.
                        entity.ZeinukiGokei = total.IsSyokei ? "税抜合計 " + zeinuki.ToString("#,0") : string.Empty;
                        entity.Syohizei = total.IsSyohizei ? "消費税 " + zei.ToString("#,0") : string.Empty;
                        entity.ZeikomiGokei = total.IsGokei ? "合計 ￥" + (zeinuki + zei).ToString("#,0") : string.Empty;
                    }
                    slipRecords.Add(entity);
                }
                // Each copy adds the same page instances again. OutputCount 0 or less still yields
                // one copy.
                for (int copy = 0; copy < Math.Max((short)1, condition.OutputCount); copy++)
                {
                    records.AddRange(slipRecords);
                }
            }
            return records;
        }

        /// <summary>
        /// 税率ごとの内訳を入れます。行の税率は税額の税抜の金額に対する割合（内税なら金額から税額を引いたものに対する割合）を
        /// 整数に丸めたもので、税額のない行は内訳に入れません。
        /// </summary>
        private void SetUchiwake(DeliveryOutputEntity entity, BEInputSYK slip)
        {
            // With tax-inclusive pricing, a line's tax base is Kingaku minus Zeigaku; otherwise it
            // is Kingaku.
            bool uchiZei = slip.InputSYKH.SyohizeiTsuchi == CalcTaxPelrinix.Int;
            // Lines with no tax or a zero base are skipped, which also avoids dividing by zero.
            // For example, inclusive Kingaku 6600 with Zeigaku 600 gives base 6000 and rate
            // Round(600×100/6000) = 10. Lines with the same rounded rate are summed together.
            var rates = slip.InputSYKM
                .Where(m => m.Zeigaku != 0 && (uchiZei ? m.Kingaku - m.Zeigaku : m.Kingaku) != 0)
                .Select(m => new { Base = uchiZei ? m.Kingaku - m.Zeigaku : m.Kingaku, m.Zeigaku })
                .GroupBy(m => Math.Round(m.Zeigaku * 100 / m.Base))
                .Select(g => new { Rate = g.Key, Base = g.Sum(m => m.Base), Zei = g.Sum(m => m.Zeigaku) });
            // 1 sorts from the lowest rate up; any other value sorts from the highest rate down.
            rates = m_ZeiritsuUchiwakeOutputOrder == 1 ? rates.OrderBy(r => r.Rate) : rates.OrderByDescending(r => r.Rate);
            int index = 0;
            // At most two rates fit, so a third rate is dropped. Any slot not filled stays empty.
            foreach (var rate in rates.Take(entity.Uchiwake.Length))
            {
                // For example, the text reads "10%対象 6,000 消費税 600".
                entity.Uchiwake[index++] = rate.Rate.ToString("0") + "%対象 " + rate.Base.ToString("#,0") + " 消費税 " + rate.Zei.ToString("#,0");
            }
        }

        /// <summary>あて先（直送なら直送先、でなければ得意先）を入れます。</summary>
        private void SetAtesaki(DeliveryOutputEntity entity, BEInputSYK slip, bool toChokusosaki)
        {
            BEDeliveryCondition condition = this.DeliveryCondition;
            BEInputSYKH h = slip.InputSYKH;
            string tel;
            // The direct-delivery destination is used only when the caller allows it and the slip
            // has a direct-delivery code; otherwise the customer's address is used.
            if (toChokusosaki && !string.IsNullOrEmpty(h.ChokusosakiCode))
            {
                BEChokusosakiCMS c = slip.ChokusosakiCMS;
                entity.AtesakiCode = h.ChokusosakiCode;
                entity.YubinBango = c.cms_mail;
                entity.Jyusyo1 = c.cms_ad1;
                entity.Jyusyo2 = c.cms_ad2;
                entity.Atena1 = c.cms_mei1;
                entity.Atena2 = c.cms_mei2;
                entity.Keisyo = c.cms_keisyo;
                tel = c.cms_tel;
                // When a contact person is named, both name lines are joined into Atena1, and the
                // person's name and honorific take the second line.
                if (condition.IsSenpoTantosya && !string.IsNullOrEmpty(slip.ChokusosakiFMS.fms_mei))
                {
                    entity.Atena1 = (c.cms_mei1 + " " + c.cms_mei2).Trim();
                    entity.Atena2 = slip.ChokusosakiFMS.fms_mei;
                    entity.Keisyo = slip.ChokusosakiFMS.fms_keisyo;
                }
            }
            else
            {
                entity.AtesakiCode = h.TokuisakiCode;
                entity.YubinBango = h.YubinBango;
                entity.Jyusyo1 = h.Jyusyo1;
                entity.Jyusyo2 = h.Jyusyo2;
                entity.Atena1 = h.TokuisakiMei1;
                entity.Atena2 = h.TokuisakiMei2;
                entity.Keisyo = h.Keisyo;
                tel = h.TelNo;
                if (condition.IsSenpoTantosya && !string.IsNullOrEmpty(h.SenpoTantosyaMei))
                {
                    entity.Atena1 = (h.TokuisakiMei1 + " " + h.TokuisakiMei2).Trim();
                    entity.Atena2 = h.SenpoTantosyaMei;
                    entity.Keisyo = h.Keisyo2;
                }
            }
            // When the address setting is off, the postal code and both address lines are cleared.
            // Otherwise a non-empty postal code gets a "〒" prefix.
            if (!condition.IsJyusyo)
            {
                entity.YubinBango = entity.Jyusyo1 = entity.Jyusyo2 = string.Empty;
            }
            else if (!string.IsNullOrEmpty(entity.YubinBango))
            {
                entity.YubinBango = "〒" + entity.YubinBango;
            }
            // The phone number prints with "TEL " only when the setting is on and a number exists.
            entity.Tel = condition.IsTel && !string.IsNullOrEmpty(tel) ? "TEL " + tel : string.Empty;
        }

        /// <summary>
        /// 自社名を入れます。「得意先の設定」は自社名の登録の一つ目、登録の何番目かを選んだらその登録、登録がなければ会社名です。
        /// </summary>
        private void SetSyamei(DeliveryOutputEntity entity)
        {
            BEDeliveryCondition condition = this.DeliveryCondition;
            // With None, all five company-name fields stay blank.
            if (condition.OutputCompanyName == CompNameTypeOutput.None)
            {
                return;
            }
            // Tokuisaki maps to the first registration. Any other choice maps to its distance from
            // Syamei1, so Syamei1 gives 0.
            int index = condition.OutputCompanyName == CompNameTypeOutput.Tokuisaki ? 0 : (int)condition.OutputCompanyName - (int)CompNameTypeOutput.Syamei1;
            // A null registration list is treated as empty, so the code falls through to the
            // company name.
            List<BESyameiDetail> syamei = condition.NohinsyoSyamei ?? new List<BESyameiDetail>();
            // Only when no registration exists at that index does SysInfo's company name fill
            // Syamei1, leaving the other four fields blank.
            if (index >= 0 && index < syamei.Count)
            {
                entity.Syamei1 = syamei[index].Syamei1;
                entity.Syamei2 = syamei[index].Syamei2;
                entity.Syamei3 = syamei[index].Syamei3;
                entity.Syamei4 = syamei[index].Syamei4;
                entity.Syamei5 = syamei[index].Syamei5;
            }
            else if (condition.SysInfo != null)
            {
                entity.Syamei1 = condition.SysInfo.CompanyName;
            }
        }

        /// <summary>
        /// 納品書を、様式の帳票定義で PDF に出力します（出力先は OutputStatementBase.Output。suffix はファイル名の後ろに付けるもの）。
        /// </summary>
        private OutputStatementResult Output(OutputMethodType methodType, short printType, List<DeliveryOutputEntity> records, string suffix)
        {
            // For example, ColorHinmei gives "TORMETO.Pelrinix.H4400.ColorHinmei.OutputDesign",
            // which is one of the names AdjustDesign checks.
            string designName = "TORMETO.Pelrinix." + GetDesignKey(printType) + ".OutputDesign";
            // A new OutputDocument is created for each call.
            return this.Output(methodType, this.DeliveryCondition.ProgramKey, "様式", designName, new OutputDocument(), null, records, false, suffix);
        }

        /// <summary>
        /// 様式の帳票定義の名前の部分です。標準の様式は H4400.&lt;様式の名前&gt;、アドオンは納品書の自由様式（RAY の種類 N、区分 0）の
        /// RAYN.0.&lt;番号&gt; です。
        /// </summary>
        private static string GetDesignKey(short printType)
        {
            // Add-on forms occupy the range from PRINT_FORM_SPECIAL up to PRINT_FORM_TOU, not
            // including TOU. For example, PRINT_FORM_SPECIAL + 3 gives "RAYN.0.3".
            if (printType >= PrintTypeConst.PRINT_FORM_SPECIAL && printType < PrintTypeConst.PRINT_FORM_TOU)
            {
                return "RAYN.0." + (printType - PrintTypeConst.PRINT_FORM_SPECIAL);
            }
            // Any other value uses the BEDelivery.PrintType name. A value that is not a member of
            // that enum turns into its number.
            return "H4400." + ((BEDelivery.PrintType)printType).ToString();
        }
    }
}
