using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 参照画面（コードの検索画面）の結果です。
    /// </summary>
    /// <typeparam name="T">選んだマスターのビジネスエンティティの型</typeparam>
    public class PelrinixRefResult<T>
    {
        /// <summary>参照画面の閉じ方</summary>
        public DialogResult DialogStatus { get; set; }

        /// <summary>選んだマスター（選ばなかったときは null）</summary>
        public T Target { get; set; }
    }
}
