/*
 * Provides LINQ-style extension methods over arrays, lists and ArrayTransform<T> selections,
 * copying, projecting, counting or randomly picking elements. An ArrayTransform<T> picks elements
 * of its Data array through the shared static buffer _tmpIndexes: the slots from StartIndex up to
 * but not including OnePastLastIndex hold positions into Data. Every ArrayTransform overload here
 * calls Return() on the transform first and only then reads that slice. Overloads that take a ref
 * destination array or a result list reuse the caller's storage and report how many leading items
 * are valid. Init sizes _tmpIndexes and can install the GetRandomRange delegate that the random
 * helpers without a callback argument use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TalraDor.Linq
{   
    public static partial class FastLinq
    {
        /// <summary>
        /// Shared index buffer read by every transform method in this class. For one transform,
        /// slots StartIndex through OnePastLastIndex - 1 hold positions into that transform's Data.
        /// Because the field is static, all callers of this class use the same buffer.
        /// </summary>
        public static int[] _tmpIndexes;
        /// <summary>
        /// Zeroed together with _tmpIndexes by Debug_Reset.
        /// </summary>
        public static int _tmpIndexesStart;
        public static PrimitiveArray _tmpPrimitiveArray;
        public static int _tmpByteArrayStart;

        /// <summary>
        /// Sizes the shared index buffer for the given capacity through EnsureArraySize.
        /// GetRandomRange is not touched, so the random helpers without a callback keep whatever
        /// delegate was set earlier.
        /// </summary>
        public static void Init(int capacity)
        {
            EnsureArraySize(ref _tmpIndexes, capacity, false);
        }

        /// <summary>
        /// Sizes the buffer the same way as Init(int) and installs randomRange as GetRandomRange.
        /// The helpers without a callback call it with (min, max) and use the result directly as an
        /// index, where max is a length or OnePastLastIndex, so it must return a value from min up
        /// to but not including max.
        /// </summary>
        public static void Init(int capacity, Func<int, int, int> randomRange)
        {
            EnsureArraySize(ref _tmpIndexes, capacity, false);
            GetRandomRange = randomRange;
        }

        /// <summary>
        /// Drops the shared index buffer and zeroes _tmpIndexesStart. _tmpPrimitiveArray,
        /// _tmpByteArrayStart and GetRandomRange keep their values. Until _tmpIndexes is assigned
        /// again, any transform method here that reads a slot throws NullReferenceException.
        /// </summary>
        public static void Debug_Reset()
        {
            _tmpIndexes = null;
            _tmpIndexesStart = 0;
        }

        #region ToArray
        /// <summary>
        /// Copies the selected elements into a new array in slot order. The array is sized by
        /// GetCount(), while the loop writes OnePastLastIndex - StartIndex items, so the two must
        /// agree. Example: StartIndex 4 and OnePastLastIndex 7, with slots holding 9, 2 and 5,
        /// gives {Data[9], Data[2], Data[5]}.
        /// </summary>
        public static T[] ToArray<T>(this ArrayTransform<T> transform)
        {
            transform.Return(); //Return()

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            //Make a new array.
            var array = new T[indicesCount];

            // i is the output position and j the slot in _tmpIndexes. They advance together, so i
            // always equals j - StartIndex.
            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                // index is a position in Data, so Data can be longer than the count and can hold
                // elements that the selection skips.
                var index = _tmpIndexes[j];
                array[i] = transform.Data[index];
                i++;
            }

            return array;
        }

        /// <summary>
        /// Reuses result when it already holds at least GetCount() items; otherwise it replaces
        /// result with a new array of exactly that size. Only the first count slots are written:
        /// with a length-10 result and a count of 3, slots 3 to 9 keep their old contents. Callers
        /// must therefore use the returned count, not result.Length.
        /// </summary>
        public static int ToArray<T>(this ArrayTransform<T> transform, ref T[] result)
        {
            transform.Return(); //Return()

            //Get number of all indices.
            var indicesCount = transform.GetCount();

            // A null result is handled like one that is too short, so callers can pass an
            // unassigned buffer the first time.
            if (result == null || result.Length < indicesCount) result = new T[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                result[i] = transform.Data[index];
                i++;
            }

            return indicesCount;
        }

        /// <summary>
        /// Uses the same slot-order copy as ToArray, into a new List whose capacity is preset to
        /// the count, so Add does not have to grow it during the loop.
        /// </summary>
        public static List<T> ToList<T>(this ArrayTransform<T> transform)
        {
            transform.Return(); //Return()

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            //Make a new list.
            var list = new List<T>(indicesCount);

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) //For each index.
            {
                var index = _tmpIndexes[i];
                list.Add(transform.Data[index]); //Add the element at index.
            }

            return list;
        }

        /// <summary>
        /// Fills a list owned by the caller, which must not be null. Earlier contents are
        /// discarded. Capacity is raised only when it is below the count and is never reduced, so a
        /// list reused across calls stops reallocating once it has held the largest count.
        /// </summary>
        public static void ToList<T>(this ArrayTransform<T> transform, List<T> result)
        {
            transform.Return(); //Return()

            //Get number of all indices.
            var indicesCount = transform.GetCount();

            result.Clear(); //Clear the list.
            if (result.Capacity < indicesCount) result.Capacity = indicesCount; //Make sure the capacity is enough for our elements.

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) //For each index.
            {
                var index = _tmpIndexes[i];
                result.Add(transform.Data[index]); //Add the element at index.
            }
        }
        #endregion

        #region SelectToArray
        /// <summary>
        /// Projects each element into a new array of the same length, keeping positions. An empty
        /// input yields an empty array, and select is never called.
        /// </summary>
        public static U[] SelectToArray<T, U>(this T[] array, Func<T, U> select)
        {
            var selected = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                selected[i] = select(array[i]);
            }
            return selected;
        }

        /// <summary>
        /// Same projection, but select also receives the element's position in the source array,
        /// which is also its position in the result.
        /// </summary>
        public static U[] SelectToArray<T, U>(this T[] array, Func<T, int, U> select)
        {
            var selected = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                selected[i] = select(array[i], i);
            }
            return selected;
        }

        /// <summary>
        /// context0 is passed unchanged to every select call, so the delegate can use outside state
        /// without capturing it in a closure.
        /// </summary>
        public static U[] SelectToArray<C0, T, U>(this T[] array, C0 context0, Func<C0, T, U> select)
        {
            var selected = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                selected[i] = select(context0, array[i]);
            }
            return selected;
        }

        /// <summary>
        /// Context plus position: select receives (context0, element, i).
        /// </summary>
        public static U[] SelectToArray<C0, T, U>(this T[] array, C0 context0, Func<C0, T, int, U> select)
        {
            var selected = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                selected[i] = select(context0, array[i], i);
            }
            return selected;
        }

        /// <summary>
        /// Forwards two context values, in order, ahead of the element.
        /// </summary>
        public static U[] SelectToArray<C0, C1, T, U>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, U> select)
        {
            var selected = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                selected[i] = select(context0, context1, array[i]);
            }
            return selected;
        }

         /// <summary>
         /// Two context values, then the element, then its position.
         /// </summary>
         public static U[] SelectToArray<C0, C1, T, U>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, U> select)
        {
            var selected = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                selected[i] = select(context0, context1, array[i], i);
            }
            return selected;
        }

        /// <summary>
        /// Forwards three context values, in order, ahead of the element.
        /// </summary>
        public static U[] SelectToArray<C0, C1, C2, T, U>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, U> select)
        {
            var selected = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                selected[i] = select(context0, context1, context2, array[i]);
            }
            return selected;
        }

        /// <summary>
        /// Mirrors the array version: the result is sized from list.Count, and the list is read by
        /// position through its indexer.
        /// </summary>
        public static U[] SelectToArray<T, U>(this List<T> list, Func<T, U> select)
        {
            var selected = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                selected[i] = select(list[i]);
            }
            return selected;
        }

        /// <summary>
        /// List version whose select also receives the element's position in the list.
        /// </summary>
        public static U[] SelectToArray<T, U>(this List<T> list, Func<T, int, U> select)
        {
            var selected = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                selected[i] = select(list[i], i);
            }
            return selected;
        }

        /// <summary>
        /// List version with one context value forwarded to each call.
        /// </summary>
        public static U[] SelectToArray<C0, T, U>(this List<T> list, C0 context0, Func<C0, T, U> select)
        {
            var selected = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                selected[i] = select(context0, list[i]);
            }
            return selected;
        }

        /// <summary>
        /// List version with one context value and the element's position.
        /// </summary>
        public static U[] SelectToArray<C0, T, U>(this List<T> list, C0 context0, Func<C0, T, int, U> select)
        {
            var selected = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                selected[i] = select(context0, list[i], i);
            }
            return selected;
        }

        /// <summary>
        /// List version with two context values forwarded ahead of the element.
        /// </summary>
        public static U[] SelectToArray<C0, C1, T, U>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, U> select)
        {
            var selected = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                selected[i] = select(context0, context1, list[i]);
            }
            return selected;
        }

        /// <summary>
        /// List version with two context values, the element and its position.
        /// </summary>
        public static U[] SelectToArray<C0, C1, T, U>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, U> select)
        {
            var selected = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                selected[i] = select(context0, context1, list[i], i);
            }
            return selected;
        }

        /// <summary>
        /// List version with three context values forwarded ahead of the element.
        /// </summary>
        public static U[] SelectToArray<C0, C1, C2, T, U>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, U> select)
        {
            var selected = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                selected[i] = select(context0, context1, context2, list[i]);
            }
            return selected;
        }

        /// <summary>
        /// Writes into a buffer supplied by the caller. The buffer is kept when it is at least
        /// array.Length long and is replaced by a new exact-size array otherwise. Example: a
        /// length-8 buffer and a 5-element input fill slots 0 to 4 and leave 5 to 7 untouched. The
        /// return value is always array.Length, the count of valid leading items.
        /// </summary>
        public static int SelectToArray<T, U>(this T[] array, Func<T, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < array.Length) destination = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                destination[i] = select(array[i]);
            }
            return array.Length;
        }

        /// <summary>
        /// Buffer version whose select also receives the source position.
        /// </summary>
        public static int SelectToArray<T, U>(this T[] array, Func<T, int, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < array.Length) destination = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                destination[i] = select(array[i], i);
            }
            return array.Length;
        }

        /// <summary>
        /// Buffer version with one context value forwarded to each call.
        /// </summary>
        public static int SelectToArray<C0, T, U>(this T[] array, C0 context0, Func<C0, T, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < array.Length) destination = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                destination[i] = select(context0, array[i]);
            }
            return array.Length;
        }

        /// <summary>
        /// Buffer version with one context value and the position.
        /// </summary>
        public static int SelectToArray<C0, T, U>(this T[] array, C0 context0, Func<C0, T, int, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < array.Length) destination = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                destination[i] = select(context0, array[i], i);
            }
            return array.Length;
        }

        /// <summary>
        /// Buffer version with two context values.
        /// </summary>
        public static int SelectToArray<C0, C1, T, U>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < array.Length) destination = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                destination[i] = select(context0, context1, array[i]);
            }
            return array.Length;
        }

        /// <summary>
        /// Buffer version with two context values and the position.
        /// </summary>
        public static int SelectToArray<C0, C1, T, U>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < array.Length) destination = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                destination[i] = select(context0, context1, array[i], i);
            }
            return array.Length;
        }

        /// <summary>
        /// Buffer version with three context values.
        /// </summary>
        public static int SelectToArray<C0, C1, C2, T, U>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < array.Length) destination = new U[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                destination[i] = select(context0, context1, context2, array[i]);
            }
            return array.Length;
        }

        /// <summary>
        /// List buffer version: it follows the same reuse rule keyed on list.Count, which is also
        /// the returned count.
        /// </summary>
        public static int SelectToArray<T, U>(this List<T> list, Func<T, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < list.Count) destination = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                destination[i] = select(list[i]);
            }
            return list.Count;
        }

        /// <summary>
        /// List buffer version whose select also receives the list position.
        /// </summary>
        public static int SelectToArray<T, U>(this List<T> list, Func<T, int, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < list.Count) destination = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                destination[i] = select(list[i], i);
            }
            return list.Count;
        }

        /// <summary>
        /// List buffer version with one context value.
        /// </summary>
        public static int SelectToArray<C0, T, U>(this List<T> list, C0 context0, Func<C0, T, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < list.Count) destination = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                destination[i] = select(context0, list[i]);
            }
            return list.Count;
        }

        /// <summary>
        /// List buffer version with one context value and the position.
        /// </summary>
        public static int SelectToArray<C0, T, U>(this List<T> list, C0 context0, Func<C0, T, int, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < list.Count) destination = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                destination[i] = select(context0, list[i], i);
            }
            return list.Count;
        }

        /// <summary>
        /// List buffer version with two context values.
        /// </summary>
        public static int SelectToArray<C0, C1, T, U>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < list.Count) destination = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                destination[i] = select(context0, context1, list[i]);
            }
            return list.Count;
        }

        /// <summary>
        /// List buffer version with two context values and the position.
        /// </summary>
        public static int SelectToArray<C0, C1, T, U>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < list.Count) destination = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                destination[i] = select(context0, context1, list[i], i);
            }
            return list.Count;
        }

        /// <summary>
        /// List buffer version with three context values.
        /// </summary>
        public static int SelectToArray<C0, C1, C2, T, U>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, U> select, ref U[] destination)
        {
            if (destination == null || destination.Length < list.Count) destination = new U[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                destination[i] = select(context0, context1, context2, list[i]);
            }
            return list.Count;
        }

        /// <summary>
        /// Projects the selected elements, in slot order, into a new array of GetCount() items;
        /// result i comes from slot StartIndex + i.
        /// </summary>
        public static U[] SelectToArray<T, U>(this ArrayTransform<T> transform, Func<T, U> select)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            //Make a new array.
            var array = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                array[i] = select(transform.Data[index]);
                i++;
            }

            return array;
        }

        /// <summary>
        /// The int handed to select is the element's index in Data, not its output position. With
        /// slots holding 9 and 2, select gets (Data[9], 9) and then (Data[2], 2), while the results
        /// land at positions 0 and 1.
        /// </summary>
        public static U[] SelectToArray<T, U>(this ArrayTransform<T> transform, Func<T, int, U> select)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            //Make a new array.
            var array = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                array[i] = select(transform.Data[index], index);
                i++;
            }

            return array;
        }

        /// <summary>
        /// One context value is forwarded ahead of each selected element.
        /// </summary>
        public static U[] SelectToArray<C0, T, U>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, U> select)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            //Make a new array.
            var array = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                array[i] = select(context0, transform.Data[index]);
                i++;
            }

            return array;
        }

        /// <summary>
        /// Context plus the Data index, the same as the position variant above: the index passed is
        /// the one stored in the slot.
        /// </summary>
        public static U[] SelectToArray<C0, T, U>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, U> select)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            //Make a new array.
            var array = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                array[i] = select(context0, transform.Data[index], index);
                i++;
            }

            return array;
        }

        /// <summary>
        /// Two context values are forwarded ahead of each selected element.
        /// </summary>
        public static U[] SelectToArray<C0, C1, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, U> select)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            //Make a new array.
            var array = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                array[i] = select(context0, context1, transform.Data[index]);
                i++;
            }

            return array;
        }

        /// <summary>
        /// Two context values, the element and its Data index from the slot.
        /// </summary>
        public static U[] SelectToArray<C0, C1, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, U> select)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            //Make a new array.
            var array = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                array[i] = select(context0, context1, transform.Data[index], index);
                i++;
            }

            return array;
        }

        /// <summary>
        /// Three context values are forwarded ahead of each selected element.
        /// </summary>
        public static U[] SelectToArray<C0, C1, C2, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, U> select)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            //Make a new array.
            var array = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                array[i] = select(context0, context1, context2, transform.Data[index]);
                i++;
            }

            return array;
        }

        /// <summary>
        /// Buffer version for transforms. destination is reused when long enough and otherwise
        /// reallocated to exactly GetCount(); that count is returned, and slots past it keep their
        /// old values.
        /// </summary>
        public static int SelectToArray<T, U>(this ArrayTransform<T> transform, Func<T, U> select, ref U[] destination)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            if (destination == null || destination.Length < indicesCount) destination = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                destination[i] = select(transform.Data[index]);
                i++;
            }

            return indicesCount;
        }

        /// <summary>
        /// Buffer version where select receives the Data index taken from the slot, not the write
        /// position i.
        /// </summary>
        public static int SelectToArray<T, U>(this ArrayTransform<T> transform, Func<T, int, U> select, ref U[] destination)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            if (destination == null || destination.Length < indicesCount) destination = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                destination[i] = select(transform.Data[index], index);
                i++;
            }

            return indicesCount;
        }

        /// <summary>
        /// Buffer version with one context value.
        /// </summary>
        public static int SelectToArray<C0, T, U>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, U> select, ref U[] destination)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            if (destination == null || destination.Length < indicesCount) destination = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                destination[i] = select(context0, transform.Data[index]);
                i++;
            }

            return indicesCount;
        }

        /// <summary>
        /// Buffer version with one context value and the Data index.
        /// </summary>
        public static int SelectToArray<C0, T, U>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, U> select, ref U[] destination)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            if (destination == null || destination.Length < indicesCount) destination = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                destination[i] = select(context0, transform.Data[index], index);
                i++;
            }

            return indicesCount;
        }

        /// <summary>
        /// Buffer version with two context values.
        /// </summary>
        public static int SelectToArray<C0, C1, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, U> select, ref U[] destination)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            if (destination == null || destination.Length < indicesCount) destination = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                destination[i] = select(context0, context1, transform.Data[index]);
                i++;
            }

            return indicesCount;
        }

        /// <summary>
        /// Buffer version with two context values and the Data index.
        /// </summary>
        public static int SelectToArray<C0, C1, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, U> select, ref U[] destination)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            if (destination == null || destination.Length < indicesCount) destination = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                destination[i] = select(context0, context1, transform.Data[index], index);
                i++;
            }

            return indicesCount;
        }

        /// <summary>
        /// Buffer version with three context values.
        /// </summary>
        public static int SelectToArray<C0, C1, C2, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, U> select, ref U[] destination)
        {
            transform.Return();

            //Get number of all indices.
            var indicesCount = transform.GetCount();
            if (destination == null || destination.Length < indicesCount) destination = new U[indicesCount];

            var i = 0;
            for (int j = transform.StartIndex; j < transform.OnePastLastIndex; j++)
            {
                var index = _tmpIndexes[j];
                destination[i] = select(context0, context1, context2, transform.Data[index]);
                i++;
            }

            return indicesCount;
        }
        #endregion

        #region Calculate
        /// <summary>
        /// Calls Return() and then passes the transform itself to calculate, returning its result
        /// unchanged. The callback can then walk the StartIndex..OnePastLastIndex slice of
        /// _tmpIndexes on its own terms.
        /// </summary>
        public static U Calculate<T, U>(this ArrayTransform<T> transform, Func<ArrayTransform<T>, U> calculate)
        {
            transform.Return();
            return calculate(transform);
        }

        /// <summary>
        /// Same as above, with one context value given to the callback ahead of the transform.
        /// </summary>
        public static U Calculate<C0, T, U>(this ArrayTransform<T> transform, C0 context0, Func<C0, ArrayTransform<T>, U> calculate)
        {
            transform.Return();
            return calculate(context0, transform);
        }

        /// <summary>
        /// Same as above, with two context values given to the callback ahead of the transform.
        /// </summary>
        public static U Calculate<C0, C1, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, ArrayTransform<T>, U> calculate)
        {
            transform.Return();
            return calculate(context0, context1, transform);
        }

        /// <summary>
        /// Same as above, with three context values given to the callback ahead of the transform.
        /// </summary>
        public static U Calculate<C0, C1, C2, T, U>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, ArrayTransform<T>, U> calculate)
        {
            transform.Return();
            return calculate(context0, context1, context2, transform);
        }
        #endregion

        #region Execute
        /// <summary>
        /// Works like Calculate for callbacks with no result: Return() runs first, then the
        /// transform is passed to execute.
        /// </summary>
        public static void Execute<T>(this ArrayTransform<T> transform, Action<ArrayTransform<T>> execute)
        {
            transform.Return();
            execute(transform);
        }

        /// <summary>
        /// One context value is given to the action ahead of the transform.
        /// </summary>
        public static void Execute<C0, T>(this ArrayTransform<T> transform, C0 context0, Action<C0, ArrayTransform<T>> execute)
        {
            transform.Return();
            execute(context0, transform);
        }

        /// <summary>
        /// Two context values are given to the action ahead of the transform.
        /// </summary>
        public static void Execute<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Action<C0, C1, ArrayTransform<T>> execute)
        {
            transform.Return();
            execute(context0, context1, transform);
        }

        /// <summary>
        /// Three context values are given to the action ahead of the transform.
        /// </summary>
        public static void Execute<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Action<C0, C1, C2, ArrayTransform<T>> execute)
        {
            transform.Return();
            execute(context0, context1, context2, transform);
        }
        #endregion

        #region RandomElement
        /// <summary>
        /// Draws an index with the shared GetRandomRange over (0, array.Length) and uses it
        /// directly. The delegate must therefore return 0 to Length - 1, and it must already be
        /// set, for example by Init(capacity, randomRange).
        /// </summary>
        public static T RandomElement<T>(this T[] array)
        {
            var randomIndex = GetRandomRange(0, array.Length);
            return array[randomIndex];
        }

        /// <summary>
        /// Uses the caller's random function in place of the shared one, with the same (0, Length)
        /// contract.
        /// </summary>
        public static T RandomElement<T>(this T[] array, Func<int, int, int> getRandomRange)
        {
            var randomIndex = getRandomRange(0, array.Length);
            return array[randomIndex];
        }

        /// <summary>
        /// The caller's random function receives context0 ahead of the range bounds.
        /// </summary>
        public static T RandomElement<C0, T>(this T[] array, C0 context0, Func<C0, int, int, int> getRandomRange)
        {
            var randomIndex = getRandomRange(context0, 0, array.Length);
            return array[randomIndex];
        }

        /// <summary>
        /// The caller's random function receives two context values ahead of the range bounds.
        /// </summary>
        public static T RandomElement<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, int, int, int> getRandomRange)
        {
            var randomIndex = getRandomRange(context0, context1, 0, array.Length);
            return array[randomIndex];
        }

        /// <summary>
        /// List version: the range passed is (0, list.Count), and the drawn value indexes the list.
        /// </summary>
        public static T RandomElement<T>(this List<T> list, Func<int, int, int> getRandomRange)
        {
            var randomIndex = getRandomRange(0, list.Count);
            return list[randomIndex];
        }

        /// <summary>
        /// List version with one context value forwarded to the random function.
        /// </summary>
        public static T RandomElement<C0, T>(this List<T> list, C0 context0, Func<C0, int, int, int> getRandomRange)
        {
            var randomIndex = getRandomRange(context0, 0, list.Count);
            return list[randomIndex];
        }

        /// <summary>
        /// List version with two context values forwarded to the random function.
        /// </summary>
        public static T RandomElement<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, int, int, int> getRandomRange)
        {
            var randomIndex = getRandomRange(context0, context1, 0, list.Count);
            return list[randomIndex];
        }

        /// <summary>
        /// Draws a slot rather than a Data index: the range is StartIndex to OnePastLastIndex, and
        /// the chosen slot is mapped through _tmpIndexes. Example: StartIndex 5 and
        /// OnePastLastIndex 8 with a draw of 6 return Data[_tmpIndexes[6]].
        /// </summary>
        public static T RandomElement<T>(this ArrayTransform<T> transform)
        {
            transform.Return();
            var randomIndex = GetRandomRange(transform.StartIndex, transform.OnePastLastIndex);
            return transform.Data[_tmpIndexes[randomIndex]];
        }

        /// <summary>
        /// Same slot-then-Data lookup, using the caller's random function.
        /// </summary>
        public static T RandomElement<T>(this ArrayTransform<T> transform, Func<int, int, int> getRandomRange)
        {
            transform.Return();
            var randomIndex = getRandomRange(transform.StartIndex, transform.OnePastLastIndex);
            return transform.Data[_tmpIndexes[randomIndex]];
        }

        /// <summary>
        /// Same lookup, with context0 forwarded to the random function.
        /// </summary>
        public static T RandomElement<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, int, int, int> getRandomRange)
        {
            transform.Return();
            var randomIndex = getRandomRange(context0, transform.StartIndex, transform.OnePastLastIndex);
            return transform.Data[_tmpIndexes[randomIndex]];
        }

        /// <summary>
        /// Same lookup, with two context values forwarded to the random function.
        /// </summary>
        public static T RandomElement<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, int, int, int> getRandomRange)
        {
            transform.Return();
            var randomIndex = getRandomRange(context0, context1, transform.StartIndex, transform.OnePastLastIndex);
            return transform.Data[_tmpIndexes[randomIndex]];
        }
        #endregion

        #region RandomIndex
        /// <summary>
        /// Returns -1 for an empty array without calling GetRandomRange. Otherwise it returns the
        /// delegate's result for (0, array.Length) as is.
        /// </summary>
        public static int RandomIndex<T>(this T[] array)
        {
            if (array.Length == 0) return -1;
            return GetRandomRange(0, array.Length);
        }

        /// <summary>
        /// Same -1 rule for an empty array, using the caller's random function.
        /// </summary>
        public static int RandomIndex<T>(this T[] array, Func<int, int, int> getRandomRange)
        {
            if (array.Length == 0) return -1;
            return getRandomRange(0, array.Length);
        }

        /// <summary>
        /// Same -1 rule, with context0 forwarded to the random function.
        /// </summary>
        public static int RandomIndex<C0, T>(this T[] array, C0 context0, Func<C0, int, int, int> getRandomRange)
        {
            if (array.Length == 0) return -1;
            return getRandomRange(context0, 0, array.Length);
        }

        /// <summary>
        /// Same -1 rule, with two context values forwarded to the random function.
        /// </summary>
        public static int RandomIndex<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, int, int, int> getRandomRange)
        {
            if (array.Length == 0) return -1;
            return getRandomRange(context0, context1, 0, array.Length);
        }

        /// <summary>
        /// List version: it returns -1 when Count is 0 and otherwise the draw over (0, list.Count).
        /// </summary>
        public static int RandomIndex<T>(this List<T> list, Func<int, int, int> getRandomRange)
        {
            if (list.Count == 0) return -1;
            return getRandomRange(0, list.Count);
        }

        /// <summary>
        /// List version with one context value.
        /// </summary>
        public static int RandomIndex<C0, T>(this List<T> list, C0 context0, Func<C0, int, int, int> getRandomRange)
        {
            if (list.Count == 0) return -1;
            return getRandomRange(context0, 0, list.Count);
        }

        /// <summary>
        /// List version with two context values.
        /// </summary>
        public static int RandomIndex<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, int, int, int> getRandomRange)
        {
            if (list.Count == 0) return -1;
            return getRandomRange(context0, context1, 0, list.Count);
        }

        /// <summary>
        /// Returns a Data index, not a slot or an output position. When GetCount() is 0 it returns
        /// -1. Otherwise a slot drawn between StartIndex and OnePastLastIndex is mapped through
        /// _tmpIndexes: drawing slot 6 that holds 12 returns 12.
        /// </summary>
        public static int RandomIndex<T>(this ArrayTransform<T> transform)
        {
            transform.Return();
            // The empty check comes after Return(), so Return() still runs on an empty selection.
            if (transform.GetCount() == 0) return -1;
            var randomIndex = GetRandomRange(transform.StartIndex, transform.OnePastLastIndex);
            return _tmpIndexes[randomIndex];
        }

        /// <summary>
        /// Same mapping from slot to Data index, using the caller's random function.
        /// </summary>
        public static int RandomIndex<T>(this ArrayTransform<T> transform, Func<int, int, int> getRandomRange)
        {
            transform.Return();
            if (transform.GetCount() == 0) return -1;
            var randomIndex = getRandomRange(transform.StartIndex, transform.OnePastLastIndex);
            return _tmpIndexes[randomIndex];
        }

        /// <summary>
        /// Same mapping, with context0 forwarded to the random function.
        /// </summary>
        public static int RandomIndex<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, int, int, int> getRandomRange)
        {
            transform.Return();
            if (transform.GetCount() == 0) return -1;
            var randomIndex = getRandomRange(context0, transform.StartIndex, transform.OnePastLastIndex);
            return _tmpIndexes[randomIndex];
        }

        /// <summary>
        /// Same mapping, with two context values forwarded to the random function.
        /// </summary>
        public static int RandomIndex<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, int, int, int> getRandomRange)
        {
            transform.Return();
            if (transform.GetCount() == 0) return -1;
            var randomIndex = getRandomRange(context0, context1, transform.StartIndex, transform.OnePastLastIndex);
            return _tmpIndexes[randomIndex];
        }
        #endregion

        #region Count
        /// <summary>
        /// Calls Return() and then GetCount(), the same count that the ToArray and SelectToArray
        /// overloads use to size their output.
        /// </summary>
        public static int Count<T>(this ArrayTransform<T> transform)
        {
            transform.Return();
            return transform.GetCount();
        }

        /// <summary>
        /// Counts the elements for which match returns true, testing each one once in index order;
        /// an empty array gives 0.
        /// </summary>
        public static int Count<T>(this T[] array, Func<T, bool> match)
        {
            var count = 0;
            var i = 0;
            while (i < array.Length)
            {
                if (match(array[i])) count++;
                i++;
            }
            return count;
        }

        /// <summary>
        /// match also receives the element's position; with positions 0 to 3 and a test on even
        /// positions, the result is 2.
        /// </summary>
        public static int Count<T>(this T[] array, Func<T, int, bool> match)
        {
            var count = 0;
            var i = 0;
            while (i < array.Length)
            {
                if (match(array[i], i)) count++;
                i++;
            }
            return count;
        }

        /// <summary>
        /// context0 is passed to every match call ahead of the element.
        /// </summary>
        public static int Count<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match)
        {
            var count = 0;
            var i = 0;
            while (i < array.Length)
            {
                if (match(context0, array[i])) count++;
                i++;
            }
            return count;
        }

        /// <summary>
        /// match receives context0, the element and its position.
        /// </summary>
        public static int Count<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match)
        {
            var count = 0;
            var i = 0;
            while (i < array.Length)
            {
                if (match(context0, array[i], i)) count++;
                i++;
            }
            return count;
        }

        /// <summary>
        /// match receives two context values, in order, ahead of the element.
        /// </summary>
        public static int Count<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match)
        {
            var count = 0;
            var i = 0;
            while (i < array.Length)
            {
                if (match(context0, context1, array[i])) count++;
                i++;
            }
            return count;
        }
        #endregion
    }
}
