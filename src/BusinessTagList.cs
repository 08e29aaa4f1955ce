/*
 * Builds a sorted list of tag and item pairs from graphics items for display. Each item's Tag text
 * is split on a separator, and each distinct piece that passes an optional case-insensitive
 * substring filter becomes one BusinessTag. Each BusinessTag holds its item and exposes figures
 * about it, such as parent IDs and counts, as display strings.
 */
using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
	/// <summary>
	/// BusinessTagList
	/// </summary>
	public class BusinessTagList : List<BusinessTag>
	{
		/// <summary>
		/// constractor
		/// </summary>
		public BusinessTagList()
		{
		}

		/// <summary>
		/// constractor
		/// </summary>
		/// <param name="list">GraphicsBaseList</param>
		/// <param name="tagSeparator">tagSeparator</param>
		/// <param name="tagFilter">tagFilter( %検索対応 but ""でAND検索 )</param>
		public BusinessTagList(GraphicsBaseList list, char tagSeparator, string tagFilter)
		{
			this.Clear();

			foreach (IGraphicsBase graphics in list)
			{
				// Full-width spaces become ASCII spaces, but pieces are not trimmed after the
				// split. With ',' as separator, "a, b" yields "a" and " b".
				string strWk = graphics.Tag.Trim();
				strWk = strWk.Replace("　", " ");

				if (!string.IsNullOrEmpty(strWk))
				{
					string[] tagList = strWk.Split(tagSeparator);
					List<string> tagListNoDup = new List<string>();

					for (int i = 0; i < tagList.Length; i++)
					{
						// A tag repeated on one item is listed once. For example, "red,blue,red"
						// adds "red" and "blue".
						if (!tagListNoDup.Contains(tagList[i]))
						{
							// filter
							bool isMatched = true;
							if (!string.IsNullOrEmpty(tagFilter))
							{
								// The filter is a case-insensitive substring test: "bl" keeps
								// "Blue" and drops "red".
								isMatched = tagList[i].ToUpper().Contains(tagFilter.ToUpper());
							}

							if (isMatched)
							{
								this.Add(new BusinessTag(tagList[i], graphics.ID, graphics));
							}

							tagListNoDup.Add(tagList[i]);
						}
					}
				}
			}

			this.SortByTag();
		}

		/// <summary>
		/// SortByTag
		/// </summary>
		public void SortByTag()
		{
			//タグ名でソートする
			this.Sort(
				delegate(BusinessTag x, BusinessTag y)
				{
					// Sorts on tag and ID joined by a space, using culture-aware string
					// comparison.
					return (x.Tag + " " + x.ID).CompareTo(y.Tag + " " + y.ID);
				}
				);
		}
	}


	/// <summary>
	/// BusinessTag
	/// ※ListViewに表示する情報（タグとタグを持ったID）を保持する
	/// </summary>
	public class BusinessTag
	{
		protected string _tag;
		protected string _id;
		protected IGraphicsBase _graphics;

		public BusinessTag(string tag, string id, IGraphicsBase graphics)
		{
			_tag = tag;
			_id = id;
			_graphics = graphics;
		}

		public string Tag { get { return _tag; } }
		public string ID { get { return _id; } }
		public IGraphicsBase Graphics { get { return _graphics; } }

		public bool Marked
		{
			get
			{
				if (_graphics == null) { return false; }
				return _graphics.Marked;
			}
		}

		/// <summary>
		/// ParentNodeName
		/// </summary>
		public string ParentNodeName
		{
			get
			{
				// Returns null when the item is absent or can't hold children.
				if (_graphics == null) { return null; }
				if (!(_graphics is IIncludeChildGraphics)) { return null; }

				IIncludeChildGraphics targetObject = _graphics as IIncludeChildGraphics;
				string parentName = null;
				bool isFirst = true;

				foreach (IGraphicsBase graphics in targetObject.ParentItems)
				{
					if (isFirst)
					{
						parentName = graphics.ID;
					}
					else
					{
						// Joins parent IDs with a full-width slash in ParentItems order, so the
						// result stays null when there are no parents.
						parentName = parentName + "／" + graphics.ID;
					}

					isFirst = false;
				}

				return parentName;
			}
		}

		/// <summary>
		/// ParentCount
		/// </summary>
		public string ParentCount
		{
			get
			{
				if (_graphics == null) { return null; }
				if (!(_graphics is IIncludeChildGraphics)) { return null; }

				IIncludeChildGraphics targetObject = _graphics as IIncludeChildGraphics;

				// Formats the parent count with an up arrow prefix, for example "↑2".
				return "↑" + targetObject.ParentItems.Count.ToString();
			}
		}

		/// <summary>
		/// ChildCount
		/// </summary>
		public string ChildCount
		{
			get
			{
				if (_graphics == null) { return null; }
				if (!(_graphics is IIncludeChildGraphics)) { return null; }

				IIncludeChildGraphics targetObject = _graphics as IIncludeChildGraphics;

				return "↓" + targetObject.ChildItems.Count.ToString();
			}
		}

		/// <summary>
		/// SoulCount
		/// </summary>
		public string SoulCount
		{
			get
			{
				if (_graphics == null) { return null; }

				int cnt = _graphics.Soul.BodyList.Count;

				// One body gives null, and any other count is shown, so three bodies give "★3" and
				// zero gives "★0".
				if (cnt.Equals(1)) { return null; }
				return "★" + _graphics.Soul.BodyList.Count.ToString();
			}
		}

		/// <summary>
		/// UniqueID
		/// </summary>
		public string UniqueID
		{
			get
			{
				if (_graphics == null) { return null; }
				return _graphics.UniqueID;
			}
		}

		/// <summary>
		/// CreateDateTime ※8桁の日付YYYYMMDD_HHMMSS(15桁)
		/// </summary>
		public string CreateDateTime
		{
			get
			{
				if (_graphics == null) { return null; }
				return _graphics.CreateDateTime;
			}
		}

		/// <summary>
		/// ToString[override]
		/// </summary>
		/// <returns>name</returns>
		public override string ToString()
		{
			return _tag;
		}
	}
}
