/*
 * Holds the print settings that customer and supplier address-label conditions share: seal layout,
 * copy count, starting row and column, cutoff-day and department filters, and five search items,
 * each with a start and end bound. ConditionSetCount fixes the number of condition sets at two.
 * GetSelectItems packs the fifteen numbered search fields into five tuples, so callers can loop
 * over them instead of naming each field.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 宛名ラベル（得意先 H5300・仕入先 S5300）の印刷条件に共通の項目です（シールの種類・枚数・開始位置、締日・主担当部門、
    /// 検索項目１～５）。取引先の区分・コードの範囲・個別指定は各帳票の条件が持ちます。
    /// </summary>
    [Serializable]
    public abstract class BEAtenaLabelConditionBase : BEPelrinixConditionBase
    {
        /// <summary>出力区分（画面表示・自動出力）</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>タックシールの種類</summary>
        public BEAtenaLabelBase.PrintType PrintType { get; set; }

        /// <summary>基本枚数</summary>
        public short BasePrintCount { get; set; } = 1;

        /// <summary>印刷開始行</summary>
        public short PrintStartRow { get; set; } = 1;

        /// <summary>印刷開始列</summary>
        public short PrintStartColumn { get; set; } = 1;

        /// <summary>先方担当者名を印字するなら true</summary>
        public bool IsSenpoTantosya { get; set; }

        /// <summary>画面の入力の遷移方向</summary>
        public short InputDirection { get; set; }

        /// <summary>選んでいる条件（タイトル）の番号</summary>
        public int SelectedIndex { get; set; }

        /// <summary>締日（0 なら未指定）</summary>
        public short ShimebiCode { get; set; }

        /// <summary>締日の名称</summary>
        public string ShimebiName { get; set; }

        /// <summary>主担当部門</summary>
        public string Syubumon { get; set; }

        /// <summary>主担当部門の名称</summary>
        public string SyubumonName { get; set; }

        /// <summary>検索項目の選択を固定するなら true</summary>
        public bool SelectItemLock { get; set; }

        /// <summary>検索項目１</summary>
        public KomokuID SelectItem1 { get; set; }
        /// <summary>検索項目２</summary>
        public KomokuID SelectItem2 { get; set; }
        /// <summary>検索項目３</summary>
        public KomokuID SelectItem3 { get; set; }
        /// <summary>検索項目４</summary>
        public KomokuID SelectItem4 { get; set; }
        /// <summary>検索項目５</summary>
        public KomokuID SelectItem5 { get; set; }

        /// <summary>検索項目１（開始）</summary>
        public string SelectFrom1 { get; set; }
        /// <summary>検索項目２（開始）</summary>
        public string SelectFrom2 { get; set; }
        /// <summary>検索項目３（開始）</summary>
        public string SelectFrom3 { get; set; }
        /// <summary>検索項目４（開始）</summary>
        public string SelectFrom4 { get; set; }
        /// <summary>検索項目５（開始）</summary>
        public string SelectFrom5 { get; set; }

        /// <summary>検索項目１（終了）</summary>
        public string SelectTo1 { get; set; }
        /// <summary>検索項目２（終了）</summary>
        public string SelectTo2 { get; set; }
        /// <summary>検索項目３（終了）</summary>
        public string SelectTo3 { get; set; }
        /// <summary>検索項目４（終了）</summary>
        public string SelectTo4 { get; set; }
        /// <summary>検索項目５（終了）</summary>
        public string SelectTo5 { get; set; }

        /// <summary>
        /// 宛名ラベルはいつも２つの発行条件（締日などで選ぶもの、検索項目と個別指定で選ぶもの）を持ちます。条件画面は両方を同時に扱います。
        /// </summary>
        public override int ConditionSetCount
        {
            // Always 2, whatever values the condition holds; this overrides the base class's
            // count.
            get { return 2; }
        }

        /// <summary>
        /// 検索項目１～５を（項目、開始、終了）の組で返します。
        /// </summary>
        public IEnumerable<Tuple<KomokuID, string, string>> GetSelectItems()
        {
            // This is an iterator, so nothing is read until enumeration. Each tuple takes the
            // property values at the moment it is yielded, so an edit made during a loop affects
            // only later items. All five tuples come in order 1 to 5, including ones whose bounds
            // are null or empty.
            yield return Tuple.Create(this.SelectItem1, this.SelectFrom1, this.SelectTo1);
            yield return Tuple.Create(this.SelectItem2, this.SelectFrom2, this.SelectTo2);
            yield return Tuple.Create(this.SelectItem3, this.SelectFrom3, this.SelectTo3);
            yield return Tuple.Create(this.SelectItem4, this.SelectFrom4, this.SelectTo4);
            yield return Tuple.Create(this.SelectItem5, this.SelectFrom5, this.SelectTo5);
        }
    }
}
