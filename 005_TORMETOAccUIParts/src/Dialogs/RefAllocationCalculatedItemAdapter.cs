using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.BaseFramework;

using TORMETO.Acc.BusinessEntity;
namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 実績計算項目マスタ参照ウインドウ用定義クラス
    /// </summary>
    internal class RefAllocationCalculatedItemAdapter : IRefEntityAdapter<BEAllocationCalculatedItem>
    {
        #region フィールド

        /// <summary>
        /// データベースの照合順序設定
        /// </summary>
        private readonly DatabaseCollationType m_CollationType;

        /// <summary>
        /// カラム種類ごとの参照アイテム
        /// </summary>
        private readonly Dictionary<RefColumnType, IRefItemState> m_RefItemDict;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 実績計算項目マスタ参照ウインドウ用定義クラス(既定値によるインスタンス初期化)
        /// </summary>
        /// <param name="collationType"></param>
        public RefAllocationCalculatedItemAdapter(DatabaseCollationType collationType)
        {
            // The collation is passed to each item Compare, so all text keys sort with the
            // database collation.
            m_CollationType = collationType;
            // The map is built once per adapter. Its entries are stateless, so sharing them across
            // calls keeps the results the same.
            m_RefItemDict = CreateRefItemDict();
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 参照アイテムdictionaryを生成
        /// </summary>
        /// <returns>参照アイテムdictionary</returns>
        private Dictionary<RefColumnType, IRefItemState> CreateRefItemDict()
        {
            // Each column type maps to one handler. A type missing from this map makes ColumnText
            // and Compare throw KeyNotFoundException.
            return new Dictionary<RefColumnType, IRefItemState>
            {
                {RefColumnType.Code, new CodeItem()},
                {RefColumnType.Kana, new KanaItem()},
                {RefColumnType.Name, new NameItem()},
                {RefColumnType.StringId, new StringIdItem()},
            };
        }

        #endregion

        #region プライベートインターフェース

        /// <summary>
        /// 参照ウインドウの状態を保持するインターフェース
        /// </summary>
        private interface IRefItemState
        {
            /// <summary>
            /// 比較カラムタイプを返す
            /// </summary>
            List<RefColumnType> CheckTypeList { get; }

            /// <summary>
            /// 指定テキストを返す
            /// </summary>
            /// <param name="entity">該当実績計算項目マスタ</param>
            /// <returns>指定テキスト</returns>
            string GetColumnText(BEAllocationCalculatedItem entity);

            /// <summary>
            /// 実績計算項目マスタ参照ウインドウの並び順
            /// </summary>
            /// <param name="x">比較対象1</param>
            /// <param name="y">比較対象2</param>
            /// <param name="collation">照合順序</param>
            /// <returns>比較結果</returns>
            int Compare(BEAllocationCalculatedItem x, BEAllocationCalculatedItem y, DatabaseCollationType collation);
        }

        #endregion

        #region プライベートクラス

        /// <summary>
        /// コードタイプ
        /// </summary>
        private class CodeItem : IRefItemState
        {
            /// <summary>
            /// 比較カラムタイプを返す
            /// </summary>
            public List<RefColumnType> CheckTypeList
            {
                get
                {
                    // This is the key order used when sorting by Code: Code, Kana, Name, then Id.
                    // StringId must stay last so the order is total.
                    return new List<RefColumnType> { RefColumnType.Code, RefColumnType.Kana, RefColumnType.Name, RefColumnType.StringId };
                }
            }

            /// <summary>
            /// 指定テキストを返す
            /// </summary>
            /// <param name="entity">該当実績計算項目マスタ</param>
            /// <returns>指定テキスト</returns>
            public string GetColumnText(BEAllocationCalculatedItem entity)
            {
                return entity.Code;
            }

            /// <summary>
            /// 実績計算項目マスタ参照ウインドウの並び順
            /// </summary>
            /// <param name="x">比較対象1</param>
            /// <param name="y">比較対象2</param>
            /// <param name="collation">照合順序</param>
            /// <returns>比較結果</returns>
            public int Compare(BEAllocationCalculatedItem x, BEAllocationCalculatedItem y, DatabaseCollationType collation)
            {
                return StringTool.Compare(x.Code, y.Code, collation);
            }
        }

        /// <summary>
        /// Kanaタイプ
        /// </summary>
        private class KanaItem : IRefItemState
        {
            /// <summary>
            /// 比較カラムタイプを返す
            /// </summary>
            public List<RefColumnType> CheckTypeList
            {
                get
                {
                    // This is the key order used when sorting by Kana: Kana, Code, Name, then Id.
                    return new List<RefColumnType> { RefColumnType.Kana, RefColumnType.Code, RefColumnType.Name, RefColumnType.StringId };
                }
            }

            /// <summary>
            /// 指定テキストを返す
            /// </summary>
            /// <param name="entity">該当実績計算項目マスタ</param>
            /// <returns>指定テキスト</returns>
            public string GetColumnText(BEAllocationCalculatedItem entity)
            {
                return entity.Kana;
            }

            /// <summary>
            /// 実績計算項目マスタ参照ウインドウの並び順
            /// </summary>
            /// <param name="x">比較対象1</param>
            /// <param name="y">比較対象2</param>
            /// <param name="collation">照合順序</param>
            /// <returns>比較結果</returns>
            public int Compare(BEAllocationCalculatedItem x, BEAllocationCalculatedItem y, DatabaseCollationType collation)
            {
                return StringTool.Compare(x.Kana, y.Kana, collation);
            }
        }

        /// <summary>
        /// 名称タイプ
        /// </summary>
        private class NameItem : IRefItemState
        {
            /// <summary>
            /// 比較カラムタイプを返す
            /// </summary>
            public List<RefColumnType> CheckTypeList
            {
                get
                {
                    // This is the key order used when sorting by Name: Name, Code, Kana, then Id.
                    return new List<RefColumnType> { RefColumnType.Name, RefColumnType.Code, RefColumnType.Kana, RefColumnType.StringId };
                }
            }

            /// <summary>
            /// 指定テキストを返す
            /// </summary>
            /// <param name="entity">該当実績計算項目マスタ</param>
            /// <returns>指定テキスト</returns>
            public string GetColumnText(BEAllocationCalculatedItem entity)
            {
                return entity.Name;
            }

            /// <summary>
            /// 実績計算項目マスタ参照ウインドウの並び順
            /// </summary>
            /// <param name="x">比較対象1</param>
            /// <param name="y">比較対象2</param>
            /// <param name="collation">照合順序</param>
            /// <returns>比較結果</returns>
            public int Compare(BEAllocationCalculatedItem x, BEAllocationCalculatedItem y, DatabaseCollationType collation)
            {
                return StringTool.Compare(x.Name, y.Name, collation);
            }
        }

        /// <summary>
        /// 主キータイプ
        /// </summary>
        private class StringIdItem : IRefItemState
        {
            /// <summary>
            /// 比較カラムタイプを返す
            /// </summary>
            public List<RefColumnType> CheckTypeList
            {
                // StringId is used only as a tie-break key, never as the column being sorted, so
                // its key list is never read.
                get { throw new TormetoException("実績計算項目の参照ウィンドウでは、表示しないカラムです。このプロパティは使用されないことを想定しています。"); }
            }

            /// <summary>
            /// 指定テキストを返す
            /// </summary>
            /// <param name="entity">該当実績計算項目マスタ</param>
            /// <returns>指定テキスト</returns>
            public string GetColumnText(BEAllocationCalculatedItem entity)
            {
                // StringId is not among the columns shown, so asking for its text throws.
                throw new TormetoException("実績計算項目の参照ウィンドウでは、表示しないカラムです。");
            }

            /// <summary>
            /// 実績計算項目マスタ参照ウインドウの並び順
            /// </summary>
            /// <param name="x">比較対象1</param>
            /// <param name="y">比較対象2</param>
            /// <param name="collation">照合順序</param>
            /// <returns>比較結果</returns>
            public int Compare(BEAllocationCalculatedItem x, BEAllocationCalculatedItem y, DatabaseCollationType collation)
            {
                // The collation is ignored because this compares Ids, not text. For example, Ids 6
                // and 2 give 4, so 2 comes first.
                return x.Id - y.Id;
            }
        }

        #endregion

        #region IRefEntityAdapter メンバ

        /// <summary>
        /// 参照ウインドウのテキスト（タイトル）
        /// </summary>
        public string Text
        {
            get { return "実績計算項目"; }
        }

        /// <summary>
        /// 参照ウインドウの表示列
        /// </summary>
        public RefColumn[] Columns
        {
            get
            {
                // All columns share this same width value.
                int i = -2;

                return new RefColumn[]
                {
                    new RefColumn{ Type = RefColumnType.Code, Text = "コード", Width = i, ImeMode = ImeMode.Off },
                    new RefColumn{ Type = RefColumnType.Kana, Text = "ｶﾅ索引", Width = i, ImeMode = ImeMode.KatakanaHalf },
                    new RefColumn{ Type = RefColumnType.Name, Text = "名称", Width = i, ImeMode = ImeMode.Hiragana }
                };
            }
        }

        /// <summary>
        /// 画面状態を保存する時に使用するセクション名
        /// </summary>
        public string SectionName
        {
            get { return "Ref_AllocationCalculatedItem"; }
        }

        /// <summary>
        /// 実績計算項目マスタ参照ウインドウで入力する場合に追加表示モードかどうかの
        /// IsExMode = true なら入力モード、false なら修正モードで表示する
        /// BusinessEntityの共通データアクセスクラスを行った状態のエンティティが
        /// 代入されている。
        /// 入出力は以下の対応を守ること。
        /// 参照ウインドウ→New入力、search入力→修正、searchで保存失敗したら新規
        /// </summary>
        public bool IsExMode { get; set; }


        /// <summary>
        /// 指定列の文字列表現
        /// </summary>
        /// <param name="column">参照ウインドウの列情報</param>
        /// <param name="entity">実績計算項目マスタオブジェクト</param>
        /// <returns>実績計算項目マスタの表示文字列</returns>
        public string ColumnText(RefColumn column, BEAllocationCalculatedItem entity)
        {
            // The lookup throws KeyNotFoundException for a type missing from the map; StringId is
            // in the map but its handler throws TormetoException.
            return m_RefItemDict[column.Type].GetColumnText(entity);
        }

        /// <summary>
        /// 実績計算項目マスタ参照ウインドウの並び順
        /// </summary>
        /// <param name="column">ソートするフィールドの情報</param>
        /// <param name="x">比較対象１の実績計算項目マスタオブジェクト</param>
        /// <param name="y">比較対象２の実績計算項目マスタオブジェクト</param>
        /// <returns>通常の比較メソッドと同じだが、第３キーまで比較する点が異なる</returns>
        public int Compare(RefColumn column, BEAllocationCalculatedItem x, BEAllocationCalculatedItem y)
        {
            // Sorting by a column type that is not in the map throws here, before any key is
            // compared.
            var target = m_RefItemDict[column.Type];
            int returnValue = 0;
            // The keys are tried in the chosen handler's order and the first non-zero result
            // decides. It returns 0 only when Code, Kana, Name and Id all tie.
            foreach (var rct in target.CheckTypeList)
            {
                // Each key's own handler does the comparison, so the handlers used for tie-breaks
                // are the same ones used for the main sort.
                returnValue = m_RefItemDict[rct].Compare(x, y, m_CollationType);

                if (returnValue != 0)
                {
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// 2つのエンティティが同じであるかを判定する。普通は主キーの比較
        /// </summary>
        /// <param name="x">比較対象１の実績計算項目マスタ</param>
        /// <param name="y">比較対象２の実績計算項目マスタ</param>
        /// <returns>２つの実績計算項目マスタが同じならtrue、異なるならfalse</returns>
        public bool EqualsByKey(BEAllocationCalculatedItem x, BEAllocationCalculatedItem y)
        {
            // IDで同じかどうかを比較する
            return x.Id == y.Id;
        }

        /// <summary>
        /// 実績計算項目マスタエンティティの参照窓内の表示状態（網掛け）を決定するためのメソッド
        /// 0:通常表示（網掛けしない）
        /// 1:網掛け
        /// </summary>
        /// <param name="entity">実績計算項目マスタのエンティティ</param>
        /// <returns>表示状態（0:網掛けなし、1:網掛けあり）</returns>
        public bool GetDisplayMode(BEAllocationCalculatedItem entity)
        {
            //実績計算項目マスタは常に網掛けは行われないためtrueを返す
            return true; //表示 0:網掛けなし
        }

        #endregion
    }
}
