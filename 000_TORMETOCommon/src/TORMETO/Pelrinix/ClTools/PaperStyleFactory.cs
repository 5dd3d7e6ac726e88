/*
 * Builds the delivery-note style choices and turns a stored style number back into a name. Style
 * numbers fall into bands. Standard styles use their enum values, free formats use
 * PRINT_FORM_SPECIAL plus the format number (kept below PRINT_FORM_TOU), and series margins use
 * PRINT_FORM_SERIES plus the group code. CreateNohinsyoComboItem and GetNohinsyoName use the same
 * arithmetic, so a value picked from the list maps back to the same name. HasLineStyle and
 * GetLineStyleItems supply the row-separator choices for the itemized styles.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 納品書の様式（納品書余白）の選択肢と名前を作ります。様式は標準の様式、自由様式（アドオン）、シリーズ余白の順です。
    /// </summary>
    public static class PaperStyleFactory
    {
        /// <summary>標準の様式と名前（便利帳票の様式は便利帳票キットを使うときだけ）</summary>
        private static readonly KeyValuePair<BEDelivery.PrintType, string>[] s_Standard = new[]
        {
            new KeyValuePair<BEDelivery.PrintType, string>(BEDelivery.PrintType.Hinmei, "納品書（Ａ４・品名）"),
            new KeyValuePair<BEDelivery.PrintType, string>(BEDelivery.PrintType.Tanpyo, "納品書（単票）"),
            new KeyValuePair<BEDelivery.PrintType, string>(BEDelivery.PrintType.Renzoku, "納品書（連続）"),
            new KeyValuePair<BEDelivery.PrintType, string>(BEDelivery.PrintType.Conveni, "コンビニ払込票付納品書"),
            new KeyValuePair<BEDelivery.PrintType, string>(BEDelivery.PrintType.Postal, "郵便振替払込票付納品書"),
            new KeyValuePair<BEDelivery.PrintType, string>(BEDelivery.PrintType.ColorHinmei, "納品書（Ａ４・品名・カラー）"),
        };

        /// <summary>
        /// 納品書の様式の選択肢を作ります。
        /// </summary>
        /// <param name="sysInfo">システム管理情報（便利帳票キットを使うか）</param>
        /// <param name="formats">自由様式（フォーマット）の登録</param>
        /// <param name="yoshiGroups">余白グループ（シリーズ余白）</param>
        public static List<PaperStyleComboItem> CreateNohinsyoComboItem(BESysInfo sysInfo, List<BERAY> formats, List<BEMasterYoshiGroup> yoshiGroups)
        {
            List<PaperStyleComboItem> items = new List<PaperStyleComboItem>();
            foreach (var standard in s_Standard)
            {
                // The convenience-store and postal payment-slip styles are listed only when system
                // info is given and its Convenikit flag is On. A null sysInfo hides them.
                if (IsConveni(standard.Key) && (sysInfo == null || sysInfo.Convenikit != OnOffType.On))
                {
                    continue;
                }
                // The enum value itself becomes the stored short.
                items.Add(new PaperStyleComboItem((short)standard.Key, standard.Value));
            }
            // A null format list is treated as empty. The same holds for the group list below.
            foreach (BERAY format in formats ?? new List<BERAY>())
            {
                // For example, a format numbered 3 gets the value PRINT_FORM_SPECIAL + 3.
                short value = (short)(PrintTypeConst.PRINT_FORM_SPECIAL + format.ray_rayno);
                // Formats whose value would reach PRINT_FORM_TOU are skipped, which keeps free
                // formats inside their band.
                if (value < PrintTypeConst.PRINT_FORM_TOU)
                {
                    items.Add(new PaperStyleComboItem(value, format.ray_str0));
                }
            }
            foreach (BEMasterYoshiGroup group in yoshiGroups ?? new List<BEMasterYoshiGroup>())
            {
                // A series entry adds the group code to PRINT_FORM_SERIES and puts "シリーズ：" in
                // front of the group name.
                items.Add(new PaperStyleComboItem((short)(PrintTypeConst.PRINT_FORM_SERIES + group.YoshiGroupCode), "シリーズ：" + group.YoshiGroupMei));
            }
            return items;
        }

        /// <summary>明細の行の区切りを選べる様式（品名で出力する様式）なら true</summary>
        public static bool HasLineStyle(BEDelivery.PrintType type)
        {
            // Only the A4 itemized styles, plain and color, offer row separators.
            return type == BEDelivery.PrintType.Hinmei || type == BEDelivery.PrintType.ColorHinmei;
        }

        /// <summary>
        /// 様式の明細の行の区切りの選択肢です（カラーの様式は伝票ごとの切り取り線も選べます）。
        /// </summary>
        public static List<PaperStyleComboItem> GetLineStyleItems(BEDelivery.PrintType type)
        {
            // Every itemized style offers "no lines" and "lines".
            List<PaperStyleComboItem> items = new List<PaperStyleComboItem>()
            {
                new PaperStyleComboItem((short)BEDelivery.PrintRowType.NoLine, "罫線なし"),
                new PaperStyleComboItem((short)BEDelivery.PrintRowType.Line, "罫線あり"),
            };
            // Only the color itemized style adds a cut line.
            if (type == BEDelivery.PrintType.ColorHinmei)
            {
                items.Add(new PaperStyleComboItem((short)BEDelivery.PrintRowType.CutLine, "切り取り線"));
            }
            return items;
        }

        /// <summary>
        /// 様式の名前を返します。
        /// </summary>
        /// <param name="printType">様式の番号</param>
        /// <param name="formats">自由様式（フォーマット）の登録</param>
        /// <param name="yoshiGroups">余白グループ（シリーズ余白）</param>
        /// <param name="withNumber">名前の前に様式の番号を付けるなら true</param>
        public static string GetNohinsyoName(short printType, List<BERAY> formats, List<BEMasterYoshiGroup> yoshiGroups, bool withNumber)
        {
            string name = null;
            // The loop checks every standard entry and keeps the name of the last match.
            foreach (var standard in s_Standard)
            {
                if ((short)standard.Key == printType)
                {
                    name = standard.Value;
                }
            }
            // In the free-format band, a number with no registered format still gets the generic
            // name "自由様式".
            if (name == null && printType >= PrintTypeConst.PRINT_FORM_SPECIAL && printType < PrintTypeConst.PRINT_FORM_TOU)
            {
                BERAY format = (formats ?? new List<BERAY>()).Find(f => PrintTypeConst.PRINT_FORM_SPECIAL + f.ray_rayno == printType);
                name = format != null ? format.ray_str0 : "自由様式";
            }
            // The series band has no upper bound in this check. A missing group leaves only the
            // prefix.
            if (name == null && printType >= PrintTypeConst.PRINT_FORM_SERIES)
            {
                BEMasterYoshiGroup group = (yoshiGroups ?? new List<BEMasterYoshiGroup>()).Find(g => PrintTypeConst.PRINT_FORM_SERIES + g.YoshiGroupCode == printType);
                name = "シリーズ：" + (group != null ? group.YoshiGroupMei : string.Empty);
            }
            // Any number that fits no band falls back to the generic "納品書".
            if (name == null)
            {
                name = "納品書";
            }
            // With withNumber set, the result is the number, a space, then the name.
            return withNumber ? printType + " " + name : name;
        }

        /// <summary>
        /// Marks the styles that carry a payment slip; these are offered only with the Convenikit
        /// option.
        /// </summary>
        private static bool IsConveni(BEDelivery.PrintType type)
        {
            return type == BEDelivery.PrintType.Conveni || type == BEDelivery.PrintType.Postal;
        }
    }
}
