/*
 * Finds the smallest value that a caller-supplied select delegate produces over the elements of an
 * array or a List<T>, and returns it in the delegate's own result type (ushort, int, uint, long,
 * ulong, float, double, decimal, char, sbyte or byte). Every overload makes one forward pass in
 * index order. It keeps a local running minimum seeded with the result type's MaxValue and
 * replaces it only when a result is strictly smaller. The overloads differ only in the delegate's
 * shape: whether the element's position is passed, and how many context values, up to three, are
 * placed ahead of the element. Calls share no state; the running minimum lives and dies inside
 * each call.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        #region Min

        //array,index
        public static ushort Min<T>(this T[] array, Func<T, int, ushort> select)
        {
            // Every overload here follows one pattern: start at the result type's MaxValue, call
            // select once per element in index order, and keep a result only when it is strictly
            // smaller. An empty array returns MaxValue. So does an array whose smallest result is
            // MaxValue itself, so the return value alone cannot tell the two apart. Example:
            // results 5, 2, 9 move min from 65535 to 5, then to 2, and 2 is returned.
            ushort min = ushort.MaxValue;//最大値としている

            // A null array throws NullReferenceException here, before select is ever touched. A
            // null select with an empty array is never invoked, so that call returns MaxValue
            // without throwing.
            for (int i = 0; i < array.Length; i++)
            {
                // The second argument is the element's position, from 0 to Length - 1. Because
                // select is called in that order, it also equals the number of earlier calls.
                ushort min_s = select(array[i], i);

                // The loop never stops early, even once min reaches 0, so select runs exactly once
                // for every element and all of its side effects happen. An exception thrown by
                // select leaves the method at once, and the smaller values found so far are not
                // returned.
                if (min_s < min) min = min_s;
            }

            // The value returned is either one that select produced or the untouched 65535 seed;
            // no other value can come out.
            return min;
        }

        //array,context0
        public static ushort Min<C0, T>(this T[] array, C0 context0, Func<C0, T, ushort> select)
        {
            // The seed is 65535, as in the index form. Only the delegate's shape differs: context0
            // first, the element second, and no position.
            ushort min = ushort.MaxValue;//最大値としている

            // array.Length cannot change during the loop, so the number of select calls is fixed
            // when the method starts. array[i] is read just before each call, so a select that
            // writes into a later slot of the same array receives the new value when that slot is
            // reached.
            for (int i = 0; i < array.Length; i++)
            {
                // context0 is handed to select unchanged on every call, so one value can carry
                // what the selector needs without it capturing outer variables.
                ushort min_s = select(context0, array[i]);

                // An equal result leaves min as it is. For ushort this is invisible, because two
                // equal values cannot be told apart.
                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,index
        public static ushort Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, ushort> select)
        {
            // ushort.MaxValue is 65535, the largest result select can give, so the first result
            // below it replaces the seed at once.
            ushort min = ushort.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Example: array {3, 1}, with select ignoring context0 and returning element plus
                // index, gives 3 + 0 = 3 and then 1 + 1 = 2, so 2 is returned.
                ushort min_s = select(context0, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1
        public static ushort Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, ushort> select)
        {
            // C0, C1 and T are inferred from the array and the two context arguments, so callers
            // can usually leave out the type arguments.
            ushort min = ushort.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Context values always come first, then the element, then the index when the
                // overload has one. Which overload runs is decided by the shape of the select
                // delegate.
                ushort min_s = select(context0, context1, array[i]);

                if (min_s < min) min = min_s;
            }

            // An empty array returns 65535 here, and neither select nor the two contexts are ever
            // used.
            return min;
        }

        //array,context0,context1,index
        public static ushort Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, ushort> select)
        {
            // This shape passes the most to select: two contexts, the element and its position.
            ushort min = ushort.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // The index goes last, after both contexts and the element.
                ushort min_s = select(context0, context1, array[i], i);

                // Example: results 7, 7, 3 keep 7 after the first call, pass over the equal second
                // one, and end at 3.
                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1,context2
        public static ushort Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ushort> select)
        {
            // Three context values are the most any overload here accepts, so any further state
            // has to travel inside one of them.
            ushort min = ushort.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // All three context values are passed through unchanged. This shape has no index
                // argument.
                ushort min_s = select(context0, context1, context2, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }


        //array
        public static int Min<T>(this T[] array, Func<T, int> select)
        {
            // int results may be negative, and any of them beats the starting 2147483647. Results
            // 4, -1, 0 give -1.
            int min = int.MaxValue;//最大値としている

            // In this plainest int shape, select sees only the element.
            for (int i = 0; i < array.Length; i++)
            {
                // Example: elements 8, -2, 5 with select doubling each give 16, -4, 10. min goes
                // from 2147483647 to 16, then to -4, and -4 is returned.
                int min_s = select(array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,index
        public static int Min<T>(this T[] array, Func<T, int, int> select)
        {
            // A select that returns its index argument gives 0 for any non-empty array and
            // 2147483647 for an empty one.
            int min = int.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // The index passed is the array position, and it does not depend on earlier
                // results or on which element currently holds the minimum.
                int min_s = select(array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0
        public static int Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int> select)
        {
            // context0 is passed by value on each call. If C0 is a reference type, changes that
            // select makes to the object it refers to are seen by later calls.
            int min = int.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                int min_s = select(context0, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,index
        public static int Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, int> select)
        {
            int min = int.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Arguments go context0, then the element, then the position, the same order as in
                // the ushort form with one context and an index.
                int min_s = select(context0, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1
        public static int Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int> select)
        {
            int min = int.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                int min_s = select(context0, context1, array[i]);

                if (min_s < min) min = min_s;
            }

            // With two contexts and no index, an empty array returns 2147483647 untouched.
            return min;
        }

        //array,context0,context1,index
        public static int Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, int> select)
        {
            int min = int.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                int min_s = select(context0, context1, array[i], i);

                if (min_s < min) min = min_s;
            }

            // Example: results -3, -3, -8 by position give -8. The equal second -3 changes
            // nothing.
            return min;
        }

        //array,context0,context1,context2
        public static int Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, int> select)
        {
            int min = int.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Each context reaches select exactly as the caller passed it, on every call.
                int min_s = select(context0, context1, context2, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }


        //array
        public static uint Min<T>(this T[] array, Func<T, uint> select)
        {
            // uint.MaxValue is 4294967295. Results cannot be negative, so 0 is the lowest possible
            // answer, yet once it is reached the loop still calls select for every remaining
            // element.
            uint min = uint.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                uint min_s = select(array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,index
        public static uint Min<T>(this T[] array, Func<T, int, uint> select)
        {
            uint min = uint.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Example: results 40, 12, 12 give 12 from position 1. The equal result at
                // position 2 does not replace it.
                uint min_s = select(array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0
        public static uint Min<C0, T>(this T[] array, C0 context0, Func<C0, T, uint> select)
        {
            uint min = uint.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // The context comes first and the element second, with no position.
                uint min_s = select(context0, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,index
        public static uint Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, uint> select)
        {
            uint min = uint.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // The position i runs from 0 to Length - 1 and is always the third argument here.
                uint min_s = select(context0, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1
        public static uint Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, uint> select)
        {
            uint min = uint.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                uint min_s = select(context0, context1, array[i]);

                if (min_s < min) min = min_s;
            }

            // An empty array returns 4294967295 with both contexts unused.
            return min;
        }

        //array,context0,context1,index
        public static uint Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, uint> select)
        {
            uint min = uint.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                uint min_s = select(context0, context1, array[i], i);

                if (min_s < min) min = min_s;
            }

            // Results are compared as unsigned values, so a large value such as 3000000000 is kept
            // only when nothing smaller appears.
            return min;
        }

        //array,context0,context1,context2
        public static uint Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, uint> select)
        {
            uint min = uint.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Three contexts and the element are passed on every call, so select runs once per
                // element.
                uint min_s = select(context0, context1, context2, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }


        //array
        public static long Min<T>(this T[] array, Func<T, long> select)
        {
            // long.MaxValue is 9223372036854775807, and every other long result, long.MinValue
            // included, is strictly smaller and replaces it.
            long min = long.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                long min_s = select(array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,index
        public static long Min<T>(this T[] array, Func<T, int, long> select)
        {
            long min = long.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // The position is still passed as an int, even though the result is a long.
                long min_s = select(array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0
        public static long Min<C0, T>(this T[] array, C0 context0, Func<C0, T, long> select)
        {
            long min = long.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Example: results 10000000000 and -1 give -1.
                long min_s = select(context0, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,index
        public static long Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, long> select)
        {
            long min = long.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Context, element, then position: the same argument order as the int and uint
                // overloads with one context and an index.
                long min_s = select(context0, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1
        public static long Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, long> select)
        {
            long min = long.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                long min_s = select(context0, context1, array[i]);

                if (min_s < min) min = min_s;
            }

            // An empty array gives 9223372036854775807 without select being called.
            return min;
        }

        //array,context0,context1,index
        public static long Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, long> select)
        {
            long min = long.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                long min_s = select(context0, context1, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1,context2
        public static long Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, long> select)
        {
            long min = long.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // All three contexts are passed unchanged, and the loop never ends early.
                long min_s = select(context0, context1, context2, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }


        //array
        public static ulong Min<T>(this T[] array, Func<T, ulong> select)
        {
            // An empty array returns 18446744073709551615, the same value a single element mapped
            // to ulong.MaxValue would give.
            ulong min = ulong.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                ulong min_s = select(array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,index
        public static ulong Min<T>(this T[] array, Func<T, int, ulong> select)
        {
            // Any ulong result other than 18446744073709551615 replaces the seed, and no result
            // can fall below 0.
            ulong min = ulong.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                ulong min_s = select(array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0
        public static ulong Min<C0, T>(this T[] array, C0 context0, Func<C0, T, ulong> select)
        {
            ulong min = ulong.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // The context comes first, then the element. An empty array never calls select and
                // returns the seed.
                ulong min_s = select(context0, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,index
        public static ulong Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, ulong> select)
        {
            ulong min = ulong.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Example: results 9, 0, 4 give 0. The call for the third element still happens
                // after 0 is found.
                ulong min_s = select(context0, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1
        public static ulong Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, ulong> select)
        {
            ulong min = ulong.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                ulong min_s = select(context0, context1, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1,index
        public static ulong Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, ulong> select)
        {
            ulong min = ulong.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Two contexts, the element and its position, in that order.
                ulong min_s = select(context0, context1, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1,context2
        public static ulong Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ulong> select)
        {
            ulong min = ulong.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // min only ever moves down, so the result never exceeds any single result select
                // produced.
                ulong min_s = select(context0, context1, context2, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }


        //array
        public static float Min<T>(this T[] array, Func<T, float> select)
        {
            // float.MaxValue is the largest finite float, about 3.4028235E+38, and it is what an
            // empty array returns.
            float min = float.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                float min_s = select(array[i]);

                // A NaN result compares false against everything, so it never becomes min; if
                // every result is NaN, float.MaxValue is returned. Positive infinity is never
                // below the starting value either, so all-infinity input returns float.MaxValue,
                // not infinity. Negative infinity is kept like any other smaller value.
                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,index
        public static float Min<T>(this T[] array, Func<T, int, float> select)
        {
            // 0.0f and -0.0f compare equal, so whichever comes first is kept. Results 0.0f then
            // -0.0f return positive zero.
            float min = float.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                float min_s = select(array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0
        public static float Min<C0, T>(this T[] array, C0 context0, Func<C0, T, float> select)
        {
            // NaN results are passed over here as in the element-only float overload, so input
            // where every result is NaN returns float.MaxValue.
            float min = float.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                float min_s = select(context0, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,index
        public static float Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, float> select)
        {
            float min = float.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Example: results 1.5f, float.NegativeInfinity, -2f give negative infinity,
                // because nothing compares below it.
                float min_s = select(context0, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1
        public static float Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, float> select)
        {
            float min = float.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                float min_s = select(context0, context1, array[i]);

                if (min_s < min) min = min_s;
            }

            // An empty array returns about 3.4028235E+38 with both contexts unused.
            return min;
        }

        //array,context0,context1,index
        public static float Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, float> select)
        {
            float min = float.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                float min_s = select(context0, context1, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1,context2
        public static float Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, float> select)
        {
            float min = float.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Each result is compared as a float, so precision beyond float is not kept in the
                // answer.
                float min_s = select(context0, context1, context2, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array
        public static double Min<T>(this T[] array, Func<T, double> select)
        {
            // double.MaxValue, about 1.7976931348623157E+308, is the largest finite double and the
            // empty-array result.
            double min = double.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                double min_s = select(array[i]);

                // As with float, NaN results are passed over and positive infinity never replaces
                // double.MaxValue. Results NaN, 3.5, NaN give 3.5, and results NaN, NaN give
                // double.MaxValue.
                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,index
        public static double Min<T>(this T[] array, Func<T, int, double> select)
        {
            double min = double.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Example: results 2.5, -1.25, NaN by position give -1.25. The NaN at position 2
                // fails the comparison and is dropped.
                double min_s = select(array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0
        public static double Min<C0, T>(this T[] array, C0 context0, Func<C0, T, double> select)
        {
            double min = double.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // As in the float overloads, a result of positive infinity never replaces the
                // finite seed.
                double min_s = select(context0, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,index
        public static double Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, double> select)
        {
            double min = double.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Context, element, then position. The zero rule holds here too: 0.0 then -0.0
                // returns 0.0.
                double min_s = select(context0, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1
        public static double Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, double> select)
        {
            double min = double.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                double min_s = select(context0, context1, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1,index
        public static double Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, double> select)
        {
            double min = double.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Arguments go both contexts, then the element, then its position.
                double min_s = select(context0, context1, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1,context2
        public static double Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, double> select)
        {
            double min = double.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                double min_s = select(context0, context1, context2, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }


        //array
        public static decimal Min<T>(this T[] array, Func<T, decimal> select)
        {
            // decimal.MaxValue is 79228162514264337593543950335. decimal has no NaN or infinity,
            // so every result compares normally against the seed.
            decimal min = decimal.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                decimal min_s = select(array[i]);

                // Decimal comparison is by numeric value, so 1.0m and 1.00m are equal and the
                // first one found is kept. Its scale is what the caller sees: results 1.00m then
                // 1.0m return 1.00m.
                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,index
        public static decimal Min<T>(this T[] array, Func<T, int, decimal> select)
        {
            decimal min = decimal.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Example: results 0.5m, -0.25m, 1m by position give -0.25m.
                decimal min_s = select(array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0
        public static decimal Min<C0, T>(this T[] array, C0 context0, Func<C0, T, decimal> select)
        {
            decimal min = decimal.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Ties between equal values at different scales follow the first-one-kept rule
                // described for the element-only decimal overload.
                decimal min_s = select(context0, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,index
        public static decimal Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, decimal> select)
        {
            decimal min = decimal.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                decimal min_s = select(context0, array[i], i);

                if (min_s < min) min = min_s;
            }

            // An empty array returns 79228162514264337593543950335 with select never called.
            return min;
        }

        //array,context0,context1
        public static decimal Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, decimal> select)
        {
            decimal min = decimal.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                decimal min_s = select(context0, context1, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1,index
        public static decimal Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, decimal> select)
        {
            decimal min = decimal.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                decimal min_s = select(context0, context1, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1,context2
        public static decimal Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, decimal> select)
        {
            decimal min = decimal.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Three contexts and the element are passed in that order. No result is rounded or
                // rescaled.
                decimal min_s = select(context0, context1, context2, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }


        //array
        public static char Min<T>(this T[] array, Func<T, char> select)
        {
            // char.MaxValue is the code unit U+FFFF, returned as it stands for an empty array.
            char min = char.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // char values are compared by their UTF-16 code unit number, with no culture or
                // case rules. Results 'a' and 'Z' give 'Z', because 90 is below 97.
                char min_s = select(array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,index
        public static char Min<T>(this T[] array, Func<T, int, char> select)
        {
            char min = char.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Surrogate halves are compared as plain code units like any other char.
                char min_s = select(array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0
        public static char Min<C0, T>(this T[] array, C0 context0, Func<C0, T, char> select)
        {
            char min = char.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // The context comes first, then the element. Results 'b', 'B', '0' give '0', the
                // lowest code unit (48).
                char min_s = select(context0, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,index
        public static char Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, char> select)
        {
            char min = char.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                char min_s = select(context0, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1
        public static char Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, char> select)
        {
            char min = char.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Two contexts, then the element, with the same code-unit ordering as above.
                char min_s = select(context0, context1, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1,index
        public static char Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, char> select)
        {
            char min = char.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                char min_s = select(context0, context1, array[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //array,context0,context1,context2
        public static char Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, char> select)
        {
            char min = char.MaxValue;//最大値としている

            for (int i = 0; i < array.Length; i++)
            {
                // Results that are equal code units leave min as it is, so the earliest one is
                // kept.
                char min_s = select(context0, context1, context2, array[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }


        //list

        //sby
        public static sbyte Min<T>(this List<T> list, Func<T, sbyte> select)
        {
            // The List overloads keep the same rules as the array ones. sbyte results can be
            // negative while the start is 127, so results -3, 10, -7 give -7 and an empty list
            // gives 127.
            sbyte min = sbyte.MaxValue;//イニシャルの最大値は型の最大値

            // list.Count is read again on every pass, and items are read by index rather than
            // through an enumerator. So a select that changes the list raises no
            // InvalidOperationException. Items it adds are visited, and removing the current or an
            // earlier item shifts the rest down so the next one is skipped.
            for (int i = 0; i < list.Count; i++)
            {
                // A null list throws NullReferenceException at list.Count, before select is
                // called.
                sbyte min_s = select(list[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }
        //List<T> list, index
        public static sbyte Min<T>(this List<T> list, Func<T, int, sbyte> select)
        {
            // Seeded with 127, like the element-only List overload.
            sbyte min = sbyte.MaxValue;

            for (int i = 0; i < list.Count; i++)
            {
                // i is the position at the moment of the call. If select has removed earlier
                // items, it no longer matches where the item started.
                sbyte min_s = select(list[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //list, C0
        public static sbyte Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, sbyte> select)
        {
            sbyte min = sbyte.MaxValue;

            for (int i = 0; i < list.Count; i++)
            {
                // context0 comes first, then the item. A list that is empty when the loop starts
                // returns 127 with select never called.
                sbyte min_s = select(context0, list[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }
        //list, index, C0
        public static sbyte Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, sbyte> select)
        {
            sbyte min = sbyte.MaxValue;

            for (int i = 0; i < list.Count; i++)
            {
                // Arguments go context0, then the element, then its position in the list.
                sbyte min_s = select(context0, list[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //list, C0, C1
        public static sbyte Min<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, sbyte> select)
        {
            sbyte min = sbyte.MaxValue;

            for (int i = 0; i < list.Count; i++)
            {
                // Both contexts, then the item. The number of calls follows list.Count as it
                // stands on each pass.
                sbyte min_s = select(context0, context1, list[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //list, index, C0, C1
        public static sbyte Min<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, sbyte> select)
        {
            sbyte min = sbyte.MaxValue;

            for (int i = 0; i < list.Count; i++)
            {
                // Example: list {5, -5} with select returning element minus index gives 5 - 0 = 5
                // and -5 - 1 = -6, so -6 is returned.
                sbyte min_s = select(context0, context1, list[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //list, C0, C1, C2
        public static sbyte Min<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, sbyte> select)
        {
            sbyte min = sbyte.MaxValue;

            for (int i = 0; i < list.Count; i++)
            {
                // Three contexts and the item. Example: results 0, -128 give -128, the lowest
                // sbyte possible.
                sbyte min_s = select(context0, context1, context2, list[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //byte
        public static byte Min<T>(this List<T> list, Func<T, byte> select)
        {
            // An empty list returns 255, the same as a list whose smallest result is 255. Once a
            // result of 0 is found it can no longer be beaten, but the remaining items are still
            // passed to select.
            byte min = byte.MaxValue;

            // Items are read by index, and list.Count is read afresh on every pass, the same as in
            // the sbyte List overloads.
            for (int i = 0; i < list.Count; i++)
            {
                byte min_s = select(list[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //index
        public static byte Min<T>(this List<T> list, Func<T, int, byte> select)
        {
            byte min = byte.MaxValue;

            for (int i = 0; i < list.Count; i++)
            {
                // Example: a three-item list with results 9, 4, 4 returns 4, taken from position
                // 1.
                byte min_s = select(list[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //c0
        public static byte Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, byte> select)
        {
            byte min = byte.MaxValue;

            for (int i = 0; i < list.Count; i++)
            {
                // context0 comes first, then the item, and the seed is 255.
                byte min_s = select(context0, list[i]);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //index, c0
        public static byte Min<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, byte> select)
        {
            byte min = byte.MaxValue;

            for (int i = 0; i < list.Count; i++)
            {
                // Context, item, then position, in that order.
                byte min_s = select(context0, list[i], i);

                if (min_s < min) min = min_s;
            }

            return min;
        }

        //c0, c1
        public static byte Min<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, byte> select)
        {
            byte min = byte.MaxValue;

            for (int i = 0; i < list.Count; i++)
            {
                // Two contexts, then the item. Results 200, 17 give 17.
                byte min_s = select(context0, context1, list[i]);

                if (min_s < min) min = min_s;
            }

            // The result is 255 when the list is empty or when every result is 255.
            return min;
        }


        #endregion
    }
}
