/*
 * Holds a gesture as an ordered list of directions and renders it as arrow text, which is the sole
 * basis for equality and hashing. Copying goes through Assign, which Clone reuses.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MILELOR.Util.Mouse
{
    [Serializable]
    /// <summary>
    /// ジェスチャーデータクラス。
    /// </summary>
    public class GestureDirectionList : List<Direction>, ICloneable
    {
        /// <summary>
        /// Maps a direction's integer value to its arrow text; a value outside 0 to 8 makes
        /// ToString throw.
        /// </summary>
        string[] arrows = new string[]
                                { "","↑","↓","←","→",
                                "[←↑]","[→↑]","[←↓]","[→↓]"};

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GestureDirectionList()
            : base()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="directions"></param>
        public GestureDirectionList(params Direction[] directions)
        {
            foreach (Direction dir in directions) this.Add(dir);
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Joins arrows in list order, so values 1 then 4 yield "↑→".
            foreach (Direction dir in this) sb.Append(arrows[(int)dir]);
            return sb.ToString();
        }
        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            GestureDirectionList Target = obj as GestureDirectionList;
            if (Target == null) return false;
            // Compares the arrow strings rather than the items themselves.
            return Target.ToString().Equals(this.ToString());
        }
        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes the same string Equals compares, keeping the two consistent for dictionary
            // keys.
            return this.ToString().GetHashCode();
        }
        /// <summary>
        /// 代入
        /// </summary>
        /// <param name="target"></param>
        public void Assign(GestureDirectionList target)
        {
            // Clearing first leaves the target holding exactly this list's directions, in order.
            target.Clear();
            foreach (Direction dir in this) target.Add(dir);
        }
        /// <summary>
        /// IClonable.Clone 
        /// </summary>
        /// <remarks>複製します</remarks>
        /// <returns>複製された System.Object</returns>
        public object Clone()
        {
            GestureDirectionList target = new GestureDirectionList();
            // The copy is a separate list, so later adds or removes on either do not affect the
            // other.
            this.Assign(target);
            return target;
        }
    }
}
