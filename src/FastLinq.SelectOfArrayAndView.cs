/*
 * Projects each element of a plain array, or of an earlier ArrayTransform, into a new
 * ArrayTransform whose storage comes from a type-specific Borrow call sized to the input count.
 * Every overload follows one pattern: borrow the buffer, walk the input in order, write the
 * projected value into Data at BorrowStartIndex plus the position, and record that data position
 * in the shared static _tmpIndexes table at StartIndex plus the position. Overloads that take an
 * ArrayTransform read their inputs through that same table, so element i of any transform is found
 * at Data[_tmpIndexes[StartIndex + i]]. Those overloads call Return on the source only after their
 * loop ends and then return the new transform. Context arguments C0 to C2 are passed unchanged to
 * every delegate call.
 */
using System;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        // Select

        public static ArrayTransform<Double> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, Double> select)
        {
            // Double projection from an array with three contexts. The buffer is borrowed with
            // array.Length slots before the loop, so an empty array skips the loop but still
            // yields a borrowed, empty transform. A null array throws on Length before anything is
            // borrowed.
            var transform = ArrayTransform<Double>.BorrowDoubleArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                // Worked example: with BorrowStartIndex 10, StartIndex 4 and i 2, the value lands
                // in Data[12] and _tmpIndexes[6] holds 12, which is how a later Select on this
                // transform finds it again.
                var index = transform.BorrowStartIndex + i;
                // The table entry must be written for every element, because the transform-based
                // overloads never read Data by position, only through _tmpIndexes.
                _tmpIndexes[transform.StartIndex + i] = index;
                // The delegate runs once per element, in array order. If it throws, the exception
                // leaves the method and the borrowed transform is never handed to the caller.
                transform.Data[index] = select(context0, context1, context2, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Decimal> Select<T>(this T[] array, Func<T, Decimal> select)
        {
            // Decimal projection with no position and no context. Output order matches input order
            // because slot i is always BorrowStartIndex + i.
            var transform = ArrayTransform<Decimal>.BorrowDecimalArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                // Each borrowed slot is written exactly once, since the loop bound and the
                // borrowed length are both array.Length.
                transform.Data[index] = select(array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Decimal> Select<T>(this T[] array, Func<T, int, Decimal> select)
        {
            // Like the plain Decimal overload, except the delegate also receives the zero-based
            // array position, so for {a, b} the calls are select(a, 0) then select(b, 1).
            var transform = ArrayTransform<Decimal>.BorrowDecimalArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                // The position passed is the loop counter, so it starts at 0 whatever
                // BorrowStartIndex is.
                transform.Data[index] = select(array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<Decimal> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, Decimal> select)
        {
            // One context value is forwarded to every call unchanged, so the delegate can take
            // state as a parameter instead of capturing a variable.
            var transform = ArrayTransform<Decimal>.BorrowDecimalArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Decimal> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, Decimal> select)
        {
            // Context plus position: for {x, y} with context c the calls are select(c, x, 0) and
            // select(c, y, 1).
            var transform = ArrayTransform<Decimal>.BorrowDecimalArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<Decimal> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, Decimal> select)
        {
            // Two contexts, forwarded in declaration order ahead of the element; the method only
            // passes them on and never stores them.
            var transform = ArrayTransform<Decimal>.BorrowDecimalArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Decimal> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, Decimal> select)
        {
            // Two contexts plus the zero-based array position, which is passed after the element.
            var transform = ArrayTransform<Decimal>.BorrowDecimalArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<Decimal> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, Decimal> select)
        {
            // Three contexts, no position. Apart from the extra arguments the steps match the
            // other Decimal overloads.
            var transform = ArrayTransform<Decimal>.BorrowDecimalArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, context2, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Boolean> Select<T>(this T[] array, Func<T, Boolean> select)
        {
            // Boolean projection over an array, with the buffer taken from BorrowBoolArray; the
            // loop is the same borrow, record, write sequence.
            var transform = ArrayTransform<Boolean>.BorrowBoolArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                // Data and _tmpIndexes use the same offset i, so for an array source entry
                // StartIndex + i always points at BorrowStartIndex + i.
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Boolean> Select<T>(this T[] array, Func<T, int, Boolean> select)
        {
            // Position-aware Boolean projection. With select = (x, i) => i % 2 == 0 and three
            // elements, the results are true, false, true.
            var transform = ArrayTransform<Boolean>.BorrowBoolArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<Boolean> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, Boolean> select)
        {
            // One context forwarded to each Boolean call; an empty array yields an empty borrowed
            // transform without calling the delegate.
            var transform = ArrayTransform<Boolean>.BorrowBoolArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Boolean> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, Boolean> select)
        {
            // Context plus zero-based position for each Boolean call.
            var transform = ArrayTransform<Boolean>.BorrowBoolArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<Boolean> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, Boolean> select)
        {
            // Two contexts forwarded in order before the element.
            var transform = ArrayTransform<Boolean>.BorrowBoolArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Boolean> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, Boolean> select)
        {
            // Two contexts and the position; the position argument comes last.
            var transform = ArrayTransform<Boolean>.BorrowBoolArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<Boolean> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, Boolean> select)
        {
            // Three contexts, no position, Boolean result per element.
            var transform = ArrayTransform<Boolean>.BorrowBoolArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, context2, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Char> Select<T>(this T[] array, Func<T, Char> select)
        {
            // Char projection over an array, borrowing through BorrowCharArray; slots and table
            // entries are filled in step.
            var transform = ArrayTransform<Char>.BorrowCharArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Char> Select<T>(this T[] array, Func<T, int, Char> select)
        {
            // Char projection with the zero-based position, e.g. (x, i) => (char)('a' + i) yields
            // 'a', 'b', 'c' for three elements.
            var transform = ArrayTransform<Char>.BorrowCharArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<Char> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, Char> select)
        {
            // One context passed unchanged to each Char call.
            var transform = ArrayTransform<Char>.BorrowCharArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Char> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, Char> select)
        {
            // Context plus position for each Char call.
            var transform = ArrayTransform<Char>.BorrowCharArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<Char> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, Char> select)
        {
            // Two contexts forwarded ahead of the element.
            var transform = ArrayTransform<Char>.BorrowCharArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<Char> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, Char> select)
        {
            // Two contexts, element, then position.
            var transform = ArrayTransform<Char>.BorrowCharArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<Char> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, Char> select)
        {
            // Three contexts with no position argument.
            var transform = ArrayTransform<Char>.BorrowCharArray(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, context2, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<U> Select<T, U>(this T[] array, Func<T, U> select)
        {
            // Projection to any result type U. The buffer comes from BorrowArray<U> called through
            // ArrayTransform<T>, and the result is typed ArrayTransform<U>.
            var transform = ArrayTransform<T>.BorrowArray<U>(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                // For reference-typed U the slot holds whatever the delegate returns, including
                // null; nothing here checks it.
                transform.Data[index] = select(array[i]);
            }

            return transform;
        }

        public static ArrayTransform<U> Select<T, U>(this T[] array, Func<T, int, U> select)
        {
            // Generic projection with the zero-based array position as second argument.
            var transform = ArrayTransform<T>.BorrowArray<U>(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<U> Select<C0, T, U>(this T[] array, C0 context0, Func<C0, T, U> select)
        {
            // Generic projection with one context forwarded to each call.
            var transform = ArrayTransform<T>.BorrowArray<U>(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<U> Select<C0, T, U>(this T[] array, C0 context0, Func<C0, T, int, U> select)
        {
            // Generic projection with a context and the position.
            var transform = ArrayTransform<T>.BorrowArray<U>(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<U> Select<C0, C1, T, U>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, U> select)
        {
            // Generic projection with two contexts.
            var transform = ArrayTransform<T>.BorrowArray<U>(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<U> Select<C0, C1, T, U>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, U> select)
        {
            // Generic projection with two contexts and the position.
            var transform = ArrayTransform<T>.BorrowArray<U>(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, array[i], i);
            }

            return transform;
        }

        public static ArrayTransform<U> Select<C0, C1, C2, T, U>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, U> select)
        {
            // Generic projection with three contexts; it ends the array-source overloads, and the
            // overloads after it read from an existing transform.
            var transform = ArrayTransform<T>.BorrowArray<U>(array.Length);

            for (var i = 0; i < array.Length; i++)
            {
                var index = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = index;
                transform.Data[index] = select(context0, context1, context2, array[i]);
            }

            return transform;
        }

        public static ArrayTransform<SByte> Select<T>(this ArrayTransform<T> transform, Func<T, SByte> select)
        {
            // Projects an existing transform to SByte. GetCount gives how many elements it holds,
            // and the new buffer is borrowed with exactly that length before any source element is
            // read.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<SByte>.BorrowSByteArray(length);

            for (var i = 0; i < length; i++)
            {
                // Source element i sits wherever its table entry says, not necessarily at
                // BorrowStartIndex + i; e.g. with source StartIndex 4 and _tmpIndexes[5] = 11,
                // element 1 is read from Data[11].
                var index = _tmpIndexes[transform.StartIndex + i];
                // The new transform is laid out contiguously however the source was arranged, so
                // its own table entries are simply BorrowStartIndex + i.
                var newIndex = newTransform.BorrowStartIndex + i;
                // Within each iteration the source entry is read before the new entry is written,
                // so if both transforms used the same table slot, the old value would still be
                // read first.
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index]);
            }

            // Return is called on the source only after every element is read, since the loop
            // needs its Data and table entries; newTransform is passed by ref, so Return can
            // change it before it is returned.
            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<SByte> Select<T>(this ArrayTransform<T> transform, Func<T, int, SByte> select)
        {
            // SByte projection over a transform whose delegate also takes an int. A count of 0
            // skips the loop but still borrows a zero-length buffer and still calls Return.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<SByte>.BorrowSByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index], index);
            }

            // If the delegate throws, this line is never reached, so the source is not handed to
            // Return.
            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<SByte> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, SByte> select)
        {
            // One context forwarded to each SByte call over the source transform.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<SByte>.BorrowSByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index]);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<SByte> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, SByte> select)
        {
            // Context and an int argument for each SByte call.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<SByte>.BorrowSByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index], index);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<SByte> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, SByte> select)
        {
            // Two contexts forwarded before the source element.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<SByte>.BorrowSByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index]);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<SByte> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, SByte> select)
        {
            // Two contexts, source element, then an int argument.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<SByte>.BorrowSByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index], index);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<SByte> Select<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, SByte> select)
        {
            // Three contexts with the source element last; Return still follows the loop.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<SByte>.BorrowSByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, context2, transform.Data[index]);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Byte> Select<T>(this ArrayTransform<T> transform, Func<T, Byte> select)
        {
            // Byte projection over a transform, borrowing through BorrowByteArray with the source
            // count.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Byte>.BorrowByteArray(length);

            for (var i = 0; i < length; i++)
            {
                // Reads go through the source's table entries, so a transform whose data is not
                // contiguous is still read in its logical order.
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index]);
            }

            // Return runs after the loop, whatever the element count.
            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Byte> Select<T>(this ArrayTransform<T> transform, Func<T, int, Byte> select)
        {
            // Byte projection whose delegate also takes an int.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Byte>.BorrowByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index], index);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Byte> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, Byte> select)
        {
            // One context forwarded to each Byte call.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Byte>.BorrowByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index]);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Byte> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, Byte> select)
        {
            // Context plus an int argument for each Byte call.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Byte>.BorrowByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index], index);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Byte> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Byte> select)
        {
            // Two contexts forwarded in order.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Byte>.BorrowByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index]);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Byte> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, Byte> select)
        {
            // Two contexts, source element, then an int argument.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Byte>.BorrowByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index], index);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Byte> Select<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, Byte> select)
        {
            // Three contexts, no int argument, Byte result per element.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Byte>.BorrowByteArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, context2, transform.Data[index]);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Int16> Select<T>(this ArrayTransform<T> transform, Func<T, Int16> select)
        {
            // Int16 projection over a transform, with the buffer from BorrowShortArray.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Int16>.BorrowShortArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                // The new table entry is recorded before the value is stored, the same order as in
                // every overload here; both are written for each element.
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index]);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Int16> Select<T>(this ArrayTransform<T> transform, Func<T, int, Int16> select)
        {
            // Int16 projection whose delegate also takes an int.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Int16>.BorrowShortArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index], index);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Int16> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, Int16> select)
        {
            // One context forwarded to each Int16 call.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Int16>.BorrowShortArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index]);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Int16> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, Int16> select)
        {
            // Context plus an int argument for each Int16 call.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Int16>.BorrowShortArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index], index);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Int16> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Int16> select)
        {
            // Two contexts forwarded before the source element.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Int16>.BorrowShortArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index]);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Int16> Select<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, Int16> select)
        {
            // Two contexts, source element, then an int argument.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Int16>.BorrowShortArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, transform.Data[index], index);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<Int16> Select<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, Int16> select)
        {
            // Three contexts, Int16 result per element.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<Int16>.BorrowShortArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, context1, context2, transform.Data[index]);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<UInt16> Select<T>(this ArrayTransform<T> transform, Func<T, UInt16> select)
        {
            // UInt16 projection over a transform, with the buffer from BorrowUShortArray.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<UInt16>.BorrowUShortArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index]);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<UInt16> Select<T>(this ArrayTransform<T> transform, Func<T, int, UInt16> select)
        {
            // UInt16 projection whose delegate also takes an int.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<UInt16>.BorrowUShortArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(transform.Data[index], index);
            }

            transform.Return(ref newTransform);

            return newTransform;
        }

        public static ArrayTransform<UInt16> Select<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, UInt16> select)
        {
            // One context forwarded to each UInt16 call.
            var length = transform.GetCount();
            var newTransform = ArrayTransform<UInt16>.BorrowUShortArray(length);

            for (var i = 0; i < length; i++)
            {
                var index = _tmpIndexes[transform.StartIndex + i];
                var newIndex = newTransform.BorrowStartIndex + i;
                _tmpIndexes[newTransform.StartIndex + i] = newIndex;
                newTransform.Data[newIndex] = select(context0, transform.Data[index]);
            }

            // As in every transform overload, Return runs even when the source held no elements,
            // because no length check guards it.
            transform.Return(ref newTransform);

            return newTransform;
        }
    }
}
