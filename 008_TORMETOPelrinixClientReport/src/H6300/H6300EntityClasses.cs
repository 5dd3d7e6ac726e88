/*
 * Defines five row entities for a summary-table output file, each deriving from OutputEntity. Each
 * one differs from the base mainly by fixing RowType to its own constant string: a middle and a
 * bottom row of a per-kind total, a blank row, a ruled-line row and a per-kind total header. Every
 * constructor passes null for both base arguments. The RowType setters ignore assigned values. The
 * two per-kind total row classes also suppress the total caption.
 */
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.ClientTemplates;
using TORMETO.EBTool;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    /// <summary>
    /// 集計表出力ファイルの種別ごと集計中間部エンティティクラス
    /// </summary>
    internal class OutputTableEntityTotalMiddle : OutputEntity
    {
        #region プロパティ

        //種別
        /// <summary>
        /// 行タイプ
        /// </summary>
        public override string RowType
        {
            // The getter returns a constant, so every instance of this class reports the same row
            // type.
            get
            {
                return "RowSyubetsugotoGokeiBodyMiddle";
            }
            // The setter body is empty. Any value assigned to RowType is dropped, and the getter
            // keeps returning the constant above.
            set
            {
            }
        }

        /// <summary>
        /// 種別合計表題文字列
        /// </summary>
        public override string SyubetsuTotalCaption
        {
            // The override ignores whatever caption the base would produce, so middle rows always
            // carry an empty caption.
            get
            {
                //種別合計を表示しない
                return string.Empty;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 集計表出力ファイルの種別ごと集計中間部エンティティクラスコンストラクタ
        /// </summary>
        public OutputTableEntityTotalMiddle()
            : base(null, null)
        {
        }

        #endregion
    }

    /// <summary>
    /// 集計表出力ファイルの種別ごと集計下部エンティティクラス
    /// </summary>
    internal class OutputTableEntityTotalBottom : OutputEntity
    {
        #region プロパティ

        //種別
        /// <summary>
        /// 行タイプ
        /// </summary>
        public override string RowType
        {
            // The getter returns a constant that differs from the middle row's only in its final
            // word.
            get
            {
                return "RowSyubetsugotoGokeiBodyBottom";
            }
            // Assignments are discarded here too, so the bottom row's type cannot be changed after
            // construction.
            set
            {
            }
        }

        /// <summary>
        /// 種別合計表題文字列
        /// </summary>
        public override string SyubetsuTotalCaption
        {
            // The caption is fixed to empty exactly as in the middle row, so neither per-kind
            // total row shows a caption.
            get
            {
                //種別合計を表示しない
                return string.Empty;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 集計表出力ファイルの種別ごと集計下部エンティティクラスコンストラクタ
        /// </summary>
        public OutputTableEntityTotalBottom()
            : base(null, null)
        {
        }

        #endregion
    }

    /// <summary>
    /// 集計表出力ファイルの空行エンティティクラス
    /// </summary>
    internal class OutputBlank : OutputEntity
    {
        #region プロパティ

        //種別
        /// <summary>
        /// 行タイプ
        /// </summary>
        public override string RowType
        {
            // The blank row does not override SyubetsuTotalCaption, so it keeps the base class
            // behaviour.
            get
            {
                return "RowBlank";
            }
            // The setter is empty, so an assigned value is ignored.
            set
            {
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 集計表出力ファイルの空行エンティティクラスコンストラクタ
        /// </summary>
        public OutputBlank()
            : base(null, null)
        {
        }

        #endregion
    }

    /// <summary>
    /// 集計表出力ファイルの罫線行エンティティクラス
    /// </summary>
    internal class OutputLine : OutputEntity
    {
        #region プロパティ

        //種別
        /// <summary>
        /// 行タイプ
        /// </summary>
        public override string RowType
        {
            // Like the blank row, the line row leaves the caption to the base class and only fixes
            // its type.
            get
            {
                return "RowTotalLine";
            }
            // The setter is empty, so an assigned value is ignored.
            set
            {
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 集計表出力ファイルの罫線行エンティティクラスコンストラクタ
        /// </summary>
        public OutputLine()
            : base(null, null)
        {
        }

        #endregion
    }

    /// <summary>
    /// 集計表出力ファイルの種別ごと集計ヘッダーエンティティクラス
    /// </summary>
    internal class OutputSyubetsugotoGokeiHeader : OutputEntity
    {
        #region プロパティ

        //種別
        /// <summary>
        /// 行タイプ
        /// </summary>
        public override string RowType
        {
            // The header row fixes only its type. Its caption comes from OutputEntity, unlike the
            // two total row classes above.
            get
            {
                return "RowSyubetsugotoGokeiHeader";
            }
            // The setter is empty, so an assigned value is ignored.
            set
            {
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 集計表出力ファイルの種別ごと合計ヘッダーエンティティクラスコンストラクタ
        /// </summary>
        public OutputSyubetsugotoGokeiHeader()
            : base(null, null)
        {
        }

        #endregion
    }
}
