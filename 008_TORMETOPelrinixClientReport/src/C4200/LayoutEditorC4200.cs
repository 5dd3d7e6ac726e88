/*
 * Adjusts the report layout to one output condition. SetColumnDigits sizes the "ColKey3" column
 * from the kind of Key3, GetInvisibleColumnNames hides amount columns that are either not
 * printable or not selected, and SetRowDigits chooses the default row type before the base builder
 * runs. The cell and row hide lists are always empty.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;


namespace TORMETO.Pelrinix.Client.Report.C4200
{
    /// <summary>
    /// レイアウト編集
    /// </summary>
    internal class LayoutEditorC4200 : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Holds the report condition that every override reads. The Is* flags in it are the ones
        /// ItemSelectDialog.SetOutputItemValue writes from the checked list boxes.
        /// </summary>
        private readonly BEC4200Condition m_Condition;
        /// <summary>
        /// Read only in SetRowDigits, which checks its tabular flag.
        /// </summary>
        private readonly OutputConditionEx m_OutputCondition;
        public LayoutEditorC4200( BEC4200Condition condition,
            OutputConditionEx outputCondition )
        {
            this.m_Condition = condition;
            this.m_OutputCondition = outputCondition;
        }

        /// <summary>
        /// Key3列の列単位の文字数を設定
        /// </summary>
        /// <value>列単位の文字数</value>
        protected override void SetColumnDigits( OutputDesignLayoutBuilder editor )
        {
            int defaultWidth = 20;
            // Adds one digit to the two Keiro and Iban product-column sums below.
            int firstSlash = 1; // コード展開の"/"
            // ★Key3コードの桁数セット
            // 品名桁数
            if ( (int)m_Condition.Key3 == (int)KomokuID.SyohinMei )
            {
                // 追加項目分の桁数はこちらで桁追加を行う
                int tmpWordNum = 0;
                // The product code is only widened when the product code item was checked in the
                // dialog.
                if ( m_Condition.IsScd == true )
                {
                    // For example, with SyohinKeta 10 and SyohinInfoWidthDigits 30, the column
                    // gets 30 + 10 + 2 = 42 digits. Without the code it gets 30.
                    tmpWordNum += m_Condition.SysInfo.SyohinKeta + 2;
                }
                editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.SyohinInfoWidthDigits + tmpWordNum;
            }
            else if ( (int)m_Condition.Key3 == (int)KomokuID.TorihikisakiCode )
            {
                // ★得意先名桁数
                editor.ColumnTypes["ColKey3"].WidthDigits =
                    m_Condition.TorihikisakiWidthDigits
                        + m_Condition.SysInfo.TokuisakiKeta + 2; // "/"+"他" は2桁分
            }
            else if ( (int)m_Condition.Key3 == (int)KomokuID.ShiresakiCode )
            {
                // ★仕入先名桁数
                editor.ColumnTypes["ColKey3"].WidthDigits =
                    m_Condition.TorihikisakiWidthDigits
                        + m_Condition.SysInfo.ShireKeta + 2; // "/"+"他" は2桁分
            }
            else if ( (int)m_Condition.Key3 == (int)KomokuID.Tekiyo )
            {
                // Reserves two digits beyond the description width.
                editor.ColumnTypes["ColKey3"].WidthDigits
                   = m_Condition.TekiyoWidthDigits + 2;
            }
            else if ( (int)m_Condition.Key3 == (int)KomokuID.ProjectNumber )
            {
                // Adds a fixed 16 digits plus 2 to the project width. For example, a project width
                // of 20 gives 38.
                editor.ColumnTypes["ColKey3"].WidthDigits
                   = m_Condition.ProjectWidthDigits + 16 + 2;
            }
            else if ( (int)m_Condition.Key3 == (int)KomokuID.Keiro )
            {
                //Key3列を３つの場合
                if ( m_Condition.Key1ContainsLotKey == false
                     && m_Condition.Key2ContainsLotKey == false
                     && m_Condition.Key1 != KomokuID.SyohinMei && m_Condition.Key2 != KomokuID.SyohinMei )
                {
                    // 品目列を３つの場合
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.SysInfo.SyohinKeta + m_Condition.SysInfo.LotNoKeta + firstSlash + 2 + m_Condition.SyohinInfoWidthDigits;
                }
                else
                {
                    // 品目列を２つ以下、取引先以外は品目列を設定しない場合
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = Math.Max( m_Condition.SysInfo.LotNoKeta + 2, defaultWidth );
                }
            }
            else if ( (int)m_Condition.Key3 == (int)KomokuID.Iban )
            {
                //Key3列を３つの場合
                if ( m_Condition.Key1ContainsLotKey == false
                     && m_Condition.Key2ContainsLotKey == false
                     && m_Condition.Key1 != KomokuID.SyohinMei && m_Condition.Key2 != KomokuID.SyohinMei )
                {
                    // 品目コード項目を３つの場合
                    int syohinCdWidth = 8;
                    // Uses a fixed 8 in place of LotNoKeta, so the sum is SyohinKeta + 8 + 1 + 2 +
                    // SyohinInfoWidthDigits.
                    editor.ColumnTypes["ColKey3"].WidthDigits
                        = m_Condition.SysInfo.SyohinKeta + syohinCdWidth + firstSlash + 2 + m_Condition.SyohinInfoWidthDigits;
                }
                else
                {
                    // 品目列を２つ以下、取引先以外は、品目列を全角10桁分に設定
                    editor.ColumnTypes["ColKey3"].WidthDigits = defaultWidth;
                }
            }
            else
            {
                // Every Key3 kind not matched above falls back to SonotaWidthDigits.
                editor.ColumnTypes["ColKey3"].WidthDigits
                   = m_Condition.SonotaWidthDigits;
            }
        }

        /// <summary>
        /// リストの下のチェックボックスで、チェックオフになったものの非表示
        /// </summary>
        /// <value>非表示したい列名</value>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // A column is hidden when the condition does not allow printing it or the user
            // unchecked it. For example, InjiJuchu true with IsJuc false still hides "ColJuchu".
            // The flag pairs (IsSyk with Uriage, IsUri with Syuka) match the dialog, so both must
            // change together.
            List<string> list = new List<string>();

            // 見積列の非表示
            if ( !m_Condition.InjiMitsumori || !m_Condition.IsMit )
            {
                list.Add( "ColMitsumori" );
            }

            // 受注列の非表示
            if ( !m_Condition.InjiJuchu || !m_Condition.IsJuc )
            {
                list.Add( "ColJuchu" );
            }

            // 売上列の非表示
            if ( !m_Condition.InjiUriage || !m_Condition.IsSyk )
            {
                list.Add( "ColUriage" );
            }

            // 入金列の非表示
            if ( !m_Condition.InjiNyukin || !m_Condition.IsNkn )
            {
                list.Add( "ColNyukin" );
            }

            // 発注列の非表示
            if ( !m_Condition.InjiHachu || !m_Condition.IsHac )
            {
                list.Add( "ColHachu" );
            }

            // 仕入列の非表示
            if ( !m_Condition.InjiShire || !m_Condition.IsNyk )
            {
                list.Add( "ColShire" );
            }

            // 支払列の非表示
            if ( !m_Condition.InjiShiharai || !m_Condition.IsSkn )
            {
                list.Add( "ColShiharai" );
            }

            // 出荷列の非表示
            if ( !m_Condition.InjiSyuka || !m_Condition.IsUri )
            {
                list.Add( "ColSyuka" );
            }

            // 差分列の非表示
            if ( !m_Condition.InjiSabun || !m_Condition.IsSabun )
            {
                // Sabun and Riekiritsu can be checked on or off by the dialog's CheckSabunOnOff
                // when the Uriage or Shire items change.
                list.Add( "ColSabun" );
            }

            // 利益率の非表示
            if ( !m_Condition.InjiRiekiritsu || !m_Condition.IsRitu )
            {
                list.Add( "ColRiekiritsu" );
            }

            // Returns an empty list when every allowed column is selected, which leaves all
            // columns visible.
            return list;
        }

        /// <summary>
        /// リストの右のチェックボックスで、チェックオフになったものの非表示
        /// </summary>
        /// <value>非表示したいセル名</value>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            List<string> list = new List<string>();

            // No cells are hidden for this report.
            return list;
        }

        /// <summary>
        /// リストの右のチェックボックスで、チェックオフになったものの非表示
        /// </summary>
        /// <value>非表示したい行名</value>
        protected override IEnumerable<string> GetInvisibleRowNames()
        { 
            List<string> list = new List<string>();

            // No rows are hidden for this report.
            return list;
        }

        /// <summary>
        /// Picks which row type is the default before the base class continues with the editor.
        /// </summary>
        protected override OutputDesignLayoutBuilder SetRowDigits
            ( OutputDesignLayoutBuilder editor )
        {
            // Runs only for product-code order in tabular output. Otherwise the row defaults are
            // left as the base layout has them.
            if ( m_Condition.Key3 == KomokuID.SyohinMei && this.m_OutputCondition.OtherOutputCondition.IsTabular == true )
            {
                //[T00071]「(note7)商品コード順で、品名２が印字対象に該当し、且つ規格名or色名orサイズ名が存在する場合」を満たすとき
                if ( this.m_Condition.IsSyohinMei2 == true
                    && ( m_Condition.IsKikaku == true || m_Condition.IsColor == true
                        || m_Condition.IsSize == true ) )
                {
                    //3行のデフォルトの行を明示する
                    editor.RowTypes["Row3Line_Both"].Default = true;
                    // Both defaults are set in each branch so that exactly one of the two row
                    // types is the default after this block.
                    editor.RowTypes["RowDefault_Both"].Default = false;
                }
                else
                {
                    //5行のデフォルトの行を明示する
                    editor.RowTypes["Row3Line_Both"].Default = false;
                    editor.RowTypes["RowDefault_Both"].Default = true;
                }
            }

            // The base call runs in every case, after the defaults are chosen, and its editor is
            // what this method returns.
            return base.SetRowDigits( editor );
        }


    }
}
