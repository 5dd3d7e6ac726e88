/*
 * Immutable payload for a drag-and-drop operation, pairing the dragged object with the operation's
 * Guid and the side it came from.
 */
using System;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// ドラッグ＆ドロップで受け渡す項目です。Guid でドラッグ操作を、DropDirection でドラッグ元を識別します。
    /// </summary>
    public class DropItem
    {
        /// <summary>
        /// Values are fixed here; the setters are private.
        /// </summary>
        public DropItem(Guid guid, object data, DropDirection dropDirection)
        {
            this.Guid = guid;
            this.Data = data;
            this.DropDirection = dropDirection;
        }

        /// <summary>ドラッグ操作の識別子</summary>
        public Guid Guid { get; private set; }

        /// <summary>ドラッグした項目</summary>
        public object Data { get; private set; }

        /// <summary>ドラッグ元</summary>
        public DropDirection DropDirection { get; private set; }
    }
}
