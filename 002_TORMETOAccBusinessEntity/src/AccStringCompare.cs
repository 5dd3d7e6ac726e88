using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    using System.Collections;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 文字列のソート比較を行うためのクラスです。
    /// </summary>
    public class AccStringCompare : IComparer<string>
    {
        /// <summary>
        /// データベース照合順序のタイプです。
        /// </summary>
        private readonly DatabaseCollationType m_DatabaseCollationType;

        /// <summary>
        /// 指定されたデータベース照合順序のタイプで、
        /// 比較を行うインスタンスを生成します。
        /// </summary>
        public AccStringCompare(DatabaseCollationType databaseCollationType)
        {
            m_DatabaseCollationType = databaseCollationType;
        }

        /// <summary>
        /// データベースの比較処理を再現し、2つの文字列を比較する。
        /// </summary>
        /// <param name="x">比較する最初の文字列</param>
        /// <param name="y">比較する2つ目の文字列</param>
        /// <returns>
        /// x が y より小さい場合は、0より小さい値、
        /// x が y に等しい場合は0、
        /// x が y より大きい場合は0より大きい値
        /// </returns>
        public int Compare(string x, string y)
        {
            // Ordering follows the collation type given at construction, so sorts in memory match
            // the database order for that collation.
            return StringTool.Compare(x, y, m_DatabaseCollationType);
        }
    }
}
