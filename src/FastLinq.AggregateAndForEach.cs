/*
 * Provides extension versions of Contains, Aggregate, ForEach and First for arrays, List<T> and
 * ArrayTransform<T>, walking their sources with indexed for loops. The overloads differ in two
 * ways: whether the delegate also receives an int index, and how many context values are passed,
 * unchanged, to every delegate call. Each ArrayTransform overload first calls transform.Return()
 * and then reads transform.Data. It then walks positions StartIndex up to OnePastLastIndex and
 * turns each position into an element index through the class's static _tmpIndexes table, which is
 * state shared by all of them. Seedless Aggregate returns default(T) on empty input, while First
 * throws InvalidOperationException.
 */
using System.Collections.Generic;
namespace TalraDor.Linq
{
	public static partial class FastLinq
	{
		// every method in this class corresponds to the linq method in the name (including specialized methods), but with
		// contextX parameters.

		#region Contains
		public static bool Contains(this List<uint> list, uint item)
		{
			// Linear scan from index 0 that stops at the first element equal to item by ==. The
			// bound is re-read from list.Count on every pass, and an empty list goes straight to
			// false.
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item) return true;
			// Reached only when no element matched, which includes the empty list.
			return false;
		}
		public static bool Contains(this List<long> list, long item)
		{
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item) return true;
			return false;
		}
		public static bool Contains(this List<ulong> list, ulong item)
		{
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item) return true;
			return false;
		}
		/// <summary>
		/// Float == follows IEEE rules, so a NaN item never matches, not even a NaN element, while
		/// 0.0f and -0.0f match each other.
		/// </summary>
		public static bool Contains(this List<float> list, float item)
		{
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item) return true;
			return false;
		}
		/// <summary>
		/// Same IEEE comparison as the float overload: NaN never matches, and positive and negative
		/// zero are equal.
		/// </summary>
		public static bool Contains(this List<double> list, double item)
		{
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item) return true;
			return false;
		}
		/// <summary>
		/// Decimal == compares numeric value and ignores scale, so searching for 1.0m finds an
		/// element stored as 1.00m.
		/// </summary>
		public static bool Contains(this List<decimal> list, decimal item)
		{
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item) return true;
			return false;
		}
		/// <summary>
		/// Compares UTF-16 code units directly, so 'a' does not find 'A'.
		/// </summary>
		public static bool Contains(this List<char> list, char item)
		{
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item) return true;
			return false;
		}
		public static bool Contains(this List<bool> list, bool item)
		{
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item) return true;
			return false;
		}
		/// <summary>
		/// String == is ordinal value equality, not reference identity. A separate instance with
		/// the same characters matches, letter case counts, and a null item matches a null element.
		/// </summary>
		public static bool Contains(this List<string> list, string item)
		{
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item) return true;
			return false;
		}
		/// <summary>
		/// Return() runs before Data or the bounds are read, so the scan sees whatever state that
		/// call leaves. Positions name elements only indirectly. For StartIndex 2, OnePastLastIndex
		/// 4 and _tmpIndexes[2] = 5, _tmpIndexes[3] = 0, only Data[5] and then Data[0] are
		/// compared.
		/// </summary>
		public static bool Contains(this ArrayTransform<sbyte> transform, sbyte item)
		{
			transform.Return();
			sbyte[] array = transform.Data;
			// When StartIndex equals OnePastLastIndex the body never runs and the result is false.
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				// _tmpIndexes is static, so its contents at the moment of the loop decide which
				// elements are read; nothing here holds a copy of it.
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		public static bool Contains(this ArrayTransform<byte> transform, byte item)
		{
			transform.Return();
			byte[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		public static bool Contains(this ArrayTransform<short> transform, short item)
		{
			transform.Return();
			short[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		public static bool Contains(this ArrayTransform<ushort> transform, ushort item)
		{
			transform.Return();
			ushort[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		public static bool Contains(this ArrayTransform<int> transform, int item)
		{
			transform.Return();
			int[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		public static bool Contains(this ArrayTransform<uint> transform, uint item)
		{
			transform.Return();
			uint[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		public static bool Contains(this ArrayTransform<long> transform, long item)
		{
			transform.Return();
			long[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		public static bool Contains(this ArrayTransform<ulong> transform, ulong item)
		{
			transform.Return();
			ulong[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		/// <summary>
		/// As with List&lt;float&gt;, a NaN item never matches any selected element.
		/// </summary>
		public static bool Contains(this ArrayTransform<float> transform, float item)
		{
			transform.Return();
			float[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		public static bool Contains(this ArrayTransform<double> transform, double item)
		{
			transform.Return();
			double[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		/// <summary>
		/// Value comparison ignores scale here too, so 2.50m matches 2.5m.
		/// </summary>
		public static bool Contains(this ArrayTransform<decimal> transform, decimal item)
		{
			transform.Return();
			decimal[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		public static bool Contains(this ArrayTransform<char> transform, char item)
		{
			transform.Return();
			char[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		public static bool Contains(this ArrayTransform<bool> transform, bool item)
		{
			transform.Return();
			bool[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		/// <summary>
		/// Ordinal string == again: equal text in a different instance matches, and null matches
		/// null.
		/// </summary>
		public static bool Contains(this ArrayTransform<string> transform, string item)
		{
			transform.Return();
			string[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (array[index] == item) return true;
			}
			return false;
		}
		#endregion

		#region Aggregate
		/// <summary>
		/// Seedless fold: the first element becomes the accumulator, and aggregate is applied to
		/// each later element from left to right. For example, [2, 5, 3] with (a, b) =&gt; a + b
		/// gives 2, then 7, then 10.
		/// </summary>
		public static T Aggregate<T>(this T[] array, System.Func<T, T, T> aggregate)
		{
			// Empty input returns default(T) instead of throwing, which is 0 for numbers and null
			// for reference types. An empty int array and new[] { 0 } therefore both sum to 0.
			if (array.Length == 0) return default(T);
			// With a single element the delegate is never called, and that element is returned as
			// is.
			T result = array[0];
			for (int i = 1; i < array.Length; i++)
			{
				result = aggregate(result, array[i]);
			}
			return result;
		}
		/// <summary>
		/// The int handed to the delegate is the position of the element being folded in, so it
		/// starts at 1 and never takes 0; element 0 is the seed.
		/// </summary>
		public static T Aggregate<T>(this T[] array, System.Func<T, T, int, T> aggregate)
		{
			if (array.Length == 0) return default(T);
			T result = array[0];
			for (int i = 1; i < array.Length; i++)
			{
				result = aggregate(result, array[i], i);
			}
			return result;
		}
		/// <summary>
		/// context0 is forwarded unchanged as the first argument of every call, so the delegate can
		/// read state from its parameters instead of from captured variables.
		/// </summary>
		public static T Aggregate<C0, T>(this T[] array, C0 context0, System.Func<C0, T, T, T> aggregate)
		{
			if (array.Length == 0) return default(T);
			T result = array[0];
			for (int i = 1; i < array.Length; i++)
			{
				result = aggregate(context0, result, array[i]);
			}
			return result;
		}
		public static T Aggregate<C0, T>(this T[] array, C0 context0, System.Func<C0, T, T, int, T> aggregate)
		{
			if (array.Length == 0) return default(T);
			T result = array[0];
			for (int i = 1; i < array.Length; i++)
			{
				result = aggregate(context0, result, array[i], i);
			}
			return result;
		}
		/// <summary>
		/// Argument order is both contexts, then the accumulator, then the element, matching the
		/// Func type parameters.
		/// </summary>
		public static T Aggregate<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, T, T> aggregate)
		{
			if (array.Length == 0) return default(T);
			T result = array[0];
			for (int i = 1; i < array.Length; i++)
			{
				result = aggregate(context0, context1, result, array[i]);
			}
			return result;
		}
		/// <summary>
		/// List counterpart of the seedless array fold. Count is re-read on every pass, so elements
		/// appended during the fold are folded in too, while the empty check happens only once at
		/// the start.
		/// </summary>
		public static T Aggregate<T>(this List<T> list, System.Func<T, T, T> aggregate)
		{
			if (list.Count == 0) return default(T);
			T result = list[0];
			for (int i = 1; i < list.Count; i++)
			{
				result = aggregate(result, list[i]);
			}
			return result;
		}
		/// <summary>
		/// As with arrays, the index starts at 1 because list[0] seeds the result.
		/// </summary>
		public static T Aggregate<T>(this List<T> list, System.Func<T, T, int, T> aggregate)
		{
			if (list.Count == 0) return default(T);
			T result = list[0];
			for (int i = 1; i < list.Count; i++)
			{
				result = aggregate(result, list[i], i);
			}
			return result;
		}
		public static T Aggregate<C0, T>(this List<T> list, C0 context0, System.Func<C0, T, T, T> aggregate)
		{
			if (list.Count == 0) return default(T);
			T result = list[0];
			for (int i = 1; i < list.Count; i++)
			{
				result = aggregate(context0, result, list[i]);
			}
			return result;
		}
		public static T Aggregate<C0, T>(this List<T> list, C0 context0, System.Func<C0, T, T, int, T> aggregate)
		{
			if (list.Count == 0) return default(T);
			T result = list[0];
			for (int i = 1; i < list.Count; i++)
			{
				result = aggregate(context0, result, list[i], i);
			}
			return result;
		}
		public static T Aggregate<C0, C1, T>(this List<T> list, C0 context0, C1 context1, System.Func<C0, C1, T, T, T> aggregate)
		{
			if (list.Count == 0) return default(T);
			T result = list[0];
			for (int i = 1; i < list.Count; i++)
			{
				result = aggregate(context0, context1, result, list[i]);
			}
			return result;
		}
		/// <summary>
		/// Seeded fold: the accumulator starts at seed and may be a type U different from the
		/// elements. aggregate runs once per element, so an empty array returns seed unchanged. For
		/// example, seed 10 over [1, 2] with (acc, x) =&gt; acc + x gives 11, then 13.
		/// </summary>
		public static U Aggregate<T, U>(this T[] array, U seed, System.Func<U, T, U> aggregate)
		{
			U result = seed;
			for (int i = 0; i < array.Length; i++)
			{
				result = aggregate(result, array[i]);
			}
			return result;
		}
		/// <summary>
		/// The index runs from 0 here because no element is used up as the seed.
		/// </summary>
		public static U Aggregate<T, U>(this T[] array, U seed, System.Func<U, T, int, U> aggregate)
		{
			U result = seed;
			for (int i = 0; i < array.Length; i++)
			{
				result = aggregate(result, array[i], i);
			}
			return result;
		}
		/// <summary>
		/// The context comes before the accumulator in the delegate's argument list.
		/// </summary>
		public static U Aggregate<C0, T, U>(this T[] array, C0 context0, U seed, System.Func<C0, U, T, U> aggregate)
		{
			U result = seed;
			for (int i = 0; i < array.Length; i++)
			{
				result = aggregate(context0, result, array[i]);
			}
			return result;
		}
		public static U Aggregate<C0, T, U>(this T[] array, C0 context0, U seed, System.Func<C0, U, T, int, U> aggregate)
		{
			U result = seed;
			for (int i = 0; i < array.Length; i++)
			{
				result = aggregate(context0, result, array[i], i);
			}
			return result;
		}
		public static U Aggregate<C0, C1, T, U>(this T[] array, C0 context0, C1 context1, U seed, System.Func<C0, C1, U, T, U> aggregate)
		{
			U result = seed;
			for (int i = 0; i < array.Length; i++)
			{
				result = aggregate(context0, context1, result, array[i]);
			}
			return result;
		}
		/// <summary>
		/// List version of the seeded fold; Count is checked on each pass, as in the other List
		/// loops here.
		/// </summary>
		public static U Aggregate<T, U>(this List<T> list, U seed, System.Func<U, T, U> aggregate)
		{
			U result = seed;
			for (int i = 0; i < list.Count; i++)
			{
				result = aggregate(result, list[i]);
			}
			return result;
		}
		public static U Aggregate<T, U>(this List<T> list, U seed, System.Func<U, T, int, U> aggregate)
		{
			U result = seed;
			for (int i = 0; i < list.Count; i++)
			{
				result = aggregate(result, list[i], i);
			}
			return result;
		}
		public static U Aggregate<C0, T, U>(this List<T> list, C0 context0, U seed, System.Func<C0, U, T, U> aggregate)
		{
			U result = seed;
			for (int i = 0; i < list.Count; i++)
			{
				result = aggregate(context0, result, list[i]);
			}
			return result;
		}
		public static U Aggregate<C0, T, U>(this List<T> list, C0 context0, U seed, System.Func<C0, U, T, int, U> aggregate)
		{
			U result = seed;
			for (int i = 0; i < list.Count; i++)
			{
				result = aggregate(context0, result, list[i], i);
			}
			return result;
		}
		public static U Aggregate<C0, C1, T, U>(this List<T> list, C0 context0, C1 context1, U seed, System.Func<C0, C1, U, T, U> aggregate)
		{
			U result = seed;
			for (int i = 0; i < list.Count; i++)
			{
				result = aggregate(context0, context1, result, list[i]);
			}
			return result;
		}
		/// <summary>
		/// Seedless fold over the transform's selected elements. HasElement() is consulted only
		/// after Return() has run.
		/// </summary>
		public static T Aggregate<T>(this ArrayTransform<T> transform, System.Func<T, T, T> aggregate)
		{
			transform.Return();
			T[] array = transform.Data;
			// With no element to start from, default(T) is returned without calling aggregate.
			if (!transform.HasElement()) return default(T);
			// The seed is Data[_tmpIndexes[StartIndex]], not Data[StartIndex]. The loop then
			// starts one position later so that this element is not folded in twice.
			T result = array[_tmpIndexes[transform.StartIndex]];
			for (int i = transform.StartIndex + 1; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				result = aggregate(result, array[index]);
			}
			return result;
		}
		public static T Aggregate<T>(this ArrayTransform<T> transform, System.Func<T, T, int, T> aggregate)
		{
			transform.Return();
			T[] array = transform.Data;
			if (!transform.HasElement()) return default(T);
			T result = array[_tmpIndexes[transform.StartIndex]];
			for (int i = transform.StartIndex + 1; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				// Unlike the array and List overloads, the int passed here is the element's index
				// inside Data taken from _tmpIndexes, not its position in the sequence. With
				// _tmpIndexes holding 7, 3, 9 from StartIndex on, the delegate receives 3 and then
				// 9.
				result = aggregate(result, array[index], index);
			}
			return result;
		}
		public static T Aggregate<C0, T>(this ArrayTransform<T> transform, C0 context0, System.Func<C0, T, T, T> aggregate)
		{
			transform.Return();
			T[] array = transform.Data;
			if (!transform.HasElement()) return default(T);
			T result = array[_tmpIndexes[transform.StartIndex]];
			for (int i = transform.StartIndex + 1; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				result = aggregate(context0, result, array[index]);
			}
			return result;
		}
		public static T Aggregate<C0, T>(this ArrayTransform<T> transform, C0 context0, System.Func<C0, T, T, int, T> aggregate)
		{
			transform.Return();
			T[] array = transform.Data;
			if (!transform.HasElement()) return default(T);
			T result = array[_tmpIndexes[transform.StartIndex]];
			for (int i = transform.StartIndex + 1; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				result = aggregate(context0, result, array[index], index);
			}
			return result;
		}
		public static T Aggregate<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, System.Func<C0, C1, T, T, T> aggregate)
		{
			transform.Return();
			T[] array = transform.Data;
			if (!transform.HasElement()) return default(T);
			T result = array[_tmpIndexes[transform.StartIndex]];
			for (int i = transform.StartIndex + 1; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				result = aggregate(context0, context1, result, array[index]);
			}
			return result;
		}
		/// <summary>
		/// No HasElement() check is needed: an empty range just leaves seed as the result.
		/// </summary>
		public static U Aggregate<T, U>(this ArrayTransform<T> transform, U seed, System.Func<U, T, U> aggregate)
		{
			transform.Return();
			U result = seed;
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				result = aggregate(result, array[index]);
			}
			return result;
		}
		public static U Aggregate<T, U>(this ArrayTransform<T> transform, U seed, System.Func<U, T, int, U> aggregate)
		{
			transform.Return();
			U result = seed;
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				// Here too the int argument is the Data index read from _tmpIndexes, so the first
				// call gets the first selected element's index rather than 0.
				result = aggregate(result, array[index], index);
			}
			return result;
		}
		public static U Aggregate<C0, T, U>(this ArrayTransform<T> transform, C0 context0, U seed, System.Func<C0, U, T, U> aggregate)
		{
			transform.Return();
			U result = seed;
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				result = aggregate(context0, result, array[index]);
			}
			return result;
		}
		public static U Aggregate<C0, T, U>(this ArrayTransform<T> transform, C0 context0, U seed, System.Func<C0, U, T, int, U> aggregate)
		{
			transform.Return();
			U result = seed;
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				result = aggregate(context0, result, array[index], index);
			}
			return result;
		}
		public static U Aggregate<C0, C1, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, U seed, System.Func<C0, C1, U, T, U> aggregate)
		{
			transform.Return();
			U result = seed;
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				result = aggregate(context0, context1, result, array[index]);
			}
			return result;
		}
		#endregion

		#region ForEach
		/// <summary>
		/// Calls action once per element in ascending index order. An exception thrown by action
		/// ends the loop and propagates to the caller.
		/// </summary>
		public static void ForEach<T>(this T[] array, System.Action<T> action)
		{
			for (int i = 0; i < array.Length; i++)
			{
				action(array[i]);
			}
		}
		/// <summary>
		/// The int argument is the array index, from 0 to Length - 1.
		/// </summary>
		public static void ForEach<T>(this T[] array, System.Action<T, int> action)
		{
			for (int i = 0; i < array.Length; i++)
			{
				action(array[i], i);
			}
		}
		/// <summary>
		/// context0 is passed ahead of the element on every call, unchanged.
		/// </summary>
		public static void ForEach<C0, T>(this T[] array, C0 context0, System.Action<C0, T> action)
		{
			for (int i = 0; i < array.Length; i++)
			{
				action(context0, array[i]);
			}
		}
		public static void ForEach<C0, T>(this T[] array, C0 context0, System.Action<C0, T, int> action)
		{
			for (int i = 0; i < array.Length; i++)
			{
				action(context0, array[i], i);
			}
		}
		public static void ForEach<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Action<C0, C1, T> action)
		{
			for (int i = 0; i < array.Length; i++)
			{
				action(context0, context1, array[i]);
			}
		}
		public static void ForEach<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Action<C0, C1, T, int> action)
		{
			for (int i = 0; i < array.Length; i++)
			{
				action(context0, context1, array[i], i);
			}
		}
		/// <summary>
		/// Three context values are forwarded, in order, ahead of the element.
		/// </summary>
		public static void ForEach<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, System.Action<C0, C1, C2, T> action)
		{
			for (int i = 0; i < array.Length; i++)
			{
				action(context0, context1, context2, array[i]);
			}
		}
		/// <summary>
		/// The bound is list.Count read on each pass, so items the action appends are visited as
		/// well, and removing items shortens the walk.
		/// </summary>
		public static void ForEach<T>(this List<T> list, System.Action<T> action)
		{
			for (int i = 0; i < list.Count; i++)
			{
				action(list[i]);
			}
		}
		/// <summary>
		/// The int argument is the current list index, starting at 0.
		/// </summary>
		public static void ForEach<T>(this List<T> list, System.Action<T, int> action)
		{
			for (int i = 0; i < list.Count; i++)
			{
				action(list[i], i);
			}
		}
		public static void ForEach<C0, T>(this List<T> list, C0 context0, System.Action<C0, T> action)
		{
			for (int i = 0; i < list.Count; i++)
			{
				action(context0, list[i]);
			}
		}
		public static void ForEach<C0, T>(this List<T> list, C0 context0, System.Action<C0, T, int> action)
		{
			for (int i = 0; i < list.Count; i++)
			{
				action(context0, list[i], i);
			}
		}
		public static void ForEach<C0, C1, T>(this List<T> list, C0 context0, C1 context1, System.Action<C0, C1, T> action)
		{
			for (int i = 0; i < list.Count; i++)
			{
				action(context0, context1, list[i]);
			}
		}
		public static void ForEach<C0, C1, T>(this List<T> list, C0 context0, C1 context1, System.Action<C0, C1, T, int> action)
		{
			for (int i = 0; i < list.Count; i++)
			{
				action(context0, context1, list[i], i);
			}
		}
		public static void ForEach<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, System.Action<C0, C1, C2, T> action)
		{
			for (int i = 0; i < list.Count; i++)
			{
				action(context0, context1, context2, list[i]);
			}
		}
		/// <summary>
		/// After Return(), the action receives Data[_tmpIndexes[i]] for each position i from
		/// StartIndex up to, but not including, OnePastLastIndex.
		/// </summary>
		public static void ForEach<T>(this ArrayTransform<T> transform, System.Action<T> action)
		{
			transform.Return();
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				action(array[index]);
			}
		}
		public static void ForEach<T>(this ArrayTransform<T> transform, System.Action<T, int> action)
		{
			transform.Return();
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				// The index given to the action is the Data index, not a count from 0. It follows
				// the order stored in _tmpIndexes and may skip values or go backwards.
				action(array[index], index);
			}
		}
		public static void ForEach<C0, T>(this ArrayTransform<T> transform, C0 context0, System.Action<C0, T> action)
		{
			transform.Return();
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				action(context0, array[index]);
			}
		}
		public static void ForEach<C0, T>(this ArrayTransform<T> transform, C0 context0, System.Action<C0, T, int> action)
		{
			transform.Return();
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				action(context0, array[index], index);
			}
		}
		public static void ForEach<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, System.Action<C0, C1, T> action)
		{
			transform.Return();
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				action(context0, context1, array[index]);
			}
		}
		public static void ForEach<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, System.Action<C0, C1, T, int> action)
		{
			transform.Return();
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				action(context0, context1, array[index], index);
			}
		}
		/// <summary>
		/// Same walk as the other transform overloads, with the three contexts placed before the
		/// element.
		/// </summary>
		public static void ForEach<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, System.Action<C0, C1, C2, T> action)
		{
			transform.Return();
			T[] array = transform.Data;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				action(context0, context1, context2, array[index]);
			}
		}
		#endregion

		#region First
		/// <summary>
		/// Returns element 0 with no predicate. An empty array throws InvalidOperationException
		/// with the message NoElements.
		/// </summary>
		public static T First<T>(this T[] array)
		{
			if (array.Length > 0) return array[0];
			throw new System.InvalidOperationException("NoElements");
		}
		public static T First<T>(this List<T> list)
		{
			if (list.Count > 0) return list[0];
			throw new System.InvalidOperationException("NoElements");
		}
		/// <summary>
		/// Stops at the first element for which match returns true, so match is never called on
		/// later elements. If nothing matches, including an empty array, it throws
		/// InvalidOperationException.
		/// </summary>
		public static T First<T>(this T[] array, System.Func<T, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
			{
				T value = array[i];
				if (match(value)) return value;
			}
			throw new System.InvalidOperationException("NoElement matches");
		}
		/// <summary>
		/// The index passed to match is the array position, starting at 0.
		/// </summary>
		public static T First<T>(this T[] array, System.Func<T, int, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
			{
				T value = array[i];
				if (match(value, i)) return value;
			}
			throw new System.InvalidOperationException("NoElement matches");
		}
		/// <summary>
		/// The context is forwarded unchanged to every match call, ahead of the value.
		/// </summary>
		public static T First<C0, T>(this T[] array, C0 context0, System.Func<C0, T, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
			{
				T value = array[i];
				if (match(context0, value)) return value;
			}
			throw new System.InvalidOperationException("NoElement matches");
		}
		public static T First<C0, T>(this T[] array, C0 context0, System.Func<C0, T, int, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
			{
				T value = array[i];
				if (match(context0, value, i)) return value;
			}
			throw new System.InvalidOperationException("NoElement matches");
		}
		public static T First<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
			{
				T value = array[i];
				if (match(context0, context1, value)) return value;
			}
			throw new System.InvalidOperationException("NoElement matches");
		}
		public static T First<C0, C1, T>(this T[] array, C0 context0, C1 context1, System.Func<C0, C1, T, int, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
			{
				T value = array[i];
				if (match(context0, context1, value, i)) return value;
			}
			throw new System.InvalidOperationException("NoElement matches");
		}
		/// <summary>
		/// Three contexts precede the value; the scan and the throw on no match are the same as in
		/// the other overloads.
		/// </summary>
		public static T First<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, System.Func<C0, C1, C2, T, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
			{
				T value = array[i];
				if (match(context0, context1, context2, value)) return value;
			}
			throw new System.InvalidOperationException("NoElement matches");
		}
		/// <summary>
		/// The list scan re-reads Count on each pass, like the other List loops here, and throws
		/// once the end is reached without a match.
		/// </summary>
		public static T First<T>(this List<T> list, System.Func<T, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
			{
				T value = list[i];
				if (match(value)) return value;
			}
			throw new System.InvalidOperationException("NoElement matches");
		}
		/// <summary>
		/// The index passed to match is the list position, starting at 0.
		/// </summary>
		public static T First<T>(this List<T> list, System.Func<T, int, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
			{
				T value = list[i];
				if (match(value, i)) return value;
			}
			throw new System.InvalidOperationException("NoElement matches");
		}
		#endregion
	}
}
