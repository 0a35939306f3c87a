/*
 * Computes the largest value of an array or List of a built-in numeric or char type, or the
 * largest per-element projection of a generic array through a selector delegate. Each method makes
 * one forward pass. It seeds the running maximum with the result type's MinValue and replaces it
 * only when a strictly greater value appears. That seed is also the empty-input result, so an
 * empty collection and one whose largest value equals MinValue return the same thing, and neither
 * throws. Selector overloads pass optional context values, and optionally the element's index, to
 * the delegate on every call.
 */
namespace TalraDor.Linq {
    public static partial class FastLinq {

        /// <summary>
        /// Example: [-5, 3, -1] returns 3. An empty array returns sbyte.MinValue, -128, which is
        /// also what [-128] returns, so callers who need to detect emptiness must check Length. A
        /// null array throws NullReferenceException when Length is read.
        /// </summary>
        public static sbyte Max(this sbyte[] array) {
            var max = sbyte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }

        /// <summary>
        /// byte.MinValue is 0, so an empty array and an all-zero array both return 0.
        /// </summary>
        public static byte Max(this byte[] array) {
            var max = byte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }

        /// <summary>
        /// An element equal to the seed, -32768, never triggers an update, but the returned value
        /// is the same either way.
        /// </summary>
        public static short Max(this short[] array) {
            var max = short.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }

        /// <summary>
        /// Unsigned, so the seed is 0 and the first non-zero element replaces it; [0, 0] and an
        /// empty array both give 0.
        /// </summary>
        public static ushort Max(this ushort[] array) {
            var max = ushort.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }

        /// <summary>
        /// Example: [int.MinValue, -7, -7] keeps the seed on the first element, moves to -7 on the
        /// second, ignores the equal third and returns -7.
        /// </summary>
        public static int Max(this int[] array) {
            var max = int.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }

        /// <summary>
        /// The uint seed is 0, so an empty array and one holding only zeros both return 0.
        /// </summary>
        public static uint Max(this uint[] array) {
            var max = uint.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }

        /// <summary>
        /// Seeded with long.MinValue, so negative results are possible, unlike the neighbouring
        /// uint and ulong versions.
        /// </summary>
        public static long Max(this long[] array) {
            var max = long.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }

        /// <summary>
        /// The seed is 0, and values above long.MaxValue compare correctly because ulong comparison
        /// is unsigned.
        /// </summary>
        public static ulong Max(this ulong[] array) {
            var max = ulong.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }

        /// <summary>
        /// float.MinValue is the most negative finite float, not negative infinity, so an array
        /// holding only negative infinities returns float.MinValue. NaN elements fail every &gt;
        /// test and never become the maximum, so [NaN, 2] returns 2 and [NaN] returns
        /// float.MinValue.
        /// </summary>
        public static float Max(this float[] array) {
            var max = float.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }

        /// <summary>
        /// Behaves like the float version: NaN never wins, and negative infinity never replaces the
        /// finite double.MinValue seed.
        /// </summary>
        public static double Max(this double[] array) {
            var max = double.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }

        /// <summary>
        /// decimal has no NaN or infinity, so the seed decimal.MinValue is returned only for empty
        /// input or when it is itself the largest element.
        /// </summary>
        public static decimal Max(this decimal[] array) {
            var max = decimal.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }

        /// <summary>
        /// char values compare by UTF-16 code unit, so the result is the highest code unit present.
        /// The seed char.MinValue, the null character, is returned for an empty array.
        /// </summary>
        public static char Max(this char[] array) {
            var max = char.MinValue;
            for (int i = 0; i < array.Length; i++) {
                if (array[i] > max) {
                    max = array[i];
                }
            }
            return max;
        }


        /// <summary>
        /// The List overloads mirror the array ones but read through Count and the indexer. An
        /// empty List gives the type's MinValue, and a null List throws NullReferenceException when
        /// Count is read.
        /// </summary>
        public static sbyte Max(this System.Collections.Generic.List<sbyte> list) {
            var max = sbyte.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }

        /// <summary>
        /// An empty List and an all-zero List both return 0.
        /// </summary>
        public static byte Max(this System.Collections.Generic.List<byte> list) {
            var max = byte.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }

        /// <summary>
        /// Example: a List of -3, 10, 4 updates the maximum at indices 0 and 1 only and returns 10.
        /// </summary>
        public static short Max(this System.Collections.Generic.List<short> list) {
            var max = short.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }

        /// <summary>
        /// The ushort seed is 0, so the first positive entry is the first to replace it.
        /// </summary>
        public static ushort Max(this System.Collections.Generic.List<ushort> list) {
            var max = ushort.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }

        /// <summary>
        /// Seeded with int.MinValue; as with the array form, a List holding only int.MinValue
        /// cannot be told apart from an empty one.
        /// </summary>
        public static int Max(this System.Collections.Generic.List<int> list) {
            var max = int.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }

