/*
 * Builds the header row of the payment detail report. It derives from OutputEntity but passes null
 * as the source record, so only the condition object and the key-1 values set through ChangeKey1
 * drive its output. Key1Title reads those values, so ChangeKey1 must run before the title is read.
 * Title picks the report name from Condition.Key3, and TitleOther formats the period from
 * CalcDateFrom to CalcDateTo using the era setting in SysInfo. RowType is fixed to the header
 * layout name.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    /// <summary>
    /// ヘッダ項目の行を出力する為のエンティティクラスです。
    /// </summary>
    internal class Header : OutputEntity
    {
        /// <summary>
        /// 1行目のキータイトルを取得します。
        /// </summary>
        public string Key1Title
        {
            get
            {
                // None and All do not name a single key value, so there is nothing to print. Every
                // other key prints its classification label, then a full-width colon, then the
                // edited code and name.
                switch (Condition.Key1)
                {
                    case KomokuID.None:
                    case KomokuID.All:
                        return string.Empty;

                    case KomokuID.BumonGroup:
                        // The label is trimmed and then padded to 10 so the colon stays in one
                        // column whatever the label's length. Department groups use their own
                        // formatter, which takes the department digit count BumonKeta.
                        return KomokuEdit.EditBunruiId(Condition.Key1, Condition.SysInfo, true).TrimEnd().PadRightSpace(10) + "：" + KomokuEdit.EditFormBumonGroupCode(Condition.SysInfo.BumonKeta, Key1Code, Key1Mei1);

                    default:
                        return KomokuEdit.EditBunruiId(Condition.Key1, Condition.SysInfo, true).TrimEnd().PadRightSpace(10) + "：" + KomokuEdit.EditCode(Condition.Key1, Condition.SysInfo, Key1Code, Key1Mei1);
                }

            }
        }

        /// <summary>
        /// 行タイプを取得します。
        /// </summary>
        public override string RowType
        {
            get
            {
                // Yields "Header", which matches OutputEntity.RowTypeNames.Header. The setter is
                // empty, so any assignment is ignored and the layout name cannot change.
                return nameof(Header);
            }
            set
            {
            }
        }

        /// <summary>
        /// 帳票タイトルを取得します。
        /// </summary>
        public string Title
        {
            get
            {
                //入金明細表
                switch (Condition.Key3)
                {
                    case KomokuID.Tokuisaki:
                        return "得意先別・入金明細表";
                    case KomokuID.Nyukinbi:
                        return "入金日別・入金明細表";
                    case KomokuID.TaishoSeikyubi:
                        return "対象請求日別・入金明細表";
                    default:
                        // Only the customer, payment date and target billing date groupings have a
                        // title, so a header cannot be built for any other Key3.
                        throw new TormetoArgumentException();
                }
            }
        }

        /// <summary>
        /// 帳票タイトル横の集計期間を取得します。
        /// </summary>
        public string TitleOther
        {
            get
            {
                return KomokuEdit.EditDateFromTo(Condition.SysInfo.Nengo, Condition.CalcDateFrom, Condition.CalcDateTo);
            }
        }

        /// <summary>
        ///  指定した条件クラスを使用し、Headerクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="condition"></param>
        public Header(BEH6300Condition condition)
            : base(null, condition)
        {

        }

        /// <summary>
        /// 1行目のキー情報を決めます。
        /// </summary>
        public void ChangeKey1(string key1Code, string key1Name)
        {
            // These are the fields Key1Title reads; the header carries no copied record data, so
            // without this call the title shows empty code and name.
            Key1Code = key1Code;
            Key1Mei1 = key1Name;
        }
    }
}
