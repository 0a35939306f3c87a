/*
 * Finds the one element of a list or ArrayTransform view that a predicate accepts, and returns its
 * index. Fetches elements by position in throwing, try-style and default forms, plus forms that
 * clamp the index into range. Sums numeric arrays and lists, either directly or through a
 * selector. Context overloads pass their extra values unchanged to the delegate on each call. Each
 * ArrayTransform overload first calls Return on the transform, then reads the slots StartIndex up
 * to OnePastLastIndex of the shared _tmpIndexes table; each slot holds a position in
 * transform.Data. Every sum accumulates in the result type itself, with no widening.
 */
using System; // This file contains custom implementations of methods whose original library versions accept delegates as arguments. It removes all related boxing and allows all involved values to be entirely value typed when the compiler is capable of inlining.
using System.Collections.Generic;

namespace TalraDor.Linq
{
	public static partial class FastLinq
	{
		#region SingleIndexOf
		
		/// <summary>
		/// Returns the index of the one element the predicate accepts, or -1 when none or more than
		/// one do, so a caller cannot tell those two failures apart from the result alone. Example:
		/// matches at 2 and 5 return -1 as soon as k reaches 5, and the remaining elements are not
		/// tested.
		/// </summary>
		public static int SingleIndexOf<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match)
		{
			// -1 means "no match yet"; list indexes are never negative, so it cannot collide with
			// a real match.
			var matchingIndex = -1;
			// Count is read once, so the predicate is tried for each k below the count at entry.
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				if (match(context0, list[k]))
				{
					// A second match ends the search at once; keeping the first index here would
					// wrongly report a unique match.
					if (matchingIndex != -1)
						return -1;
					matchingIndex = k;
				}
			return matchingIndex;
		}

