/*
 * Changes the generated layout when S6500 data is exported without a report design, based on the
 * condition given to the constructor. It hides the type column unless the output kind is Saimu,
 * and hides the key 1 heading cell when key 1 is not set. It also sizes the payee column from the
 * trading-partner width digits plus the supplier code digits.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S6500
{
    /// <summary>
    /// S6500の外部データ出力時のレイアウトを変更します。
    /// </summary>
    /// <remarks>
    /// 帳票設計を使用せずにEXCEL・テキストデータ出力した場合、レイアウトの変更がここに集約されます。
    /// </remarks>
    internal class S6500LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// 出力条件。
        /// </summary>
        private readonly BES6500Condition m_Condition;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="beCondition">出力条件。</param>
        public S6500LayoutEditor(BES6500Condition beCondition)
        {
            m_Condition = beCondition;
        }

        /// <summary>
        /// 非表示にするフィールドを取得します。
        /// </summary>
        /// <returns>非表示にするフィールド名。</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var result = new List<string>();

            // Every Syubetsu value other than Saimu hides the column.
            if (this.m_Condition.Syubetsu != OutputSaikenSaimuType.Saimu)
            {
                //表示区分（0:支払、1:手形、2:全て）が指定されないときは、Excel出力時に「種別」を非表示にする
                result.Add("ColSyubetsu");
            }

            return result;
        }

        /// <summary>
        /// 非表示にする個所を取得します。
        /// </summary>
        /// <returns>非表示にする個所の名前。</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var result = new List<string>();

            if (this.m_Condition.Key1 == KomokuID.NoSet)
            {
                //集計キー1が未設定の場合はExcel出力時に<集計キー1の集計>を非表示にする
                result.Add("Key1Title");
            }

            return result;
        }

        /// <summary>
        /// 引数で受け取ったオブジェクトの設定を帳票に合わせて変更します。
        /// </summary>
        /// <param name="editor">帳票用の設定を行うクラス。</param>
        /// <remarks>
        /// 仕入先コード列の桁数をExcel出力対象の表示桁数＋仕入先コードの桁数＋区切り文字(＝間の"-")に合わせて変更します。
        /// </remarks>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // The column width is the width digits plus the supplier code digits plus 2. For
            // example, 30 plus 6 plus 2 gives 38. The display digits are passed separately.
            // ReportOutputDocument pads payee values by display digits rather than by width
            // digits.
            var workDigits = this.m_Condition.TorihikisakiWidthDigits +
                             this.m_Condition.SysInfo.ShireKeta + 2;

            editor.SetColumnDigits("ColShiharaisaki",
                                    workDigits,
                                    this.m_Condition.TorihikisakiDisplayDigits);
        }
    }
}
