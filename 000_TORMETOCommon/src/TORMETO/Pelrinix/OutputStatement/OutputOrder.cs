/*
 * Turns purchase orders (BEOrder) into printable order documents and numbers them when the
 * condition asks for issued numbers. BeginPrintOrderModal walks the orders in list order and gives
 * each one a number. It then builds one header with CreateHeader and a run of rows with
 * CreateRows, and the private Output sends both lists, with the design from DesignName, to the
 * base Output. When numbers were issued and the form output succeeds, the last number used is
 * written back through CPC1100Factory. The condition from the constructor is the only shared
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 注文書を出力します。応用紙・印刷物（PrintType 100 まで）は帳票定義 TORMETO.Pelrinix.S3800.OutputDesign、
    /// 登録された様式（PrintType 101 以上）は様式 RAYH の帳票定義 TORMETO.Pelrinix.RAYH.0.&lt;PrintType - 101&gt;.OutputDesign で、
    /// 一通ごとにページを改めます（見出しに発注伝票・発注先の値、明細行・合計行・終わりの行）。
    /// 番号の付け方が発行番号（BEOrder.DenpyoNoType.Auto）なら、最終印刷伝票No＋１（BEOrderCondition.StartDenpyoNo）から順に番号を付けます。
    /// </summary>
    public class OutputOrder : OutputStatementBase
    {
        /// <summary>正式印刷の設定画面の種類</summary>
        public enum FormalPrintDialogType
        {
            /// <summary>注文書</summary>
            Order = 0,
        }

        /// <summary>
        /// Set once in the constructor and read by every builder, so numbering, options and company
        /// name are the same for all orders of one instance.
        /// </summary>
        private readonly BEOrderCondition m_Condition;

        /// <summary>
        /// 注文書の出力を用意します。
        /// </summary>
        /// <param name="parent">親の画面</param>
        /// <param name="clientInfo">プログラムの情報</param>
        /// <param name="condition">注文書の設定（様式・番号の付け方・印字する項目・自社名）</param>
        /// <param name="header">出力の見出し（出力先のファイルが決まっていれば、そのファイルに出力します）</param>
        /// <param name="printSettingsDialog">印刷設定の画面（印刷の条件を持ちます）</param>
        public OutputOrder(Form parent, ClientProcessInfo clientInfo, BEOrderCondition condition, OutputDocumentHeader header, TormetoPrintSettingsDialog printSettingsDialog)
            : base(parent, clientInfo, header, printSettingsDialog)
        {
            m_Condition = condition;
        }

        /// <summary>
        /// 正式印刷の設定画面を出します。テスト印刷を選んだらテスト用の注文書を出力します。
        /// </summary>
        /// <returns>印刷を続けるなら true、取り消したら false</returns>
        public bool ShowFormalPrintDialog(FormalPrintDialogType type)
        {
            // The dialog's test print previews the sample order with isFormalPrint true.
            return this.ShowFormalPrintDialog(() => this.BeginPrintOrderTest(true));
        }

        /// <summary>
        /// 発注伝票の注文書を一通ずつ出力します。
        /// </summary>
        /// <param name="methodType">出力方法</param>
        /// <param name="dataList">注文書にする発注伝票</param>
        /// <param name="isShowNoData">発注伝票がないとき、そのことを知らせるなら true</param>
        /// <param name="isUpdateSaisyuNo">発行番号を付けて出力したとき、最後の番号を最終印刷伝票No（C1100）に残すなら true</param>
        /// <param name="zeiritsuUchiwakeOutputOrder">税率別内訳の並び（発注の明細は税率を持たないため、内訳の行は出ません）</param>
        public OutputStatementResult BeginPrintOrderModal(OutputMethodType methodType, List<BEOrder> dataList, bool isShowNoData, bool isUpdateSaisyuNo, short zeiritsuUchiwakeOutputOrder)
        {
            // A null or empty list returns NoData before any numbering, so the stored last number
            // is not touched.
            if (dataList == null || dataList.Count == 0)
            {
                if (isShowNoData)
                {
                    TormetoMessageBox.ShowInformation(m_Parent, "対象データがありません。", this.JobName);
                }
                return OutputStatementResult.NoData;
            }
            // no carries the running issued number across the loop, starting at StartDenpyoNo;
            // with manual numbering it is ignored and each order prints its own ChumonNo.
            bool auto = m_Condition.DenpyoNoType == BEOrder.DenpyoNoType.Auto;
            int no = m_Condition.StartDenpyoNo;
            List<OrderHeaderEntity> headers = new List<OrderHeaderEntity>();
            List<OrderRowEntity> rows = new List<OrderRowEntity>();
            foreach (BEOrder data in dataList)
            {
                if (auto)
                {
                    // The number wraps to 1 when it falls outside 1..MaxDenpyoNo: with six digits
                    // and StartDenpyoNo 999999, two orders get 999999 and then 1. A start of 0
                    // also becomes 1.
                    no = no < 1 || no > this.MaxDenpyoNo ? 1 : no;
                }
                headers.Add(this.CreateHeader(data, auto ? no : data.OrderHeader.ChumonNo));
                rows.AddRange(this.CreateRows(data));
                // The increment is skipped after the last order, so no ends equal to the number
                // printed on it, and that value is what gets saved as ChumonsyoSaisyuDenpyoNo.
                if (auto && dataList.Last() != data)
                {
                    no++;
                }
            }
            OutputStatementResult result = this.Output(methodType, headers, rows, false);
            // Only an OKForm result with issued numbers and isUpdateSaisyuNo on writes the last
            // number; every other result leaves the stored number as it was.
            if (result == OutputStatementResult.OKForm && auto && isUpdateSaisyuNo)
            {
                BusinessResult saved = CPC1100Factory.Create().Update(m_Condition.ProgramKey, new BEC1100() { ChumonsyoSaisyuDenpyoNo = no });
                // If saving fails, the error box is shown and Error is returned, even though the
                // documents were already output.
                if (saved.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(m_Parent, saved);
                    return OutputStatementResult.Error;
                }
            }
            return result;
        }

        /// <summary>
        /// 用紙の位置合わせのテスト用の注文書（見本の値）を一通プレビューします。
        /// </summary>
        /// <param name="isFormalPrint">正式印刷の設定（プリンターの位置調整）で出すなら true</param>
        public OutputStatementResult BeginPrintOrderTest(bool isFormalPrint)
        {
            // The fixed placeholder order prints its own ChumonNo rather than an issued number,
            // and nothing is saved afterwards.
            BEOrder sample = new BEOrder();
            sample.OrderHeader.ChumonNo = 99999999;
            sample.OrderHeader.Hachubi = IntDate.Today;
            sample.OrderHeader.Noki = IntDate.Today;
            sample.OrderHeader.HachusakiCode = "9999999999999";
            sample.OrderHeader.HachusakiMei1 = "発注先名１";
            sample.OrderHeader.HachusakiMei2 = "発注先名２";
            sample.OrderTotal.KingakuGokei = 1234567;
            sample.OrderTotal.SotoZeiGokei = 123456;
            sample.OrderDetailList.Add(new BEOrderD() { Gyo = 1, SyohinCode = "9999999999999", SyohinMei = "商品名", KikakuKataban = "規格・型番", Noki = IntDate.Today, Suryo = 1, Tanka = 1234567, Kingaku = 1234567 });
            return this.Output(OutputMethodType.PreviewDialog, new List<OrderHeaderEntity>() { this.CreateHeader(sample, sample.OrderHeader.ChumonNo) },
                this.CreateRows(sample), isFormalPrint);
        }

        /// <summary>出力の名前</summary>
        protected override string JobName
        {
            get { return "注文書"; }
        }

        /// <summary>発行番号の最大（伝票No の桁数による）</summary>
        private int MaxDenpyoNo
        {
            // Six-digit slip numbers, or no system info at all, limit issued numbers to 999999;
            // otherwise the limit is 99999999.
            get { return m_Condition.SysInfo == null || m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Six ? 999999 : 99999999; }
        }

        /// <summary>応用紙・印刷物（印字内容を選べる様式）なら true</summary>
        private bool IsOuyoushi
        {
            // On the configurable sheet (PrintType 100 or below), the due date, supplier code and
            // company name follow their options; registered formats print them regardless.
            get { return m_Condition.PrintType < 101; }
        }

        /// <summary>帳票定義の名前（様式による）</summary>
        private string DesignName
        {
            get
            {
                // PrintType 101 gives TORMETO.Pelrinix.RAYH.0.0.OutputDesign and 102 gives
                // TORMETO.Pelrinix.RAYH.0.1.OutputDesign.
                return this.IsOuyoushi ? "TORMETO.Pelrinix.S3800.OutputDesign"
                    : "TORMETO.Pelrinix.RAYH.0." + (m_Condition.PrintType - 101).ToString() + ".OutputDesign";
            }
        }

        /// <summary>日付を表示の形にします（空なら空）。</summary>
        private string EditDate(IntDate date)
        {
            // Empty dates print blank; other dates use the calendar mode of the output header.
            return date.IsEmpty() ? string.Empty : date.ToDisplayString(m_Header.KoyomiMode, IntDateDisplayStyle.Full);
        }

        /// <summary>一通の注文書の見出しを作ります。</summary>
        private OrderHeaderEntity CreateHeader(BEOrder data, int chumonNo)
        {
            BEOrderH h = data.OrderHeader;
            BEOrderT t = data.OrderTotal;
            bool ouyoushi = this.IsOuyoushi;
            // The headline amount is goods total plus outside tax, with no adjustment term:
            // 1,234,567 + 123,456 gives ￥1,358,023－. The header due date is blank on the
            // configurable sheet when IsNoki is off.
            OrderHeaderEntity header = new OrderHeaderEntity()
            {
                ChumonNo = chumonNo.ToString(),
                Hachubi = this.EditDate(h.Hachubi),
                Noki = !ouyoushi || m_Condition.IsNoki ? this.EditDate(h.Noki) : string.Empty,
                YubinBango = string.IsNullOrEmpty(h.YubinBango) ? string.Empty : "〒" + h.YubinBango,
                Jyusyo1 = h.Jyusyo1,
                Jyusyo2 = h.Jyusyo2,
                TelNo = h.TelNo,
                FAXNo = h.FAXNo,
                Tekiyo = h.Tekiyo,
                ChumonKingaku = "￥" + (t.KingakuGokei + t.SotoZeiGokei).ToString("#,0") + "－",
            };
            if (!ouyoushi || m_Condition.IsHachusakiCode)
            {
                header.HachusakiCode = h.HachusakiCode;
            }
            // A contact person merges both supplier names into the first line, with Trim dropping
            // the space when the second name is empty, and uses 様 by default; otherwise the names
            // print as given with 御中 by default.
            if (m_Condition.IsSenpoTantosya && !string.IsNullOrEmpty(h.SenpoTantosyaMei))
            {
                header.Atena1 = (h.HachusakiMei1 + " " + h.HachusakiMei2).Trim();
                header.Atena2 = h.SenpoTantosyaMei;
                header.Keisyo = string.IsNullOrEmpty(h.Keisyo2) ? "様" : h.Keisyo2;
            }
            else
            {
                header.Atena1 = h.HachusakiMei1;
                header.Atena2 = h.HachusakiMei2;
                header.Keisyo = string.IsNullOrEmpty(h.Keisyo) ? "御中" : h.Keisyo;
            }
            BESyameiDetail syamei = m_Condition.ChumonsyoSyamei;
            // Company name lines need a detail object and, on the configurable sheet,
            // IsCompanyName as well.
            if (syamei != null && (!ouyoushi || m_Condition.IsCompanyName))
            {
                header.Syamei1 = syamei.Syamei1;
                header.Syamei2 = syamei.Syamei2;
                header.Syamei3 = syamei.Syamei3;
                header.Syamei4 = syamei.Syamei4;
                header.Syamei5 = syamei.Syamei5;
            }
            return header;
        }

        /// <summary>一通の注文書の行（明細、合計行、終わりの行）を作ります。</summary>
        private List<OrderRowEntity> CreateRows(BEOrder data)
        {
            List<OrderRowEntity> rows = new List<OrderRowEntity>();
            // The due-date rule is worked out once, so every detail line follows the same choice
            // as the header.
            bool noki = !this.IsOuyoushi || m_Condition.IsNoki;
            foreach (BEOrderD line in data.OrderDetailList.OrderBy(d => d.Gyo))
            {
                // SuryoKeta 3 gives #,0.000, so 12 prints as 12.000, and 0 prints grouped whole
                // numbers. The unit price is taken from the line as stored and shown with up to
                // two decimals.
                string format = line.SuryoKeta > 0 ? "#,0." + new string('0', line.SuryoKeta) : "#,0";
                rows.Add(new OrderRowEntity()
                {
                    RowType = "RowMeisai",
                    SyohinCode = line.SyohinCode,
                    SyohinMei = line.SyohinMei,
                    KikakuKataban = line.KikakuKataban,
                    Noki = noki ? this.EditDate(line.Noki) : string.Empty,
                    Suryo = line.Suryo.ToString(format),
                    Tanka = line.Tanka.ToString("#,0.##"),
                    Kingaku = line.Kingaku.ToString("#,0"),
                });
            }
            BEOrderT t = data.OrderTotal;
            // All three total rows are always added, whatever the format: with K as KingakuGokei,
            // U as inside tax and S as outside tax, subtotal K − U plus tax S + U equals total K +
            // S.
            rows.Add(new OrderRowEntity() { RowType = "RowSyokei", SyohinMei = "小　計", Kingaku = (t.KingakuGokei - t.UchiZeiGokei).ToString("#,0") });
            rows.Add(new OrderRowEntity() { RowType = "RowSyohizei", SyohinMei = "消費税", Kingaku = (t.SotoZeiGokei + t.UchiZeiGokei).ToString("#,0") });
            rows.Add(new OrderRowEntity() { RowType = "RowGokei", SyohinMei = "合　計", Kingaku = (t.KingakuGokei + t.SotoZeiGokei).ToString("#,0") });
            // The end row closes each order's rows, so the flat row list stays grouped in the
            // order of the header list.
            rows.Add(new OrderRowEntity() { RowType = OrderOutputDocument.RowEnd });
            return rows;
        }

        /// <summary>
        /// 注文書を、様式の帳票定義で PDF に出力します（出力先は OutputStatementBase.Output）。
        /// </summary>
        private OutputStatementResult Output(OutputMethodType methodType, List<OrderHeaderEntity> headers, List<OrderRowEntity> rows, bool isFormalPrint)
        {
            // Each call makes a new OrderOutputDocument and passes it with the program key, the
            // design name and both lists to the base Output.
            return this.Output(methodType, m_Condition.ProgramKey, "様式", this.DesignName, new OrderOutputDocument(), headers, rows, isFormalPrint);
        }
    }
}
