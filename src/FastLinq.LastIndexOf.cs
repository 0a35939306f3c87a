/*
 * Backward searches over three kinds of source: a plain array, a List<T> and an ArrayTransform<T>.
 * Array and list overloads step from the last slot down to slot 0 and report the first hit, or -1.
 * Transform overloads first call Return() on the transform. They then walk its positions from
 * OnePastLastIndex - 1 down to StartIndex, turning each position into an index into Data through
 * the shared static _tmpIndexes table, so each transform call relies on that table matching the
 * transform at that moment. Context arguments are passed straight through to the predicate, so a
 * predicate can read caller state without capturing it.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        #region Last

        /// <summary>
        /// Finds the match nearest the end of the transform's range and reports it through result.
        /// The bool tells a real hit apart from a miss, which matters when default(T) could itself
        /// be a stored item. Trace with StartIndex 2, OnePastLastIndex 5, _tmpIndexes[4] = 9 and
        /// _tmpIndexes[3] = 6: Data[9] is tested first, then Data[6], then the item at position 2,
        /// and the first accepted item is returned.
        /// </summary>
        public static bool Last<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match, out T result)
        {
            // Return() runs before StartIndex, OnePastLastIndex and _tmpIndexes are read, so the
            // scan sees the transform as it stands after that call; the same order holds in every
            // transform overload below.
            transform.Return();
            // Positions are walked from the last one down; when OnePastLastIndex equals StartIndex
            // the loop body never runs and the miss branch is taken.
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                // A position is not a Data index: _tmpIndexes maps it to the slot in Data that
                // holds the item.
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(context0, context1, item))
                {
                    result = item;
                    return true;
                }
                --index;
            }
            // On a miss the out parameter still has to be assigned, so it gets default(T)
            // alongside false.
            result = default(T);
            return false;
        }

        /// <summary>
        /// Same backward scan, but the predicate's int argument is the Data index target, not the
        /// loop position; in the trace above it would receive 9 and then 6.
        /// </summary>
        public static bool Last<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match, out T result)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(context0, context1, item, target))
                {
                    result = item;
                    return true;
                }
                --index;
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Three-context form of the scan above; the contexts reach the predicate in the order
        /// given, ahead of the item.
        /// </summary>
        public static bool Last<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match, out T result)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(context0, context1, context2, item))
                {
                    result = item;
                    return true;
                }
                --index;
            }
            result = default(T);
            return false;
        }

        #endregion //Last

        #region LastOrDefault

        /// <summary>
        /// Returns the item at the last position of the range, or default(T) when HasElement()
        /// reports none. The last position is OnePastLastIndex - 1, mapped through _tmpIndexes just
        /// as in the scanning overloads. Because default(T) also comes back for an empty range, a
        /// stored default cannot be told apart from no element here, unlike the Last overloads,
        /// which report a hit through their bool.
        /// </summary>
        public static T LastOrDefault<T>(this ArrayTransform<T> transform)
        {
            transform.Return();
            if (transform.HasElement())
                return transform.Data[_tmpIndexes[transform.OnePastLastIndex - 1]];

            return default(T);
        }

        /// <summary>
        /// Returns the matching item nearest the end of the range, or default(T) on a miss; the
        /// predicate sees only the item, so the mapped index is not exposed.
        /// </summary>
        public static T LastOrDefault<T>(this ArrayTransform<T> transform, Func<T, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                var item = transform.Data[_tmpIndexes[index]];
                if (match(item))
                    return item;
                --index;
            }

            return default(T);
        }

        /// <summary>
        /// Here the predicate also gets the Data index the item came from, which differs from the
        /// loop position whenever _tmpIndexes[index] != index.
        /// </summary>
        public static T LastOrDefault<T>(this ArrayTransform<T> transform, Func<T, int, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(item, target))
                    return item;
                --index;
            }

            return default(T);
        }

        /// <summary>
        /// One-context form: context0 is handed to every predicate call unchanged, in front of the
        /// item.
        /// </summary>
        public static T LastOrDefault<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                var item = transform.Data[_tmpIndexes[index]];
                if (match(context0, item))
                    return item;
                --index;
            }

            return default(T);
        }

        /// <summary>
        /// One context plus the Data index; with OnePastLastIndex 5 and _tmpIndexes[4] = 9 the
        /// first call is match(context0, Data[9], 9).
        /// </summary>
        public static T LastOrDefault<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(context0, item, target))
                    return item;
                --index;
            }

            return default(T);
        }

        /// <summary>
        /// Two contexts, item only; otherwise identical to the single-predicate LastOrDefault.
        /// </summary>
        public static T LastOrDefault<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                var item = transform.Data[_tmpIndexes[index]];
                if (match(context0, context1, item))
                    return item;
                --index;
            }

            return default(T);
        }

        /// <summary>
        /// Two contexts and the Data index; returns the first accepted item met while walking down
        /// from the end.
        /// </summary>
        public static T LastOrDefault<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(context0, context1, item, target))
                    return item;
                --index;
            }

            return default(T);
        }

        /// <summary>
        /// Three contexts, item only; on a miss or an empty range it falls through to default(T).
        /// </summary>
        public static T LastOrDefault<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                var item = transform.Data[_tmpIndexes[index]];
                if (match(context0, context1, context2, item))
                    return item;
                --index;
            }

            return default(T);
        }

        #endregion //LastOrDefault

        #region LastIndexOf

        /// <summary>
        /// Searches the array from its last slot to slot 0 and returns the slot of the first item
        /// the predicate accepts, or -1. For { 4, 7, 4 } with x =&gt; x == 4 the loop tests slot 2
        /// first and returns 2 without looking at earlier slots. An empty array gives index -1, so
        /// the loop is skipped and -1 comes back; a null array throws NullReferenceException when
        /// Length is read.
        /// </summary>
        public static int LastIndexOf<T>(this T[] array, Func<T, bool> match)
        {
            int index = array.Length - 1;
            while (index >= 0)
            {
                var item = array[index];
                if (match(item))
                    return index;
                --index;
            }

            return -1;
        }

        /// <summary>
        /// The int handed to the predicate is the slot being tested, so on a hit the predicate's
        /// index and the returned value are equal.
        /// </summary>
        public static int LastIndexOf<T>(this T[] array, Func<T, int, bool> match)
        {
            int index = array.Length - 1;
            while (index >= 0)
            {
                var item = array[index];
                if (match(item, index))
                    return index;
                --index;
            }

            return -1;
        }

        /// <summary>
        /// Context form: context0 goes to every call ahead of the item; the search order and the -1
        /// result match the plain overload.
        /// </summary>
        public static int LastIndexOf<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match)
        {
            int index = array.Length - 1;
            while (index >= 0)
            {
                var item = array[index];
                if (match(context0, item))
                    return index;
                --index;
            }

            return -1;
        }

        /// <summary>
        /// Context plus slot; with Length 3 the calls run as match(context0, array[2], 2), then
        /// slots 1 and 0, stopping at the first true.
        /// </summary>
        public static int LastIndexOf<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match)
        {
            int index = array.Length - 1;
            while (index >= 0)
            {
                var item = array[index];
                if (match(context0, item, index))
                    return index;
                --index;
            }

            return -1;
        }

        /// <summary>
        /// Two contexts, item only.
        /// </summary>
        public static int LastIndexOf<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
        {
            int index = array.Length - 1;
            while (index >= 0)
            {
                var item = array[index];
                if (match(context0, context1, item))
                    return index;
                --index;
            }

            return -1;
        }

        public static int LastIndexOf<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
        {
            int index = array.Length - 1;
            while (index >= 0)
            {
                var item = array[index];
                if (match(context0, context1, item, index))
                    return index;
                --index;
            }

            return -1;
        }

        public static int LastIndexOf<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
        {
            int index = array.Length - 1;
            while (index >= 0)
            {
                var item = array[index];
                if (match(context0, context1, context2, item))
                    return index;
                --index;
            }

            return -1;
        }

        /// <summary>
        /// List form of the backward search: Count is read once before the loop, so the start slot
        /// is fixed at Count - 1 on entry, and items are read through the list indexer. An empty
        /// list returns -1 without calling the predicate.
        /// </summary>
        public static int LastIndexOf<T>(this List<T> list, Func<T, bool> match)
        {
            int index = list.Count - 1;
            while (index >= 0)
            {
                var item = list[index];
                if (match(item))
                    return index;
                --index;
            }

            return -1;
        }

        /// <summary>
        /// Slot-aware list search; the predicate's int equals the list index being tested.
        /// </summary>
        public static int LastIndexOf<T>(this List<T> list, Func<T, int, bool> match)
        {
            int index = list.Count - 1;
            while (index >= 0)
            {
                var item = list[index];
                if (match(item, index))
                    return index;
                --index;
            }

            return -1;
        }

        public static int LastIndexOf<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match)
        {
            int index = list.Count - 1;
            while (index >= 0)
            {
                var item = list[index];
                if (match(context0, item))
                    return index;
                --index;
            }

            return -1;
        }

        public static int LastIndexOf<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match)
        {
            int index = list.Count - 1;
            while (index >= 0)
            {
                var item = list[index];
                if (match(context0, item, index))
                    return index;
                --index;
            }

            return -1;
        }

        public static int LastIndexOf<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
        {
            int index = list.Count - 1;
            while (index >= 0)
            {
                var item = list[index];
                if (match(context0, context1, item))
                    return index;
                --index;
            }

            return -1;
        }

        public static int LastIndexOf<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
        {
            int index = list.Count - 1;
            while (index >= 0)
            {
                var item = list[index];
                if (match(context0, context1, item, index))
                    return index;
                --index;
            }

            return -1;
        }

        /// <summary>
        /// Three-context list form; returns the list index of the last accepted item, or -1.
        /// </summary>
        public static int LastIndexOf<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
        {
            int index = list.Count - 1;
            while (index >= 0)
            {
                var item = list[index];
                if (match(context0, context1, context2, item))
                    return index;
                --index;
            }

            return -1;
        }

        /// <summary>
        /// Returns the Data index at the last position of the transform's range, not the position
        /// itself, or -1 when HasElement() reports none. With OnePastLastIndex 5 and _tmpIndexes[4]
        /// = 9 the result is 9.
        /// </summary>
        public static int LastIndexOf<T>(this ArrayTransform<T> transform)
        {
            transform.Return();
            if (transform.HasElement())
                return _tmpIndexes[transform.OnePastLastIndex - 1];

            return -1;
        }

        /// <summary>
        /// Like LastOrDefault with a predicate, but returns target, the Data index of the hit, so
        /// the value can be used directly with transform.Data; -1 signals a miss or an empty range.
        /// </summary>
        public static int LastIndexOf<T>(this ArrayTransform<T> transform, Func<T, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(item))
                    return target;
                --index;
            }

            return -1;
        }

        /// <summary>
        /// The predicate's int and the returned value are both the Data index, so a hit reported as
        /// 9 was tested as match(Data[9], 9).
        /// </summary>
        public static int LastIndexOf<T>(this ArrayTransform<T> transform, Func<T, int, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(item, target))
                    return target;
                --index;
            }

            return -1;
        }

        public static int LastIndexOf<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(context0, item))
                    return target;
                --index;
            }

            return -1;
        }

        public static int LastIndexOf<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(context0, item, target))
                    return target;
                --index;
            }

            return -1;
        }

        public static int LastIndexOf<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(context0, context1, item))
                    return target;
                --index;
            }

            return -1;
        }

        public static int LastIndexOf<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(context0, context1, item, target))
                    return target;
                --index;
            }

            return -1;
        }

        /// <summary>
        /// Three-context form; as in every transform overload here, the result is a Data index and
        /// never a position.
        /// </summary>
        public static int LastIndexOf<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
        {
            transform.Return();
            int index = transform.OnePastLastIndex - 1;
            while (index >= transform.StartIndex)
            {
                int target = _tmpIndexes[index];
                var item = transform.Data[target];
                if (match(context0, context1, context2, item))
                    return target;
                --index;
            }

            return -1;
        }

        #endregion //LastIndexOf
    }
}
