/*
 * Adds one entry to the dialog's format combo box for a BERAY entity: its ray_str0 value with "F "
 * in front. If ray_str0 is null or empty, C# concatenation still adds the plain item "F ".
 */
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.ClientTemplates;

namespace TORMETO.Pelrinix.Client.Report.H4600
{
    /// <summary>
    /// 条件ダイアログ
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// 出力書式項目の値生成
        /// </summary>
        /// <param name="beRAY"></param>
        private void AddFormatItem(BERAY beRAY)
        {
            this.LabeledComboBoxFormat.Items.Add("F " + beRAY.ray_str0);
        }
    }
}