		/// <summary>
		/// Same single-match search, but the predicate also receives the element's list index k.
		/// </summary>
		public static int SingleIndexOf<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match)
		{
			var matchingIndex = -1;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				if (match(context0, list[k], k))
				{
					if (matchingIndex != -1)
						return -1;
					matchingIndex = k;
				}
			return matchingIndex;
		}
		
		/// <summary>
		/// Both context values reach every predicate call unchanged, with the element last.
		/// </summary>
		public static int SingleIndexOf<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
		{
			var matchingIndex = -1;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				if (match(context0, context1, list[k]))
				{
					if (matchingIndex != -1)
						return -1;
					matchingIndex = k;
				}
			return matchingIndex;
		}

		/// <summary>
		/// Two contexts plus the list index k; the result and the rules on zero or several matches
		/// are as in the one-context form.
		/// </summary>
		public static int SingleIndexOf<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
		{
			var matchingIndex = -1;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				if (match(context0, context1, list[k], k))
				{
					if (matchingIndex != -1)
						return -1;
					matchingIndex = k;
				}
			return matchingIndex;
		}

		/// <summary>
		/// Three contexts; no index-taking variant exists at this arity, so a predicate needing k
		/// must use a smaller overload.
		/// </summary>
		public static int SingleIndexOf<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
		{
			var matchingIndex = -1;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				if (match(context0, context1, context2, list[k]))
				{
					if (matchingIndex != -1)
						return -1;
					matchingIndex = k;
				}
			return matchingIndex;
		}

		/// <summary>
		/// With no predicate the view itself must hold exactly one entry. The result is the Data
		/// position stored at _tmpIndexes[StartIndex], not the slot offset 0.
		/// </summary>
		public static int SingleIndexOf<T>(this ArrayTransform<T> transform)
		{
			// Each ArrayTransform overload in this file calls Return before reading StartIndex,
			// OnePastLastIndex, GetCount or _tmpIndexes.
			transform.Return();
			// Example: StartIndex 3 with a count of 1 returns _tmpIndexes[3]; a count of 0 or 2
			// both give -1.
			return transform.GetCount() == 1 ? _tmpIndexes[transform.StartIndex] : -1;
		}
		
		/// <summary>
		/// Walks the view slots from StartIndex up to, but not including, OnePastLastIndex. The
		/// value returned is a position in transform.Data, not an offset within the view.
		/// </summary>
		public static int SingleIndexOf<T>(this ArrayTransform<T> transform, Func<T, bool> match)
		{
			transform.Return();
			var matchingIndex = -1;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
			{
				// Each slot maps to the element's place in Data. For example, slot 5 holding 12
				// tests Data[12], and 12 is what may be returned.
				var trueIndex = _tmpIndexes[i];
				if (match(transform.Data[trueIndex]))
				{
					if (matchingIndex != -1)
						return -1;
					matchingIndex = trueIndex;
				}
			}
			return matchingIndex;
		}

		/// <summary>
		/// The predicate's int argument is the Data position trueIndex, not the slot number, so it
		/// matches the value the method returns.
		/// </summary>
		public static int SingleIndexOf<T>(this ArrayTransform<T> transform, Func<T, int, bool> match)
		{
			transform.Return();
			var matchingIndex = -1;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
			{
				var trueIndex = _tmpIndexes[i];
				if (match(transform.Data[trueIndex], trueIndex))
				{
					if (matchingIndex != -1)
						return -1;
					matchingIndex = trueIndex;
				}
			}
			return matchingIndex;
		}
		
		/// <summary>
		/// The context goes unchanged to each predicate call; the result is a Data position or -1,
		/// as above.
		/// </summary>
		public static int SingleIndexOf<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match)
		{
			transform.Return();
			var matchingIndex = -1;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
			{
				var trueIndex = _tmpIndexes[i];
				if (match(context0, transform.Data[trueIndex]))
				{
					if (matchingIndex != -1)
						return -1;
					matchingIndex = trueIndex;
				}
			}
			return matchingIndex;
		}

		/// <summary>
		/// The predicate gets the context, the element and its Data position.
		/// </summary>
		public static int SingleIndexOf<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match)
		{
			transform.Return();
			var matchingIndex = -1;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
			{
				var trueIndex = _tmpIndexes[i];
				if (match(context0, transform.Data[trueIndex], trueIndex))
				{
					if (matchingIndex != -1)
						return -1;
					matchingIndex = trueIndex;
				}
			}
			return matchingIndex;
		}

		/// <summary>
		/// Two contexts, element last; a second match stops the loop with -1.
		/// </summary>
		public static int SingleIndexOf<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
		{
			transform.Return();
			var matchingIndex = -1;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
			{
				var trueIndex = _tmpIndexes[i];
				if (match(context0, context1, transform.Data[trueIndex]))
				{
					if (matchingIndex != -1)
						return -1;
					matchingIndex = trueIndex;
				}
			}
			return matchingIndex;
		}

		/// <summary>
		/// Two contexts, the element and its Data position; as with every overload here, a unique
		/// match yields trueIndex, not i.
		/// </summary>
		public static int SingleIndexOf<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
		{
			transform.Return();
			var matchingIndex = -1;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
			{
				var trueIndex = _tmpIndexes[i];
				if (match(context0, context1, transform.Data[trueIndex], trueIndex))
				{
					if (matchingIndex != -1)
						return -1;
					matchingIndex = trueIndex;
				}
			}
			return matchingIndex;
		}

		/// <summary>
		/// Three contexts, no index argument; the window and return rules match the other
		/// ArrayTransform overloads.
		/// </summary>
		public static int SingleIndexOf<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
		{
			transform.Return();
			var matchingIndex = -1;
			for (var i = transform.StartIndex; i < transform.OnePastLastIndex; ++i)
			{
				var trueIndex = _tmpIndexes[i];
				if (match(context0, context1, context2, transform.Data[trueIndex]))
				{
					if (matchingIndex != -1)
						return -1;
					matchingIndex = trueIndex;
				}
			}
			return matchingIndex;
		}

		#endregion

		#region ElementAt
		
		/// <summary>
		/// An out-of-range index throws InvalidOperationException with the message "NoElements",
		/// even when the array has elements, instead of the IndexOutOfRangeException the array
		/// indexer would raise.
		/// </summary>
		public static T ElementAt<T>(this T[] array, int index)
		{
			// Both bounds are tested, so negative indexes fail too; on an empty array every index
			// fails.
			if (index >= 0 && index < array.Length)
				return array[index];
			throw new InvalidOperationException("NoElements");
		}

		/// <summary>
		/// The List form throws the same exception in place of the indexer's
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static T ElementAt<T>(this List<T> list, int index)
		{
			if (index >= 0 && index < list.Count)
				return list[index];
			throw new InvalidOperationException("NoElements");
		}
		
		/// <summary>
		/// On success it returns true with the element. Otherwise it returns false with result set
		/// to default(T), which is null for reference types and zero for numbers.
		/// </summary>
		public static bool ElementAt<T>(this T[] array, int index, out T result)
		{
			if (index >= 0 && index < array.Length)
			{
				result = array[index];
				return true;
			}
			// An out parameter must be assigned on every path, so the failure path writes
			// default(T).
			result = default(T);
			return false;
		}

		public static bool ElementAt<T>(this List<T> list, int index, out T result)
		{
			if (index >= 0 && index < list.Count)
			{
				result = list[index];
				return true;
			}
			result = default(T);
			return false;
		}
		
		/// <summary>
		/// Same range test as ElementAt, but returns default(T) instead of throwing. A stored
		/// default value and an out-of-range index then look the same.
		/// </summary>
		public static T ElementAtOrDefault<T>(this T[] array, int index)
		{
			return index >= 0 && index < array.Length ? array[index] : default(T);
		}

		public static T ElementAtOrDefault<T>(this List<T> list, int index)
		{
			return index >= 0 && index < list.Count ? list[index] : default(T);
		}

		
		/// <summary>
		/// index counts from the start of the view: slot StartIndex + index of _tmpIndexes gives
		/// the Data position. Example: StartIndex 4 and index 2 read Data[_tmpIndexes[6]].
		/// </summary>
		public static T ElementAt<T>(this ArrayTransform<T> transform, int index)
		{
			transform.Return();
			// GetCount bounds the index, so an index past the view's end throws even if Data is
			// longer; the throw expression keeps this one conditional.
			return index >= 0 && index < transform.GetCount() ?
				transform.Data[_tmpIndexes[transform.StartIndex + index]] : 
				throw new InvalidOperationException("NoElements");
		}

		/// <summary>
		/// Try-style form of the view lookup; it maps the index through _tmpIndexes only after the
		/// range test passes.
		/// </summary>
		public static bool ElementAt<T>(this ArrayTransform<T> transform, int index, out T result)
		{
			transform.Return();
			if (index >= 0 && index < transform.GetCount())
			{
				result = transform.Data[_tmpIndexes[transform.StartIndex + index]];
				return true;
			}
			result = default(T);
			return false;
		}

		/// <summary>
		/// Returns default(T) for an index outside 0 to GetCount() - 1; the mapping is the same as
		/// in ElementAt.
		/// </summary>
		public static T ElementAtOrDefault<T>(this ArrayTransform<T> transform, int index)
		{
			transform.Return();
			return index >= 0 && index < transform.GetCount() ?
				transform.Data[_tmpIndexes[transform.StartIndex + index]] :
				default(T);
		}


		/// <summary>
		/// Unlike ElementAt, any index is accepted on a non-empty array; only an empty array
		/// throws.
		/// </summary>
		public static T ElementAtBounded<T>(this T[] array, int index)
		{
			// The empty check must come first: for an empty array the upper bound Length - 1 would
			// be -1.
			if (array.Length > 0)
			{
				// Clamp receives 0 and Length - 1 as its bounds; for a length of 4 these are 0 and
				// 3.
				index = Clamp(index, 0, array.Length - 1);
				return array[index];
			}
			throw new InvalidOperationException("NoElements");
		}

		/// <summary>
		/// The List form uses Count - 1 as the upper bound after the same empty check.
		/// </summary>
		public static T ElementAtBounded<T>(this List<T> list, int index)
		{
			if (list.Count > 0)
			{
				index = Clamp(index, 0, list.Count - 1);
				return list[index];
			}
			throw new InvalidOperationException("NoElements");
		}
		
		/// <summary>
		/// Returns true whenever the array is non-empty, whatever the index; it returns false only
		/// when the array is empty.
		/// </summary>
		public static bool ElementAtBounded<T>(this T[] array, int index, out T result)
		{
			if (array.Length > 0)
			{
				index = Clamp(index, 0, array.Length - 1);
				result = array[index];
				return true;
			}
			result = default(T);
			return false;
		}

		/// <summary>
		/// As with the array form, false means an empty list, never a bad index.
		/// </summary>
		public static bool ElementAtBounded<T>(this List<T> list, int index, out T result)
		{
			if (list.Count > 0)
			{
				index = Clamp(index, 0, list.Count - 1);
				result = list[index];
				return true;
			}
			result = default(T);
			return false;
		}
		
		/// <summary>
		/// default(T) comes back only for an empty array; any index on a non-empty array yields an
		/// element.
		/// </summary>
		public static T ElementAtBoundedOrDefault<T>(this T[] array, int index)
		{
			if (array.Length > 0)
			{
				index = Clamp(index, 0, array.Length - 1);
				return array[index];
			}
			return default(T);
		}

		public static T ElementAtBoundedOrDefault<T>(this List<T> list, int index)
		{
			if (list.Count > 0)
			{
				index = Clamp(index, 0, list.Count - 1);
				return list[index];
			}
			return default(T);
		}
		
		/// <summary>
		/// Bounds come from the view's count, not from Data's length, and the clamped index is then
		/// mapped through _tmpIndexes. Example: count 3 and StartIndex 10 give bounds 0 and 2, and
		/// the read is Data[_tmpIndexes[10 + clamped index]].
		/// </summary>
		public static T ElementAtBounded<T>(this ArrayTransform<T> transform, int index)
		{
			transform.Return();
			// The count is stored after Return, so the empty test and the clamp use the same
			// value.
			var count = transform.GetCount();
			if (count > 0)
			{
				index = Clamp(index, 0, count - 1);
				return transform.Data[_tmpIndexes[transform.StartIndex + index]];
			}
			throw new InvalidOperationException("NoElements");
		}

		/// <summary>
		/// Try-style view form: false only for an empty view.
		/// </summary>
		public static bool ElementAtBounded<T>(this ArrayTransform<T> transform, int index, out T result)
		{
			transform.Return();
			var count = transform.GetCount();
			if (count > 0)
			{
				index = Clamp(index, 0, count - 1);
				result = transform.Data[_tmpIndexes[transform.StartIndex + index]];
				return true;
			}
			result = default(T);
			return false;
		}

		/// <summary>
		/// Returns default(T) only for an empty view; otherwise it reads the clamped slot.
		/// </summary>
		public static T ElementAtBoundedOrDefault<T>(this ArrayTransform<T> transform, int index)
		{
			transform.Return();
			var count = transform.GetCount();
			if (count > 0)
			{
				index = Clamp(index, 0, count - 1);
				return transform.Data[_tmpIndexes[transform.StartIndex + index]];
			}
			return default(T);
		}
		
		#endregion

		#region Sum 1-arg

