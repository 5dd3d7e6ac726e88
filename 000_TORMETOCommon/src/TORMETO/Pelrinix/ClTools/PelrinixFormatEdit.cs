namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 書式の編集の指定です。
    /// </summary>
    public static class PelrinixFormatEdit
    {
        /// <summary>編集するか（日付の編集の KomokuEdit.EditDate の flag：On なら区切りを付けます）</summary>
        public enum Edit_Flag : short
        {
            /// <summary>編集しない</summary>
            Off = 0,

            /// <summary>編集する</summary>
            On = 1,
        }
    }
}
