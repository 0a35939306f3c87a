/*
 * Computes minimums of projected values over a borrowed ArrayTransform buffer, and fills such
 * buffers from lists and from projected arrays. Each Select borrows a buffer sized to its source,
 * writes each element or projected value into Data starting at BorrowStartIndex, and records that
 * Data position in the shared static _tmpIndexes table starting at StartIndex. Each Min calls
 * Return on the transform, then walks _tmpIndexes from StartIndex to OnePastLastIndex. At each
 * step it reads Data at the recorded position, projects the value, and keeps the smallest result,
 * starting from the result type's MaxValue. Because every call shares the one _tmpIndexes table,
 * the entries a Select writes must still be in place when the matching Min reads them.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        /// <summary>
        /// Smallest projected value over the slots from StartIndex up to, but not including,
        /// OnePastLastIndex. An empty range returns long.MaxValue rather than throwing, so an empty
        /// range looks the same as one whose smallest value really is long.MaxValue.
        /// </summary>
        public static long Min<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, long> select)
        {
            // Return runs before the scan, yet the loop below still reads Data, StartIndex,
            // OnePastLastIndex and the shared index entries through transform. Those reads
            // therefore depend on what they still hold after this call, and moving the call after
            // the loop changes the order in which the two happen.
            transform.Return();
            // Seeding with the largest long means the first selected value is never smaller than
            // the seed, so it always replaces it unless it equals long.MaxValue.
            long min = long.MaxValue;
            // Data is read into a local once. The numbers in _tmpIndexes are absolute positions in
            // this array, not offsets from StartIndex or BorrowStartIndex.
            var data = transform.Data;

            // Only the Data cells named by _tmpIndexes over the range are visited, in index-table
            // order. Other cells of the borrowed buffer are never read.
            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                // The index table maps a logical slot to a position in the borrowed Data array.
                // These entries must still be the ones written for this transform, because
                // _tmpIndexes is static and every method here reads or writes it.
                var at = _tmpIndexes[i];
                // The int handed to select is at, the position inside Data, not a zero-based
                // count. Example: with BorrowStartIndex 10, the first element is seen as 10.
                var v = select(context0, context1, data[at], at);
                // Strict less-than keeps the earlier value on ties. Only the value is returned, so
                // which tied element won does not matter.
                if (v < min) min = v;
            }

            // Worked example with selected values 7, -3, -3, 12: min starts at long.MaxValue,
            // becomes 7, then -3, stays -3 on the tie and on 12, so -3 is returned. There is no
            // early exit, and select runs once for every slot in the range.
            return min;
        }

        /// <summary>
        /// Same scan with three context values. This overload's selector gets no index.
        /// </summary>
        public static long Min<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, long> select)
        {
            // Every Min overload keeps the same order: Return, seed, then scan. Only the
            // selector's parameters and the result type differ between them.
            transform.Return();
            long min = long.MaxValue;
            var data = transform.Data;

            // When StartIndex equals or exceeds OnePastLastIndex the loop body never runs, so
            // select is never invoked. A null select then raises no exception and the seed is
            // returned.
            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // The three contexts reach select in the order context0, context1, context2, then
                // the element.
                var v = select(context0, context1, context2, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// ulong minimum. An empty range returns ulong.MaxValue.
        /// </summary>
        public static ulong Min<T>(this ArrayTransform<T> transform, Func<T, ulong> select)
        {
            transform.Return();
            // ulong has no values below zero. With values 9, 0, 4, min drops to 0 on the second
            // element and the third cannot lower it, though select is still called for it.
            ulong min = ulong.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // This selector takes only the element. The overload below adds the Data position
                // as a second argument.
                var v = select(data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// The int passed to select is the Data position at, as in the long overload.
        /// </summary>
        public static ulong Min<T>(this ArrayTransform<T> transform, Func<T, int, ulong> select)
        {
            transform.Return();
            ulong min = ulong.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // at comes from _tmpIndexes, not from i. Example: with StartIndex 3 and
                // BorrowStartIndex 10 as filled by Select, loop slot i = 3 passes at = 10 for the
                // first element.
                var v = select(data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// context0 is handed, unchanged, as the first argument of every selector call, in
        /// index-table order.
        /// </summary>
        public static ulong Min<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, ulong> select)
        {
            transform.Return();
            ulong min = ulong.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Arguments are passed by value. If C0 is a value type, each call gets its own
                // copy, so a change select makes to its context0 parameter does not carry over to
                // the next element.
                var v = select(context0, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// Same as the one-context form above, except the selector also receives the Data position
        /// at as its last argument.
        /// </summary>
        public static ulong Min<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, ulong> select)
        {
            transform.Return();
            ulong min = ulong.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // The argument order is context0, element, at. A selector written for a different
                // order will not compile against this overload.
                var v = select(context0, data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// Two-context ulong minimum with no index argument. An empty range returns ulong.MaxValue
        /// without calling select.
        /// </summary>
        public static ulong Min<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, ulong> select)
        {
            transform.Return();
            ulong min = ulong.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                var v = select(context0, context1, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// Passes context0, context1, the element and the Data position at, in that order, to every
        /// call.
        /// </summary>
        public static ulong Min<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, ulong> select)
        {
            transform.Return();
            ulong min = ulong.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // With values 6 and 2 at positions 10 and 11, select sees at = 10 and then at =
                // 11, and the result is 2.
                var v = select(context0, context1, data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// Like every three-context overload in this file, the selector gets no position argument.
        /// </summary>
        public static ulong Min<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ulong> select)
        {
            transform.Return();
            ulong min = ulong.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                var v = select(context0, context1, context2, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// The float minimum is seeded with float.MaxValue, not PositiveInfinity. If the range is
        /// empty or every value is +Infinity, the result is float.MaxValue.
        /// </summary>
        public static float Min<T>(this ArrayTransform<T> transform, Func<T, float> select)
        {
            transform.Return();
            // Any finite value, or -Infinity, replaces the seed. Example: values 3.5, +Infinity,
            // -2 give 3.5, leave it unchanged, then give -2.
            float min = float.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                var v = select(data[at]);
                // A NaN value fails v < min, so NaN is never taken as the minimum. A range holding
                // only NaN returns float.MaxValue.
                if (v < min) min = v;
            }

            // -0.0f and 0.0f compare equal, so whichever comes first in index-table order is
            // returned. The sequence 0, -0 yields 0, while -0, 0 yields -0.
            return min;
        }

        public static float Min<T>(this ArrayTransform<T> transform, Func<T, int, float> select)
        {
            transform.Return();
            float min = float.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // The selector gets the Data position at as an int while producing a float,
                // matching the indexed overloads of the other result types.
                var v = select(data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static float Min<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, float> select)
        {
            transform.Return();
            float min = float.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // One context plus the element. NaN results from this selector are skipped by the
                // same less-than test.
                var v = select(context0, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        public static float Min<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, float> select)
        {
            transform.Return();
            float min = float.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Arguments reach select as context0, element, at.
                var v = select(context0, data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static float Min<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, float> select)
        {
            transform.Return();
            float min = float.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Two contexts and the element, with no position argument.
                var v = select(context0, context1, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        public static float Min<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, float> select)
        {
            transform.Return();
            float min = float.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Arguments reach select as context0, context1, element, at.
                var v = select(context0, context1, data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static float Min<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, float> select)
        {
            transform.Return();
            float min = float.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Three contexts and the element, with no position. An empty range returns
                // float.MaxValue.
                var v = select(context0, context1, context2, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// Double counterpart with the same rules: an empty range, all +Infinity or all NaN gives
        /// double.MaxValue.
        /// </summary>
        public static double Min<T>(this ArrayTransform<T> transform, Func<T, double> select)
        {
            transform.Return();
            // A selected +Infinity never replaces this seed, but 1e308 does, because it is below
            // double.MaxValue. Example: values +Infinity, 1e308 give 1e308.
            double min = double.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                var v = select(data[at]);
                // NaN never passes the less-than test and is skipped.
                if (v < min) min = v;
            }

            // Signed zeros behave as in the float form: 0 and -0 are equal, so the one met first
            // is kept.
            return min;
        }

        public static double Min<T>(this ArrayTransform<T> transform, Func<T, int, double> select)
        {
            transform.Return();
            double min = double.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // The Data position at is passed with the element. Example: with BorrowStartIndex
                // 4, the first element is seen with 4.
                var v = select(data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static double Min<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, double> select)
        {
            transform.Return();
            double min = double.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // One context and the element, with no position argument.
                var v = select(context0, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        public static double Min<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, double> select)
        {
            transform.Return();
            double min = double.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Arguments reach select as context0, element, at.
                var v = select(context0, data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static double Min<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, double> select)
        {
            transform.Return();
            double min = double.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Two contexts and the element. NaN results are skipped here as in the
                // single-argument double form.
                var v = select(context0, context1, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        public static double Min<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, double> select)
        {
            transform.Return();
            double min = double.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Arguments reach select as context0, context1, element, at.
                var v = select(context0, context1, data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static double Min<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, double> select)
        {
            transform.Return();
            double min = double.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Three contexts and the element, with no position. An empty range returns
                // double.MaxValue.
                var v = select(context0, context1, context2, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// Decimal has no NaN or infinity, so decimal.MaxValue comes back only for an empty range
        /// or when it really is the smallest value.
        /// </summary>
        public static decimal Min<T>(this ArrayTransform<T> transform, Func<T, decimal> select)
        {
            transform.Return();
            decimal min = decimal.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                var v = select(data[at]);
                // Decimal comparison ignores scale, so 1.0m and 1.00m are equal. The strict
                // less-than keeps the first one seen, and its scale is what the result carries.
                if (v < min) min = v;
            }

            // Example: values 2.50m, -1m, 0m give -1m. The seed decimal.MaxValue is replaced by
            // 2.50m, then by -1m, and 0m does not lower it.
            return min;
        }

        public static decimal Min<T>(this ArrayTransform<T> transform, Func<T, int, decimal> select)
        {
            transform.Return();
            decimal min = decimal.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // The Data position at is passed with the element, as in the other indexed
                // overloads.
                var v = select(data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static decimal Min<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, decimal> select)
        {
            transform.Return();
            decimal min = decimal.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // One context and the element, with no position argument.
                var v = select(context0, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        public static decimal Min<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, decimal> select)
        {
            transform.Return();
            decimal min = decimal.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Arguments reach select as context0, element, at.
                var v = select(context0, data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static decimal Min<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, decimal> select)
        {
            transform.Return();
            decimal min = decimal.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Two contexts and the element, with no position argument.
                var v = select(context0, context1, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        public static decimal Min<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, decimal> select)
        {
            transform.Return();
            decimal min = decimal.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Arguments reach select as context0, context1, element, at.
                var v = select(context0, context1, data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static decimal Min<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, decimal> select)
        {
            transform.Return();
            decimal min = decimal.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Three contexts and the element, with no position. An empty range returns
                // decimal.MaxValue.
                var v = select(context0, context1, context2, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// Chars compare by UTF-16 code unit. An empty range returns char.MaxValue.
        /// </summary>
        public static char Min<T>(this ArrayTransform<T> transform, Func<T, char> select)
        {
            transform.Return();
            char min = char.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                var v = select(data[at]);
                // The comparison is numeric, not culture-aware. 'Z' (0x5A) is below 'a' (0x61), so
                // the values 'a', 'Z' give 'Z'.
                if (v < min) min = v;
            }

            return min;
        }

        public static char Min<T>(this ArrayTransform<T> transform, Func<T, int, char> select)
        {
            transform.Return();
            char min = char.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // The Data position at is passed with the element, as in the other indexed
                // overloads.
                var v = select(data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static char Min<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, char> select)
        {
            transform.Return();
            char min = char.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // One context and the element, with no position argument.
                var v = select(context0, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        public static char Min<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, char> select)
        {
            transform.Return();
            char min = char.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Arguments reach select as context0, element, at.
                var v = select(context0, data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static char Min<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, char> select)
        {
            transform.Return();
            char min = char.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Two contexts and the element, with no position argument.
                var v = select(context0, context1, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        public static char Min<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, char> select)
        {
            transform.Return();
            char min = char.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Arguments reach select as context0, context1, element, at.
                var v = select(context0, context1, data[at], at);
                if (v < min) min = v;
            }

            return min;
        }

        public static char Min<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, char> select)
        {
            transform.Return();
            char min = char.MaxValue;
            var data = transform.Data;

            for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
            {
                var at = _tmpIndexes[i];
                // Three contexts and the element, with no position. An empty range returns
                // char.MaxValue.
                var v = select(context0, context1, context2, data[at]);
                if (v < min) min = v;
            }

            return min;
        }

        /// <summary>
        /// Copies the list into a borrowed sbyte buffer sized to list.Count and records where each
        /// element landed, so the Min overloads read the values back in list order.
        /// </summary>
        public static ArrayTransform<sbyte> Select(this List<sbyte> list)
        {
            // An empty list borrows with a count of 0 and the loop writes nothing.
            var transform = ArrayTransform<sbyte>.BorrowSByteArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                // Data position for element i. Example: with BorrowStartIndex 10 and StartIndex 3,
                // i = 2 gives at = 12, and 12 is stored in _tmpIndexes[5].
                var at = transform.BorrowStartIndex + i;
                // The index-table slot and the Data position use separate bases, StartIndex and
                // BorrowStartIndex. Swapping them would send Min to the wrong cells.
                _tmpIndexes[transform.StartIndex + i] = at;
                // Each sbyte is copied by value, so later changes to the list do not change Data.
                transform.Data[at] = list[i];
            }
            // This loop fills index slots StartIndex through StartIndex plus Count minus one,
            // while Min visits StartIndex up to OnePastLastIndex. The two agree only when
            // OnePastLastIndex is StartIndex plus the list count.
            return transform;
        }

        public static ArrayTransform<byte> Select(this List<byte> list)
        {
            // list.Count is read before the borrow, so a null list throws NullReferenceException
            // here and no buffer is borrowed.
            var transform = ArrayTransform<byte>.BorrowByteArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                // The index entry is written before the value, but both are done before the next
                // element, so each slot is complete once its iteration ends.
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        public static ArrayTransform<short> Select(this List<short> list)
        {
            // Same copy pattern as the sbyte form, using BorrowShortArray so the buffer matches
            // the element type.
            var transform = ArrayTransform<short>.BorrowShortArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        public static ArrayTransform<ushort> Select(this List<ushort> list)
        {
            // Same copy pattern, using BorrowUShortArray.
            var transform = ArrayTransform<ushort>.BorrowUShortArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        public static ArrayTransform<int> Select(this List<int> list)
        {
            // Example for the list {4, 1, 7} with BorrowStartIndex 0 and StartIndex 0: Data[0..2]
            // become 4, 1, 7 and _tmpIndexes[0..2] become 0, 1, 2.
            var transform = ArrayTransform<int>.BorrowIntArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        public static ArrayTransform<uint> Select(this List<uint> list)
        {
            // Same copy pattern, using BorrowUIntArray.
            var transform = ArrayTransform<uint>.BorrowUIntArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        public static ArrayTransform<long> Select(this List<long> list)
        {
            // Same copy pattern, using BorrowLongArray. The long Min overloads can then scan the
            // result.
            var transform = ArrayTransform<long>.BorrowLongArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        public static ArrayTransform<ulong> Select(this List<ulong> list)
        {
            // Same copy pattern, using BorrowULongArray.
            var transform = ArrayTransform<ulong>.BorrowULongArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        public static ArrayTransform<float> Select(this List<float> list)
        {
            // NaN and infinities are copied as they are. Only the Min comparison decides how they
            // affect a result.
            var transform = ArrayTransform<float>.BorrowFloatArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        public static ArrayTransform<double> Select(this List<double> list)
        {
            // Same copy pattern, using BorrowDoubleArray.
            var transform = ArrayTransform<double>.BorrowDoubleArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        public static ArrayTransform<decimal> Select(this List<decimal> list)
        {
            // Same copy pattern, using BorrowDecimalArray. Each decimal keeps its scale when
            // copied.
            var transform = ArrayTransform<decimal>.BorrowDecimalArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                // Writes through a reference to the Data slot. The stored value is the same as
                // with plain assignment.
                ref var v = ref transform.Data[at];
                v = list[i];
            }
            return transform;
        }

        public static ArrayTransform<bool> Select(this List<bool> list)
        {
            // Bools are copied like the other value types. No Min overload in this file returns
            // bool, so these values are read through a selector that maps them to a comparable
            // type.
            var transform = ArrayTransform<bool>.BorrowBoolArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        public static ArrayTransform<char> Select(this List<char> list)
        {
            // Same copy pattern, using BorrowCharArray.
            var transform = ArrayTransform<char>.BorrowCharArray(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        /// <summary>
        /// Generic copy. For reference types each buffer slot holds the same reference as the list,
        /// so later changes to an element object show through both.
        /// </summary>
        public static ArrayTransform<T> Select<T>(this List<T> list)
        {
            // For value types each slot receives a copy, so a struct element replaced in the list
            // afterwards does not change Data.
            var transform = ArrayTransform<T>.BorrowArray<T>(list.Count);
            for (var i = 0; i < list.Count; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = list[i];
            }
            return transform;
        }

        /// <summary>
        /// Projects each array element through select into a borrowed sbyte buffer, recording
        /// positions the same way the list copies do. An empty array borrows 0 slots and writes
        /// nothing.
        /// </summary>
        public static ArrayTransform<sbyte> Select<T>(this T[] array, Func<T, sbyte> select)
        {
            // array.Length is read for the borrow, so a null array throws NullReferenceException
            // before anything is borrowed. A null select with a non-empty array throws on the
            // first element, after that element's index entry has been written.
            var transform = ArrayTransform<sbyte>.BorrowSByteArray(array.Length);
            for (var i = 0; i < array.Length; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                // select runs once per element, in array order. If it throws partway, the slots
                // already written stay filled and no transform is returned.
                transform.Data[at] = select(array[i]);
            }
            return transform;
        }

        public static ArrayTransform<sbyte> Select<T>(this T[] array, Func<T, int, sbyte> select)
        {
            // Same projection, but the selector also receives the zero-based source position.
            var transform = ArrayTransform<sbyte>.BorrowSByteArray(array.Length);
            for (var i = 0; i < array.Length; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                // The int given to select is i, the source array position starting at 0. The
                // indexed Min overloads pass the Data position at instead, so the same selector
                // sees different numbers in the two places. Example: with BorrowStartIndex 10,
                // Select passes 0 for the first element while Min passes 10.
                transform.Data[at] = select(array[i], i);
            }
            return transform;
        }

        public static ArrayTransform<sbyte> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, sbyte> select)
        {
            // One context and the element. context0 is passed unchanged to every call, in array
            // order.
            var transform = ArrayTransform<sbyte>.BorrowSByteArray(array.Length);
            for (var i = 0; i < array.Length; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = select(context0, array[i]);
            }
            return transform;
        }

        public static ArrayTransform<sbyte> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, sbyte> select)
        {
            var transform = ArrayTransform<sbyte>.BorrowSByteArray(array.Length);
            for (var i = 0; i < array.Length; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                // i starts at 0 and rises by one per element, whatever BorrowStartIndex and
                // StartIndex are.
                transform.Data[at] = select(context0, array[i], i);
            }
            return transform;
        }

        public static ArrayTransform<sbyte> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, sbyte> select)
        {
            var transform = ArrayTransform<sbyte>.BorrowSByteArray(array.Length);
            for (var i = 0; i < array.Length; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                // Two contexts and the element, with no position argument.
                transform.Data[at] = select(context0, context1, array[i]);
            }
            return transform;
        }

        public static ArrayTransform<sbyte> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, sbyte> select)
        {
            var transform = ArrayTransform<sbyte>.BorrowSByteArray(array.Length);
            for (var i = 0; i < array.Length; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                // Arguments reach select as context0, context1, element, i.
                transform.Data[at] = select(context0, context1, array[i], i);
            }
            return transform;
        }

        /// <summary>
        /// The three-context projection passes no index to select.
        /// </summary>
        public static ArrayTransform<sbyte> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, sbyte> select)
        {
            // The element count, not any context, decides the size of the borrow. An empty array
            // returns a transform with nothing written.
            var transform = ArrayTransform<sbyte>.BorrowSByteArray(array.Length);
            for (var i = 0; i < array.Length; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                transform.Data[at] = select(context0, context1, context2, array[i]);
            }
            return transform;
        }

        /// <summary>
        /// Byte counterpart of the sbyte projections, with the same position rules.
        /// </summary>
        public static ArrayTransform<byte> Select<T>(this T[] array, Func<T, byte> select)
        {
            // Uses BorrowByteArray, the same borrow as the List<byte> copy, so both produce
            // ArrayTransform<byte> values laid out the same way.
            var transform = ArrayTransform<byte>.BorrowByteArray(array.Length);
            for (var i = 0; i < array.Length; ++i)
            {
                var at = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = at;
                // select already returns byte, so no conversion happens in this assignment. Any
                // narrowing from a wider value has to happen inside the selector.
                transform.Data[at] = select(array[i]);
            }
            return transform;
        }
    }
}