#region 1-element arrays
		/// <summary>
		/// Compound assignment narrows back to sbyte at each step. Overflow therefore wraps in an
		/// unchecked context and throws OverflowException in a checked one. An empty array sums to
		/// 0.
		/// </summary>
		public static sbyte Sum(this sbyte[] array)
		{
			sbyte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += array[k];
			return sum;
		}
		
		/// <summary>
		/// Example, unchecked: elements 200 and 100 leave the byte sum at 44 (300 - 256).
		/// </summary>
		public static byte Sum(this byte[] array)
		{
			byte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += array[k];
			return sum;
		}
		
		public static short Sum(this short[] array)
		{
			short sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += array[k];
			return sum;
		}
		
		public static ushort Sum(this ushort[] array)
		{
			ushort sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += array[k];
			return sum;
		}
		
		/// <summary>
		/// No widening to long: two elements of int.MaxValue sum to -2 in an unchecked context.
		/// </summary>
		public static int Sum(this int[] array)
		{
			int sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += array[k];
			return sum;
		}
		
		public static uint Sum(this uint[] array)
		{
			uint sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += array[k];
			return sum;
		}
		
		public static long Sum(this long[] array)
		{
			long sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += array[k];
			return sum;
		}
		
		public static ulong Sum(this ulong[] array)
		{
			ulong sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += array[k];
			return sum;
		}
		
		/// <summary>
		/// Elements are added in array order, so rounding depends on that order; a NaN element
		/// makes the result NaN.
		/// </summary>
		public static float Sum(this float[] array)
		{
			float sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += array[k];
			return sum;
		}
		
		public static double Sum(this double[] array)
		{
			double sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += array[k];
			return sum;
		}
		
		/// <summary>
		/// Decimal addition throws OverflowException on overflow whatever the checked context.
		/// </summary>
		public static decimal Sum(this decimal[] array)
		{
			decimal sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += array[k];
			return sum;
		}
		#endregion

