/*
 * Adjusts the layout of the monthly billing balance report using the extraction and print
 * condition given at construction. One override hides the Key1Title cell when no Key1 item is
 * chosen, and the other sizes the customer code and name column from the condition's digit
 * settings.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;

namespace TORMETO.Pelrinix.Client.Report.H5500
{
    /// <summary>
    /// 月次請求残高印刷の帳票レイアウトエディターです。
    /// </summary>
    internal class H5500LayoutEditor : PelrinixReportLayoutEditor
    {
        #region メンバ変数
        /// <summary>
        /// Both overrides read this condition. It is assigned only in the constructor.
        /// </summary>
        readonly BEH5500Condition m_Condition;                      //条件データ
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 指定した抽出･印刷条件データに関連付けた新しいレイアウトエディターを初期化します。
        /// </summary>
        /// <param name="beCondition">抽出・印刷条件データ。</param>
        public H5500LayoutEditor(BEH5500Condition beCondition)
        {
            m_Condition = beCondition;
        }
        #endregion

        #region 非表示セル設定
        /// <summary>
        /// 非表示セルのリストを返します。
        /// </summary>
        /// <returns>非表示セルのリストを返します。</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            List<string> returnValue = new List<string>();
            // Only Key1Title can be hidden here. When Key1 is set, the returned list is empty.
            if (m_Condition.Key1 == KomokuID.None) returnValue.Add("Key1Title");

            return returnValue;
        }
        #endregion

        #region レイアウト調整
        /// <summary>
        /// レイアウトの項目を調整します。
        /// </summary>
        /// <param name="editor">帳票レイアウトビルダーです。</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // Adds the width digits, the system customer-code digits and a fixed 2. For example,
            // 20 + 6 + 2 gives 28.
            int keta = m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.TokuisakiKeta + 2;
            //得意先(コード・名称)
            editor.SetColumnDigits("ColTokuisaki", keta, m_Condition.TorihikisakiDisplayDigits);
        }
        #endregion
    }
}
