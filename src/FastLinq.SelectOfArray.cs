/*
 * Projects an array into a typed ArrayTransform by calling a selector delegate on every element.
 * There are overloads for each result type from byte to double and for several selector shapes:
 * the element alone, the element plus its source index, and up to three leading context arguments
 * passed unchanged to each call. Every overload runs the same loop. It obtains a transform sized
 * to array.Length from the matching ArrayTransform Borrow method. Then, for each source position
 * i, it computes id = BorrowStartIndex + i, records id in the static _tmpIndexes at StartIndex +
 * i, and writes the selector's result to Data[id]. Because _tmpIndexes belongs to the class and
 * not to the returned transform, every call writes into the same index table, at positions set by
 * the transform's StartIndex.
 */
using System;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        /// <summary>
        /// Byte projection whose selector also receives the element's zero-based position in array.
        /// That position is i, not the Data slot: with BorrowStartIndex 10, the element at i = 2 is
        /// passed 2, and its result lands in Data[12].
        /// </summary>
        public static ArrayTransform<byte> Select<T>(this T[] array, Func<T, int, byte> select)
        {
            // The transform is requested before any element is read, with size array.Length. A
            // null array throws at array.Length here, before anything is obtained. An empty array
            // still yields a transform, with nothing written into it.
            var transform = ArrayTransform<byte>.BorrowByteArray(array.Length);

            // Elements are visited from index 0 upward, so select is called exactly once per
            // element, and any side effects it has occur in source order.
            for (int i = 0; i < array.Length; i++)
            {
                // id is the element's slot in Data, shifted by BorrowStartIndex; with
                // BorrowStartIndex 10, i = 0, 1, 2 give ids 10, 11, 12.
                int id = transform.BorrowStartIndex + i;
                // Links the element's position in the transform's index range to its Data slot.
                // With StartIndex 4 and BorrowStartIndex 10, i = 2 sets _tmpIndexes[6] = 12. The
                // two offsets are read separately, so the table position and the Data slot need
                // not be equal.
                _tmpIndexes[transform.StartIndex + i] = id;

                // A null select throws here on the first element, not earlier, so an empty array
                // with a null selector returns normally. If select throws, the exception
                // propagates and the transform obtained above is not returned, while entries for
                // earlier elements stay written in _tmpIndexes and Data.
                transform.Data[id] = select.Invoke(array[i], i);
            }

            // The caller gets the transform with Data and _tmpIndexes filled for positions 0 to
            // array.Length - 1 of its range.
            return transform;
        }

        /// <summary>
        /// Byte projection that passes context0 as the first argument of every call, ahead of the
        /// element. No index is supplied, so a selector that needs the position must use the
        /// overload taking Func&lt;C0, T, int, byte&gt;.
        /// </summary>
        public static ArrayTransform<byte> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, byte> select)
        {
            var transform = ArrayTransform<byte>.BorrowByteArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                // context0 is the same value on every call; if it is a reference type, changes the
                // selector makes to it are visible to the calls for later elements.
                transform.Data[id] = select.Invoke(context0, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Byte projection with one context and the source index, called as select(context0,
        /// array[i], i): the context comes first and the index last.
        /// </summary>
        public static ArrayTransform<byte> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, byte> select)
        {
            var transform = ArrayTransform<byte>.BorrowByteArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// Byte projection with two contexts passed in declaration order ahead of the element; both
        /// are evaluated once at the call site and reused for every element.
        /// </summary>
        public static ArrayTransform<byte> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, byte> select)
        {
            var transform = ArrayTransform<byte>.BorrowByteArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Two-context byte projection that also passes i last; for a three-element array the
        /// selector sees indices 0, 1 and 2 whatever BorrowStartIndex is.
        /// </summary>
        public static ArrayTransform<byte> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, byte> select)
        {
            var transform = ArrayTransform<byte>.BorrowByteArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// Byte projection with three contexts and no index. The selector must return a value
        /// already in 0 to 255, because this method applies no conversion of its own.
        /// </summary>
        public static ArrayTransform<byte> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, byte> select)
        {
            var transform = ArrayTransform<byte>.BorrowByteArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, context2, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Short projection from the element alone, taking its transform from BorrowShortArray.
        /// Results range from -32768 to 32767 as returned by the selector, and no conversion is
        /// applied here.
        /// </summary>
        public static ArrayTransform<short> Select<T>(this T[] array, Func<T, short> select)
        {
            // Sized to array.Length, so a zero-length array gives an empty transform and the loop
            // body never runs.
            var transform = ArrayTransform<short>.BorrowShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Short projection whose selector gets the element and its zero-based source index i, not
        /// the offset id used for Data.
        /// </summary>
        public static ArrayTransform<short> Select<T>(this T[] array, Func<T, int, short> select)
        {
            var transform = ArrayTransform<short>.BorrowShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                // For an element at i = 3 with BorrowStartIndex 20, select receives 3 and its
                // result is stored at Data[23].
                transform.Data[id] = select.Invoke(array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// Short projection with one leading context and no index; context0 is handed unchanged to
        /// every call.
        /// </summary>
        public static ArrayTransform<short> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, short> select)
        {
            var transform = ArrayTransform<short>.BorrowShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Short projection with one context plus the source index; the argument order is context,
        /// element, index.
        /// </summary>
        public static ArrayTransform<short> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, short> select)
        {
            var transform = ArrayTransform<short>.BorrowShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// Short projection with two contexts in declaration order before the element; no index is
        /// given to the selector.
        /// </summary>
        public static ArrayTransform<short> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, short> select)
        {
            var transform = ArrayTransform<short>.BorrowShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Two-context short projection that appends the source index as the final argument.
        /// </summary>
        public static ArrayTransform<short> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, short> select)
        {
            var transform = ArrayTransform<short>.BorrowShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// Short projection with three contexts and no index; the three values are passed in order
        /// before the element on each call.
        /// </summary>
        public static ArrayTransform<short> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, short> select)
        {
            var transform = ArrayTransform<short>.BorrowShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, context2, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Unsigned 16-bit projection using BorrowUShortArray; the selector's results range from 0
        /// to 65535 and are stored unchanged.
        /// </summary>
        public static ArrayTransform<ushort> Select<T>(this T[] array, Func<T, ushort> select)
        {
            var transform = ArrayTransform<ushort>.BorrowUShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                // Only the element is passed here; which overload a lambda binds to depends on its
                // parameter count and return type.
                transform.Data[id] = select.Invoke(array[i]);
            }

            return transform;
        }

        /// <summary>
        /// ushort projection whose selector receives the element and its zero-based index in array.
        /// </summary>
        public static ArrayTransform<ushort> Select<T>(this T[] array, Func<T, int, ushort> select)
        {
            var transform = ArrayTransform<ushort>.BorrowUShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// ushort projection with one context ahead of the element and no index.
        /// </summary>
        public static ArrayTransform<ushort> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, ushort> select)
        {
            var transform = ArrayTransform<ushort>.BorrowUShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// ushort projection with one context and the source index, in the order context, element,
        /// index.
        /// </summary>
        public static ArrayTransform<ushort> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, ushort> select)
        {
            var transform = ArrayTransform<ushort>.BorrowUShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// ushort projection with two leading contexts; neither is copied or changed by this
        /// method, each is simply passed through on every call.
        /// </summary>
        public static ArrayTransform<ushort> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, ushort> select)
        {
            var transform = ArrayTransform<ushort>.BorrowUShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Two-context ushort projection with the index last; for a four-element array the selector
        /// sees 0 to 3.
        /// </summary>
        public static ArrayTransform<ushort> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, ushort> select)
        {
            var transform = ArrayTransform<ushort>.BorrowUShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// ushort projection with three contexts and no index, filling Data from BorrowStartIndex
        /// to BorrowStartIndex + array.Length - 1.
        /// </summary>
        public static ArrayTransform<ushort> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ushort> select)
        {
            var transform = ArrayTransform<ushort>.BorrowUShortArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, context2, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Int projection from the element alone, using BorrowIntArray; a one-parameter lambda
        /// binds here rather than to the indexed overload below.
        /// </summary>
        public static ArrayTransform<int> Select<T>(this T[] array, Func<T, int> select)
        {
            // As with the other element types, a null array fails at array.Length before the
            // Borrow call runs.
            var transform = ArrayTransform<int>.BorrowIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Int projection with the source index: in Func&lt;T, int, int&gt; the middle int is the
        /// index and the last is the result, so a two-parameter lambda selects this overload.
        /// </summary>
        public static ArrayTransform<int> Select<T>(this T[] array, Func<T, int, int> select)
        {
            var transform = ArrayTransform<int>.BorrowIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                // With StartIndex 0 and BorrowStartIndex 5, element i = 1 gets index 1,
                // _tmpIndexes[1] = 6, and the result goes to Data[6].
                transform.Data[id] = select.Invoke(array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// Int projection with one leading context and no index; context0 is the first argument of
        /// every call.
        /// </summary>
        public static ArrayTransform<int> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int> select)
        {
            var transform = ArrayTransform<int>.BorrowIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Int projection with one context and the index; here Func&lt;C0, T, int, int&gt; carries
        /// the index third and the result fourth.
        /// </summary>
        public static ArrayTransform<int> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, int> select)
        {
            var transform = ArrayTransform<int>.BorrowIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// Int projection with two contexts before the element and no index.
        /// </summary>
        public static ArrayTransform<int> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int> select)
        {
            var transform = ArrayTransform<int>.BorrowIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Two-context int projection with the source index as the last argument.
        /// </summary>
        public static ArrayTransform<int> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, int> select)
        {
            var transform = ArrayTransform<int>.BorrowIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// Int projection with three contexts and no index; this is the widest context form offered
        /// for int results.
        /// </summary>
        public static ArrayTransform<int> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, int> select)
        {
            var transform = ArrayTransform<int>.BorrowIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, context2, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Unsigned 32-bit projection from the element alone, taking its transform from
        /// BorrowUIntArray; results run from 0 to 4294967295 as the selector returns them.
        /// </summary>
        public static ArrayTransform<uint> Select<T>(this T[] array, Func<T, uint> select)
        {
            var transform = ArrayTransform<uint>.BorrowUIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(array[i]);
            }

            return transform;
        }

        /// <summary>
        /// uint projection whose selector gets the element and its zero-based source index.
        /// </summary>
        public static ArrayTransform<uint> Select<T>(this T[] array, Func<T, int, uint> select)
        {
            var transform = ArrayTransform<uint>.BorrowUIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// uint projection with one context placed before the element and no index.
        /// </summary>
        public static ArrayTransform<uint> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, uint> select)
        {
            var transform = ArrayTransform<uint>.BorrowUIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// uint projection with one context and the index, in the order context, element, index.
        /// </summary>
        public static ArrayTransform<uint> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, uint> select)
        {
            var transform = ArrayTransform<uint>.BorrowUIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// uint projection with two contexts in declaration order ahead of the element.
        /// </summary>
        public static ArrayTransform<uint> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, uint> select)
        {
            var transform = ArrayTransform<uint>.BorrowUIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Two-context uint projection with the index passed last.
        /// </summary>
        public static ArrayTransform<uint> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, uint> select)
        {
            var transform = ArrayTransform<uint>.BorrowUIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                // The index is the loop counter i, so it matches the element's position in array
                // even when BorrowStartIndex is non-zero.
                transform.Data[id] = select.Invoke(context0, context1, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// uint projection with three contexts and no index.
        /// </summary>
        public static ArrayTransform<uint> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, uint> select)
        {
            var transform = ArrayTransform<uint>.BorrowUIntArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, context2, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Signed 64-bit projection from the element alone using BorrowLongArray; the method stores
        /// each returned long without conversion.
        /// </summary>
        public static ArrayTransform<long> Select<T>(this T[] array, Func<T, long> select)
        {
            var transform = ArrayTransform<long>.BorrowLongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                // select is invoked once per element; a selector that throws ends the loop at that
                // element with the earlier results already written.
                transform.Data[id] = select.Invoke(array[i]);
            }

            return transform;
        }

        /// <summary>
        /// long projection whose selector receives the element and its zero-based source index.
        /// </summary>
        public static ArrayTransform<long> Select<T>(this T[] array, Func<T, int, long> select)
        {
            var transform = ArrayTransform<long>.BorrowLongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// long projection with one leading context and no index.
        /// </summary>
        public static ArrayTransform<long> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, long> select)
        {
            var transform = ArrayTransform<long>.BorrowLongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// long projection with one context and the index, passed as context, element, index.
        /// </summary>
        public static ArrayTransform<long> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, long> select)
        {
            var transform = ArrayTransform<long>.BorrowLongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// long projection with two contexts before the element; both are the same values on every
        /// iteration.
        /// </summary>
        public static ArrayTransform<long> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, long> select)
        {
            var transform = ArrayTransform<long>.BorrowLongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Two-context long projection with the index appended last.
        /// </summary>
        public static ArrayTransform<long> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, long> select)
        {
            var transform = ArrayTransform<long>.BorrowLongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// long projection with three contexts and no index.
        /// </summary>
        public static ArrayTransform<long> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, long> select)
        {
            var transform = ArrayTransform<long>.BorrowLongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, context2, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Unsigned 64-bit projection from the element alone, taking its transform from
        /// BorrowULongArray.
        /// </summary>
        public static ArrayTransform<ulong> Select<T>(this T[] array, Func<T, ulong> select)
        {
            var transform = ArrayTransform<ulong>.BorrowULongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(array[i]);
            }

            return transform;
        }

        /// <summary>
        /// ulong projection whose selector gets the element and its zero-based index in array.
        /// </summary>
        public static ArrayTransform<ulong> Select<T>(this T[] array, Func<T, int, ulong> select)
        {
            var transform = ArrayTransform<ulong>.BorrowULongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// ulong projection with one leading context and no index.
        /// </summary>
        public static ArrayTransform<ulong> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, ulong> select)
        {
            var transform = ArrayTransform<ulong>.BorrowULongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// ulong projection with one context and the source index, in the order context, element,
        /// index.
        /// </summary>
        public static ArrayTransform<ulong> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, ulong> select)
        {
            var transform = ArrayTransform<ulong>.BorrowULongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// ulong projection with two contexts in declaration order ahead of the element.
        /// </summary>
        public static ArrayTransform<ulong> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, ulong> select)
        {
            var transform = ArrayTransform<ulong>.BorrowULongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Two-context ulong projection with the source index as the final argument.
        /// </summary>
        public static ArrayTransform<ulong> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, ulong> select)
        {
            var transform = ArrayTransform<ulong>.BorrowULongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// ulong projection with three contexts and no index; on an empty array none of the
        /// contexts are used.
        /// </summary>
        public static ArrayTransform<ulong> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ulong> select)
        {
            var transform = ArrayTransform<ulong>.BorrowULongArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, context2, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Single-precision projection from the element alone using BorrowFloatArray; NaN or
        /// infinity returned by the selector is stored as is.
        /// </summary>
        public static ArrayTransform<float> Select<T>(this T[] array, Func<T, float> select)
        {
            var transform = ArrayTransform<float>.BorrowFloatArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                // The stored float is exactly what select returns; no rounding or clamping is done
                // here.
                transform.Data[id] = select.Invoke(array[i]);
            }

            return transform;
        }

        /// <summary>
        /// float projection whose selector receives the element and its zero-based source index.
        /// </summary>
        public static ArrayTransform<float> Select<T>(this T[] array, Func<T, int, float> select)
        {
            var transform = ArrayTransform<float>.BorrowFloatArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// float projection with one leading context and no index.
        /// </summary>
        public static ArrayTransform<float> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, float> select)
        {
            var transform = ArrayTransform<float>.BorrowFloatArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// float projection with one context and the index, passed as context, element, index.
        /// </summary>
        public static ArrayTransform<float> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, float> select)
        {
            var transform = ArrayTransform<float>.BorrowFloatArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// float projection with two contexts in declaration order before the element.
        /// </summary>
        public static ArrayTransform<float> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, float> select)
        {
            var transform = ArrayTransform<float>.BorrowFloatArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Two-context float projection with the source index passed last.
        /// </summary>
        public static ArrayTransform<float> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, float> select)
        {
            var transform = ArrayTransform<float>.BorrowFloatArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// float projection with three contexts and no index.
        /// </summary>
        public static ArrayTransform<float> Select<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, float> select)
        {
            var transform = ArrayTransform<float>.BorrowFloatArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, context2, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Double-precision projection from the element alone, taking its transform from
        /// BorrowDoubleArray; each result is stored exactly as returned.
        /// </summary>
        public static ArrayTransform<double> Select<T>(this T[] array, Func<T, double> select)
        {
            var transform = ArrayTransform<double>.BorrowDoubleArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(array[i]);
            }

            return transform;
        }

        /// <summary>
        /// double projection whose selector gets the element and its zero-based index.
        /// </summary>
        public static ArrayTransform<double> Select<T>(this T[] array, Func<T, int, double> select)
        {
            var transform = ArrayTransform<double>.BorrowDoubleArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// double projection with one leading context and no index.
        /// </summary>
        public static ArrayTransform<double> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, double> select)
        {
            var transform = ArrayTransform<double>.BorrowDoubleArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// double projection with one context and the source index, in the order context, element,
        /// index.
        /// </summary>
        public static ArrayTransform<double> Select<C0, T>(this T[] array, C0 context0, Func<C0, T, int, double> select)
        {
            var transform = ArrayTransform<double>.BorrowDoubleArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, array[i], i);
            }

            return transform;
        }

        /// <summary>
        /// double projection with two contexts ahead of the element and no index.
        /// </summary>
        public static ArrayTransform<double> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, double> select)
        {
            var transform = ArrayTransform<double>.BorrowDoubleArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i]);
            }

            return transform;
        }

        /// <summary>
        /// Two-context double projection with the index last; like every overload here, it returns
        /// the transform whose Data and index entries were just written.
        /// </summary>
        public static ArrayTransform<double> Select<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, double> select)
        {
            var transform = ArrayTransform<double>.BorrowDoubleArray(array.Length);

            for (int i = 0; i < array.Length; i++)
            {
                int id = transform.BorrowStartIndex + i;
                _tmpIndexes[transform.StartIndex + i] = id;

                transform.Data[id] = select.Invoke(context0, context1, array[i], i);
            }

            return transform;
        }
    }
}
