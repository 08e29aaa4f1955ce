using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
	/// <summary>
	/// ViewSettingsList
	/// </summary>
	[Serializable()]
	public class ViewSettingsList : List<ViewSettings>, ICloneable
	{
		/// <summary>
		/// Find
		/// </summary>
		/// <param name="viewType">viewType</param>
		/// <returns>ViewSettings</returns>
		public ViewSettings Find(ViewType viewType)
		{
			// This hides List.Find with a lookup by ViewType. It returns the first match, or null
			// when none exists.
			return base.Find(delegate(ViewSettings target)
			{
				return target.ViewType.Equals(viewType);
			});
		}

		/// <summary>
		/// Assign　※より下位のオブジェクトに情報を複製
		/// </summary>
		/// <param name="target">複製先</param>
		public void Assign(ViewSettingsList target)
		{
			// The target is cleared and filled with clones, so later edits to either list do not
			// affect the other.
			target.Clear();
			foreach (ViewSettings viewSettings in this) { target.Add((ViewSettings)viewSettings.Clone()); }
		}

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>複製したオブジェクト</returns>
		public object Clone()
		{
			ViewSettingsList newObject = new ViewSettingsList();
			this.Assign(newObject);
			return newObject;
		}
	}
}
