/*
 * Builds a report title string for a date range: a label chosen by range kind, followed by the
 * from–to text from KomokuEdit.EditDateFromTo in the given calendar mode.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report
{
    public static class TitleFormats
    {
        public static string RangeDateString(RangeDateType rangeDateType, KoyomiMode koyomiMode, IntDate fromDate, IntDate toDate)
        {
            string tf;
            switch (rangeDateType)
            {
                default:
                    // Any value outside the four enum members, such as a cast integer, throws.
                    throw new System.NotImplementedException();
                case TitleFormats.RangeDateType.None:
                    // Eight spaces stand in for the label, so the date text still follows a blank
                    // prefix.
                    tf = string.Empty.PadLeft(8);
                    break;
                case TitleFormats.RangeDateType.Juchubi:
                    tf = "受注日：";
                    break;
                case TitleFormats.RangeDateType.Hachubi:
                    tf = "発注日：";
                    break;
                case TitleFormats.RangeDateType.Noki:
                    tf = "納　期：";
                    break;
            }

            if (koyomiMode == KoyomiMode.Seireki)
            {
                // Drops the first four characters of the edited range and adds four spaces before
                // the label, so the overall length is unchanged.
                return string.Format("{0}{1}", string.Empty.PadLeft(4) + tf, KomokuEdit.EditDateFromTo(koyomiMode, fromDate, toDate).Remove(0, 4));
            }
            else
            {
                return string.Format("{0}{1}", tf, KomokuEdit.EditDateFromTo(koyomiMode, fromDate, toDate));
            }
        }

        public enum RangeDateType
        {
            None,
            Juchubi,
            Hachubi,
            Noki,
        }
    }
}
