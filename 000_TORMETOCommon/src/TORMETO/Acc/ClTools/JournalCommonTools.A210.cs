/*
 * Helps the journal forms work with slips from the previous term and with tax cells. It picks the
 * previous term's masters for popup text, builds tax class cells coloured through TaxClassColors,
 * and copies a previous-term slip into the current term by mapping each master id through its
 * code. The private Current*Id helpers follow one pattern: id 0 stays 0; otherwise the record is
 * found by id in the previous masters, found again by code in the current masters, and its Id is
 * returned, or 0 when either lookup fails.
 */
using System.Drawing;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;

namespace TORMETO.Acc.ClTools
{
    public static partial class JournalCommonTools
    {
        /// <summary>借方・貸方の科目（配列の 0 が借方、1 が貸方）から取引区分を決めます。</summary>
        public static InTranType GetInTran(BuManageMode buManageMode, BEKmk[] kmks)
        {
            // A short array is padded with null: length 0 gives (null, null), length 1 gives
            // (kmks[0], null), and entries past index 1 are ignored; kmks itself must not be null.
            return GetInTran(buManageMode, kmks.Length > 0 ? kmks[0] : null, kmks.Length > 1 ? kmks[1] : null);
        }

        /// <summary>部門のポップアップの文字です。前期の伝票（isCurrentTerm が false）なら前期のマスタで引きます。</summary>
        public static string GetBuPopupText(int buId, int kmkId, BEComp comp, JournalMasters masters, bool isCurrentTerm)
        {
            // Falls back to the current masters when no previous-term masters are loaded, even for
            // a previous-term slip.
            JournalMasters target = isCurrentTerm || masters.PreviousMasters == null ? masters : masters.PreviousMasters;
            return GetBuPopupText(buId, kmkId, comp, target);
        }

        /// <summary>借方の税区分のセル（伝票日付に使えない税区分なら注意の色）</summary>
        public static TormetoRowCell CreateDrTaxRowCell(string cellName, int rowIndex, BEInputSlip slip, JournalMasters masters)
        {
            return CreateTaxRowCell(cellName, ClCommon.AccColors.TaxClassColors.GetDrForeColor(rowIndex, slip, masters));
        }

        /// <summary>貸方の税区分のセル（伝票日付に使えない税区分なら注意の色）</summary>
        public static TormetoRowCell CreateCrTaxRowCell(string cellName, int rowIndex, BEInputSlip slip, JournalMasters masters)
        {
            return CreateTaxRowCell(cellName, ClCommon.AccColors.TaxClassColors.GetCrForeColor(rowIndex, slip, masters));
        }

        private static TormetoRowCell CreateTaxRowCell(string cellName, Color foreColor)
        {
            TormetoRowCell cell = new TormetoRowCell(cellName);
            // An empty colour leaves the cell unstyled; otherwise only the foreground is set and
            // the background stays Color.Empty.
            if (!foreColor.IsEmpty)
            {
                cell.Style = new TormetoColumnStyle(foreColor, Color.Empty);
            }
            return cell;
        }

        /// <summary>
        /// 前期の伝票を今期の伝票として複写します。科目・補助・部門・税区分は前期のマスタのコードで今期のマスタを引き直し（ないものは未指定）、
        /// 会計区分は今の会計区分にします。
        /// </summary>
        public static BEInputSlip CreateCopyPreviousJournal(BEInputSlip source, BEComp comp, JournalMasters masters, int mgrId)
        {
            // Every id below is rewritten on the copy that CreateCopyJournal returns, and its
            // header takes the current mgrId.
            BEInputSlip copy = CreateCopyJournal(source);
            copy.Header.MgrId = mgrId;
            // With no previous masters, each id is looked up and mapped back through the current
            // masters by its own code.
            JournalMasters previous = masters.PreviousMasters ?? masters;
            foreach (BEInputSlipData data in copy.DataList)
            {
                // Kmk ids are mapped before hojo ids because the hojo lookup uses the new current
                // kmk id; a kmk with no current match becomes 0, which also clears its hojo.
                data.DrKmkId = CurrentKmkId(previous, masters, data.DrKmkId);
                data.CrKmkId = CurrentKmkId(previous, masters, data.CrKmkId);
                data.DrHojoId = CurrentHojoId(previous, masters, data.DrHojoId, data.DrKmkId);
                data.CrHojoId = CurrentHojoId(previous, masters, data.CrHojoId, data.CrKmkId);
                // mgrId is passed so the department is looked up by code within that management
                // class.
                data.DrBuId = CurrentBuId(previous, masters, data.DrBuId, mgrId);
                data.CrBuId = CurrentBuId(previous, masters, data.CrBuId, mgrId);
                data.DrTaxClassId = CurrentTaxClassId(previous, masters, data.DrTaxClassId);
                data.CrTaxClassId = CurrentTaxClassId(previous, masters, data.CrTaxClassId);
            }
            return copy;
        }

        private static int CurrentKmkId(JournalMasters previous, JournalMasters current, int id)
        {
            // Example: previous id 12 has code 100; if the current masters hold code 100 as id 34,
            // the result is 34, and if they don't, the result is 0.
            BEKmk kmk = id == 0 ? null : previous.GetKmk(id, true);
            BEKmk now = kmk == null ? null : current.GetKmk(kmk.Code, false);
            return now == null ? 0 : now.Id;
        }

        private static int CurrentHojoId(JournalMasters previous, JournalMasters current, int id, int kmkId)
        {
            // kmkId is already the current-term kmk id, so the hojo code is searched under that
            // kmk; a kmk of 0 gives 0.
            BEHojo hojo = id == 0 || kmkId == 0 ? null : previous.GetHojo(id);
            BEHojo now = hojo == null ? null : current.GetHojo(hojo.Code, kmkId);
            return now == null ? 0 : now.Id;
        }

        private static int CurrentBuId(JournalMasters previous, JournalMasters current, int id, int mgrId)
        {
            BEBu bu = id == 0 ? null : previous.GetBu(id, true);
            BEBu now = bu == null ? null : current.GetBu(bu.Code, false, mgrId);
            return now == null ? 0 : now.Id;
        }

        private static int CurrentTaxClassId(JournalMasters previous, JournalMasters current, int id)
        {
            BETaxClass taxClass = id == 0 ? null : previous.GetTaxClass(id);
            BETaxClass now = taxClass == null ? null : current.GetTaxClass(taxClass.Code);
            return now == null ? 0 : now.Id;
        }
    }
}
