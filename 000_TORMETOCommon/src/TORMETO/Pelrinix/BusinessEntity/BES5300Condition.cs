using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 宛名ラベル（仕入先）の印刷条件です。タイトル１（S530001）は支払締日・主担当部門・仕入先区分・仕入先の範囲、
    /// タイトル２は検索項目１～５と仕入先の個別指定で仕入先を選びます。
    /// </summary>
    [Serializable]
    public class BES5300Condition : BEPelrinixConditionBase
    {
        /// <summary>出力区分（画面表示・自動出力）</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>タックシールの種類</summary>
        public BES5300.PrintType PrintType { get; set; }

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

        /// <summary>支払締日（0 なら未指定）</summary>
        public short ShimebiCode { get; set; }

        /// <summary>支払締日の名称</summary>
        public string ShimebiName { get; set; }

        /// <summary>精算期間（開始）</summary>
        public IntDate SeisanKikanFrom { get; set; } = IntDate.None;

        /// <summary>精算期間（終了）</summary>
        public IntDate SeisanKikanTo { get; set; } = IntDate.None;

        /// <summary>精算期間に支払のあった仕入先だけを出すなら true</summary>
        public bool IsPrintedShiharai { get; set; }

        /// <summary>主担当部門</summary>
        public string Syubumon { get; set; }

        /// <summary>主担当部門の名称</summary>
        public string SyubumonName { get; set; }

        /// <summary>仕入先区分の種類（仕入先区分１～５）</summary>
        public KomokuID SelectedShiresakiKubun { get; set; } = KomokuID.ShiresakiKubun1;

        /// <summary>仕入先区分コード</summary>
        public string ShiresakiKubun { get; set; }

        /// <summary>仕入先コード（開始）</summary>
        public string ShiresakiFrom { get; set; }

        /// <summary>仕入先コード（終了）</summary>
        public string ShiresakiTo { get; set; }

        /// <summary>支払先（自分が支払先の仕入先）だけを出すなら true</summary>
        public bool OutputOnlyShiharai { get; set; }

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

        /// <summary>仕入先の個別指定１</summary>
        public string ShiresakiKobetsu1 { get; set; }
        /// <summary>仕入先の個別指定２</summary>
        public string ShiresakiKobetsu2 { get; set; }
        /// <summary>仕入先の個別指定３</summary>
        public string ShiresakiKobetsu3 { get; set; }
        /// <summary>仕入先の個別指定４</summary>
        public string ShiresakiKobetsu4 { get; set; }
        /// <summary>仕入先の個別指定５</summary>
        public string ShiresakiKobetsu5 { get; set; }
        /// <summary>仕入先の個別指定６</summary>
        public string ShiresakiKobetsu6 { get; set; }
        /// <summary>仕入先の個別指定７</summary>
        public string ShiresakiKobetsu7 { get; set; }
        /// <summary>仕入先の個別指定８</summary>
        public string ShiresakiKobetsu8 { get; set; }
        /// <summary>仕入先の個別指定９</summary>
        public string ShiresakiKobetsu9 { get; set; }
        /// <summary>仕入先の個別指定１０</summary>
        public string ShiresakiKobetsu10 { get; set; }
        /// <summary>仕入先の個別指定１１</summary>
        public string ShiresakiKobetsu11 { get; set; }
        /// <summary>仕入先の個別指定１２</summary>
        public string ShiresakiKobetsu12 { get; set; }

        /// <summary>複製を返します。</summary>
        public new BES5300Condition Clone()
        {
            return (BES5300Condition)base.Clone();
        }
    }
}
