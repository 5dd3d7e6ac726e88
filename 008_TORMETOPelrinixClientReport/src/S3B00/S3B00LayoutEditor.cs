/*
 * Adjusts the S3B00 report layout from the search condition given to the constructor. The
 * condition is the only state, and each override reads it when it runs. SetColumnDigits sizes the
 * number and warehouse columns from system settings. The two list methods return the names of the
 * columns and cells to hide, and each returns a new list that is empty when nothing is hidden.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S3B00
{
    /// <summary>
    /// S3B00（手配明細表）帳票用レイアウトエディター
    /// </summary>
    class S3B00LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// 手配明細表検索条件
        /// </summary>
        readonly BES3B00Condition m_Condition;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public S3B00LayoutEditor(BES3B00Condition beCondition)
        {
            // The reference is stored without a null check, so a null condition fails only when an
            // override first reads it.
            m_Condition = beCondition;
        }

        /// <summary>
        /// 手配番号の桁数設定
        /// </summary>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // 手配番号
            int tehaiNoDigit = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Rev4
                             ? 6
                             : 8;
            // Passes one more than the digit count, then the count itself: Rev4 gives 7 and 6, and
            // any other setting gives 9 and 8.
            editor.SetColumnDigits("ColTehaiNo", tehaiNoDigit + 1, tehaiNoDigit);

            // 注文番号
            editor.SetColumnDigits("ColChumonNo", tehaiNoDigit + 2, tehaiNoDigit + 2);

            //倉庫
            int tapSokoKeta = m_Condition.SysInfo.SokoKeta + 2;//倉庫桁数を加算
            // The warehouse width is the configured digit count plus 2, so for example SokoKeta 4
            // gives tapSokoKeta 6 and the arguments 7 and 6.
            editor.SetColumnDigits("ColSoko", tapSokoKeta + 1, tapSokoKeta);
        }

        /// <summary>
        /// 非表示列キーリスト取得
        /// </summary>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var names = new List<string>();

            // The warehouse column is hidden whenever ZaikoKanri is Off, whatever the keys are.
            if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // 倉庫管理しない場合、倉庫列は表示不要
                names.Add("ColSoko");
            }
            // Key2 selects which group of flags decides visibility: the Seihin flags when Key2 is
            // Hinmei, otherwise the Shizai flags. Each flag that is false hides its column, and
            // the unit-price flag hides both the price and amount columns.
            if (m_Condition.Key2 == KomokuID.Hinmei)
            {
                // [かんばん表（品名別）]キー２が[品名]の場合
                if (m_Condition.IsTankaSeihin == false)
                {
                    // 集計品が製品の時
                    names.Add("ColHachuTanka");
                    names.Add("ColHachuKingaku");
                }
                if (m_Condition.IsNyukasuSeihin == false)
                {
                    // 集計品が製品の時
                    names.Add("ColNyukasu");
                }
                if (m_Condition.IsZansuSeihin == false)
                {
                    // 集計品が製品の時
                    names.Add("ColHachuZansu");
                }
            }
            else
            {
                // [かんばん表（品名別）]キー２が[品名]ではない場合
                if (m_Condition.IsTankaShizai == false)
                {
                    // 集計品が資材の時
                    names.Add("ColHachuTanka");
                    names.Add("ColHachuKingaku");
                }
                if (m_Condition.IsNyukasuShizai == false)
                {
                    // 集計品が資材の時
                    names.Add("ColNyukasu");
                }
                if (m_Condition.IsZansuShizai == false)
                {
                    // 集計品が資材の時
                    names.Add("ColHachuZansu");
                }
            }
            return names;
        }

        /// <summary>
        /// 非表示セルキーリスト取得
        /// </summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var names = new List<string>();

            // With no Key1, the Key1Title cell is hidden.
            if (m_Condition.Key1 == KomokuID.None)
            {
                //キー１なし
                names.Add("Key1Title");
            }
            // TitleAnother stays visible only when both date ranges are set, which matches the
            // output document printing it as the Hachubi date range.
            if (m_Condition.IsCalcDateEmpty || m_Condition.IsNokiDateEmpty)
            {
                //どちらかの条件が設定されてなかったら
                names.Add("TitleAnother");
            }

            return names;
        }
    }
}
