/*
 * Sets the print layout for the per-product order list: it keeps the base column widths and then
 * widens the name column ColKey3, whose detail rows show the order destination's code and name.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S3200
{
    /// <summary>
    /// 商品別の発注一覧表の印刷レイアウトの編集です。列と項目は仕入先別と同じで、明細の名称（ColKey3）が発注先のコードと名称になります。
    /// </summary>
    internal class LayoutEditorS3200Syohin : LayoutEditorS3200Shire
    {
        private readonly BES3200Condition m_Condition;

        /// <summary>
        /// 商品別の発注一覧表の印刷レイアウトの編集を作ります。
        /// </summary>
        /// <param name="beCondition">印刷条件</param>
        public LayoutEditorS3200Syohin(BES3200Condition beCondition)
            : base(beCondition)
        {
            m_Condition = beCondition;
        }

        /// <summary>
        /// 列の桁数を設定します。明細の名称は発注先のコード（区切りの２桁を含む）と取引先名の桁です。
        /// </summary>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            base.SetColumnDigits(editor);
            // TorihikisakiWidthDigits + SysInfo.ShireKeta + 2 for the two separator characters;
            // e.g. 20 + 6 + 2 = 28, passed as 30 and 28.
            int digits = m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.ShireKeta + 2;
            editor.SetColumnDigits("ColKey3", digits + 2, digits);
        }
    }
}
