using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H5100 {
    /// <summary>
    /// 請求書レイアウトエディタクラス
    /// </summary>
    internal class LayoutEditor5100GokeiTan : LayoutEditorH5100 {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">条件</param>
        public LayoutEditor5100GokeiTan(BEH5100Condition beCondition)
			: base(beCondition) {
        }

		/// <summary>
		/// デザイン開始時の動作を行ないます
		/// </summary>
		/// <param name="editor">DesignLayoutBuilderのインスタンス</param>
		protected override void OnEdit(OutputDesignLayoutBuilder editor) {
			base.OnEdit(editor);

			editor.RowTypes.ForEach(row =>{
                    // Every row type gets the same height, 23.333 rows at the 5 mm pitch.
                    row.Height = AdjustDesignValues.SetRowValue(23.333f, RowPitch.Mm5);
				}
			);
            // This loop runs over the header items.
            editor.HeaderItems.ForEach(headerItem =>
            {
                headerItem.Height = AdjustDesignValues.AdjustRowPitchValue(1f, RowPitch.Mm5).ToString();
                headerItem.Top = AdjustDesignValues.AdjustRowPitchValue((float.Parse(headerItem.Top) / 51), RowPitch.Mm5).ToString();
            }
            );

            // This runs over the body items, so each Top is divided by 51 and
            // converted once.
            editor.BodyItems.ForEach(bodyItem =>
            {
                bodyItem.Height = AdjustDesignValues.AdjustRowPitchValue(1f, RowPitch.Mm5).ToString();
                bodyItem.Top = AdjustDesignValues.AdjustRowPitchValue((float.Parse(bodyItem.Top) / 51), RowPitch.Mm5).ToString();
            }
            );
		}
	}
}
