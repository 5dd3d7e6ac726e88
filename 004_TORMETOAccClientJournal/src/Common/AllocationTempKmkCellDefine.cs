/*
 * Classifies the allocation grid's cell names by side (配賦元 or 配賦先), by kind (code or text) and by
 * entity level, and turns a level, a kind and a side back into a cell name. It also gives the
 * column name for each side. Every method is a switch over fixed, exact, case-sensitive string
 * literals, so the grid's cell names must match these literals exactly. A renamed cell has to be
 * changed in each switch here, or it falls into that switch's default case.
 */
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 配賦仮科目用グリッドに対して定義したセル及び列の情報を取得するクラス
    /// </summary>
    internal static class AllocationTempKmkCellDefine
    {
        /// <summary>配賦元科目コードのセル名</summary>
        public const string FromKmkCode = "FromKmkCode";

        /// <summary>配賦先科目コードのセル名</summary>
        public const string ToKmkCode = "ToKmkCode";

        #region 配賦情報・設定元名に対する判定メソッド

        #region IsFrom

        /// <summary>
        /// 設定元情報のセルか
        /// </summary>
        /// <param name="cellName">判定したいセル名</param>
        /// <returns>true:配賦元</returns>
        public static bool IsFrom(string cellName)
        {
            // Only the seven "To" names return false; any other name, including null or a cell not
            // listed, falls to default and is treated as 配賦元. For example, "ToShoText" gives false
            // and "Memo" gives true.
            switch (cellName)
            {
                // 配賦元
                case "FromKmkCode":
                case "FromKmkText":
                case "FromHojoCode":
                case "FromCyuCode":
                case "FromHojoText":
                case "FromShoCode":
                case "FromShoText":
                    return true;

                // 配賦先
                case "ToKmkCode":
                case "ToKmkText":
                case "ToHojoCode":
                case "ToCyuCode":
                case "ToHojoText":
                case "ToShoCode":
                case "ToShoText":
                    return false;

                default:
                    return true;
            }
        }

        #endregion

        #region isText

        /// <summary>
        /// テキストのセルか
        /// </summary>
        /// <param name="cellName">判定したいセル名</param>
        /// <returns>true:テキスト</returns>
        public static bool isText(string cellName)
        {
            // Exactly six names count as text and eight as code; any name outside these fourteen,
            // including null, is reported as text through the default case.
            switch (cellName)
            {
                case "FromKmkText":
                case "FromHojoText":
                case "FromShoText":
                case "ToKmkText":
                case "ToHojoText":
                case "ToShoText":
                    return true;

                case "FromKmkCode":
                case "FromHojoCode":
                case "FromCyuCode":
                case "FromShoCode":
                case "ToKmkCode":
                case "ToHojoCode":
                case "ToCyuCode":
                case "ToShoCode":
                    return false;

                default:
                    return true;
            }
        }

        #endregion

        #region GetEntityType

        /// <summary>
        /// 渡されたセルの種別を取得する
        /// </summary>
        /// <param name="cellName">判定したいセル名</param>
        public static EntityType GetEntityType(string cellName)
        {
            // The code and text cells of one level map to the same type, so "FromKmkText" and
            // "ToKmkCode" both give Kmk. Cyu is matched only by its two code cells. An unknown
            // name gives None, which GetCellName rejects.
            switch (cellName)
            {
                case "FromKmkCode":
                case "FromKmkText":
                case "ToKmkCode":
                case "ToKmkText":
                    return EntityType.Kmk;

                case "FromHojoCode":
                case "ToHojoCode":
                case "FromHojoText":
                case "ToHojoText":
                    return EntityType.Hojo;

                case "FromCyuCode":
                case "ToCyuCode":
                    return EntityType.Cyu;

                case "FromShoCode":
                case "FromShoText":
                case "ToShoCode":
                case "ToShoText":
                    return EntityType.Sho;

                default:
                    return EntityType.None;
            }
        }

        #endregion
        #endregion

        #region 定数定義

        /// <summary>
        /// 列名定義メソッド
        /// </summary>
        /// <param name="isFrom">true:配賦元</param>
        /// <returns>列名</returns>
        public static string GetColumnName(bool isFrom)
        {
            // Only the side decides the result; there are exactly two possible column names.
            if (isFrom)
            {
                return "ColumnNameAllocationFrom";
            }
            else
            {
                return "AllocationDestination";
            }
        }

        /// <summary>
        /// セル名定義メソッド
        /// </summary>
        /// <param name="entityType">エンティティの種別</param>
        /// <param name="isCode">true:コードを取得したい時／false:名称を取得したい時</param>
        /// <param name="isFrom">true：設定元／false:配賦先</param>
        /// <returns>セル名</returns>
        /// <exception cref="TormetoArgumentException">想定外の引数が渡されたとき</exception>
        public static string GetCellName(EntityType entityType, bool isCode, bool isFrom)
        {
            // This is the reverse of GetEntityType for the listed names. For example, (Hojo, true,
            // false) gives "ToHojoCode" and (Sho, false, true) gives "FromShoText". With isCode
            // false, Cyu returns the same Hojo text cell names that Hojo returns.
            switch (entityType)
            {
                case EntityType.Kmk:
                    if (isCode)
                    {
                        return isFrom ? "FromKmkCode" : "ToKmkCode";
                    }
                    else
                    {
                        return isFrom ? "FromKmkText" : "ToKmkText";
                    }

                case EntityType.Hojo:
                    if (isCode)
                    {
                        return isFrom ? "FromHojoCode" : "ToHojoCode";
                    }
                    else
                    {
                        return isFrom ? "FromHojoText" : "ToHojoText";
                    }

                case EntityType.Cyu:
                    if (isCode)
                    {
                        return isFrom ? "FromCyuCode" : "ToCyuCode";
                    }
                    else
                    {
                        return isFrom ? "FromHojoText" : "ToHojoText";
                    }

                case EntityType.Sho:
                    if (isCode)
                    {
                        return isFrom ? "FromShoCode" : "ToShoCode";
                    }
                    else
                    {
                        return isFrom ? "FromShoText" : "ToShoText";
                    }

                default:
                    // None, or any value not handled above, throws rather than returning a name. A
                    // caller that passes the result of GetEntityType must therefore check for None
                    // first.
                    throw new TormetoArgumentException(string.Format("指定されたエンティティの種別は、配賦仮科目のコードセルに対応していません。{0}", entityType));
            }
        }

        #endregion
    }
}
