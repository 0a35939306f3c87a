/*
 * Projects each element of an ArrayTransform view through a caller's select delegate into a newly
 * borrowed ArrayTransform of ushort, int, uint, long, ulong, float, double or decimal. The
 * overloads differ in result type, in how many context values (none to three) come before the
 * element, and in whether the element's Data position is passed as a final int. Each one walks the
 * source's slice of the shared FastLinq._tmpIndexes buffer in order and reads transform.Data at
 * the position stored in each slot. It writes each result into the new transform's Data at
 * consecutive borrowed positions and records those positions in the new transform's own index
 * slice. Only after the loop does it call transform.Return(ref newTransform).
 */
using System;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        /// <summary>
        /// Maps each element of the view to a ushort, passing context0 and the element's position
        /// in transform.Data to select. The result holds as many elements as the source, since each
        /// source slot yields exactly one output and none are skipped.
        /// </summary>
        public static FastLinq.ArrayTransform<ushort> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, int, ushort> select)
        {
            // GetCount gives how many index slots the source view owns in _tmpIndexes. With zero
            // the loop body never runs, yet a transform is still borrowed and Return is still
            // called.
            int count = transform.GetCount();
            // The loop fills count slots of the borrowed transform's index slice from StartIndex
            // and count Data positions from BorrowStartIndex, so the borrowed storage must hold
            // that many of each.
            var newTransform = FastLinq.ArrayTransform<ushort>.BorrowUShortArray(count);
            for (int i = 0;i < count;i++)
            {
                // The source is read through its index slice, not in Data order. Slot StartIndex +
                // i names the Data position of the i-th element, so a slice holding 7, 2 and 5
                // visits Data[7], Data[2] and Data[5] in that order.
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                // Results are packed side by side from BorrowStartIndex, so the new index slice is
                // a plain run. With BorrowStartIndex 100 and a count of 3 it holds 100, 101 and
                // 102, and newTransform.Data needs room through position 102.
                int newIndex = newTransform.BorrowStartIndex + i;
                // Recording newIndex in the new slice lets the returned transform be passed to
                // another Select here, which reads it through _tmpIndexes just as the lookup above
                // reads this source.
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                // The int argument is index, the element's position in transform.Data, not the
                // loop counter i. For a slice holding 7, 2 and 5, select receives 7, 2 and 5,
                // while output i still lands at BorrowStartIndex + i.
                newTransform.Data[newIndex] = select(context0, transform.Data[index], index);
            }
            // Return comes only after the loop's last read of transform.Data and its index slots.
            // newTransform goes by ref, so the value returned below is whatever Return leaves in it.
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context ushort projection with no position argument. context0 and context1 go
        /// unchanged to every call, so select can take outside values through them rather than
        /// through captured variables.
        /// </summary>
        public static FastLinq.ArrayTransform<ushort> Select<C0,C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, ushort> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<ushort>.BorrowUShortArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                // select runs exactly count times, once per slot and in slice order, so any side
                // effects it has happen in the order the source's index slice lists its elements.
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Works like the two-context overload above, but also hands select the element's Data
        /// position as its last argument.
        /// </summary>
        public static FastLinq.ArrayTransform<ushort> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, ushort> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<ushort>.BorrowUShortArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                // If the source slice names one Data position twice, say 4 and 4, select runs
                // twice on that same element and the two results get separate output slots at
                // BorrowStartIndex and BorrowStartIndex + 1.
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Three-context ushort projection. The three contexts come first and the element last, and
        /// this overload passes no position argument.
        /// </summary>
        public static FastLinq.ArrayTransform<ushort> Select<C0, C1, C2, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ushort> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<ushort>.BorrowUShortArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, context2, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Element-only int projection, where select sees nothing but the element read through the
        /// source's index slice. BorrowIntArray is used because the new transform's Data must hold
        /// int results.
        /// </summary>
        public static FastLinq.ArrayTransform<int> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, int> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<int>.BorrowIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                // With BorrowStartIndex 40 and a source slice of 9 and 3, the results for Data[9]
                // and Data[3] land at 40 and 41, so output order follows slice order, not Data
                // order.
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Passes the Data position as the second argument. For a source slice of 2 and 5 the calls
        /// are select(Data[2], 2) and select(Data[5], 5), not positions 0 and 1.
        /// </summary>
        public static FastLinq.ArrayTransform<int> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, int, int> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<int>.BorrowIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Single-context int projection. Every call gets the same context0 argument, and when C0
        /// is a reference type, changes select makes to that object are visible to later elements.
        /// </summary>
        public static FastLinq.ArrayTransform<int> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, int> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<int>.BorrowIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// A null select throws NullReferenceException on the first call, which happens only when
        /// count is above zero. An empty view never invokes it.
        /// </summary>
        public static FastLinq.ArrayTransform<int> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, int, int> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<int>.BorrowIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context int projection without the position. The loop writes only to
        /// newTransform.Data and the new index slice and leaves transform.Data untouched.
        /// </summary>
        public static FastLinq.ArrayTransform<int> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<int>.BorrowIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Each slot value in the source slice must lie within transform.Data's bounds for the read
        /// to succeed, and that read happens before select is called for the element.
        /// </summary>
        public static FastLinq.ArrayTransform<int> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, int> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<int>.BorrowIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Three-context int projection. With count 0 none of the contexts is touched, and only the
        /// borrow and the Return happen.
        /// </summary>
        public static FastLinq.ArrayTransform<int> Select<C0, C1, C2, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, int> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<int>.BorrowIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, context2, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Element-only uint projection. BorrowUIntArray pairs with ArrayTransform&lt;uint&gt;, so
        /// the new Data stores select's uint values as returned, with no conversion in the loop.
        /// </summary>
        public static FastLinq.ArrayTransform<uint> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, uint> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<uint>.BorrowUIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Position-passing uint projection. A select that returns the position it is given, such
        /// as (x, p) =&gt; (uint)p, yields the source's Data positions in slice order, for example
        /// 6, 1 and 8 for a slice holding 6, 1 and 8.
        /// </summary>
        public static FastLinq.ArrayTransform<uint> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, int, uint> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<uint>.BorrowUIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Single-context uint projection. The results for count elements occupy positions
        /// BorrowStartIndex through BorrowStartIndex + count - 1, for example 200 to 204 for a
        /// start of 200 and a count of 5.
        /// </summary>
        public static FastLinq.ArrayTransform<uint> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, uint> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<uint>.BorrowUIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// The i-th new index slot receives BorrowStartIndex + i whatever source position element i
        /// came from, so the new view is dense even when the source slice is scattered.
        /// </summary>
        public static FastLinq.ArrayTransform<uint> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, int, uint> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<uint>.BorrowUIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context uint projection. The lambda's parameter count, three here and four for the
        /// position form, is what separates this overload from that one.
        /// </summary>
        public static FastLinq.ArrayTransform<uint> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, uint> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<uint>.BorrowUIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context uint projection with position. The position argument matches the loop
        /// counter only when the source slice holds 0, 1, 2 and so on in order.
        /// </summary>
        public static FastLinq.ArrayTransform<uint> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, uint> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<uint>.BorrowUIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Three-context uint projection. The three contexts stay fixed for the whole call, so the
        /// only per-element input select receives is the element itself.
        /// </summary>
        public static FastLinq.ArrayTransform<uint> Select<C0, C1, C2, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, uint> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<uint>.BorrowUIntArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, context2, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Element-only long projection. The position read from _tmpIndexes stays an int, so a view
        /// addresses Data positions only up to int.MaxValue even though the results are 64-bit.
        /// </summary>
        public static FastLinq.ArrayTransform<long> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, long> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<long>.BorrowLongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Position-passing long projection. select receives the position as an int, and a lambda
        /// returning p alone converts it implicitly from int to long.
        /// </summary>
        public static FastLinq.ArrayTransform<long> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, int, long> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<long>.BorrowLongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Single-context long projection. Each output slot from BorrowStartIndex + 0 to
        /// BorrowStartIndex + count - 1 receives exactly one select result when select returns
        /// normally.
        /// </summary>
        public static FastLinq.ArrayTransform<long> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, long> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<long>.BorrowLongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Single-context long projection with position. With context0 of 10 and a slice holding 3
        /// and 8, a select of (c, x, p) =&gt; c * p writes 30 and 80 to the first two output
        /// positions.
        /// </summary>
        public static FastLinq.ArrayTransform<long> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, int, long> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<long>.BorrowLongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context long projection. The result's count equals the source count, so a further
        /// Select chained on it visits the same number of elements, now in dense order.
        /// </summary>
        public static FastLinq.ArrayTransform<long> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, long> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<long>.BorrowLongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context long projection with position. Because reads go through index, a filtered
        /// source still hands select each element's own Data position, which stays valid for
        /// lookups into other arrays laid out the same way.
        /// </summary>
        public static FastLinq.ArrayTransform<long> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, long> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<long>.BorrowLongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Three-context long projection. The contexts come before the element in the delegate, so
        /// a lambda is written as (a, b, c, x) =&gt; ... with x last.
        /// </summary>
        public static FastLinq.ArrayTransform<long> Select<C0, C1, C2, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, long> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<long>.BorrowLongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, context2, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Element-only ulong projection. It follows the same steps as the other element-only
        /// forms, except that BorrowULongArray supplies ulong storage.
        /// </summary>
        public static FastLinq.ArrayTransform<ulong> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, ulong> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<ulong>.BorrowULongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Position-passing ulong projection. The position is a non-negative int whenever it lies
        /// within transform.Data, so casting it to ulong inside select keeps its value.
        /// </summary>
        public static FastLinq.ArrayTransform<ulong> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, int, ulong> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<ulong>.BorrowULongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Single-context ulong projection. select's return value is stored as is, so any
        /// wraparound from unchecked ulong arithmetic inside select carries straight into the
        /// result.
        /// </summary>
        public static FastLinq.ArrayTransform<ulong> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, ulong> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<ulong>.BorrowULongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Single-context ulong projection with position. newIndex is computed from i alone, so it
        /// never depends on the position select receives.
        /// </summary>
        public static FastLinq.ArrayTransform<ulong> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, int, ulong> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<ulong>.BorrowULongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context ulong projection. Output slot i depends only on the element at the i-th
        /// source slot and the two contexts, never on earlier results.
        /// </summary>
        public static FastLinq.ArrayTransform<ulong> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, ulong> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<ulong>.BorrowULongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context ulong projection with position. For a slice holding 12 and 4 the calls are
        /// select(c0, c1, Data[12], 12) and then select(c0, c1, Data[4], 4).
        /// </summary>
        public static FastLinq.ArrayTransform<ulong> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, ulong> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<ulong>.BorrowULongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Three-context ulong projection. count is read once before the loop, so it stays fixed
        /// for the call even if select changes state elsewhere.
        /// </summary>
        public static FastLinq.ArrayTransform<ulong> Select<C0, C1, C2, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ulong> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<ulong>.BorrowULongArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, context2, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Element-only float projection. Results are stored as float exactly as select returns
        /// them, and the loop does no rounding or comparison of its own.
        /// </summary>
        public static FastLinq.ArrayTransform<float> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, float> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<float>.BorrowFloatArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Position-passing float projection. A select of (x, p) =&gt; p converts the int position
        /// to float, which is exact for every position up to 16777216.
        /// </summary>
        public static FastLinq.ArrayTransform<float> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, int, float> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<float>.BorrowFloatArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Single-context float projection. A NaN returned by select is stored like any other
        /// value, since the loop checks nothing about results.
        /// </summary>
        public static FastLinq.ArrayTransform<float> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, float> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<float>.BorrowFloatArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Single-context float projection with position. Arguments arrive as context0, element,
        /// position, so (scale, x, p) =&gt; scale * p with scale 0.5 and a slice holding 4 and 10
        /// yields 2 and 5.
        /// </summary>
        public static FastLinq.ArrayTransform<float> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, int, float> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<float>.BorrowFloatArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context float projection. As in the other overloads here, the result count equals
        /// the source count, since nothing is filtered out.
        /// </summary>
        public static FastLinq.ArrayTransform<float> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, float> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<float>.BorrowFloatArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context float projection with position. The loop counter i only places the result
        /// and the new index slot, while select sees index.
        /// </summary>
        public static FastLinq.ArrayTransform<float> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, float> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<float>.BorrowFloatArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Three-context float projection. For count 3 and BorrowStartIndex 0, the new index slice
        /// gets 0, 1 and 2, and results fill Data[0] through Data[2].
        /// </summary>
        public static FastLinq.ArrayTransform<float> Select<C0, C1, C2, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, float> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<float>.BorrowFloatArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, context2, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Element-only double projection. It borrows double storage through BorrowDoubleArray and
        /// otherwise follows the same read, record and store steps as the float form.
        /// </summary>
        public static FastLinq.ArrayTransform<double> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, double> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<double>.BorrowDoubleArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Position-passing double projection. Every int position converts to double exactly, so
        /// (x, p) =&gt; p reproduces the source positions without loss.
        /// </summary>
        public static FastLinq.ArrayTransform<double> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, int, double> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<double>.BorrowDoubleArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Single-context double projection. With an empty view the borrowed transform still goes
        /// through Return, with no slots written.
        /// </summary>
        public static FastLinq.ArrayTransform<double> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, double> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<double>.BorrowDoubleArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Single-context double projection with position. If select throws, the loop stops at that
        /// step: earlier output slots are filled, and the failing step has its new index recorded
        /// but no data written.
        /// </summary>
        public static FastLinq.ArrayTransform<double> Select<C0, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, Func<C0, T, int, double> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<double>.BorrowDoubleArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context double projection. The context values may be of any type, structs included,
        /// and are handed to each call as the delegate's first two arguments.
        /// </summary>
        public static FastLinq.ArrayTransform<double> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, double> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<double>.BorrowDoubleArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Two-context double projection with position. For a slice holding 1 and 0, the first call
        /// gets Data[1] and position 1, so slot BorrowStartIndex holds the result for Data[1].
        /// </summary>
        public static FastLinq.ArrayTransform<double> Select<C0, C1, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, double> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<double>.BorrowDoubleArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index], index);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Three-context double projection. It makes one delegate call per element with all three
        /// contexts, so the work is count calls plus count index writes and count data writes.
        /// </summary>
        public static FastLinq.ArrayTransform<double> Select<C0, C1, C2, T>(this FastLinq.ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, double> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<double>.BorrowDoubleArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, context2, transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
        /// <summary>
        /// Element-only decimal projection. It borrows decimal storage through BorrowDecimalArray
        /// and follows the same steps as the other overloads, with select seeing only the element.
        /// </summary>
        public static FastLinq.ArrayTransform<decimal> Select<T>(this FastLinq.ArrayTransform<T> transform, Func<T, decimal> select)
        {
            int count = transform.GetCount();
            var newTransform = FastLinq.ArrayTransform<decimal>.BorrowDecimalArray(count);
            for (int i = 0;i < count;i++)
            {
                int index = FastLinq._tmpIndexes[transform.StartIndex + i];
                int newIndex = newTransform.BorrowStartIndex + i;
                FastLinq._tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index]);
            }
            transform.Return(ref newTransform);
            return newTransform;
        }
    }
}
