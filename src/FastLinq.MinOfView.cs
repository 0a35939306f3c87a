/*
 * Computes the minimum of numeric and char values, taken either from a List<T> through a selector
 * or from an ArrayTransform<T> view. Each transform overload first calls Return() on the
 * transform. It then walks positions from StartIndex up to but not including OnePastLastIndex,
 * turns each position into an index into Data through the static _tmpIndexes member, and keeps the
 * smallest element or selector result seen. _tmpIndexes is a static member of FastLinq rather than
 * of the transform, so every transform overload reads the same shared index table, and the
 * transform's positions must be valid indexes into it. Every overload seeds its running minimum
 * with the result type's MaxValue, so an empty input returns that value instead of throwing.
 * Context arguments are passed unchanged to the selector on each call, and an Int32 selector
 * parameter receives the mapped Data index j.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq
{
    public static partial class FastLinq
    {
        #region Min of List
        /// <summary>
        /// Returns the smallest Char that select produces for the list's elements, passing the
        /// three context values unchanged to every call. Unlike the transform overloads below, it
        /// reads the list directly by position and neither calls Return() nor reads _tmpIndexes.
        /// </summary>
        public static Char
        Min<C0, C1, C2, T>
        (this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, Char> select)
        {
            // Seeding with Char.MaxValue means an empty list returns Char.MaxValue rather than
            // throwing, and a caller cannot tell that result from a list whose smallest selected
            // value really is Char.MaxValue.
            Char min = Char.MaxValue;
            // list.Count is read on every pass, so the bound follows the list's current size. For
            // selected values 'c', 'a', 'b', min goes from Char.MaxValue to 'c', then to 'a', and
            // 'a' is returned.
            for (Int32 i = 0; i < list.Count; i++)
            {
                // select runs once per element, in index order from 0 upward, so a selector with
                // side effects sees every element exactly once.
                Char tmp = select(context0, context1, context2, list[i]);
                // Strict less-than leaves min unchanged when a later value ties it; Char is a
                // value type, so the returned value is the same either way.
                if (tmp < min) min = tmp;
            }

            return min;
        }
        #endregion

        #region Min of sbyte Transform
        /// <summary>
        /// Returns the smallest SByte in the transform's selected range of Data. Positions
        /// StartIndex through OnePastLastIndex - 1 are mapped through _tmpIndexes, so elements are
        /// visited in the order that table gives, not in Data's own order, and elements no position
        /// maps to are skipped.
        /// </summary>
        public static SByte
        Min
        (this ArrayTransform<SByte> transform)
        {
            // Return() is called before Data, StartIndex or OnePastLastIndex is read, the same
            // order every transform overload in this file follows; keep that order when changing
            // any of these loops.
            transform.Return();
            // Seeding with SByte.MaxValue (127) makes an empty range, where StartIndex is not
            // below OnePastLastIndex, return 127.
            SByte min = SByte.MaxValue;
            SByte[] data = transform.Data;
            // i is a position in _tmpIndexes, not an index into Data. The range is half-open, so
            // with StartIndex 2 and OnePastLastIndex 5 the loop reads positions 2, 3 and 4.
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                // The mapped index j is what addresses Data. With _tmpIndexes[2..4] holding 7, 0
                // and 3, the loop compares Data[7], Data[0] and Data[3]. Each j must be a valid
                // index into Data, or the array access throws.
                Int32 j = _tmpIndexes[i];
                // Only a strictly smaller element replaces min. For mapped values 5, -2, -2, min
                // becomes 5, then -2, and stays -2.
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }

        /// <summary>
        /// Applies select to each element reached through _tmpIndexes and returns the smallest
        /// SByte it produces, or SByte.MaxValue when the range is empty, in which case select is
        /// never called.
        /// </summary>
        public static SByte
        Min<T>
        (this ArrayTransform<T> transform, Func<T, SByte> select)
        {
            transform.Return();
            SByte min = SByte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // The selector's result, not the element itself, is what gets compared, so T need
                // not be comparable.
                SByte tmp = select(data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Same walk as the element-only selector overload, but the selector also receives j, the
        /// element's index in Data.
        /// </summary>
        public static SByte
        Min<T>
        (this ArrayTransform<T> transform, Func<T, Int32, SByte> select)
        {
            transform.Return();
            SByte min = SByte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // The Int32 passed is j from _tmpIndexes, not the loop position i and not a
                // zero-based count. For positions 2..4 mapped to 7, 0 and 3, the selector receives
                // 7, 0 and 3.
                SByte tmp = select(data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// context0 is handed unchanged to every select call, giving the selector outside state as
        /// an argument.
        /// </summary>
        public static SByte
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, SByte> select)
        {
            transform.Return();
            SByte min = SByte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                SByte tmp = select(context0, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives context0, the element and the mapped Data index j, in that order.
        /// </summary>
        public static SByte
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, Int32, SByte> select)
        {
            transform.Return();
            SByte min = SByte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                SByte tmp = select(context0, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Two context values are passed unchanged ahead of the element on each call; the selector
        /// gets no index in this form.
        /// </summary>
        public static SByte
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, SByte> select)
        {
            transform.Return();
            SByte min = SByte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                SByte tmp = select(context0, context1, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives context0, context1, the element and the mapped Data index j, in that
        /// order.
        /// </summary>
        public static SByte
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Int32, SByte> select)
        {
            transform.Return();
            SByte min = SByte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                SByte tmp = select(context0, context1, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Three context values precede the element, and no index argument is given, so select
        /// cannot tell which Data slot an element came from.
        /// </summary>
        public static SByte
        Min<C0, C1, C2, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, SByte> select)
        {
            transform.Return();
            SByte min = SByte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                SByte tmp = select(context0, context1, context2, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            // Still SByte.MaxValue if the loop never ran, because min is lowered only inside it.
            return min;
        }
        #endregion

        #region Min of byte Transform
        /// <summary>
        /// Byte form of the SByte element overload: each position is mapped through _tmpIndexes,
        /// and the smallest Byte in Data is returned, or 255 for an empty range.
        /// </summary>
        public static Byte
        Min
        (this ArrayTransform<Byte> transform)
        {
            transform.Return();
            Byte min = Byte.MaxValue;
            Byte[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // Byte is unsigned, so once a 0 is seen nothing can replace it, though the loop
                // still visits the remaining positions.
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }

        /// <summary>
        /// Compares selector results, not elements; an empty range returns Byte.MaxValue without
        /// calling select.
        /// </summary>
        public static Byte
        Min<T>
        (this ArrayTransform<T> transform, Func<T, Byte> select)
        {
            transform.Return();
            Byte min = Byte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // A single select call per position; the element is read through the mapped index
                // j, never through i.
                Byte tmp = select(data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Like the element-only selector form, but the selector is also told where in Data the
        /// element sits.
        /// </summary>
        public static Byte
        Min<T>
        (this ArrayTransform<T> transform, Func<T, Int32, Byte> select)
        {
            transform.Return();
            Byte min = Byte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // j, the index into Data taken from _tmpIndexes, is the Int32 given to the
                // selector.
                Byte tmp = select(data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// context0 reaches every select call unchanged; the selector gets no index in this form.
        /// </summary>
        public static Byte
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, Byte> select)
        {
            transform.Return();
            Byte min = Byte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Byte tmp = select(context0, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives context0, the element and the mapped Data index j.
        /// </summary>
        public static Byte
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, Int32, Byte> select)
        {
            transform.Return();
            Byte min = Byte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Byte tmp = select(context0, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Both context values are passed unchanged before the element on each call.
        /// </summary>
        public static Byte
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Byte> select)
        {
            transform.Return();
            Byte min = Byte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Byte tmp = select(context0, context1, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives both context values, the element and j, the index into Data.
        /// </summary>
        public static Byte
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Int32, Byte> select)
        {
            transform.Return();
            Byte min = Byte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Byte tmp = select(context0, context1, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Three context values and the element, with no index argument.
        /// </summary>
        public static Byte
        Min<C0, C1, C2, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, Byte> select)
        {
            transform.Return();
            Byte min = Byte.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Byte tmp = select(context0, context1, context2, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            // Byte.MaxValue (255) when the range is empty, since nothing lowered min.
            return min;
        }
        #endregion

        #region Min of Int16 Transform
        /// <summary>
        /// Smallest Int16 in the mapped range of Data, with Int16.MaxValue (32767) for an empty
        /// range. Negative values compare as usual, so -32768 beats everything.
        /// </summary>
        public static Int16
        Min
        (this ArrayTransform<Int16> transform)
        {
            // Return() precedes the reads of Data and the range bounds, as in each transform
            // overload.
            transform.Return();
            Int16 min = Int16.MaxValue;
            Int16[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                // Position i is translated to the Data index j through the shared _tmpIndexes
                // table before the element is read.
                Int32 j = _tmpIndexes[i];
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }

        /// <summary>
        /// Returns the smallest Int16 that select produces over the mapped elements.
        /// </summary>
        public static Int16
        Min<T>
        (this ArrayTransform<T> transform, Func<T, Int16> select)
        {
            transform.Return();
            Int16 min = Int16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int16 tmp = select(data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// The selector also receives the mapped Data index j, not the loop position.
        /// </summary>
        public static Int16
        Min<T>
        (this ArrayTransform<T> transform, Func<T, Int32, Int16> select)
        {
            transform.Return();
            Int16 min = Int16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // For a range whose positions map to Data indexes 4 and 1, select is called with
                // index 4 first and then 1, following _tmpIndexes order.
                Int16 tmp = select(data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// context0 is passed through unchanged to each call.
        /// </summary>
        public static Int16
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, Int16> select)
        {
            transform.Return();
            Int16 min = Int16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int16 tmp = select(context0, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives context0, the element and j.
        /// </summary>
        public static Int16
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, Int32, Int16> select)
        {
            transform.Return();
            Int16 min = Int16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int16 tmp = select(context0, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Two context values precede the element.
        /// </summary>
        public static Int16
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Int16> select)
        {
            transform.Return();
            Int16 min = Int16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int16 tmp = select(context0, context1, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives both context values, the element and the mapped Data index j.
        /// </summary>
        public static Int16
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Int32, Int16> select)
        {
            transform.Return();
            Int16 min = Int16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int16 tmp = select(context0, context1, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Three context values precede the element, with no index argument.
        /// </summary>
        public static Int16
        Min<C0, C1, C2, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, Int16> select)
        {
            transform.Return();
            Int16 min = Int16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int16 tmp = select(context0, context1, context2, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            // Int16.MaxValue for an empty range.
            return min;
        }
        #endregion

        #region Min of UInt16 Transform
        /// <summary>
        /// Smallest UInt16 in the mapped range of Data, or 65535 when the range is empty.
        /// </summary>
        public static UInt16
        Min
        (this ArrayTransform<UInt16> transform)
        {
            transform.Return();
            UInt16 min = UInt16.MaxValue;
            UInt16[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // As with Byte, once 0 is found it cannot be beaten, but the loop still runs to
                // OnePastLastIndex.
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }

        /// <summary>
        /// Smallest UInt16 produced by select over the mapped elements.
        /// </summary>
        public static UInt16
        Min<T>
        (this ArrayTransform<T> transform, Func<T, UInt16> select)
        {
            transform.Return();
            UInt16 min = UInt16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt16 tmp = select(data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// The selector also gets the Data index j from _tmpIndexes.
        /// </summary>
        public static UInt16
        Min<T>
        (this ArrayTransform<T> transform, Func<T, Int32, UInt16> select)
        {
            transform.Return();
            UInt16 min = UInt16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt16 tmp = select(data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// context0 is passed unchanged to every call.
        /// </summary>
        public static UInt16
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, UInt16> select)
        {
            transform.Return();
            UInt16 min = UInt16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt16 tmp = select(context0, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives context0, the element and j.
        /// </summary>
        public static UInt16
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, Int32, UInt16> select)
        {
            transform.Return();
            UInt16 min = UInt16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt16 tmp = select(context0, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Two context values ahead of the element.
        /// </summary>
        public static UInt16
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, UInt16> select)
        {
            transform.Return();
            UInt16 min = UInt16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt16 tmp = select(context0, context1, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives both context values, the element and the mapped index j.
        /// </summary>
        public static UInt16
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Int32, UInt16> select)
        {
            transform.Return();
            UInt16 min = UInt16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt16 tmp = select(context0, context1, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Three context values ahead of the element, with no index argument.
        /// </summary>
        public static UInt16
        Min<C0, C1, C2, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, UInt16> select)
        {
            transform.Return();
            UInt16 min = UInt16.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt16 tmp = select(context0, context1, context2, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            // UInt16.MaxValue if no position lies in the range.
            return min;
        }
        #endregion

        #region Min of Int32 Transform
        /// <summary>
        /// Smallest Int32 in the mapped range. With Data {4, 9, -1, 6}, StartIndex 0,
        /// OnePastLastIndex 2 and _tmpIndexes[0..1] = {3, 1}, the loop compares 6 and then 9 and
        /// returns 6; -1 is ignored because no position maps to index 2.
        /// </summary>
        public static Int32
        Min
        (this ArrayTransform<Int32> transform)
        {
            transform.Return();
            // Int32.MaxValue is the seed, so an empty range returns 2147483647, the same value a
            // range whose smallest element is Int32.MaxValue returns.
            Int32 min = Int32.MaxValue;
            Int32[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                // j comes from the shared static table, so _tmpIndexes must hold this transform's
                // mapping for positions StartIndex to OnePastLastIndex - 1 when the loop runs.
                Int32 j = _tmpIndexes[i];
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }

        /// <summary>
        /// Smallest Int32 that select produces over the mapped elements, or Int32.MaxValue when
        /// none are visited.
        /// </summary>
        public static Int32
        Min<T>
        (this ArrayTransform<T> transform, Func<T, Int32> select)
        {
            transform.Return();
            Int32 min = Int32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int32 tmp = select(data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Both the selector's Int32 parameter and its result are Int32; the parameter is the
        /// mapped Data index j, and only the result is compared.
        /// </summary>
        public static Int32
        Min<T>
        (this ArrayTransform<T> transform, Func<T, Int32, Int32> select)
        {
            transform.Return();
            Int32 min = Int32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // If select returns values 3, 8 and 3 for three positions, min becomes 3 on the
                // first and stays 3, because ties do not replace it.
                Int32 tmp = select(data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// context0 is passed unchanged to each call.
        /// </summary>
        public static Int32
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, Int32> select)
        {
            transform.Return();
            Int32 min = Int32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int32 tmp = select(context0, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives context0, the element and the mapped Data index j.
        /// </summary>
        public static Int32
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, Int32, Int32> select)
        {
            transform.Return();
            Int32 min = Int32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int32 tmp = select(context0, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Two context values precede the element.
        /// </summary>
        public static Int32
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Int32> select)
        {
            transform.Return();
            Int32 min = Int32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int32 tmp = select(context0, context1, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives both context values, the element and j.
        /// </summary>
        public static Int32
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Int32, Int32> select)
        {
            transform.Return();
            Int32 min = Int32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int32 tmp = select(context0, context1, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Three context values precede the element, with no index argument.
        /// </summary>
        public static Int32
        Min<C0, C1, C2, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, Int32> select)
        {
            transform.Return();
            Int32 min = Int32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int32 tmp = select(context0, context1, context2, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            // Int32.MaxValue for an empty range.
            return min;
        }
        #endregion

        #region Min of UInt32 Transform
        /// <summary>
        /// Smallest UInt32 in the mapped range of Data, or UInt32.MaxValue (4294967295) for an
        /// empty range.
        /// </summary>
        public static UInt32
        Min
        (this ArrayTransform<UInt32> transform)
        {
            transform.Return();
            UInt32 min = UInt32.MaxValue;
            UInt32[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // Comparison is unsigned, so 0 is the smallest possible value.
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }

        /// <summary>
        /// Smallest UInt32 produced by select over the mapped elements.
        /// </summary>
        public static UInt32
        Min<T>
        (this ArrayTransform<T> transform, Func<T, UInt32> select)
        {
            transform.Return();
            UInt32 min = UInt32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt32 tmp = select(data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// The selector also receives j, the index into Data.
        /// </summary>
        public static UInt32
        Min<T>
        (this ArrayTransform<T> transform, Func<T, Int32, UInt32> select)
        {
            transform.Return();
            UInt32 min = UInt32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt32 tmp = select(data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// context0 is handed unchanged to every call.
        /// </summary>
        public static UInt32
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, UInt32> select)
        {
            transform.Return();
            UInt32 min = UInt32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt32 tmp = select(context0, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives context0, the element and the mapped index j.
        /// </summary>
        public static UInt32
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, Int32, UInt32> select)
        {
            transform.Return();
            UInt32 min = UInt32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt32 tmp = select(context0, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Two context values precede the element.
        /// </summary>
        public static UInt32
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, UInt32> select)
        {
            transform.Return();
            UInt32 min = UInt32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt32 tmp = select(context0, context1, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives both context values, the element and j.
        /// </summary>
        public static UInt32
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Int32, UInt32> select)
        {
            transform.Return();
            UInt32 min = UInt32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt32 tmp = select(context0, context1, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Three context values precede the element, with no index argument.
        /// </summary>
        public static UInt32
        Min<C0, C1, C2, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, UInt32> select)
        {
            transform.Return();
            UInt32 min = UInt32.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                UInt32 tmp = select(context0, context1, context2, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            // UInt32.MaxValue if the loop body never ran.
            return min;
        }
        #endregion

        #region Min of Int64 Transform
        /// <summary>
        /// Smallest Int64 in the mapped range of Data, or Int64.MaxValue for an empty range.
        /// </summary>
        public static Int64
        Min
        (this ArrayTransform<Int64> transform)
        {
            transform.Return();
            Int64 min = Int64.MaxValue;
            Int64[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // Signed 64-bit comparison; Int64.MinValue is the smallest value that can be
                // returned.
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }

        /// <summary>
        /// Smallest Int64 that select produces over the mapped elements.
        /// </summary>
        public static Int64
        Min<T>
        (this ArrayTransform<T> transform, Func<T, Int64> select)
        {
            transform.Return();
            Int64 min = Int64.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int64 tmp = select(data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// The selector also receives the mapped Data index j.
        /// </summary>
        public static Int64
        Min<T>
        (this ArrayTransform<T> transform, Func<T, Int32, Int64> select)
        {
            transform.Return();
            Int64 min = Int64.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // The index passed is j, so two positions mapped to the same Data index call
                // select with the same element and index twice.
                Int64 tmp = select(data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// context0 is passed unchanged to each call.
        /// </summary>
        public static Int64
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, Int64> select)
        {
            transform.Return();
            Int64 min = Int64.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int64 tmp = select(context0, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// select receives context0, the element and j.
        /// </summary>
        public static Int64
        Min<C0, T>
        (this ArrayTransform<T> transform, C0 context0, Func<C0, T, Int32, Int64> select)
        {
            transform.Return();
            Int64 min = Int64.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int64 tmp = select(context0, data[j], j);
                if (tmp < min) min = tmp;
                i++;
            }

            return min;
        }

        /// <summary>
        /// Two context values precede the element, with no index argument.
        /// </summary>
        public static Int64
        Min<C0, C1, T>
        (this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, Int64> select)
        {
            transform.Return();
            Int64 min = Int64.MaxValue;
            T[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                Int64 tmp = select(context0, context1, data[j]);
                if (tmp < min) min = tmp;
                i++;
            }

            // Int64.MaxValue for an empty range.
            return min;
        }
        #endregion

        #region Min of UInt64 Transform
        /// <summary>
        /// Smallest UInt64 in the mapped range of Data, or UInt64.MaxValue for an empty range.
        /// </summary>
        public static UInt64
        Min
        (this ArrayTransform<UInt64> transform)
        {
            transform.Return();
            UInt64 min = UInt64.MaxValue;
            UInt64[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // Unsigned comparison, so 0 is the floor.
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }
        #endregion

        #region Min of Single Transform
        /// <summary>
        /// Smallest Single in the mapped range of Data, using plain less-than, so NaN handling
        /// follows IEEE comparison rules.
        /// </summary>
        public static Single
        Min
        (this ArrayTransform<Single> transform)
        {
            transform.Return();
            // float.MaxValue is the largest finite Single, not positive infinity, so an empty
            // range returns it, and so does a range whose values are all positive infinity, since
            // infinity is never less than the seed.
            Single min = float.MaxValue;
            Single[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // Any comparison with NaN is false, so a NaN element never becomes min; a range
                // holding only NaN returns float.MaxValue. Negative infinity is below every finite
                // value and is returned whenever it is present.
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }
        #endregion

        #region Min of Double Transform
        /// <summary>
        /// Smallest Double in the mapped range of Data, with the same comparison rules as the
        /// Single overload.
        /// </summary>
        public static Double
        Min
        (this ArrayTransform<Double> transform)
        {
            transform.Return();
            // Double.MaxValue is finite, so an empty range, an all-NaN range or an
            // all-positive-infinity range each return Double.MaxValue.
            Double min = Double.MaxValue;
            Double[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // NaN elements are passed over because less-than with NaN is false; a result of
                // Double.MaxValue therefore does not mean the range was empty.
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }
        #endregion

        #region Min of Decimal Transform
        /// <summary>
        /// Smallest Decimal in the mapped range of Data, or Decimal.MaxValue for an empty range.
        /// </summary>
        public static Decimal
        Min
        (this ArrayTransform<Decimal> transform)
        {
            transform.Return();
            Decimal min = Decimal.MaxValue;
            Decimal[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // Decimal comparison is by numeric value, so 1.0m and 1.00m tie and the first one
                // visited is kept.
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }
        #endregion

        #region Min of Char Transform
        /// <summary>
        /// Smallest Char in the mapped range of Data, comparing UTF-16 code units numerically, so
        /// 'A' (65) beats 'a' (97).
        /// </summary>
        public static Char
        Min
        (this ArrayTransform<Char> transform)
        {
            transform.Return();
            // An empty range returns Char.MaxValue, as the List overload does for an empty list.
            Char min = Char.MaxValue;
            Char[] data = transform.Data;
            Int32 i = transform.StartIndex;
            while (i < transform.OnePastLastIndex)
            {
                Int32 j = _tmpIndexes[i];
                // Comparison is ordinal by code unit, not culture-aware, and ties keep the first
                // element found.
                if (data[j] < min)
                {
                    min = data[j];
                }
                i++;
            }

            return min;
        }
        #endregion
    }
}
