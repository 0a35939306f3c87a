/*
 * Extension methods that find the first matching index or the last element of an array, a List<T>
 * or an ArrayTransform<T>, and can pass one to three context values to the predicate. Array and
 * list versions walk their own indices directly. ArrayTransform versions first call
 * transform.Return(). They then walk the static _tmpIndexes table from StartIndex up to, but not
 * including, OnePastLastIndex, and each entry is a position in transform.Data. That table is
 * shared by every ArrayTransform method in the class. A miss is reported in one of four ways: -1
 * from FirstIndexOf, InvalidOperationException from Last, false plus a default out value from the
 * bool Last overloads, or default(T) from LastOrDefault.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        #region FirstIndexOf

        // ------- List<> -------
        public static int FirstIndexOf<C0, C1, T>(this List<T> list,
                C0 context0, C1 context1,
                Func<C0, C1, T, bool> match)
        {
            // Scans upward from index 0 and stops at the first hit, and list.Count is read again
            // on every pass. On an empty list the predicate is never called and -1 comes back.
            // Example: for {5, 8, 8} with predicate "item == 8", index 0 fails, index 1 matches,
            // and 1 is returned without testing index 2.
            for (int i = 0; i < list.Count; ++i)
            {
                var item = list[i];
                // context0 and context1 are passed unchanged on every call, always ahead of the
                // element.
                if (match(context0, context1, item))
                    return i;
            }
            // -1 can never be a real list position, so it marks "no match".
            return -1;
        }

        /// <summary>
        /// Same forward scan, but the predicate also receives the list position i, which is the
        /// value returned on a hit.
        /// </summary>
        public static int FirstIndexOf<C0, C1, T>(this List<T> list,
                C0 context0, C1 context1,
                Func<C0, C1, T, int, bool> match)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                var item = list[i];
                if (match(context0, context1, item, i))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Three-context form of the first scan. Apart from the extra argument, its order and its
        /// -1 result are identical.
        /// </summary>
        public static int FirstIndexOf<C0, C1, C2, T>(this List<T> list,
                C0 context0, C1 context1, C2 context2,
                Func<C0, C1, C2, T, bool> match)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                var item = list[i];
                if (match(context0, context1, context2, item))
                    return i;
            }
            return -1;
        }

        // ------- ArrayTransform<> -------

        public static int FirstIndexOf<T>(this ArrayTransform<T> transform)
        {
            // Return() is called before StartIndex, OnePastLastIndex, HasElement() or _tmpIndexes
            // are read. Every ArrayTransform method in this file keeps that order.
            transform.Return();
            // The result is the Data position stored in slot StartIndex, not 0 and not StartIndex
            // itself. When HasElement() is false, -1 is returned and the table is not read.
            return transform.HasElement()
                     ? _tmpIndexes[transform.StartIndex]
                     : -1;
        }

        /// <summary>
        /// Returns a position in transform.Data, not the element's rank within the transform's
        /// sequence.
        /// </summary>
        public static int FirstIndexOf<T>(this ArrayTransform<T> transform,
                                                 Func<T, bool> match)
        {
            transform.Return();

            // Visits slots StartIndex through OnePastLastIndex - 1 of _tmpIndexes in ascending
            // order. If both bounds are equal, the loop body never runs and -1 comes back.
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                // idx is where the element sits in transform.Data, and idx is returned rather than
                // the loop counter i. Example: StartIndex 2, OnePastLastIndex 5 and slots 2..4
                // holding {7, 3, 9}. If Data[7] fails and Data[3] matches, the result is 3.
                int idx = _tmpIndexes[i];
                T item = transform.Data[idx];
                if (match(item))
                    return idx;
            }
            return -1;
        }

        /// <summary>
        /// The predicate's int argument is the Data position idx, not the rank within the window.
        /// With slots {7, 3, 9}, the second element is tested as (Data[3], 3), not (Data[3], 1).
        /// </summary>
        public static int FirstIndexOf<T>(this ArrayTransform<T> transform,
                                                 Func<T, int, bool> match)
        {
            transform.Return();

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                int idx = _tmpIndexes[i];
                T item = transform.Data[idx];
                if (match(item, idx))
                    return idx;
            }
            return -1;
        }

        /// <summary>
        /// context0 is passed first and unchanged on every call. Traversal and result match the
        /// context-free overload.
        /// </summary>
        public static int FirstIndexOf<C0, T>(this ArrayTransform<T> transform,
                                                 C0 context0,
                                                 Func<C0, T, bool> match)
        {
            transform.Return();

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                int idx = _tmpIndexes[i];
                T item = transform.Data[idx];
                if (match(context0, item))
                    return idx;
            }
            return -1;
        }

        /// <summary>
        /// Combines the context value with the Data-position index described for the index-taking
        /// overload above.
        /// </summary>
        public static int FirstIndexOf<C0, T>(this ArrayTransform<T> transform,
                                                 C0 context0,
                                                 Func<C0, T, int, bool> match)
        {
            transform.Return();

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                int idx = _tmpIndexes[i];
                T item = transform.Data[idx];
                if (match(context0, item, idx))
                    return idx;
            }
            return -1;
        }

        /// <summary>
        /// Two context values are passed in declaration order before the element, and the result is
        /// still a Data position.
        /// </summary>
        public static int FirstIndexOf<C0, C1, T>(this ArrayTransform<T> transform,
                                                 C0 context0, C1 context1,
                                                 Func<C0, C1, T, bool> match)
        {
            transform.Return();

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                int idx = _tmpIndexes[i];
                T item = transform.Data[idx];
                if (match(context0, context1, item))
                    return idx;
            }
            return -1;
        }

        /// <summary>
        /// The predicate receives both contexts, the element and its Data position idx, and idx is
        /// returned on the first true.
        /// </summary>
        public static int FirstIndexOf<C0, C1, T>(this ArrayTransform<T> transform,
                                                 C0 context0, C1 context1,
                                                 Func<C0, C1, T, int, bool> match)
        {
            transform.Return();

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                int idx = _tmpIndexes[i];
                T item = transform.Data[idx];
                if (match(context0, context1, item, idx))
                    return idx;
            }
            return -1;
        }

        /// <summary>
        /// Three-context form of the window scan, with no index argument to the predicate.
        /// </summary>
        public static int FirstIndexOf<C0, C1, C2, T>(this ArrayTransform<T> transform,
                                                 C0 context0, C1 context1, C2 context2,
                                                 Func<C0, C1, C2, T, bool> match)
        {
            transform.Return();

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                int idx = _tmpIndexes[i];
                T item = transform.Data[idx];
                if (match(context0, context1, context2, item))
                    return idx;
            }
            return -1;
        }

        #endregion

        #region Last

        // ---------- Array ----------

        public static T Last<T>(this T[] array)
        {
            // Only the length is tested. A null array fails with NullReferenceException on .Length
            // before this check is reached.
            if (array.Length > 0)
                return array[array.Length - 1];

            // An empty array throws InvalidOperationException with the message "NoElements".
            // LastOrDefault returns default(T) in the same case.
            throw new InvalidOperationException("NoElements");
        }

        public static T Last<T>(this T[] array,
                                 Func<T, bool> match)
        {
            // Scans from the last index down to 0, so the first hit is the last matching element
            // and nothing before it is tested. Example: {1, 4, 6, 3} with an "is even" predicate
            // tests 3, then 6, and returns 6 without calling the predicate for 4 or 1.
            for (int i = array.Length - 1; i >= 0; --i)
            {
                // The element is read once, before the test, so the value returned is exactly the
                // one the predicate saw.
                var item = array[i];
                if (match(item))
                    return item;
            }
            // Thrown both for an empty array, where the predicate is never invoked, and when every
            // element fails.
            throw new InvalidOperationException("NoElement matches");
        }

        public static T Last<T>(this T[] array,
                                 Func<T, int, bool> match)
        {
            // Even though the scan runs backward, i is still counted from the front. The last
            // element of a length-4 array is tested with index 3.
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(item, i))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        /// <summary>
        /// context0 is handed to the predicate on each call, ahead of the element, in the same
        /// backward order.
        /// </summary>
        public static T Last<C0, T>(this T[] array,
                                 C0 context0,
                                 Func<C0, T, bool> match)
        {
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(context0, item))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        /// <summary>
        /// The predicate receives the context, the element and its front-based index i.
        /// </summary>
        public static T Last<C0, T>(this T[] array,
                                 C0 context0,
                                 Func<C0, T, int, bool> match)
        {
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(context0, item, i))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        /// <summary>
        /// Two context values precede the element. The order and the throw on a miss are unchanged.
        /// </summary>
        public static T Last<C0, C1, T>(this T[] array,
                                 C0 context0, C1 context1,
                                 Func<C0, C1, T, bool> match)
        {
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(context0, context1, item))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        /// <summary>
        /// Two contexts, the element and its index are passed. The first true from the end wins.
        /// </summary>
        public static T Last<C0, C1, T>(this T[] array,
                                 C0 context0, C1 context1,
                                 Func<C0, C1, T, int, bool> match)
        {
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(context0, context1, item, i))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        /// <summary>
        /// Three-context backward scan. It throws the same "NoElement matches" exception when
        /// nothing passes.
        /// </summary>
        public static T Last<C0, C1, C2, T>(this T[] array,
                                 C0 context0, C1 context1, C2 context2,
                                 Func<C0, C1, C2, T, bool> match)
        {
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(context0, context1, context2, item))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        // ---------- List ----------

        public static T Last<T>(this List<T> list)
        {
            // Uses Count instead of Length. An empty list throws "NoElements" just as the array
            // form does.
            if (list.Count > 0)
                return list[list.Count - 1];

            throw new InvalidOperationException("NoElements");
        }

        public static T Last<T>(this List<T> list,
                                 Func<T, bool> match)
        {
            // Count is read once, when i is set. If the predicate removes items, list[i] can land
            // past the end and the List indexer throws ArgumentOutOfRangeException.
            for (int i = list.Count - 1; i >= 0; --i)
            {
                // The value is captured before the call, so it is returned even if the predicate
                // replaces list[i].
                var item = list[i];
                if (match(item))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        /// <summary>
        /// The index passed in is the list position, counted from the front.
        /// </summary>
        public static T Last<T>(this List<T> list,
                                 Func<T, int, bool> match)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(item, i))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        /// <summary>
        /// context0 is passed unchanged on every call in the backward scan.
        /// </summary>
        public static T Last<C0, T>(this List<T> list,
                                 C0 context0,
                                 Func<C0, T, bool> match)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(context0, item))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        /// <summary>
        /// The predicate receives the context, the element and its list position.
        /// </summary>
        public static T Last<C0, T>(this List<T> list,
                                 C0 context0,
                                 Func<C0, T, int, bool> match)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(context0, item, i))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        /// <summary>
        /// Two context values are passed before the element, and a miss throws.
        /// </summary>
        public static T Last<C0, C1, T>(this List<T> list,
                                 C0 context0, C1 context1,
                                 Func<C0, C1, T, bool> match)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(context0, context1, item))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        /// <summary>
        /// Two contexts, the element and the list position are passed, and scanning stops at the
        /// first true from the end.
        /// </summary>
        public static T Last<C0, C1, T>(this List<T> list,
                                 C0 context0, C1 context1,
                                 Func<C0, C1, T, int, bool> match)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(context0, context1, item, i))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        /// <summary>
        /// Three-context backward scan over the list. An empty list throws without invoking the
        /// predicate.
        /// </summary>
        public static T Last<C0, C1, C2, T>(this List<T> list,
                                 C0 context0, C1 context1, C2 context2,
                                 Func<C0, C1, C2, T, bool> match)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(context0, context1, context2, item))
                    return item;
            }
            throw new InvalidOperationException("NoElement matches");
        }

        // ---------- 复制 + null/bool 版 ------------

        public static bool Last<T>(this T[] array, out T result)
        {
            // Try-style form. It returns true with the last element, or false with result set to
            // default(T). Only the bool tells an empty array apart from one whose last element
            // equals default(T).
            if (array.Length > 0)
            {
                result = array[array.Length - 1];
                return true;
            }
            // An out parameter must be assigned on every path, so result gets default(T) (null for
            // reference types, zero for numeric types) before false is returned.
            result = default(T);
            return false;
        }

        /// <summary>
        /// List counterpart of the try-style form. It checks Count and otherwise follows the same
        /// true/false contract.
        /// </summary>
        public static bool Last<T>(this List<T> list, out T result)
        {
            if (list.Count > 0)
            {
                result = list[list.Count - 1];
                return true;
            }
            result = default(T);
            return false;
        }

        public static bool Last<T>(this T[] array,
                                 Func<T, bool> match, out T result)
        {
            // Same backward scan as the throwing overload, but a miss, including on an empty
            // array, yields false instead of an exception.
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(item))
                {
                    // result is set only on the matching path. The default assignment below covers
                    // every other exit.
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// The predicate gets the front-based index i, and on a hit that element goes to result.
        /// </summary>
        public static bool Last<T>(this T[] array,
                                 Func<T, int, bool> match, out T result)
        {
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(item, i))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// The context is passed on every call. False with default(T) means no element passed.
        /// </summary>
        public static bool Last<C0, T>(this T[] array,
                                 C0 context0,
                                 Func<C0, T, bool> match, out T result)
        {
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(context0, item))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// The predicate sees the context, the element and its index, and the first true from the
        /// end fills result.
        /// </summary>
        public static bool Last<C0, T>(this T[] array,
                                 C0 context0,
                                 Func<C0, T, int, bool> match, out T result)
        {
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(context0, item, i))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Two context values are passed before each element, and the result is reported through
        /// the bool.
        /// </summary>
        public static bool Last<C0, C1, T>(this T[] array,
                                 C0 context0, C1 context1,
                                 Func<C0, C1, T, bool> match, out T result)
        {
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(context0, context1, item))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Two contexts, the element and its index are passed, and a hit sets result and returns
        /// true.
        /// </summary>
        public static bool Last<C0, C1, T>(this T[] array,
                                 C0 context0, C1 context1,
                                 Func<C0, C1, T, int, bool> match, out T result)
        {
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(context0, context1, item, i))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Three-context try-style scan. result is default(T) whenever false is returned.
        /// </summary>
        public static bool Last<C0, C1, C2, T>(this T[] array,
                                 C0 context0, C1 context1, C2 context2,
                                 Func<C0, C1, C2, T, bool> match, out T result)
        {
            for (int i = array.Length - 1; i >= 0; --i)
            {
                var item = array[i];
                if (match(context0, context1, context2, item))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// List version of the try-style search. Count is read once at the start of the scan.
        /// </summary>
        public static bool Last<T>(this List<T> list,
                                 Func<T, bool> match, out T result)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(item))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// The list position is passed to the predicate, counted from the front.
        /// </summary>
        public static bool Last<T>(this List<T> list,
                                 Func<T, int, bool> match, out T result)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(item, i))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Context-carrying try-style scan over the list, run from the end.
        /// </summary>
        public static bool Last<C0, T>(this List<T> list,
                                 C0 context0,
                                 Func<C0, T, bool> match, out T result)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(context0, item))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// The predicate receives the context, the element and the list position.
        /// </summary>
        public static bool Last<C0, T>(this List<T> list,
                                 C0 context0,
                                 Func<C0, T, int, bool> match, out T result)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(context0, item, i))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Two context values are passed in order before each element.
        /// </summary>
        public static bool Last<C0, C1, T>(this List<T> list,
                                 C0 context0, C1 context1,
                                 Func<C0, C1, T, bool> match, out T result)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(context0, context1, item))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Two contexts plus the element and its list position are passed, and the first true from
        /// the end fills result.
        /// </summary>
        public static bool Last<C0, C1, T>(this List<T> list,
                                 C0 context0, C1 context1,
                                 Func<C0, C1, T, int, bool> match, out T result)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(context0, context1, item, i))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Three-context try-style scan. A miss returns false with result set to default(T).
        /// </summary>
        public static bool Last<C0, C1, C2, T>(this List<T> list,
                                 C0 context0, C1 context1, C2 context2,
                                 Func<C0, C1, C2, T, bool> match, out T result)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                var item = list[i];
                if (match(context0, context1, context2, item))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        // ────────────────── LastOrDefault ──────────────────
        public static T LastOrDefault<T>(this T[] array)
        {
            // An empty array gives default(T), which cannot be told apart from a last element that
            // equals default(T). The bool Last overload reports that difference.
            if (array.Length > 0) return array[array.Length - 1];
            return default(T);
        }

        public static T LastOrDefault<T>(this List<T> list)
        {
            // Same rule for List: an empty list gives default(T) instead of throwing.
            if (list.Count > 0) return list[list.Count - 1];
            return default(T);
        }

        public static T LastOrDefault<T>(this T[] array, Func<T, bool> match)
        {
            // Backward scan that reads array[i] again after the predicate returns. If the
            // predicate writes to that slot, the new value is what gets returned.
            for (int i = array.Length - 1; i >= 0; --i)
                if (match(array[i])) return array[i];
            return default(T);
        }

        public static T LastOrDefault<T>(this T[] array, Func<T, int, bool> match)
        {
            // The predicate gets the front-based index, and a miss or an empty array gives
            // default(T).
            for (int i = array.Length - 1; i >= 0; --i)
                if (match(array[i], i)) return array[i];
            return default(T);
        }

        public static T LastOrDefault<C0, T>(this T[] array,
                                             C0 context0,
                                             Func<C0, T, bool> match)
        {
            // context0 is passed on every call, and default(T) is returned when nothing matches.
            for (int i = array.Length - 1; i >= 0; --i)
                if (match(context0, array[i])) return array[i];
            return default(T);
        }

        public static T LastOrDefault<C0, T>(this T[] array,
                                             C0 context0,
                                             Func<C0, T, int, bool> match)
        {
            // The predicate receives the context, the element and its index.
            for (int i = array.Length - 1; i >= 0; --i)
                if (match(context0, array[i], i)) return array[i];
            return default(T);
        }

        public static T LastOrDefault<C0, C1, T>(this T[] array,
                                                 C0 context0, C1 context1,
                                                 Func<C0, C1, T, bool> match)
        {
            // Two context values precede the element in each call.
            for (int i = array.Length - 1; i >= 0; --i)
                if (match(context0, context1, array[i])) return array[i];
            return default(T);
        }

        public static T LastOrDefault<C0, C1, T>(this T[] array,
                                                 C0 context0, C1 context1,
                                                 Func<C0, C1, T, int, bool> match)
        {
            // Two contexts, the element and its index are passed, and the last match from the end
            // is returned.
            for (int i = array.Length - 1; i >= 0; --i)
                if (match(context0, context1, array[i], i)) return array[i];
            return default(T);
        }

        public static T LastOrDefault<C0, C1, C2, T>(this T[] array,
                                                     C0 context0, C1 context1, C2 context2,
                                                     Func<C0, C1, C2, T, bool> match)
        {
            // Three-context form, with default(T) when every element fails.
            for (int i = array.Length - 1; i >= 0; --i)
                if (match(context0, context1, context2, array[i])) return array[i];
            return default(T);
        }

        public static T LastOrDefault<T>(this List<T> list, Func<T, bool> match)
        {
            // list[i] is read once for the test and once more for the result. Count is fixed when
            // the loop starts.
            for (int i = list.Count - 1; i >= 0; --i)
                if (match(list[i])) return list[i];
            return default(T);
        }

        public static T LastOrDefault<T>(this List<T> list, Func<T, int, bool> match)
        {
            // The list position is passed, counted from the front.
            for (int i = list.Count - 1; i >= 0; --i)
                if (match(list[i], i)) return list[i];
            return default(T);
        }

        public static T LastOrDefault<C0, T>(this List<T> list,
                                             C0 context0,
                                             Func<C0, T, bool> match)
        {
            // The context is passed unchanged on each backward step.
            for (int i = list.Count - 1; i >= 0; --i)
                if (match(context0, list[i])) return list[i];
            return default(T);
        }

        public static T LastOrDefault<C0, T>(this List<T> list,
                                             C0 context0,
                                             Func<C0, T, int, bool> match)
        {
            // The predicate receives the context, the element and the list position.
            for (int i = list.Count - 1; i >= 0; --i)
                if (match(context0, list[i], i)) return list[i];
            return default(T);
        }

        public static T LastOrDefault<C0, C1, T>(this List<T> list,
                                                 C0 context0, C1 context1,
                                                 Func<C0, C1, T, bool> match)
        {
            // Two contexts are passed, and default(T) is returned on a miss.
            for (int i = list.Count - 1; i >= 0; --i)
                if (match(context0, context1, list[i])) return list[i];
            return default(T);
        }

        public static T LastOrDefault<C0, C1, T>(this List<T> list,
                                                 C0 context0, C1 context1,
                                                 Func<C0, C1, T, int, bool> match)
        {
            // Two contexts, the element and the list position are passed.
            for (int i = list.Count - 1; i >= 0; --i)
                if (match(context0, context1, list[i], i)) return list[i];
            return default(T);
        }

        public static T LastOrDefault<C0, C1, C2, T>(this List<T> list,
                                                     C0 context0, C1 context1, C2 context2,
                                                     Func<C0, C1, C2, T, bool> match)
        {
            // Three-context list scan, returning default(T) when nothing passes.
            for (int i = list.Count - 1; i >= 0; --i)
                if (match(context0, context1, context2, list[i])) return list[i];
            return default(T);
        }

        // ---------- ArrayTransform<> -------------

        public static T Last<T>(this ArrayTransform<T> transform)
        {
            // Return() comes first, as in every ArrayTransform method, before the window or table
            // is read.
            transform.Return();
            // The last element's Data position sits in slot OnePastLastIndex - 1. With slots 2..4
            // holding {7, 3, 9}, the result is Data[9].
            if (transform.HasElement())
                return transform.Data[_tmpIndexes[transform.OnePastLastIndex - 1]];

            // An empty transform throws with the same "NoElements" text as the array and list
            // forms.
            throw new InvalidOperationException("NoElements");
        }

        public static T Last<T>(this ArrayTransform<T> transform,
                               Func<T, bool> match)
        {
            transform.Return();

            // Walks the window backward, from OnePastLastIndex - 1 down to StartIndex inclusive.
            // Slots below StartIndex are never visited.
            for (int i = transform.OnePastLastIndex - 1; i >= transform.StartIndex; --i)
            {
                // Each slot is translated through _tmpIndexes into transform.Data, so the element
                // order follows the table, not Data.
                int idx = _tmpIndexes[i];
                var item = transform.Data[idx];
                if (match(item))
                    return item;
            }
            // This exception's message reads "NoElement matching", which differs from the
            // "NoElement matches" text used by the array and list forms.
            throw new InvalidOperationException("NoElement matching");
        }

        public static T Last<T>(this ArrayTransform<T> transform,
                               Func<T, int, bool> match)
        {
            transform.Return();

            for (int i = transform.OnePastLastIndex - 1; i >= transform.StartIndex; --i)
            {
                int idx = _tmpIndexes[i];
                var item = transform.Data[idx];
                // The index argument is the Data position idx, matching the FirstIndexOf overloads
                // rather than the window rank.
                if (match(item, idx))
                    return item;
            }
            throw new InvalidOperationException("NoElement matching");
        }

        public static T Last<C0, T>(this ArrayTransform<T> transform,
                                   C0 context0,
                                   Func<C0, T, bool> match)
        {
            transform.Return();

            for (int i = transform.OnePastLastIndex - 1; i >= transform.StartIndex; --i)
            {
                int idx = _tmpIndexes[i];
                var item = transform.Data[idx];
                // context0 is passed on every call during the backward window walk.
                if (match(context0, item))
                    return item;
            }
            throw new InvalidOperationException("NoElement matching");
        }

        public static T Last<C0, T>(this ArrayTransform<T> transform,
                                   C0 context0,
                                   Func<C0, T, int, bool> match)
        {
            transform.Return();

            for (int i = transform.OnePastLastIndex - 1; i >= transform.StartIndex; --i)
            {
                int idx = _tmpIndexes[i];
                var item = transform.Data[idx];
                // The predicate receives the context, the element and its Data position.
                if (match(context0, item, idx))
                    return item;
            }
            throw new InvalidOperationException("NoElement matching");
        }

        public static T Last<C0, C1, T>(this ArrayTransform<T> transform,
                                       C0 context0, C1 context1,
                                       Func<C0, C1, T, bool> match)
        {
            transform.Return();

            for (int i = transform.OnePastLastIndex - 1; i >= transform.StartIndex; --i)
            {
                int idx = _tmpIndexes[i];
                var item = transform.Data[idx];
                // Two context values are passed before the element, and a miss throws.
                if (match(context0, context1, item))
                    return item;
            }
            throw new InvalidOperationException("NoElement matching");
        }

        public static T Last<C0, C1, T>(this ArrayTransform<T> transform,
                                       C0 context0, C1 context1,
                                       Func<C0, C1, T, int, bool> match)
        {
            transform.Return();

            for (int i = transform.OnePastLastIndex - 1; i >= transform.StartIndex; --i)
            {
                int idx = _tmpIndexes[i];
                var item = transform.Data[idx];
                // Two contexts, the element and its Data position are passed.
                if (match(context0, context1, item, idx))
                    return item;
            }
            throw new InvalidOperationException("NoElement matching");
        }

        public static T Last<C0, C1, C2, T>(this ArrayTransform<T> transform,
                                           C0 context0, C1 context1, C2 context2,
                                           Func<C0, C1, C2, T, bool> match)
        {
            transform.Return();

            for (int i = transform.OnePastLastIndex - 1; i >= transform.StartIndex; --i)
            {
                int idx = _tmpIndexes[i];
                var item = transform.Data[idx];
                // Three-context backward window walk. It throws when no slot's element passes.
                if (match(context0, context1, context2, item))
                    return item;
            }
            throw new InvalidOperationException("NoElement matching");
        }

        // ---------- 复制 + null/bool 版 ----------

        public static bool Last<T>(this ArrayTransform<T> transform, out T result)
        {
            // Try-style form for the transform. Return() is still called first, and the result is
            // read only when HasElement() is true.
            transform.Return();

            if (transform.HasElement())
            {
                // Same lookup as the throwing Last: the table slot just before OnePastLastIndex is
                // mapped into Data.
                result = transform.Data[_tmpIndexes[transform.OnePastLastIndex - 1]];
                return true;
            }
            // When there are no elements, result gets default(T) and false signals the miss.
            result = default(T);
            return false;
        }

        public static bool Last<T>(this ArrayTransform<T> transform,
                               Func<T, bool> match, out T result)
        {
            transform.Return();

            // The backward window walk reports a miss through false rather than an exception.
            for (int i = transform.OnePastLastIndex - 1; i >= transform.StartIndex; --i)
            {
                int idx = _tmpIndexes[i];
                var item = transform.Data[idx];
                if (match(item))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        public static bool Last<T>(this ArrayTransform<T> transform,
                               Func<T, int, bool> match, out T result)
        {
            transform.Return();

            for (int i = transform.OnePastLastIndex - 1; i >= transform.StartIndex; --i)
            {
                int idx = _tmpIndexes[i];
                var item = transform.Data[idx];
                // The predicate gets the Data position idx. On a hit, that element is placed in
                // result.
                if (match(item, idx))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        public static bool Last<C0, T>(this ArrayTransform<T> transform,
                                   C0 context0,
                                   Func<C0, T, bool> match, out T result)
        {
            transform.Return();

            for (int i = transform.OnePastLastIndex - 1; i >= transform.StartIndex; --i)
            {
                int idx = _tmpIndexes[i];
                var item = transform.Data[idx];
                // context0 is passed on every call, and false with default(T) means no slot
                // matched.
                if (match(context0, item))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        public static bool Last<C0, T>(this ArrayTransform<T> transform,
                                   C0 context0,
                                   Func<C0, T, int, bool> match, out T result)
        {
            transform.Return();

            for (int i = transform.OnePastLastIndex - 1; i >= transform.StartIndex; --i)
            {
                int idx = _tmpIndexes[i];
                var item = transform.Data[idx];
                // The predicate receives the context, the element and its Data position, and the
                // first true from the end fills result.
                if (match(context0, item, idx))
                {
                    result = item;
                    return true;
                }
            }
            result = default(T);
            return false;
        }

        #endregion
    }
}