        /// <summary>
        /// An empty List and one holding only zeros both return 0.
        /// </summary>
        public static uint Max(this System.Collections.Generic.List<uint> list) {
            var max = uint.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }

        /// <summary>
        /// Negative results are possible here; an empty List returns long.MinValue.
        /// </summary>
        public static long Max(this System.Collections.Generic.List<long> list) {
            var max = long.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }

        /// <summary>
        /// The seed is 0, and the comparison is unsigned across the full ulong range.
        /// </summary>
        public static ulong Max(this System.Collections.Generic.List<ulong> list) {
            var max = ulong.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }

        /// <summary>
        /// NaN entries never become the maximum, and the result is float.MinValue when every entry
        /// is NaN or negative infinity.
        /// </summary>
        public static float Max(this System.Collections.Generic.List<float> list) {
            var max = float.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }

        /// <summary>
        /// Same rules as the float List version: NaN never wins, and the finite double.MinValue
        /// seed is returned for empty input.
        /// </summary>
        public static double Max(this System.Collections.Generic.List<double> list) {
            var max = double.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }

        /// <summary>
        /// decimal.MinValue is returned only when the List is empty or its largest entry equals
        /// that value.
        /// </summary>
        public static decimal Max(this System.Collections.Generic.List<decimal> list) {
            var max = decimal.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }

        /// <summary>
        /// Returns the highest UTF-16 code unit in the List, or the null character when the List is
        /// empty.
        /// </summary>
        public static char Max(this System.Collections.Generic.List<char> list) {
            var max = char.MinValue;
            for (int i = 0; i < list.Count; i++) {
                if (list[i] > max) {
                    max = list[i];
                }
            }
            return max;
        }



