/*
 * Extends BindingList<T> so bound controls can sort it by any public property, and saves or loads
 * its contents as a binary file. ApplySortCore sorts the backing List<T> in place with a
 * reflection-based comparison, then raises a Reset event so views rebind. Load clears the list,
 * appends the deserialized items if the file exists, and raises Reset even when the file is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace SoulLinkMap
{
    public class SortableBindingList<T> : BindingList<T>
    {
        private PropertyDescriptor propertyDescriptor;
        private ListSortDirection listSortDirection;
        private bool isSorted;
        protected override bool SupportsSortingCore
        {
            get { return true; }
        }
        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return propertyDescriptor; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return listSortDirection; }
        }
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // This cast relies on the backing store being a List<T>, which holds for BindingList's
            // parameterless constructor.
            List<T> items = this.Items as List<T>;
            items.Sort((t1, t2) =>
            {
                this.propertyDescriptor = prop;
                this.listSortDirection = direction;
                this.isSorted = true;

                // Multiplying by -1 flips the result for a descending sort.
                int modifier = (direction == ListSortDirection.Ascending) ? 1 : -1;
                // Reads the property by name through reflection, so T must expose a public
                // property of that name.
                System.Reflection.PropertyInfo info = typeof(T).GetProperty(prop.Name);
                System.Object v1 = info.GetValue(t1, null);
                System.Object v2 = info.GetValue(t2, null);
                IComparable c1 = v1 as IComparable;
                if (c1 != null)
                {
                    return modifier * c1.CompareTo(v2);
                }
                else
                {
                    // When only the second value is comparable, the comparison runs from v2 and is
                    // negated to keep the order v1 versus v2. Two null or non-comparable values
                    // count as equal.
                    c1 = v2 as IComparable;
                    if (c1 != null)
                    {
                        return -1 * modifier * c1.CompareTo(v1);
                    }
                    else
                    {
                        return 0;
                    }
                }
            });
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
        protected override void RemoveSortCore()
        {
            this.isSorted = false;
            this.propertyDescriptor = base.SortPropertyCore;
            this.listSortDirection = base.SortDirectionCore;
        }
        /// <summary>
        /// FileMode.Create overwrites any existing file with the current items.
        /// </summary>
        public void Save(String filename)
        {
            BinaryFormatter bf = new BinaryFormatter();
            using ( FileStream file = new FileStream(filename, FileMode.Create) )
            {
                bf.Serialize(file, (List<T>)Items);
            }
        }
        /// <summary>
        /// Items are added to the backing list directly, which raises no per-item events; the
        /// closing Reset tells bound controls to refresh.
        /// </summary>
        public void Load(String filename)
        {
            ClearItems();
            if ( File.Exists(filename) )
            {
                BinaryFormatter bf = new BinaryFormatter();
                using ( FileStream file = new FileStream(filename, FileMode.Open) )
                {
                    ((List<T>)Items).AddRange((IEnumerable<T>)bf.Deserialize(file));
                }
            }
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
