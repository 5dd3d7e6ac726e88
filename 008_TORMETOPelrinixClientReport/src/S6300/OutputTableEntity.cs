/*
 * Supplies the display values for one payment-list row when it is written to a table, and adds a
 * three-line layout to the base OutputEntity. GetRowHeightType decides from the condition alone
 * whether rows are two or three lines high. RowType uses that height, DataKubun and a caller-set
 * SyubetsuTotalIndex to choose a template name. Tekiyos builds the lines under a row: an optional
 * project line, a bill or record number and the remark text, padded to three entries and cached
 * after the first read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S6300
{
    /// <summary>
    /// 支払一覧表のDataTable用のDataSourceプロパティを持つクラスです。
    /// </summary>
    internal class OutputTableEntity : OutputEntity
    {
        /// <summary>
        /// ３行印刷での行タイプ名称の定義クラス
        /// </summary>
        public static class TableRowTypeNames
        {
            /// <summary>キー2の集計行（３行）の行タイプ名</summary>
            public const String RowKey2_3Line = "RowKey2_3Line";
            /// <summary>キー2の合計行（３行）の行タイプ名</summary>
            public const String RowKey2Total_3Line = "RowKey2Total_3Line";
            /// <summary>キー1の合計行（３行）の行タイプ名</summary>
            public const String RowKey1Total_3Line = "RowKey1Total_3Line";
            /// <summary>期間合計行（３行）の行タイプ名</summary>
            public const String RowKikanTotal_3Line = "RowKikanTotal_3Line";

            /// <summary>種別毎合計の開始位置の行タイプ名</summary>
            public const String RowSyubetsugotoGokeiBodyTop = "RowSyubetsugotoGokeiBodyTop";
            /// <summary>種別毎合計の中間の行タイプ名</summary>
            public const String RowSyubetsugotoGokeiBodyMiddle = "RowSyubetsugotoGokeiBodyMiddle";
            /// <summary>種別毎合計の終了位置の行タイプ名</summary>
            public const String RowSyubetsugotoGokeiBodyBottom = "RowSyubetsugotoGokeiBodyBottom";
        }

        /// <summary>摘要行の内容の保持用</summary>
        private List<String> m_Tekiyos;

        /// <summary>摘要行の内容を決める文字列一覧</summary>
        protected override ReadOnlyCollection<string> Tekiyos
        {
            // Built once on first read and then cached in m_Tekiyos, so later changes to the
            // Display flags or to the condition do not change the result.
            get
            {
                if (m_Tekiyos != null) return m_Tekiyos.AsReadOnly();

                m_Tekiyos = new List<String>();
                // When project display is on, the project slot is always used; it is left empty
                // when this row does not show a project, so the later lines keep their positions.
                if (this.Condition.IsProject)
                {
                    // プロジェクト表示指定あり
                    if (this.DisplayProject)
                    {
                        // The project name is cut with GetSubString(0, 12) before it is passed
                        // with the project code to KomokuEdit.EditCode.
                        m_Tekiyos.Add(KomokuEdit.EditCode(KomokuID.KomokuProject, Condition.SysInfo, this.ProCode, this.ProMei.GetSubString(0, 12)));
                    }
                    else
                    {
                        // プロジェクト行表示ありで表示しない場合は空行を入れる。
                        m_Tekiyos.Add(String.Empty);
                    }
                }

                // A bill number takes priority; the record number is added only when no bill is
                // displayed, so at most one of the two is added.
                if (this.DisplayTegata == true)
                {
                    m_Tekiyos.Add(KomokuEdit.EditTegataNumber(this.Condition.SysInfo, this.TegataKijitsu, this.TegataNo));
                }
                else if (this.DisplayDensai == true)
                {
                    // This class does not redeclare TegataNo or KirokuNo, so the inherited values
                    // are used here, without the zero-amount blanking done in the Excel entity.
                    m_Tekiyos.Add(KomokuEdit.EditKirokuNumber(this.Condition.SysInfo, this.ShiharaiKijitsu, this.KirokuNo));
                }

                // At most three entries are added above (project, number, remark), so padding
                // always ends with exactly three. Example: with no project, a bill and a remark,
                // the result is bill, remark, empty.
                if (DisplayTekiyo == true)
                {
                    m_Tekiyos.Add(this.Tekiyo);
                }

                // ３行になるように摘要を空で埋める
                while (m_Tekiyos.Count < 3) m_Tekiyos.Add(String.Empty);

                return m_Tekiyos.AsReadOnly();
            }
        }

        /// <summary>行の高さを判定する型を取得．</summary>
        /// <param name="condition">条件クラスのインスタンス.</param>
        /// <returns>行の高さを判定する型.</returns>
        public static OutputEntity.RowHeightType GetRowHeightType(BES6300Condition condition)
        {
            // Example: IsProject true and Key2 set to a key other than project gives ThreeLine;
            // IsProject false gives TwoLine whatever Key2 is.
            if (!condition.IsProject || condition.Key2 == KomokuID.KomokuProject)
            {
                return RowHeightType.TwoLine;
            }
            else
            {
                return RowHeightType.ThreeLine;
            }
        }

        /// <summary>
        /// 行の高さを判定する型．
        /// プロジェクト表示なし、または、キー2がプロジェクトの場合は２行、それ以外は３行で印刷する．
        /// </summary>
        protected override OutputEntity.RowHeightType RowHeight
        {
            // Recomputed from the condition on every read and never stored.
            get { return OutputTableEntity.GetRowHeightType(this.Condition); }
        }

        /// <summary>行タイプ．</summary>
        public override string RowType
        {
            // The literals returned below equal the constants in TableRowTypeNames, so renaming a
            // constant also requires changing the matching literal here.
            get
            {
                // 高さが 2 行でなおかつ種別毎合計でない行は、通常の印刷を行う。
                if (RowHeight == RowHeightType.TwoLine && !SyubetsuTotals.Contains(DataKubun))
                {
                    return base.RowType;
                }

                // ここから先は三行出力できる場合
                // ３行対応後は左記の種別から、特殊用フォーマットを使用する
                switch (DataKubun)
                {
                    // Detail rows break out to base.RowType even in three-line mode.
                    case BES6300.DataKubunType.Detail: // 詳細
                        break;
                    // Key2Syukei has a three-line template only in this class; the Excel entity
                    // leaves it to the base class.
                    case BES6300.DataKubunType.Key2Syukei: // キー2集計行
                        {
                            return "RowKey2_3Line";
                        }
                    case BES6300.DataKubunType.Key2Total: // キー2合計
                    case BES6300.DataKubunType.Key2KaikakeTotal: // キー2買掛計
                    case BES6300.DataKubunType.Key2MibaraiTotal: // キー2未払計
                    case BES6300.DataKubunType.Key2MaebaraiTotal: // キー2前払計
                        {
                            return "RowKey2Total_3Line";
                        }
                    case BES6300.DataKubunType.Key1Total: // キー1合計
                    case BES6300.DataKubunType.Key1KaikakeTotal: // キー1買掛計
                    case BES6300.DataKubunType.Key1MibaraiTotal: // キー1未払計
                    case BES6300.DataKubunType.Key1MaebaraiTotal: // キー1前払計
                        {
                            return "RowKey1Total_3Line";
                        }
                    case BES6300.DataKubunType.KikanTotal: // 期間合計
                    case BES6300.DataKubunType.KikanKaikakeTotal: // 期間買掛計
                    case BES6300.DataKubunType.KikanMibaraiTotal: // 期間未払計
                    case BES6300.DataKubunType.KikanMaebaraiTotal: // 期間前払計
                        {
                            return "RowKikanTotal_3Line";
                        }
                    case BES6300.DataKubunType.MultiRodatsuSyubetsuGokeiHyoji: // 種別毎合計
                    case BES6300.DataKubunType.MultiRodatsuSyubetsuKaikakeTotal: // 種別毎買掛計
                    case BES6300.DataKubunType.MultiRodatsuSyubetsuMibaraiTotal: // 種別毎未払計
                    case BES6300.DataKubunType.MultiRodatsuSyubetsuMaebaraiTotal: // 種別毎前払計
                        {
                            // Per-type totals cycle through templates by SyubetsuTotalIndex, so
                            // the caller must set it for each row before RowType is read; it
                            // defaults to 0.
                            if (RowHeight == RowHeightType.ThreeLine)
                            {
                                // Three-line trace for indexes 0, 1, 2, 3: Middle, Bottom, Top,
                                // Middle. A negative index gives a remainder of 0 or below, so
                                // only multiples of 3 get Middle and the rest get Top.
                                if (SyubetsuTotalIndex % 3 == 0) return "RowSyubetsugotoGokeiBodyMiddle";
                                if (SyubetsuTotalIndex % 3 == 1) return "RowSyubetsugotoGokeiBodyBottom";
                                return "RowSyubetsugotoGokeiBodyTop";
                            }
                            else
                            {
                                // Two-line trace for indexes 0, 1, 2: Bottom, Top, Bottom.
                                if (SyubetsuTotalIndex % 2 == 0) return "RowSyubetsugotoGokeiBodyBottom";
                                return "RowSyubetsugotoGokeiBodyTop";
                            }
                        }
                    default:
                        break;
                }
                // Unlisted kinds, and Detail, use the base template name.
                return base.RowType;
            }
            set
            {
                // Stored in the base class; the getter returns that stored value only when it
                // reaches base.RowType.
                base.RowType = value;
            }
        }

        /// <summary>種別毎合計表示時のINDEX</summary>
        public int SyubetsuTotalIndex { get; set; }

        /// <summary>指定された条件に基づいて、印刷オブジェクトの値を取得するためのクラスを初期化します。</summary>
        /// <param name="target">当オブジェクトの作成の基になるBusinessEntity</param>
        /// <param name="condition">BES6300オブジェクト</param>
        public OutputTableEntity(BES6300 target, BES6300Condition condition)
            : base(target, condition)
        {
        }
    }
}
