/*
 * Five LayoutEditor subclasses rewrite an OutputDesignLayoutBuilder for the S7300 report by
 * changing item positions, sizes, letter spacing, column digits and hidden cells. Each one stores
 * the BES7300Condition given to its constructor in a readonly field and only reads it. Item Left,
 * Top, Width and Height are strings that are parsed to float, changed and written back, while
 * column widths and row heights are floats. The two Senyo editors scale the horizontal layout to
 * three quarters and reset header and row heights through AdjustDesignValues.SetRowValue. The
 * three Ouyo editors size the header from how many option rows are on, and compute item offsets
 * and widths by adding up builder column widths.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>
    /// 支払条件登録一覧表専用レイアウト編集処理
    /// </summary>
    internal class LayoutEditorS7300SenyoRenzoku : LayoutEditor
    {
        #region フィールド
        /// <summary> 抽出条件 </summary>
        private readonly BES7300Condition m_Condition;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition"></param>
        public LayoutEditorS7300SenyoRenzoku(BES7300Condition condition)
        {
            this.m_Condition = condition;
        }
        #endregion

        #region プロテクテッドメソッド
        protected override void OnEdit(OutputDesignLayoutBuilder builder)
        {
            // Body items are edited first and header items, columns, page and row types second;
            // the two private methods touch different builder collections.
            this.bodyStampSet(builder);
            this.headerStampSet(builder);
        }
        #endregion
        #region プライベートメソッド
        /// <summary>
        /// ヘッダーアイテムの押印欄調整
        /// </summary> 
        private void headerStampSet(OutputDesignLayoutBuilder builder)
        {
            // Header Left values are scaled to three quarters here, before Top and Height are
            // rewritten below.
            builder.HeaderItems.ForEach(headerItem =>
            {
                float left = 0.0f;
                // A Left that does not parse as a float, such as a fraction string, is kept as it
                // is; "400" becomes "300".
                headerItem.Left = float.TryParse(headerItem.Left, out left) ? (left * 0.75f).ToString() : headerItem.Left;
            });


            //列定義の調整
            builder.ColumnTypes.ForEach(column => column.Width = column.Width * .75f);

            //ヘッダー行の調整
            builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(6.0f);

            //全ヘッダー項目を1行に収める
            builder.HeaderItems.ForEach(headerItem =>
            {
                //高さを1行分に
                headerItem.Height = AdjustDesignValues.SetRowValue(1).ToString();
                //ヘッダー項目の押印欄に合わせて高さ調整
                headerItem.Top = AdjustDesignValues.SetRowValue(float.Parse(headerItem.Top) / 51).ToString();
            });

            //全行タイプを2行幅にする
            builder.RowTypes.ForEach(row => row.Height = AdjustDesignValues.SetRowValue(2.0f));
        }

        /// <summary>
        /// ボディアイテムの押印欄調整
        /// </summary>
        /// <param name="builder"></param>
        private void bodyStampSet(OutputDesignLayoutBuilder builder)
        {
            //文字間隔調整対象以外のボディアイテムの調整
            builder.BodyItems.ForEach(bodyItem =>
            {
                // This pass scales every body item to three quarters except the listed names;
                // those are left out here and are shifted by a fixed amount in the second pass
                // instead.
                float left = 0.0f;
                if (bodyItem.Name != "Irisu" && bodyItem.Name != "Hakosu" && bodyItem.Name != "Suryo" && bodyItem.Name != "Tanka"
                    && bodyItem.Name != "Shire" && bodyItem.Name != "SyohiZei1" && bodyItem.Name != "Shiharaigaku" && bodyItem.Name != "Zandaka"
                    && bodyItem.Name != "DenpyoKeiLine" && bodyItem.Name != "NyukasakiKeiLine" && bodyItem.Name != "KikanGokeiLine"
                    && bodyItem.Name != "ShireOverLength" && bodyItem.Name != "SyohiZei1OverLength" && bodyItem.Name != "ShiharaigakuOverLength"
                    && bodyItem.Name != "ZandakaOverLength" && bodyItem.Name != "TankaOverLength")
                {
                    // Example: an item outside the list with Left "600" becomes "450", while a
                    // listed item with Left "600" becomes "585" in the second pass.
                    bodyItem.Left = float.TryParse(bodyItem.Left, out left) ? (left * 0.75f).ToString() : bodyItem.Left;
                }
            });

            // One spacing value serves every branch below. Each listed item moves left by twice
            // this value, 15 units, whether or not its own LetterSpacing is set to it.
            float letterSpacing = 7.5f;
            builder.BodyItems.ForEach(bodyItem =>
            {
                float left = 0.0f;
                if ((bodyItem.Name == "Irisu"))
                {
                    bodyItem.LetterSpacing = letterSpacing;
                    // The maximum digit count differs per item: 4 here, 5 for Hakosu and 9 for
                    // Suryo. Tanka and the four amount items get spacing with no digit count set.
                    bodyItem.LetterSpacingMaxDigits = 4;
                    bodyItem.Left = float.TryParse(bodyItem.Left, out left) ? (left - letterSpacing * 2).ToString() : bodyItem.Left;
                }
                else if ((bodyItem.Name == "Hakosu"))
                {
                    bodyItem.LetterSpacing = letterSpacing;
                    bodyItem.LetterSpacingMaxDigits = 5;
                    bodyItem.Left = float.TryParse(bodyItem.Left, out left) ? (left - letterSpacing * 2).ToString() : bodyItem.Left;
                }
                else if ((bodyItem.Name == "Suryo"))
                {
                    bodyItem.LetterSpacing = letterSpacing;
                    bodyItem.LetterSpacingMaxDigits = 9;
                    bodyItem.Left = float.TryParse(bodyItem.Left, out left) ? (left - letterSpacing * 2).ToString() : bodyItem.Left;
                }
                else if ((bodyItem.Name == "Tanka"))
                {
                    bodyItem.LetterSpacing = letterSpacing;
                    bodyItem.Left = float.TryParse(bodyItem.Left, out left) ? (left - letterSpacing * 2).ToString() : bodyItem.Left;
                }
                else if ((bodyItem.Name == "TankaOverLength"))
                {
                    // TankaOverLength gets a spacing of 4.5, but its shift still uses the shared
                    // 7.5, so it also moves left by 15.
                    bodyItem.LetterSpacing = 4.5f;
                    bodyItem.Left = float.TryParse(bodyItem.Left, out left) ? (left - letterSpacing * 2).ToString() : bodyItem.Left;
                }
                else if ((bodyItem.Name == "Shire") || (bodyItem.Name == "SyohiZei1") || (bodyItem.Name == "Shiharaigaku") || (bodyItem.Name == "Zandaka"))
                {
                    bodyItem.LetterSpacing = letterSpacing;
                    bodyItem.Left = float.TryParse(bodyItem.Left, out left) ? (left - letterSpacing * 2).ToString() : bodyItem.Left;
                }
                else if ((bodyItem.Name == "ShireOverLength") || (bodyItem.Name == "SyohiZei1OverLength") || (bodyItem.Name == "ShiharaigakuOverLength") || (bodyItem.Name == "ZandakaOverLength"))
                {
                    // The OverLength items and the three total lines only move left by 15. Their
                    // LetterSpacing is left as it was.
                    bodyItem.Left = float.TryParse(bodyItem.Left, out left) ? (left - letterSpacing * 2).ToString() : bodyItem.Left;
                }
                else if ((bodyItem.Name == "DenpyoKeiLine") || (bodyItem.Name == "NyukasakiKeiLine") || (bodyItem.Name == "KikanGokeiLine"))
                {
                    bodyItem.Left = float.TryParse(bodyItem.Left, out left) ? (left - letterSpacing * 2).ToString() : bodyItem.Left;
                }

            });
        }
        #endregion
    }

    /// <summary>
    /// 支払条件登録一覧表専用レイアウト編集処理
    /// </summary>
    internal class LayoutEditorS7300SenyoTanpyo : LayoutEditor
    {
        #region フィールド
        /// <summary> 抽出条件 </summary>
        private readonly BES7300Condition m_Condition;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition"></param>
        public LayoutEditorS7300SenyoTanpyo(BES7300Condition condition)
        {
            // Unlike the other editor, this one scales every header and body item, with no name
            // excluded, and sets no letter spacing.
            this.m_Condition = condition;
        }
        #endregion

        #region プロテクテッドメソッド
        protected override void OnEdit(OutputDesignLayoutBuilder builder)
        {
            // Header Left, body Left and widths, columns, header height and row heights are all
            // handled in this one method.
            this.bodyStampSet(builder);
        }
        #endregion
        #region プライベートメソッド
        /// <summary>
        /// ボディアイテムの押印欄調整
        /// </summary> 
        private void bodyStampSet(OutputDesignLayoutBuilder builder)
        {
            //ヘッダーアイテムの調整
            builder.HeaderItems.ForEach(headerItem =>
            {
                float left = 0.0f;
                // Same rule as above: a numeric Left is scaled to three quarters and a non-numeric
                // one is kept.
                headerItem.Left = float.TryParse(headerItem.Left, out left) ? (left * 0.75f).ToString() : headerItem.Left;
            });

            builder.BodyItems.ForEach(bodyItem =>
            {
                float left = 0.0f;
                // Every body item is moved first; the name checks below then change only the width
                // of some items.
                bodyItem.Left = float.TryParse(bodyItem.Left, out left) ? (left * 0.75f).ToString() : bodyItem.Left;
                // The three total lines and NyukasakiCodeMei have their existing width scaled to
                // three quarters; a width that does not parse is kept.
                if (bodyItem.Name == "DenpyoKeiLine" || bodyItem.Name == "NyukasakiKeiLine" || bodyItem.Name == "KikanGokeiLine")
                {
                    bodyItem.Width = float.TryParse(bodyItem.Width, out left) ? (left * 0.75f).ToString() : bodyItem.Width;
                }
                else if (bodyItem.Name == "Suryo")
                {
                    // Suryo gets a fixed width of 247.5, which is 330 scaled, and whatever width
                    // it had before is discarded.
                    bodyItem.Width = (330.0f * 0.75f).ToString();
                }
                else if (bodyItem.Name == "NyukasakiCodeMei")
                {
                    bodyItem.Width = float.TryParse(bodyItem.Width, out left) ? (left * 0.75f).ToString() : bodyItem.Width;
                }

            });

            //列定義の調整
            builder.ColumnTypes.ForEach(column => column.Width = column.Width * .75f);

            //ヘッダー行の調整
            builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(8.0f);

            //全ヘッダー項目を1行に収める
            builder.HeaderItems.ForEach(headerItem =>
            {
                //高さを1行分に
                headerItem.Height = AdjustDesignValues.SetRowValue(1).ToString();
                //ヘッダー項目の押印欄に合わせて高さ調整
                headerItem.Top = AdjustDesignValues.SetRowValue(float.Parse(headerItem.Top) / 51).ToString();
            });

            //全行タイプを2行幅にする
            builder.RowTypes.ForEach(row => row.Height = AdjustDesignValues.SetRowValue(2.0f));
        }
        #endregion
    }

    //--------------------------------------
    /// <summary>
    /// 支払条件登録一覧表専用レイアウト編集処理
    /// </summary>
    /// <remarks>
    /// 帳票一覧表の品名2、既貸・貸明細、備考の配置、繰返し位置の変更を担当
    /// </remarks>
    internal class LayoutEditorS7300OuyoNotLine : LayoutEditor
    {
        #region フィールド
        /// <summary> 抽出条件 </summary>
        private readonly BES7300Condition m_Condition;

        /// <summary>
        /// オプション項目の表示行（「品名2」「既貸・貸明細」「備考」）の数
        /// </summary>
        private int OutputCount
        {
            // OutputCount is computed again on every read and counts how many of the three option
            // flags are true, so its range is 0 to 3. With IsSyohinMei2 and IsBiko true and
            // IsKikakuColorSize false, it is 2.
            get
            {
                return new List<bool>()
                {
                    m_Condition.IsSyohinMei2,
                    m_Condition.IsKikakuColorSize,
                    m_Condition.IsBiko,
                }.Count(outputs => outputs);
            }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition"></param>
        public LayoutEditorS7300OuyoNotLine(BES7300Condition condition)
        {
            this.m_Condition = condition;
        }

        #endregion

        #region プロテクテッドメソッド

        /// <summary>
        /// The caption row is split into OutputCount + 2 equal slots; when the count is 0 it is
        /// split into three. The item named Line covers every slot but the last one, and
        /// MeiCaptionN sits in slot N - 1.
        /// </summary>
        protected override void OnEdit(OutputDesignLayoutBuilder builder)
        {
            // 横並び明細の場合は縦罫線なしの帳票がないので編集不要
            if (this.m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Yokonarabi)
            {
                // The Yokonarabi layout leaves header height and captions as they are. The other
                // overrides in this class still run their own Yokonarabi branches.
                return;
            }

            //繰返し行のとりうる距離の最大
            var pitch = 50.0f;

            //ヘッダーの設定値を出力行数に応じて調整
            var headerHeight = pitch * ((OutputCount == 3) ? 10 : ((OutputCount == 2) ? 9 : 8));
            // Header height is 500 for three options, 450 for two, and 400 for one or none.
            builder.Page.HeaderHeight = headerHeight;
            // Caption height is 250, 200 or 150, so each slot in the caption row is exactly one
            // pitch of 50. With three options, 250 / 5 = 50.
            builder.RowTypes["Caption"].Height = pitch * ((OutputCount == 3) ? 5 : ((OutputCount == 2) ? 4 : 3));

            if (OutputCount == 3)
            {
                // Only items whose RowType is "Caption" are changed; all other header items return
                // at once. Items that match no MeiCaption name go to the first slot.
                builder.HeaderItems.ForEach(item =>
                {
                    if (item.RowType != "Caption")
                    {
                        return;
                    }
                    if (item.Name == "Line")
                    {
                        item.Top = "0";
                        item.Height = "4/5";
                    }
                    else if (item.Name == "MeiCaption2")
                    {
                        item.Top = "1/5";
                        item.Height = "1/5";
                    }
                    else if (item.Name == "MeiCaption3")
                    {
                        item.Top = "2/5";
                        item.Height = "1/5";
                    }
                    else if (item.Name == "MeiCaption4")
                    {
                        item.Top = "3/5";
                        item.Height = "1/5";
                    }
                    else
                    {
                        item.Top = "0";
                        item.Height = "1/5";
                    }
                });
            }
            else if (OutputCount == 2)
            {
                // With two options the caption row has quarters: Line covers three, and
                // MeiCaption2 and MeiCaption3 sit in the second and third quarters.
                builder.HeaderItems.ForEach(item =>
                {
                    if (item.RowType != "Caption")
                    {
                        return;
                    }
                    if (item.Name == "Line")
                    {
                        item.Top = "0";
                        item.Height = "3/4";
                    }
                    else if (item.Name == "MeiCaption2")
                    {
                        item.Top = "1/4";
                        item.Height = "1/4";
                    }
                    else if (item.Name == "MeiCaption3")
                    {
                        item.Top = "1/2";
                        item.Height = "1/4";
                    }
                    else
                    {
                        item.Top = "0";
                        item.Height = "1/4";
                    }
                });
            }
            else if (OutputCount == 1)
            {
                // With one option there are thirds: Line covers two, and MeiCaption2 takes the
                // middle one.
                builder.HeaderItems.ForEach(item =>
                {
                    if (item.RowType != "Caption")
                    {
                        return;
                    }
                    if (item.Name == "Line")
                    {
                        item.Top = "0";
                        item.Height = "2/3";
                    }
                    else if (item.Name == "MeiCaption2")
                    {
                        item.Top = "1/3";
                        item.Height = "1/3";
                    }
                    else
                    {
                        item.Top = "0";
                        item.Height = "1/3";
                    }
                });
            }
            else
            {
                // With no options, items other than Line are placed at 1/6 with a height of 1/3,
                // which centres them on the Line that covers two thirds. MeiCaption2 to
                // MeiCaption4 are hidden by GetInvisibleCellNames in this case.
                builder.HeaderItems.ForEach(item =>
                {
                    if (item.RowType != "Caption")
                    {
                        return;
                    }
                    if (item.Name == "Line")
                    {
                        item.Top = "0";
                        item.Height = "2/3";
                    }
                    else
                    {
                        item.Top = "1/6";
                        item.Height = "1/3";
                    }
                });
            }
        }

        /// <summary>
        /// 列の桁数を拡大する
        /// </summary>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // The voucher number column gets 6 digits for the normal digit setting and 8
            // otherwise. The first value passed is always one more than the second.
            var column = (m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Normal) ? 6 : 8;
            editor.SetColumnDigits("ColDenpyoNo", column + 1, column);
        }

        /// <summary>
        /// 非表示にする帳票列の一覧
        /// </summary>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var columns = new List<string>();

            // Columns are hidden only in the Tanpyo format. Any other format returns an empty
            // list, so every column stays visible.
            if ((m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Tanpyo) && (m_Condition.IsIriHako == false))
            {
                columns.Add("ColIrisu");
                columns.Add("ColHakosu");
            }

            if ((m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Tanpyo) && (m_Condition.IsTani == false))
            {
                columns.Add("ColTani");
            }

            return columns;
        }

        /// <summary>
        /// 非表示にする帳票セルの一覧
        /// </summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var columns = new List<string>();

            // The three checks build up: a count of 2 hides MeiCaption4, 1 hides MeiCaption4 and
            // MeiCaption3, and 0 hides all three. This matches the captions that OnEdit positions
            // for each count.
            if (OutputCount < 3)
            {
                columns.Add("MeiCaption4");
            }

            if (OutputCount < 2)
            {
                columns.Add("MeiCaption3");
            }

            if (OutputCount < 1)
            {
                columns.Add("MeiCaption2");
            }

            return columns;
        }

        /// <summary>
        /// 帳票項目を動的に位置調整する
        /// </summary>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // 支払先名(2段目)は支払先コードの桁数に応じて位置を調整する
            var shire = editor.GetHeaderItem("ShiharaisakiMei2");
            // The offset leaves room for the code digits plus two extra characters at 22.5 each; a
            // ShireKeta of 6 gives (6 + 2) * 22.5 = 180. Left must parse as a float or float.Parse
            // throws.
            var shireNumberWidth = (m_Condition.SysInfo.ShireKeta + /*”～”*/ 2) * 22.5f;
            shire.Left = (float.Parse(shire.Left) + shireNumberWidth).ToString();

            float columnWidth = 0;

            // 支払名は伝区、日付、伝票番号の後ろから始める
            var left = string.Empty;
            // columnWidth is a single accumulator and is reset to 0 before each sum below; without
            // the reset, an earlier total would leak into the next one.
            columnWidth = 0;
            // ColDenku counts toward the offset only in Yokonarabi, so in that format ShiharaiMei
            // starts after three columns instead of two.
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Yokonarabi)
            {
                columnWidth += editor.GetColumnWidth("ColDenku");
            }
            columnWidth += editor.GetColumnWidth("ColHizuke");
            columnWidth += editor.GetColumnWidth("ColDenpyoNo");
            left = columnWidth.ToString();
            editor.GetBodyItem("ShiharaiMei").Left = left;

            // 明細欄
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Yokonarabi)
            {
                // 税率内訳の位置を支払名に合わせる
                editor.GetBodyItem("ZeiUchiwakeCaption").Left = left;
                // ZeiUchiwakeCaption and ZeiUchiwake take the same left as ShiharaiMei, so all
                // three start at one edge.
                editor.GetBodyItem("ZeiUchiwake").Left = left;
            }
            else if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Tanpyo)
            {
                // 名称以外の表示行を日付、伝票番号の後ろに合わせる
                columnWidth = 0;
                columnWidth += editor.GetColumnWidth("ColHizuke");
                columnWidth += editor.GetColumnWidth("ColDenpyoNo");
                // In Tanpyo the shared left is recomputed from Hizuke and DenpyoNo alone. The
                // Yokonarabi value is not reused, because Denku is not added here.
                left = columnWidth.ToString();
                // Each branch aligns as many caption header items as OutputCount allows. With a
                // count of 0 no item is moved here.
                if (OutputCount == 3)	// 仕入先名以外3行分
                {
                    editor.GetHeaderItem("MeiCaption2").Left = left;
                    editor.GetHeaderItem("MeiCaption3").Left = left;
                    editor.GetHeaderItem("MeiCaption4").Left = left;

                    editor.GetBodyItem("ShireSyohinMei2").Left = left;
                    editor.GetBodyItem("ShireMei2").Left = left;
                    editor.GetBodyItem("ShireMei3").Left = left;
                }
                else if (OutputCount == 2) // 仕入先名以外2行分
                {
                    editor.GetHeaderItem("MeiCaption2").Left = left;
                    editor.GetHeaderItem("MeiCaption3").Left = left;

                    editor.GetBodyItem("ShireMei2").Left = left;
                    // With two options, ShireMei2 always moves. The second body item is
                    // ShireSyohinMei2 when IsSyohinMei2 is on, and otherwise ShireMei3.
                    if (m_Condition.IsSyohinMei2)
                    {
                        editor.GetBodyItem("ShireSyohinMei2").Left = left;
                    }
                    else
                    {
                        editor.GetBodyItem("ShireMei3").Left = left;
                    }
                }
                else if (OutputCount == 1) // 仕入先名以外1行分
                {
                    editor.GetHeaderItem("MeiCaption2").Left = left;
                    if (m_Condition.IsSyohinMei2)
                    {
                        editor.GetBodyItem("ShireSyohinMei2").Left = left;
                    }
                    else
                    {
                        editor.GetBodyItem("ShireMei2").Left = left;
                    }
                }

                // 単位列を使用する場合は値引の単位を単位列に配置
                if (m_Condition.IsTani)
                {
                    // NebikiTani is assigned to the ColTani column only when IsTani is on, so it
                    // is never placed in a column that GetInvisibleColumnNames has hidden.
                    editor.GetBodyItem("NebikiTani").ColumnType = "ColTani";
                }
            }

            // 入花先計
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Yokonarabi)
            {
                columnWidth = 0;
                // In Yokonarabi the width of NyukasakiCodeMei is the sum of seven columns, from
                // Denku through Shiharaigaku. Its Left is not changed.
                columnWidth += editor.GetColumnWidth("ColDenku");
                columnWidth += editor.GetColumnWidth("ColHizuke");
                columnWidth += editor.GetColumnWidth("ColDenpyoNo");
                columnWidth += editor.GetColumnWidth("ColTekiyoMei");
                columnWidth += editor.GetColumnWidth("ColShire");
                columnWidth += editor.GetColumnWidth("ColSyohizei");
                columnWidth += editor.GetColumnWidth("ColShiharaigaku");
                var codeMei = editor.GetBodyItem("NyukasakiCodeMei");
                codeMei.Width = columnWidth.ToString();
            }
            else
            {
                // This branch covers every format other than Yokonarabi, Tanpyo included, and adds
                // up ten columns.
                columnWidth = 0;
                columnWidth += editor.GetColumnWidth("ColHizuke");
                columnWidth += editor.GetColumnWidth("ColDenpyoNo");
                columnWidth += editor.GetColumnWidth("ColMei");
                columnWidth += editor.GetColumnWidth("ColIrisu");
                columnWidth += editor.GetColumnWidth("ColHakosu");
                columnWidth += editor.GetColumnWidth("ColSuryo");
                columnWidth += editor.GetColumnWidth("ColTani");
                columnWidth += editor.GetColumnWidth("ColTanka");
                columnWidth += editor.GetColumnWidth("ColShire");
                columnWidth += editor.GetColumnWidth("ColShiharaigaku");
                var codeMei = editor.GetBodyItem("NyukasakiCodeMei");
                codeMei.Width = columnWidth.ToString();
            }

            // 付記
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Tanpyo)
            {
                // FindAll returns every matching item in any row type, so items with these names
                // in more than one row are all changed.
                var items = editor.BodyItems.FindAll(item => item.Name == "TekiyoMei" || item.Name == "ShireSyohinMei2");

                columnWidth = 0;
                columnWidth += editor.GetColumnWidth("ColHizuke");
                columnWidth += editor.GetColumnWidth("ColDenpyoNo");
                left = columnWidth.ToString();

                // The width covers the columns from Mei through Tanka. Adding ColTani and ColIrisu
                // here does not depend on whether those columns are hidden.
                var width = 0.0f;
                width += editor.GetColumnWidth("ColMei");
                width += editor.GetColumnWidth("ColIrisu");
                width += editor.GetColumnWidth("ColHakosu");
                width += editor.GetColumnWidth("ColSuryo");
                width += editor.GetColumnWidth("ColTani");
                width += editor.GetColumnWidth("ColTanka");

                foreach (var item in items)
                {
                    // ShireSyohinMei2 keeps the left set for it by the OutputCount branches above,
                    // or its own left if those branches skipped it; only its width changes.
                    if (item.Name != "ShireSyohinMei2")// 品名2とのぶつかり回避
                    {
                        item.Left = left;
                    }
                    item.Width = width.ToString();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// 支払条件マスタ情報一覧表専用レイアウト編集処理
    /// </summary>
    /// <remarks>
    /// 帳票一覧表の列幅・セル幅・対象列・対象セルの調整を担当
    /// </remarks>
    internal class LayoutEditorS7300OuyoLine : LayoutEditor
    {
        #region フィールド
        /// <summary> 抽出条件 </summary>
        private readonly BES7300Condition m_Condition;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition"></param>
        public LayoutEditorS7300OuyoLine(BES7300Condition condition)
        {
            this.m_Condition = condition;
        }

        #endregion

        #region プロテクテッドメソッド
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Yokonarabi)
            {
                // The DenpyoNo digits are set only in Yokonarabi, with 6 or 8 as in the editor
                // above. Any other format leaves that column unchanged.
                var column = (m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Normal) ? 6 : 8;
                editor.SetColumnDigits("ColDenpyoNo", column + 1, column);
            }

            // The TekiyoMei column is always set, to 36 digits when IsZeiritsuUchiwake is on and
            // to 30 otherwise; the first value passed is one more than the second.
            var padding = m_Condition.IsZeiritsuUchiwake ? 36 : 30;
            editor.SetColumnDigits("ColTekiyoMei", padding + 1, padding);
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            var columnWidth = 0.0f;

            // 入花先計
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Yokonarabi)
            {
                // Two sums are built here: the first three columns give the Left of
                // NyukasakiCodeMei, and the next four give its Width. The item therefore starts
                // where ColTekiyoMei starts and spans up to Shiharaigaku.
                columnWidth = 0.0f;
                var columnWidth2 = 0.0f;
                columnWidth += editor.GetColumnWidth("ColRaikan");
                columnWidth += editor.GetColumnWidth("ColHizuke");
                columnWidth += editor.GetColumnWidth("ColDenpyoNo");
                columnWidth2 += editor.GetColumnWidth("ColTekiyoMei");
                columnWidth2 += editor.GetColumnWidth("ColShire");
                columnWidth2 += editor.GetColumnWidth("ColSyohizei");
                columnWidth2 += editor.GetColumnWidth("ColShiharaigaku");
                var codeMei = editor.GetBodyItem("NyukasakiCodeMei");
                codeMei.Left = columnWidth.ToString();
                codeMei.Width = columnWidth2.ToString();
            }
            else
            {
                // Outside Yokonarabi only the width is set, to six columns from Mei to
                // Shiharaigaku, and the item's Left is kept.
                columnWidth = 0;
                columnWidth += editor.GetColumnWidth("ColMei");
                columnWidth += editor.GetColumnWidth("ColSuryo");
                columnWidth += editor.GetColumnWidth("ColTani");
                columnWidth += editor.GetColumnWidth("ColTanka");
                columnWidth += editor.GetColumnWidth("ColShire");
                columnWidth += editor.GetColumnWidth("ColShiharaigaku");
                var codeMei = editor.GetBodyItem("NyukasakiCodeMei");
                codeMei.Width = columnWidth.ToString();
            }

            // 付記
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Tanpyo)
            {
                // In Tanpyo the TekiyoMei items get the width of Mei, Suryo, Tani and Tanka. Any
                // other format leaves TekiyoMei as it is.
                columnWidth = 0;
                columnWidth += editor.GetColumnWidth("ColMei");
                columnWidth += editor.GetColumnWidth("ColSuryo");
                columnWidth += editor.GetColumnWidth("ColTani");
                columnWidth += editor.GetColumnWidth("ColTanka");

                var items = editor.BodyItems.FindAll(item => item.Name == "TekiyoMei");
                items.ForEach(item => item.Width = columnWidth.ToString());
            }
        }

        #endregion

    }

    /// <summary>
    /// 支払条件マスタ情報一覧表専用レイアウト編集処理
    /// </summary>
    /// <remarks>
    /// 帳票一覧表の列幅・セル幅・対象列・対象セルの調整を担当
    /// </remarks>
    internal class LayoutEditorS7300OuyoLine2 : LayoutEditor
    {
        #region フィールド
        /// <summary> 抽出条件 </summary>
        private readonly BES7300Condition m_Condition;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition"></param>
        public LayoutEditorS7300OuyoLine2(BES7300Condition condition)
        {
            // The condition is read only for the ShireMei2 check at the end of AdjustItems; all
            // other changes do not depend on it.
            this.m_Condition = condition;
        }

        #endregion

        #region プロテクテッドメソッド

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            var columnWidth = 0.0f;

            // 入花先計
            columnWidth = 0.0f;
            // This editor does not check the format: NyukasakiCodeMei is always made as wide as
            // the six columns from Mei to Shiharaigaku.
            columnWidth += editor.GetColumnWidth("ColMei");
            columnWidth += editor.GetColumnWidth("ColSuryo");
            columnWidth += editor.GetColumnWidth("ColTani");
            columnWidth += editor.GetColumnWidth("ColTanka");
            columnWidth += editor.GetColumnWidth("ColShire");
            columnWidth += editor.GetColumnWidth("ColShiharaigaku");
            var codeMei = editor.GetBodyItem("NyukasakiCodeMei");
            codeMei.Width = columnWidth.ToString();

            // 明細
            columnWidth = 0;
            columnWidth += editor.GetColumnWidth("ColMei");
            columnWidth += editor.GetColumnWidth("ColSuryo");
            columnWidth += editor.GetColumnWidth("ColTani");
            columnWidth += editor.GetColumnWidth("ColTanka");
            var bodyItems = editor.BodyItems.FindAll(item => item.Name == "TekiyoMei" || item.Name == "ShiharaiSyubetsu");
            bodyItems.ForEach(bodyItem =>
            {
                bodyItem.Width = columnWidth.ToString();

            });

            // 品名2の時だけ幅調整
            var shireItem = editor.BodyItems.Find(item => item.RowType == "RowMeisaiShireTable" && item.Name == "ShireMei2");
            // The width change needs the ShireMei2 item in the RowMeisaiShireTable row. If the
            // layout has no such item, the method ends here.
            if (shireItem == null)
            {
                return;
            }
            if (m_Condition.IsSyohinMei2)
            {
                // ShireMei2 is widened only when IsSyohinMei2 is on and more than 36 digits are
                // shown. A display of exactly 36 digits keeps the design width.
                if (m_Condition.SyohinMei2DisplayDigits > 36)
                {
                    // 明細欄の幅に合わせる
                    shireItem.Width = columnWidth.ToString();
                }
            }
        }
        #endregion
    }
}
