/*
 * Checks permissions, detects whether the condition changed since the last displayed calculation,
 * and clears the form. Change detection serializes both conditions with BinaryFormatter and
 * compares the bytes, so every serialized field counts, including fields not shown on screen.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportControllerBase<T>
    {
        /// <summary>ログオン利用者にこの帳票での権限 permType があるなら true</summary>
        public bool HasPermission(string permType)
        {
            return this.ClientInfo != null && this.ClientInfo.HasPermission(permType);
        }

        /// <summary>今の条件が、画面に表示している計算の条件と違うなら true（まだ表示していなければ false）</summary>
        public bool IsConditionChanged()
        {
            if (this.DisplayViewState == null || this.DisplayViewState.Condition == null)
            {
                return false;
            }
            // DisplayViewState.Condition is the clone taken when DisplayView ran, so any later
            // edit to CurrentCondition makes the byte arrays differ.
            return !Serialize(this.DisplayViewState.Condition).SequenceEqual(Serialize(this.CurrentCondition));
        }

        /// <summary>画面の表示を消します。</summary>
        public void ClearForm()
        {
            PelrinixReportViewFormBase viewForm = this.MainForm as PelrinixReportViewFormBase;
            if (viewForm != null)
            {
                viewForm.ClearDisplay();
            }
        }

        private static byte[] Serialize(T condition)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, condition);
                return stream.ToArray();
            }
        }
    }
}
