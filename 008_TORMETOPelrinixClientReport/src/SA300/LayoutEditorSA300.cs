/*
 * Adjusts the report layout for SA300 using the condition given at construction. It sizes the
 * document number column from the system's DenpyoNoKeta setting, and hides the Irisu and
 * LocationNo columns when lot aggregation is on. It leaves the row digits unchanged. It then
 * places the NyuSyukasakiMei body item just after seven leading columns and widens every
 * SyohinMei2 body item to span those columns plus NyuSyukasakiMei. The base class decides when
 * these overrides are called.
 */
using System.Collections.Generic;
namespace TORMETO.Pelrinix.Client.Report.SA300 
{
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;
    using TORMETO.OutputTools;
    using System.Linq;
/// <summary>
/// 売上伝票レイアウトエディタ
/// </summary>
/// <remarks>
/// <para>■説明  ：売上伝票のレイアウトエディタを定義します。</para>
/// <para>■保守情報</para>
/// <list type="table">
/// <listheader>
/// <term>作成日</term>
/// <description>2010/07/05</description>
/// </listheader>
/// </list>
/// </remarks>
    internal class LayoutEditorSA300 : PelrinixReportLayoutEditor 
    {
        #region フィールド

        /// <summary>抽出条件</summary>
        private readonly BESA300Condition m_Condition;

        #endregion

        #region コンストラクタ

        public LayoutEditorSA300(BESA300Condition beCondition)
        {
            m_Condition = beCondition;
        }

        #endregion

        #region protected メソッド

        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Negative gives 6 digits and any other value gives 8. For example, Negative calls
            // SetColumnDigits("ColDenpyoNo", 8, 6), so the first figure is always two more than
            // the second.
            int dns = this.m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Negative ? 6 : 8;
            editor.SetColumnDigits("ColDenpyoNo", dns + 2, dns);

        }

        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            List<string> columns = new List<string>();

            // Without lot aggregation the list is empty and no column is hidden.
            if (this.m_Condition.IsLotBetsuSyukei)
            {
                columns.Add("ColIrisu");
                columns.Add("ColLocationNo");
            }

            return columns;
        }

        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            return editor;
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {

            //① 左基準点求める

            float left1 = 0;
            // left1 is the sum of seven column widths. For example, seven columns of width 40 give
            // 280, which becomes NyuSyukasakiMei's Left.
            left1 += editor.GetColumnWidth("ColNyuSyukabi");
            left1 += editor.GetColumnWidth("ColDenpyoSyurui");
            left1 += editor.GetColumnWidth("ColDenpyoNo"); 
            left1 += editor.GetColumnWidth("ColShireTanka");
            left1 += editor.GetColumnWidth("ColNyukasu");
            left1 += editor.GetColumnWidth("ColSyukasu");
            left1 += editor.GetColumnWidth("ColZaikosu");


            // First throws InvalidOperationException if no body item has this name in the
            // "RowDefault" row.
            OutputItem item = GetBodyItem(editor, "NyuSyukasakiMei", "RowDefault");
            item.Left = left1.ToString(); // 基準値の設定
            float width = 0;
            var columns = new List<string>()
                {
                    "ColNyuSyukabi" ,
                    "ColDenpyoSyurui",
                    "ColDenpyoNo" ,
                    "ColShireTanka" ,
                    "ColNyukasu" ,
                    "ColSyukasu" ,
                    "ColZaikosu" ,
                };
            foreach (string n in columns)
            {
                width += editor.GetColumnWidth(n);

            }

            // This is the same seven-column sum plus NyuSyukasakiMei's width, for example 280 +
            // 120 = 400. float.Parse uses the current culture.
            width += float.Parse(item.Width);
          
            // Every SyohinMei2 body item gets this width, whatever its row type. If there are
            // none, nothing changes.
            foreach (OutputItem item2 in editor.BodyItems.FindAll(item3 => { return item3.Name == "SyohinMei2"; } ))
            {
                item2.Width = width.ToString();

            }


        }
        #endregion

        #region 補助メソッド
        private OutputItem GetBodyItem(OutputDesignLayoutBuilder editor, string itemName, string rowType)
        {
            return editor.BodyItems.First(item => item.Name == itemName && item.RowType == rowType);
        }

        /// <summary>
        /// This is the same lookup as GetBodyItem, run over HeaderItems, and it throws the same way
        /// when nothing matches.
        /// </summary>
        private OutputItem GetHeaderItem(OutputDesignLayoutBuilder editor, string itemName, string rowType)
        {
            return editor.HeaderItems.First(item => item.Name == itemName && item.RowType == rowType);
        }
        #endregion

    }
}
