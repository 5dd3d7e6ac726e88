/*
 * Rescales the S7900 report layout before the base editor runs. The header "Kamoku" item, every
 * body item's Left and every column width are multiplied by 0.75. Right-aligned body items are
 * first shifted by the gap between their stored width and a width derived from their digit count.
 * Left and Width are strings, so values are parsed and written back as text.
 */
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S7900
{
    /// <summary>
    /// S7900用のレイアウトエディタです。
    /// </summary>
    class LayoutEditorS7900 : PelrinixReportLayoutEditor
    {
        #region コンストラクタ
        /// <summary>
        /// ユーザーレイアウトを作成する新しいインスタンスを初期化します。
        /// </summary>
        public LayoutEditorS7900(){ }

        protected override void OnEdit(OutputDesignLayoutBuilder editor)
        {
            
            // Shared out-value for every TryParse below, including those inside the lambda; each
            // parse overwrites it before it is read.
            float result = 0;
            // ヘッダの「科目」のみ、左のX座標を垂直線からのバランスで調整する。
            var item = editor.GetHeaderItem("Kamoku");
            if (null != item)
            {
                // A Left that does not parse as a float is kept unchanged; "40" becomes "30".
                item.Left = (float.TryParse(item.Left, out result)) ? (result * 0.75f).ToString() : item.Left; 
            }
            
            editor.BodyItems.ForEach(body =>
                {
                    // 右寄せの項目。
                    // 右端に寄せると現状のままでは、表示がずれているように見えるため、
                    // 右端調整処理（ViewControllerBase）のバランスで、
                    // 右寄せ項目の左のX座標を調整する。
                    if (TormetoStringAlignment.Far == body.Alignment && 0 != body.WidthDigits)
                    {
                        // Width must parse here, unlike Left, which falls back to its old value.
                        // With Width "300" and 10 digits, 300 − 225 = 75, so Left "100" becomes
                        // (100 − 75) × 0.75 = 18.75.
                        float diffwidth = float.Parse(body.Width) - CalcWidth0075(body.WidthDigits);
                        body.Left = (float.TryParse(body.Left, out result)) ? ((result - diffwidth) * 0.75f).ToString() : body.Left;
                    }
                    // それ以外の項目
                    else
                    {
                        body.Left = (float.TryParse(body.Left, out result)) ? (result * 0.75f).ToString() : body.Left; 
                    }

                    // S7900用調整
                    // 「仕入掛仕入先」：水平線（一番上のライン）の横幅を調整する。
                    // ※項目割りは「128」固定。
                    if (body.Name == "ShireKarikataLine")
                    {
                        // 128 × 22.5 gives "2880". This runs after the Left adjustment above, so
                        // this item's Left is still scaled.
                        body.Width = CalcWidth0075(128).ToString();
                    }
                });

            editor.ColumnTypes.ForEach(column =>
                {
                    column.Width *= 0.75f;
                });

            // The adjustments come first so the base edit works on the scaled values.
            base.OnEdit(editor);
        }

        /// <summary>
        /// 指定した項目桁数から、幅を計算する。（バランス用）
        /// </summary>
        /// <param name="digit">項目桁数</param>
        /// <returns>幅</returns>
        private float CalcWidth0075(int digit)
        {
            const float BALANCE = 0.075f;
            const float WIDTH = 300f;
            // Equals digit × 22.5; for example, 10 digits give 225.
            return digit * BALANCE * WIDTH;
        }
        #endregion
    }
}
