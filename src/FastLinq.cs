/*
 * Extension overloads give loop-based Count, Any, All and Contains over arrays, List<T> and
 * ArrayTransform<T>, walking elements by position and calling the supplied predicate directly.
 * Overloads that take context0 to context2 pass those values to match as its leading arguments, in
 * order, so callers can hand state in without capturing it, and the int-taking predicates also
 * receive an index. The ArrayTransform<T> overloads first call transform.Return(), then read Data
 * and visit positions StartIndex up to but not including OnePastLastIndex, mapping each position
 * through the class-wide _tmpIndexes table to the Data slot actually tested. Any and All stop at
 * the first deciding element, while Count visits the whole range.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq
{
	public static partial class FastLinq
	{
		// Array
		
		public static int Count<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
		{
			// The tally starts at zero, so an empty array gives 0, and it can never exceed
			// array.Length, so the int cannot overflow.
			int count = 0;
			// Every element is visited once in order and match receives the loop index i; for
			// example, on a five-element array a match returning i % 2 == 0 accepts positions 0, 2
			// and 4 and the result is 3.
			for (int i = 0; i < array.Length; i++)
				if (match(context0, context1, array[i], i) == true)
					count++;
			
			return count;
		}
		public static int Count<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
		{
			// Unlike the two-context overload above, this one passes no index: the three context
			// values go first, in order, followed by the element.
			int count = 0;
			for (int i = 0; i < array.Length; i++)
				if (match(context0, context1, context2, array[i]) == true)
					count++;
			
			return count;
		}

		public static int Count<T>(this List<T> list, Func<T, bool> match)
		{
			int count = 0;
			// list.Count is reread before every pass and items are read through the indexer rather
			// than an enumerator, so if match adds or removes items the loop follows the new
			// length instead of throwing a collection-modified error.
			for (int i = 0; i < list.Count; i++)
				if (match(list[i]) == true)
					count++;
			
			return count;
		}
		public static int Count<T>(this List<T> list, Func<T, int, bool> match)
		{
			// The value returned is the number of calls to match that returned true, from 0 up to
			// the list length.
			int count = 0;
			// The index handed to match is the element's position in the list, starting at 0.
			for (int i = 0; i < list.Count; i++)
				if (match(list[i], i) == true)
					count++;
			
			return count;
		}
		public static int Count<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match)
		{
			// context0 is passed unchanged to every call of match, ahead of the element, so one
			// delegate can be reused with different state.
			int count = 0;
			for (int i = 0; i < list.Count; i++)
				if (match(context0, list[i]) == true)
					count++;
			
			return count;
		}
		public static int Count<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match)
		{
			int count = 0;
			for (int i = 0; i < list.Count; i++)
				if (match(context0, list[i], i) == true)
					count++;
			
			return count;
		}
		public static int Count<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
		{
			int count = 0;
			// Both context values reach match unchanged on every call; only the element varies
			// between calls.
			for (int i = 0; i < list.Count; i++)
				if (match(context0, context1, list[i]) == true)
					count++;
			
			return count;
		}
		public static int Count<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
		{
			int count = 0;
			for (int i = 0; i < list.Count; i++)
				if (match(context0, context1, list[i], i) == true)
					count++;
			
			return count;
		}
		public static int Count<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
		{
			int count = 0;
			for (int i = 0; i < list.Count; i++)
				if (match(context0, context1, context2, list[i]) == true)
					count++;
			
			return count;
		}

		/// <summary>
		/// Counts matches only among the elements the transform selects: positions StartIndex
		/// through OnePastLastIndex - 1 of _tmpIndexes, each naming a slot in Data.
		/// </summary>
		public static int Count<T>(this ArrayTransform<T> transform, Func<T, bool> match)
		{
			// Return() runs before Data and the range bounds are read, so the loop sees the
			// transform as that call leaves it.
			transform.Return();
			T[] array = transform.Data;

			int count = 0;
			// The range is half-open; when StartIndex equals OnePastLastIndex the body never runs
			// and the result is 0.
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				// _tmpIndexes is a single static table that every call reads; i is a position in
				// that table, not in Data. Example: StartIndex 2, OnePastLastIndex 4,
				// _tmpIndexes[2] = 7 and _tmpIndexes[3] = 1 test Data[7] and then Data[1].
				int index = _tmpIndexes[i];
				if (match(array[index]) == true)
					count++;
			}
			
			return count;
		}
		public static int Count<T>(this ArrayTransform<T> transform, Func<T, int, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			int count = 0;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				// The index given to match is the Data slot read from _tmpIndexes, not the loop
				// position i or an offset from StartIndex; with the example above match receives 7
				// and then 1.
				if (match(array[index], index) == true)
					count++;
			}
			
			return count;
		}
		public static int Count<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			int count = 0;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0, array[index]) == true)
					count++;
			}
			
			return count;
		}
		public static int Count<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			int count = 0;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				// As in the overload without context, match sees the Data slot as its index
				// argument.
				if (match(context0, array[index], index) == true)
					count++;
			}
			
			return count;
		}
		public static int Count<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			int count = 0;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0, context1, array[index]) == true)
					count++;
			}
			
			return count;
		}
		public static int Count<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			int count = 0;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				// The index argument is again the Data slot, so a predicate comparing it with
				// positions in the selected range would be comparing different numbering.
				if (match(context0, context1, array[index], index) == true)
					count++;
			}
			
			return count;
		}
		public static int Count<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			int count = 0;
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0, context1, context2, array[index]) == true)
					count++;
			}
			
			return count;
		}

		// Any
		
		public static bool Any<T>(this T[] array)
		{
			// Only the length is checked and no element is read, so an array holding only nulls or
			// default values still reports true.
			return array.Length > 0;
		}

		public static bool Any<T>(this T[] array, Func<T, bool> match)
		{
			// Returns on the first element match accepts, so later elements are never passed to
			// match; an empty array yields false without any call.
			for (int i = 0; i < array.Length; i++)
				if (match(array[i]) == true)
					return true;
				
			return false;
		}
		public static bool Any<T>(this T[] array, Func<T, int, bool> match)
		{
			// match receives each element with its array position; the scan stops at the first
			// true.
			for (int i = 0; i < array.Length; i++)
				if (match(array[i], i) == true)
					return true;
				
			return false;
		}
		public static bool Any<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
				if (match(context0, array[i]) == true)
					return true;
				
			return false;
		}
		public static bool Any<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
				if (match(context0, array[i], i) == true)
					return true;
				
			return false;
		}
		public static bool Any<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
				if (match(context0, context1, array[i]) == true)
					return true;
				
			return false;
		}
		public static bool Any<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
				if (match(context0, context1, array[i], i) == true)
					return true;
				
			return false;
		}
		public static bool Any<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
				if (match(context0, context1, context2, array[i]) == true)
					return true;
				
			return false;
		}

		/// <summary>
		/// Same early exit as the array form; list.Count is reread on every pass, so items added by
		/// match are also tested.
		/// </summary>
		public static bool Any<T>(this List<T> list, Func<T, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(list[i]) == true)
					return true;

			return false;
		}
		/// <summary>
		/// The index passed is the list position, starting at 0.
		/// </summary>
		public static bool Any<T>(this List<T> list, Func<T, int, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(list[i], i) == true)
					return true;

			return false;
		}
		public static bool Any<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(context0, list[i]) == true)
					return true;

			return false;
		}
		public static bool Any<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(context0, list[i], i) == true)
					return true;

			return false;
		}
		public static bool Any<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(context0, context1, list[i]) == true)
					return true;

			return false;
		}
		public static bool Any<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(context0, context1, list[i], i) == true)
					return true;

			return false;
		}
		public static bool Any<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(context0, context1, context2, list[i]) == true)
					return true;

			return false;
		}

		public static bool Any<T>(this ArrayTransform<T> transform)
		{
			// Unlike the predicate overloads, the answer comes from HasElement rather than from
			// scanning the selected range, and it is read only after Return().
			transform.Return();
			return transform.HasElement();
		}

		public static bool Any<T>(this ArrayTransform<T> transform, Func<T, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			// Stops at the first selected element that matches; an empty selected range returns
			// false without calling match.
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(array[index]) == true)
					return true;
			}
				
			return false;
		}
		public static bool Any<T>(this ArrayTransform<T> transform, Func<T, int, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				// The index passed to match is the Data slot from _tmpIndexes, matching the Count
				// overloads.
				if (match(array[index], index) == true)
					return true;
			}
				
			return false;
		}
		public static bool Any<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0,  array[index]) == true)
					return true;
			}
				
			return false;
		}
		public static bool Any<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0,  array[index], index) == true)
					return true;
			}
				
			return false;
		}
		public static bool Any<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0, context1, array[index]) == true)
					return true;
			}
				
			return false;
		}
		public static bool Any<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0, context1, array[index], index) == true)
					return true;
			}
				
			return false;
		}
		public static bool Any<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0, context1, context2, array[index]) == true)
					return true;
			}
				
			return false;
		}

		// All
		
		public static bool All<T>(this T[] array, Func<T, bool> match)
		{
			// Stops at the first element match rejects; an empty array returns true, since no
			// element fails.
			for (int i = 0; i < array.Length; i++)
				if (match(array[i]) == false)
					return false;
				
			return true;
		}
		public static bool All<T>(this T[] array, Func<T, int, bool> match)
		{
			// match receives the array position as its second argument, and the scan ends at the
			// first false.
			for (int i = 0; i < array.Length; i++)
				if (match(array[i], i) == false)
					return false;
				
			return true;
		}
		public static bool All<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
				if (match(context0, array[i]) == false)
					return false;
				
			return true;
		}
		public static bool All<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
				if (match(context0, array[i], i) == false)
					return false;
				
			return true;
		}
		public static bool All<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
				if (match(context0, context1, array[i]) == false)
					return false;
				
			return true;
		}
		public static bool All<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
				if (match(context0, context1, array[i], i) == false)
					return false;
				
			return true;
		}
		public static bool All<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
		{
			for (int i = 0; i < array.Length; i++)
				if (match(context0, context1, context2, array[i]) == false)
					return false;
				
			return true;
		}

		public static bool All<T>(this List<T> list, Func<T, bool> match)
		{
			// Like the array form, an empty list returns true; list.Count is reread each pass.
			for (int i = 0; i < list.Count; i++)
				if (match(list[i]) == false)
					return false;

			return true;
		}
		public static bool All<T>(this List<T> list, Func<T, int, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(list[i], i) == false)
					return false;

			return true;
		}
		public static bool All<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(context0, list[i]) == false)
					return false;

			return true;
		}
		public static bool All<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(context0, list[i], i) == false)
					return false;

			return true;
		}
		public static bool All<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(context0, context1, list[i]) == false)
					return false;

			return true;
		}
		public static bool All<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(context0, context1, list[i], i) == false)
					return false;

			return true;
		}
		public static bool All<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(context0, context1, context2, list[i]) == false)
					return false;

			return true;
		}

		public static bool All<T>(this ArrayTransform<T> transform, Func<T, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			// An empty selected range returns true without calling match, and any rejected
			// selected element ends the scan with false.
			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(array[index]) == false)
					return false;
			}
				
			return true;
		}
		public static bool All<T>(this ArrayTransform<T> transform, Func<T, int, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				// The index argument is the Data slot taken from _tmpIndexes, not the loop
				// position.
				if (match(array[index], index) == false)
					return false;
			}
				
			return true;
		}
		public static bool All<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0, array[index]) == false)
					return false;
			}
				
			return true;
		}
		public static bool All<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0, array[index], index) == false)
					return false;
			}
				
			return true;
		}
		public static bool All<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0, context1, array[index]) == false)
					return false;
			}
				
			return true;
		}
		public static bool All<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0, context1, array[index], index) == false)
					return false;
			}
				
			return true;
		}
		public static bool All<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				if (match(context0, context1, context2, array[index]) == false)
					return false;
			}
				
			return true;
		}

		// Contains

		public static bool Contains<T>(this T[] array, T item) where T : class
		{
			// With T constrained to class, == here is reference equality even when T defines its
			// own == operator, so an equal but distinct object is not found; a null item matches
			// the first null slot.
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}

		public static bool Contains<T>(this List<T> list, T item) where T : class
		{
			// The length is read once before the loop rather than reread on each pass as in the
			// predicate overloads.
			int count = list.Count;
			for (int i = 0; i < count; i++)
				if (list[i] == item)
					return true;

			return false;
		}

		public static bool Contains<T>(this ArrayTransform<T> transform, T item) where T : class
		{
			transform.Return();
			T[] array = transform.Data;

			for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
			{
				int index = _tmpIndexes[i];
				// Applies the same reference comparison as the array overload, but only to the
				// Data slots named by _tmpIndexes within the selected range.
				if (array[index] == item)
					return true;
			}
				
			return false;
		}

		// Primitives
		public static bool Contains(this sbyte[] array, sbyte item)
		{
			// These non-generic overloads compare with each primitive type's built-in ==, that is
			// by value; the generic class-constrained overload cannot take value types, so these
			// cover them.
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this byte[] array, byte item)
		{
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this short[] array, short item)
		{
			// For short, the == promotes both sides to int before comparing, which leaves the
			// result the same as comparing the raw values.
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this ushort[] array, ushort item)
		{
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this int[] array, int item)
		{
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this uint[] array, uint item)
		{
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this long[] array, long item)
		{
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this ulong[] array, ulong item)
		{
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this float[] array, float item)
		{
			// Float == follows IEEE rules: a NaN item is never found, even in an array of NaN
			// values, while 0f and -0f compare equal.
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this double[] array, double item)
		{
			// Same IEEE behaviour as the float overload: NaN never matches, and positive and
			// negative zero match each other.
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this decimal[] array, decimal item)
		{
			// Decimal == compares numeric value, so an item of 1.0m finds an element of 1.00m
			// despite the different scales.
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this char[] array, char item)
		{
			// Characters match only on exact UTF-16 code units, with no case folding or culture
			// rules.
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this bool[] array, bool item)
		{
			// With only two possible values, the result is true when any element equals item and
			// false for an empty array.
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}
		public static bool Contains(this string[] array, string item)
		{
			// For string[], this non-generic overload is chosen over the generic one, and string
			// == compares contents ordinally, so a distinct string with the same characters is
			// found; a null item matches a null slot.
			for (int i = 0; i < array.Length; i++)
				if (array[i] == item)
					return true;
				
			return false;
		}

		// List
		public static bool Contains(this List<sbyte> list, sbyte item)
		{
			// The List overloads for primitives reread list.Count on every pass and compare by
			// value with the element type's ==.
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item)
					return true;

			return false;
		}
		public static bool Contains(this List<byte> list, byte item)
		{
			// An empty list skips the loop and returns false.
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item)
					return true;

			return false;
		}
		public static bool Contains(this List<short> list, short item)
		{
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item)
					return true;

			return false;
		}
		public static bool Contains(this List<ushort> list, ushort item)
		{
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item)
					return true;

			return false;
		}
		public static bool Contains(this List<int> list, int item)
		{
			// int values compare exactly, so the first element equal to item ends the scan with
			// true.
			for (int i = 0; i < list.Count; i++)
				if (list[i] == item)
					return true;

			return false;
		}
	}

}
