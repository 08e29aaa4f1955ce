/*
 * Lists the links one soul holds to related souls, with lookups keyed by the linked soul. The
 * filtered views and SoulList build a new list on every read but share the SoulMate objects, so
 * changing Power or Message through a view changes the entry here. Exists, Find and Remove all
 * match by calling Soul.Equals on each entry with the given soul.
 */
using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
	[Serializable]
	public class SoulMateList : List<SoulMate>, ICloneable
	{
		#region SoulMateListプロパティ

		/// <summary>
		/// 協調関係のソウルマート一覧を取得します
		/// </summary>
		public SoulMateList SoulMateListInCooperation
		{
			get
			{
				// Keeps only COOPERATION entries and leaves out OTHERS and OPPOSITION. The
				// opposition view below works the same way.
				SoulMateList list = new SoulMateList();
				foreach(SoulMate soulMate in this)
				{
					if (soulMate.SoulMateType == SoulMateTypes.COOPERATION)
						list.Add(soulMate);
				}
				return list;
			}
		}

		/// <summary>
		/// 対立関係のソウルマート一覧を取得します
		/// </summary>
		public SoulMateList SoulMateListInOpposition
		{
			get
			{
				SoulMateList list = new SoulMateList();
				foreach (SoulMate soulMate in this)
				{
					if (soulMate.SoulMateType == SoulMateTypes.OPPOSITION)
						list.Add(soulMate);
				}
				return list;
			}
		}

		/// <summary>
		/// ソウルマート一覧で設定されているソウル一覧を取得します
		/// </summary>
		public SoulOfGraphicsList SoulList
		{
			get
			{
				// Adds each entry's soul in list order with no duplicate check, so two entries for
				// one soul give two items.
				SoulOfGraphicsList soulList = new SoulOfGraphicsList();
				foreach (SoulMate soulMate in this)
				{
					soulList.Add(soulMate.Soul);
				}
				return soulList;
			}
		}

		#endregion

		#region SoulMateListメソッド

		/// <summary>
		/// 引数のソウルが含まれているかどうか調べます
		/// </summary>
		/// <param name="soul"></param>
		/// <returns></returns>
		public bool Exists(SoulOfGraphics soul)
		{
			return base.Exists(delegate(SoulMate target)
				{
					// Stops at the first entry whose Soul equals the argument.
					return target.Soul.Equals(soul);
				});
		}

		/// <summary>
		/// ソウルマートを追加します
		/// </summary>
		/// <param name="soul"></param>
		/// <param name="soulMateType"></param>
		public void Add(SoulOfGraphics soul, SoulMateTypes soulMateType)
		{
			// A new entry gets Power 1 and no message. Nothing here checks for duplicates;
			// AddSoulMate calls Exists before it calls this.
			base.Add(new SoulMate(soul, soulMateType));
		}

		/// <summary>
		/// ソウルを除去します
		/// </summary>
		/// <param name="soul"></param>
		/// <returns></returns>
		public bool Remove(SoulOfGraphics soul)
		{
			// Removes every entry for that soul, not just the first one. It returns true if at
			// least one entry was removed.
			int removedCount = base.RemoveAll(
				delegate(SoulMate target)
				{
					return target.Soul.Equals(soul);
				}
				);

			return removedCount > 0;
		}

		/// <summary>
		/// ソウルマート一覧から、指定されたソウルを含んだソウルマートを検索します。
		/// </summary>
		/// <param name="soul"></param>
		/// <returns></returns>
		public SoulMate Find(SoulOfGraphics soul)
		{
			// Returns the first matching entry, or null when no entry matches.
			return base.Find(
				delegate(SoulMate target)
				{
					return target.Soul.Equals(soul);
				});
		}

		/// <summary>
		/// 現在のオブジェクトの内容を他のオブジェクトに移します
		/// </summary>
		/// <param name="target">他のオブジェクト</param>
		public void Assign(SoulMateList target)
		{
			// target is cleared first and then receives the same SoulMate instances, so the
			// entries are shared, not copied. Clone gets this sharing as well.
			target.Clear();
			target.AddRange(this);
		}

		#endregion

		#region ICloneable メンバー

		/// <summary>
		/// オブジェクトのクローンを作成します
		/// </summary>
		/// <returns>クローン</returns>
		public object Clone()
		{
			SoulMateList clone = new SoulMateList();
			Assign(clone);

			return clone;
		}

		#endregion


	}
}
