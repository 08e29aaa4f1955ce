/*
 * Records drag-and-drop moves and connection (snap) points. Each move entry keeps the moved shape
 * with its new parent and root node. Its list yields the distinct moved shapes and their distinct
 * non-null Soul objects as new lists. A connect entry ties a slot number to a shape and a
 * PointOnGraphics. Through DoConnect the connect list keeps one entry per slot, and it clears a
 * point's Selected flag when the point is replaced or disconnected.
 */
using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
  #region クラス　GraphicsDragAndDrop
  //=====================================
  // ドラッグアンドドロップの移動情報を保持するクラスとリスト
  [Serializable]
  public class GraphicsDragAndDrop
  {
    protected IGraphicsBase _baseGraphics;
    protected IIncludeChildGraphics _parentNode;
    protected IIncludeChildGraphics _rootNode;

    public GraphicsDragAndDrop(IGraphicsBase baseGraphics, IIncludeChildGraphics parentNode, IIncludeChildGraphics rootNode)
    {
      _baseGraphics = baseGraphics;
      _parentNode = parentNode;
      _rootNode = rootNode;
    }

    //プロパティー

    // 移動した図形（語り魂とセット）
    public IGraphicsBase BaseGraphics
    {
      get
      {
        return _baseGraphics;
      }
    }

    // 移動した先の親ノード
    public IIncludeChildGraphics ParentNode
    {
      get
      {
        return _parentNode;
      }
    }

    // 移動した語り魂の配置しているルートノード
    public IIncludeChildGraphics RootNode
    {
      get
      {
        return _rootNode;
      }
    }
  }
  #endregion

  #region クラス　GraphicsDragAndDropList
  //=====================================
  // ドラッグアンドドロップの移動情報を保持するクラスとリスト
  [Serializable]
  public class GraphicsDragAndDropList : List<GraphicsDragAndDrop>
  {
    // 本文図形だけを抜き出して新規リストに追加して返す。
    public GraphicsBaseList BodyList
    {
      get
      {
        // Follows drag-list order; a shape listed more than once is added once, and entries with a
        // null shape are skipped.
        GraphicsBaseList ret = new GraphicsBaseList();
        
        IGraphicsBase graphics;
        foreach (GraphicsDragAndDrop info in this)
        {
          graphics = info.BaseGraphics;
          if (graphics != null)
          {
            if (!ret.Contains(graphics))
            {
              ret.Add(graphics);
            }
          }
        }
        return ret;
      }
    }

    // 語り魂だけを抜き出して新規リストに追加して返す。
    public SoulOfGraphicsList SoulList
    {
      get
      {
        SoulOfGraphicsList ret = new SoulOfGraphicsList();
        IGraphicsBase graphics;
        foreach (GraphicsDragAndDrop info in this)
        {
          graphics = info.BaseGraphics;
          if (graphics != null)
          {
            // Shapes without a Soul are skipped, and a Soul shared by several moved shapes appears
            // once.
            if (graphics.Soul != null && !ret.Contains(graphics.Soul))
            {
              ret.Add(graphics.Soul);
            }
          }
        }
        return ret;
      }
    }
  }
  #endregion


  #region クラス　GraphicsConnect
  //============================================
  // 接続ポイント（吸い付き）を保持するクラス 
  [Serializable]
  public class GraphicsConnect
  {
    protected IGraphicsBase _graphics;
    protected PointOnGraphics _point;
    /// <summary>
    /// Every constructor call overwrites this default, and DisConnect treats -1 as all entries.
    /// </summary>
    protected int _idx = -1;

    public GraphicsConnect(int idx, IGraphicsBase graphics, PointOnGraphics point)
    {
      _idx = idx;
      _graphics = graphics;
      _point = point;
    }

    public int Idx
    {
      get
      {
        return _idx;
      }
      set
      {
        _idx = value;
      }
    }

    public IGraphicsBase Graphics
    {
      get
      {
        return _graphics;
      }
      set
      {
        _graphics = value;
      }
    }

    public PointOnGraphics Point
    {
      get
      {
        return _point;
      }
      set
      {
        _point = value;
      }
    }
  }
  #endregion

  #region クラス　GraphicsConnectList
  //============================================
  // 接続ポイント（吸い付き）を保持するクラスのリスト
  [Serializable]
  public class GraphicsConnectList : List<GraphicsConnect>
  {
    #region 外部プロシージャー

    // 条件を指定してIndexを探す。
    public GraphicsConnect Find(int idx)
    {
      // Returns the first entry with this Idx, or null.
      return this.Find(delegate(GraphicsConnect target) { return target.Idx.Equals(idx); });
    }

    // 条件を指定してIndexを探す。
    public GraphicsConnect Find(IGraphicsBase graphics)
    {
      // Entries with no shape never match.
      return this.Find(delegate(GraphicsConnect target) { if (target.Graphics != null) { return target.Graphics.Equals(graphics); } return false; });
    }

    // 条件を指定してIndexを探す。
    public GraphicsConnect Find(PointOnGraphics point)
    {
      return this.Find(delegate(GraphicsConnect target) { if (target.Graphics != null) { return target.Point.Equals(point); } return false; });
    }

    // 条件を指定してIndexを探す。
    public bool Exists(int idx)
    {
      return this.Exists(delegate(GraphicsConnect target) { return target.Idx.Equals(idx); });
    }

    // 条件を指定してIndexを探す。
    public bool Exists(IGraphicsBase graphics)
    {
      return this.Exists(delegate(GraphicsConnect target) { if (target.Graphics != null) { return target.Graphics.Equals(graphics); } return false; });
    }

    // 条件を指定してIndexを探す。
    public bool Exists(PointOnGraphics point)
    {
      return this.Exists(delegate(GraphicsConnect target) { if (target.Point != null) { return target.Point.Equals(point); } return false; });
    }

    // 接続ポイント（吸い付き）情報を処理する。
    public GraphicsConnect DoConnect(int idx, IGraphicsBase graphics, PointOnGraphics point)
    {
      // An existing entry for idx is reused, so each index keeps a single entry; otherwise a new
      // one is appended.
      GraphicsConnect hit = Find(idx);
      if (hit != null)
      {
        // The old point's selection is cleared when the shape or the point changes.
        if (!hit.Graphics.Equals(graphics) || !hit.Point.Equals(point))
        {
          hit.Point.Selected = false;
        }
        // The entry is updated in place and returned, so anyone holding it sees the new shape and
        // point.
        hit.Graphics = graphics;
        hit.Point = point;
      }
      else
      {
        hit = new GraphicsConnect(idx, graphics, point);
        this.Add(hit);
      }
      return hit;
    }

    // 接続ポイント（吸い付き）を解除する。
    public void DisConnect(int idx)
    {
      // An empty list leaves nothing to do, for a single idx and for -1 alike.
      if (this.Count.Equals(0))
      {
        return;
      }

      // -1 means disconnect all: every point's Selected flag is cleared before the list is
      // emptied, so no point stays highlighted.
      if (idx.Equals(-1))
      {
        // リストの図形に関しているポイント情報の選択を解除する。
        foreach (GraphicsConnect info in this)
        {
          info.Point.Selected = false;
        }
        //　リストからCountの内容を全て削除する。
        this.Clear();
        return;
      }

      // 図形の吸い付き情報（リスト）から１件削除する。
      GraphicsConnect hit = Find(idx);
      if (hit == null)
      {
        // An idx with no entry is ignored.
        return;
      }

      //選択ポイント（ピンク四角）を解除
      hit.Point.Selected = false;
      //接続ポイント（吸い付き）を解除
      this.Remove(hit);
    }
    #endregion
  }
  #endregion
}
