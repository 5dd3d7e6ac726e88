/*
 * Turns one registered label design into a sheet layout. The kind-0 layout row is looked up by
 * number and its design is loaded, then the design's label column is repeated once per label
 * across, with each copy getting its own column and item names. The design's barcode item only
 * marks a position: AddBars fills it with one black rectangle per module, sized from a sample code
 * made by BarcodeTool.CreateTestPrintData, plus an optional text item under the bars. The
 * condition property supplies the margins, the label count and the barcode setting.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// ラベル様式（RAYB の区分 0：一枚のラベルの設計）から、ラベルを面に並べた見栄え情報とそのドキュメントを作ります。
    /// ラベルは列 Label1～LabelN（横の枚数）に並び、バーコードの項目 Barcode はモジュールごとの塗りつぶしの四角（Bar0～）になります。
    /// </summary>
    public class DesignLayoutFactoryBarcode
    {
        private readonly string m_CallerId;

        private readonly short m_LayoutNo;

        /// <summary>
        /// Used only to size the sample code that sets the bar count.
        /// </summary>
        private readonly BESysInfo m_SysInfo;

        /// <summary>コンストラクタ。</summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="layoutNo">ラベル様式の番号</param>
        /// <param name="sysInfo">システム情報</param>
        /// <param name="owner">親の画面</param>
        /// <param name="condition">条件画面の条件</param>
        public DesignLayoutFactoryBarcode(string callerId, short layoutNo, BESysInfo sysInfo, IWin32Window owner, BarcodeCondition condition)
        {
            m_CallerId = callerId;
            m_LayoutNo = layoutNo;
            m_SysInfo = sysInfo;
            this.BarcodeFormCondition = condition;
        }

        /// <summary>条件画面の条件（出力するときのバーコードの設定を持ちます）</summary>
        public BarcodeCondition BarcodeFormCondition { get; set; }

        /// <summary>ラベルの面のドキュメントを作ります。</summary>
        public OutputDocument CreateOutputDocument()
        {
            return new BarcodeLabelOutputDocument(this.BarcodeFormCondition);
        }

        /// <summary>
        /// ラベルの面の見栄え情報を作ります。様式がなければ null を返します。
        /// </summary>
        /// <param name="isColor">カラーなら true</param>
        public OutputDesignLayout CreateOutputDesignLayout(bool isColor)
        {
            // Kind-0 rows are the single-label designs; a failed lookup or no matching row gives
            // null instead of a layout.
            BERAYCondition condition = new BERAYCondition()
            {
                ray_flid = 0,
                ray_flidOperator = WhereQueryOperator.Equal,
                ray_rayno = m_LayoutNo,
                ray_raynoOperator = WhereQueryOperator.Equal,
            };
            BusinessEntityResult<List<BERAY>> result = CPRAYBFactory.Create().Find(m_CallerId, condition);
            if (result.Status == BusinessStatus.Failed || result.Target.Count == 0)
            {
                return null;
            }
            // Only the first matching row's design is used.
            OutputDesignLayout layout = PelrinixOutputControllerBase.GetDesign(m_CallerId, result.Target[0].DesignName);
            OutputDesignLayoutBuilder builder = new OutputDesignLayoutBuilder(layout, false);

            // Each label's width is the design's first column plus the horizontal margin converted
            // from millimetres, so the design must have at least one column.
            float labelWidth = builder.ColumnTypes[0].Width + BarcodeDesignTools.MilliToDesignerInch(this.BarcodeFormCondition.LabelMaginH);
            RowType row = builder.RowTypes.FindDefaultRow();
            // The vertical margin is added to the default row in place; that row type stays in the
            // layout while the columns and items are rebuilt.
            row.Height += BarcodeDesignTools.MilliToDesignerInch(this.BarcodeFormCondition.LabelMaginV);

            // Items are copied out before clearing, so every label column is built from the
            // original set.
            List<OutputItem> labelItems = new List<OutputItem>(builder.BodyItems);
            builder.BodyItems.Clear();
            builder.ColumnTypes.Clear();
            // Every bar refers to this colour type by its name.
            layout.ColorTypes.Add(new ColorType("Bar", Color.Black, Color.Black));
            BarCodeSetting setting = this.BarcodeFormCondition.FFLayout.BarCodeSetting;
            // A MaisuYoko of zero or less gives a layout with no columns and no items.
            for (int column = 1; column <= this.BarcodeFormCondition.MaisuYoko; column++)
            {
                string columnName = "Label" + column.ToString(CultureInfo.InvariantCulture);
                builder.ColumnTypes.Add(new ColumnType(columnName) { Width = labelWidth });
                foreach (OutputItem labelItem in labelItems)
                {
                    if (labelItem.Name == "Barcode")
                    {
                        // The design's barcode item is not copied; the bars added below take its
                        // place.
                        continue;
                    }
                    builder.BodyItems.Add(CopyItem(labelItem, columnName, labelItem.Name));
                }
                // Without a setting or a barcode item, the labels get their other items but no
                // bars.
                if (setting != null && setting.BarcodeItem != null)
                {
                    this.AddBars(builder.BodyItems, setting, setting.BarcodeItem, columnName, row.TypeName);
                }
            }
            return builder.ToDesignLayout();
        }

        /// <summary>
        /// バーコードの項目（ラベルの様式のもの、バーコードブックは自分の項目）の位置に、モジュールごとの四角（黒、Bar0～）と、
        /// 数字を印字するならその下にコード（BarText）を置きます。
        /// モジュールの数はテスト印刷のコード（商品コードの桁数）のバーの数で、NW-7 は太い文字の分を足します。
        /// </summary>
        internal void AddBars(OutputItemCollection items, BarCodeSetting setting, OutputItem barcode, string columnName, string rowName)
        {
            // The bar count comes from the sample test code, not from the codes printed later, so
            // every label of this layout has the same number of module slots.
            string sample = BarcodeTool.CreateTestPrintData(m_SysInfo, setting).TargetCode;
            // NW-7 adds one module per character of the sample to cover its wide elements.
            int moduleCount = BarcodeTool.GetModules(sample, setting.BarcodeType).Length
                + (setting.BarcodeType == PelrinixBarCodeType.CODE_NW7 ? sample.Length : 0);
            // Item positions are stored as invariant-culture strings, so they are parsed and
            // written back that way.
            float left = float.Parse(barcode.Left, CultureInfo.InvariantCulture);
            float top = float.Parse(barcode.Top, CultureInfo.InvariantCulture);
            float width = float.Parse(barcode.Width, CultureInfo.InvariantCulture);
            float height = float.Parse(barcode.Height, CultureInfo.InvariantCulture);
            // With text, the bars take the upper three quarters; for example, a height of 0.8
            // gives 0.6 of bars and 0.2 of text below.
            float barHeight = setting.TextWrite ? height * 0.75f : height;
            // Example: a width of 1.9 and a 95-module EAN-13 pattern give 0.02 per module, so bar
            // i starts at left + 0.02·i. An empty pattern gives a count of zero, and no bars are
            // added.
            float moduleWidth = width / moduleCount;
            for (int i = 0; i < moduleCount; i++)
            {
                // Names made of column + Bar + index keep the rectangles unique across label
                // columns.
                OutputItem bar = new OutputItem()
                {
                    Name = columnName + "Bar" + i.ToString(CultureInfo.InvariantCulture),
                    RowType = rowName,
                    ColumnType = columnName,
                    Type = OutputItemType.Rectangle,
                    ColorType = "Bar",
                    Left = (left + moduleWidth * i).ToString(CultureInfo.InvariantCulture),
                    Top = barcode.Top,
                    Width = moduleWidth.ToString(CultureInfo.InvariantCulture),
                    Height = barHeight.ToString(CultureInfo.InvariantCulture),
                };
                items.Add(bar);
            }
            if (setting.TextWrite)
            {
                // The text is a copy of the barcode item, so it keeps the item's left and width
                // and only moves below the bars.
                OutputItem text = CopyItem(barcode, columnName, "BarText");
                text.Type = OutputItemType.BusinessValue;
                text.Top = (top + barHeight).ToString(CultureInfo.InvariantCulture);
                text.Height = (height - barHeight).ToString(CultureInfo.InvariantCulture);
                text.Alignment = TormetoStringAlignment.Center;
                items.Add(text);
            }
        }

        /// <summary>ラベルの項目を列に写します（名前は列名＋欄名）。</summary>
        private static OutputItem CopyItem(OutputItem item, string columnName, string fieldName)
        {
            // The clone keeps its position and row; only the name and column change, which keeps
            // names unique per label.
            OutputItem copy = (OutputItem)item.Clone();
            copy.Name = columnName + fieldName;
            copy.ColumnType = columnName;
            return copy;
        }
    }
}
