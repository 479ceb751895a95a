/*
 * Base for sorters that order items by the chain of comparers in the protected _comparers list.
 * Sort drops null items and orders the rest with one MultipleComparer built from that list at call
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Library;
using Program.Scripts.Interface.Sort;
using UI.Scripts.UIEnum;
namespace UI.Scripts.Sort
{
	public abstract class MultipleConditionSorter<T> : ISorter<T>
	{
		protected List<IComparer<T>> _comparers = new List<IComparer<T>>();
		public IOrderedEnumerable<T> Sort(IEnumerable<T> contentList, SortOrder sortOrder)
		{
			MultipleComparer<T> comparer = new MultipleComparer<T>(_comparers);
			switch (sortOrder)
			{
			case SortOrder.Ascending:
				return contentList.Where((T x) => x != null).OrderBy((T content) => content, comparer);
			case SortOrder.Descending:
				return contentList.Where((T x) => x != null).OrderByDescending((T content) => content, comparer);
			default:
				// Any order other than ascending or descending throws here instead of returning an
				// unsorted sequence.
				throw new IndexOutOfRangeException("存在しないソートオーダーです " + sortOrder);
			}
		}
	}
}
