/*
 * Builds the layout changes for the monthly customer sales report from a single condition object
 * that is stored at construction. Column digit widths come from the system digit settings, and
 * some of them have fixed minimums. Which columns and cells are hidden is decided by combining
 * each print checkbox with the detail-output flag and, for some columns, with the system options
 * for stock control, lots and gross profit. The product memo and unit-category-1 items are placed
 * at a left edge found by adding up the widths the editor reports for the columns before them in a
 * fixed order. When the memo is printed in detail output, the edit step widens the page minimum
 * and may seed a column type before the base editor runs. No method here modifies the condition.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Client.Report;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
    /// <summary>得意先月次売上書帳票のレイアウト編集機能を扱います。</summary>
    class LayoutEditorZ4A00 : PelrinixReportLayoutEditor
    {
        /// <summary>帳票条件を取得または設定します。</summary>
        private BEZ4A00Condition m_Condition;

        /// <summary>
        /// <see cref="TORMETO.Pelrinix.Client.Report.Z4A00.LayoutEditorZ4A00"/> クラスのインスタンスを生成します。
        /// </summary>
        /// <param name="condition">帳票条件を指定します。</param>
        public LayoutEditorZ4A00(BEZ4A00Condition condition)
        {
            // Every override reads this condition and its SysInfo without a null check, so a null
            // condition fails with a NullReferenceException at the first override that
            // dereferences it.
            this.m_Condition = condition;
        }

        #region オーバーライド
        /// <summary>
        /// 桁設定を行います。
        /// </summary>
        /// <param name="editor">出力デザイン作成用のビルダを指定します。</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // The slip-number width comes from SykNykDojiDenpyoNoKeta. Def6 gives 6 and any other
            // value gives 8, so an unexpected setting falls to the wider width.
            int denpyoNoKeta = this.m_Condition.SysInfo.SykNykDojiDenpyoNoKeta == DenpyoNoKetaType.Def6 ? 6 : 8;
            // Sales and purchase numbers share one width, taken from DenpyoNoKeta by the same
            // Def6-or-8 rule; ColUriageNo and ColShireNo both use it below.
            int uriageShireNoKeta = this.m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Def6 ? 6 : 8;

            // These four code widths have a floor: the system digit count is used only when it
            // exceeds the minimum, otherwise the minimum stands. Example: BumonKeta 3 gives 4,
            // BumonKeta 7 gives 7, and SyohinKeta 8 gives 10.
            int chokusosakiKeta = this.m_Condition.SysInfo.ChokusosakiKeta > 6 ? this.m_Condition.SysInfo.ChokusosakiKeta : 6;
            int bumonKeta = this.m_Condition.SysInfo.BumonKeta > 4 ? this.m_Condition.SysInfo.BumonKeta : 4;
            int syohinKeta = this.m_Condition.SysInfo.SyohinKeta > 10 ? this.m_Condition.SysInfo.SyohinKeta : 10;
            int tantosyaKeta = this.m_Condition.SysInfo.TantosyaKeta > 6 ? this.m_Condition.SysInfo.TantosyaKeta : 6;

            // Each party column is built from two parts that drop to zero when their print flag is
            // off: the code takes its system digit count plus 2, and the name takes a fixed 40.
            // Example: TokuisakiKeta 8 with code and name both on gives 10 + 40 = 50; name only
            // gives 40; both off gives 0.
            int tokuisakiCodeKeta = this.m_Condition.IsTokuisakiCode ? this.m_Condition.SysInfo.TokuisakiKeta + 2 : 0;
            int tokuisakiMeiKeta = this.m_Condition.IsTokuisakiMei ? 40 : 0;
            int shiresakiCodeKeta = this.m_Condition.IsShiresakiCode ? this.m_Condition.SysInfo.ShireKeta + 2 : 0;
            int shiresakiMeiKeta = this.m_Condition.IsShiresakiMei ? 40 : 0;
            // The billing-party code reuses TokuisakiKeta rather than a separate setting, so its
            // width always matches the customer code width.
            int seikyusakiCodeKeta = this.m_Condition.IsSeikyusakiCode ? this.m_Condition.SysInfo.TokuisakiKeta + 2 : 0;
            int seikyusakiMeiKeta = this.m_Condition.IsSeikyusakiMei ? 40 : 0;

            // Every call in this method passes a pair in which the first value is one more than
            // the second, n + 1 and n. A column added here should keep that pattern to stay
            // consistent with the others.
            editor.SetColumnDigits("ColDenpyoNo", denpyoNoKeta + 1, denpyoNoKeta);
            editor.SetColumnDigits("ColUriageNo", uriageShireNoKeta + 1, uriageShireNoKeta);
            editor.SetColumnDigits("ColShireNo", uriageShireNoKeta + 1, uriageShireNoKeta);
            // For the combined code-and-name columns the pair is built from the sum of both parts,
            // so the 50 from the example above becomes 51 and 50. When both parts are off the pair
            // is 1 and 0, and the column is also listed as invisible.
            editor.SetColumnDigits("ColTokuisaki", tokuisakiCodeKeta + tokuisakiMeiKeta + 1, tokuisakiCodeKeta + tokuisakiMeiKeta);
            editor.SetColumnDigits("ColShiresaki", shiresakiCodeKeta + shiresakiMeiKeta + 1, shiresakiCodeKeta + shiresakiMeiKeta);
            editor.SetColumnDigits("ColSeikyusaki", seikyusakiCodeKeta + seikyusakiMeiKeta + 1, seikyusakiCodeKeta + seikyusakiMeiKeta);
            // The direct-delivery code uses the floored width, so it is at least 6 digits even
            // when the system setting is smaller.
            editor.SetColumnDigits("ColChokusosakiCode", chokusosakiKeta + 1, chokusosakiKeta);

            // Sales and purchase staff columns share one floored width, and the two department
            // columns below do the same.
            editor.SetColumnDigits("ColUriageTantosyaCode", tantosyaKeta + 1, tantosyaKeta);
            editor.SetColumnDigits("ColShireTantosyaCode", tantosyaKeta + 1, tantosyaKeta);

            editor.SetColumnDigits("ColUriageBumonCode", bumonKeta + 1, bumonKeta);
            editor.SetColumnDigits("ColShireBumonCode", bumonKeta + 1, bumonKeta);

            // The product code uses the floored syohinKeta, so a 10-digit minimum applies even
            // when the system allows fewer digits.
            editor.SetColumnDigits("ColSyohinCode", syohinKeta + 1, syohinKeta);

            // Warehouse and lot columns take the system digit counts as they are, with no minimum,
            // unlike the code columns above.
            editor.SetColumnDigits("ColSokoCode", this.m_Condition.SysInfo.SokoKeta + 1, this.m_Condition.SysInfo.SokoKeta);

            // Sales and purchase lot numbers both use LotNoKeta, so the two columns always get the
            // same width.
            editor.SetColumnDigits("ColUriageLotNo", this.m_Condition.SysInfo.LotNoKeta + 1, this.m_Condition.SysInfo.LotNoKeta);
            editor.SetColumnDigits("ColShireLotNo", this.m_Condition.SysInfo.LotNoKeta + 1, this.m_Condition.SysInfo.LotNoKeta);
        }

        /// <summary>
        /// 非表示にする列名を取得します。
        /// </summary>
        /// <returns>非表示にする列名を返します。</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // Collects the names of columns to hide; any column not added stays visible. Each name
            // is added at most once. The list is empty only when every checkbox is on, detail
            // output is selected, and stock control, the lot option and the gross-profit user flag
            // are all on.
            List<string> list = new List<string>();

            // 売上／仕入区分は詳細出力の場合のみ表示
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageShireKubun)
                list.Add("ColUriageShireKubun");

            // 売上日印刷チェック状態
            if (!this.m_Condition.IsUriagebi)
                list.Add("ColUriagebi");

            // 仕入日印刷チェック状態
            if (!this.m_Condition.IsShirebi)
            {
                list.Add("ColShirebi");
            }

            // 処理名印刷チェック状態
            if (!this.m_Condition.IsSyoriMei)
            {
                list.Add("ColSyoriMei");
            }

            // 伝票番号印刷チェック状態
            if (!this.m_Condition.IsDenpyoNo)
            {
                list.Add("ColDenpyoNo");
            }

            // 売上枚数印刷チェック状態
            if (!this.m_Condition.IsUriageMaisu)
            {
                list.Add("ColUriageMaisu");
            }

            // 仕入枚数印刷チェック状態
            if (!this.m_Condition.IsShireMaisu)
            {
                list.Add("ColShireMaisu");
            }

            // 売上№
            if (!this.m_Condition.IsUriageNo)
            {
                list.Add("ColUriageNo");
            }

            // 仕入№
            if (!this.m_Condition.IsShireNo)
            {
                list.Add("ColShireNo");
            }

            // 得意先印刷チェック状態
            if (!this.m_Condition.IsTokuisakiCode && !this.m_Condition.IsTokuisakiMei)
            {
                // The customer column is hidden only when both code and name are off. With either
                // one on, the column stays and its width from SetColumnDigits covers just the
                // enabled part.
                list.Add("ColTokuisaki");
            }

            // 仕入先印刷チェック状態
            if (!this.m_Condition.IsShiresakiCode && !this.m_Condition.IsShiresakiMei)
            {
                list.Add("ColShiresaki");
            }

            // 売上金額印刷チェック状態
            if (!this.m_Condition.IsUriageKingakuZeikomi)
            {
                list.Add("ColUriageKingakuZeikomi");
            }

            // 仕入金額印刷チェック状態
            if (!this.m_Condition.IsShireKingakuZeikomi)
            {
                list.Add("ColShireKingakuZeikomi");
            }

            // 請求先印刷チェック状態
            if (!this.m_Condition.IsSeikyusakiCode && !this.m_Condition.IsSeikyusakiMei)
            {
                // The billing-party column follows the same both-off rule as the customer and
                // supplier columns.
                list.Add("ColSeikyusaki");
            }

            // 分類コード印刷チェック状態
            if (!this.m_Condition.IsBunruiCode)
            {
                list.Add("ColBunruiCode");
            }

            // 伝票区分印刷チェック状態
            if (!this.m_Condition.IsDenpyoKubun)
            {
                list.Add("ColDenpyoKubun");
            }

            // 直送先印刷チェック状態
            if (!this.m_Condition.IsChokusosakiCode)
            {
                list.Add("ColChokusosakiCode");
            }

            // 取引№
            if (!this.m_Condition.IsUriageNo2)
            {
                list.Add("ColUriageNo2");
            }

            // 売上担当者印刷チェック状態
            if (!this.m_Condition.IsUriageTantosyaCode)
            {
                list.Add("ColUriageTantosyaCode");
            }

            // 売上部門印刷チェック状態
            if (!this.m_Condition.IsUriageBumonCode)
            {
                list.Add("ColUriageBumonCode");
            }

            // 売上摘要名印刷チェック状態
            if (!this.m_Condition.IsUriageTekiyoMei)
            {
                list.Add("ColUriageTekiyoMei");
            }

            // 売上プロジェクト印刷チェック状態
            if (!this.m_Condition.IsUriageProCode)
            {
                list.Add("ColUriageProCode");
            }

            // 仕入№２印刷チェック状態
            if (!this.m_Condition.IsShireNo2)
            {
                list.Add("ColShireNo2");
            }

            // 仕入担当者印刷チェック状態
            if (!this.m_Condition.IsShireTantosyaCode)
            {
                list.Add("ColShireTantosyaCode");
            }

            // 仕入部門印刷チェック状態
            if (!this.m_Condition.IsShireBumonCode)
            {
                list.Add("ColShireBumonCode");
            }

            // 仕入摘要名印刷チェック状態
            if (!this.m_Condition.IsShireTekiyoMei)
            {
                list.Add("ColShireTekiyoMei");
            }

            // 仕入プロジェクト印刷チェック状態
            if (!this.m_Condition.IsShireProCode)
            {
                list.Add("ColShireProCode");
            }

            // 付箋印刷チェック状態
            if (!this.m_Condition.IsFusen)
            {
                list.Add("ColFusen");
            }

            // 以下は詳細出力の場合のみ表示
            // 品番印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsSyohinCode)
            {
                // From here on, each column also requires IsOutputDetail, so summary output hides
                // all of them regardless of their own checkbox.
                list.Add("ColSyohinCode");
            }

            // 品名印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsSyohinMei)
            {
                list.Add("ColSyohinMei");
            }

            // 規格型番印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsKikakuKataban)
            {
                list.Add("ColKikakuKataban");
            }

            // 色印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsColor)
            {
                list.Add("ColColor");
            }

            // サイズ印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsSize)
            {
                list.Add("ColSize");
            }

            // 倉庫印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsSokoCode || this.m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // The warehouse column also needs stock control turned on in the system settings.
                // With ZaikoKanri Off it is hidden even when it is checked and detail output is
                // selected.
                list.Add("ColSokoCode");
            }

            // 売上単位区分印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageTaniKubun)
            {
                list.Add("ColUriageTaniKubun");
            }

            // 売上ロットＮｏ印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageLotNo || this.m_Condition.SysInfo.LotOption == OnOffType.Off)
            {
                // Lot-number and expiry columns also need LotOption on. With LotOption Off, all
                // four lot columns (sales and purchase) are hidden.
                list.Add("ColUriageLotNo");
            }

            // 売上有効期限印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageLotYukoKigen || this.m_Condition.SysInfo.LotOption == OnOffType.Off)
            {
                list.Add("ColUriageLotLimit");
            }

            // 売上入数印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageIrisu)
            {
                list.Add("ColUriageIrisu");
            }

            // 売上箱数印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageHakosu)
            {
                list.Add("ColUriageHakosu");
            }

            // 売上数量印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageSuryo)
            {
                list.Add("ColUriageSuryo");
            }

            // 売上単位印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageTani)
            {
                list.Add("ColUriageTani");
            }

            // 売上単位区分１数量単位印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageTaniKubun1SuryoTani)
            {
                // One checkbox governs two columns, quantity and unit, so they always appear or
                // disappear together. The matching caption cell is hidden in GetInvisibleCellNames
                // by the same test.
                list.Add("ColUriageTaniKubun1Suryo");
                list.Add("ColUriageTaniKubun1Tani");
            }

            // 売上単価印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageTanka)
            {
                list.Add("ColUriageTanka");
            }

            // 売上金額印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageKingaku)
            {
                list.Add("ColUriageKingaku");
            }

            // 原単価印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.SysInfo.IsArariekiUser || !this.m_Condition.IsGenTanka)
            {
                // The cost and margin columns also need IsArariekiUser from the system settings.
                // Without it, ColGenTanka, ColGenka, ColArarieki and ColRiekiRitsu stay hidden
                // whatever their checkboxes say.
                list.Add("ColGenTanka");
            }

            // 原価印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.SysInfo.IsArariekiUser || !this.m_Condition.IsGenka)
            {
                list.Add("ColGenka");
            }

            // 粗利印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.SysInfo.IsArariekiUser || !this.m_Condition.IsArarieki)
            {
                list.Add("ColArarieki");
            }

            // 利益率印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.SysInfo.IsArariekiUser || !this.m_Condition.IsRiekiritsu)
            {
                list.Add("ColRiekiRitsu");
            }

            // 売価単価印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsBaiTanka)
            {
                list.Add("ColBaiTanka");
            }

            // 売価金額印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsBaikaKingaku)
            {
                list.Add("ColBaikaKingaku");
            }

            // 仕入単位区分印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireTaniKubun)
            {
                list.Add("ColShireTaniKubun");
            }

            // 仕入ロットＮｏ印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireLotNo || this.m_Condition.SysInfo.LotOption == OnOffType.Off)
            {
                list.Add("ColShireLotNo");
            }

            // 仕入有効期限印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireLotYukoKigen || this.m_Condition.SysInfo.LotOption == OnOffType.Off)
            {
                list.Add("ColShireLotLimit");
            }

            // 仕入入数印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireIrisu)
            {
                list.Add("ColShireIrisu");
            }

            // 仕入箱数印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireHakosu)
            {
                list.Add("ColShireHakosu");
            }

            // 仕入数量印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireSuryo)
            {
                list.Add("ColShireSuryo");
            }

            // 仕入単位印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireTani)
            {
                list.Add("ColShireTani");
            }

            // 仕入単位区分１数量単位印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireTaniKubun1SuryoTani)
            {
                // As on the sales side, the purchase quantity and unit columns for unit category 1
                // share one checkbox and are hidden as a pair.
                list.Add("ColShireTaniKubun1Suryo");
                list.Add("ColShireTaniKubun1Tani");
            }

            // 仕入単価印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireTanka)
            {
                list.Add("ColShireTanka");
            }

            // 仕入金額印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireKingaku)
            {
                list.Add("ColShireKingaku");
            }

            // 品目１印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsSyohinKomoku1)
            {
                list.Add("ColSyohinKomoku1");
            }

            // 品目２印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsSyohinKomoku2)
            {
                list.Add("ColSyohinKomoku2");
            }

            // 品目３印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsSyohinKomoku3)
            {
                list.Add("ColSyohinKomoku3");
            }

            // 売上項目１印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageKomoku1)
            {
                list.Add("ColUriageKomoku1");
            }

            // 売上項目２印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageKomoku2)
            {
                list.Add("ColUriageKomoku2");
            }

            // 売上項目３印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageKomoku3)
            {
                list.Add("ColUriageKomoku3");
            }

            // 仕入項目１印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireKomoku1)
            {
                list.Add("ColShireKomoku1");
            }

            // 仕入項目２印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireKomoku2)
            {
                list.Add("ColShireKomoku2");
            }

            // 仕入項目３印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireKomoku3)
            {
                list.Add("ColShireKomoku3");
            }

            // 売上備考印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageBiko)
            {
                list.Add("ColUriageBiko");
            }

            // 仕入備考印刷チェック状態
            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireBiko)
            {
                list.Add("ColShireBiko");
            }

            // The names are returned in the order they were added.
            return list;
        }

        /// <summary>
        /// 非表示にするセル名を取得します。
        /// </summary>
        /// <returns>非表示にするセル名を返します。</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // Hides single cells, such as captions and second name lines, rather than whole
            // columns.
            List<string> list = new List<string>();

            if (!this.m_Condition.IsTokuisakiMei)
            {
                // The second name cell is hidden whenever the name checkbox is off, even if the
                // code keeps the column itself visible.
                list.Add("TokuisakiMei2");
            }

            if (!this.m_Condition.IsShiresakiMei)
            {
                list.Add("ShiresakiMei2");
            }

            if (!this.m_Condition.IsSeikyusakiMei)
            {
                list.Add("SeikyusakiMei2");
            }

            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsSyohinMei2 ||
                Z4A00Tools.IsHaveColumnAfterSyohinCode(this.m_Condition))
            {
                // The memo caption is also hidden when Z4A00Tools.IsHaveColumnAfterSyohinCode
                // returns true for this condition, so the caption can be hidden while the memo
                // cell stays visible.
                list.Add("SyohinMei2Caption");
            }

            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsSyohinMei2)
            {
                // The memo body cell ignores IsHaveColumnAfterSyohinCode; only detail output and
                // the memo checkbox decide whether it is hidden.
                list.Add("SyohinMei2");
            }

            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsUriageTaniKubun1SuryoTani)
            {
                // The unit-category-1 captions use exactly the test that hides their two columns
                // in GetInvisibleColumnNames, so each caption and its columns stay in step.
                list.Add("UriageTaniKubun1Caption");
            }

            if (!this.m_Condition.IsOutputDetail || !this.m_Condition.IsShireTaniKubun1SuryoTani)
            {
                list.Add("ShireTaniKubun1Caption");
            }

            return list;
        }

        /// <summary>
        /// アイテムを自動調整します。
        /// </summary>
        /// <param name="editor">出力デザイン作成用のビルダを指定します。</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // Moves the memo caption to the summed width of the columns before it. Left is a
            // string, so the float is converted with ToString. The left point is recomputed for
            // each item, and the three calls agree as long as the column widths do not change
            // between them.
            this.GetHeaderItem(editor, "SyohinMei2Caption", "Caption").Left = this.GetLeftPointSyohinMei2(editor).ToString();
            // Both detail row types carry a SyohinMei2 item, and both are moved so the memo lines
            // up with its caption on every row.
            this.GetBodyItem(editor, "SyohinMei2", "RowDefault").Left = this.GetLeftPointSyohinMei2(editor).ToString();
            this.GetBodyItem(editor, "SyohinMei2", "RowDefault_Mei2").Left = this.GetLeftPointSyohinMei2(editor).ToString();

            // Each unit-category-1 caption is placed where its quantity column begins: the sales
            // caption after ColUriageTani and the purchase caption after ColShireTani.
            this.GetHeaderItem(editor, "UriageTaniKubun1Caption", "Caption").Left = this.GetLeftPointUriageTaniKubun1(editor).ToString();
            this.GetHeaderItem(editor, "ShireTaniKubun1Caption", "Caption").Left = this.GetLeftPointShireTaniKubun1(editor).ToString();
        }

        /// <summary>
        /// 帳票のレイアウトを編集します。
        /// </summary>
        /// <param name="editor">出力デザイン作成用のビルダを指定します。</param>
        protected override void OnEdit(OutputDesignLayoutBuilder editor)
        {
            // Without the memo in detail output, no extra work is needed: the base editor runs
            // unchanged and the page minimum width is left alone.
            if (!this.m_Condition.IsSyohinMei2 || !this.m_Condition.IsOutputDetail)
            {
                base.OnEdit(editor);
                return;
            }

            // The memo's right edge is its left point, plus the width of SyohinMei2DisplayDigits
            // at the memo font size, plus its left padding. Example: left 300, text width 120 and
            // padding 2 give 422.
            float right2 = this.GetLeftPointSyohinMei2(editor) + editor.GetWidthFromDigits(this.m_Condition.SyohinMei2DisplayDigits, this.GetFontSizeSyohinMei2(editor)) +
                this.GetPaddingLeftSyohinMei2(editor);
            // The page MinWidth can only grow here. With 422 computed, a MinWidth of 400 becomes
            // 422 while 500 stays 500, so the page minimum always reaches at least the memo's
            // right edge.
            editor.Page.MinWidth = editor.Page.MinWidth > right2 ? editor.Page.MinWidth : right2;

            // A ColSyohinMei2 column type is added only when the collection is empty; a collection
            // that already has entries is left as it is.
            if (editor.ColumnTypes.Count == 0)
            {
                editor.ColumnTypes.Add(new ColumnType("ColSyohinMei2"));
            }

            // The base edit runs after the width and column-type changes, so it works with both.
            base.OnEdit(editor);
        }
        #endregion

        /// <summary>
        /// 明細フィールドの属性を取得します。
        /// </summary>
        /// <param name="editor">編集用インスタンスを指定します。</param>
        /// <param name="itemName">アイテム名を指定します。</param>
        /// <param name="rowType">行の種類を指定します。</param>
        /// <returns>指定したアイテム名のアイテムを返します。</returns>
        private OutputItem GetBodyItem(OutputDesignLayoutBuilder editor, string itemName, string rowType)
        {
            // Enumerable.First throws InvalidOperationException when no body item has this name
            // and row type, so every pair passed in must exist in the layout. When several items
            // match, the first in collection order is returned.
            return editor.BodyItems.First(item => item.Name == itemName && item.RowType == rowType);
        }

        /// <summary>
        /// ヘッダフィールドの属性を取得します。
        /// </summary>
        /// <param name="editor">編集用インスタンスを指定します。</param>
        /// <param name="itemName">アイテム名を指定します。</param>
        /// <param name="rowType">行の種類を指定します。</param>
        /// <returns>指定したアイテム名のアイテムを返します。</returns>
        private OutputItem GetHeaderItem(OutputDesignLayoutBuilder editor, string itemName, string rowType)
        {
            // Performs the same lookup over header items and throws the same exception when
            // nothing matches.
            return editor.HeaderItems.First(item => item.Name == itemName && item.RowType == rowType);
        }

        /// <summary>
        /// 品名Ｍｅｍｏの左座標を取得します。
        /// </summary>
        /// <param name="editor">編集用インスタンスを指定します。</param>
        /// <returns>品名Ｍｅｍｏの左座標を返します。</returns>
        private float GetLeftPointSyohinMei2(OutputDesignLayoutBuilder editor)
        {
            // The left point is the plain sum of the widths the editor reports for the columns
            // before the memo, ending at ColSyohinCode, so the memo starts where the product code
            // column ends. The sums here and in the two methods below follow the same column run,
            // so a column added to that run has to be added to all three to keep the items
            // aligned.
            return editor.GetColumnWidth("ColUriageShireKubun")
                + editor.GetColumnWidth("ColUriagebi")
                + editor.GetColumnWidth("ColShirebi")
                + editor.GetColumnWidth("ColSyoriMei")
                + editor.GetColumnWidth("ColDenpyoNo")
                + editor.GetColumnWidth("ColUriageMaisu")
                + editor.GetColumnWidth("ColShireMaisu")
                + editor.GetColumnWidth("ColUriageNo")
                + editor.GetColumnWidth("ColShireNo")
                + editor.GetColumnWidth("ColTokuisaki")
                + editor.GetColumnWidth("ColShiresaki")
                + editor.GetColumnWidth("ColUriageKingakuZeikomi")
                + editor.GetColumnWidth("ColShireKingakuZeikomi")
                + editor.GetColumnWidth("ColSeikyusaki")
                + editor.GetColumnWidth("ColBunruiCode")
                + editor.GetColumnWidth("ColDenpyoKubun")
                + editor.GetColumnWidth("ColChokusosakiCode")
                + editor.GetColumnWidth("ColUriageNo2")
                + editor.GetColumnWidth("ColUriageTantosyaCode")
                + editor.GetColumnWidth("ColUriageBumonCode")
                + editor.GetColumnWidth("ColUriageTekiyoMei")
                + editor.GetColumnWidth("ColUriageProCode")
                + editor.GetColumnWidth("ColShireNo2")
                + editor.GetColumnWidth("ColShireTantosyaCode")
                + editor.GetColumnWidth("ColShireBumonCode")
                + editor.GetColumnWidth("ColShireTekiyoMei")
                + editor.GetColumnWidth("ColShireProCode")
                + editor.GetColumnWidth("ColFusen")
                + editor.GetColumnWidth("ColSyohinCode");
        }

        /// <summary>
        /// 売上単位区分１の左座標を取得します。
        /// </summary>
        /// <param name="editor">編集用インスタンスを指定します。</param>
        /// <returns>売上単位区分１の左座標を返します。</returns>
        private float GetLeftPointUriageTaniKubun1(OutputDesignLayoutBuilder editor)
        {
            // Extends the memo sum through the product detail, lot and sales quantity columns,
            // ending at ColUriageTani, so the caption lands where ColUriageTaniKubun1Suryo starts.
            return editor.GetColumnWidth("ColUriageShireKubun")
                + editor.GetColumnWidth("ColUriagebi")
                + editor.GetColumnWidth("ColShirebi")
                + editor.GetColumnWidth("ColSyoriMei")
                + editor.GetColumnWidth("ColDenpyoNo")
                + editor.GetColumnWidth("ColUriageMaisu")
                + editor.GetColumnWidth("ColShireMaisu")
                + editor.GetColumnWidth("ColUriageNo")
                + editor.GetColumnWidth("ColShireNo")
                + editor.GetColumnWidth("ColTokuisaki")
                + editor.GetColumnWidth("ColShiresaki")
                + editor.GetColumnWidth("ColUriageKingakuZeikomi")
                + editor.GetColumnWidth("ColShireKingakuZeikomi")
                + editor.GetColumnWidth("ColSeikyusaki")
                + editor.GetColumnWidth("ColBunruiCode")
                + editor.GetColumnWidth("ColDenpyoKubun")
                + editor.GetColumnWidth("ColChokusosakiCode")
                + editor.GetColumnWidth("ColUriageNo2")
                + editor.GetColumnWidth("ColUriageTantosyaCode")
                + editor.GetColumnWidth("ColUriageBumonCode")
                + editor.GetColumnWidth("ColUriageTekiyoMei")
                + editor.GetColumnWidth("ColUriageProCode")
                + editor.GetColumnWidth("ColShireNo2")
                + editor.GetColumnWidth("ColShireTantosyaCode")
                + editor.GetColumnWidth("ColShireBumonCode")
                + editor.GetColumnWidth("ColShireTekiyoMei")
                + editor.GetColumnWidth("ColShireProCode")
                + editor.GetColumnWidth("ColFusen")
                + editor.GetColumnWidth("ColSyohinCode")
                + editor.GetColumnWidth("ColSyohinMei")
                + editor.GetColumnWidth("ColKikakuKataban")
                + editor.GetColumnWidth("ColColor")
                + editor.GetColumnWidth("ColSize")
                + editor.GetColumnWidth("ColSokoCode")
                + editor.GetColumnWidth("ColUriageTaniKubun")
                + editor.GetColumnWidth("ColUriageLotNo")
                + editor.GetColumnWidth("ColUriageLotLimit")
                + editor.GetColumnWidth("ColUriageIrisu")
                + editor.GetColumnWidth("ColUriageHakosu")
                + editor.GetColumnWidth("ColUriageSuryo")
                + editor.GetColumnWidth("ColUriageTani");
        }

        /// <summary>
        /// 仕入単位区分１の左座標を取得します。
        /// </summary>
        /// <param name="editor">編集用インスタンスを指定します。</param>
        /// <returns>仕入単位区分１の左座標を返します。</returns>
        private float GetLeftPointShireTaniKubun1(OutputDesignLayoutBuilder editor)
        {
            // Continues past the sales block, including both sales unit-category-1 columns and the
            // price, cost, margin and selling-price columns, and ends at ColShireTani, which puts
            // the purchase caption at ColShireTaniKubun1Suryo.
            return editor.GetColumnWidth("ColUriageShireKubun")
                + editor.GetColumnWidth("ColUriagebi")
                + editor.GetColumnWidth("ColShirebi")
                + editor.GetColumnWidth("ColSyoriMei")
                + editor.GetColumnWidth("ColDenpyoNo")
                + editor.GetColumnWidth("ColUriageMaisu")
                + editor.GetColumnWidth("ColShireMaisu")
                + editor.GetColumnWidth("ColUriageNo")
                + editor.GetColumnWidth("ColShireNo")
                + editor.GetColumnWidth("ColTokuisaki")
                + editor.GetColumnWidth("ColShiresaki")
                + editor.GetColumnWidth("ColUriageKingakuZeikomi")
                + editor.GetColumnWidth("ColShireKingakuZeikomi")
                + editor.GetColumnWidth("ColSeikyusaki")
                + editor.GetColumnWidth("ColBunruiCode")
                + editor.GetColumnWidth("ColDenpyoKubun")
                + editor.GetColumnWidth("ColChokusosakiCode")
                + editor.GetColumnWidth("ColUriageNo2")
                + editor.GetColumnWidth("ColUriageTantosyaCode")
                + editor.GetColumnWidth("ColUriageBumonCode")
                + editor.GetColumnWidth("ColUriageTekiyoMei")
                + editor.GetColumnWidth("ColUriageProCode")
                + editor.GetColumnWidth("ColShireNo2")
                + editor.GetColumnWidth("ColShireTantosyaCode")
                + editor.GetColumnWidth("ColShireBumonCode")
                + editor.GetColumnWidth("ColShireTekiyoMei")
                + editor.GetColumnWidth("ColShireProCode")
                + editor.GetColumnWidth("ColFusen")
                + editor.GetColumnWidth("ColSyohinCode")
                + editor.GetColumnWidth("ColSyohinMei")
                + editor.GetColumnWidth("ColKikakuKataban")
                + editor.GetColumnWidth("ColColor")
                + editor.GetColumnWidth("ColSize")
                + editor.GetColumnWidth("ColSokoCode")
                + editor.GetColumnWidth("ColUriageTaniKubun")
                + editor.GetColumnWidth("ColUriageLotNo")
                + editor.GetColumnWidth("ColUriageLotLimit")
                + editor.GetColumnWidth("ColUriageIrisu")
                + editor.GetColumnWidth("ColUriageHakosu")
                + editor.GetColumnWidth("ColUriageSuryo")
                + editor.GetColumnWidth("ColUriageTani")
                + editor.GetColumnWidth("ColUriageTaniKubun1Suryo")
                + editor.GetColumnWidth("ColUriageTaniKubun1Tani")
                + editor.GetColumnWidth("ColUriageTanka")
                + editor.GetColumnWidth("ColUriageKingaku")
                + editor.GetColumnWidth("ColGenTanka")
                + editor.GetColumnWidth("ColGenka")
                + editor.GetColumnWidth("ColArarieki")
                + editor.GetColumnWidth("ColRiekiRitsu")
                + editor.GetColumnWidth("ColBaiTanka")
                + editor.GetColumnWidth("ColBaikaKingaku")
                + editor.GetColumnWidth("ColShireTaniKubun")
                + editor.GetColumnWidth("ColShireLotNo")
                + editor.GetColumnWidth("ColShireLotLimit")
                + editor.GetColumnWidth("ColShireIrisu")
                + editor.GetColumnWidth("ColShireHakosu")
                + editor.GetColumnWidth("ColShireSuryo")
                + editor.GetColumnWidth("ColShireTani");
        }

        /// <summary>
        /// 品名Ｍｅｍｏのフォントサイズを取得します。
        /// </summary>
        /// <param name="editor">編集用インスタンスを指定します。</param>
        /// <returns>品名Ｍｅｍｏのフォントサイズを返します。</returns>
        private float GetFontSizeSyohinMei2(OutputDesignLayoutBuilder editor)
        {
            // A FontSize of 0 on the memo's RowDefault item falls back to the page base font size,
            // so the width calculation in OnEdit uses the page font instead of a size of 0.
            if (this.GetBodyItem(editor, "SyohinMei2", "RowDefault").FontSize == 0)
            {
                return editor.Page.BaseFont.Size;
            }

            // Otherwise the item's own font size is used.
            return this.GetBodyItem(editor, "SyohinMei2", "RowDefault").FontSize;
        }

        /// <summary>
        /// 品名Ｍｅｍｏのパディングを取得します。
        /// </summary>
        /// <param name="editor">編集用インスタンスを指定します。</param>
        /// <returns>品名Ｍｅｍｏのパディングを返します。</returns>
        private float GetPaddingLeftSyohinMei2(OutputDesignLayoutBuilder editor)
        {
            // Only the RowDefault item's padding is read. RowDefault_Mei2 gets the same left point
            // in AdjustItems, but its padding plays no part in the right-edge calculation in
            // OnEdit.
            return this.GetBodyItem(editor, "SyohinMei2", "RowDefault").PaddingLeft;
        }
    }
}
