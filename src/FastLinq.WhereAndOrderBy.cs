/*
 * Filters, projects, orders and shuffles arrays by working on lists of element indexes instead of
 * copying the elements. Every stage shares one static buffer, _tmpIndexes, in which a transform's
 * slice from StartIndex up to OnePastLastIndex holds indexes into its Data array. Where writes or
 * compacts that slice, and OrderBy and Shuffle reorder it in place. Select borrows a transform of
 * the result type, writes each computed value into the result's Data, fills the result's own slice
 * with matching indexes, and only then calls Return on the source. Stages therefore chain: each
 * one reads the index slice that the previous stage left behind.
 */
using System;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        /// <summary>
        /// Maps each live element of the source to a decimal. The int handed to select is the
        /// element's index into transform.Data, not its position in the result. For example, after
        /// a Where that kept array items 1 and 3, select receives 1 and then 3, while the outputs
        /// land at result positions 0 and 1.
        /// </summary>
        public static ArrayTransform<decimal> Select<T>(this ArrayTransform<T> transform, Func<T, int, decimal> select)
        {
            // GetCount gives the number of live entries in the source slice. When it is zero the
            // loop is skipped, but a result is still borrowed and Return is still called.
            var count = transform.GetCount();
            // The result is borrowed with room for exactly count values. Its data positions begin
            // at BorrowStartIndex and its index slice begins at StartIndex.
            var returnTransform = ArrayTransform<decimal>.BorrowDecimalArray(count);

            for (int i = 0; i < count; i++)
            {
                // Reads the i-th live index of the source, so output order follows the source
                // slice's current order, which may be sorted or shuffled.
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                // The i-th result value goes to the i-th borrowed data position. With
                // BorrowStartIndex 40 and count 3, the values go to Data[40], Data[41] and
                // Data[42].
                var returnIndex = returnTransform.BorrowStartIndex + i;
                // Writes the result's index slice as the identity over its own borrowed positions
                // (40, 41, 42 in the example above). Later stages can then read the values in
                // order through _tmpIndexes like any other transform.
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                // The selector gets the element through the source's index, so elements filtered
                // out earlier are never visited.
                returnTransform.Data[returnIndex] = select(transform.Data[selectIndex], selectIndex);
            }
            // Runs after the loop because the loop still reads the source's index slice and its
            // Data. The result is passed by ref, so this call can change it before it is returned.
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Same steps as the indexed decimal overload. context0 is passed unchanged to select on
        /// every element, and no index argument is given.
        /// </summary>
        public static ArrayTransform<decimal> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, decimal> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<decimal>.BorrowDecimalArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Gives select both the context and the element's index into the source Data, not its
        /// output position.
        /// </summary>
        public static ArrayTransform<decimal> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, decimal> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<decimal>.BorrowDecimalArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, transform.Data[selectIndex], selectIndex);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Two context values are forwarded unchanged on each call; the element comes last in the
        /// argument list.
        /// </summary>
        public static ArrayTransform<decimal> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, decimal> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<decimal>.BorrowDecimalArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Two contexts plus the source Data index. As in every Select here, the index slice and
        /// the result data are filled in the same pass.
        /// </summary>
        public static ArrayTransform<decimal> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, decimal> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<decimal>.BorrowDecimalArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, transform.Data[selectIndex], selectIndex);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Three context values and no index. The decimal family has no overload that takes both
        /// three contexts and an index.
        /// </summary>
        public static ArrayTransform<decimal> Select<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, decimal> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<decimal>.BorrowDecimalArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, context2, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Produces a bool per live element using a result borrowed through BorrowBoolArray. The
        /// index bookkeeping in _tmpIndexes matches the decimal overloads step for step.
        /// </summary>
        public static ArrayTransform<bool> Select<T>(this ArrayTransform<T> transform, Func<T, bool> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<bool>.BorrowBoolArray(count);

            for (int i = 0; i < count; i++)
            {
                // The source slice may have been compacted by Where, so selectIndex can skip
                // values. Slice entries 0 and 2 give selectIndex values 0 and 2.
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// The int given to select is the source Data index, which differs from the output position
        /// once the source has been filtered or reordered.
        /// </summary>
        public static ArrayTransform<bool> Select<T>(this ArrayTransform<T> transform, Func<T, int, bool> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<bool>.BorrowBoolArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(transform.Data[selectIndex], selectIndex);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// The context is forwarded on each call. The output position still comes from the loop
        /// counter, not from selectIndex.
        /// </summary>
        public static ArrayTransform<bool> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<bool>.BorrowBoolArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Context and source Data index are both passed to the predicate-like selector.
        /// </summary>
        public static ArrayTransform<bool> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<bool>.BorrowBoolArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, transform.Data[selectIndex], selectIndex);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Two contexts, no index.
        /// </summary>
        public static ArrayTransform<bool> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<bool>.BorrowBoolArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Two contexts plus the source Data index.
        /// </summary>
        public static ArrayTransform<bool> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<bool>.BorrowBoolArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, transform.Data[selectIndex], selectIndex);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Three contexts. Like the decimal family, this family has no three-context overload with
        /// an index.
        /// </summary>
        public static ArrayTransform<bool> Select<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<bool>.BorrowBoolArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, context2, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Char projection: same steps as the other Select families, with the result borrowed
        /// through BorrowCharArray.
        /// </summary>
        public static ArrayTransform<char> Select<T>(this ArrayTransform<T> transform, Func<T, char> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<char>.BorrowCharArray(count);

            for (int i = 0; i < count; i++)
            {
                // Reading through the source slice keeps the source's order. After a Shuffle the
                // chars come out in the shuffled order.
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// The int argument is the source Data index. After a Where that kept indexes 2 and 5,
        /// select sees 2 and 5.
        /// </summary>
        public static ArrayTransform<char> Select<T>(this ArrayTransform<T> transform, Func<T, int, char> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<char>.BorrowCharArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(transform.Data[selectIndex], selectIndex);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// One context forwarded to each call, no index.
        /// </summary>
        public static ArrayTransform<char> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, char> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<char>.BorrowCharArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Context plus source Data index.
        /// </summary>
        public static ArrayTransform<char> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, char> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<char>.BorrowCharArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, transform.Data[selectIndex], selectIndex);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Two contexts, no index.
        /// </summary>
        public static ArrayTransform<char> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, char> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<char>.BorrowCharArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Two contexts plus source Data index.
        /// </summary>
        public static ArrayTransform<char> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, char> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<char>.BorrowCharArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, transform.Data[selectIndex], selectIndex);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Three contexts, no index.
        /// </summary>
        public static ArrayTransform<char> Select<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, char> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<char>.BorrowCharArray(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, context2, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// General projection to any type U. The result is borrowed through
        /// ArrayTransform&lt;T&gt;.BorrowArray&lt;U&gt;, which is called on the source's generic
        /// type but yields an ArrayTransform&lt;U&gt;.
        /// </summary>
        public static ArrayTransform<U> Select<T, U>(this ArrayTransform<T> transform, Func<T, U> select)
        {
            var count = transform.GetCount();
            // The borrowed result has count slots. Its Data and index positions are used exactly
            // as in the fixed-type overloads.
            var returnTransform = ArrayTransform<T>.BorrowArray<U>(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                // Values are written at borrowed positions, not at selectIndex, so result Data
                // never lines up with the source's indexes.
                returnTransform.Data[returnIndex] = select(transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// The int argument is the element's index in the source Data. For an unfiltered, unsorted
        /// source this equals the position: 0, 1, 2 and so on.
        /// </summary>
        public static ArrayTransform<U> Select<T, U>(this ArrayTransform<T> transform, Func<T, int, U> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<T>.BorrowArray<U>(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(transform.Data[selectIndex], selectIndex);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// One context forwarded on every call.
        /// </summary>
        public static ArrayTransform<U> Select<C0, T, U>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, U> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<T>.BorrowArray<U>(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Context plus source Data index.
        /// </summary>
        public static ArrayTransform<U> Select<C0, T, U>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, U> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<T>.BorrowArray<U>(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, transform.Data[selectIndex], selectIndex);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Two contexts, no index.
        /// </summary>
        public static ArrayTransform<U> Select<C0, C1, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, U> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<T>.BorrowArray<U>(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Two contexts plus source Data index.
        /// </summary>
        public static ArrayTransform<U> Select<C0, C1, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, U> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<T>.BorrowArray<U>(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, transform.Data[selectIndex], selectIndex);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Three contexts, no index. The result holds U values at BorrowStartIndex through
        /// BorrowStartIndex + count - 1.
        /// </summary>
        public static ArrayTransform<U> Select<C0, C1, C2, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, U> select)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<T>.BorrowArray<U>(count);

            for (int i = 0; i < count; i++)
            {
                var selectIndex = _tmpIndexes[transform.StartIndex + i];
                var returnIndex = returnTransform.BorrowStartIndex + i;
                _tmpIndexes[returnTransform.StartIndex + i] = returnIndex;
                returnTransform.Data[returnIndex] = select(context0, context1, context2, transform.Data[selectIndex]);
            }
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Hands the work to Range with start 0 and length array.Length, so no filtering or
        /// reordering is applied. An empty array gives a length of 0.
        /// </summary>
        public static ArrayTransform<int> SelectIndexes<T>(this T[] array)
        {
            return Range(0, array.Length);
        }

        /// <summary>
        /// Turns the source's current index list into int data. If Where kept array indexes 0, 2
        /// and 3 of the source, the result holds the values 0, 2 and 3, in the order the slice
        /// lists them.
        /// </summary>
        public static ArrayTransform<int> SelectIndexes<T>(this ArrayTransform<T> transform)
        {
            var count = transform.GetCount();
            var returnTransform = ArrayTransform<int>.BorrowIntArray(count);

            for (int i = 0; i < count; i++)
            {
                // The value stored is the index itself, read from the source slice; no element of
                // transform.Data is touched.
                returnTransform.Data[returnTransform.BorrowStartIndex + i] = _tmpIndexes[transform.StartIndex + i];
                // As in Select, the result's slice is the identity over its borrowed positions, so
                // its values are read back in slice order.
                _tmpIndexes[returnTransform.StartIndex + i] = returnTransform.BorrowStartIndex + i;
            }
            // Return runs only after every source index has been copied.
            transform.Return(ref returnTransform);
            return returnTransform;
        }

        /// <summary>
        /// Starts a chain from a plain array, keeping the index of each element that matches. For
        /// the array 5, 2, 8, 1 and match x &gt; 3, the slice becomes 0, 2 and OnePastLastIndex is
        /// StartIndex + 2.
        /// </summary>
        public static ArrayTransform<T> Where<T>(this T[] array, Func<T, bool> match)
        {
            // The transform is created over the whole array with array.Length as the size. The
            // slice starting at StartIndex has room for every index even when all of them match.
            var transform = new ArrayTransform<T>(array, array.Length);
            // Write cursor into _tmpIndexes. It advances only on a match, so it ends at StartIndex
            // plus the number of matches.
            var lastWriteIndex = transform.StartIndex;

            // Scanning in array order means the stored indexes ascend.
            for (int i = 0; i < array.Length; i++)
                if (match(array[i]))
                    _tmpIndexes[lastWriteIndex++] = i;

            // Marks the end of the live range. When nothing matches this equals StartIndex, and
            // GetCount on the result gives zero.
            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Here the int passed to match is both the array index and the scan position, since the
        /// source is a plain array.
        /// </summary>
        public static ArrayTransform<T> Where<T>(this T[] array, Func<T, int, bool> match)
        {
            var transform = new ArrayTransform<T>(array, array.Length);
            var lastWriteIndex = transform.StartIndex;

            for (int i = 0; i < array.Length; i++)
                if (match(array[i], i))
                    _tmpIndexes[lastWriteIndex++] = i;

            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Same scan with one context forwarded to match on every element.
        /// </summary>
        public static ArrayTransform<T> Where<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match)
        {
            var transform = new ArrayTransform<T>(array, array.Length);
            var lastWriteIndex = transform.StartIndex;

            for (int i = 0; i < array.Length; i++)
                if (match(context0, array[i]))
                    _tmpIndexes[lastWriteIndex++] = i;

            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Context plus array index.
        /// </summary>
        public static ArrayTransform<T> Where<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match)
        {
            var transform = new ArrayTransform<T>(array, array.Length);
            var lastWriteIndex = transform.StartIndex;

            for (int i = 0; i < array.Length; i++)
                if (match(context0, array[i], i))
                    _tmpIndexes[lastWriteIndex++] = i;

            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Two contexts, no index.
        /// </summary>
        public static ArrayTransform<T> Where<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
        {
            var transform = new ArrayTransform<T>(array, array.Length);
            var lastWriteIndex = transform.StartIndex;

            for (int i = 0; i < array.Length; i++)
                if (match(context0, context1, array[i]))
                    _tmpIndexes[lastWriteIndex++] = i;

            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Two contexts plus array index.
        /// </summary>
        public static ArrayTransform<T> Where<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
        {
            var transform = new ArrayTransform<T>(array, array.Length);
            var lastWriteIndex = transform.StartIndex;

            for (int i = 0; i < array.Length; i++)
                if (match(context0, context1, array[i], i))
                    _tmpIndexes[lastWriteIndex++] = i;

            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Three contexts, no index. As in the other Where families, there is no three-context
        /// overload with an index.
        /// </summary>
        public static ArrayTransform<T> Where<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
        {
            var transform = new ArrayTransform<T>(array, array.Length);
            var lastWriteIndex = transform.StartIndex;

            for (int i = 0; i < array.Length; i++)
                if (match(context0, context1, context2, array[i]))
                    _tmpIndexes[lastWriteIndex++] = i;

            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Filters an existing transform by compacting its index slice in place, keeping the order
        /// of the entries that survive. Slice 0, 2, 3 with only index 2 failing becomes 0, 3, and
        /// OnePastLastIndex drops by one.
        /// </summary>
        public static ArrayTransform<T> Where<T>(this ArrayTransform<T> transform, Func<T, bool> match)
        {
            // The cursor starts at StartIndex and never passes i. Each write lands on a slot that
            // has already been read, so no unread index is overwritten.
            var lastWriteIndex = transform.StartIndex;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                // index refers to transform.Data; i is only a position in the shared buffer.
                var index = _tmpIndexes[i];
                if (match(array[index]))
                    _tmpIndexes[lastWriteIndex++] = index;
            }
            // Entries between the new and old end stay in the buffer but fall outside the live
            // range.
            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// The int passed to match is the element's Data index, which may differ from its position
        /// in the filtered slice.
        /// </summary>
        public static ArrayTransform<T> Where<T>(this ArrayTransform<T> transform, Func<T, int, bool> match)
        {
            var lastWriteIndex = transform.StartIndex;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = _tmpIndexes[i];
                if (match(array[index], index))
                    _tmpIndexes[lastWriteIndex++] = index;
            }
            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// One context forwarded to match; compaction as above.
        /// </summary>
        public static ArrayTransform<T> Where<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match)
        {
            var lastWriteIndex = transform.StartIndex;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = _tmpIndexes[i];
                if (match(context0, array[index]))
                    _tmpIndexes[lastWriteIndex++] = index;
            }
            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Context plus Data index.
        /// </summary>
        public static ArrayTransform<T> Where<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match)
        {
            var lastWriteIndex = transform.StartIndex;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = _tmpIndexes[i];
                if (match(context0, array[index], index))
                    _tmpIndexes[lastWriteIndex++] = index;
            }
            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Two contexts, no index.
        /// </summary>
        public static ArrayTransform<T> Where<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
        {
            var lastWriteIndex = transform.StartIndex;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = _tmpIndexes[i];
                if (match(context0, context1, array[index]))
                    _tmpIndexes[lastWriteIndex++] = index;
            }
            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Two contexts plus Data index.
        /// </summary>
        public static ArrayTransform<T> Where<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match)
        {
            var lastWriteIndex = transform.StartIndex;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = _tmpIndexes[i];
                if (match(context0, context1, array[index], index))
                    _tmpIndexes[lastWriteIndex++] = index;
            }
            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Three contexts, no index.
        /// </summary>
        public static ArrayTransform<T> Where<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match)
        {
            var lastWriteIndex = transform.StartIndex;
            var array = transform.Data;
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                var index = _tmpIndexes[i];
                if (match(context0, context1, context2, array[index]))
                    _tmpIndexes[lastWriteIndex++] = index;
            }
            transform.OnePastLastIndex = lastWriteIndex;
            return transform;
        }

        /// <summary>
        /// Starts a chain from a plain array whose index slice is the identity, then hands the
        /// slice to Sort with the caller's comparison. The array is passed to Sort along with the
        /// slice start and array.Length.
        /// </summary>
        public static ArrayTransform<T> OrderBy<T>(this T[] array, Func<T, T, int> comparison)
        {
            var transform = new ArrayTransform<T>(array, array.Length);
            var lastWriteIndex = transform.StartIndex;

            // Identity fill: for a 4-element array the slice becomes 0, 1, 2, 3 from StartIndex
            // on. Sort then works from this starting order.
            for (int i = 0; i < array.Length; i++)
                _tmpIndexes[lastWriteIndex++] = i;

            // The count passed is array.Length, which matches every slot just filled.
            Sort(array, transform.StartIndex, array.Length, comparison);
            return transform;
        }

        /// <summary>
        /// Same as the plain overload, with context0 forwarded to Sort alongside the comparison.
        /// </summary>
        public static ArrayTransform<T> OrderBy<C0, T>(this T[] array, C0 context0, Func<C0, T, T, int> comparison)
        {
            var transform = new ArrayTransform<T>(array, array.Length);
            var lastWriteIndex = transform.StartIndex;

            for (int i = 0; i < array.Length; i++)
                _tmpIndexes[lastWriteIndex++] = i;

            Sort(array, transform.StartIndex, array.Length, context0, comparison);
            return transform;
        }

        /// <summary>
        /// Two contexts forwarded to Sort.
        /// </summary>
        public static ArrayTransform<T> OrderBy<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, T, int> comparison)
        {
            var transform = new ArrayTransform<T>(array, array.Length);
            var lastWriteIndex = transform.StartIndex;

            for (int i = 0; i < array.Length; i++)
                _tmpIndexes[lastWriteIndex++] = i;

            Sort(array, transform.StartIndex, array.Length, context0, context1, comparison);
            return transform;
        }

        /// <summary>
        /// Orders the transform's current slice without refilling it, so only entries that survived
        /// an earlier Where are ordered. The same transform is returned.
        /// </summary>
        public static ArrayTransform<T> OrderBy<T>(this ArrayTransform<T> transform, Func<T, T, int> comparison)
        {
            // Sort gets the transform's Data, its slice start and its live count.
            Sort(transform.Data, transform.StartIndex, transform.GetCount(), comparison);
            return transform;
        }

        /// <summary>
        /// One context forwarded to Sort with the comparison.
        /// </summary>
        public static ArrayTransform<T> OrderBy<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, T, int> comparison)
        {
            Sort(transform.Data, transform.StartIndex, transform.GetCount(), context0, comparison);
            return transform;
        }

        /// <summary>
        /// Two contexts forwarded to Sort.
        /// </summary>
        public static ArrayTransform<T> OrderBy<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, T, int> comparison)
        {
            Sort(transform.Data, transform.StartIndex, transform.GetCount(), context0, context1, comparison);
            return transform;
        }

        /// <summary>
        /// Starts a chain from a plain array holding every index, then permutes that index list.
        /// The array's elements are not moved.
        /// </summary>
        public static ArrayTransform<T> Shuffle<T>(this T[] array)
        {
            var transform = new ArrayTransform<T>(array, array.Length);
            // Identity fill over array.Length slots starting at StartIndex, as in OrderBy.
            for (int i = 0; i < array.Length; i++)
                _tmpIndexes[transform.StartIndex + i] = i;

            // Each pass swaps slot i with a slot chosen by GetRandomRange between i and the end of
            // the live range, so slots before i are not touched again.
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                // The loop bound and the random range both use OnePastLastIndex, which is set when
                // the transform is created, not by this method.
                var randIndex = GetRandomRange(i, transform.OnePastLastIndex);
                var swap = _tmpIndexes[i];
                _tmpIndexes[i] = _tmpIndexes[randIndex];
                _tmpIndexes[randIndex] = swap;
            }
            return transform;
        }

        /// <summary>
        /// Permutes only the live slice of an existing transform, so a filtered transform stays
        /// filtered and Data is left as is.
        /// </summary>
        public static ArrayTransform<T> Shuffle<T>(this ArrayTransform<T> transform)
        {
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++)
            {
                // Same swap pattern as the array overload, bounded by this transform's own
                // OnePastLastIndex.
                var randIndex = GetRandomRange(i, transform.OnePastLastIndex);
                var swap = _tmpIndexes[i];
                _tmpIndexes[i] = _tmpIndexes[randIndex];
                _tmpIndexes[randIndex] = swap;
            }
            return transform;
        }
    }
}
