/*
 * Keeps lists of drawn rectangles, each with a key and bounds, and answers hit tests by point or
 * touched rectangle. It also keeps one selected item and steps the selection forward or back with
 * wraparound. DrawnGroupingAreaList cuts the drawing into a grid of equal cells. Each cell's
 * Object holds a GraphicsBaseList of the shapes whose bounds touch it, and Add grows the grid down
 * and right when a shape reaches past it. The two Sync lists mirror a source list by key, and
 * DrawnSoulMateArrow hit-tests a polyline with a widened pen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SoulLinkMap
{
  //===========================================================================================
  /// <summary>
  /// 図形モジュールとの閲覧しかできない関係について
  /// 本エリア図形リストは図形のリストで、
  /// 親である図形リストも図形モジュールで、
  /// BeDrawnOnBoundsは図形モジュールが生成する語り魂の配置されるエリア
  /// 以上のことから図形モジュールとの閲覧しかできない。
  /// </summary>
  public class DrawnAreaRectangleList<T> : List<DrawnAreaRectangle<T>>
  {
    // クリックした位置にある図形を返す。
    public DrawnAreaRectangle<T> Find(Point pt)
    {
      // Scans in list order and returns the first hit, so where areas overlap the earliest-added
      // one wins; null when nothing contains the point.
      foreach (DrawnAreaRectangle<T> target in this)
      {
        if (target.InGraphic(pt))
        {
          return target;
        }
      }
      return null;
    }

    // 範囲選択した範囲に位置する図形を返す。
    public DrawnAreaRectangle<T> Find(Rectangle rect)
    {
      foreach (DrawnAreaRectangle<T> target in this)
      {
        // Same first-match rule as the point version, using a touch test against the caller's
        // selection rectangle.
        if (GraphicsUtil.IsTouchedRectangle(target.BeDrawnOnBounds, rect))
        {
          return target;
        }
      }
      return null;
    }

    // クリックした位置にある複数の図形を返す。
    public DrawnAreaRectangleList<T> FindAll(Point pt)
    {
      // Always returns a new list, empty rather than null when nothing is hit; it holds the same
      // item objects as this list.
      var list = new DrawnAreaRectangleList<T>();
      foreach (DrawnAreaRectangle<T> target in this)
      {
        if (target.InGraphic(pt))
        {
          list.Add(target);
        }
      }
      return list;
    }

    // 範囲選択した範囲に位置する複数図形を返す。
    public DrawnAreaRectangleList<T> FindAll(Rectangle rect)
    {
      var list = new DrawnAreaRectangleList<T>();
      foreach (DrawnAreaRectangle<T> target in this)
      {
        if (GraphicsUtil.IsTouchedRectangle(target.BeDrawnOnBounds, rect))
        {
          list.Add(target);
        }
      }
      return list;
    }

    // マウス選択図形を返す。
    public DrawnAreaRectangle<T> SelectedItem
    {
      get
      {
        // If several items have Selected set, the first in list order is returned, and null when
        // none is selected.
        return this.Find(delegate(DrawnAreaRectangle<T> target) { return target.Selected; });
      }
    }

    // マウス選択図形をクリアする。
    public void ClearSelected()
    {
      this.ForEach(delegate(DrawnAreaRectangle<T>target) 
      { 
        target.Selected = false; 
      });
    }

    // マウス選択図形をクリアして、選択する。
    public void DoSelect(DrawnAreaRectangle<T> target)
    {
      this.ClearSelected();
      // Clearing first leaves at most one item selected; target must not be null.
      target.Selected = true;
    }

    // マウスオーバー図形の表示をクリアする。
    public void ClearMouseOver()
    {
      this.ForEach(delegate(DrawnAreaRectangle<T> target)
      {
        target.MouseOver = false;
      });
    }

    // Rectangleの構成要素であるDrawnGraphicsを検索して返す。
    public DrawnAreaRectangle<T> Find(T key)
    {
      // Calls Equals on each stored key and returns the first match, or null.
      return this.Find(delegate(DrawnAreaRectangle<T> target) { return target.Key.Equals(key); });
    }

    // 次の図形もしくは、以前の図形を選択する。戻り候補を返す。
    public int DoSelectNextItem(bool next)
    {
      // An empty list has nothing to select, so -1 is returned and no selection changes.
      if (this.Count.Equals(0))
      {
        return -1;
      }

      int retIdx = -1;

      int idx = this.FindIndex(delegate(DrawnAreaRectangle<T> target) { return target.Selected; });
      // With no current selection the first item is chosen, whichever direction was asked for.
      if (idx == -1)
      {
        retIdx = 0;
      }
      else
      {
        if (next)
        {
          // Forward wraps from the last item to the first: with 3 items and item 2 selected, idx
          // becomes 3 and retIdx 0.
          idx++;
          if (idx >= this.Count)
          {
            retIdx = 0;
          }
          else
          {
            retIdx = idx;
          }
        }
        else
        {
          // Backward wraps to the last item: with 3 items and item 0 selected, idx becomes -1 and
          // retIdx 2.
          idx--;
          if (idx < 0)
          {
            retIdx = this.Count - 1;
          }
          else
          {
            retIdx = idx;
          }
        }
      }
      // Every flag is cleared before the new one is set, so only retIdx stays selected.
      ClearSelected();

      this[retIdx].Selected = true;

      return retIdx;
    }

    /// <summary>
    /// Union of all items' BeDrawnOnBounds, folded pairwise through GraphicsUtil.GetBounds; an
    /// empty list gives an empty Rectangle at the origin.
    /// </summary>
    public Rectangle RectangleBeDrawnOn
    {
      get
      {
        Rectangle rect = new Rectangle();
        if (this.Count > 0)
        {
          rect = this[0].BeDrawnOnBounds;
          for (int i = 1; i < this.Count; i++)
          {
            rect = GraphicsUtil.GetBounds(new Rectangle[] { rect, this[i].BeDrawnOnBounds });
          }
        }
        return rect;
      }
    }

    public Size SizeBeDrawnOn
    {
      get
      {
        Rectangle rect = RectangleBeDrawnOn;
        // Measured from the origin to the union's far edges, not the union's own size: a union at
        // (10,20) sized 30x40 gives 40x60.
        return new Size(rect.Right, rect.Bottom);
      }
    }

  }



  //===========================================================================================
  public class DrawnGroupingAreaList : DrawnAreaRectangleList<int>
  {
    /// <summary>
    /// Builds the grid once from areaSize and the shapes' extent, then puts each shape into every
    /// cell its bounds touch.
    /// </summary>
    public DrawnGroupingAreaList(Size areaSize, GraphicsBaseList graphicsList)
    {
      if (graphicsList.Count.Equals(0))
      {
        //図形がない場合はnewされたままのGraphicsTextがNullになっているので、
        //これが起因となってグループ化エリアの処理が動作しなくなる
        var area = new DrawnAreaRectangle<int>(0, new Rectangle(new Point(0, 0), areaSize));
        // The single fallback cell has index 0 and a null Object; Add reads this[0] for the cell
        // size, so this path leaves the list non-empty.
        this.Add(area);
        return;
      }

      //生成されている図の大きさを取得する
      Rectangle maxSize = graphicsList.RectangleBeDrawnOn;

      //図形の配置されているエリアを分解して返す。
      int i = 0;
      // Cells are made column by column, x outer and y inner, so indexes run down each column
      // first: with 100x100 cells and a drawing reaching (250,150), x takes 0, 100, 200 and y
      // takes 0, 100, giving indexes 0 to 5.
      for (int x = 0; x < maxSize.Right; x += areaSize.Width)
      {
        for (int y = 0; y < maxSize.Bottom; y += areaSize.Height)
        {
          var area = new DrawnAreaRectangle<int>(i++, new Rectangle(new Point(x, y), areaSize));
          this.Add(area);
        }
      }

      //生成されている図の分だけループする
      foreach (var g in graphicsList)
      {
        //図が配置されているエリアの取得
        DrawnAreaRectangleList<int> rectList = FindAll(g.BoundsBeDrawnOn);
        // A shape spanning several cells is added to each of them, so one shape can sit in many
        // cell lists.
        foreach (var ara in rectList)
        {
          //エリアそのものOBjectが空だったら、そのエリアに配置する図形リストに新規生成する
          if (ara.Object == null)
          {
            // Cell lists are created only when needed, so cells without shapes keep a null Object.
            ara.Object = new GraphicsBaseList();
          }
          var gList = ara.Object as GraphicsBaseList;
          gList.Add(g);
        }
      }
    }

    // 削除した図形のエリア情報を、全エリアから削除する。
    public void Clear(IGraphicsBase deleteGraphics)
    {
      foreach( var area in this )
      {
        //エリアが持つ図形リストから削除した図形を取り除く
        var gList = area.Object as GraphicsBaseList;
        if (gList != null)
        {
          // Removes every occurrence from each cell; a cell whose list becomes empty keeps the
          // empty list rather than going back to null.
          gList.RemoveAll(target => target.Equals(deleteGraphics));
        }
      }
    }

    // 図形のエリア情報を全エリアに追加する。
    public void Add(IGraphicsBase addGraphics)
    {
      // The cell size is read from the first cell, so an empty grid makes this method return
      // without changes.
      if (this.Count.Equals(0))
      {
        //this:親リストだからCountが０はありえない
        return;
      }

      //エリアの大きさはリストに追加するエリアリストで精査しているのでここでも同じに
      Rectangle GraphicsBound = this[0].BeDrawnOnBounds;
      // Every cell shares the first cell's size, since the constructor and this method both create
      // cells with one areaSize.
      Size areaSize = GraphicsBound.Size;
      Rectangle addBound = addGraphics.BoundsBeDrawnOn;

      //現在配置されている図形の最大サイズを算出する
      int rW = 0;
      int rH = 0;
      // New cells are numbered from the current Count upward, continuing the constructor's 0-based
      // sequence.
      int idx = this.Count;
      // rW becomes the right edge of the existing grid; it bounds which columns are extended
      // downward.
      foreach (var rect in this)
      {
        if (rect.BeDrawnOnBounds.Right > rW)
        {
          rW = rect.BeDrawnOnBounds.Right;
        }
        if (rect.BeDrawnOnBounds.Bottom > rH)
        {
          rH = rect.BeDrawnOnBounds.Bottom;
        }
      }

      // 追加された図が現在の所配置されているエリアよりも大きくなった場合の、下端エリアを追加する処理
      for (int x = 0; x < rW; x += areaSize.Width)
      {
        int colBottom = 0;
        foreach (var col in this)
        {
          // Matches cells by X to find this column's lowest edge, so a column that earlier growth
          // made taller is extended only from its own bottom.
          if (col.BeDrawnOnBounds.X == x && col.BeDrawnOnBounds.Bottom > colBottom)
          {
            colBottom = col.BeDrawnOnBounds.Bottom;
          }
        }
        // Extends the existing columns downwards from each column's current bottom edge up to the
        // added shape's bottom.
        for (int y = colBottom; y < addBound.Bottom; y += areaSize.Height)
        {
          // With 100x100 cells and a column ending at 200, a shape whose bottom is 350 adds cells
          // at y 200 and 300 in that column.
          var area = new DrawnAreaRectangle<int>(idx++, new Rectangle(new Point(x, y), areaSize));
          this.Add(area);
        }
      }

      // 追加された図が現在の所配置されているエリアよりも大きくなった場合の、右端エリアを追加する処理
      for (int x = rW; x < addBound.Right; x += areaSize.Width)
      {
        // New columns right of rW run from the top only down to the shape's bottom: with rW 300
        // and a shape reaching right 420 and bottom 150, cells are added at x 300 and 400 for y 0
        // and 100.
        for (int y = 0; y < addBound.Bottom; y += areaSize.Height)
        {
          var area = new DrawnAreaRectangle<int>(idx++, new Rectangle(new Point(x, y), areaSize));
          this.Add(area);
        }
      }

      //ここで一旦エリア情報を消す
      this.Clear(addGraphics);

      // 現在の所配置されているエリア全てを検索する。
      DrawnAreaRectangleList<int> areaList = FindAll(addBound);
      // Removing the shape from all cells first means a moved shape leaves its old cells, and
      // re-adding an unchanged shape does not duplicate it.
      foreach (var area in areaList)
      {
        //エリアそのものOBjectが空だったら、そのエリアに配置する図形リストに新規生成する
        if (area.Object == null)
        {
          area.Object = new GraphicsBaseList();
        }
        var gList = area.Object as GraphicsBaseList;
        gList.Add(addGraphics);
      }
    }
  }


  //===========================================================================================
  public class DrawnSoulLinkToList : DrawnAreaRectangleList<SoulOfGraphics>
  {
    public void Sync(SoulOfGraphicsList list)
    {
      // A null source empties this list instead of throwing.
      if (list == null)
      {
        this.Clear();
        return;
      }
      // Drops entries whose Key no longer equals any item of the source list.
      this.RemoveAll(delegate(DrawnAreaRectangle<SoulOfGraphics> target) { return !list.Exists(delegate(SoulOfGraphics soul) { return soul.Equals(target.Key); }); });

      foreach (SoulOfGraphics soul in list)
      {
        var exist = this.Exists(delegate(DrawnAreaRectangle<SoulOfGraphics> target) { return target.Key.Equals(soul); });
        if (!exist)
        {
          // New entries get an empty Rectangle and are appended after the kept ones, so existing
          // entries keep their order.
          this.Add(new DrawnAreaRectangle<SoulOfGraphics>(soul, new Rectangle()));
        }
      }
    }
  }


  //===========================================================================================
  public class DrawnLinkToList : DrawnAreaRectangleList<LinkTo>
  {
    public void Sync(LinkToList list)
    {
      if (list == null)
      {
        this.Clear();
        return;
      }
      // Same sync rules as DrawnSoulLinkToList: entries missing from the source go, and new keys
      // are appended with empty bounds.
      this.RemoveAll(delegate(DrawnAreaRectangle<LinkTo> target) { return !list.Exists(delegate(LinkTo linkTo) { return linkTo.Equals(target.Key); }); });

      foreach (LinkTo linkTo in list)
      {
        var exist = this.Exists(delegate(DrawnAreaRectangle<LinkTo> target) { return target.Key.Equals(linkTo); });
        if (!exist)
        {
          this.Add(new DrawnAreaRectangle<LinkTo>(linkTo, new Rectangle()));
        }
      }
    }
  }



  //===========================================================================================
  public class DrawnSoulMateArrow
  {
    protected SoulOfGraphics _soul;
    protected SoulMate _soulMate;
    protected bool _selected = false;

    /// <summary>
    /// Vertices of the polyline used for hit testing; the constructor stores the array as passed.
    /// </summary>
    protected Point[] _points;
    protected float _penWidth;

    public DrawnSoulMateArrow(SoulOfGraphics soul, SoulMate soulMate, Point[] points, float penWidth)
    {
      _soul = soul;
      _soulMate = soulMate;
      _points = points;
      _penWidth = penWidth;
    }

    //クリックした位置にこの図形情報があるかを返す
    //Linesのメソッドを使用して、パス情報の中にPointで指示した座標のモノか、
    //使用したペンで書かれた線上にあるかで判定する
    public bool InGraphic(Point pt)
    {
      // Each call builds and disposes a fresh path and pen; the pen is 5 wider than the drawn line
      // so clicks near it still hit: PenWidth 2 tests with width 7.
      using (var path = new GraphicsPath())
      {
        path.AddLines(_points);
        using (var pen = new Pen(Color.Black, _penWidth + 5))
        {
          if (path.IsOutlineVisible(new Point(pt.X, pt.Y), pen))
          {
            return true;
          }
        }
      }
      return false;
    }

    public SoulOfGraphics Soul
    {
      get
      {
        return _soul;
      }
    }

    public SoulMate SoulMate
    {
      get
      {
        return _soulMate;
      }
    }

    public Point[] Points
    {
      get
      {
        return _points;
      }
      set
      {
        _points = value;
      }
    }

    public float PenWidth
    {
      get
      {
        return _penWidth;
      }
      set
      {
        _penWidth = value;
      }
    }

    public bool Selected
    {
      get
      {
        return _selected;
      }
      set
      {
        if (!value.Equals(_selected))
        {
          _selected = value;
        }
      }
    }

  }



  //===========================================================================================
  public class DrawnSoulMateArrowList : List<DrawnSoulMateArrow>
  {
    // クリックした位置にある図形を返す。
    public DrawnSoulMateArrow Find(Point pt)
    {
      // Returns the first arrow in list order whose widened outline contains the point, or null.
      foreach (DrawnSoulMateArrow target in this)
      {
        if (target.InGraphic(pt))
        {
          return target;
        }
      }
      return null;
    }

    // 選択状態がTrueの図形を返す
    public DrawnSoulMateArrow SelectedItem
    {
      get
      {
        return this.Find(delegate(DrawnSoulMateArrow target) { return target.Selected; });
      }
    }

    public void ClearSelected()
    {
      this.ForEach(delegate(DrawnSoulMateArrow target) { target.Selected = false; });
    }

    // SoultMateを条件に図形を検索
    public DrawnSoulMateArrow Find(SoulMate soulMate)
    {
      // Equals is called on the argument, so soulMate must not be null.
      return this.Find(delegate(DrawnSoulMateArrow target) { return soulMate.Equals(target.SoulMate); });
    }
  }
}
