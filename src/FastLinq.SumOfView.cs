/*
 * Sums a selector's results over the elements that an ArrayTransform view picks out of its backing
 * array. There is one overload per result type from sbyte to decimal, and per selector shape: the
 * item alone, the item with its backing-array index, or up to three context values passed ahead of
 * the item. Each Sum calls the transform's Return, then walks positions StartIndex up to
 * OnePastLastIndex. It maps each position through the class's shared _tmpIndexes table to an index
 * in Data and adds the selector's value to a running total of the result type. IndexOfBestFit
 * scans a plain array instead, returning the position of the highest float score or -1.
 */
using System;

namespace TalraDor.Linq
{
	public static partial class FastLinq
	{
		/// <summary>
		/// Adds select(context0, context1, item) for every element the view covers, in view order.
		/// The total is an sbyte and each += narrows back to sbyte, so in the default unchecked
		/// build 100 plus 100 wraps to -56 instead of 200; built with overflow checking, the same
		/// step throws OverflowException. An empty range, where StartIndex is equal to or past
		/// OnePastLastIndex, skips the loop and returns 0.
		/// </summary>
		public static sbyte Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, sbyte> select)
		{
			// Return is called before Data, the bounds and _tmpIndexes are read, so any change it
			// makes to them is already in place when the loop starts.
			transform.Return();
			sbyte sum = 0;
			// Data is read once into a local. Every dataIndex below indexes this array, so each
			// table entry in the range must lie below data.Length or the read throws
			// IndexOutOfRangeException.
			T[] data = transform.Data;
			// index is a position in _tmpIndexes, not in data, and OnePastLastIndex is exclusive:
			// for StartIndex 2 and OnePastLastIndex 4 the loop visits positions 2 and 3 only.
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				// The indirection lets the view pick a subset of data in any order: if
				// _tmpIndexes[2] is 7 and _tmpIndexes[3] is 1, the result is select of data[7]
				// plus select of data[1].
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Same walk and sbyte wrap as the overload above, but the selector also receives
		/// dataIndex, the element's position in Data rather than its place in the view. With the
		/// table entries 7 and 1 from that example it is called with 7 and then 1, never with 0 and
		/// 1.
		/// </summary>
		public static sbyte Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, sbyte> select)
		{
			transform.Return();
			sbyte sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				// The same dataIndex that reads the element is handed to select, so a selector can
				// use it to read arrays laid out parallel to Data.
				sum += select(context0, context1, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Three-context form: context0, context1 and context2 go unchanged to every selector call,
		/// in that order and ahead of the item, and the sbyte wrap on overflow still applies.
		/// </summary>
		public static sbyte Sum<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, sbyte> select)
		{
			transform.Return();
			sbyte sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, context2, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The byte total wraps modulo 256 in an unchecked build because each += converts the
		/// widened sum back to byte: 200 followed by 100 yields 44. With overflow checking the same
		/// step throws OverflowException, and an empty view returns 0.
		/// </summary>
		public static byte Sum<T>(this ArrayTransform<T> transform, Func<T, byte> select)
		{
			// As in every Sum here, Return comes first so the bounds and table read below reflect
			// the view after that call.
			transform.Return();
			byte sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				// Each view position is translated through the shared table, so two positions
				// holding the same data index add that element twice.
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The int argument of select is dataIndex taken from the table, not the loop counter; for
		/// a view whose first table entry is 5, the first call receives 5.
		/// </summary>
		public static byte Sum<T>(this ArrayTransform<T> transform, Func<T, int, byte> select)
		{
			transform.Return();
			byte sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// context0 is passed as the first selector argument on every call; the range, table lookup
		/// and byte wrap match the context-free byte overload.
		/// </summary>
		public static byte Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, byte> select)
		{
			transform.Return();
			byte sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Combines the context argument with dataIndex: select receives context0, the element and
		/// its position in Data, in that order.
		/// </summary>
		public static byte Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, byte> select)
		{
			transform.Return();
			byte sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Two context values precede the item in each call; the byte total wraps past 255 as
		/// described above.
		/// </summary>
		public static byte Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, byte> select)
		{
			transform.Return();
			byte sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts plus dataIndex, the element's index in Data rather than its place in the
		/// view.
		/// </summary>
		public static byte Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, byte> select)
		{
			transform.Return();
			byte sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Three contexts precede the item; there is no indexed variant of this shape in this file,
		/// so a selector needing the data index has to use a two-context overload.
		/// </summary>
		public static byte Sum<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, byte> select)
		{
			transform.Return();
			byte sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, context2, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The short total wraps in an unchecked build because += converts the int result back to
		/// short: 30000 plus 10000 gives -25536, since 40000 exceeds 32767.
		/// </summary>
		public static short Sum<T>(this ArrayTransform<T> transform, Func<T, short> select)
		{
			transform.Return();
			short sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				// Every selector result is added to the running short total in view order, and the
				// total is narrowed back to short after each addition.
				sum += select(data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The int passed to select is the backing-array index from _tmpIndexes; the short it
		/// returns is what gets added.
		/// </summary>
		public static short Sum<T>(this ArrayTransform<T> transform, Func<T, int, short> select)
		{
			transform.Return();
			short sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// context0 is forwarded unchanged to each call; summation and wrap follow the context-free
		/// short overload.
		/// </summary>
		public static short Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, short> select)
		{
			transform.Return();
			short sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Context, element and dataIndex are passed in that order; the index refers to Data, not
		/// to the view.
		/// </summary>
		public static short Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, short> select)
		{
			transform.Return();
			short sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Two context values are forwarded to every call, ahead of the item.
		/// </summary>
		public static short Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, short> select)
		{
			transform.Return();
			short sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts plus the element's Data index; a view over positions StartIndex to
		/// OnePastLastIndex minus one makes exactly that many selector calls.
		/// </summary>
		public static short Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, short> select)
		{
			transform.Return();
			short sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Three contexts precede the item; an empty view makes no selector calls and returns 0.
		/// </summary>
		public static short Sum<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, short> select)
		{
			transform.Return();
			short sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, context2, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The ushort total wraps at 65536 in an unchecked build, so 65535 plus 1 gives 0; with
		/// overflow checking it throws OverflowException.
		/// </summary>
		public static ushort Sum<T>(this ArrayTransform<T> transform, Func<T, ushort> select)
		{
			transform.Return();
			ushort sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				// Results add in table order; since integer addition that wraps is still
				// associative, the order does not change the final ushort.
				sum += select(data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// select gets the element and its Data index and returns the ushort to add.
		/// </summary>
		public static ushort Sum<T>(this ArrayTransform<T> transform, Func<T, int, ushort> select)
		{
			transform.Return();
			ushort sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// context0 goes first in each call; the same ushort wrap applies.
		/// </summary>
		public static ushort Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, ushort> select)
		{
			transform.Return();
			ushort sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Context, element and backing-array index, in that order.
		/// </summary>
		public static ushort Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, ushort> select)
		{
			transform.Return();
			ushort sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts ahead of the item on every call.
		/// </summary>
		public static ushort Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, ushort> select)
		{
			transform.Return();
			ushort sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts, the element and its index in Data.
		/// </summary>
		public static ushort Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, ushort> select)
		{
			transform.Return();
			ushort sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Three contexts ahead of the item; the ushort total still wraps past 65535.
		/// </summary>
		public static ushort Sum<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ushort> select)
		{
			transform.Return();
			ushort sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, context2, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The running sum stays int and is not widened, so 2147483647 plus 1 becomes -2147483648
		/// in an unchecked build instead of moving to long.
		/// </summary>
		public static int Sum<T>(this ArrayTransform<T> transform, Func<T, int> select)
		{
			transform.Return();
			int sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Here select is Func&lt;T, int, int&gt;: the first int is the element's Data index, the
		/// second is the value added to the total.
		/// </summary>
		public static int Sum<T>(this ArrayTransform<T> transform, Func<T, int, int> select)
		{
			transform.Return();
			int sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// context0 is the first selector argument; the int total wraps as in the context-free int
		/// overload.
		/// </summary>
		public static int Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int> select)
		{
			transform.Return();
			int sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Context, element and Data index; the returned int is added to the sum.
		/// </summary>
		public static int Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, int> select)
		{
			transform.Return();
			int sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts are passed ahead of the item on every call.
		/// </summary>
		public static int Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int> select)
		{
			transform.Return();
			int sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts, the element and its backing-array index.
		/// </summary>
		public static int Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, int> select)
		{
			transform.Return();
			int sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Three contexts ahead of the item; an empty view yields 0.
		/// </summary>
		public static int Sum<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, int> select)
		{
			transform.Return();
			int sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, context2, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The uint total wraps past 4294967295 in an unchecked build, so 4294967295 plus 1 gives
		/// 0; with overflow checking it throws OverflowException.
		/// </summary>
		public static uint Sum<T>(this ArrayTransform<T> transform, Func<T, uint> select)
		{
			transform.Return();
			uint sum = 0u;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// select receives the element and its index in Data, which the table lookup supplies.
		/// </summary>
		public static uint Sum<T>(this ArrayTransform<T> transform, Func<T, int, uint> select)
		{
			transform.Return();
			uint sum = 0u;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// context0 is forwarded unchanged ahead of each item.
		/// </summary>
		public static uint Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, uint> select)
		{
			transform.Return();
			uint sum = 0u;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Context, element and Data index, in that order.
		/// </summary>
		public static uint Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, uint> select)
		{
			transform.Return();
			uint sum = 0u;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts ahead of the item.
		/// </summary>
		public static uint Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, uint> select)
		{
			transform.Return();
			uint sum = 0u;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts, the element and its backing-array index.
		/// </summary>
		public static uint Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, uint> select)
		{
			transform.Return();
			uint sum = 0u;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Three contexts ahead of the item; the uint total still wraps.
		/// </summary>
		public static uint Sum<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, uint> select)
		{
			transform.Return();
			uint sum = 0u;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, context2, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The long total wraps past 9223372036854775807 to negative values in an unchecked build,
		/// and throws OverflowException under overflow checking.
		/// </summary>
		public static long Sum<T>(this ArrayTransform<T> transform, Func<T, long> select)
		{
			transform.Return();
			long sum = 0L;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The Data index is passed as an int even though the total is long.
		/// </summary>
		public static long Sum<T>(this ArrayTransform<T> transform, Func<T, int, long> select)
		{
			transform.Return();
			long sum = 0L;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// context0 is forwarded unchanged ahead of each item.
		/// </summary>
		public static long Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, long> select)
		{
			transform.Return();
			long sum = 0L;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Context, element and Data index, in that order.
		/// </summary>
		public static long Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, long> select)
		{
			transform.Return();
			long sum = 0L;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts ahead of the item.
		/// </summary>
		public static long Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, long> select)
		{
			transform.Return();
			long sum = 0L;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts, the element and its index in Data.
		/// </summary>
		public static long Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, long> select)
		{
			transform.Return();
			long sum = 0L;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Three contexts ahead of the item; the long total wraps as in the overloads above.
		/// </summary>
		public static long Sum<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, long> select)
		{
			transform.Return();
			long sum = 0L;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, context2, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The ulong total wraps past 18446744073709551615 back through 0 in an unchecked build;
		/// with overflow checking it throws OverflowException.
		/// </summary>
		public static ulong Sum<T>(this ArrayTransform<T> transform, Func<T, ulong> select)
		{
			transform.Return();
			ulong sum = 0uL;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// select gets the element and its Data index and returns the ulong to add.
		/// </summary>
		public static ulong Sum<T>(this ArrayTransform<T> transform, Func<T, int, ulong> select)
		{
			transform.Return();
			ulong sum = 0uL;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// context0 is forwarded unchanged ahead of each item.
		/// </summary>
		public static ulong Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, ulong> select)
		{
			transform.Return();
			ulong sum = 0uL;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Context, element and Data index, in that order.
		/// </summary>
		public static ulong Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, ulong> select)
		{
			transform.Return();
			ulong sum = 0uL;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts ahead of the item.
		/// </summary>
		public static ulong Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, ulong> select)
		{
			transform.Return();
			ulong sum = 0uL;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts, the element and its backing-array index.
		/// </summary>
		public static ulong Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, ulong> select)
		{
			transform.Return();
			ulong sum = 0uL;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Three contexts ahead of the item; the ulong total still wraps.
		/// </summary>
		public static ulong Sum<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ulong> select)
		{
			transform.Return();
			ulong sum = 0uL;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, context2, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The float total rounds at each step, so the table order can change the result: once the
		/// sum reaches 16777216, adding 1 leaves it at 16777216. Overflow gives infinity rather
		/// than an exception, and one NaN from select makes the whole result NaN.
		/// </summary>
		public static float Sum<T>(this ArrayTransform<T> transform, Func<T, float> select)
		{
			transform.Return();
			float sum = 0f;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				// Each addition rounds to float precision, so many small values after a large one
				// can be lost entirely.
				sum += select(data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// select receives the element and its Data index; the rounding behaviour above applies.
		/// </summary>
		public static float Sum<T>(this ArrayTransform<T> transform, Func<T, int, float> select)
		{
			transform.Return();
			float sum = 0f;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// context0 is forwarded unchanged ahead of each item.
		/// </summary>
		public static float Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, float> select)
		{
			transform.Return();
			float sum = 0f;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Context, element and Data index, in that order.
		/// </summary>
		public static float Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, float> select)
		{
			transform.Return();
			float sum = 0f;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts ahead of the item.
		/// </summary>
		public static float Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, float> select)
		{
			transform.Return();
			float sum = 0f;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts, the element and its index in Data.
		/// </summary>
		public static float Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, float> select)
		{
			transform.Return();
			float sum = 0f;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Three contexts ahead of the item; float rounding, infinity on overflow and NaN
		/// propagation apply as above.
		/// </summary>
		public static float Sum<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, float> select)
		{
			transform.Return();
			float sum = 0f;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, context2, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The double total has more precision than float but still rounds: at 9007199254740992
		/// adding 1 leaves the sum unchanged. Overflow yields infinity, and a NaN makes the result
		/// NaN.
		/// </summary>
		public static double Sum<T>(this ArrayTransform<T> transform, Func<T, double> select)
		{
			transform.Return();
			double sum = 0d;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// select receives the element and its Data index and returns the double to add.
		/// </summary>
		public static double Sum<T>(this ArrayTransform<T> transform, Func<T, int, double> select)
		{
			transform.Return();
			double sum = 0d;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// context0 is forwarded unchanged ahead of each item.
		/// </summary>
		public static double Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, double> select)
		{
			transform.Return();
			double sum = 0d;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Context, element and Data index, in that order.
		/// </summary>
		public static double Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, double> select)
		{
			transform.Return();
			double sum = 0d;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts ahead of the item.
		/// </summary>
		public static double Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, double> select)
		{
			transform.Return();
			double sum = 0d;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts, the element and its backing-array index.
		/// </summary>
		public static double Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, double> select)
		{
			transform.Return();
			double sum = 0d;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Three contexts ahead of the item; the double rounding rules above apply.
		/// </summary>
		public static double Sum<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, double> select)
		{
			transform.Return();
			double sum = 0d;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, context2, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// The decimal total does not wrap: decimal addition throws OverflowException when the sum
		/// passes decimal.MaxValue, whatever the build's overflow setting. An empty view returns
		/// zero.
		/// </summary>
		public static decimal Sum<T>(this ArrayTransform<T> transform, Func<T, decimal> select)
		{
			transform.Return();
			// The int literal 0 converts implicitly to decimal zero.
			decimal sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// select receives the element and its Data index and returns the decimal to add.
		/// </summary>
		public static decimal Sum<T>(this ArrayTransform<T> transform, Func<T, int, decimal> select)
		{
			transform.Return();
			decimal sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// context0 is forwarded unchanged ahead of each item.
		/// </summary>
		public static decimal Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, decimal> select)
		{
			transform.Return();
			decimal sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Context, element and Data index, in that order.
		/// </summary>
		public static decimal Sum<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, decimal> select)
		{
			transform.Return();
			decimal sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts ahead of the item.
		/// </summary>
		public static decimal Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, decimal> select)
		{
			transform.Return();
			decimal sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex]);
			}
			return sum;
		}
		/// <summary>
		/// Two contexts, the element and its index in Data.
		/// </summary>
		public static decimal Sum<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, decimal> select)
		{
			transform.Return();
			decimal sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, data[dataIndex], dataIndex);
			}
			return sum;
		}
		/// <summary>
		/// Three contexts ahead of the item; the decimal sum throws on overflow instead of
		/// wrapping.
		/// </summary>
		public static decimal Sum<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, decimal> select)
		{
			transform.Return();
			decimal sum = 0;
			T[] data = transform.Data;
			for (int index = transform.StartIndex; index < transform.OnePastLastIndex; index++)
			{
				var dataIndex = _tmpIndexes[index];
				sum += select(context0, context1, context2, data[dataIndex]);
			}
			return sum;
		}

		/// <summary>
		/// Returns the position of the highest fit score over the whole array, with no view, Return
		/// call or _tmpIndexes involved. The test is strictly greater-than, so ties keep the
		/// earliest index: scores 3, 7, 7, 2 give 1.
		/// </summary>
		public static int IndexOfBestFit<T>(this T[] array, Func<T, float> fit)
		{
			// Starting at float.MinValue with index -1 makes an empty array return -1. An array
			// whose every score is float.MinValue, negative infinity or NaN also returns -1, since
			// none of these compares greater than the start value.
			float bestMatch = float.MinValue;
			int bestMatchIndex = -1;

			// A null array throws NullReferenceException at this Length read, before fit is ever
			// called.
			for (int i = 0; i < array.Length; i++)
			{
				float match = fit(array[i]);

				// A NaN score never wins, because any comparison with NaN is false; the scan
				// simply moves on.
				if (match > bestMatch)
				{
					bestMatch = match;
					bestMatchIndex = i;
				}
			}

			return bestMatchIndex;
		}

		/// <summary>
		/// The int passed to fit is i, the element's position in the array itself; ties still
		/// resolve to the earliest position.
		/// </summary>
		public static int IndexOfBestFit<T>(this T[] array, Func<T, int, float> fit)
		{
			float bestMatch = float.MinValue;
			int bestMatchIndex = -1;

			for (int i = 0; i < array.Length; i++)
			{
				// fit is called exactly once per element, in ascending index order.
				float match = fit(array[i], i);

				if (match > bestMatch)
				{
					bestMatch = match;
					bestMatchIndex = i;
				}
			}

			return bestMatchIndex;
		}

		/// <summary>
		/// context0 is handed to every fit call ahead of the element; the -1 and tie rules match
		/// the context-free version.
		/// </summary>
		public static int IndexOfBestFit<C0, T>(this T[] array, C0 context0, Func<C0, T, float> fit)
		{
			float bestMatch = float.MinValue;
			int bestMatchIndex = -1;

			for (int i = 0; i < array.Length; i++)
			{
				float match = fit(context0, array[i]);

				if (match > bestMatch)
				{
					bestMatch = match;
					bestMatchIndex = i;
				}
			}

			return bestMatchIndex;
		}
		/// <summary>
		/// Context, element and array position, in that order; an empty array still returns -1.
		/// </summary>
		public static int IndexOfBestFit<C0, T>(this T[] array, C0 context0, Func<C0, T, int, float> fit)
		{
			float bestMatch = float.MinValue;
			int bestMatchIndex = -1;

			for (int i = 0; i < array.Length; i++)
			{
				float match = fit(context0, array[i], i);

				if (match > bestMatch)
				{
					bestMatch = match;
					bestMatchIndex = i;
				}
			}

			return bestMatchIndex;
		}

		/// <summary>
		/// Two contexts precede the element in each fit call; the earliest of equal top scores
		/// wins.
		/// </summary>
		public static int IndexOfBestFit<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, float> fit)
		{
			float bestMatch = float.MinValue;
			int bestMatchIndex = -1;

			for (int i = 0; i < array.Length; i++)
			{
				float match = fit(context0, context1, array[i]);

				if (match > bestMatch)
				{
					bestMatch = match;
					bestMatchIndex = i;
				}
			}

			return bestMatchIndex;
		}
	}
}
