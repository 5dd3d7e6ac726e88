using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 印刷条件画面から、保存した印刷条件（タイトルごと）を選び、名前を付けるための窓口です（印刷条件の型によりません）。
    /// </summary>
    public interface IPelrinixTitleController
    {
        /// <summary>選んでいるタイトルの番号</summary>
        short TitleNo { get; set; }

        /// <summary>タイトルごとの印刷条件</summary>
        IList<BEPelrinixConditionBase> TitleConditions { get; }
    }
}
