/*
 * Sums projected values over arrays, List<T> collections and index-selected array ranges, and
 * returns a total of the same numeric type the selector yields. Most methods start an accumulator
 * at zero and walk the elements in ascending order. Each element goes to select, along with any
 * context values and, in some overloads, an index, and the result is added to the total. The
 * ArrayTransform overloads do not walk Data directly: they call Return() on the transform, then
 * read positions StartIndex up to OnePastLastIndex of the shared static FastLinq._tmpIndexes array
 * and sum the Data elements those entries point at. Empty input yields zero, and no state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        /// <summary>
        /// Accumulates in float, so every addition rounds to single precision: adding 1f to
        /// 16777216f leaves 16777216f, and many small terms after a large one can vanish. The
        /// position handed to select is i, the element's index in the array.
        /// </summary>
        public static float Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, float> select)
        {
            float sum = 0.0F;
            // Reading Length on a null array throws NullReferenceException before select is ever
            // called; an empty array skips the loop and returns 0.
            for (int i = 0; i < array.Length; i++)
            {
                // context0 and context1 are passed unchanged on every call, so select can be a
                // lambda that reads its state from them instead of capturing variables.
                sum += select(context0, context1, array[i], i);
            }
            return sum;
        }

        /// <summary>
        /// The three-context form takes no index argument; select sees only the contexts and the
        /// element, visited from index 0 upward, so the rounding order follows array order.
        /// </summary>
        public static float Sum<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, float> select)
        {
            float sum = 0.0F;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(context0, context1, context2, array[i]);
            }
            return sum;
        }

        /// <summary>
        /// Double accumulator: a NaN from any element makes the total NaN, and once the total
        /// overflows to infinity it stays there unless a later term is the opposite infinity, which
        /// gives NaN.
        /// </summary>
        public static double Sum<T>(this T[] array, Func<T, double> select)
        {
            // The float literal 0.0f converts exactly to the double 0, so the start value is the
            // same as 0.0.
            double sum = 0.0f;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(array[i]);
            }
            return sum;
        }

        /// <summary>
        /// i is the element's position in the array, starting at 0. For {2.5, 4.0} with select (x,
        /// i) =&gt; x * i, the total is 0 * 2.5 + 1 * 4.0 = 4.0.
        /// </summary>
        public static double Sum<T>(this T[] array, Func<T, int, double> select)
        {
            double sum = 0.0f;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(array[i], i);
            }
            return sum;
        }

        /// <summary>
        /// select is invoked only when the array has elements, so an empty array with a null select
        /// returns 0, while a non-empty one throws NullReferenceException at the first call.
        /// </summary>
        public static double Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, double> select)
        {
            double sum = 0.0f;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(context0, array[i]);
            }
            return sum;
        }

        /// <summary>
        /// C0 is inferred from context0 and T from the array's element type, so callers usually
        /// need no explicit type arguments as long as the lambda's parameter types can then be
        /// fixed.
        /// </summary>
        public static double Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int, double> select)
        {
            double sum = 0.0f;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(context0, array[i], i);
            }
            return sum;
        }

        public static double Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, double> select)
        {
            double sum = 0.0f;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(context0, context1, array[i]);
            }
            return sum;
        }

        /// <summary>
        /// select runs exactly once per element, in ascending index order, so any side effects in
        /// it happen Length times and in array order.
        /// </summary>
        public static double Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, double> select)
        {
            double sum = 0.0f;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(context0, context1, array[i], i);
            }
            return sum;
        }

        /// <summary>
        /// Like every three-context overload here, this one passes no index; the contexts reach
        /// select as given, without any null check.
        /// </summary>
        public static double Sum<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, double> select)
        {
            double sum = 0.0f;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(context0, context1, context2, array[i]);
            }
            return sum;
        }

        /// <summary>
        /// Decimal addition is always checked: if the running total leaves decimal's range,
        /// OverflowException is thrown whether or not the code runs in a checked context, unlike
        /// the small integer list overloads.
        /// </summary>
        public static decimal Sum<T>(this T[] array, Func<T, decimal> select)
        {
            // 0.0m is zero with a scale of one decimal place. Decimal addition keeps the larger
            // scale, so summing 1m and 2m returns 3.0m, which equals 3m but prints as "3.0".
            decimal sum = 0.0m;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(array[i]);
            }
            return sum;
        }

        /// <summary>
        /// The decimal index overloads mirror the double ones: i runs from 0 to Length - 1 and is
        /// the array position of the element passed with it.
        /// </summary>
        public static decimal Sum<T>(this T[] array, Func<T, int, decimal> select)
        {
            decimal sum = 0.0m;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(array[i], i);
            }
            return sum;
        }

        public static decimal Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, decimal> select)
        {
            decimal sum = 0.0m;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(context0, array[i]);
            }
            return sum;
        }

        public static decimal Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int, decimal> select)
        {
            decimal sum = 0.0m;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(context0, array[i], i);
            }
            return sum;
        }

        /// <summary>
        /// C0 and C1 are independent types; both values are forwarded to every select call and
        /// never read by the loop itself.
        /// </summary>
        public static decimal Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, decimal> select)
        {
            decimal sum = 0.0m;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(context0, context1, array[i]);
            }
            return sum;
        }

        public static decimal Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, decimal> select)
        {
            decimal sum = 0.0m;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(context0, context1, array[i], i);
            }
            return sum;
        }

        public static decimal Sum<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, decimal> select)
        {
            decimal sum = 0.0m;
            for (int i = 0; i < array.Length; i++)
            {
                sum += select(context0, context1, context2, array[i]);
            }
            return sum;
        }

        /// <summary>
        /// The sbyte result of select is added as int and narrowed back to sbyte on assignment. In
        /// an unchecked context 100 + 100 stores -56; under checked arithmetic the same addition
        /// throws OverflowException.
        /// </summary>
        public static sbyte Sum<T>(this List<T> list, Func<T, sbyte> select)
        {
            sbyte sum = 0;
            // list.Count is re-read on every pass. Items that select appends to the list are
            // therefore also visited and summed, and the List<T> indexer does not detect the
            // change.
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i]);
            }
            return sum;
        }

        /// <summary>
        /// i is the list position, the same value list[i] was read at, from 0 to Count - 1.
        /// </summary>
        public static sbyte Sum<T>(this List<T> list, Func<T, int, sbyte> select)
        {
            sbyte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i], i);
            }
            return sum;
        }

        public static sbyte Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, sbyte> select)
        {
            sbyte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i]);
            }
            return sum;
        }

        public static sbyte Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, sbyte> select)
        {
            sbyte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i], i);
            }
            return sum;
        }

        public static sbyte Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, sbyte> select)
        {
            sbyte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i]);
            }
            return sum;
        }

        public static sbyte Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, sbyte> select)
        {
            sbyte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i], i);
            }
            return sum;
        }

        public static sbyte Sum<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, sbyte> select)
        {
            sbyte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, context2, list[i]);
            }
            return sum;
        }

        /// <summary>
        /// A byte total wraps modulo 256 in an unchecked context: 200 + 100 stores 44. Checked
        /// arithmetic throws OverflowException instead.
        /// </summary>
        public static byte Sum<T>(this List<T> list, Func<T, byte> select)
        {
            byte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i]);
            }
            return sum;
        }

        public static byte Sum<T>(this List<T> list, Func<T, int, byte> select)
        {
            byte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i], i);
            }
            return sum;
        }

        public static byte Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, byte> select)
        {
            byte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i]);
            }
            return sum;
        }

        public static byte Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, byte> select)
        {
            byte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i], i);
            }
            return sum;
        }

        public static byte Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, byte> select)
        {
            byte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i]);
            }
            return sum;
        }

        public static byte Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, byte> select)
        {
            byte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i], i);
            }
            return sum;
        }

        public static byte Sum<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, byte> select)
        {
            byte sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, context2, list[i]);
            }
            return sum;
        }

        /// <summary>
        /// A short total is narrowed the same way: 30000 + 10000 = 40000 becomes -25536 when
        /// unchecked.
        /// </summary>
        public static short Sum<T>(this List<T> list, Func<T, short> select)
        {
            short sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i]);
            }
            return sum;
        }

        public static short Sum<T>(this List<T> list, Func<T, int, short> select)
        {
            short sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i], i);
            }
            return sum;
        }

        public static short Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, short> select)
        {
            short sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i]);
            }
            return sum;
        }

        public static short Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, short> select)
        {
            short sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i], i);
            }
            return sum;
        }

        public static short Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, short> select)
        {
            short sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i]);
            }
            return sum;
        }

        public static short Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, short> select)
        {
            short sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i], i);
            }
            return sum;
        }

        public static short Sum<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, short> select)
        {
            short sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, context2, list[i]);
            }
            return sum;
        }

        /// <summary>
        /// A ushort total wraps at 65536, so 65535 + 1 stores 0 when unchecked.
        /// </summary>
        public static ushort Sum<T>(this List<T> list, Func<T, ushort> select)
        {
            ushort sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i]);
            }
            return sum;
        }

        public static ushort Sum<T>(this List<T> list, Func<T, int, ushort> select)
        {
            ushort sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i], i);
            }
            return sum;
        }

        public static ushort Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, ushort> select)
        {
            ushort sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i]);
            }
            return sum;
        }

        public static ushort Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, ushort> select)
        {
            ushort sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i], i);
            }
            return sum;
        }

        public static ushort Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, ushort> select)
        {
            ushort sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i]);
            }
            return sum;
        }

        public static ushort Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, ushort> select)
        {
            ushort sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i], i);
            }
            return sum;
        }

        public static ushort Sum<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ushort> select)
        {
            ushort sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, context2, list[i]);
            }
            return sum;
        }

        /// <summary>
        /// An int total needs no narrowing cast. Unchecked overflow wraps int.MaxValue + 1 to
        /// int.MinValue, and checked arithmetic throws.
        /// </summary>
        public static int Sum<T>(this List<T> list, Func<T, int> select)
        {
            int sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i]);
            }
            return sum;
        }

        /// <summary>
        /// In Func&lt;T, int, int&gt; the first int is the index i and the second is the returned
        /// value. A select that returns i adds 0 + 1 + ... + (Count - 1), which is 6 for four
        /// items.
        /// </summary>
        public static int Sum<T>(this List<T> list, Func<T, int, int> select)
        {
            int sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i], i);
            }
            return sum;
        }

        public static int Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int> select)
        {
            int sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i]);
            }
            return sum;
        }

        public static int Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, int> select)
        {
            int sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i], i);
            }
            return sum;
        }

        public static int Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int> select)
        {
            int sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i]);
            }
            return sum;
        }

        public static int Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, int> select)
        {
            int sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i], i);
            }
            return sum;
        }

        public static int Sum<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, int> select)
        {
            int sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, context2, list[i]);
            }
            return sum;
        }

        /// <summary>
        /// select returns unsigned values, so the total only grows until it passes uint.MaxValue,
        /// where an unchecked addition wraps to a small number.
        /// </summary>
        public static uint Sum<T>(this List<T> list, Func<T, uint> select)
        {
            uint sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i]);
            }
            return sum;
        }

        public static uint Sum<T>(this List<T> list, Func<T, int, uint> select)
        {
            uint sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i], i);
            }
            return sum;
        }

        public static uint Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, uint> select)
        {
            uint sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i]);
            }
            return sum;
        }

        /// <summary>
        /// i is still an int here, so select has to convert it itself if it wants to return the
        /// index as part of a uint.
        /// </summary>
        public static uint Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, uint> select)
        {
            uint sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i], i);
            }
            return sum;
        }

        public static uint Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, uint> select)
        {
            uint sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i]);
            }
            return sum;
        }

        public static uint Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, uint> select)
        {
            uint sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i], i);
            }
            return sum;
        }

        public static uint Sum<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, uint> select)
        {
            uint sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, context2, list[i]);
            }
            return sum;
        }

        /// <summary>
        /// A long total wraps or throws at the long limits under the same checked/unchecked rules
        /// as the int overloads.
        /// </summary>
        public static long Sum<T>(this List<T> list, Func<T, long> select)
        {
            long sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i]);
            }
            return sum;
        }

        public static long Sum<T>(this List<T> list, Func<T, int, long> select)
        {
            long sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i], i);
            }
            return sum;
        }

        public static long Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, long> select)
        {
            long sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i]);
            }
            return sum;
        }

        public static long Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, long> select)
        {
            long sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i], i);
            }
            return sum;
        }

        public static long Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, long> select)
        {
            long sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i]);
            }
            return sum;
        }

        public static long Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, long> select)
        {
            long sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i], i);
            }
            return sum;
        }

        public static long Sum<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, long> select)
        {
            long sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, context2, list[i]);
            }
            return sum;
        }

        /// <summary>
        /// A ulong total wraps modulo 2^64 when unchecked, for example ulong.MaxValue + 2 stores 1.
        /// </summary>
        public static ulong Sum<T>(this List<T> list, Func<T, ulong> select)
        {
            ulong sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i]);
            }
            return sum;
        }

        public static ulong Sum<T>(this List<T> list, Func<T, int, ulong> select)
        {
            ulong sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i], i);
            }
            return sum;
        }

        public static ulong Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, ulong> select)
        {
            ulong sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i]);
            }
            return sum;
        }

        public static ulong Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, ulong> select)
        {
            ulong sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i], i);
            }
            return sum;
        }

        public static ulong Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, ulong> select)
        {
            ulong sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i]);
            }
            return sum;
        }

        public static ulong Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, ulong> select)
        {
            ulong sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i], i);
            }
            return sum;
        }

        public static ulong Sum<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ulong> select)
        {
            ulong sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, context2, list[i]);
            }
            return sum;
        }

        /// <summary>
        /// The start value is the int literal 0 converted to 0f. Additions round to single
        /// precision as in the float array overloads, but the loop bound is list.Count rather than
        /// array.Length.
        /// </summary>
        public static float Sum<T>(this List<T> list, Func<T, float> select)
        {
            float sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i]);
            }
            return sum;
        }

        public static float Sum<T>(this List<T> list, Func<T, int, float> select)
        {
            float sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i], i);
            }
            return sum;
        }

        public static float Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, float> select)
        {
            float sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i]);
            }
            return sum;
        }

        public static float Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, float> select)
        {
            float sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i], i);
            }
            return sum;
        }

        public static float Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, float> select)
        {
            float sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i]);
            }
            return sum;
        }

        public static float Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, float> select)
        {
            float sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i], i);
            }
            return sum;
        }

        public static float Sum<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, float> select)
        {
            float sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, context2, list[i]);
            }
            return sum;
        }

        /// <summary>
        /// The double list overloads produce the same NaN and infinity results as the double array
        /// ones; only the element source and the re-read Count differ.
        /// </summary>
        public static double Sum<T>(this List<T> list, Func<T, double> select)
        {
            double sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i]);
            }
            return sum;
        }

        public static double Sum<T>(this List<T> list, Func<T, int, double> select)
        {
            double sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i], i);
            }
            return sum;
        }

        public static double Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, double> select)
        {
            double sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i]);
            }
            return sum;
        }

        public static double Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, double> select)
        {
            double sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i], i);
            }
            return sum;
        }

        public static double Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, double> select)
        {
            double sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i]);
            }
            return sum;
        }

        public static double Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, double> select)
        {
            double sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i], i);
            }
            return sum;
        }

        public static double Sum<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, double> select)
        {
            double sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, context2, list[i]);
            }
            return sum;
        }

        /// <summary>
        /// Starts from int 0 converted to decimal with scale 0. Unlike the decimal array overloads,
        /// the result carries only the scales of the selected values, so 1m plus 2m gives 3m and
        /// prints "3".
        /// </summary>
        public static decimal Sum<T>(this List<T> list, Func<T, decimal> select)
        {
            decimal sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i]);
            }
            return sum;
        }

        public static decimal Sum<T>(this List<T> list, Func<T, int, decimal> select)
        {
            decimal sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(list[i], i);
            }
            return sum;
        }

        public static decimal Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, decimal> select)
        {
            decimal sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i]);
            }
            return sum;
        }

        public static decimal Sum<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, decimal> select)
        {
            decimal sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, list[i], i);
            }
            return sum;
        }

        public static decimal Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, decimal> select)
        {
            decimal sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i]);
            }
            return sum;
        }

        public static decimal Sum<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, decimal> select)
        {
            decimal sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, list[i], i);
            }
            return sum;
        }

        public static decimal Sum<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, decimal> select)
        {
            decimal sum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                sum += select(context0, context1, context2, list[i]);
            }
            return sum;
        }

        //
        // Extension methods (FastLinq)
        //
        public static sbyte Sum(this ArrayTransform<sbyte> transform)
        {
            // Return() is called before any member of transform is read, so it runs even when the
            // range is empty and nothing is added.
            transform.Return();
            sbyte sum = 0;
            var array = transform.Data;
            // The range over _tmpIndexes is half-open: positions StartIndex through
            // OnePastLastIndex - 1 are used, and StartIndex equal to OnePastLastIndex returns 0.
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                // Each _tmpIndexes entry is an index into Data, not a value. With _tmpIndexes =
                // {4, 1, 7}, StartIndex 0 and OnePastLastIndex 2, the result is Data[4] + Data[1].
                var index = FastLinq._tmpIndexes[i];
                // Elements are added in the order _tmpIndexes lists them, which need not be Data
                // order, and an index that appears twice adds its element twice.
                sum += array[index];
            }
            return sum;
        }

        public static byte Sum(this ArrayTransform<byte> transform)
        {
            // _tmpIndexes is a static field of FastLinq, shared by every caller. This method only
            // reads it, so the entries for this transform's range must still be in place when Sum
            // runs.
            transform.Return();
            byte sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += array[index];
            }
            return sum;
        }

        public static short Sum(this ArrayTransform<short> transform)
        {
            transform.Return();
            short sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += array[index];
            }
            return sum;
        }

        public static ushort Sum(this ArrayTransform<ushort> transform)
        {
            transform.Return();
            ushort sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += array[index];
            }
            return sum;
        }

        public static int Sum(this ArrayTransform<int> transform)
        {
            transform.Return();
            int sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                // The int total wraps at the int limits when unchecked, as in the List<int>
                // overloads.
                sum += array[index];
            }
            return sum;
        }

        public static uint Sum(this ArrayTransform<uint> transform)
        {
            transform.Return();
            uint sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += array[index];
            }
            return sum;
        }

        /// <summary>
        /// The long total follows the same wrap-or-throw rule at the long limits.
        /// </summary>
        public static long Sum(this ArrayTransform<long> transform)
        {
            transform.Return();
            long sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += array[index];
            }
            return sum;
        }

        public static ulong Sum(this ArrayTransform<ulong> transform)
        {
            transform.Return();
            ulong sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += array[index];
            }
            return sum;
        }

        /// <summary>
        /// Because elements arrive in _tmpIndexes order, two transforms selecting the same elements
        /// in a different order can round to slightly different float totals.
        /// </summary>
        public static float Sum(this ArrayTransform<float> transform)
        {
            transform.Return();
            float sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += array[index];
            }
            return sum;
        }

        public static double Sum(this ArrayTransform<double> transform)
        {
            transform.Return();
            double sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += array[index];
            }
            return sum;
        }

        /// <summary>
        /// Decimal addition throws OverflowException if the total leaves decimal's range. Starting
        /// from int 0 gives scale 0, so the result's scale comes from the elements alone.
        /// </summary>
        public static decimal Sum(this ArrayTransform<decimal> transform)
        {
            transform.Return();
            decimal sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += array[index];
            }
            return sum;
        }

        /// <summary>
        /// The selector overloads apply select to each picked Data element instead of summing the
        /// elements themselves; the range walk and the Return() call stay the same.
        /// </summary>
        public static sbyte Sum<T>(this ArrayTransform<T> transform, Func<T, sbyte> select)
        {
            transform.Return();
            sbyte sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += select(array[index]);
            }
            return sum;
        }

        /// <summary>
        /// select receives the Data index read from _tmpIndexes, not the loop position i. If
        /// _tmpIndexes[5] is 12, the call gets Data[12] and 12.
        /// </summary>
        public static sbyte Sum<T>(this ArrayTransform<T> transform, Func<T, int, sbyte> select)
        {
            transform.Return();
            sbyte sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += select(array[index], index);
            }
            return sum;
        }

        /// <summary>
        /// context0 is forwarded unchanged to each call, for every picked element in the range.
        /// </summary>
        public static sbyte Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, sbyte> select)
        {
            transform.Return();
            sbyte sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += select(context0, array[index]);
            }
            return sum;
        }

        /// <summary>
        /// Combines the context with the Data index. With StartIndex 3, the first call receives
        /// _tmpIndexes[3] as its index, not 0 or 3.
        /// </summary>
        public static sbyte Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, sbyte> select)
        {
            transform.Return();
            sbyte sum = 0;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = FastLinq._tmpIndexes[i];
                sum += select(context0, array[index], index);
            }
            return sum;
        }
    }
}
