using System;
using System.Collections.Generic;

namespace TalraDor.Linq {
	public static partial class FastLinq {

		/// <summary>Returns the first element that matches or throws an exception</summary>
		public static T First<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match) {

			// The bound is list.Count read again on each pass. A predicate that adds to or removes
			// from the list changes which elements are visited; the indexer itself does not detect
			// changes the way a foreach enumerator would.
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				// The context value goes to the predicate as an argument so that the delegate can
				// be static and need not capture variables, which avoids allocating a closure on
				// each call.
				if (match(context0, item)) return item;
			}
			// This throws InvalidOperationException when nothing matches, including for an empty
			// list, as Enumerable.First does. Callers that expect no match should use the bool
			// overloads or FirstOrDefault.
			throw new InvalidOperationException("NoElement matches");
		}


		/// <summary>Returns the first element that matches or throws an exception</summary>
		public static T First<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match) {

			// In index-taking overloads on lists and arrays, the int passed to the predicate is
			// the element's position, starting at 0.
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, item, i)) return item;
			}
			throw new InvalidOperationException("NoElement matches");
		}

		/// <summary>Returns the first element that matches or throws an exception</summary>
		public static T First<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {

			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, context1, item)) return item;
			}
			throw new InvalidOperationException("NoElement matches");
		}

		/// <summary>Returns the first element that matches or throws an exception</summary>
		public static T First<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {

			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, context1, item, i)) return item;
			}
			throw new InvalidOperationException("NoElement matches");
		}

		/// <summary>Returns the first element that matches or throws an exception</summary>
		public static T First<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {

			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, context1, context2, item)) return item;
			}
			throw new InvalidOperationException("NoElement matches");
		}

		/// <summary>Returns the first element or false</summary>
		public static bool First<T>(this T[] array, out T result) {
			// Only the first element is examined. For an array of length 0, the result is
			// default(T) and the method returns false. A null array throws NullReferenceException
			// when Length is read.
			if (array.Length > 0) { result = array[0]; return true; }
			// The out parameter must be assigned on every path. default(T) is null for reference
			// types and zero for value types, so the bool return is the only way to tell a miss
			// from a stored default.
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element or false</summary>
		public static bool First<T>(this List<T> list, out T result) {
			if (list.Count > 0) { result = list[0]; return true; }
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<T>(this T[] array, Func<T, bool> match, out T result) {
			// The predicate runs for each element in index order until the first one returns true.
			// The matching element is then returned through result, and the method returns true.
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(item)) {
					result = item;
					return true;
				}
			}
			// This point is reached when nothing matches or the array is empty. result becomes
			// default(T) and the method returns false.
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<T>(this T[] array, Func<T, int, bool> match, out T result) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(item, i)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match, out T result) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, item)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match, out T result) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, item, i)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match, out T result) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, context1, item)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match, out T result) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, context1, item, i)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match, out T result) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, context1, context2, item)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<T>(this List<T> list, Func<T, bool> match, out T result) {
			// This is the same contract as the array overloads, with Count as the bound. A
			// predicate that changes the list during the scan changes which elements are visited.
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(item)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<T>(this List<T> list, Func<T, int, bool> match, out T result) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(item, i)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match, out T result) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, item)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match, out T result) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, item, i)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, bool> match, out T result) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, context1, item)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match, out T result) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, context1, item, i)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element that matches or false</summary>
		public static bool First<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match, out T result) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, context1, context2, item)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element if it exists or the default value associated with that type</summary>
		public static T FirstOrDefault<T>(this T[] array) {
			// An empty array gives default(T). With value types this cannot be told apart from a
			// real first element that equals the default, so the bool overload of First is the one
			// to use when that difference matters.
			if (array.Length > 0) return array[0];
			return default(T);
		}

		/// <summary>Returns the first element if it exists or the default value associated with that type</summary>
		public static T FirstOrDefault<T>(this List<T> list) {
			if (list.Count > 0) return list[0];
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<T>(this T[] array, Func<T, bool> match) {

			// The scan stops at the first element for which the predicate is true, and unmatched
			// elements are examined at most once each.
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(item)) return item;
			}
			// When nothing matches, including for an empty array, the method returns default(T)
			// and throws nothing.
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<T>(this T[] array, Func<T, int, bool> match) {

			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(item, i)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, item)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, item, i)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, context1, item)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, context1, item, i)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, context1, context2, item)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<T>(this List<T> list, Func<T, bool> match) {

			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(item)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<T>(this List<T> list, Func<T, int, bool> match) {

			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(item, i)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, item)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, item, i)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, context1, item)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, context1, item, i)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element that matches or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, context1, context2, item)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element in the transformed array</summary>
		public static T First<T>(this FastLinq.ArrayTransform<T> transform) {
			// Every ArrayTransform overload calls Return() first, and it runs whether or not an
			// element is found or an exception is thrown, so the transform counts as consumed once
			// any First or FirstOrDefault call has started.
			transform.Return();

			// Return() is called before the read below, so the element read comes from
			// transform.Data through _tmpIndexes, not from state Return() has already handed back;
			// moving Return() after the read changes nothing visible here, but the read uses only
			// StartIndex and Data.
			if (transform.HasElement()) return transform.Data[_tmpIndexes[transform.StartIndex]];
			throw new InvalidOperationException("NoElements");
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or throws an exception</summary>
		public static T First<T>(this FastLinq.ArrayTransform<T> transform, Func<T, bool> match) {
			transform.Return();

			// An empty range, where StartIndex equals OnePastLastIndex, never calls the predicate
			// and falls through to the throw.
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				// _tmpIndexes maps a position in the transformed range to a position in Data, so
				// the positions from StartIndex up to but not including OnePastLastIndex pick the
				// elements in transformed order. For example, with StartIndex 2, OnePastLastIndex
				// 4 and _tmpIndexes holding 5 and 1 at positions 2 and 3, the order is Data[5],
				// then Data[1].
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(item)) return item;
			}
			throw new InvalidOperationException("NoElement matches");
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or throws an exception</summary>
		public static T First<T>(this FastLinq.ArrayTransform<T> transform, Func<T, int, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				// The index-taking overloads on a transform receive the Data index. The
				// index-taking overloads on arrays and lists receive the loop counter, which
				// starts at 0.
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				// The index passed to the predicate is the position in Data, not the loop position
				// i. In the example above, the first call gets 5, not 0 or 2.
				if (match(item, index)) return item;
			}
			throw new InvalidOperationException("NoElement matches");
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or throws an exception</summary>
		public static T First<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, item)) return item;
			}
			throw new InvalidOperationException("NoElement matches");
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or throws an exception</summary>
		public static T First<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, item, index)) return item;
			}
			throw new InvalidOperationException("NoElement matches");
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or throws an exception</summary>
		public static T First<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, context1, item)) return item;
			}
			throw new InvalidOperationException("NoElement matches");
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or throws an exception</summary>
		public static T First<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, context1, item, index)) return item;
			}
			throw new InvalidOperationException("NoElement matches");
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or throws an exception</summary>
		public static T First<C0, C1, C2, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, context1, context2, item)) return item;
			}
			throw new InvalidOperationException("NoElement matches");
		}

		/// <summary>Returns the first element in the transformed array or false</summary>
		public static bool First<T>(this FastLinq.ArrayTransform<T> transform, out T result) {
			transform.Return();

			// This uses HasElement() where the predicate overloads use the StartIndex to
			// OnePastLastIndex range, so both must describe the same range for the two kinds of
			// overload to agree.
			if (transform.HasElement()) { result = transform.Data[_tmpIndexes[transform.StartIndex]]; return true; }
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element in the transformed array or false</summary>
		public static bool First<T>(this FastLinq.ArrayTransform<T> transform, Func<T, bool> match, out T result) {
			transform.Return();

			// The loop stops at the first match, so later elements never reach the predicate. Side
			// effects in the predicate happen only for elements up to and including the match.
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(item)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element in the transformed array or false</summary>
		public static bool First<T>(this FastLinq.ArrayTransform<T> transform, Func<T, int, bool> match, out T result) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(item, index)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element in the transformed array or false</summary>
		public static bool First<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match, out T result) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, item)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element in the transformed array or false</summary>
		public static bool First<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match, out T result) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, item, index)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element in the transformed array or false</summary>
		public static bool First<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match, out T result) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, context1, item)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element in the transformed array or false</summary>
		public static bool First<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match, out T result) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, context1, item, index)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element in the transformed array or false</summary>
		public static bool First<C0, C1, C2, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match, out T result) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, context1, context2, item)) {
					result = item;
					return true;
				}
			}
			result = default(T);
			return false;
		}

		/// <summary>Returns the first element in the transformed array or the default value of that type</summary>
		public static T FirstOrDefault<T>(this FastLinq.ArrayTransform<T> transform) {
			transform.Return();

			if (transform.HasElement()) return transform.Data[_tmpIndexes[transform.StartIndex]];
			return default(T);
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or returns the default value of that type</summary>
		public static T FirstOrDefault<T>(this FastLinq.ArrayTransform<T> transform, Func<T, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(item)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or returns the default value of that type</summary>
		public static T FirstOrDefault<T>(this FastLinq.ArrayTransform<T> transform, Func<T, int, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(item, index)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, item)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, item, index)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, context1, item)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, context1, item, index)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the first element in the transformed array that matches the predicate or returns the default value of that type</summary>
		public static T FirstOrDefault<C0, C1, C2, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
			transform.Return();

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
				var index = _tmpIndexes[i];
				var item = transform.Data[index];
				if (match(context0, context1, context2, item)) return item;
			}
			return default(T);
		}

		/// <summary>Returns the index of the first element that matches or returns -1 if it doesn't exist </summary>
		public static int FirstIndexOf<T>(this T[] array, Func<T, bool> match) {
			// The method returns the position of the first match, from 0 to Length - 1, or -1 if
			// there is none. The -1 is outside the valid range, so it cannot be mistaken for a
			// real position.
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(item)) return i;
			}
			// -1 means no element matched, and it is also the result for an empty array.
			return -1;
		}

		/// <summary>Returns the index of the first element that matches or returns -1 if it doesn't exist </summary>
		public static int FirstIndexOf<T>(this T[] array, Func<T, int, bool> match) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(item, i)) return i;
			}
			return -1;
		}

		/// <summary>Returns the index of the first element that matches or returns -1 if it doesn't exist </summary>
		public static int FirstIndexOf<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, item)) return i;
			}
			return -1;
		}

		/// <summary>Returns the index of the first element that matches or returns -1 if it doesn't exist </summary>
		public static int FirstIndexOf<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, item, i)) return i;
			}
			return -1;
		}

		/// <summary>Returns the index of the first element that matches or returns -1 if it doesn't exist </summary>
		public static int FirstIndexOf<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, context1, item)) return i;
			}
			return -1;
		}

		/// <summary>Returns the index of the first element that matches or returns -1 if it doesn't exist </summary>
		public static int FirstIndexOf<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, context1, item, i)) return i;
			}
			return -1;
		}

		/// <summary>Returns the index of the first element that matches or returns -1 if it doesn't exist </summary>
		public static int FirstIndexOf<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
			for (int i = 0; i < array.Length; i++) {
				var item = array[i];
				if (match(context0, context1, context2, item)) return i;
			}
			return -1;
		}

		/// <summary>Returns the index of the first element that matches or returns -1 if it doesn't exist </summary>
		public static int FirstIndexOf<T>(this List<T> list, Func<T, bool> match) {
			// The index returned is valid only while the list is not changed. Inserting or
			// removing elements before it moves the element it refers to.
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(item)) return i;
			}
			return -1;
		}

		/// <summary>Returns the index of the first element that matches or returns -1 if it doesn't exist </summary>
		public static int FirstIndexOf<T>(this List<T> list, Func<T, int, bool> match) {
			// The predicate receives the same index that would be returned, so a test that depends
			// on position and the return value use the same numbering.
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(item, i)) return i;
			}
			return -1;
		}

		/// <summary>Returns the index of the first element that matches or returns -1 if it doesn't exist </summary>
		public static int FirstIndexOf<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, item)) return i;
			}
			return -1;
		}

		/// <summary>Returns the index of the first element that matches or returns -1 if it doesn't exist </summary>
		public static int FirstIndexOf<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match) {
			for (int i = 0; i < list.Count; i++) {
				var item = list[i];
				if (match(context0, item, i)) return i;
			}
			return -1;
		}
	}
}
