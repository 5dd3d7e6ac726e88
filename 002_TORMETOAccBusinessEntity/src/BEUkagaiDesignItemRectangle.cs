using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
   /// <summary>
   /// 伺い書の四角図形を表すクラス
   /// </summary>
   public class BEUkagaiDesignItemRectangle : BEUkagaiDesignItem
   {
      /// <summary>
      /// 線区分の表示名定数
      /// </summary>
      public const string LineTypeCaption = "線区分";

      /// <summary>
      /// 線太さ区分の表示名定数
      /// </summary>
      public const string LineThicknessTypeCaption = "線太さ区分";

      #region プロパティ


      /// <summary>
      /// 線区分を取得または設定
      /// </summary>
      [ToStringParameter]
      public UkagaisyoDesignLineType LineType
      {
         get { return m_LineType; }
         set { m_LineType = value; }
      }

      /// <summary>
      /// 線太さ区分を取得または設定
      /// </summary>
      [ToStringParameter]
      public UkagaisyoDesignLineThicknessType LineThicknessType
      {
         get { return m_LineThicknessType; }
         set { m_LineThicknessType = value; }
      }

      #endregion

      #region 静的な部分

      /// <summary>
      /// 線区分に誤りがないかをチェックします
      /// </summary>
      /// <param name="lineType">線区分</param>
      /// <param name="throwOnError">falseの場合は例外はスローされません。メッセージストアにメッセージが追加されます。trueの場合は、インポートエラーとして例外がスローされます。</param>
      /// <param name="tag">エラーオブジェクト情報（行数など）</param>
      /// <returns>エラーならfalse</returns>
      public static bool ValidateLineType(
         UkagaisyoDesignLineType lineType,
         bool throwOnError,
         Object tag
      ) {
         // Returns false when the value is not a defined member of the enum; with throwOnError
         // true, it throws instead.
         return BusinessEntityBase.ValidateItemHelper(
            throwOnError,
            delegate
            {
               // The caption names the field in the error message, and tag carries the context
               // (such as a row number) for the report.
               EntityValidator.CheckEnum(lineType, typeof(UkagaisyoDesignLineType), LineTypeCaption, tag);
            }
         );
      }

      /// <summary>
      /// 線太さ区分に誤りがないかをチェックします
      /// </summary>
      /// <param name="lineThicknessType">線太さ区分</param>
      /// <param name="throwOnError">falseの場合は例外はスローされません。メッセージストアにメッセージが追加されます。trueの場合は、インポートエラーとして例外がスローされます。</param>
      /// <param name="tag">エラーオブジェクト情報（行数など）</param>
      /// <returns>エラーならfalse</returns>
      public static bool ValidateLineThicknessType(
         UkagaisyoDesignLineThicknessType lineThicknessType,
         bool throwOnError,
         Object tag
      ) {
         return BusinessEntityBase.ValidateItemHelper(
            throwOnError,
            delegate
            {
               EntityValidator.CheckEnum(lineThicknessType, typeof(UkagaisyoDesignLineThicknessType), LineThicknessTypeCaption, tag);
            }
         );
      }



      #endregion

      #region メソッド


      /// <summary>
      /// コピー
      /// </summary>
      /// <param name="obj">コピー先</param>
      public void CopyTo(BEUkagaiDesignItemRectangle obj)
      {
         base.CopyTo(obj);
      }

      /// <summary>
      /// オブジェクトのクローンを作成します
      /// </summary>
      /// <returns>作成したオブジェクト</returns>
      public new BEUkagaiDesignItemRectangle Clone()
      {
         // The cast throws InvalidCastException if base.Clone returns an object that is not of
         // this type.
         return (BEUkagaiDesignItemRectangle)base.Clone();
      }


      /// <summary>
      /// 整合性チェックを行います。
      /// オブジェクト内のエラーをメッセージとして保持し、falseを返却します。
      /// 正常な場合の処理は実装を継承クラスで実装してください。
      /// 継承クラスでのエラーチェックルーチンは本メソッド内に記述してください。
      /// 本メソッドはプレゼンテーション層からの更新系のデータアクセスメソッドの
      /// 実行時に必ず起動してください。ただし、派生メソッドを呼ぶ前にエラ
      /// ーチェックがある場合は、その限りではありません。
      /// </summary>
      /// <returns>エラーがあるときはfalseを返却する</returns>
      public bool Validate()
      {
         bool result = base.Validate();

         System.Text.StringBuilder messageBuffer = new System.Text.StringBuilder();

         // Cleared on every call so a message left by an earlier failed run does not survive a run
         // that passes.
         m_InvalidMessage = string.Empty;

         // 線区分
         try
         {
            // Passing true makes a bad value throw TormetoBEException instead of only being
            // stored, so the message can be caught here; each check has its own try so both run
            // even when the first fails.
            ValidateLineType(LineType, true, LineType);
         }
         catch (TormetoBEException ex)
         {
            messageBuffer.AppendLine(ex.Message);
         }

         // 線太さ区分
         try
         {
            ValidateLineThicknessType(LineThicknessType, true, LineThicknessType);
         }
         catch (TormetoBEException ex)
         {
            messageBuffer.AppendLine(ex.Message);
         }

         // A failure in the base check alone also returns false; the stored text then holds only
         // this class's messages, which may be empty.
         if (result == false || 0 < messageBuffer.Length)
         {
            m_InvalidMessage = messageBuffer.ToString();
            return false;
         }

         return true;
      }

      /// <summary>
      /// 不正な項目についての情報を取得します
      /// </summary>
      public string GetInvalidMessage()
      {
         // The base message comes first, followed by this class's own messages.
         string message = base.GetInvalidMessage();
         if ( !string.IsNullOrEmpty(message) ) {
            return message + m_InvalidMessage; 
         }
         return m_InvalidMessage;
      }


      #endregion

      #region 実装

      /// <summary>
      /// 図面項目種別を取得
      /// </summary>
      public override UkagaisyoDesignItemType ItemType
	   {
         get
         {
            // Fixed per class, so the layout can tell a rectangle apart from other design items.
            return UkagaisyoDesignItemType.Rectangle;
         }
	   }
      #endregion

      #region 内部状態

      /// <summary>
      /// 不正な情報を保持するメンバ
      /// </summary>
      private string m_InvalidMessage = string.Empty;

      /// <summary>
      /// 線区分
      /// </summary>
      private UkagaisyoDesignLineType m_LineType = UkagaisyoDesignLineType.Solid;

      /// <summary>
      /// 線太さ区分
      /// </summary>
      private UkagaisyoDesignLineThicknessType m_LineThicknessType = UkagaisyoDesignLineThicknessType.ExtraFine;

      #endregion
   }
}
