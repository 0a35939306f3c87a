/*
 * Picks out the one element of an array or List<T> that exists, or that a predicate accepts, in
 * two flavours. The throwing overloads raise InvalidOperationException when the count is not
 * exactly one. With a predicate they walk forward from slot 0, remember the first match's slot,
 * and throw as soon as a second match appears, so the predicate is not called on later items. The
 * out-parameter overloads use the same walk, but on a second match they drop the remembered slot
 * and stop, so they return false both for no match and for several matches. Context arguments
 * reach the predicate ahead of the item, and index-aware predicates receive the slot being tested.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        #region Single

        /// <summary>
        /// Length alone decides: exactly 1 returns array[0]; 0 and 2 or more both throw with the
        /// same message, so the message does not say which way the count was off.
        /// </summary>
        public static T Single<T>(this T[] array)
        {
            if (array.Length == 1)
                return array[0];

            throw new InvalidOperationException("More or less than one element");
        }

        /// <summary>
        /// List form, decided by Count, with the same single message for an empty list and for one
        /// holding two or more items.
        /// </summary>
        public static T Single<T>(this List<T> list)
        {
            if (list.Count == 1)
                return list[0];

            throw new InvalidOperationException("More or less than one element");
        }

        /// <summary>
        /// Returns the only item the predicate accepts. The loop cannot stop at the first hit,
        /// because uniqueness is only proven after every later item has been tested; it ends early
        /// only by throwing. Trace for { 3, 5, 3 } with x =&gt; x == 3: slot 0 sets index to 0, and
        /// slot 2 finds index already set and throws "More than one element".
        /// </summary>
        public static T Single<T>(this T[] array, Func<T, bool> match)
        {
            // -1 means no match seen yet; any other value is the slot of the first match.
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(item))
                {
                    // A second hit while index is already set means the element is not unique, so
                    // the call fails at once.
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            // Still -1 after the full pass means nothing matched, including the empty-array case,
            // which throws "No element".
            if (index != -1)
                return array[index];

            throw new InvalidOperationException("No element");
        }

        /// <summary>
        /// Index-aware form: the predicate receives the slot i, so a rule such as (x, i) =&gt; i %
        /// 2 == 1 &amp;&amp; x &gt; 0 succeeds only when exactly one odd slot holds a positive
        /// value.
        /// </summary>
        public static T Single<T>(this T[] array, Func<T, int, bool> match)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(item, i))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return array[index];

            throw new InvalidOperationException("No element");
        }

        /// <summary>
        /// Context form; context0 is passed unchanged to each call, and the uniqueness rules match
        /// the plain predicate overload.
        /// </summary>
        public static T Single<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(context0, item))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return array[index];

            throw new InvalidOperationException("No element");
        }

        /// <summary>
        /// Context plus slot; with Length 3 the calls are match(context0, array[0], 0) up to
        /// match(context0, array[2], 2), unless a second hit throws first.
        /// </summary>
        public static T Single<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(context0, item, i))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return array[index];

            throw new InvalidOperationException("No element");
        }

        /// <summary>
        /// Two contexts, item only.
        /// </summary>
        public static T Single<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(context0, context1, item))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return array[index];

            throw new InvalidOperationException("No element");
        }

        public static T Single<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(context0, context1, item, i))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return array[index];

            throw new InvalidOperationException("No element");
        }

        /// <summary>
        /// Three contexts; a miss throws "No element", and a second hit throws "More than one
        /// element".
        /// </summary>
        public static T Single<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(context0, context1, context2, item))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return array[index];

            throw new InvalidOperationException("No element");
        }



        /// <summary>
        /// List form of the unique search. Count is re-read on each loop test and items come
        /// through the list indexer; otherwise it follows the array version step for step.
        /// </summary>
        public static T Single<T>(this List<T> list, Func<T, bool> match)
        {
            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (match(item))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return list[index];

            throw new InvalidOperationException("No element");
        }

        /// <summary>
        /// Slot-aware list search; i is the list index of the item under test.
        /// </summary>
        public static T Single<T>(this List<T> list, Func<T, int, bool> match)
        {
            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (match(item, i))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return list[index];

            throw new InvalidOperationException("No element");
        }

        /// <summary>
        /// One context, item only; list counterpart of the array context overload.
        /// </summary>
        public static T Single<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match)
        {
            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (match(context0, item))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return list[index];

            throw new InvalidOperationException("No element");
        }

        public static T Single<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match)
        {
            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (match(context0, item, i))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return list[index];

            throw new InvalidOperationException("No element");
        }

        /// <summary>
        /// Two contexts, item only, over a list.
        /// </summary>
        public static T Single<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
        {
            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (match(context0, context1, item))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return list[index];

            throw new InvalidOperationException("No element");
        }

        public static T Single<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
        {
            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (match(context0, context1, item, i))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return list[index];

            throw new InvalidOperationException("No element");
        }

        /// <summary>
        /// Three-context list form; throws on a miss or on a second hit.
        /// </summary>
        public static T Single<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
        {
            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (match(context0, context1, context2, item))
                {
                    if (index != -1)
                        throw new InvalidOperationException("More than one element");
                    index = i;
                }
            }
            if (index != -1)
                return list[index];

            throw new InvalidOperationException("No element");
        }



        /// <summary>
        /// Non-throwing check on Length: returns true with array[0] only when there is exactly one
        /// element. Otherwise result is default(T) and the method returns false for both empty and
        /// larger arrays.
        /// </summary>
        public static bool Single<T>(this T[] array, out T result)
        {
            if (array.Length == 1)
            {
                result = array[0];
                return true;
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// List form of the non-throwing exactly-one check, decided by Count.
        /// </summary>
        public static bool Single<T>(this List<T> list, out T result)
        {
            if (list.Count == 1)
            {
                result = list[0];
                return true;
            }
            result = default(T);
            return false;
        }

        /// <summary>
        /// Non-throwing unique search. A false result can mean no match or several matches, and the
        /// caller cannot tell which. Trace for { 2, 8, 2, 2 } with x =&gt; x == 2: slot 0 sets
        /// index to 0, and slot 2 is a second hit, so index goes back to -1 and the loop breaks
        /// before slot 3. The method then returns false with result = default(T).
        /// </summary>
        public static bool Single<T>(this T[] array, Func<T, bool> match, out T result)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(item))
                {
                    if (index != -1)
                    {
                        // Resetting to -1 is what turns the duplicate case into the same false
                        // result as no match; the break skips the remaining items because the
                        // answer can no longer change.
                        index = -1;
                        break;
                    }
                    index = i;
                }
            }
            // Reached with index set only when exactly one item matched across the whole array.
            if (index != -1)
            {
                result = array[index];
                return true;
            }

            // out parameters must be assigned on every path, so a miss or a duplicate leaves
            // result at default(T).
            result = default(T);
            return false;
        }

        /// <summary>
        /// Index-aware form of the non-throwing search; the predicate's int is the array slot.
        /// </summary>
        public static bool Single<T>(this T[] array, Func<T, int, bool> match, out T result)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(item, i))
                {
                    if (index != -1)
                    {
                        index = -1;
                        break;
                    }
                    index = i;
                }
            }
            if (index != -1)
            {
                result = array[index];
                return true;
            }

            result = default(T);
            return false;
        }

        /// <summary>
        /// Context form; context0 reaches each predicate call before the item.
        /// </summary>
        public static bool Single<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match, out T result)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(context0, item))
                {
                    if (index != -1)
                    {
                        index = -1;
                        break;
                    }
                    index = i;
                }
            }
            if (index != -1)
            {
                result = array[index];
                return true;
            }

            result = default(T);
            return false;
        }

        public static bool Single<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match, out T result)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(context0, item, i))
                {
                    if (index != -1)
                    {
                        index = -1;
                        break;
                    }
                    index = i;
                }
            }
            if (index != -1)
            {
                result = array[index];
                return true;
            }

            result = default(T);
            return false;
        }

        /// <summary>
        /// Two contexts, item only; false both for no hit and for a second hit.
        /// </summary>
        public static bool Single<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match, out T result)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(context0, context1, item))
                {
                    if (index != -1)
                    {
                        index = -1;
                        break;
                    }
                    index = i;
                }
            }
            if (index != -1)
            {
                result = array[index];
                return true;
            }

            result = default(T);
            return false;
        }

        public static bool Single<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match, out T result)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(context0, context1, item, i))
                {
                    if (index != -1)
                    {
                        index = -1;
                        break;
                    }
                    index = i;
                }
            }
            if (index != -1)
            {
                result = array[index];
                return true;
            }

            result = default(T);
            return false;
        }

        /// <summary>
        /// Three contexts; a second hit ends the loop and yields false, just like no hit at all.
        /// </summary>
        public static bool Single<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match, out T result)
        {
            int index = -1;
            for (int i = 0; i < array.Length; i++)
            {
                var item = array[i];
                if (match(context0, context1, context2, item))
                {
                    if (index != -1)
                    {
                        index = -1;
                        break;
                    }
                    index = i;
                }
            }
            if (index != -1)
            {
                result = array[index];
                return true;
            }

            result = default(T);
            return false;
        }

        /// <summary>
        /// List form of the non-throwing unique search; an empty list skips the loop and returns
        /// false.
        /// </summary>
        public static bool Single<T>(this List<T> list, Func<T, bool> match, out T result)
        {
            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (match(item))
                {
                    if (index != -1)
                    {
                        index = -1;
                        break;
                    }
                    index = i;
                }
            }
            if (index != -1)
            {
                result = list[index];
                return true;
            }

            result = default(T);
            return false;
        }

        /// <summary>
        /// Slot-aware list form; the int passed is the list index being tested.
        /// </summary>
        public static bool Single<T>(this List<T> list, Func<T, int, bool> match, out T result)
        {
            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (match(item, i))
                {
                    if (index != -1)
                    {
                        index = -1;
                        break;
                    }
                    index = i;
                }
            }
            if (index != -1)
            {
                result = list[index];
                return true;
            }

            result = default(T);
            return false;
        }

        public static bool Single<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match, out T result)
        {
            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (match(context0, item))
                {
                    if (index != -1)
                    {
                        index = -1;
                        break;
                    }
                    index = i;
                }
            }
            if (index != -1)
            {
                result = list[index];
                return true;
            }

            result = default(T);
            return false;
        }

        /// <summary>
        /// One context plus the list index; a second hit ends the loop and yields false.
        /// </summary>
        public static bool Single<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match, out T result)
        {
            int index = -1;
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                if (match(context0, item, i))
                {
                    if (index != -1)
                    {
                        index = -1;
                        break;
                    }
                    index = i;
                }
            }
            if (index != -1)
            {
                result = list[index];
                return true;
            }

            result = default(T);
            return false;
        }

        #endregion //Single
    }
}
