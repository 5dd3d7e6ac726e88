/*
 * Adjusts the report layout from a single condition object that is held read-only. First it sizes
 * columns from system digit settings and the condition's flags. Then it lists the columns and
 * cells to hide when their output flags are off. It also places header and body items using the
 * column widths that the editor has computed. The base layout editor calls these overrides, and
 * AdjustItems runs after the cells exist.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.SF200
{
    internal class LayoutEditorSF200 : PelrinixReportLayoutEditor
    {
        private readonly BESF200Condition m_Condition;

        public LayoutEditorSF200(BESF200Condition beCondition)
        {
            m_Condition = beCondition;
        }

        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Slip numbers use 6 or 8 digits, and each column gets that length plus one as its
            // first value. For example, 6 digits gives (7, 6).
            int denpyoLength = (m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Ketasu6Keta) ? 6 : 8;
            editor.SetColumnDigits("ColDenpyoNo", denpyoLength + 1, denpyoLength);
            int sokoLength;
            // If the first key is the other warehouse, the width is measured from the warehouse
            // name; otherwise it is measured from the other-warehouse name.
            if (m_Condition.Key1 == KomokuID.AiteSoko)
            {
                sokoLength = StringTool.GetStringLength(m_Condition.SysInfo.GetName(KomokuID.Soko, false));
            }
            else
            {
                sokoLength = StringTool.GetStringLength(m_Condition.SysInfo.GetName(KomokuID.AiteSoko, false));
            }
            // Takes the larger of the code digits and the name length. For example, SokoKeta 4 and
            // a name of length 6 gives 6, so the column is set to (7, 6).
            sokoLength = (m_Condition.SysInfo.SokoKeta >= sokoLength) ? m_Condition.SysInfo.SokoKeta : sokoLength;
            editor.SetColumnDigits("ColAiteSokoCode", sokoLength + 1, sokoLength);

            // Code digits plus 2 are added only when the product code is shown. For example,
            // SyohinKeta 8 with a name width of 20 gives (31, 30).
            int shoCodeLength = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
            editor.SetColumnDigits("ColSyohin", m_Condition.SyohinMeiWidthDigits + shoCodeLength + 1,
                m_Condition.SyohinMeiWidthDigits + shoCodeLength);
            editor.SetColumnDigits("ColLotNo", m_Condition.SysInfo.LotNoKeta + 1, m_Condition.SysInfo.LotNoKeta);
        }

        /// <summary>
        /// BusinessEntityの条件を見て設定したい非表示列
        /// </summary>
        /// <remarks>
        /// ロット情報が無し＝ロット制御ではないので、ロットオプションがOffなら非表示列追加。
        /// </remarks>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var list = new List<string>();

            //ロットNoとロット期限は通常、両方とも設定あるいは非設定なので
            //ロットNo非表示条件とロット期限非表示条件のどちらか片方をチェックすればOKだが、
            //念のため両方チェックしている。
            if (!m_Condition.IsLotNo || m_Condition.SysInfo.LotOption == OnOffType.Off)
            {
                list.Add("ColLotNo");
            }
            if (!m_Condition.IsLotYukoKigen || m_Condition.SysInfo.LotOption == OnOffType.Off)
            {
                list.Add("ColLotLimit");
            }
            //入数・箱数
            if (!m_Condition.IsIriHako)
            {
                // The quantity-per-case and case-count columns are hidden together under one flag.
                list.Add("ColIrisu");
                list.Add("ColHakosu");
            }
            //単位
            if (!m_Condition.IsTani)
            {
                list.Add("ColTani");
            }
            //単価・金額
            if (!m_Condition.IsTankaKingaku)
            {
                list.Add("ColTanka");
                list.Add("ColKingaku");
            }
            //備考
            if (!m_Condition.IsBiko)
            {
                list.Add("ColBiko");
            }
            return list;
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var list = new List<string>();
            //商品名（２行目）
            if (!m_Condition.IsSyohinMei2)
            {
                list.Add("SyohinMei2Caption");
                list.Add("SyohinMei2");
            }
            //規格・色・サイズ
            if (!m_Condition.IsKikaku && !m_Condition.IsColor && !m_Condition.IsSize)
            {
                list.Add("Kikaku_Color_SizeCaption");
                list.Add("Kikaku_Color_Size");
            }
            return list;
        }

        /// <summary>
        /// オブジェクトの表示調整
        /// </summary>
        /// <param name="editor">レイアウト編集クラス</param>
        /// <remarks>
        /// レイアウトエディタの出力行ごとにセルを作成してから呼ばれる。
        /// 本メソッドでは、セルや列の幅によって変える必要のあるオブジェクトの位置や幅を調整する。
        /// </remarks>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            //Kikaku_Color_Sizeの開始位置を自分より先に配置される列幅の合計に合わせる
            float width = 0;
            // The caption's left edge is the sum of the three leading column widths, stored as a
            // string.
            width += editor.GetColumnWidth("ColFurikaebi");
            width += editor.GetColumnWidth("ColDenpyoNo");
            width += editor.GetColumnWidth("ColAiteSokoCode");
            string kikakuLeft = width.ToString();
            editor.GetHeaderItem("Kikaku_Color_SizeCaption").Left = kikakuLeft;

            #region 倉庫タイトルの幅をTitleOtherの手前までにする

            float sokoPosition;
            OutputItem sokoTitle = editor.GetHeaderItem("SokoTitle");
            OutputItem titleOther = editor.GetHeaderItem("TitleOther");

            //印刷時の幅を調整する
            float fAllColumnsWidth = editor.GetAllColumnsWidth();
            // The page's minimum width acts as a floor, so a narrow set of columns still spans the
            // page.
            float fPageWidth = editor.Page.MinWidth;

            //最小のサイズにする
            if (fAllColumnsWidth < fPageWidth)
                fAllColumnsWidth = fPageWidth;

            //文字数で設定している場合は、文字数を無くして幅で設定する
            sokoTitle.WidthDigits = 0;
            // When TitleOther has no digit width, its Width string is parsed. Otherwise its width
            // is computed from its digits and the page's base font size.
            if (titleOther.WidthDigits == 0)
                sokoPosition = fAllColumnsWidth - DesignRectangle.Parse(1, titleOther.Width, 1);
            else
                sokoPosition = fAllColumnsWidth - editor.GetWidthFromDigits(titleOther.WidthDigits, editor.Page.BaseFont.Size);

            // SokoTitle's width is the total width minus TitleOther's width.
            sokoTitle.Width = sokoPosition.ToString();

            #endregion

            #region Kikaku_Color_Sizeの位置と文字数を設定する

            // For example, with the code shown, SyohinKeta 8 and display digits 10 give 20, and
            // the next line raises that to 34.
            int kikakuKeta = m_Condition.IsScd ?
                m_Condition.SysInfo.SyohinKeta + 2 + m_Condition.KikakuKatabanDisplayDigits :
                m_Condition.KikakuKatabanDisplayDigits;
            kikakuKeta = kikakuKeta + 2 + 7 + 5;

            // The body cell shares the caption's left edge, and its display digits and width
            // digits are kept equal.
            OutputItem kikakuColorSize = editor.GetBodyItem("Kikaku_Color_Size");
            kikakuColorSize.Left = kikakuLeft;
            kikakuColorSize.DisplayDigits = kikakuKeta;
            kikakuColorSize.WidthDigits = kikakuKeta;

            #endregion

            //品名（２行目）は、規格色サイズの開始位置に合わせ、本体明細の列幅の合計を幅とする
            List<string> list = new List<string>();
            //本体明細
            list.Add("ColSyohin");
            list.Add("ColIrisu");
            list.Add("ColHakosu");
            list.Add("ColSuryo");
            list.Add("ColTani");
            list.Add("ColTanka");
            list.Add("ColKingaku");
            list.Add("ColBiko");

            float lineWidth = 0;
            foreach (string l in list)
            {
                lineWidth += editor.GetColumnWidth(l);
            }

            // The second product-name line starts at the same left edge as the spec caption. Its
            // width is the sum of the listed body column widths.
            OutputItem syohinMei = editor.GetBodyItem("SyohinMei2");
            syohinMei.Left = kikakuLeft;
            syohinMei.Width = lineWidth.ToString();
        }
    }
}