#region 1-element lists
		/// <summary>
		/// List sums read Count once, then index the list; a null list throws
		/// NullReferenceException at Count.
		/// </summary>
		public static sbyte Sum(this List<sbyte> list)
		{
			sbyte sum = 0;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				sum += list[k];
			return sum;
		}
		
		/// <summary>
		/// Same narrowing as the byte array sum; the result wraps past 255 in an unchecked context.
		/// </summary>
		public static byte Sum(this List<byte> list)
		{
			byte sum = 0;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				sum += list[k];
			return sum;
		}
		
		public static short Sum(this List<short> list)
		{
			short sum = 0;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				sum += list[k];
			return sum;
		}
		
		public static ushort Sum(this List<ushort> list)
		{
			ushort sum = 0;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				sum += list[k];
			return sum;
		}
		
		/// <summary>
		/// Sums in int, with the same overflow behaviour as the int array sum.
		/// </summary>
		public static int Sum(this List<int> list)
		{
			int sum = 0;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				sum += list[k];
			return sum;
		}
		
		public static uint Sum(this List<uint> list)
		{
			uint sum = 0;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				sum += list[k];
			return sum;
		}
		
		public static long Sum(this List<long> list)
		{
			long sum = 0;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				sum += list[k];
			return sum;
		}
		
		public static ulong Sum(this List<ulong> list)
		{
			ulong sum = 0;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				sum += list[k];
			return sum;
		}
		
		/// <summary>
		/// Adds in list order in float precision; there is no compensation for rounding.
		/// </summary>
		public static float Sum(this List<float> list)
		{
			float sum = 0;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				sum += list[k];
			return sum;
		}
		
		public static double Sum(this List<double> list)
		{
			double sum = 0;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				sum += list[k];
			return sum;
		}
		
		/// <summary>
		/// Any overflow throws, as with the decimal array sum.
		/// </summary>
		public static decimal Sum(this List<decimal> list)
		{
			decimal sum = 0;
			var count = list.Count;
			for (var k = 0; k < count; ++k)
				sum += list[k];
			return sum;
		}
