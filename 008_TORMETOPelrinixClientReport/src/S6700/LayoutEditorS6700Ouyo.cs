/*
 * Layout editor for the month-end S6700 transfer notice. It derives straight from the report base
 * rather than from the S6700 base, so the 0.75 horizontal scaling does not apply. Its column-digit
 * and item-adjustment steps are overridden with empty bodies, and the hidden column, cell and row
 * lists are all empty. Its only edit runs after the base edit and moves the YokinSyumoku and
 * KozaBango header items when IsHojinBango is false.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// S6700：振込通知書（月末用）　列組エディタ
    /// </summary>
    internal class LayoutEditorS6700Ouyo : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// 抽出条件エンティティ
        /// </summary>
        private BES6700Condition m_Condition;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition">抽出条件</param>
        public LayoutEditorS6700Ouyo(BES6700Condition condition)
        {
            // 抽出条件エンティティ
            this.m_Condition = condition;
        }

        /// <summary>
        /// 列幅の桁数を設定します。
        /// </summary>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
        }

        /// <summary>
        /// 非表示列の列名リストを取得します。
        /// </summary>
        /// <returns>非表示列の列名リスト</returns>
        /// <remarks>派生クラスでオーバーライドして、必要な非表示列の定義を行ってください。
        /// </remarks>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // Returns a new empty list on each call, so no columns are hidden; the cell and row
            // lists below work the same way.
            return new List<string>();
        }

        /// <summary>
        /// 非表示セルの定義を行うリストを得ます。
        /// </summary>
        /// <returns>非表示セルのコレクション</returns>
        /// <remarks>派生クラスでオーバーライドして、必要な非表示セルの定義を行ってください。
        /// </remarks>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            return new List<string>();
        }

        /// <summary>
        /// 非表示行の行タイプ名リストを得ます。
        /// </summary>
        /// <returns>非表示行のコレクション</returns>
        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            return new List<string>();
        }

        /// <summary>
        /// 印刷対象アイテムの調整を行います。
        /// </summary>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            //なし
        }

        /// <summary>
        /// 次のレイアウトエディタの編集イベントが発生しています。
        /// </summary>
        /// <param name="editor">列組みエディタ</param>
        /// <remarks>継承クラス側でコーディング完了後<br/>
        /// 継承クラス側で列組調整 ⇒ ListCommonLayutEditor.EditLayoutを呼ぶ。</remarks>
        protected override void OnEdit(OutputDesignLayoutBuilder editor)
        {
            // The base edit runs first, so the Top values set below replace any Top it assigned to
            // these two items.
            base.OnEdit(editor);

            //抽出条件の法人番号を出力しない場合　出力位置を１行目に変更
            if (!m_Condition.IsHojinBango)
            {
                // m_Condition must not be null here. Top is set as the text "1/3" rather than a
                // plain number, and when IsHojinBango is true both items keep their earlier Top.
                editor.GetHeaderItem("YokinSyumoku").Top = "1/3";
                editor.GetHeaderItem("KozaBango").Top = "1/3";
            }
        }
    }
}
