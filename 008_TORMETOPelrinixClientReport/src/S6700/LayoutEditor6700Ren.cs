/*
 * Sets up the continuous-form layout of the S6700 transfer request. The shared base edit first
 * scales horizontal positions and widths by 0.75, and this class then assigns the vertical sizes.
 * Row heights are chosen by row type name, and the page header gets a fixed height. Every header
 * item gets a height of 1 and a Top rescaled from its stored value. Hidden cells come unchanged
 * from the base.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// S6700：振込依頼書　連続　列組エディタ
    /// </summary>
    internal class LayoutEditor6700Ren : LayoutEditorS6700
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">抽出条件エンティティ</param>
        public LayoutEditor6700Ren(BES6700Condition beCondition)
            : base(beCondition)
        {
        }

        /// <summary>
        /// 非表示セル指定
        /// </summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // The base builds a new empty List<string>, so the cast yields that same empty list
            // and no cells are hidden.
            return base.GetInvisibleCellNames() as List<string>;
        }


        /// <summary>
        /// 列組エディタの編集イベント
        /// </summary>
        /// <param name="builder">パターンを読み込んだエディタ</param>
        protected override void OnEdit(OutputDesignLayoutBuilder builder)
        {
            // Runs the shared horizontal scaling first; everything after it only sets heights and
            // Top values, so the two steps never write the same property.
            base.OnEdit(builder);

            // ボディ行（２）部分

            builder.RowTypes.ForEach(row =>
            {
                // Any row type name not matched below gets the default value 3.
                switch (row.TypeName)
                {
                    case "RowKaisyaKozaTotal":
                    case "RowBlank2":
                        // 高さ
                        row.Height = AdjustDesignValues.SetRowValue(1f);
                        break;

                    case "RowPageTotal":
                        // 高さ
                        row.Height = AdjustDesignValues.SetRowValue(2.5f);
                        break;

                    default:
                        // 高さ
                        row.Height = AdjustDesignValues.SetRowValue(3f);
                        break;
                }
            });
            //ヘッダ行　合計　セル
            builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(12f);
            // ヘッダ行（項目）
            builder.HeaderItems.ForEach(headerItem =>
            {
                headerItem.Height = AdjustDesignValues.SetRowValue(1f).ToString();
                // Top must parse as a number or float.Parse throws; for example, a stored Top of
                // "102" becomes SetRowValue(2).
                headerItem.Top = AdjustDesignValues.SetRowValue((float.Parse(headerItem.Top) / 51)).ToString();
            });
        }

    }
}
