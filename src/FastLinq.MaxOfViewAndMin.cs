/*
 * Computes maxima over the elements an ArrayTransform selects, and minima over arrays and lists,
 * each in a single pass that keeps a running best value. The Max overloads call Return on the
 * transform first. They then walk positions from StartIndex up to, but not including,
 * OnePastLastIndex. Each position is turned into a position in Data through the shared _tmpIndexes
 * table, and the element is passed to the selector together with any context values and, in some
 * overloads, that Data position. The Min overloads read arrays or lists directly by position, some
 * through a selector. No overload checks for an empty input: with nothing to visit, the seed comes
 * back, which is MinValue of the result type for Max and MaxValue for Min.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
		#region Max<transform, float>

		/// <summary>
		/// Returns the largest float the selector yields over the transform's elements. context0 is
		/// handed to every call, so the selector need not capture it. Every transform overload
		/// below follows these same steps, differing only in result type, context count and whether
		/// the position is passed.
		/// </summary>
		public static float Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, float> select)
		{
			// Return runs before Data, StartIndex and OnePastLastIndex are read, so the loop sees
			// the transform in whatever state this call leaves it.
			transform.Return();
			// Select max
			var max = float.MinValue;
			var array = transform.Data;
			// The range is half-open: with StartIndex 2 and OnePastLastIndex 5 the loop visits i =
			// 2, 3 and 4. When the two bounds are equal it visits nothing, and float.MinValue is
			// returned.
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				// _tmpIndexes maps a position in the range to a position in Data, so Data is read
				// in the order the table lists rather than by i.
				var index = _tmpIndexes[i];
				var v = select(context0, array[index]);
				// Strict greater-than keeps the first of several equal values. A NaN from the
				// selector fails every comparison, so it is skipped.
				if (v > max)
					max = v;
			}
			// If every selected value is negative infinity, none of them beats float.MinValue, so
			// float.MinValue is returned rather than negative infinity.
			return max;
		}

		/// <summary>
		/// Same as the overload above, except the selector also receives the element's position in
		/// Data.
		/// </summary>
		public static float Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, float> select)
		{
			transform.Return();
			// Select max
			var max = float.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				// The int passed is index, the Data position read from _tmpIndexes, not the loop
				// counter i. If the table holds 7 at position 2, the selector sees 7 when i is 2.
				var v = select(context0, array[index], index);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Both context values are forwarded unchanged, in the order given, to every selector call.
		/// </summary>
		public static float Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, float> select)
		{
			transform.Return();
			// Select max
			var max = float.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// The selector gets both contexts, the element, and its Data position taken from
		/// _tmpIndexes.
		/// </summary>
		public static float Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, float> select)
		{
			transform.Return();
			// Select max
			var max = float.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, array[index], index);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Three context values are forwarded to each call. No position is passed at this arity.
		/// </summary>
		public static float Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, float> select)
		{
			transform.Return();
			// Select max
			var max = float.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, context2, array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}
		#endregion

		#region Max<transform, double>
		/// <summary>
		/// Double version without context. The selector runs exactly once per visited element, in
		/// range order, so any side effects it has happen once each.
		/// </summary>
		public static double Max<T>(this ArrayTransform<T> transform, Func<T, double> select)
		{
			transform.Return();
			// Select max
			var max = double.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Double version whose selector also receives the element's Data position.
		/// </summary>
		public static double Max<T>(this ArrayTransform<T> transform, Func<T, int, double> select)
		{
			transform.Return();
			// Select max
			var max = double.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				// index here is the looked-up Data position, so two range positions that point at
				// the same Data slot pass the same number twice.
				var v = select(array[index], index);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// One context value and no position. Otherwise identical to the double overload above.
		/// </summary>
		public static double Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, double> select)
		{
			transform.Return();
			// Select max
			var max = double.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// One context value plus the Data position of each element.
		/// </summary>
		public static double Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, double> select)
		{
			transform.Return();
			// Select max
			var max = double.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, array[index], index);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Two context values, forwarded in order to each selector call.
		/// </summary>
		public static double Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, double> select)
		{
			transform.Return();
			// Select max
			var max = double.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Two contexts and the Data position are passed on every call.
		/// </summary>
		public static double Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, double> select)
		{
			transform.Return();
			// Select max
			var max = double.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, array[index], index);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Three contexts are passed, and no position.
		/// </summary>
		public static double Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, double> select)
		{
			transform.Return();
			// Select max
			var max = double.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, context2, array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}
		#endregion

		#region Max<transform, decimal>
		/// <summary>
		/// Decimal has no NaN or infinity, so the result is exactly the largest selected value, or
		/// decimal.MinValue for an empty range.
		/// </summary>
		public static decimal Max<T>(this ArrayTransform<T> transform, Func<T, decimal> select)
		{
			transform.Return();
			// Select max
			var max = decimal.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Decimal version whose selector also receives the element's Data position.
		/// </summary>
		public static decimal Max<T>(this ArrayTransform<T> transform, Func<T, int, decimal> select)
		{
			transform.Return();
			// Select max
			var max = decimal.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(array[index], index);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// One context value forwarded to each decimal selector call.
		/// </summary>
		public static decimal Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, decimal> select)
		{
			transform.Return();
			// Select max
			var max = decimal.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// One context and the Data position on every call.
		/// </summary>
		public static decimal Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, decimal> select)
		{
			transform.Return();
			// Select max
			var max = decimal.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, array[index], index);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Two contexts, no position.
		/// </summary>
		public static decimal Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, decimal> select)
		{
			transform.Return();
			// Select max
			var max = decimal.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Two contexts plus the Data position.
		/// </summary>
		public static decimal Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, decimal> select)
		{
			transform.Return();
			// Select max
			var max = decimal.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, array[index], index);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Three contexts, no position.
		/// </summary>
		public static decimal Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, decimal> select)
		{
			transform.Return();
			// Select max
			var max = decimal.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, context2, array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}
		#endregion

		#region Max<transform, char>
		/// <summary>
		/// Chars compare by their UTF-16 code unit number. The seed char.MinValue is code unit
		/// zero, so an empty range returns '\0', which cannot be told apart from a range whose
		/// largest selected char is '\0'.
		/// </summary>
		public static char Max<T>(this ArrayTransform<T> transform, Func<T, char> select)
		{
			transform.Return();
			// Select max
			var max = char.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Char version whose selector also receives the element's Data position.
		/// </summary>
		public static char Max<T>(this ArrayTransform<T> transform, Func<T, int, char> select)
		{
			transform.Return();
			// Select max
			var max = char.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(array[index], index);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// One context value forwarded to each char selector call.
		/// </summary>
		public static char Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, char> select)
		{
			transform.Return();
			// Select max
			var max = char.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// One context plus the Data position.
		/// </summary>
		public static char Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, char> select)
		{
			transform.Return();
			// Select max
			var max = char.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, array[index], index);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Two contexts, no position.
		/// </summary>
		public static char Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, char> select)
		{
			transform.Return();
			// Select max
			var max = char.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Two contexts plus the Data position.
		/// </summary>
		public static char Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, char> select)
		{
			transform.Return();
			// Select max
			var max = char.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, array[index], index);
				if (v > max)
					max = v;
			}
			return max;
		}

		/// <summary>
		/// Three contexts, no position.
		/// </summary>
		public static char Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, char> select)
		{
			transform.Return();
			// Select max
			var max = char.MinValue;
			var array = transform.Data;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				var index = _tmpIndexes[i];
				var v = select(context0, context1, context2, array[index]);
				if (v > max)
					max = v;
			}
			return max;
		}
		#endregion

		#region Min<array, sbyte>
		/// <summary>
		/// Seeds with sbyte.MaxValue, 127. For { 5, -3, 9 } the running minimum goes 127, 5, -3,
		/// and -3 is returned. An empty array returns 127. A null array throws
		/// NullReferenceException when Length is read.
		/// </summary>
		public static sbyte Min(this sbyte[] array)
		{
			var min = sbyte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}

		/// <summary>
		/// The selector is called once per element, in array order, and the smallest result is
		/// kept.
		/// </summary>
		public static sbyte Min<T>(this T[] array, Func<T, sbyte> select)
		{
			var min = sbyte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}

		public static sbyte Min<T>(this T[] array, Func<T, int, sbyte> select)
		{
			var min = sbyte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				// Unlike the transform overloads, the int passed here is the loop position i
				// itself, because the array is read directly.
				var v = select(array[i], i);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// One context value forwarded to every selector call.
		/// </summary>
		public static sbyte Min<C0, T>(this T[] array, C0 context0, Func<C0, T, sbyte> select)
		{
			var min = sbyte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// One context plus the array position i.
		/// </summary>
		public static sbyte Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, sbyte> select)
		{
			var min = sbyte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, array[i], i);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// Two contexts, forwarded in order.
		/// </summary>
		public static sbyte Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, sbyte> select)
		{
			var min = sbyte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, context1, array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// Two contexts plus the array position.
		/// </summary>
		public static sbyte Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, sbyte> select)
		{
			var min = sbyte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, context1, array[i], i);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// Three contexts, no position.
		/// </summary>
		public static sbyte Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, sbyte> select)
		{
			var min = sbyte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, context1, context2, array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}
		#endregion

		#region Min<array, byte>
		/// <summary>
		/// The seed is 255, so an empty array and an array of only 255s both return 255.
		/// </summary>
		public static byte Min(this byte[] array)
		{
			var min = byte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}

		/// <summary>
		/// Byte selector over any element type. An empty array yields byte.MaxValue.
		/// </summary>
		public static byte Min<T>(this T[] array, Func<T, byte> select)
		{
			var min = byte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// The selector also gets i, the element's array position.
		/// </summary>
		public static byte Min<T>(this T[] array, Func<T, int, byte> select)
		{
			var min = byte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(array[i], i);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// One context per call.
		/// </summary>
		public static byte Min<C0, T>(this T[] array, C0 context0, Func<C0, T, byte> select)
		{
			var min = byte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// One context plus the array position.
		/// </summary>
		public static byte Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, byte> select)
		{
			var min = byte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, array[i], i);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// Two contexts.
		/// </summary>
		public static byte Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, byte> select)
		{
			var min = byte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, context1, array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// Two contexts plus the array position.
		/// </summary>
		public static byte Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, byte> select)
		{
			var min = byte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, context1, array[i], i);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// Three contexts, no position.
		/// </summary>
		public static byte Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, byte> select)
		{
			var min = byte.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, context1, context2, array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}
		#endregion

		#region Min<array, short>
		/// <summary>
		/// Seeded with short.MaxValue. For { 300, -2 } the result is -2, and for an empty array it
		/// is 32767.
		/// </summary>
		public static short Min(this short[] array)
		{
			var min = short.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}

		/// <summary>
		/// Short selector over any element type.
		/// </summary>
		public static short Min<T>(this T[] array, Func<T, short> select)
		{
			var min = short.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// The selector also gets the array position i.
		/// </summary>
		public static short Min<T>(this T[] array, Func<T, int, short> select)
		{
			var min = short.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(array[i], i);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// One context per call.
		/// </summary>
		public static short Min<C0, T>(this T[] array, C0 context0, Func<C0, T, short> select)
		{
			var min = short.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// One context plus the array position.
		/// </summary>
		public static short Min<C0, T>(this T[] array, C0 context0, Func<C0, T, int, short> select)
		{
			var min = short.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, array[i], i);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// Two contexts.
		/// </summary>
		public static short Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, short> select)
		{
			var min = short.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, context1, array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// Two contexts plus the array position.
		/// </summary>
		public static short Min<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, short> select)
		{
			var min = short.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, context1, array[i], i);
				if (v < min)
					min = v;
			}

			return min;
		}

		/// <summary>
		/// Three contexts, no position.
		/// </summary>
		public static short Min<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, short> select)
		{
			var min = short.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(context0, context1, context2, array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}
		#endregion

		#region Min<array, ushort>
		/// <summary>
		/// The only ushort selector overload, with no context or position. An empty array yields
		/// 65535.
		/// </summary>
		public static ushort Min<T>(this T[] array, Func<T, ushort> select)
		{
			var min = ushort.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				var v = select(array[i]);
				if (v < min)
					min = v;
			}

			return min;
		}
		#endregion

		#region Min<array, ushort>
		/// <summary>
		/// Seeded with ushort.MaxValue. An empty array returns 65535.
		/// </summary>
		public static ushort Min(this ushort[] array)
		{
			var min = ushort.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}
		#endregion

		#region Min<array, int>
		/// <summary>
		/// For { 4, int.MaxValue } the result is 4. For an empty array it is int.MaxValue.
		/// </summary>
		public static int Min(this int[] array)
		{
			var min = int.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}
		#endregion

		#region Min<array, uint>
		/// <summary>
		/// Unsigned, so the seed uint.MaxValue is replaced by any smaller element. An empty array
		/// returns it unchanged.
		/// </summary>
		public static uint Min(this uint[] array)
		{
			var min = uint.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}

		#endregion

		#region Min<array, long>
		/// <summary>
		/// Seeded with long.MaxValue, which is returned for an empty array.
		/// </summary>
		public static long Min(this long[] array)
		{
			var min = long.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}

		#endregion

		#region Min<array, ulong>
		/// <summary>
		/// Seeded with ulong.MaxValue, which is returned for an empty array.
		/// </summary>
		public static ulong Min(this ulong[] array)
		{
			var min = ulong.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}
		#endregion

		#region Min<array, float>
		/// <summary>
		/// NaN elements fail the comparison and are skipped, so { 2.5f, NaN, -1f } gives -1f. An
		/// array of only positive infinities returns float.MaxValue.
		/// </summary>
		public static float Min(this float[] array)
		{
			var min = float.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}

		#endregion

		#region Min<array, double>
		/// <summary>
		/// Same rules as the float version: NaN is skipped, and all positive infinities give
		/// double.MaxValue.
		/// </summary>
		public static double Min(this double[] array)
		{
			var min = double.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}
		#endregion

		#region Min<array, decimal>
		/// <summary>
		/// Decimal has no NaN, so the result is the exact smallest element, or decimal.MaxValue
		/// when the array is empty.
		/// </summary>
		public static decimal Min(this decimal[] array)
		{
			var min = decimal.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}
		#endregion

		#region Min<array, char>
		/// <summary>
		/// Compares UTF-16 code units. An empty array returns char.MaxValue, code unit 0xFFFF.
		/// </summary>
		public static char Min(this char[] array)
		{
			var min = char.MaxValue;
			for (var i = 0; i < array.Length; i++)
			{
				if (array[i] < min)
					min = array[i];
			}

			return min;
		}
		#endregion

		#region Min<list, sbyte>
		/// <summary>
		/// The list versions mirror the array ones, reading by index up to Count. A null list
		/// throws NullReferenceException when Count is read, and an empty list returns
		/// sbyte.MaxValue.
		/// </summary>
		public static sbyte Min(this List<sbyte> list)
		{
			var min = sbyte.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}
		#endregion

		#region Min<list, byte>
		/// <summary>
		/// An empty list returns 255.
		/// </summary>
		public static byte Min(this List<byte> list)
		{
			var min = byte.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}
		#endregion

		#region Min<list, short>
		/// <summary>
		/// An empty list returns short.MaxValue.
		/// </summary>
		public static short Min(this List<short> list)
		{
			var min = short.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}
		#endregion

		#region Min<list, ushort>
		/// <summary>
		/// An empty list returns ushort.MaxValue.
		/// </summary>
		public static ushort Min(this List<ushort> list)
		{
			var min = ushort.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}
		#endregion

		#region Min<list, int>
		/// <summary>
		/// An empty list returns int.MaxValue.
		/// </summary>
		public static int Min(this List<int> list)
		{
			var min = int.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}
		#endregion

		#region Min<list, uint>
		/// <summary>
		/// An empty list returns uint.MaxValue.
		/// </summary>
		public static uint Min(this List<uint> list)
		{
			var min = uint.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}

		#endregion

		#region Min<list, long>
		/// <summary>
		/// An empty list returns long.MaxValue.
		/// </summary>
		public static long Min(this List<long> list)
		{
			var min = long.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}

		#endregion

		#region Min<list, ulong>
		/// <summary>
		/// An empty list returns ulong.MaxValue.
		/// </summary>
		public static ulong Min(this List<ulong> list)
		{
			var min = ulong.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}
		#endregion

		#region Min<list, float>
		/// <summary>
		/// NaN entries are skipped, and an empty list returns float.MaxValue.
		/// </summary>
		public static float Min(this List<float> list)
		{
			var min = float.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}

		#endregion

		#region Min<list, double>
		/// <summary>
		/// NaN entries are skipped, and an empty list returns double.MaxValue.
		/// </summary>
		public static double Min(this List<double> list)
		{
			var min = double.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}
		#endregion

		#region Min<list, decimal>
		/// <summary>
		/// An empty list returns decimal.MaxValue.
		/// </summary>
		public static decimal Min(this List<decimal> list)
		{
			var min = decimal.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}
		#endregion

		#region Min<list, char>
		/// <summary>
		/// An empty list returns char.MaxValue.
		/// </summary>
		public static char Min(this List<char> list)
		{
			var min = char.MaxValue;
			for (var i = 0; i < list.Count; i++)
			{
				if (list[i] < min)
					min = list[i];
			}

			return min;
		}
		#endregion
	}
}
