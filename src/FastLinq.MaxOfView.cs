/*
 * Finds the largest value that a caller-supplied select function produces over a range of elements
 * held by an ArrayTransform. There is one overload family per numeric result type and per count of
 * extra context arguments. Each method first calls Return on the transform. It then walks
 * positions StartIndex up to but not including OnePastLastIndex of the shared _tmpIndexes array,
 * uses the number stored at each position to fetch an element from Data, and feeds that element to
 * select. The running maximum starts at the result type's MinValue and is replaced only by a
 * strictly greater value, so an empty range returns MinValue.
 */
using System;

namespace TalraDor.Linq {
	public static partial class FastLinq {
		
		#region sbyte Max
		/// <summary>
		/// Suppose StartIndex is 2, OnePastLastIndex is 4, _tmpIndexes[2] is 7 and _tmpIndexes[3]
		/// is 0. The loop reads Data[7] and then Data[0]. If select returns 5 and then -3, ret goes
		/// from -128 to 5 and stays there, so 5 is returned.
		/// </summary>
		public static sbyte Max<T>(this ArrayTransform<T> transform, Func<T, int, sbyte> select) {
			// Return runs before Data, StartIndex or OnePastLastIndex is read, so any state it
			// sets on the transform is already in place when the range is walked.
			transform.Return();
			// Seeded with -128, the lowest sbyte. The first selected value replaces it unless that
			// value is also -128, and an empty range returns -128 unchanged.
			sbyte ret = sbyte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			// The range is half-open and OnePastLastIndex is read again on every pass. When
			// StartIndex equals OnePastLastIndex, select is never called.
			while(start < transform.OnePastLastIndex){
				// _tmpIndexes belongs to FastLinq and is shared by every method here, not held by
				// the transform. It maps each range position to a slot in Data, so the elements
				// visited and their order come from it rather than from Data's own layout.
				var index = _tmpIndexes[start];
				var item = array[index];
				// The int handed to select is the element's position in Data (index), not its ordinal
				// within the range. In the example above, select sees 7 and then 0, never 2 or 3.
				var v = select( item, index);
				
				// The comparison is strict, so a value equal to the current maximum changes
				// nothing. Only select's return is compared, never the element itself.
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Follows the same walk as the overload above, but select gets context0 first and the
		/// element second, with no index. context0 is the same value on every call.
		/// </summary>
		public static sbyte Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, sbyte> select) {
			transform.Return();
			sbyte ret = sbyte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Passes context0, the element and its Data slot to select in that order. The slot is the
		/// number read from _tmpIndexes, not the element's ordinal within the range.
		/// </summary>
		public static sbyte Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, sbyte> select) {
			transform.Return();
			sbyte ret = sbyte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Both context values come before the element in each select call and are passed
		/// unchanged, so select can read outside state through parameters instead of captured
		/// variables.
		/// </summary>
		public static sbyte Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, sbyte> select) {
			transform.Return();
			sbyte ret = sbyte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Takes two contexts plus the Data slot. If _tmpIndexes lists slot 4 and then slot 9,
		/// select is called as (context0, context1, Data[4], 4) and then (context0, context1,
		/// Data[9], 9).
		/// </summary>
		public static sbyte Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, sbyte> select) {
			transform.Return();
			sbyte ret = sbyte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Passes three context values and the element, with no index in this form. If select
		/// throws, the exception leaves the loop at once and no partial maximum is returned, though
		/// Return has already run.
		/// </summary>
		public static sbyte Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, sbyte> select) {
			transform.Return();
			sbyte ret = sbyte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  context2,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		#endregion sbyte Max
		
		#region byte Max
		/// <summary>
		/// For byte results the seed byte.MinValue is 0, which is also the smallest value select
		/// can return. An empty range and a range where every selection is 0 therefore both give 0.
		/// </summary>
		public static byte Max<T>(this ArrayTransform<T> transform, Func<T, byte> select) {
			transform.Return();
			byte ret = byte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item);
				
				// With selections 3, 200, 200 and 17, ret moves from 0 to 3 to 200 and then holds,
				// because the second 200 is not strictly greater.
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Passes each element together with its Data slot. Byte selections can't be negative, so
		/// the result is at least 0 even for an empty range.
		/// </summary>
		public static byte Max<T>(this ArrayTransform<T> transform, Func<T, int, byte> select) {
			transform.Return();
			byte ret = byte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Context-first form of the byte maximum. The caller supplies context0 once and it is
		/// reused for every element.
		/// </summary>
		public static byte Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, byte> select) {
			transform.Return();
			byte ret = byte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Works like the one-context byte overload but also gives select the Data slot as its last
		/// argument.
		/// </summary>
		public static byte Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, byte> select) {
			transform.Return();
			byte ret = byte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two contexts then the element, with no index. The result is the largest byte selected,
		/// or 0 when the range is empty.
		/// </summary>
		public static byte Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, byte> select) {
			transform.Return();
			byte ret = byte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Gives select two contexts, the element and its Data slot. Slots follow the order stored
		/// in _tmpIndexes, so they need not increase.
		/// </summary>
		public static byte Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, byte> select) {
			transform.Return();
			byte ret = byte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Three-context byte form. As in the other overloads, select runs exactly once per range
		/// position, in ascending position order.
		/// </summary>
		public static byte Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, byte> select) {
			transform.Return();
			byte ret = byte.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  context2,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		#endregion byte Max
		
		#region short Max
		/// <summary>
		/// The short seed is -32768. With selections -5 and -20, ret becomes -5 on the first
		/// element and keeps it, because -20 is not greater.
		/// </summary>
		public static short Max<T>(this ArrayTransform<T> transform, Func<T, short> select) {
			transform.Return();
			short ret = short.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item);
				
				// An all-negative range still gives its true maximum, because the seed sits below
				// every other short. It only appears as the result when the range is empty or
				// every selection is -32768.
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Index-taking short form. The int passed to select comes from _tmpIndexes and can exceed
		/// the number of elements in the range.
		/// </summary>
		public static short Max<T>(this ArrayTransform<T> transform, Func<T, int, short> select) {
			transform.Return();
			short ret = short.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Passes the element after context0. The short maximum begins at -32768 and only rises.
		/// </summary>
		public static short Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, short> select) {
			transform.Return();
			short ret = short.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Combines one context with the Data slot for short results.
		/// </summary>
		public static short Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, short> select) {
			transform.Return();
			short ret = short.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two-context short form with no index argument.
		/// </summary>
		public static short Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, short> select) {
			transform.Return();
			short ret = short.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two contexts, the element and its Data slot go to select in that order, and the largest
		/// short returned wins.
		/// </summary>
		public static short Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, short> select) {
			transform.Return();
			short ret = short.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Three-context short form. An empty range returns -32768.
		/// </summary>
		public static short Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, short> select) {
			transform.Return();
			short ret = short.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  context2,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		#endregion short Max
		
		#region ushort Max
		/// <summary>
		/// For ushort results the seed is 0, so an empty range returns 0. Selections such as 65535
		/// and 1 give 65535, the largest ushort.
		/// </summary>
		public static ushort Max<T>(this ArrayTransform<T> transform, Func<T, ushort> select) {
			transform.Return();
			ushort ret = ushort.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Index-taking ushort form. Since every ushort is at least 0, the result never falls below
		/// the seed.
		/// </summary>
		public static ushort Max<T>(this ArrayTransform<T> transform, Func<T, int, ushort> select) {
			transform.Return();
			ushort ret = ushort.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Context-first ushort form without an index.
		/// </summary>
		public static ushort Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, ushort> select) {
			transform.Return();
			ushort ret = ushort.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Passes context0, the element and its Data slot for ushort results.
		/// </summary>
		public static ushort Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, ushort> select) {
			transform.Return();
			ushort ret = ushort.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two contexts, then the element, with ushort results. An empty range again returns 0.
		/// </summary>
		public static ushort Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, ushort> select) {
			transform.Return();
			ushort ret = ushort.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Gives select two contexts, the element and the Data slot, and keeps the largest ushort
		/// seen.
		/// </summary>
		public static ushort Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, ushort> select) {
			transform.Return();
			ushort ret = ushort.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Three-context ushort form with no index argument.
		/// </summary>
		public static ushort Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ushort> select) {
			transform.Return();
			ushort ret = ushort.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  context2,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		#endregion ushort Max
		
		#region int Max
		/// <summary>
		/// The int seed is int.MinValue, -2147483648. A range whose only selection is int.MinValue
		/// returns the same value as an empty range.
		/// </summary>
		public static int Max<T>(this ArrayTransform<T> transform, Func<T, int> select) {
			transform.Return();
			int ret = int.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item);
				
				// With selections 10, -4 and 10, ret becomes 10 on the first element and stays
				// there, and select still runs for all three.
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Index-taking int form. The index and the result are both int, but only the result of
		/// select is compared.
		/// </summary>
		public static int Max<T>(this ArrayTransform<T> transform, Func<T, int, int> select) {
			transform.Return();
			int ret = int.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Passes context0 before the element for int results.
		/// </summary>
		public static int Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int> select) {
			transform.Return();
			int ret = int.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Combines one context with the Data slot for int results. Return is still called before
		/// the range fields are read.
		/// </summary>
		public static int Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, int> select) {
			transform.Return();
			int ret = int.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two-context int form with no index.
		/// </summary>
		public static int Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int> select) {
			transform.Return();
			int ret = int.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two contexts, the element and its Data slot, keeping the largest int.
		/// </summary>
		public static int Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, int> select) {
			transform.Return();
			int ret = int.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Three-context int form. An empty range returns int.MinValue.
		/// </summary>
		public static int Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, int> select) {
			transform.Return();
			int ret = int.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  context2,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		#endregion int Max
		
		#region uint Max
		/// <summary>
		/// The uint seed is 0. Selections 4000000000 and 7 give 4000000000, a value beyond the int
		/// range that uint can still hold and compare.
		/// </summary>
		public static uint Max<T>(this ArrayTransform<T> transform, Func<T, uint> select) {
			transform.Return();
			uint ret = uint.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Index-taking uint form. The result is 0 for an empty range.
		/// </summary>
		public static uint Max<T>(this ArrayTransform<T> transform, Func<T, int, uint> select) {
			transform.Return();
			uint ret = uint.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Context-first uint form without an index.
		/// </summary>
		public static uint Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, uint> select) {
			transform.Return();
			uint ret = uint.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Passes context0, the element and its Data slot for uint results.
		/// </summary>
		public static uint Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, uint> select) {
			transform.Return();
			uint ret = uint.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two contexts, then the element, with uint results.
		/// </summary>
		public static uint Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, uint> select) {
			transform.Return();
			uint ret = uint.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two contexts, the element and its Data slot, keeping the largest uint.
		/// </summary>
		public static uint Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, uint> select) {
			transform.Return();
			uint ret = uint.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Three-context uint form with no index argument.
		/// </summary>
		public static uint Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, uint> select) {
			transform.Return();
			uint ret = uint.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  context2,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		#endregion uint Max
		
		#region long Max
		/// <summary>
		/// The long seed is long.MinValue. Selections -1 and -9000000000 give -1, because the first
		/// replaces the seed and the second is smaller.
		/// </summary>
		public static long Max<T>(this ArrayTransform<T> transform, Func<T, long> select) {
			transform.Return();
			long ret = long.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Index-taking long form. The Data slot is passed as int even though the result is long.
		/// </summary>
		public static long Max<T>(this ArrayTransform<T> transform, Func<T, int, long> select) {
			transform.Return();
			long ret = long.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Passes context0 before the element for long results.
		/// </summary>
		public static long Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, long> select) {
			transform.Return();
			long ret = long.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Combines one context with the Data slot for long results.
		/// </summary>
		public static long Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, long> select) {
			transform.Return();
			long ret = long.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two-context long form with no index.
		/// </summary>
		public static long Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, long> select) {
			transform.Return();
			long ret = long.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two contexts, the element and its Data slot, keeping the largest long.
		/// </summary>
		public static long Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, long> select) {
			transform.Return();
			long ret = long.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Three-context long form. An empty range returns long.MinValue.
		/// </summary>
		public static long Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, long> select) {
			transform.Return();
			long ret = long.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  context2,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		#endregion long Max
		
		#region ulong Max
		/// <summary>
		/// The ulong seed is 0. Selections 9223372036854775808 and 5 give 9223372036854775808,
		/// which is above long.MaxValue but below ulong.MaxValue.
		/// </summary>
		public static ulong Max<T>(this ArrayTransform<T> transform, Func<T, ulong> select) {
			transform.Return();
			ulong ret = ulong.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Index-taking ulong form. The result is never below 0, and an empty range returns exactly
		/// 0.
		/// </summary>
		public static ulong Max<T>(this ArrayTransform<T> transform, Func<T, int, ulong> select) {
			transform.Return();
			ulong ret = ulong.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Context-first ulong form without an index.
		/// </summary>
		public static ulong Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, ulong> select) {
			transform.Return();
			ulong ret = ulong.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Passes context0, the element and its Data slot for ulong results.
		/// </summary>
		public static ulong Max<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, ulong> select) {
			transform.Return();
			ulong ret = ulong.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two contexts, then the element, with ulong results.
		/// </summary>
		public static ulong Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, ulong> select) {
			transform.Return();
			ulong ret = ulong.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Two contexts, the element and its Data slot, keeping the largest ulong.
		/// </summary>
		public static ulong Max<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, ulong> select) {
			transform.Return();
			ulong ret = ulong.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  item, index);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// Three-context ulong form with no index argument.
		/// </summary>
		public static ulong Max<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ulong> select) {
			transform.Return();
			ulong ret = ulong.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( context0,  context1,  context2,  item);
				
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		#endregion ulong Max
		
		#region float Max
		public static float Max<T>(this ArrayTransform<T> transform, Func<T, float> select) {
			transform.Return();
			// float.MinValue is the most negative finite float, about -3.4e38, not negative
			// infinity. An empty range returns that finite value, and selections at or below it
			// never replace it.
			float ret = float.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item);
				
				// NaN compares false with everything, so v > ret keeps the current maximum whenever
				// select returns NaN, and a NaN result never becomes the answer.
				if(v > ret) ret = v;
				// Zero and negative zero compare equal, so with 0f and then -0f, or -0f and then
				// 0f, whichever comes first is kept.
				start+=1;
			}
			return ret;
		}
		
		/// <summary>
		/// NaN from this select is skipped the same way. With selections NaN, 1.5 and NaN, the
		/// result is 1.5, and with only NaN selections it stays float.MinValue.
		/// </summary>
		public static float Max<T>(this ArrayTransform<T> transform, Func<T, int, float> select) {
			transform.Return();
			float ret = float.MinValue;
			var array = transform.Data;
			int start = transform.StartIndex;
			while(start < transform.OnePastLastIndex){
				var index = _tmpIndexes[start];
				var item = array[index];
				var v = select( item, index);
				
				// The comparison is strict, so the first of several equal maximum floats is the
				// one kept.
				if(v > ret) ret = v;
				start+=1;
			}
			return ret;
		}
		#endregion float Max
	}
}
