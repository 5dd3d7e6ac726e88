/*
 * Helper functions for the H4D00 report that map cell names to column numbers and back, find a
 * column's data entry in a BEH4D00, and choose the value, suffix and display mode for one row
 * type. GetRetsuNo and GetDataName convert between names such as "ColData3" and column numbers.
 * GetData uses that number to find the entry. GetValueMode decides, through CheckOutput, whether
 * the value from GetValue is shown, shown as no-reading, or left out. Every member is static and
 * none of them keeps state.
 */
using System;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    /// <summary>
    /// データ要素へのユーティリティー 
    /// </summary>
    internal static class DataHelper
    {
        /// <summary>
        /// 名前から列番号を取得する
        /// </summary>
        public static int GetRetsuNo(string name)
        {
            // Strips each known prefix and parses the digits that remain, so "ColData5" becomes
            // "Data5", then "5", giving 5. If the rest is not a number, int.TryParse sets the
            // result to 0, so an unparsable name yields 0 rather than -1.
            int retsuNo = -1;
            int.TryParse(name.Replace("Col", "").Replace("Cell1", "").Replace("Cell2", "").Replace("Data", "").Replace("Caption1", "").Replace("Caption2", "")
                            .Replace("Caption", ""), out retsuNo);
            return retsuNo;
        }

        public static string GetDataName(int retsuNo)
        {
            // Only columns 1 to 100 get a name: 7 gives "Data7", while 0 or 101 give an empty
            // string.
            return retsuNo < 1 || retsuNo > 100 ? string.Empty : "Data" + retsuNo.ToString();
        }

        public static BEH4D00Data GetData(BEH4D00 h4D00, int restuNo)
        {
            BEH4D00Data data = null;
            if ( h4D00 == null ) return data;

            // Returns the first entry in AllData whose RetsuNo equals the requested column number.
            return h4D00.AllData.Find(data2 => data2.RetsuNo == restuNo);
        }

        public static string GetSuffix(BEH4D00.GyoKubunType gyoType, bool forPrint)
        {
            // Row types without a case below keep a single space. Suryo and Arariritsu get their
            // mark only when forPrint is true, while RiekiRitsu gets ">" either way.
            string str = " ";
            switch (gyoType)
            {
                case BEH4D00.GyoKubunType.Suryo:
                    if (forPrint) str = ")";
                    break;
                case BEH4D00.GyoKubunType.Arariritsu:
                    if (forPrint) str = ">";
                    break;
                case BEH4D00.GyoKubunType.RiekiRitsu:
                    str = ">";
                    break;
            }
            return str;
        }

        public static decimal GetValue(BEH4D00Data data, BEH4D00.GyoKubunType gyoType, InKomiFlg inKomiFlg)
        {
            // Null data, and any row type without a case below, yield 0. The Arariritsu row reads
            // Ararieki rather than a rate field. The KingakuZeikomi row switches to KingakuZeinuki
            // unless inKomiFlg is Komi.
            decimal value = 0;
            if ( data == null ) return value;
            switch (gyoType)
            {
                case BEH4D00.GyoKubunType.Suryo:
                    value = data.Suryo;
                    break;
                case BEH4D00.GyoKubunType.KingakuZeikomi:
                    if (inKomiFlg == InKomiFlg.Komi)
                        value = data.KingakuZeikomi;
                    else
                        value = data.KingakuZeinuki;
                    break;
                case BEH4D00.GyoKubunType.Arariritsu:
                    value = data.Ararieki;
                    break;
                case BEH4D00.GyoKubunType.RiekiRitsu:
                    value = data.RiekiRitsu;
                    break;
            }
            return value;
        }

        public static bool CheckOutput(BEH4D00 h4D00, BEH4D00.GyoKubunType gyoType)
        {
            // Reads the matching Has...Gyo flag of h4D00, so h4D00 must not be null; any other row
            // type gives false.
            bool output = false;
            switch (gyoType)
            {
                case BEH4D00.GyoKubunType.Suryo:
                    output = h4D00.HasSuryoGyo;
                    break;
                case BEH4D00.GyoKubunType.KingakuZeikomi:
                    output = h4D00.HasUriageGyo;
                    break;
                case BEH4D00.GyoKubunType.Arariritsu:
                    output = h4D00.HasArariekiGyo;
                    break;
                case BEH4D00.GyoKubunType.RiekiRitsu:
                    output = h4D00.HasRiekiRitsuGyo;
                    break;
            }
            return output;
        }

        public static ValueMode GetValueMode(BEH4D00 h4D00, BEH4D00Data data, BEH4D00.GyoKubunType gyoType)
        {
            // データの有無判定
            if ( h4D00    == null ) return ValueMode.Unexisted;
            // These checks run in this order, so a missing entity, a missing column, the None row
            // type or an empty column each return Unexisted before any output flag is read.
            if ( data     == null ) return ValueMode.Unexisted;
            if ( gyoType  == BEH4D00.GyoKubunType.None ) return ValueMode.Unexisted;
            if ( data.IsEmpty     ) return ValueMode.Unexisted;

            // 出力有無判定
            switch (gyoType)
            {
                case BEH4D00.GyoKubunType.Suryo:
                case BEH4D00.GyoKubunType.KingakuZeikomi:
                case BEH4D00.GyoKubunType.Arariritsu:
                    if (!CheckOutput(h4D00, gyoType)) return ValueMode.Unexisted;
                    break;
                case BEH4D00.GyoKubunType.RiekiRitsu:
                    // For the RiekiRitsu row, a shown value becomes Yominashi when JunUriage is 0,
                    // or when JunUriage is negative while Ararieki is positive. For example,
                    // JunUriage -100 with Ararieki 20 gives Yominashi, and with Ararieki -20 gives
                    // Existed.
                    if (!CheckOutput(h4D00, gyoType))
                    {
                        return ValueMode.Unexisted;
                    }
                    else
                    {
                        // 純売上がゼロ、または純売上がマイナスで粗利益がプラスの場合読みなし判定
                        if (data.JunUriage == 0 || (data.JunUriage < 0 && data.Ararieki > 0))
                        {
                            return ValueMode.Yominashi;
                        }
                        else
                        {
                            return ValueMode.Existed;
                        }
                    }
            }

            // Reached by the first three row types once their flag is set, and by any other
            // non-None row type, which has no output flag to check.
            return ValueMode.Existed;
        }
    }
}
