/*
 * Holds a named display attribute for shapes: a text value plus a back color and a fore color.
 * Values are copied with Assign and Clone. Factory members build fixed Dir, File and Url
 * attributes and pick colors for wiki page types. The list type finds, removes and adds attributes
 * keyed by their Value text, skipping duplicates.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

namespace SoulLinkMap
{
  /// <summary>
  /// Marked serializable, so all three fields take part in .NET serialization.
  /// </summary>
  [Serializable]
  public class GraphicsAttribute : ICloneable
  {
    #region 宣言

    // グラフィック属性の文字列
    protected string _value;

    // 図形の背景色
    protected Color _backColor;

    // 図形の文字色
    protected Color _foreColor;

    #endregion


    #region コンストラクタ

    public GraphicsAttribute()
    {
      // The default has an empty Value and black text on white.
      _value = "";
      _backColor = Color.White;
      _foreColor = Color.Black;
    }

    public GraphicsAttribute(string value)
    {
      _value = value;
      _backColor = Color.White;
      _foreColor = Color.Black;
    }

    public GraphicsAttribute(string value, Color backColor, Color foreColor)
    {
      _value = value;
      _backColor = backColor;
      _foreColor = foreColor;
    }

    #endregion


    #region プロパティー

    // グラフィック属性の文字列
    public string Value
    {
      get
      {
        return _value;
      }
      set
      {
        // Calls Equals on the incoming string, so null cannot be assigned through this setter.
        if (!value.Equals(_value) )
        {
          _value = value;
        }
      }
    }

    // 図形の背景色
    public Color BackColor
    {
      get
      {
        return _backColor;
      }
      set
      {
        if (!value.Equals(_backColor))
        {
          _backColor = value;
        }
      }
    }

    // 図形の文字色
    public Color ForeColor
    {
      get
      {
        return _foreColor;
      }
      set
      {
        if (!value.Equals(_foreColor) )
        {
          _foreColor = value;
        }
      }
    }

    #endregion


    #region 外部メソッド

    /// <summary>
    /// Copies into the argument, not from it: a.Assign(b) makes b match a.
    /// </summary>
    public void Assign(GraphicsAttribute target)
    {
      target._value = _value;
      target._backColor = _backColor;
      target._foreColor = _foreColor;
    }

    #endregion

    #region Cloneメソッド

    public object Clone()
    {
      // Starts from the default constructor and overwrites all three fields through Assign, giving
      // a separate object.
      var ret = new GraphicsAttribute();
      this.Assign(ret);
      return ret;
    }

    #endregion

    #region enum以外で定義するディレクトリ属性

    // ディレクトリエントリの属性
    static public GraphicsAttribute AttributeDirectory
    {
      get
      {
        // Builds a new instance on each read, so changing a returned object does not affect later
        // reads.
        return new GraphicsAttribute("Dir", Color.DarkSalmon, Color.White);
      }
    }
    #endregion

    #region enum以外で定義するファイル属性

    // ファイルエントリの属性
    static public GraphicsAttribute AttributeFile
    {
      get
      {
        return new GraphicsAttribute("File", Color.SteelBlue, Color.White);
      }
    }
    #endregion

    #region enum以外で定義するUri属性

    // URIエントリの属性
    static public GraphicsAttribute AttributeUrl
    {
      get
      {
        return new GraphicsAttribute("Url", Color.LightGreen, Color.DarkGreen);
      }
    }
    #endregion

    #region enum以外で定義するWikiのページタイプ属性

    public static GraphicsAttribute GetWikiPageTypeGraphicsAttribute(string wikiPageType)
    {
      // Exact, case-sensitive match on the page type; Item and OuterLink both get the text
      // Wikipedia and differ only by their configured back color.
      if(wikiPageType.Equals("Item") )
      {
        return new GraphicsAttribute("Wikipedia", BusinessCommonResource.Setting.WikipediaItemColor, Color.Black);
      }
      else if (wikiPageType.Equals("Category"))
      {
        return new GraphicsAttribute("Category", BusinessCommonResource.Setting.WikipediaCategoryColor, Color.Black);
      }
      else if (wikiPageType.Equals("OuterLink"))
      {
        return new GraphicsAttribute("Wikipedia", BusinessCommonResource.Setting.WikipediaOuterLinkColor, Color.Black);
      }

      // Any other page type falls back to Wikipedia with black on white.
      return new GraphicsAttribute("Wikipedia", Color.White, Color.Black);
    }

    #endregion
    
  }




  //====================================================================================
  // 属性リスト
  [Serializable]
  public class GraphicsAttributeList : List<GraphicsAttribute>
  {
    #region 外部メソッド

    // 指定した属性を属性リストから削除する。
    public void Remove(string value)
    {
      // Removes every attribute with this Value, whatever its colors.
      this.RemoveAll(delegate(GraphicsAttribute target) { return target.Value.Equals(value); });
    }

    // 文字列をもとにリスト内を走査し、その属性が存在すればTrue　なければFalseを返す。
    public bool Exists(string attributeName)
    {
      return this.Exists(delegate(GraphicsAttribute target) { return target.Value.Equals(attributeName); });
    }

    // 文字列と色情報をもとにリスト内を走査し、その属性が存在すればTrue　なければFalseを返す。
    public bool Exists(String attributeName, Color backColor, Color foreColor)
    {
      return this.Exists(delegate(GraphicsAttribute target) 
      { 
        if(target.Value.Equals(attributeName) )
        {
          // Colors compare by ARGB value, so a named color and the same color built from numbers
          // count as equal.
          if(target.BackColor.ToArgb().Equals(backColor.ToArgb()) )
          {
            if (target.ForeColor.ToArgb().Equals(foreColor.ToArgb()) )
            {
              return true;
            }
          }
        }
        return false; 
      });
    }

    // 自身のリスト内の値をチェックし追加する。同じ値が存在していた場合は追加しない。
    public void AddWithInDuplicateCheck(GraphicsAttribute item)
    {
      // Duplicates are judged by Value only: an item with the same text but other colors is not
      // added, and the existing one keeps its colors.
      if (!this.Exists(item.Value))
      {
        this.Add(item);
      }
    }

    // 自分以外の属性リストと比較を行い、重複値以外を自身のリストに追加する。
    public void AddWithInDuplicateCheck(GraphicsAttributeList addList)
    {
      foreach (GraphicsAttribute ga in addList)
      {
        // Items are added by reference, not cloned; duplicates within addList are skipped too,
        // since each check sees earlier additions.
        AddWithInDuplicateCheck(ga);
      }
    }

    #endregion
  }
}
