/*
 * Computes the smallest value a caller-supplied selector produces over the items of a List<T>, as
 * extension methods on a partial static class. Each overload seeds an accumulator with its result
 * type's MaxValue, walks the list by index from 0 up to Count, calls the selector once per item in
 * order, and keeps any result below the accumulator. Overloads differ in result type and in what
 * the selector receives: the item, optionally its index, and up to three context values passed
 * unchanged on every call. No state is shared between calls, and an empty list yields MaxValue
 * rather than an exception.
 */
using System;
using System.Collections.Generic;
namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        #region byte

        #region Min

        /// <summary>
        /// Passes context0 and context1 unchanged with each item and its position, so a selector
        /// can read outside state through parameters instead of capturing it. For selected values
        /// 9, 4, 4, 7 the accumulator goes 255, 9, 4, stays 4 on the tie, stays 4, and 4 is
        /// returned.
        /// </summary>
        public static byte Min<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, byte> select)
        {
            // byte.MaxValue, 255, is the seed, so it is also the result for an empty list; the
            // return value alone cannot tell an empty list from one whose smallest selected value
            // is 255.
            byte val = byte.MaxValue; for (int i = 0; i < list.Count; i++)
            { byte queryVal = select(context0, context1, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val; 
        }

        /// <summary>
        /// This byte overload has no index parameter; the selector sees the three contexts and the
        /// item. The selector runs exactly once per element, in ascending index order, so any side
        /// effects it has happen in list order.
        /// </summary>
        public static byte Min<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, byte> select)
        {
            // The loop rereads list.Count on every pass and reads items through list[i], so items
            // the selector appends to the list are visited too, and items it removes shorten the
            // walk.
            byte val = byte.MaxValue; for(int i = 0; i < list.Count; i++)
            { byte queryVal = select(context0, context1, context2, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }
        #endregion

        #endregion


        #region short

        #region Min
        /// <summary>
        /// For short, !(queryVal &gt;= val) holds exactly when queryVal &lt; val, so only strictly
        /// smaller results replace the accumulator; ties keep the earlier value, which is equal
        /// anyway.
        /// </summary>
        public static short Min<T>(this List<T> list, Func<T, short> select)
        {
            // Seeding with short.MaxValue, 32767, lets the loop start at index 0 with no
            // first-item special case: selected values 120, -5, 300 move the accumulator 32767,
            // 120, -5, and -5 is returned.
            short val = short.MaxValue; for (int i = 0; i < list.Count; i++)
            { short queryVal = select(list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// The index handed to the selector equals the item's position, because the loop counts
        /// from 0. With select (x, i) =&gt; (short)(x - i) over items 10, 10, 10, the results are
        /// 10, 9, 8 and the method returns 8.
        /// </summary>
        public static short Min<T>(this List<T> list, Func<T, int, short> select)
        {
            short val = short.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { short queryVal = select(list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// context0 is handed to every selector call unchanged; when the list is empty the selector
        /// is never called, so context0 is never used.
        /// </summary>
        public static short Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, short> select)
        {
            short val = short.MaxValue; for (int i = 0; i < list.Count; i++)
            { short queryVal = select(context0, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val; 
        }

        /// <summary>
        /// Combines one context value with the item index; the selector gets (context0, item, i) in
        /// that order.
        /// </summary>
        public static short Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, short> select)
        {
            short val = short.MaxValue; for (int i = 0; i < list.Count; i++)
            { short queryVal = select(context0, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val; 
        }

        /// <summary>
        /// Two-context form without an index; the contexts arrive first, in declaration order,
        /// before the item.
        /// </summary>
        public static short Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T, short> select)
        {
            short val = short.MaxValue; for (int i = 0; i < list.Count; i++)
            { short queryVal = select(context0,context1, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val; 
        }

        /// <summary>
        /// Two contexts plus the item and its position, in that argument order.
        /// </summary>
        public static short Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T,int, short> select)
        {
            short val = short.MaxValue; for (int i = 0; i < list.Count; i++)
            { short queryVal = select(context0,context1, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val; 
        }

        /// <summary>
        /// Three-context form for short; the selector receives no index here.
        /// </summary>
        public static short Min<C0,C1,C2, T>(this List<T> list, C0 context0,C1 context1,C2 context2, Func<C0,C1,C2, T, short> select)
        {
            short val = short.MaxValue; for (int i = 0; i < list.Count; i++)
            { short queryVal = select(context0,context1, context2, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val; 
        }
        #endregion
        #endregion


        #region ushort
        #region Min
        /// <summary>
        /// For ushort the seed is 65535, and results cannot fall below 0. The loop has no early
        /// exit, so every item is still visited after a 0 is found.
        /// </summary>
        public static ushort Min<T>(this List<T> list, Func<T, ushort> select)
        {
            ushort val = ushort.MaxValue; for (int i = 0; i < list.Count; i++)
            { ushort queryVal = select(list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Indexed ushort form; results 500, 20, 65535 give 500, then 20, and the trailing 65535
        /// does not replace 20.
        /// </summary>
        public static ushort Min<T>(this List<T> list, Func<T, int, ushort> select)
        {
            ushort val = ushort.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { ushort queryVal = select(list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// context0 is passed through untouched on each call; the method never reads or stores it.
        /// </summary>
        public static ushort Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, ushort> select)
        {
            ushort val = ushort.MaxValue; for (int i = 0; i < list.Count; i++)
            { ushort queryVal = select(context0, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val; 
        }

        /// <summary>
        /// One context, the item and its position, passed in that order.
        /// </summary>
        public static ushort Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, ushort> select)
        {
            ushort val = ushort.MaxValue; for (int i = 0; i < list.Count; i++)
            { ushort queryVal = select(context0, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val; 
        }

        /// <summary>
        /// Two contexts ahead of the item; no index is supplied.
        /// </summary>
        public static ushort Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T, ushort> select)
        {
            ushort val = ushort.MaxValue; for (int i = 0; i < list.Count; i++)
            { ushort queryVal = select(context0,context1, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val; 
        }

        /// <summary>
        /// Two contexts, the item and its index, in that order.
        /// </summary>
        public static ushort Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T,int, ushort> select)
        {
            ushort val = ushort.MaxValue; for (int i = 0; i < list.Count; i++)
            { ushort queryVal = select(context0,context1, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val; 
        }

        /// <summary>
        /// Three contexts and the item; the result is still ushort.MaxValue for an empty list.
        /// </summary>
        public static ushort Min<C0,C1,C2, T>(this List<T> list, C0 context0,C1 context1, C2 context2, Func<C0,C1,C2, T, ushort> select)
        {
            ushort val = ushort.MaxValue; for (int i = 0; i < list.Count; i++)
            { ushort queryVal = select(context0,context1, context2, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val; 
        }
        #endregion
        #endregion


        #region int
        #region Min
        /// <summary>
        /// A null list throws NullReferenceException at list.Count on entry; a null selector throws
        /// only when the list has at least one item, because an empty list never calls it.
        /// </summary>
        public static int Min<T>(this List<T> list, Func<T, int> select)
        {
            // int.MaxValue doubles as the empty-list result, so a list whose every result is
            // int.MaxValue returns the same value as an empty list.
            int val = int.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { int queryVal = select(list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Since the result and the index are both int, the indexed selector is Func&lt;T, int,
        /// int&gt;; a one-parameter lambda binds to the Func&lt;T, int&gt; overload instead, by
        /// parameter count.
        /// </summary>
        public static int Min<T>(this List<T> list, Func<T, int, int> select)
        {
            int val = int.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { int queryVal = select(list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Single-context int form; selected values -3, 8, -7 move the accumulator int.MaxValue,
        /// -3, -7.
        /// </summary>
        public static int Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int> select)
        {
            int val = int.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { int queryVal = select(context0, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context, the item and its index, in that order.
        /// </summary>
        public static int Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, int> select)
        {
            int val = int.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { int queryVal = select(context0, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts ahead of the item; no index.
        /// </summary>
        public static int Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T, int> select)
        {
            int val = int.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { int queryVal = select(context0,context1, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts, the item and its position.
        /// </summary>
        public static int Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T,int, int> select)
        {
            int val = int.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { int queryVal = select(context0,context1, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Three contexts and the item; each call passes the same three values.
        /// </summary>
        public static int Min<C0,C1,C2, T>(this List<T> list, C0 context0,C1 context1, C2 context2, Func<C0,C1,C2, T, int> select)
        {
            int val = int.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { int queryVal = select(context0,context1, context2, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }
        #endregion
        #endregion


        #region uint
        #region Min
        /// <summary>
        /// Comparison is unsigned: 4000000000u is still below the 4294967295 seed, and a 0u result
        /// cannot be replaced later.
        /// </summary>
        public static uint Min<T>(this List<T> list, Func<T, uint> select)
        {
            uint val = uint.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { uint queryVal = select(list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// The loop index is a signed int, but it reaches the selector unchanged as the item's
        /// position.
        /// </summary>
        public static uint Min<T>(this List<T> list, Func<T, int, uint> select)
        {
            uint val = uint.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { uint queryVal = select(list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context and the item per call.
        /// </summary>
        public static uint Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, uint> select)
        {
            uint val = uint.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { uint queryVal = select(context0, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context, the item and its position.
        /// </summary>
        public static uint Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, uint> select)
        {
            uint val = uint.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { uint queryVal = select(context0, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts ahead of the item; no index.
        /// </summary>
        public static uint Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T, uint> select)
        {
            uint val = uint.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { uint queryVal = select(context0,context1, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts, the item and its index.
        /// </summary>
        public static uint Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T,int, uint> select)
        {
            uint val = uint.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { uint queryVal = select(context0,context1, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Three contexts and the item, with uint.MaxValue returned for an empty list.
        /// </summary>
        public static uint Min<C0,C1,C2, T>(this List<T> list, C0 context0,C1 context1, C2 context2, Func<C0,C1,C2, T, uint> select)
        {
            uint val = uint.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { uint queryVal = select(context0,context1, context2, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }
        #endregion
        #endregion


        #region long
        #region Min
        /// <summary>
        /// long.MaxValue seeds the accumulator; results such as long.MinValue replace it normally,
        /// since the method only compares and never adds.
        /// </summary>
        public static long Min<T>(this List<T> list, Func<T, long> select)
        {
            long val = long.MaxValue; for (int i = 0; i < list.Count; i++)
            { long queryVal = select(list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// The index is int even though results are long; the loop variable is passed as is.
        /// </summary>
        public static long Min<T>(this List<T> list, Func<T, int, long> select)
        {
            long val = long.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { long queryVal = select(list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context and the item per call.
        /// </summary>
        public static long Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, long> select)
        {
            long val = long.MaxValue; for (int i = 0; i < list.Count; i++)
            { long queryVal = select(context0, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context, the item and its position.
        /// </summary>
        public static long Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, long> select)
        {
            long val = long.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { long queryVal = select(context0, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts ahead of the item.
        /// </summary>
        public static long Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T, long> select)
        {
            long val = long.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { long queryVal = select(context0,context1, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts, the item and its index.
        /// </summary>
        public static long Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T,int, long> select)
        {
            long val = long.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { long queryVal = select(context0,context1, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Three contexts and the item; the seed is also the empty-list result.
        /// </summary>
        public static long Min<C0,C1,C2, T>(this List<T> list, C0 context0,C1 context1, C2 context2, Func<C0,C1,C2, T, long> select)
        {
            long val = long.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { long queryVal = select(context0,context1, context2, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }
        #endregion
        #endregion


        #region ulong
        #region Min
        /// <summary>
        /// The seed is ulong.MaxValue, 18446744073709551615, and comparison is unsigned, so a 0
        /// result is final.
        /// </summary>
        public static ulong Min<T>(this List<T> list, Func<T, ulong> select)
        {
            ulong val = ulong.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { ulong queryVal = select(list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Indexed ulong form; the selector receives the item and its position.
        /// </summary>
        public static ulong Min<T>(this List<T> list, Func<T, int, ulong> select)
        {
            ulong val = ulong.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { ulong queryVal = select(list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context and the item.
        /// </summary>
        public static ulong Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, ulong> select)
        {
            ulong val = ulong.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { ulong queryVal = select(context0, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context, the item and its index.
        /// </summary>
        public static ulong Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, ulong> select)
        {
            ulong val = ulong.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { ulong queryVal = select(context0, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts ahead of the item.
        /// </summary>
        public static ulong Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T, ulong> select)
        {
            ulong val = ulong.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { ulong queryVal = select(context0,context1, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts, the item and its position.
        /// </summary>
        public static ulong Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T,int, ulong> select)
        {
            ulong val = ulong.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { ulong queryVal = select(context0,context1, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Three contexts and the item; every item is visited regardless of earlier results.
        /// </summary>
        public static ulong Min<C0,C1,C2, T>(this List<T> list, C0 context0,C1 context1, C2 context2, Func<C0,C1,C2, T, ulong> select)
        {
            ulong val = ulong.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { ulong queryVal = select(context0,context1, context2, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }
        #endregion
        #endregion


        #region float
        #region Min
        /// <summary>
        /// Float overloads test queryVal &lt; val directly. Any comparison with NaN is false, so
        /// NaN results are skipped: 3.5, NaN, 1.25 give 1.25, and a list whose only results are NaN
        /// returns float.MaxValue.
        /// </summary>
        public static float Min<T>(this List<T> list, Func<T, float> select)
        {
            // float.MaxValue is the largest finite float, not PositiveInfinity; if every result is
            // +Infinity the method returns float.MaxValue, since Infinity < MaxValue is false.
            float val = float.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { float queryVal = select(list[i]); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Indexed float form; NaN results at any index are passed over as in the plain form.
        /// </summary>
        public static float Min<T>(this List<T> list, Func<T, int, float> select)
        {
            float val = float.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { float queryVal = select(list[i],i); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context and the item; comparison follows the same NaN rule.
        /// </summary>
        public static float Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, float> select)
        {
            float val = float.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { float queryVal = select(context0, list[i]); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context, the item and its position.
        /// </summary>
        public static float Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, float> select)
        {
            float val = float.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { float queryVal = select(context0, list[i],i); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts ahead of the item.
        /// </summary>
        public static float Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T, float> select)
        {
            float val = float.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { float queryVal = select(context0,context1, list[i]); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts, the item and its index.
        /// </summary>
        public static float Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T,int, float> select)
        {
            float val = float.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { float queryVal = select(context0,context1, list[i],i); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Three contexts and the item, returning float.MaxValue when nothing is selected.
        /// </summary>
        public static float Min<C0,C1,C2, T>(this List<T> list, C0 context0,C1 context1, C2 context2, Func<C0,C1,C2, T, float> select)
        {
            float val = float.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { float queryVal = select(context0,context1, context2, list[i]); if (queryVal < val) val = queryVal; }
            return val;
        }
        #endregion
        #endregion


        #region double
        #region Min
        /// <summary>
        /// Same &lt; test as float: NaN results never win, NegativeInfinity replaces any finite
        /// value, and -0.0 and 0.0 compare equal, so whichever comes first is the one returned.
        /// </summary>
        public static double Min<T>(this List<T> list, Func<T, double> select)
        {
            // double.MaxValue is finite, so all-+Infinity results return double.MaxValue rather
            // than Infinity.
            double val = double.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { double queryVal = select(list[i]); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Indexed double form; the selector gets the item and its position.
        /// </summary>
        public static double Min<T>(this List<T> list, Func<T, int, double> select)
        {
            double val = double.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { double queryVal = select(list[i],i); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context and the item.
        /// </summary>
        public static double Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, double> select)
        {
            double val = double.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { double queryVal = select(context0, list[i]); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context, the item and its index.
        /// </summary>
        public static double Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, double> select)
        {
            double val = double.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { double queryVal = select(context0, list[i],i); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts ahead of the item.
        /// </summary>
        public static double Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T, double> select)
        {
            double val = double.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { double queryVal = select(context0,context1, list[i]); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts, the item and its position.
        /// </summary>
        public static double Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T,int, double> select)
        {
            double val = double.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { double queryVal = select(context0,context1, list[i],i); if (queryVal < val) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Three contexts and the item.
        /// </summary>
        public static double Min<C0,C1,C2, T>(this List<T> list, C0 context0,C1 context1, C2 context2, Func<C0,C1,C2, T, double> select)
        {
            double val = double.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { double queryVal = select(context0,context1, context2, list[i]); if (queryVal < val) val = queryVal; }
            return val;
        }
        #endregion
        #endregion


        #region decimal
        #region Min
        /// <summary>
        /// decimal comparison ignores scale, so for 1.00m followed by 1.0m the later value does not
        /// replace the earlier one and 1.00m, with its two decimal places, is returned.
        /// </summary>
        public static decimal Min<T>(this List<T> list, Func<T, decimal> select)
        {
            // decimal.MaxValue, 79228162514264337593543950335, is returned unchanged for an empty
            // list.
            decimal val = decimal.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { decimal queryVal = select(list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Indexed decimal form; the selector receives the item and its position.
        /// </summary>
        public static decimal Min<T>(this List<T> list, Func<T, int, decimal> select)
        {
            decimal val = decimal.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { decimal queryVal = select(list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context and the item.
        /// </summary>
        public static decimal Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, decimal> select)
        {
            decimal val = decimal.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { decimal queryVal = select(context0, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context, the item and its index.
        /// </summary>
        public static decimal Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, decimal> select)
        {
            decimal val = decimal.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { decimal queryVal = select(context0, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts ahead of the item.
        /// </summary>
        public static decimal Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T, decimal> select)
        {
            decimal val = decimal.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { decimal queryVal = select(context0,context1, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts, the item and its position.
        /// </summary>
        public static decimal Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T,int, decimal> select)
        {
            decimal val = decimal.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { decimal queryVal = select(context0,context1, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Three contexts and the item.
        /// </summary>
        public static decimal Min<C0,C1,C2, T>(this List<T> list, C0 context0,C1 context1, C2 context2, Func<C0,C1,C2, T, decimal> select)
        {
            decimal val = decimal.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { decimal queryVal = select(context0,context1, context2, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }
        #endregion
        #endregion


        #region char
        #region Min
        /// <summary>
        /// chars compare by UTF-16 code unit value with no culture or case rules, so results 'b',
        /// 'A', 'a' give 'A' (65) ahead of 'a' (97).
        /// </summary>
        public static char Min<T>(this List<T> list, Func<T, char> select)
        {
            char val = char.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { char queryVal = select(list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Indexed char form; the selector receives the item and its position.
        /// </summary>
        public static char Min<T>(this List<T> list, Func<T, int, char> select)
        {
            char val = char.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { char queryVal = select(list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context and the item.
        /// </summary>
        public static char Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, char> select)
        {
            char val = char.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { char queryVal = select(context0, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// One context, the item and its index.
        /// </summary>
        public static char Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, char> select)
        {
            char val = char.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { char queryVal = select(context0, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts ahead of the item; no index.
        /// </summary>
        public static char Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T, char> select)
        {
            char val = char.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { char queryVal = select(context0,context1, list[i]); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }

        /// <summary>
        /// Two contexts, the item and its position; like every overload here, it returns the seed
        /// when the list has no items.
        /// </summary>
        public static char Min<C0,C1, T>(this List<T> list, C0 context0,C1 context1, Func<C0,C1, T,int, char> select)
        {
            char val = char.MaxValue;
            for (int i = 0; i < list.Count; i++)
            { char queryVal = select(context0,context1, list[i],i); if (!(queryVal >= val)) val = queryVal; }
            return val;
        }
        #endregion
        #endregion
    }
}