#endregion

#region Selector element support arrays

		/// <summary>
		/// Calls select once per element in array order and adds each result into an sbyte
		/// accumulator, with the same narrowing as the plain sbyte sum.
		/// </summary>
		public static sbyte Sum<T>(this T[] array, Func<T, sbyte> select)
		{
			sbyte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k]);
			return sum;
		}

		/// <summary>
		/// The selector also receives the element's array index k.
		/// </summary>
		public static sbyte Sum<T>(this T[] array, Func<T, int, sbyte> select)
		{
			sbyte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k], k);
			return sum;
		}

		/// <summary>
		/// The context value goes unchanged to every selector call, ahead of the element.
		/// </summary>
		public static sbyte Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, sbyte> select)
		{
			sbyte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k]);
			return sum;
		}

		public static sbyte Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int, sbyte> select)
		{
			sbyte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k], k);
			return sum;
		}

		public static sbyte Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, sbyte> select)
		{
			sbyte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k]);
			return sum;
		}

		public static sbyte Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, sbyte> select)
		{
			sbyte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k], k);
			return sum;
		}

		public static sbyte Sum<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, sbyte> select)
		{
			sbyte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, context2, array[k]);
			return sum;
		}
		
		/// <summary>
		/// Byte selector sum; the accumulator narrows to byte after each addition.
		/// </summary>
		public static byte Sum<T>(this T[] array, Func<T, byte> select)
		{
			byte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k]);
			return sum;
		}

		public static byte Sum<T>(this T[] array, Func<T, int, byte> select)
		{
			byte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k], k);
			return sum;
		}

		public static byte Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, byte> select)
		{
			byte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k]);
			return sum;
		}

		public static byte Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int, byte> select)
		{
			byte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k], k);
			return sum;
		}

		public static byte Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, byte> select)
		{
			byte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k]);
			return sum;
		}

		public static byte Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, byte> select)
		{
			byte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k], k);
			return sum;
		}

		public static byte Sum<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, byte> select)
		{
			byte sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, context2, array[k]);
			return sum;
		}
		
		/// <summary>
		/// Short selector sum; overflow follows the checked context, as in the plain short sum.
		/// </summary>
		public static short Sum<T>(this T[] array, Func<T, short> select)
		{
			short sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k]);
			return sum;
		}

		public static short Sum<T>(this T[] array, Func<T, int, short> select)
		{
			short sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k], k);
			return sum;
		}

		public static short Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, short> select)
		{
			short sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k]);
			return sum;
		}

		public static short Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int, short> select)
		{
			short sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k], k);
			return sum;
		}

		public static short Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, short> select)
		{
			short sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k]);
			return sum;
		}

		public static short Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, short> select)
		{
			short sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k], k);
			return sum;
		}

		public static short Sum<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, short> select)
		{
			short sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, context2, array[k]);
			return sum;
		}
		
		/// <summary>
		/// Ushort selector sum, following the same pattern as the sbyte group.
		/// </summary>
		public static ushort Sum<T>(this T[] array, Func<T, ushort> select)
		{
			ushort sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k]);
			return sum;
		}

		public static ushort Sum<T>(this T[] array, Func<T, int, ushort> select)
		{
			ushort sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k], k);
			return sum;
		}

		public static ushort Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, ushort> select)
		{
			ushort sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k]);
			return sum;
		}

		public static ushort Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int, ushort> select)
		{
			ushort sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k], k);
			return sum;
		}

		public static ushort Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, ushort> select)
		{
			ushort sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k]);
			return sum;
		}

		public static ushort Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, ushort> select)
		{
			ushort sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k], k);
			return sum;
		}

		public static ushort Sum<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ushort> select)
		{
			ushort sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, context2, array[k]);
			return sum;
		}
		
		/// <summary>
		/// Results accumulate in int; an empty array returns 0 without calling select.
		/// </summary>
		public static int Sum<T>(this T[] array, Func<T, int> select)
		{
			int sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k]);
			return sum;
		}

		/// <summary>
		/// k runs from 0 to Length - 1 and is passed with each element.
		/// </summary>
		public static int Sum<T>(this T[] array, Func<T, int, int> select)
		{
			int sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k], k);
			return sum;
		}

		public static int Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int> select)
		{
			int sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k]);
			return sum;
		}

		public static int Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int, int> select)
		{
			int sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k], k);
			return sum;
		}

		public static int Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int> select)
		{
			int sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k]);
			return sum;
		}

		public static int Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, int> select)
		{
			int sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k], k);
			return sum;
		}

		public static int Sum<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, int> select)
		{
			int sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, context2, array[k]);
			return sum;
		}
		
		/// <summary>
		/// Uint selector sum; an unchecked overflow wraps modulo 2^32.
		/// </summary>
		public static uint Sum<T>(this T[] array, Func<T, uint> select)
		{
			uint sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k]);
			return sum;
		}

		public static uint Sum<T>(this T[] array, Func<T, int, uint> select)
		{
			uint sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k], k);
			return sum;
		}

		public static uint Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, uint> select)
		{
			uint sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k]);
			return sum;
		}

		public static uint Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int, uint> select)
		{
			uint sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k], k);
			return sum;
		}

		public static uint Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, uint> select)
		{
			uint sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k]);
			return sum;
		}

		public static uint Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, uint> select)
		{
			uint sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k], k);
			return sum;
		}

		public static uint Sum<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, uint> select)
		{
			uint sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, context2, array[k]);
			return sum;
		}
		
		/// <summary>
		/// The sum and each selector result are long, so no conversion happens per step.
		/// </summary>
		public static long Sum<T>(this T[] array, Func<T, long> select)
		{
			long sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k]);
			return sum;
		}

		public static long Sum<T>(this T[] array, Func<T, int, long> select)
		{
			long sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k], k);
			return sum;
		}

		public static long Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, long> select)
		{
			long sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k]);
			return sum;
		}

		public static long Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int, long> select)
		{
			long sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k], k);
			return sum;
		}

		public static long Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, long> select)
		{
			long sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k]);
			return sum;
		}

		public static long Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, long> select)
		{
			long sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k], k);
			return sum;
		}

		public static long Sum<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, long> select)
		{
			long sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, context2, array[k]);
			return sum;
		}
		
		/// <summary>
		/// Ulong selector sum; the selector's results are added as they are, in array order.
		/// </summary>
		public static ulong Sum<T>(this T[] array, Func<T, ulong> select)
		{
			ulong sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k]);
			return sum;
		}

		public static ulong Sum<T>(this T[] array, Func<T, int, ulong> select)
		{
			ulong sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k], k);
			return sum;
		}

		public static ulong Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, ulong> select)
		{
			ulong sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k]);
			return sum;
		}

		public static ulong Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int, ulong> select)
		{
			ulong sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k], k);
			return sum;
		}

		public static ulong Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, ulong> select)
		{
			ulong sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k]);
			return sum;
		}

		public static ulong Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, ulong> select)
		{
			ulong sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k], k);
			return sum;
		}

		public static ulong Sum<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ulong> select)
		{
			ulong sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, context2, array[k]);
			return sum;
		}
		
		/// <summary>
		/// Float selector sum; each result is added in array order, so rounding follows that order.
		/// </summary>
		public static float Sum<T>(this T[] array, Func<T, float> select)
		{
			float sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k]);
			return sum;
		}

		/// <summary>
		/// The selector receives the element and its index k.
		/// </summary>
		public static float Sum<T>(this T[] array, Func<T, int, float> select)
		{
			float sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(array[k], k);
			return sum;
		}

		/// <summary>
		/// The single context goes to every call ahead of the element.
		/// </summary>
		public static float Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, float> select)
		{
			float sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k]);
			return sum;
		}

		public static float Sum<C0, T>(this T[] array, C0 context0, Func<C0, T, int, float> select)
		{
			float sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, array[k], k);
			return sum;
		}

		/// <summary>
		/// Two contexts are passed in order, then the element, for each array slot.
		/// </summary>
		public static float Sum<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, float> select)
		{
			float sum = 0;
			for (var k = 0; k < array.Length; ++k)
				sum += select(context0, context1, array[k]);
			return sum;
		}
#endregion

		#endregion
	}
}