        /// <summary>
        /// select runs once per element in index order, and only its results are compared, so the
        /// return value is the largest projection, not the element that produced it. Example:
        /// projecting (sbyte)(x - 10) over [3, 12, 5] gives -7, 2, -5 and returns 2. An empty array
        /// returns sbyte.MinValue without calling select.
        /// </summary>
        public static sbyte Max<T>(this T[] array, System.Func<T, sbyte> select) {
            var max = sbyte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// The second delegate argument is the element's array index, so a projection can depend on
        /// position. Example: (x, i) =&gt; (sbyte)i returns Length - 1 for a non-empty array of up
        /// to 128 elements.
        /// </summary>
        public static sbyte Max<T>(this T[] array, System.Func<T, int, sbyte> select) {
            var max = sbyte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }
        /// <summary>
        /// The context value is passed unchanged as the first argument on every call, so the
        /// delegate can read outside state without capturing it.
        /// </summary>
        public static sbyte Max<C0, T>(this T[] array, C0 context0, System.Func<C0, T, sbyte> select) {
            var max = sbyte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// The delegate receives the context, the element and its index; the largest returned sbyte
        /// wins, and an empty array gives -128.
        /// </summary>
        public static sbyte Max<C0, T>(this T[] array, C0 context0, System.Func<C0, T, int, sbyte> select) {
            var max = sbyte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Two contexts and no index; select is not called at all for an empty array.
        /// </summary>
        public static sbyte Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, sbyte> select) {
            var max = sbyte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Two contexts plus the element's index, passed in that order before the index.
        /// </summary>
        public static sbyte Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, int, sbyte> select) {
            var max = sbyte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Three contexts and no index; on empty input the result is sbyte.MinValue.
        /// </summary>
        public static sbyte Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, System.Func<C0, C1, C2, T, sbyte> select) {
            var max = sbyte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, context2, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Byte projections start from 0, so a selector that returns 0 for every element yields the
        /// same 0 as an empty array.
        /// </summary>
        public static byte Max<T>(this T[] array, System.Func<T, byte> select) {
            var max = byte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Index-aware byte projection; example: projecting (x, i) =&gt; (byte)(i * 2) over three
        /// elements gives 0, 2, 4 and returns 4.
        /// </summary>
        public static byte Max<T>(this T[] array, System.Func<T, int, byte> select) {
            var max = byte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }
        /// <summary>
        /// The context is passed first on each call; a result of 0 can mean empty input or all
        /// projections equal to 0.
        /// </summary>
        public static byte Max<C0, T>(this T[] array, C0 context0, System.Func<C0, T, byte> select) {
            var max = byte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// The context, the element and its index reach select; only a strictly greater byte
        /// replaces the current maximum.
        /// </summary>
        public static byte Max<C0, T>(this T[] array, C0 context0, System.Func<C0, T, int, byte> select) {
            var max = byte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Two contexts and no index; the selector runs once per element.
        /// </summary>
        public static byte Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, byte> select) {
            var max = byte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Two contexts plus the index; an empty array returns 0 without invoking select.
        /// </summary>
        public static byte Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, int, byte> select) {
            var max = byte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Three contexts and no index, with the same 0 seed as the other byte projections.
        /// </summary>
        public static byte Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, System.Func<C0, C1, C2, T, byte> select) {
            var max = byte.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, context2, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Projects to short and keeps the largest; example: projections -4, -9, -1 return -1, and
        /// an empty array returns -32768.
        /// </summary>
        public static short Max<T>(this T[] array, System.Func<T, short> select) {
            var max = short.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// The index arrives as the second argument, so position-based projections are possible.
        /// </summary>
        public static short Max<T>(this T[] array, System.Func<T, int, short> select) {
            var max = short.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }
        /// <summary>
        /// The context is forwarded unchanged; ties between equal projections leave the maximum
        /// unchanged.
        /// </summary>
        public static short Max<C0, T>(this T[] array, C0 context0, System.Func<C0, T, short> select) {
            var max = short.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Context, element and index; the seed short.MinValue is returned when the array is empty.
        /// </summary>
        public static short Max<C0, T>(this T[] array, C0 context0, System.Func<C0, T, int, short> select) {
            var max = short.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Two contexts and no index; the maximum changes only on a strictly greater projection.
        /// </summary>
        public static short Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, short> select) {
            var max = short.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Two contexts plus the element's index.
        /// </summary>
        public static short Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, int, short> select) {
            var max = short.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Three contexts and no index; select is called once per element.
        /// </summary>
        public static short Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, System.Func<C0, C1, C2, T, short> select) {
            var max = short.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, context2, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Unsigned projection seeded with 0; an empty array and all-zero projections both give 0.
        /// </summary>
        public static ushort Max<T>(this T[] array, System.Func<T, ushort> select) {
            var max = ushort.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Index-aware ushort projection; example: projections 5, 0, 9 return 9.
        /// </summary>
        public static ushort Max<T>(this T[] array, System.Func<T, int, ushort> select) {
            var max = ushort.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }
        /// <summary>
        /// The context is passed first on each call; the result is the largest ushort produced.
        /// </summary>
        public static ushort Max<C0, T>(this T[] array, C0 context0, System.Func<C0, T, ushort> select) {
            var max = ushort.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Context, element and index reach select, in that order.
        /// </summary>
        public static ushort Max<C0, T>(this T[] array, C0 context0, System.Func<C0, T, int, ushort> select) {
            var max = ushort.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Two contexts and no index; an empty array returns 0.
        /// </summary>
        public static ushort Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, ushort> select) {
            var max = ushort.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Two contexts plus the index; only a strictly greater projection replaces the current
        /// maximum.
        /// </summary>
        public static ushort Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, int, ushort> select) {
            var max = ushort.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Three contexts and no index, with the same 0 seed.
        /// </summary>
        public static ushort Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, System.Func<C0, C1, C2, T, ushort> select) {
            var max = ushort.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, context2, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Example: projecting strings through x =&gt; x.Length over lengths 2, 5 and 3 returns 5.
        /// An empty array returns int.MinValue, which callers must not mistake for a real
        /// projection unless one can produce it.
        /// </summary>
        public static int Max<T>(this T[] array, System.Func<T, int> select) {
            var max = int.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// A two-parameter lambda binds here as (element, index). Context-taking overloads instead
        /// take the context as a separate argument before the delegate.
        /// </summary>
        public static int Max<T>(this T[] array, System.Func<T, int, int> select) {
            var max = int.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }
        /// <summary>
        /// The context goes first on every call; the largest int projection wins, and ties keep the
        /// earlier equal value.
        /// </summary>
        public static int Max<C0, T>(this T[] array, C0 context0, System.Func<C0, T, int> select) {
            var max = int.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Context, element and index; an empty array returns int.MinValue without calling select.
        /// </summary>
        public static int Max<C0, T>(this T[] array, C0 context0, System.Func<C0, T, int, int> select) {
            var max = int.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Two contexts and no index; select runs once per element in index order.
        /// </summary>
        public static int Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, int> select) {
            var max = int.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Two contexts plus the element's index as the last delegate argument.
        /// </summary>
        public static int Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, int, int> select) {
            var max = int.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Three contexts and no index; the result is int.MinValue for empty input.
        /// </summary>
        public static int Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, System.Func<C0, C1, C2, T, int> select) {
            var max = int.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(context0, context1, context2, array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Unsigned projection seeded with 0, so an empty array and projections that are all 0
        /// return the same 0.
        /// </summary>
        public static uint Max<T>(this T[] array, System.Func<T, uint> select) {
            var max = uint.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i]);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }

        /// <summary>
        /// Index-aware uint projection; select receives each element with its position, and the
        /// largest returned value wins.
        /// </summary>
        public static uint Max<T>(this T[] array, System.Func<T, int, uint> select) {
            var max = uint.MinValue;
            for (int i = 0; i < array.Length; i++) {
                var curr = select(array[i], i);
                if (curr > max) {
                    max = curr;
                }
            }
            return max;
        }
    }
}
