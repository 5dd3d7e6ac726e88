/*
 * Maps each KomokuID value to one member name, built once by reflection, so Name() returns the
 * same name for a value however many aliases share it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public static partial class KomokuIDExtension
    {
        /// <summary>値ごとの元の名前</summary>
        private static readonly Dictionary<KomokuID, string> s_Names = BuildNames();

        /// <summary>
        /// 項目IDの元の名前を返します。ToString は同じ値の別名のどれを返すか決まらず、項目が増えると変わるので、
        /// 名前で桁数・参照画面・区分の種類を選ぶ処理はこちらを使います。
        /// </summary>
        public static string Name(this KomokuID id)
        {
            string name;
            // Values with no member, such as cast integers, fall back to ToString.
            return s_Names.TryGetValue(id, out name) ? name : id.ToString();
        }

        /// <summary>
        /// 宣言の順で、前後の値の間にある名前（値の並びの中の元の名前）を先に、並びから外れた別名を後に、値ごとに最初の名前を取ります。
        /// </summary>
        private static Dictionary<KomokuID, string> BuildNames()
        {
            FieldInfo[] fields = typeof(KomokuID).GetFields(BindingFlags.Public | BindingFlags.Static).OrderBy(f => f.MetadataToken).ToArray();
            long[] values = fields.Select(f => Convert.ToInt64(f.GetValue(null))).ToArray();
            Dictionary<KomokuID, string> names = new Dictionary<KomokuID, string>();
            foreach (bool inOrder in new[] { true, false })
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    // A field is in order when its value is strictly above the previous field's
                    // and below the next one's. With values 1, 5, 2, 3, 4, 5, the field at index 1
                    // fails 5 < 2, so the first pass takes the name for 5 from the last field.
                    bool between = (i == 0 || values[i - 1] < values[i]) && (i == fields.Length - 1 || values[i] < values[i + 1]);
                    KomokuID id = (KomokuID)fields[i].GetValue(null);
                    // The earliest field per value wins; the second pass fills only values that
                    // are still unnamed.
                    if (between == inOrder && !names.ContainsKey(id))
                    {
                        names.Add(id, fields[i].Name);
                    }
                }
            }
            return names;
        }
    }
}
