/*
 * Copies the five output-range rows between a multi-range control and the matching fields of a
 * print condition. It also handles a row's reference button by choosing a master lookup from the
 * item's name. SetValues and GetValues mirror each other, and both do nothing for a null
 * condition. Show uses the first name rule that matches, opens that lookup through
 * PelrinixRefController, and writes the chosen code into the field whose button was pressed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 出力範囲（BaseMultiOutputRange）の値の出し入れと参照ボタンの既定の扱い（印刷条件画面と出力条件画面で共通）です。
    /// 値は印刷条件の Hani1～Hani5（From・To）です。
    /// </summary>
    internal static class PelrinixOutputRangeRefer
    {
        /// <summary>印刷条件の出力範囲を画面の段に入れます（条件がなければ何もしません）。</summary>
        public static void SetValues(PelrinixMultiOutputRange range, BEPelrinixConditionBase condition)
        {
            if (condition == null)
            {
                return;
            }
            // The three arrays line up by index, so row i takes the item, From and To of range
            // i+1; for example, row 0 takes Hani1, Hani1From and Hani1To.
            KomokuID[] ids = { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 };
            string[] froms = { condition.Hani1From, condition.Hani2From, condition.Hani3From, condition.Hani4From, condition.Hani5From };
            string[] tos = { condition.Hani1To, condition.Hani2To, condition.Hani3To, condition.Hani4To, condition.Hani5To };
            // Every row is overwritten, including rows whose range is empty in the condition, so
            // earlier control values do not remain.
            for (int i = 0; i < PelrinixMultiOutputRange.RowCount; i++)
            {
                PelrinixMultiOutputRangeRow row = range.GetRow(i);
                row.SelectID = ids[i];
                row.FromCodeText = froms[i];
                row.ToCodeText = tos[i];
            }
        }

        /// <summary>画面の段の出力範囲を印刷条件に入れます（条件がなければ何もしません）。</summary>
        public static void GetValues(PelrinixMultiOutputRange range, BEPelrinixConditionBase condition)
        {
            if (condition == null)
            {
                return;
            }
            // Rows 0 to 4 map to ranges 1 to 5, in the same order SetValues uses.
            condition.Hani1 = range.GetRow(0).SelectID;
            condition.Hani1From = range.GetRow(0).FromCodeText;
            condition.Hani1To = range.GetRow(0).ToCodeText;
            condition.Hani2 = range.GetRow(1).SelectID;
            condition.Hani2From = range.GetRow(1).FromCodeText;
            condition.Hani2To = range.GetRow(1).ToCodeText;
            condition.Hani3 = range.GetRow(2).SelectID;
            condition.Hani3From = range.GetRow(2).FromCodeText;
            condition.Hani3To = range.GetRow(2).ToCodeText;
            condition.Hani4 = range.GetRow(3).SelectID;
            condition.Hani4From = range.GetRow(3).FromCodeText;
            condition.Hani4To = range.GetRow(3).ToCodeText;
            condition.Hani5 = range.GetRow(4).SelectID;
            condition.Hani5From = range.GetRow(4).FromCodeText;
            condition.Hani5To = range.GetRow(4).ToCodeText;
        }

        /// <summary>
        /// 段の項目のマスターの参照画面を開き、選んだコードを押した側の欄に入れます。参照画面のない項目では取り消します（e.Cancel）。
        /// </summary>
        /// <param name="owner">参照画面の親</param>
        /// <param name="range">出力範囲</param>
        /// <param name="pelrinixRefDialog">参照画面</param>
        /// <param name="e">参照の情報（項目、押したボタン、最初のコード）</param>
        public static void Show(IWin32Window owner, PelrinixMultiOutputRange range, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Rules are tested in order and the first match wins, so a name fitting two rules uses
            // the earlier one; StartsWith is called as ordinal and string.Contains is ordinal, so
            // case must match exactly.
            string name = e.KomokuID.Name();
            DialogResult status;
            string code = null;
            // Because && binds tighter than ||, the Bunrui and Tantosya exclusions apply only to
            // names starting with Torihikisaki; any name containing Tokuisaki takes this branch.
            if (name.Contains("Tokuisaki") || name.StartsWith("Torihikisaki", StringComparison.Ordinal) && !name.Contains("Bunrui") && !name.Contains("Tantosya"))
            {
                // Opens the customer list with closing day 0 and the flag off, starting from the
                // code already in the field.
                PelrinixRefResult<BESakuinTms> result = pelrinixRefDialog.ShowTms(owner, e.ReferButton, SakuinMasterTypeTms.Tokuisaki, 0, OnOffType.Off, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.TokuisakiCode : null;
            }
            else if ((name.StartsWith("Syohin", StringComparison.Ordinal) || name.StartsWith("Shohin", StringComparison.Ordinal)) && !name.Contains("Bunrui") && !name.Contains("Komoku") && !name.Contains("Grp"))
            {
                // A product name qualifies only if it lacks Bunrui, Komoku and Grp; the lookup
                // covers all systems and uses an empty filter.
                PelrinixRefResult<BESakuinSms> result = pelrinixRefDialog.ShowSms(owner, e.ReferButton, SakuinSystemType.All, SakuinMasterTypeSms.Syohin, OnOffType.Off, string.Empty, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.SyohinCode : null;
            }
            else if (name.StartsWith("Shire", StringComparison.Ordinal) || name.StartsWith("Shiharaisaki", StringComparison.Ordinal))
            {
                // Supplier and payee names both open the list as the supplier type, for all
                // departments.
                PelrinixRefResult<BESakuinRms> result = pelrinixRefDialog.ShowRms(owner, e.ReferButton, SakuinMasterTypeRms.Shiresaki, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.All);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.ShiresakiCode : null;
            }
            else if (name.StartsWith("Bumon", StringComparison.Ordinal) && !name.Contains("Group"))
            {
                // Department names containing Group are passed on to the later rules.
                PelrinixRefResult<BEEMSB> result = pelrinixRefDialog.ShowEmsb(owner, e.ReferButton, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.emsb_kbn : null;
            }
            else if (name.Contains("Tantosya") || name.Contains("Tantosha"))
            {
                // Also reached by a name that starts with Torihikisaki and contains Tantosya,
                // because the first rule excludes that name.
                PelrinixRefResult<BEEMST> result = pelrinixRefDialog.ShowEmst(owner, e.ReferButton, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.emst_kbn : null;
            }
            else if (name.StartsWith("Soko", StringComparison.Ordinal) || name.StartsWith("Souko", StringComparison.Ordinal))
            {
                // Both warehouse spellings open the category list for the warehouse id.
                PelrinixRefResult<BEEMS> result = pelrinixRefDialog.ShowEms(owner, e.ReferButton, EmsId.Soko, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.ems_kbn : null;
            }
            else if (name.StartsWith("Chokuso", StringComparison.Ordinal))
            {
                PelrinixRefResult<BESakuinYms> result = pelrinixRefDialog.ShowYms(owner, e.ReferButton, OnOffType.Off, string.Empty, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.ChokusosakiCode : null;
            }
            else if (name.StartsWith("Project", StringComparison.Ordinal))
            {
                PelrinixRefResult<BEPJMS> result = pelrinixRefDialog.ShowPjms(owner, e.ReferButton, OnOffType.Off, e.InitializeCode);
                status = result.DialogStatus;
                code = result.Target != null ? result.Target.pjms_code : null;
            }
            else
            {
                // An item with no lookup sets Cancel and returns before e.DialogResult is
                // assigned, so that value stays as it was.
                e.Cancel = true;
                return;
            }
            // Every matched branch reports the dialog status. The field is written only when a
            // master was chosen. A cancelled or failed lookup leaves code null, so the field keeps
            // its text.
            e.DialogResult = status;
            if (code != null)
            {
                range.SetCodeText(e.ClickControl, code);
            }
        }
    }
}
