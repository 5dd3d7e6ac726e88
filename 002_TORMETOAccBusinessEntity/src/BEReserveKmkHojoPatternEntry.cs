/*
 * Describes one entry of a reserve subject pattern: the pattern it belongs to, plus a main subject
 * ID or a sub-subject ID, exactly one of which must be positive. The static Validate* methods
 * check single values through ValidateItemHelper and EntityValidator. The instance Validate runs
 * the pattern ID check and the combined subject check with throwOnError true, catching each
 * TormetoBEException so that both messages can be collected. The joined text is stored for
 * GetInvalidMessage, and DisplayEntity gives the master caption for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
  /// <summary>
  /// 予約科目内容
  /// [ReserveKmkHojoPatternEntry] 予約科目内容の物理テーブル名
  /// </summary>
  [Serializable]
  public class BEReserveKmkHojoPatternEntry : BusinessEntityBase, ICloneable, IMasterEntity
  {
    #region Public Const

    #region Master property

    /// <summary>物理テーブル</summary>
    public const string PhysicalTableName = "ReserveKmkHojoPatternEntry";

    /// <summary>マスタ項目</summary>
    public const string MasterName = "予約科目内容";

    #endregion

    #region Field Name

    #region Primary key

    /// <summary>
    /// The captions are passed to EntityValidator and the checks below as field labels for their
    /// error messages.
    /// </summary>
    public const string PatternIdCaption = "予約科目ID";

    #endregion
    #region Not Primary key

    public const string KmkIdCaption = "主科目ID";

    public const string HojoIdCaption = "補助中小科目ID";

    #endregion

    #endregion
    #endregion

    #region ==========Internal ClassField

    #region Primary key

    private int m_PatternId;

    #endregion
    #region Not Primary key

    private int m_KmkId;

    private int m_HojoId;

    #endregion

    #endregion

    #region Method

    /// <summary>
    /// ［予約科目ID］の入力ルールチェック
    /// </summary>
    public static bool ValidatePatternId(int patternId, bool throwOnError, object tag)
    {
      // The check runs inside ValidateItemHelper with throwOnError passed through; Validate passes
      // true and relies on the exception being thrown.
      return ValidateItemHelper(throwOnError, () =>
      {
        EntityValidator.CheckGreater<int>(patternId, 0, PatternIdCaption, tag);
      });
    }

    /// <summary>
    /// ［主科目ID］の入力ルールチェック
    /// </summary>
    public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
    {
      return ValidateItemHelper(throwOnError, () =>
      {
        EntityValidator.CheckGreater<int>(kmkId, 0, KmkIdCaption, tag);
      });
    }

    /// <summary>
    /// ［補助中小科目ID］の入力ルールチェック
    /// </summary>
    public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
    {
      return ValidateItemHelper(throwOnError, () =>
      {
        EntityValidator.CheckGreater<int>(hojoId, 0, HojoIdCaption, tag);
      });
    }

    /// <summary>
    /// ［主科目ID、補助中小科目ID］の入力ルールチェック
    /// </summary>
    /// <param name="kmkId">主科目ID</param>
    /// <param name="hojoId">補助中小科目ID</param>
    /// <param name="throwOnError">入力ルールNG時、例外発生</param>
    /// <param name="tag">メッセージBOX表示で利用</param>
    /// <returns>入力ルールOK：true</returns>
    public static bool ValidateKmkIdAndHojoId(
        int kmkId, int hojoId,
        bool throwOnError, object tag)
    {
      // Runs the two single checks first, so a value rejected there throws before the pair rules.
      // If both pass, kmkId 3 with hojoId 7 fails the first rule, and any pair where neither is
      // positive fails the second, leaving exactly one positive ID.
      return ValidateItemHelper(throwOnError, () =>
      {
        ValidateKmkId(kmkId, true, tag);
        ValidateHojoId(hojoId, true, tag);

        // どちらか指定
        if (0 < kmkId && 0 < hojoId)
        {
          throw new TormetoBEException("主科目IDと補助中小科目IDを同時に指定することはできません。");
        }
        if (kmkId <= 0 && hojoId <= 0)
        {
          throw new TormetoBEException("主科目IDと補助中小科目IDを両方空にすることはできません。");
        }
      });
    }

    /// <summary>
    /// このデータ属性で保有する全てのデータ属性インスタンスの入力ルールをチェックします。
    /// </summary>
    /// <returns>入力ルールNG： false</returns>
    public bool Validate()
    {
      // Each check sits in its own try block, so a failing pattern ID does not stop the subject
      // check, and up to two lines are collected.
      System.Text.StringBuilder setError = new System.Text.StringBuilder();
      this.m_InvalidMessage = string.Empty;

      try
      {
        // 主キーチェック
        ValidatePatternId(this.PatternId, true, this.PatternId);
      }
      catch (TormetoBEException ex)
      {
        setError.AppendLine(ex.Message);
      }

      // The tag here is a PTuple of both IDs, while the pattern ID check above passes the bare ID
      // as its tag.
      try
      {
        // 主科目IDと補助中小科目IDの必須チェック
        ValidateKmkIdAndHojoId(this.KmkId, this.HojoId, true, PTuple.Create(this.KmkId,this.HojoId));
      }
      catch (TormetoBEException ex)
      {
        setError.AppendLine(ex.Message);
      }

      //エラーメッセージが存在している時、保持
      if (0 < setError.Length)
      {
        this.m_InvalidMessage = setError.ToString();
        return false;
      }

      return true;
    }

    #endregion

    #region External Method

    /// <summary>
    /// エラー原因を取得する際使用
    /// 入力ルールNG時、InValidateで発生したエラーメッセージを返します
    /// </summary>
    /// <returns>エラーメッセージ</returns>
    public string GetInvalidMessage()
    {
      return this.m_InvalidMessage;
    }

    /// <summary>
    /// オブジェクトのコピーを作成する
    /// </summary>
    /// <param name="obj">コピー先オブジェクト</param>
    public void CopyTo(BEReserveKmkHojoPatternEntry obj)
    {
      this.CopyTo((BusinessEntityBase)obj);
    }

    /// <summary>
    /// オブジェクトの複製を作成する
    /// </summary>
    /// <returns>新規オブジェクト</returns>
    public new BEReserveKmkHojoPatternEntry Clone()
    {
      return (BEReserveKmkHojoPatternEntry)base.Clone();
    }

    #endregion

    #region External property

    #region Primary key

    /// <summary>
    /// ［予約科目ID］の設定/取得をします
    /// </summary>
    [ToStringParameter]
    public int PatternId
    {
      get
      {
        return this.m_PatternId;
      }
      set
      {
        this.m_PatternId = value;
      }
    }

    #endregion

    #region Not Primary key

    /// <summary>
    /// ［主科目ID］の設定/取得をします
    /// </summary>
    [ToStringParameter]
    public int KmkId
    {
      get
      {
        return this.m_KmkId;
      }
      set
      {
        this.m_KmkId = value;
      }
    }

    /// <summary>
    /// ［補助中小科目ID］の設定/取得をします
    /// </summary>
    [ToStringParameter]
    public int HojoId
    {
      get
      {
        return this.m_HojoId;
      }
      set
      {
        this.m_HojoId = value;
      }
    }

    #endregion

    #endregion

    #region Internal field

    /// <summary>
    /// Reset at the start of each Validate and filled only when that run fails.
    /// </summary>
    private string m_InvalidMessage = string.Empty;

    #endregion

    #region IMasterEntity メンバ

    public string DisplayEntity
    {
      get
      {
        // Only MasterName is appended, so every entry shows the same caption regardless of its
        // IDs.
        var _caption = new StringBuilder();
        _caption.Append(MasterName);

        return _caption.ToString();
      }
    }

    #endregion
  }
}
