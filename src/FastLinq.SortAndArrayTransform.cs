/*
 * Sorts ranges of the shared index array _tmpIndexes by the keys those indexes point to, and hands
 * out stack-like reservations from that index array and from reusable scratch pools. Sort checks
 * the length and starts IntroSort, which partitions with PickPivotAndPartition, finishes small
 * ranges with swaps or InsertionSort, and falls back to Heapsort once its depth budget is spent.
 * The partition, insertion and heap steps move entries of _tmpIndexes and only read keys.
 * ArrayTransform reserves a block of _tmpIndexes slots and, through its Borrow methods, a block of
 * a primitive or per-type scratch array, advancing shared start counters. Return rewinds those
 * counters to the values saved at creation, so reservations are released last-in, first-out.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TalraDor.Linq
{
	public static partial class FastLinq
	{
		//we don't *really* need context in these sorting method, but some of the closure optimizations under some environments
		//generate methods that take an item context instead, which is a tax we don't want to pay in our generated comparer functions
		//so we support 1 or 2 context items for the sake of convenience

		private static int PickPivotAndPartition<T>(T[] keys, int lo, int hi, Func<T, T, int> comparison)
		{
			// Compute median-of-three.  But also partition them, since we've done the comparison.
			int middle = lo + ((hi - lo) / 2);

			// Sort lo, mid and hi appropriately, then pick mid as the pivot.
			SwapIfGreater(keys, comparison, lo, middle); // swap the low with the mid point
			SwapIfGreater(keys, comparison, lo, hi);   // swap the low with the high
			SwapIfGreater(keys, comparison, middle, hi); // swap the middle with the high

			// The pivot key is captured before SwapIndexes moves its index to hi - 1, so both
			// scans compare against one fixed key.
			T pivot = keys[_tmpIndexes[middle]];
			SwapIndexes(middle, hi - 1);
			int left = lo, right = hi - 1;  // We already partitioned lo and hi and put the pivot in hi - 1.  And we pre-increment & decrement below.

			while (left < right)
			{
				while (comparison(keys[_tmpIndexes[++left]], pivot) < 0) ;
				while (comparison(pivot, keys[_tmpIndexes[--right]]) < 0) ;

				if (left >= right)
					break;

				SwapIndexes(left, right);
			}

			// Put pivot in the right location.
			SwapIndexes(left, hi - 1);
			return left;
		}

		/// <summary>
		/// Sorts the _tmpIndexes entries from index through index + length - 1 so that
		/// keys[_tmpIndexes[i]] ascends under comparison, which receives context0 as its first
		/// argument. Lengths 0 and 1 return at once. The depth budget is twice FloorLog2 of the
		/// whole keys array, not of length: for 100 keys FloorLog2 gives 7 and the budget is 14.
		/// </summary>
		public static void Sort<C0, T>(T[] keys, int index, int length, C0 context0, Func<C0, T, T, int> comparison)
		{
			if (length < 2)
				return;

			IntroSort(keys, index, index + length - 1, 2 * FloorLog2(keys.Length), context0, comparison);
		}

		/// <summary>
		/// Sorts lo..hi inclusive. Each pass partitions, recurses on the part right of the pivot
		/// and loops on the left part by moving hi to p - 1, so only one side grows the call stack.
		/// Ranges of at most 16 entries finish directly, and when depthLimit reaches zero the
		/// remainder goes to Heapsort, which bounds the work when pivots keep splitting badly.
		/// </summary>
		private static void IntroSort<C0, T>(T[] keys, int lo, int hi, int depthLimit, C0 context0, Func<C0, T, T, int> comparison)
		{
			while (hi > lo)
			{
				int partitionSize = hi - lo + 1;
				// Sizes 2 and 3 are sorted by fixed compare-and-swap steps; sizes 4 to 16 go to
				// insertion sort.
				if (partitionSize <= 16)
				{
					if (partitionSize == 1)
					{
						return;
					}
					if (partitionSize == 2)
					{
						SwapIfGreater(keys, context0, comparison, lo, hi);
						return;
					}
					if (partitionSize == 3)
					{
						// Three ordered compare-swaps, first with second, first with last, then
						// second with last, leave the three entries ascending.
						SwapIfGreater(keys, context0, comparison, lo, hi - 1);
						SwapIfGreater(keys, context0, comparison, lo, hi);
						SwapIfGreater(keys, context0, comparison, hi - 1, hi);
						return;
					}

					InsertionSort(keys, lo, hi, context0, comparison);
					return;
				}

				if (depthLimit == 0)
				{
					Heapsort(keys, lo, hi, context0, comparison);
					return;
				}
				// The loop reuses depthLimit for the left side, so each further left partition
				// also spends budget, just as a recursive call would.
				depthLimit--;

				int p = PickPivotAndPartition(keys, lo, hi, context0, comparison);

				// Note we've already partitioned around the pivot and do not have to move the pivot again.
				IntroSort(keys, p + 1, hi, depthLimit, context0, comparison);
				hi = p - 1;
			}
		}

		/// <summary>
		/// Swaps the indexes stored at positions a and b when the key at a compares greater, so
		/// equal keys stay where they are; a == b is skipped without calling comparison.
		/// </summary>
		private static void SwapIfGreater<C0, T>(T[] keys, C0 context0, Func<C0, T, T, int> comparison, int a, int b)
		{
			if (a != b && comparison(context0, keys[_tmpIndexes[a]], keys[_tmpIndexes[b]]) > 0)
			{
				int key = _tmpIndexes[a];
				_tmpIndexes[a] = _tmpIndexes[b];
				_tmpIndexes[b] = key;
			}
		}

		/// <summary>
		/// Grows a sorted prefix from lo: each next index t is held aside, entries with larger keys
		/// shift right by one, and t drops into the gap. The j &gt;= lo test stops at the range
		/// start, and the strict &lt; 0 keeps equal keys in their current order. Example keys
		/// 3,1,2: 1 shifts 3 right giving 1,3, then 2 shifts 3 giving 1,2,3.
		/// </summary>
		private static void InsertionSort<C0, T>(T[] keys, int lo, int hi, C0 context0, Func<C0, T, T, int> comparison)
		{
			for (int i = lo; i < hi; i++)
			{
				int j = i;
				int t = _tmpIndexes[i + 1];
				T key = keys[t];
				while (j >= lo && comparison(context0, key, keys[_tmpIndexes[j]]) < 0)
				{
					_tmpIndexes[j + 1] = _tmpIndexes[j];
					j--;
				}
				_tmpIndexes[j + 1] = t;
			}
		}

		/// <summary>
		/// Treats lo..hi as a 1-based max-heap where heap position i lives at _tmpIndexes[lo + i -
		/// 1]. The first loop heapifies from the last parent n / 2 down to the root; the second
		/// swaps the root, holding the largest key, to the end of the shrinking heap and sifts the
		/// new root down, leaving the range ascending.
		/// </summary>
		private static void Heapsort<C0, T>(T[] keys, int lo, int hi, C0 context0, Func<C0, T, T, int> comparison)
		{
			int n = hi - lo + 1;
			for (int i = n / 2; i >= 1; i = i - 1)
			{
				DownHeap(keys, i, n, lo, context0, comparison);
			}
			for (int i = n; i > 1; i = i - 1)
			{
				SwapIndexes(lo, lo + i - 1);

				DownHeap(keys, 1, i - 1, lo, context0, comparison);
			}
		}

		/// <summary>
		/// Sifts heap position i down within a heap of n entries: the index at i is held in t while
		/// the larger child's index moves up into each hole, then t is written into the final hole.
		/// Positions above n / 2 have no children, which ends the loop; with n = 5, position 2 has
		/// children 4 and 5 and position 3 has none.
		/// </summary>
		private static void DownHeap<C0, T>(T[] keys, int i, int n, int lo, C0 context0, Func<C0, T, T, int> comparison)
		{
			int t = _tmpIndexes[lo + i - 1];
			T d = keys[t];
			while (i <= n / 2)
			{
				int child = 2 * i;
				// child < n means a right child exists at child + 1; it is taken when its key is
				// larger.
				if (child < n && comparison(context0, keys[_tmpIndexes[lo + child - 1]], keys[_tmpIndexes[lo + child]]) < 0)
				{
					child++;
				}
				// Stops once the held key is not smaller than the larger child, so an equal key is
				// not pushed further down.
				if (comparison(context0, d, keys[_tmpIndexes[lo + child - 1]]) >= 0)
					break;

				_tmpIndexes[lo + i - 1] = _tmpIndexes[lo + child - 1];
				i = child;
			}
			_tmpIndexes[lo + i - 1] = t;
		}

		/// <summary>
		/// Orders the keys at lo, middle and hi, parks the median at hi - 1 as pivot, then scans
		/// inward from both sides, swapping entries found on the wrong side. Returns the pivot's
		/// final position p, with no key left of p greater than the pivot and no key right of p
		/// less. IntroSort calls it only for ranges over 16 entries, so lo, middle, hi - 1 and hi
		/// are distinct.
		/// </summary>
		private static int PickPivotAndPartition<C0, T>(T[] keys, int lo, int hi, C0 context0, Func<C0, T, T, int> comparison)
		{
			// Compute median-of-three.  But also partition them, since we've done the comparison.
			int middle = lo + ((hi - lo) / 2);

			// Sort lo, mid and hi appropriately, then pick mid as the pivot.
			SwapIfGreater(keys, context0, comparison, lo, middle); // swap the low with the mid point
			SwapIfGreater(keys, context0, comparison, lo, hi);   // swap the low with the high
			SwapIfGreater(keys, context0, comparison, middle, hi); // swap the middle with the high

			T pivot = keys[_tmpIndexes[middle]];
			SwapIndexes(middle, hi - 1);
			int left = lo, right = hi - 1;  // We already partitioned lo and hi and put the pivot in hi - 1.  And we pre-increment & decrement below.

			// The inner scans need no bounds test: the left scan stops at the pivot at hi - 1 at
			// the latest, and the right scan stops at lo, whose key is no greater than the pivot
			// after the median-of-three step. Both scans also stop on keys equal to the pivot, and
			// swapping those spreads runs of equal keys over both sides.
			while (left < right)
			{
				while (comparison(context0, keys[_tmpIndexes[++left]], pivot) < 0) ;
				while (comparison(context0, pivot, keys[_tmpIndexes[--right]]) < 0) ;

				if (left >= right)
					break;

				SwapIndexes(left, right);
			}

			// Put pivot in the right location.
			SwapIndexes(left, hi - 1);
			return left;
		}

		/// <summary>
		/// Same sort as the one-context overload, with context0 and context1 passed as the first
		/// two arguments of every comparison; the depth budget again comes from keys.Length.
		/// </summary>
		public static void Sort<C0, C1, T>(T[] keys, int index, int length, C0 context0, C1 context1, Func<C0, C1, T, T, int> comparison)
		{
			if (length < 2)
				return;

			IntroSort(keys, index, index + length - 1, 2 * FloorLog2(keys.Length), context0, context1, comparison);
		}

		/// <summary>
		/// Two-context copy of IntroSort above, with the same size thresholds, depth fallback and
		/// loop-on-left shape.
		/// </summary>
		private static void IntroSort<C0, C1, T>(T[] keys, int lo, int hi, int depthLimit, C0 context0, C1 context1, Func<C0, C1, T, T, int> comparison)
		{
			while (hi > lo)
			{
				int partitionSize = hi - lo + 1;
				if (partitionSize <= 16)
				{
					if (partitionSize == 1)
					{
						return;
					}
					if (partitionSize == 2)
					{
						SwapIfGreater(keys, context0, context1, comparison, lo, hi);
						return;
					}
					if (partitionSize == 3)
					{
						SwapIfGreater(keys, context0, context1, comparison, lo, hi - 1);
						SwapIfGreater(keys, context0, context1, comparison, lo, hi);
						SwapIfGreater(keys, context0, context1, comparison, hi - 1, hi);
						return;
					}

					InsertionSort(keys, lo, hi, context0, context1, comparison);
					return;
				}

				if (depthLimit == 0)
				{
					Heapsort(keys, lo, hi, context0, context1, comparison);
					return;
				}
				depthLimit--;

				int p = PickPivotAndPartition(keys, lo, hi, context0, context1, comparison);

				// Note we've already partitioned around the pivot and do not have to move the pivot again.
				IntroSort(keys, p + 1, hi, depthLimit, context0, context1, comparison);
				hi = p - 1;
			}
		}

		/// <summary>
		/// Two-context SwapIfGreater: swaps only on a strictly greater comparison and skips a == b.
		/// </summary>
		private static void SwapIfGreater<C0, C1, T>(T[] keys, C0 context0, C1 context1, Func<C0, C1, T, T, int> comparison, int a, int b)
		{
			if (a != b && comparison(context0, context1, keys[_tmpIndexes[a]], keys[_tmpIndexes[b]]) > 0)
			{
				int key = _tmpIndexes[a];
				_tmpIndexes[a] = _tmpIndexes[b];
				_tmpIndexes[b] = key;
			}
		}

		/// <summary>
		/// Two-context insertion sort; the same hold, shift and drop steps as the one-context
		/// version.
		/// </summary>
		private static void InsertionSort<C0, C1, T>(T[] keys, int lo, int hi, C0 context0, C1 context1, Func<C0, C1, T, T, int> comparison)
		{
			for (int i = lo; i < hi; i++)
			{
				int j = i;
				int t = _tmpIndexes[i + 1];
				T key = keys[t];
				while (j >= lo && comparison(context0, context1, key, keys[_tmpIndexes[j]]) < 0)
				{
					_tmpIndexes[j + 1] = _tmpIndexes[j];
					j--;
				}
				_tmpIndexes[j + 1] = t;
			}
		}

		/// <summary>
		/// Two-context heapsort over the same 1-based mapping of heap position i to lo + i - 1.
		/// </summary>
		private static void Heapsort<C0, C1, T>(T[] keys, int lo, int hi, C0 context0, C1 context1, Func<C0, C1, T, T, int> comparison)
		{
			int n = hi - lo + 1;
			for (int i = n / 2; i >= 1; i = i - 1)
			{
				DownHeap(keys, i, n, lo, context0, context1, comparison);
			}
			for (int i = n; i > 1; i = i - 1)
			{
				SwapIndexes(lo, lo + i - 1);

				DownHeap(keys, 1, i - 1, lo, context0, context1, comparison);
			}
		}

		/// <summary>
		/// Two-context sift-down; holds the starting index in t and writes it once into the final
		/// hole.
		/// </summary>
		private static void DownHeap<C0, C1, T>(T[] keys, int i, int n, int lo, C0 context0, C1 context1, Func<C0, C1, T, T, int> comparison)
		{
			int t = _tmpIndexes[lo + i - 1];
			T d = keys[t];
			while (i <= n / 2)
			{
				int child = 2 * i;
				if (child < n && comparison(context0, context1, keys[_tmpIndexes[lo + child - 1]], keys[_tmpIndexes[lo + child]]) < 0)
				{
					child++;
				}
				if (comparison(context0, context1, d, keys[_tmpIndexes[lo + child - 1]]) >= 0)
					break;

				_tmpIndexes[lo + i - 1] = _tmpIndexes[lo + child - 1];
				i = child;
			}
			_tmpIndexes[lo + i - 1] = t;
		}

		/// <summary>
		/// Two-context partition; the same sentinel rules let the inner scans run without bounds
		/// checks.
		/// </summary>
		private static int PickPivotAndPartition<C0, C1, T>(T[] keys, int lo, int hi, C0 context0, C1 context1, Func<C0, C1, T, T, int> comparison)
		{
			// Compute median-of-three.  But also partition them, since we've done the comparison.
			int middle = lo + ((hi - lo) / 2);

			// Sort lo, mid and hi appropriately, then pick mid as the pivot.
			SwapIfGreater(keys, context0, context1, comparison, lo, middle); // swap the low with the mid point
			SwapIfGreater(keys, context0, context1, comparison, lo, hi);   // swap the low with the high
			SwapIfGreater(keys, context0, context1, comparison, middle, hi); // swap the middle with the high

			T pivot = keys[_tmpIndexes[middle]];
			SwapIndexes(middle, hi - 1);
			int left = lo, right = hi - 1;  // We already partitioned lo and hi and put the pivot in hi - 1.  And we pre-increment & decrement below.

			while (left < right)
			{
				while (comparison(context0, context1, keys[_tmpIndexes[++left]], pivot) < 0) ;
				while (comparison(context0, context1, pivot, keys[_tmpIndexes[--right]]) < 0) ;

				if (left >= right)
					break;

				SwapIndexes(left, right);
			}

			// Put pivot in the right location.
			SwapIndexes(left, hi - 1);
			return left;
		}


		/// <summary>
		/// Exchanges two entries of _tmpIndexes, returning early when i == j; shared by every
		/// overload's partition and heap steps.
		/// </summary>
		private static void SwapIndexes(int i, int j)
		{
			if (i == j)
				return;

			int key = _tmpIndexes[i];
			_tmpIndexes[i] = _tmpIndexes[j];
			_tmpIndexes[j] = key;
		}

		/// <summary>
		/// Counts how many halvings take n to zero, which is the bit length of a positive n: 1
		/// gives 1, 8 gives 4 (8, 4, 2, 1), 100 gives 7. Zero or a negative n gives 0.
		/// </summary>
		private static int FloorLog2(int n)
		{
			int result = 0;
			while (n >= 1)
			{
				result++;
				n = n / 2;
			}
			return result;
		}

		/// <summary>
		/// Shared random source; GetRandomRange is bound to its Next(minValue, maxValue) overload
		/// and, as a writable static field, can be reassigned to another source.
		/// </summary>
		public static Random Random = new Random();
		public static Func<int, int, int> GetRandomRange = Random.Next;

		/// <summary>
		/// One reservation: a block of _tmpIndexes slots from StartIndex up to OnePastLastIndex
		/// over Data, plus, for the Borrow methods, where its scratch block began in the pool it
		/// came from.
		/// </summary>
		public struct ArrayTransform<T>
		{
			/// <summary>
			/// Value of _tmpIndexesStart at creation; Return rewinds the index stack to it.
			/// </summary>
			public int InitialStartIndex;
			public BorrowType BorrowType;
			/// <summary>
			/// Element index in the borrowed pool where this block starts, -1 when nothing was
			/// borrowed.
			/// </summary>
			public int BorrowStartIndex;
			/// <summary>
			/// StartIndex and OnePastLastIndex bound the live range of _tmpIndexes; GetCount and
			/// HasElement read only these two.
			/// </summary>
			public int StartIndex;
			public int OnePastLastIndex;
			public T[] Data;

			/// <summary>
			/// Reserves count slots of _tmpIndexes after those already reserved and advances
			/// _tmpIndexesStart past them. EnsureArraySize is asked for room up to the new end and
			/// is passed whether earlier reservations exist below. The slots are only reserved
			/// here; this constructor does not fill them.
			/// </summary>
			public ArrayTransform(T[] data, int count)
			{
				EnsureArraySize(ref _tmpIndexes, _tmpIndexesStart + count, _tmpIndexesStart > 0);
				InitialStartIndex = _tmpIndexesStart;
				BorrowType = BorrowType.None;
				BorrowStartIndex = -1;
				StartIndex = _tmpIndexesStart;
				OnePastLastIndex = StartIndex + count;
				Data = data;
				_tmpIndexesStart += count;
			}

			/// <summary>
			/// One-byte items need no rounding, since dividing by 1 leaves _tmpByteArrayStart
			/// unchanged, so the block starts at the current byte counter and the counter moves on
			/// by size. The returned transform also reserves size _tmpIndexes slots through the
			/// constructor.
			/// </summary>
			public static ArrayTransform<sbyte> BorrowSByteArray(int size)
			{
				const int bytesPerItem = 1;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = alignedStart + size;

				EnsureArraySize(ref _tmpPrimitiveArray.SByteArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<sbyte>(_tmpPrimitiveArray.SByteArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			public static ArrayTransform<byte> BorrowByteArray(int size)
			{
				const int bytesPerItem = 1;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = alignedStart + size;

				EnsureArraySize(ref _tmpPrimitiveArray.ByteArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<byte>(_tmpPrimitiveArray.ByteArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			/// <summary>
			/// _tmpByteArrayStart counts bytes across every primitive pool, and the start is
			/// rounded up to a whole element: with the counter at 5 and 2-byte items, alignedStart
			/// is (5 + 1) / 2 = 3, the element at byte 6, and with size 4 the counter becomes (3 +
			/// 4) * 2 = 14.
			/// </summary>
			public static ArrayTransform<short> BorrowShortArray(int size)
			{
				const int bytesPerItem = 2;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = (alignedStart + size) * bytesPerItem;

				EnsureArraySize(ref _tmpPrimitiveArray.ShortArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<short>(_tmpPrimitiveArray.ShortArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			public static ArrayTransform<ushort> BorrowUShortArray(int size)
			{
				const int bytesPerItem = 2;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = (alignedStart + size) * bytesPerItem;

				EnsureArraySize(ref _tmpPrimitiveArray.UShortArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<ushort>(_tmpPrimitiveArray.UShortArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			/// <summary>
			/// Same pattern with 4-byte items: a counter of 6 rounds up to element (6 + 3) / 4 = 2,
			/// byte 8.
			/// </summary>
			public static ArrayTransform<int> BorrowIntArray(int size)
			{
				const int bytesPerItem = 4;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = (alignedStart + size) * bytesPerItem;

				EnsureArraySize(ref _tmpPrimitiveArray.IntArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<int>(_tmpPrimitiveArray.IntArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			public static ArrayTransform<uint> BorrowUIntArray(int size)
			{
				const int bytesPerItem = 4;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = (alignedStart + size) * bytesPerItem;

				EnsureArraySize(ref _tmpPrimitiveArray.UIntArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<uint>(_tmpPrimitiveArray.UIntArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			/// <summary>
			/// Eight-byte items: a counter of 12 rounds up to element (12 + 7) / 8 = 2, byte 16.
			/// </summary>
			public static ArrayTransform<long> BorrowLongArray(int size)
			{
				const int bytesPerItem = 8;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = (alignedStart + size) * bytesPerItem;

				EnsureArraySize(ref _tmpPrimitiveArray.LongArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<long>(_tmpPrimitiveArray.LongArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			public static ArrayTransform<ulong> BorrowULongArray(int size)
			{
				const int bytesPerItem = 8;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = (alignedStart + size) * bytesPerItem;

				EnsureArraySize(ref _tmpPrimitiveArray.ULongArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<ulong>(_tmpPrimitiveArray.ULongArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			public static ArrayTransform<float> BorrowFloatArray(int size)
			{
				const int bytesPerItem = 4;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = (alignedStart + size) * bytesPerItem;

				EnsureArraySize(ref _tmpPrimitiveArray.FloatArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<float>(_tmpPrimitiveArray.FloatArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			public static ArrayTransform<double> BorrowDoubleArray(int size)
			{
				const int bytesPerItem = 8;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = (alignedStart + size) * bytesPerItem;

				EnsureArraySize(ref _tmpPrimitiveArray.DoubleArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<double>(_tmpPrimitiveArray.DoubleArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			/// <summary>
			/// Decimal counts as 16 bytes here and in Return, so the block starts on a multiple of
			/// 16 bytes.
			/// </summary>
			public static ArrayTransform<decimal> BorrowDecimalArray(int size)
			{
				const int bytesPerItem = 16;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = (alignedStart + size) * bytesPerItem;

				EnsureArraySize(ref _tmpPrimitiveArray.DecimalArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<decimal>(_tmpPrimitiveArray.DecimalArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			/// <summary>
			/// Bool counts as one byte per item, like byte and sbyte, so the counter advances by
			/// size with no rounding.
			/// </summary>
			public static ArrayTransform<bool> BorrowBoolArray(int size)
			{
				const int bytesPerItem = 1;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = alignedStart + size;

				EnsureArraySize(ref _tmpPrimitiveArray.BoolArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<bool>(_tmpPrimitiveArray.BoolArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			/// <summary>
			/// Char counts as 2 bytes, rounding the start like short and ushort.
			/// </summary>
			public static ArrayTransform<char> BorrowCharArray(int size)
			{
				const int bytesPerItem = 2;

				int alignedStart = (_tmpByteArrayStart + bytesPerItem - 1) / bytesPerItem;
				int endAfterOp = (alignedStart + size) * bytesPerItem;

				EnsureArraySize(ref _tmpPrimitiveArray.CharArray, endAfterOp, false);
				_tmpByteArrayStart = endAfterOp;

				return new ArrayTransform<char>(_tmpPrimitiveArray.CharArray, size)
				{
					BorrowType = BorrowType.Primitive,
					BorrowStartIndex = alignedStart
				};
			}

			/// <summary>
			/// Non-primitive element types draw from a separate pool per type in
			/// ArrayBorrow&lt;U&gt;, whose ArrayStart counts elements, not bytes. The block begins
			/// at the current ArrayStart, which then moves past it; whether earlier blocks of that
			/// pool are in use is passed to EnsureArraySize.
			/// </summary>
			public static ArrayTransform<U> BorrowArray<U>(int size)
			{
				int endAfterOp = ArrayBorrow<U>.ArrayStart + size;

				EnsureArraySize(ref ArrayBorrow<U>.Array, endAfterOp, ArrayBorrow<U>.ArrayStart > 0);

				var output = new ArrayTransform<U>(ArrayBorrow<U>.Array, size)
				{
					BorrowType = BorrowType.Object,
					BorrowStartIndex = ArrayBorrow<U>.ArrayStart
				};

				ArrayBorrow<U>.ArrayStart = endAfterOp;
				return output;
			}

			/// <summary>
			/// Releases this reservation by rewinding _tmpIndexesStart to InitialStartIndex and, by
			/// BorrowType, the byte counter or the per-type pool start. A start above the current
			/// counter means an earlier reservation was already released, so this one is out of
			/// order and throws. Primitive starts are kept in elements and turned back into bytes:
			/// an int block at element 2 resets the counter to 8.
			/// </summary>
			public void Return()
			{
				if (InitialStartIndex > _tmpIndexesStart)
					throw new Exception("ArrayTransform reset operation out of order");

				_tmpIndexesStart = InitialStartIndex;

				switch (BorrowType)
				{
					case BorrowType.None:
						break;
					case BorrowType.Primitive:
						_tmpByteArrayStart = BorrowStartIndex * Unsafe.SizeOf<T>();
						break;
					case BorrowType.Object:
						ArrayBorrow<T>.ArrayStart = BorrowStartIndex;
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			/// <summary>
			/// Releases this reservation in favour of replacement: replacement takes over
			/// InitialStartIndex, so its own later Return rewinds the index stack past both;
			/// _tmpIndexesStart is not rewound here. Example of inheriting: an int block at element
			/// 3, byte 12, replaced by a long block gets (12 + 7) / 8 = 2, so the long transform
			/// later rewinds the counter to byte 16.
			/// </summary>
			public void Return<U>(ref ArrayTransform<U> replacement)
			{
				if (InitialStartIndex > _tmpIndexesStart)
					throw new Exception("ArrayTransform reset operation out of order");

				replacement.InitialStartIndex = InitialStartIndex;

				// With a matching borrow kind, and for Object the same element type, the replacement
				// inherits the older start, in its own elements (rounded up). Otherwise this borrow's
				// pool is rewound now.
				if (replacement.BorrowType == BorrowType && (BorrowType != BorrowType.Object || typeof(T) == typeof(U)))
					replacement.BorrowStartIndex = (BorrowStartIndex * Unsafe.SizeOf<T>() + Unsafe.SizeOf<U>() - 1) / Unsafe.SizeOf<U>();
				else
				{
					switch (BorrowType)
					{
						case BorrowType.None:
							break;
						case BorrowType.Primitive:
							_tmpByteArrayStart = BorrowStartIndex * Unsafe.SizeOf<T>();
							break;
						case BorrowType.Object:
							ArrayBorrow<T>.ArrayStart = BorrowStartIndex;
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
				}
			}

			/// <summary>
			/// Number of reserved index slots; zero when the range is empty.
			/// </summary>
			public int GetCount() =>
				OnePastLastIndex - StartIndex;

			public bool HasElement() =>
				OnePastLastIndex > StartIndex;
		}

		/// <summary>
		/// One static array and next-free element index per element type T, shared by all
		/// BorrowArray&lt;T&gt; calls and rewound by Return.
		/// </summary>
		public static class ArrayBorrow<T>
		{
			public static T[] Array;
			public static int ArrayStart;
		}

		/// <summary>
		/// Chooses which counter Return rewinds besides the index stack: None rewinds nothing more,
		/// Primitive the shared byte counter, Object the ArrayBorrow&lt;T&gt; start.
		/// </summary>
		public enum BorrowType
		{
			None,
			Primitive,
			Object
		}

		/// <summary>
		/// Every field sits at offset 0, so all share one reference slot: assigning any of them
		/// replaces the array seen through all the others.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct PrimitiveArray
		{
			[FieldOffset(0)] public byte[] ByteArray;
			[FieldOffset(0)] public sbyte[] SByteArray;
			[FieldOffset(0)] public short[] ShortArray;
			[FieldOffset(0)] public ushort[] UShortArray;
			[FieldOffset(0)] public int[] IntArray;
			[FieldOffset(0)] public uint[] UIntArray;
			[FieldOffset(0)] public long[] LongArray;
			[FieldOffset(0)] public ulong[] ULongArray;
			[FieldOffset(0)] public float[] FloatArray;
			[FieldOffset(0)] public double[] DoubleArray;
			[FieldOffset(0)] public decimal[] DecimalArray;
			[FieldOffset(0)] public char[] CharArray;
			[FieldOffset(0)] public bool[] BoolArray;
		}
	}
}
