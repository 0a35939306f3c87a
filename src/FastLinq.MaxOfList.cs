/*
 * Finds the largest value in a sequence, either from an ArrayTransform or from a List<T> whose
 * elements a selector turns into a number or char. ArrayTransform elements are reached indirectly:
 * each position in the transform's range is looked up in the shared static _tmpIndexes buffer, and
 * the result is used as an index into transform.Data. Every overload seeds a running maximum with
 * its result type's MinValue and replaces it only when a later value is strictly greater, so an
 * empty source returns MinValue instead of throwing. The List overloads can pass up to three
 * context values, and optionally the element index, to the selector on every call.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        /// <summary>
        /// Returns the largest sbyte among the elements the transform selects. For an empty range,
        /// where StartIndex equals OnePastLastIndex, the loop never runs and sbyte.MinValue (-128)
        /// is returned, which is the same result as a selection whose largest element really is
        /// -128.
        /// </summary>
        public static sbyte Max(this ArrayTransform<sbyte> transform)
        {
            // Return is called before Data, the index bounds and _tmpIndexes are read. The loop
            // therefore depends on those values still describing the selected elements after
            // Return has run.
            transform.Return();
            // Seeding with the smallest value the type can hold means the first element either
            // replaces the seed or equals it, so the first element needs no special case.
            sbyte max = sbyte.MinValue;

            var data = transform.Data;
            // ti counts positions in the shared index buffer, not in Data. The range is half-open:
            // StartIndex 2 and OnePastLastIndex 5 visit ti = 2, 3 and 4.
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                // Buffer entries need not be ascending or distinct. If entries 2..4 hold {7, 0,
                // 7}, Data[7] is compared twice and Data[0] once, and any Data position not listed
                // is never looked at. Each di must lie within Data.
                int di = _tmpIndexes[ti];
                // The strict greater-than keeps the earlier of two equal values. For integral
                // types this cannot be seen in the result, but it does matter for decimal.
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// byte.MinValue is 0, so an empty selection and a selection of only zeros both return 0
        /// and cannot be told apart by the result.
        /// </summary>
        public static byte Max(this ArrayTransform<byte> transform)
        {
            transform.Return();
            byte max = byte.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// Only the indexed elements count. With Data = {-5, 3, -9} and indexes {2, 0}, the method
        /// compares -9 and -5 and returns -5, even though 3 is in Data.
        /// </summary>
        public static short Max(this ArrayTransform<short> transform)
        {
            transform.Return();
            short max = short.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// Comparisons are unsigned, so 65535 beats every other ushort. An empty selection returns
        /// 0, as in the byte overload.
        /// </summary>
        public static ushort Max(this ArrayTransform<ushort> transform)
        {
            transform.Return();
            ushort max = ushort.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// A selection of {-10, -3} returns -3. An empty one returns int.MinValue (-2147483648), so
        /// emptiness has to be checked on the range itself, not inferred from the result.
        /// </summary>
        public static int Max(this ArrayTransform<int> transform)
        {
            transform.Return();
            int max = int.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// Trace with Data = {4, 9, 9} and indexes {2, 1, 0}: max goes from 0 to 9 at Data[2], the
        /// equal 9 at Data[1] fails the strict test, and 4 is smaller, so 9 is returned.
        /// </summary>
        public static uint Max(this ArrayTransform<uint> transform)
        {
            transform.Return();
            uint max = uint.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// The long scan only reads Data and the index buffer and writes nothing back, so calling
        /// it leaves the selected elements unchanged.
        /// </summary>
        public static long Max(this ArrayTransform<long> transform)
        {
            transform.Return();
            long max = long.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// For the unsigned overloads the seed 0 is also the smallest possible element, so on a
        /// non-empty selection the result is always one of the actual elements.
        /// </summary>
        public static ulong Max(this ArrayTransform<ulong> transform)
        {
            transform.Return();
            ulong max = ulong.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// float.MinValue is the most negative finite float (about -3.4e38), not negative infinity.
        /// A selection holding only float.NegativeInfinity therefore returns float.MinValue. A NaN
        /// element makes the &gt; test false, so it never becomes the result.
        /// </summary>
        public static float Max(this ArrayTransform<float> transform)
        {
            transform.Return();
            float max = float.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// Seeded with double.MinValue (about -1.8e308); infinities and NaN behave as in the float
        /// overload.
        /// </summary>
        public static double Max(this ArrayTransform<double> transform)
        {
            transform.Return();
            double max = double.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// decimal equality ignores scale. If 1.0m is visited before 1.00m, the strict &gt; keeps
        /// 1.0m, so the returned value carries the scale of the first maximal element in buffer
        /// order.
        /// </summary>
        public static decimal Max(this ArrayTransform<decimal> transform)
        {
            transform.Return();
            decimal max = decimal.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// chars compare by UTF-16 code unit, so 'a' (97) beats 'Z' (90). char.MinValue, '\0', is
        /// the result for an empty selection.
        /// </summary>
        public static char Max(this ArrayTransform<char> transform)
        {
            transform.Return();
            char max = char.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                if (data[di] > max)
                    max = data[di];
            }

            return max;
        }

        /// <summary>
        /// The only ArrayTransform overload here that maps elements. select runs on Data[di] for
        /// each visited buffer position, in buffer order. On an empty range it is never called, so
        /// a null select throws only once there is something to visit.
        /// </summary>
        public static sbyte Max<T>(this ArrayTransform<T> transform, Func<T, sbyte> select)
        {
            transform.Return();
            sbyte max = sbyte.MinValue;

            var data = transform.Data;
            for (int ti = transform.StartIndex; ti < transform.OnePastLastIndex; ti++)
            {
                int di = _tmpIndexes[ti];
                // The result is kept in a local so select runs once per visit; a repeated index
                // still calls select again for the same data element.
                var newVal = select(data[di]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Indexes the list directly from 0 to Count - 1, with no ArrayTransform involved. The
        /// three context values are passed unchanged as the first arguments of every select call,
        /// so the selector receives them as ordinary parameters.
        /// </summary>
        public static ushort Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ushort> select)
        {
            ushort max = ushort.MinValue;

            // Count is read again before each step, and an empty list skips the loop and returns
            // ushort.MinValue, 0.
            for (int i = 0; i < list.Count; i++)
            {
                // Storing newVal means select is called exactly once per element; comparing and
                // then assigning select(...) directly would call it twice.
                var newVal = select(context0, context1, context2, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// With elements {"ab", "abcd", ""} and select = s =&gt; s.Length, this returns 4. A null
        /// list fails with NullReferenceException at list.Count, because nothing checks it first.
        /// </summary>
        public static int Max<T>(this List<T> list, Func<T, int> select)
        {
            int max = int.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// The second selector argument is the element's position, starting at 0. Values {5, 1, 7}
        /// with (v, i) =&gt; v - 2 * i give 5, -1 and 3, so the result is 5.
        /// </summary>
        public static int Max<T>(this List<T> list, Func<T, int, int> select)
        {
            int max = int.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// context0 comes first on each call. List {3, 8} with context 10 and (c, v) =&gt; c - v
        /// gives 7 and 2, so the result is 7.
        /// </summary>
        public static int Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int> select)
        {
            int max = int.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// The selector gets the context, the element and its index. List {4, 4} with context 1 and
        /// (c, v, i) =&gt; v + c * i gives 4 and 5, so the result is 5.
        /// </summary>
        public static int Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, int> select)
        {
            int max = int.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// The two contexts come before the element, in parameter order; the scan is the same
        /// single forward pass.
        /// </summary>
        public static int Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int> select)
        {
            int max = int.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Like the two-context form, with the element's index added as the last selector argument.
        /// </summary>
        public static int Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, int> select)
        {
            int max = int.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Three contexts and no index; an empty list returns int.MinValue without calling select.
        /// </summary>
        public static int Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, int> select)
        {
            int max = int.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, context2, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Unsigned seed 0: a selector that returns 0 for every element gives the same 0 as an
        /// empty list.
        /// </summary>
        public static uint Max<T>(this List<T> list, Func<T, uint> select)
        {
            uint max = uint.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// The index makes position-based results possible: (v, i) =&gt; (uint)i over three
        /// elements gives 0, 1 and 2, so the result is 2.
        /// </summary>
        public static uint Max<T>(this List<T> list, Func<T, int, uint> select)
        {
            uint max = uint.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static uint Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, uint> select)
        {
            uint max = uint.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static uint Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, uint> select)
        {
            uint max = uint.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static uint Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, uint> select)
        {
            uint max = uint.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static uint Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, uint> select)
        {
            uint max = uint.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Three-context uint form; results are compared as unsigned, so a selector that casts -1
        /// to uint yields 4294967295, and that value wins.
        /// </summary>
        public static uint Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, uint> select)
        {
            uint max = uint.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, context2, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// If the selector can itself return long.MinValue, that result cannot be told apart from
        /// an empty list.
        /// </summary>
        public static long Max<T>(this List<T> list, Func<T, long> select)
        {
            long max = long.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static long Max<T>(this List<T> list, Func<T, int, long> select)
        {
            long max = long.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static long Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, long> select)
        {
            long max = long.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Context and index reach select in that order; with context 100, (c, v, i) =&gt; c * i
        /// over two elements gives 0 and 100, so the result is 100.
        /// </summary>
        public static long Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, long> select)
        {
            long max = long.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static long Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, long> select)
        {
            long max = long.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static long Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, long> select)
        {
            long max = long.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static long Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, long> select)
        {
            long max = long.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, context2, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// The ulong seed 0 is the type's lowest value, so for a non-empty list the result always
        /// equals one of the selector's outputs.
        /// </summary>
        public static ulong Max<T>(this List<T> list, Func<T, ulong> select)
        {
            ulong max = ulong.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static ulong Max<T>(this List<T> list, Func<T, int, ulong> select)
        {
            ulong max = ulong.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static ulong Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, ulong> select)
        {
            ulong max = ulong.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static ulong Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, ulong> select)
        {
            ulong max = ulong.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static ulong Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, ulong> select)
        {
            ulong max = ulong.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static ulong Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, ulong> select)
        {
            ulong max = ulong.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static ulong Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ulong> select)
        {
            ulong max = ulong.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, context2, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Same seed as the float ArrayTransform overload. Selector results {NaN, 2.5f, NaN} return
        /// 2.5f; all NaN return float.MinValue, because NaN never passes the &gt; test.
        /// </summary>
        public static float Max<T>(this List<T> list, Func<T, float> select)
        {
            float max = float.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// The index argument starts at 0 and rises by one per element, matching list order.
        /// </summary>
        public static float Max<T>(this List<T> list, Func<T, int, float> select)
        {
            float max = float.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static float Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, float> select)
        {
            float max = float.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static float Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, float> select)
        {
            float max = float.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static float Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, float> select)
        {
            float max = float.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static float Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, float> select)
        {
            float max = float.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static float Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, float> select)
        {
            float max = float.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, context2, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Seeded with double.MinValue; a single-element list returns that element's selected value
        /// unless it is NaN or below double.MinValue, that is, negative infinity.
        /// </summary>
        public static double Max<T>(this List<T> list, Func<T, double> select)
        {
            double max = double.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static double Max<T>(this List<T> list, Func<T, int, double> select)
        {
            double max = double.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static double Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, double> select)
        {
            double max = double.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static double Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, double> select)
        {
            double max = double.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static double Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, double> select)
        {
            double max = double.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Two contexts, then the element, then its index: select(context0, context1, list[i], i).
        /// </summary>
        public static double Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, double> select)
        {
            double max = double.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static double Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, double> select)
        {
            double max = double.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, context2, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Selector results 2.50m and then 2.5m return 2.50m, because the later equal value fails
        /// the strict test and keeps the earlier scale.
        /// </summary>
        public static decimal Max<T>(this List<T> list, Func<T, decimal> select)
        {
            decimal max = decimal.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static decimal Max<T>(this List<T> list, Func<T, int, decimal> select)
        {
            decimal max = decimal.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static decimal Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, decimal> select)
        {
            decimal max = decimal.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static decimal Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, decimal> select)
        {
            decimal max = decimal.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static decimal Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, decimal> select)
        {
            decimal max = decimal.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static decimal Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, decimal> select)
        {
            decimal max = decimal.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Three-context decimal form; an empty list returns decimal.MinValue, the most negative
        /// decimal, without calling select.
        /// </summary>
        public static decimal Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, decimal> select)
        {
            decimal max = decimal.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, context2, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// The selected chars compare by code unit, so a selector returning the first letter of
        /// {"apple", "Zoo"} gives 'a' over 'Z'.
        /// </summary>
        public static char Max<T>(this List<T> list, Func<T, char> select)
        {
            char max = char.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static char Max<T>(this List<T> list, Func<T, int, char> select)
        {
            char max = char.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static char Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, char> select)
        {
            char max = char.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Context and index both reach select; with no elements the loop does not run and '\0' is
        /// returned.
        /// </summary>
        public static char Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, char> select)
        {
            char max = char.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static char Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, char> select)
        {
            char max = char.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        public static char Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, char> select)
        {
            char max = char.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, list[i], i);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }

        /// <summary>
        /// Three contexts, then the element, with no index; select is called once per element in
        /// list order, and the first of equal maxima is kept.
        /// </summary>
        public static char Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, char> select)
        {
            char max = char.MinValue;

            for (int i = 0; i < list.Count; i++)
            {
                var newVal = select(context0, context1, context2, list[i]);
                if (newVal > max)
                    max = newVal;
            }

            return max;
        }
    }
}
