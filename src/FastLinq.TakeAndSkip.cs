/*
 * Builds LINQ-style views of an array (shuffle, take, skip, reverse, remove, range and sort)
 * without copying or moving the elements. Each view is an ArrayTransform whose
 * StartIndex..OnePastLastIndex range points into the static _tmpIndexes buffer, and each buffer
 * entry there is an index into the transform's Data. The overloads that take a T[] create a new
 * transform and fill its range with array indices. The overloads that take a transform change only
 * its bounds or reorder the entries already in its range, then return it, so calls can be chained.
 * The context parameters are passed through to the callbacks unchanged.
 */
using System;

namespace TalraDor.Linq {
    public static partial class FastLinq {

        //grab an Array and default all the _tmpIndexes
        public static ArrayTransform<T> Shuffle<T>(this T[] array, Func<int, int, int> getRandomRange) {
            // The transform is sized to the whole array, and its StartIndex..OnePastLastIndex
            // range is where the indices are written.
            ArrayTransform<T> result = new ArrayTransform<T>(array, array.Length);
            // Writes the identity order first, so a three-element array starts as 0, 1, 2 before
            // any swap.
            for(int i = 0;i < array.Length; i++) 
                _tmpIndexes[result.StartIndex + i] = i;

            // Forward Fisher–Yates pass: each slot i is swapped with the slot that
            // getRandomRange(i, OnePastLastIndex) returns. Both arguments are buffer positions,
            // not array indices, and the result is used directly as a buffer position, so it has
            // to fall inside the transform's range; returning i leaves that slot in place.
            // Example: StartIndex 10 and three entries 0, 1, 2; if the first call returns 12, the
            // buffer becomes 2, 1, 0.
            for (int i = result.StartIndex; i < result.OnePastLastIndex; i++) {
                int swapIndex = getRandomRange(i, result.OnePastLastIndex);

                int tmp = _tmpIndexes[i];
                _tmpIndexes[i] = _tmpIndexes[swapIndex];
                _tmpIndexes[swapIndex] = tmp; 
            }

            return result;
        }
        /// <summary>
        /// Same steps as the single-callback shuffle; context0 goes to every getRandomRange call
        /// unchanged.
        /// </summary>
        public static ArrayTransform<T> Shuffle<C0, T>(this T[] array, C0 context0, Func<C0, int, int, int> getRandomRange) {
            ArrayTransform<T> result = new ArrayTransform<T>(array, array.Length);
            for (int i = 0; i < array.Length; i++)
                _tmpIndexes[result.StartIndex + i] = i;

            for (int i = result.StartIndex; i < result.OnePastLastIndex; i++) {
                int swapIndex = getRandomRange(context0, i, result.OnePastLastIndex);

                int tmp = _tmpIndexes[i];
                _tmpIndexes[i] = _tmpIndexes[swapIndex];
                _tmpIndexes[swapIndex] = tmp;
            }

            return result;
        }
        /// <summary>
        /// Same steps again, with two context values passed to every getRandomRange call.
        /// </summary>
        public static ArrayTransform<T> Shuffle<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, int, int, int> getRandomRange) {
            ArrayTransform<T> result = new ArrayTransform<T>(array, array.Length);
            for (int i = 0; i < array.Length; i++)
                _tmpIndexes[result.StartIndex + i] = i;

            for (int i = result.StartIndex; i < result.OnePastLastIndex; i++) {
                int swapIndex = getRandomRange(context0, context1, i, result.OnePastLastIndex);

                int tmp = _tmpIndexes[i];
                _tmpIndexes[i] = _tmpIndexes[swapIndex];
                _tmpIndexes[swapIndex] = tmp;
            }

            return result;
        }
        //lets redo the shuffle
        public static ArrayTransform<T> Shuffle<T>(this ArrayTransform<T> transform, Func<int, int, int> getRandomRange) {
            // The entries already in the transform's range are not reset, so an earlier Take, Skip
            // or reordering decides which elements take part and where they start.
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int swapIndex = getRandomRange(i, transform.OnePastLastIndex);

                int tmp = _tmpIndexes[i];
                _tmpIndexes[i] = _tmpIndexes[swapIndex];
                _tmpIndexes[swapIndex] = tmp;
            }

            return transform;
        }
        /// <summary>
        /// Same in-place pass with one context value passed to the callback.
        /// </summary>
        public static ArrayTransform<T> Shuffle<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, int, int, int> getRandomRange) {
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int swapIndex = getRandomRange(context0, i, transform.OnePastLastIndex);

                int tmp = _tmpIndexes[i];
                _tmpIndexes[i] = _tmpIndexes[swapIndex];
                _tmpIndexes[swapIndex] = tmp;
            }

            return transform;
        }
        /// <summary>
        /// Same in-place pass with two context values passed to the callback.
        /// </summary>
        public static ArrayTransform<T> Shuffle<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, int, int, int> getRandomRange) {
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int swapIndex = getRandomRange(context0, context1, i, transform.OnePastLastIndex);

                int tmp = _tmpIndexes[i];
                _tmpIndexes[i] = _tmpIndexes[swapIndex];
                _tmpIndexes[swapIndex] = tmp;
            }

            return transform;
        }

        public static ArrayTransform<T> Take<T>(this T[] array, int length) {
            // Caps the request at the array length, so Take(10) on a four-element array gives the
            // indices 0..3.
            length = Math.Min(length, array.Length);
            int index = 0;
            ArrayTransform<T> result = new ArrayTransform<T>(array, length);
            for (int i = result.StartIndex; i < result.OnePastLastIndex; i++) {
                _tmpIndexes[i] = index++;
            }
            return result;
        }
        /// <summary>
        /// Only OnePastLastIndex moves, so the view is cut from its end. Example: five entries and
        /// Take(2) sets OnePastLastIndex to StartIndex + 2; the later entries stay in the buffer
        /// but fall outside the range.
        /// </summary>
        public static ArrayTransform<T> Take<T>(this ArrayTransform<T> transform, int length) {
            length = Math.Min(length, transform.GetCount());
            transform.OnePastLastIndex = transform.StartIndex + length;
            return transform;
        }

        public static ArrayTransform<T> TakeWhile<T>(this T[] array, Func<T, bool> match) {
            // The whole array length is reserved up front because the number of matches is not
            // known yet. Indices of the leading matching elements are written until the first
            // failure, and OnePastLastIndex is then cut to the count written. Example: [2, 4, 5,
            // 6] with an is-even test writes 0, 1 and stops at 5.
            ArrayTransform<T> result = new ArrayTransform<T>(array, array.Length);
            int currIndex = result.StartIndex;
            for (int i = 0; i < array.Length; i++) {
                if (match(array[i]) == false) break;
                _tmpIndexes[currIndex++] = i;
            }
            result.OnePastLastIndex = currIndex;
            return result;
        }
        /// <summary>
        /// The int passed to match is the element's position in the array.
        /// </summary>
        public static ArrayTransform<T> TakeWhile<T>(this T[] array, Func<T, int, bool> match) {
            ArrayTransform<T> result = new ArrayTransform<T>(array, array.Length);
            int currIndex = result.StartIndex;
            for (int i = 0; i < array.Length; i++) {
                if (match(array[i], i) == false) break;
                _tmpIndexes[currIndex++] = i;
            }
            result.OnePastLastIndex = currIndex;
            return result;
        }
        /// <summary>
        /// Same prefix scan, with context0 handed to match on each call.
        /// </summary>
        public static ArrayTransform<T> TakeWhile<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match) {
            ArrayTransform<T> result = new ArrayTransform<T>(array, array.Length);
            int currIndex = result.StartIndex;
            for (int i = 0; i < array.Length; i++) {
                if (match(context0, array[i]) == false) break;
                _tmpIndexes[currIndex++] = i;
            }
            result.OnePastLastIndex = currIndex;
            return result;
        }
        public static ArrayTransform<T> TakeWhile<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match) {
            ArrayTransform<T> result = new ArrayTransform<T>(array, array.Length);
            int currIndex = result.StartIndex;
            for (int i = 0; i < array.Length; i++) {
                if (match(context0, array[i], i) == false) break;
                _tmpIndexes[currIndex++] = i;
            }
            result.OnePastLastIndex = currIndex;
            return result;
        }
        /// <summary>
        /// Same prefix scan, with two context values handed to match.
        /// </summary>
        public static ArrayTransform<T> TakeWhile<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
            ArrayTransform<T> result = new ArrayTransform<T>(array, array.Length);
            int currIndex = result.StartIndex;
            for (int i = 0; i < array.Length; i++) {
                if (match(context0, context1, array[i]) == false) break;
                _tmpIndexes[currIndex++] = i;
            }
            result.OnePastLastIndex = currIndex;
            return result;
        }
        public static ArrayTransform<T> TakeWhile<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
            ArrayTransform<T> result = new ArrayTransform<T>(array, array.Length);
            int currIndex = result.StartIndex;
            for (int i = 0; i < array.Length; i++) {
                if (match(context0, context1, array[i], i) == false) break;
                _tmpIndexes[currIndex++] = i;
            }
            result.OnePastLastIndex = currIndex;
            return result;
        }
        /// <summary>
        /// Same prefix scan, with three context values handed to match.
        /// </summary>
        public static ArrayTransform<T> TakeWhile<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
            ArrayTransform<T> result = new ArrayTransform<T>(array, array.Length);
            int currIndex = result.StartIndex;
            for (int i = 0; i < array.Length; i++) {
                if (match(context0, context1, context2, array[i]) == false) break;
                _tmpIndexes[currIndex++] = i;
            }
            result.OnePastLastIndex = currIndex;
            return result;
        }
        /// <summary>
        /// Walks the transform's entries in their current order. At the first element that fails,
        /// OnePastLastIndex is set to that slot. If every element matches, the range is left
        /// unchanged.
        /// </summary>
        public static ArrayTransform<T> TakeWhile<T>(this ArrayTransform<T> transform, Func<T, bool> match) {
            T[] array = transform.Data;
            int currIndex = transform.StartIndex;
            while (currIndex < transform.OnePastLastIndex) {
                var index = _tmpIndexes[currIndex];
                if (match(array[index]) == false) {
                    transform.OnePastLastIndex = currIndex;
                    break;
                }
                currIndex++;
            }

            return transform;
        }
        /// <summary>
        /// The int passed to match is the Data index stored in the buffer, not the element's place
        /// in the view. After Reverse of a three-element array, the first element visited receives
        /// 2.
        /// </summary>
        public static ArrayTransform<T> TakeWhile<T>(this ArrayTransform<T> transform, Func<T, int, bool> match) {
            T[] array = transform.Data;
            int currIndex = transform.StartIndex;
            while (currIndex < transform.OnePastLastIndex) {
                var index = _tmpIndexes[currIndex];
                if (match(array[index], index) == false) {
                    transform.OnePastLastIndex = currIndex;
                    break;
                }
                currIndex++;
            }

            return transform;
        }
        /// <summary>
        /// Same cut at the first failure, with context0 handed to match.
        /// </summary>
        public static ArrayTransform<T> TakeWhile<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match) {
            T[] array = transform.Data;
            int currIndex = transform.StartIndex;
            while (currIndex < transform.OnePastLastIndex) {
                var index = _tmpIndexes[currIndex];
                if (match(context0, array[index]) == false) {
                    transform.OnePastLastIndex = currIndex;
                    break;
                }
                currIndex++;
            }

            return transform;
        }
        public static ArrayTransform<T> TakeWhile<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match) {
            T[] array = transform.Data;
            int currIndex = transform.StartIndex;
            while (currIndex < transform.OnePastLastIndex) {
                var index = _tmpIndexes[currIndex];
                if (match(context0, array[index], index) == false) {
                    transform.OnePastLastIndex = currIndex;
                    break;
                }
                currIndex++;
            }

            return transform;
        }
        /// <summary>
        /// Same cut at the first failure, with two context values; the int overload below again
        /// passes the Data index.
        /// </summary>
        public static ArrayTransform<T> TakeWhile<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
            T[] array = transform.Data;
            int currIndex = transform.StartIndex;
            while (currIndex < transform.OnePastLastIndex) {
                var index = _tmpIndexes[currIndex];
                if (match(context0, context1, array[index]) == false) {
                    transform.OnePastLastIndex = currIndex;
                    break;
                }
                currIndex++;
            }

            return transform;
        }
        public static ArrayTransform<T> TakeWhile<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
            T[] array = transform.Data;
            int currIndex = transform.StartIndex;
            while (currIndex < transform.OnePastLastIndex) {
                var index = _tmpIndexes[currIndex];
                if (match(context0, context1, array[index], index) == false) {
                    transform.OnePastLastIndex = currIndex;
                    break;
                }
                currIndex++;
            }

            return transform;
        }
        /// <summary>
        /// Same cut at the first failure, with three context values handed to match.
        /// </summary>
        public static ArrayTransform<T> TakeWhile<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
            T[] array = transform.Data;
            int currIndex = transform.StartIndex;
            while (currIndex < transform.OnePastLastIndex) {
                var index = _tmpIndexes[currIndex];
                if (match(context0, context1, context2, array[index]) == false) {
                    transform.OnePastLastIndex = currIndex;
                    break;
                }
                currIndex++;
            }

            return transform;
        }

        public static ArrayTransform<T> Skip<T>(this T[] array, int startIndex) {
            // Clamping keeps the count between 0 and the array length. With five elements, Skip(2)
            // writes 2, 3, 4, Skip(-1) keeps all five and Skip(9) gives an empty view.
            startIndex = Clamp(startIndex, 0, array.Length);
            int length = array.Length - startIndex;
            int index = startIndex;
            ArrayTransform<T> result = new ArrayTransform<T>(array, length);
            for (int i = result.StartIndex; i < result.OnePastLastIndex; i++) {
                _tmpIndexes[i] = index++;
            }

            return result;
        }
        /// <summary>
        /// Only StartIndex moves forward, by the clamped amount, so Skip(count + 3) leaves an empty
        /// range and a negative value skips nothing.
        /// </summary>
        public static ArrayTransform<T> Skip<T>(this ArrayTransform<T> transform, int startIndex) {
            int count = transform.GetCount();
            startIndex = Clamp(startIndex, 0, count);

            transform.StartIndex = transform.StartIndex + startIndex;
            return transform;
        }

        public static ArrayTransform<T> SkipWhile<T>(this T[] array, Func<T, bool> match) {
            // Counts the leading matches first, so the transform can be created with exactly the
            // remaining length.
            int i = 0;
            while (i < array.Length && match(array[i])) i++;
            // When every element matches, i equals array.Length and the view is empty.
            var result = new ArrayTransform<T>(array, array.Length - i);

            int resultCurrIndex = result.StartIndex;
            while ( resultCurrIndex < result.OnePastLastIndex) {
                // Continues from the first non-matching index. Example: [1, 1, 3, 1] with an
                // equals-one test gives i = 2, so the indices 2 and 3 are written and the trailing
                // 1 is kept.
                _tmpIndexes[resultCurrIndex++] = i++;
            }
            return result;
        }
        /// <summary>
        /// The int passed to match is the element's position in the array.
        /// </summary>
        public static ArrayTransform<T> SkipWhile<T>(this T[] array, Func<T, int, bool> match) {
            int i = 0;
            while (i < array.Length && match(array[i], i)) i++;
            var result = new ArrayTransform<T>(array, array.Length - i);

            int resultCurrIndex = result.StartIndex;
            while (resultCurrIndex < result.OnePastLastIndex) {
                _tmpIndexes[resultCurrIndex++] = i++;
            }
            return result;
        }
        /// <summary>
        /// Same leading scan, with context0 handed to match.
        /// </summary>
        public static ArrayTransform<T> SkipWhile<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match) {
            int i = 0;
            while (i < array.Length && match(context0, array[i])) i++;
            var result = new ArrayTransform<T>(array, array.Length - i);

            int resultCurrIndex = result.StartIndex;
            while (resultCurrIndex < result.OnePastLastIndex) {
                _tmpIndexes[resultCurrIndex++] = i++;
            }
            return result;
        }
        public static ArrayTransform<T> SkipWhile<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match) {
            int i = 0;
            while (i < array.Length && match(context0, array[i], i)) i++;
            var result = new ArrayTransform<T>(array, array.Length - i);

            int resultCurrIndex = result.StartIndex;
            while (resultCurrIndex < result.OnePastLastIndex) {
                _tmpIndexes[resultCurrIndex++] = i++;
            }
            return result;
        }
        /// <summary>
        /// Same leading scan, with two context values handed to match.
        /// </summary>
        public static ArrayTransform<T> SkipWhile<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
            int i = 0;
            while (i < array.Length && match(context0, context1, array[i])) i++;
            var result = new ArrayTransform<T>(array, array.Length - i);

            int resultCurrIndex = result.StartIndex;
            while (resultCurrIndex < result.OnePastLastIndex) {
                _tmpIndexes[resultCurrIndex++] = i++;
            }
            return result;
        }
        public static ArrayTransform<T> SkipWhile<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
            int i = 0;
            while (i < array.Length && match(context0, context1, array[i], i)) i++;
            var result = new ArrayTransform<T>(array, array.Length - i);

            int resultCurrIndex = result.StartIndex;
            while (resultCurrIndex < result.OnePastLastIndex) {
                _tmpIndexes[resultCurrIndex++] = i++;
            }
            return result;
        }
        /// <summary>
        /// Same leading scan, with three context values handed to match.
        /// </summary>
        public static ArrayTransform<T> SkipWhile<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
            int i = 0;
            while (i < array.Length && match(context0, context1, context2, array[i])) i++;
            var result = new ArrayTransform<T>(array, array.Length - i);

            int resultCurrIndex = result.StartIndex;
            while (resultCurrIndex < result.OnePastLastIndex) {
                _tmpIndexes[resultCurrIndex++] = i++;
            }
            return result;
        }
        public static ArrayTransform<T> SkipWhile<T>(this ArrayTransform<T> transform, Func<T, bool> match) {
            // The count is read once, so the loop bound is StartIndex + count. The scan stops at
            // the first non-match or at the end, and StartIndex moves to that slot.
            int count = transform.GetCount();
            int i = transform.StartIndex;

            while (i < transform.StartIndex + count && match(transform.Data[_tmpIndexes[i]])) i++;

            transform.StartIndex = i;
            return transform;
        }
        /// <summary>
        /// The int passed to match is the Data index _tmpIndexes[i], not the element's place in the
        /// view.
        /// </summary>
        public static ArrayTransform<T> SkipWhile<T>(this ArrayTransform<T> transform, Func<T, int, bool> match) {
            int count = transform.GetCount();
            int i = transform.StartIndex;

            while (i < transform.StartIndex + count && match(transform.Data[_tmpIndexes[i]], _tmpIndexes[i])) i++;

            transform.StartIndex = i;
            return transform;
        }
        /// <summary>
        /// Same forward scan, with context0 handed to match.
        /// </summary>
        public static ArrayTransform<T> SkipWhile<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match) {
            int count = transform.GetCount();
            int i = transform.StartIndex;

            while (i < transform.StartIndex + count && match(context0, transform.Data[_tmpIndexes[i]])) i++;

            transform.StartIndex = i;
            return transform;
        }
        public static ArrayTransform<T> SkipWhile<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match) {
            int count = transform.GetCount();
            int i = transform.StartIndex;

            while (i < transform.StartIndex + count && match(context0, transform.Data[_tmpIndexes[i]], _tmpIndexes[i])) i++;
            transform.StartIndex = i;
            return transform;
        }
        /// <summary>
        /// Same forward scan, with two context values handed to match.
        /// </summary>
        public static ArrayTransform<T> SkipWhile<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
            int count = transform.GetCount();
            int i = transform.StartIndex;

            while (i < transform.StartIndex + count && match(context0, context1, transform.Data[_tmpIndexes[i]])) i++;
            transform.StartIndex = i;
            return transform;
        }
        public static ArrayTransform<T> SkipWhile<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
            int count = transform.GetCount();
            int i = transform.StartIndex;

            while (i < transform.StartIndex + count && match(context0, context1, transform.Data[_tmpIndexes[i]], _tmpIndexes[i])) i++;
            transform.StartIndex = i;
            return transform;
        }
        /// <summary>
        /// Same forward scan, with three context values handed to match.
        /// </summary>
        public static ArrayTransform<T> SkipWhile<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
            int count = transform.GetCount();
            int i = transform.StartIndex;

            while (i < transform.StartIndex + count && match(context0, context1, context2, transform.Data[_tmpIndexes[i]])) i++;
            transform.StartIndex = i;
            return transform;
        }

        public static ArrayTransform<T> Reverse<T>(this T[] array) {
            // Writes indices from the last one down, so a four-element array becomes 3, 2, 1, 0.
            int index = array.Length - 1;
            var result = new ArrayTransform<T>(array, array.Length);

            for (int i = result.StartIndex; i < result.OnePastLastIndex; i++) {
                _tmpIndexes[i] = index--;
            }
            return result;
        }
        public static ArrayTransform<T> Reverse<T>(this ArrayTransform<T> transform) {
            // Reverses the entries in place by swapping the ends inward. With an odd count the
            // middle slot is swapped with itself, which leaves it unchanged.
            int from = transform.StartIndex;
            int to = transform.OnePastLastIndex - 1;

            while (from <= to) {
                int tmp = _tmpIndexes[from];
                _tmpIndexes[from] = _tmpIndexes[to];
                _tmpIndexes[to] = tmp;

                from++;
                to--;
            }
            return transform;
        }

        public static ArrayTransform<T> TryRemoveAt<T>(this T[] array, int removeIndex) {
            // removeIndex is an array index. Every other index is copied in order, and
            // OnePastLastIndex is then cut to the count written. Example: three elements and
            // removeIndex 1 give 0, 2. An out-of-range removeIndex removes nothing and keeps the
            // full length.
            var result = new ArrayTransform<T>(array, array.Length);
            int resultCurrIndex = result.StartIndex;
            for (int i = 0; i < array.Length; i++) {
                if (i != removeIndex)
                    _tmpIndexes[resultCurrIndex++] = i; 
            }
            result.OnePastLastIndex = resultCurrIndex; 
            return result;
        }
        public static ArrayTransform<T> TryRemoveAt<T>(this ArrayTransform<T> transform, int removeIndex) {
            // removeIndex counts from the start of the view (0 is the first entry), not from the
            // start of Data.
            int count = transform.GetCount();
            int currIndex = transform.StartIndex;

            // Compacts in place: the write slot currIndex is never past the read slot StartIndex +
            // i, so no entry is overwritten before it is read.
            for (int i = 0; i < count; i++) {
                if(i != removeIndex) 
                    _tmpIndexes[currIndex++] = _tmpIndexes[transform.StartIndex + i];
            }
            // The range shrinks by one only when removeIndex was within 0..count-1.
            transform.OnePastLastIndex = currIndex;
            return transform;
        }

        public static ArrayTransform<int> Range(int start, int length) {
            // The values live in a borrowed int array at BorrowStartIndex. The indices stored in
            // the buffer are positions in that array, starting at BorrowStartIndex.
            ArrayTransform<int> result = ArrayTransform<int>.BorrowIntArray(length);
            for (int i = 0; i < length; i++) {
                // For example, Range(5, 3) at BorrowStartIndex 4 writes the values 5, 6, 7 and the
                // indices 4, 5, 6.
                result.Data[result.BorrowStartIndex + i] = start + i;
                _tmpIndexes[result.StartIndex + i] = result.BorrowStartIndex + i;
            }
            return result;
        }
        public static ArrayTransform<T> Range<T>(this T[] array, int startIndex, int length) {
            // startIndex is clamped to the array, and length is capped at what remains. Example:
            // ten elements and Range(8, 5) give start 8 and length 2, so the indices 8 and 9 are
            // written.
            startIndex = Clamp(startIndex, 0, array.Length);
            length = Math.Min(length, array.Length - startIndex);
            int index = startIndex;

            ArrayTransform<T> result = new ArrayTransform<T>(array, length);
            for (int i = result.StartIndex; i < result.OnePastLastIndex; i++) {
                _tmpIndexes[i] = index++;
            }
            return result;
        }
        public static ArrayTransform<T> Range<T>(this ArrayTransform<T> transform, int startIndex, int length) {
            // Both bounds are relative to the current view. Example: six entries and Range(2, 3)
            // keep view entries 2, 3 and 4.
            int count = transform.GetCount();
            startIndex = Clamp(startIndex, 0, count);
            length = Math.Min(length, count - startIndex);

            transform.StartIndex = transform.StartIndex + startIndex;
            // Must come after the StartIndex update, because the new end is measured from the new
            // start.
            transform.OnePastLastIndex = transform.StartIndex + length;
            return transform;
        }

        /// <summary>
        /// Leaves an array that already has minCapacity elements unchanged. A null array gets
        /// exactly minCapacity. A shorter one is replaced by an array of the doubled capacity, and
        /// its old contents are copied only when preserveData is set.
        /// </summary>
        static void EnsureArraySize<T>(ref T[] array, int minCapacity, bool preserveData) {
            //if null create new array
            if (array == null) {
                array = new T[minCapacity];
            }
            // if size is not large enough
            else if (array.Length < minCapacity) {
                //lets find suitable size
                int newCapacity = GetDoubledCapacity(array.Length, minCapacity);
                T[] newArray = new T[newCapacity];
                // Without preserveData the replacement holds only default values.
                if (preserveData)
                    Array.Copy(array, newArray, array.Length);

                array = newArray;
            }
        }
        static void EnsureArraySize(ref Array array, int minCapacity, bool preserveData) {
            //if null create new array
            if (array == null) {
                array = new Array[minCapacity];
            }
            // if size is not large enough
            else if (array.Length < minCapacity) {
                //lets find suitable size
                int newCapacity = GetDoubledCapacity(array.Length, minCapacity);
                // Creates the replacement with the runtime element type of the existing array, so
                // it holds the same kind of elements as before.
                Array newArray = Array.CreateInstance(array.GetType().GetElementType(), newCapacity);
                if (preserveData)
                    Array.Copy(array, newArray, array.Length);

                array = newArray;
            }
        }
        /// <summary>
        /// Doubles current, caps the result at 2146435071 and raises it to minCapacity if still
        /// short. Example: current 10 and minCapacity 25 give 20, then 25. Current 0 always gives
        /// minCapacity.
        /// </summary>
        static int GetDoubledCapacity(int current, int minCapacity) {
            // In an unchecked context a large product wraps to a negative int, and the cast brings
            // it back as the true doubled value. Example: 1,500,000,000 * 2 wraps to
            // -1,294,967,296, becomes 3,000,000,000 as uint and is then capped.
            uint newCapacity = (uint)(current * 2);
            if (newCapacity > 2146435071u) newCapacity = 2146435071u;
            // The comparison widens both sides to long, so a minCapacity above the cap still wins.
            if (newCapacity < minCapacity) newCapacity = (uint)minCapacity;
            return (int)newCapacity;
        }
        static int Clamp(this int value, int min, int max) {
            // Example: Clamp(-3, 0, 5) gives 0, Clamp(7, 0, 5) gives 5 and Clamp(4, 0, 5) gives 4.
            return value <= min ? min : value > max ? max : value;
        }
        #region sorting algorithms
        /// <summary>
        /// Sorts buffer positions index..index + length - 1 by comparing keys[_tmpIndexes[x]]. Only
        /// the index entries move; keys is read but never written. Ranges with fewer than two
        /// entries return at once.
        /// </summary>
        public static void Sort<T>(T[] keys, int index, int length, Func<T, T, int> comparison) {
            if (length < 2)
                return;
            // The depth limit comes from keys.Length, not from the length of the range being
            // sorted.
            IntroSort(keys, index, index + length - 1, 2 * FloorLog2(keys.Length), comparison);
        }
        /// <summary>
        /// Each pass either finishes a small range, falls back to heapsort when the depth budget is
        /// used up, or partitions. It then recurses on the right side and loops on the left side,
        /// so only one side adds a stack frame.
        /// </summary>
        private static void IntroSort<T>(T[] keys, int lo, int hi, int depthLimit, Func<T, T, int> comparison) {
            while (hi > lo) {
                int partitionSize = hi - lo + 1;
                // Ranges of 16 entries or fewer skip partitioning.
                if (partitionSize <= 16) {
                    if (partitionSize == 1) {
                        return;
                    }
                    if (partitionSize == 2) {
                        SwapIfGreater(keys, comparison, lo, hi);
                        return;
                    }
                    if (partitionSize == 3) {
                        // The three compare-and-swap steps sort three entries. Example: keys 3, 1,
                        // 2 become 1, 3, 2 after the first step, stay the same after the second
                        // and become 1, 2, 3 after the third.
                        SwapIfGreater(keys, comparison, lo, hi - 1);
                        SwapIfGreater(keys, comparison, lo, hi);
                        SwapIfGreater(keys, comparison, hi - 1, hi);
                        return;
                    }
                    InsertionSort(keys, lo, hi, comparison);
                    return;
                }
                // When the depth budget runs out, heapsort bounds the remaining work on this
                // range.
                if (depthLimit == 0) {
                    Heapsort(keys, lo, hi, comparison);
                    return;
                }
                depthLimit--;
                int p = PickPivotAndPartition(keys, lo, hi, comparison);
                IntroSort(keys, p + 1, hi, depthLimit, comparison);
                // The pivot at p is already in its final place, so both sides exclude it.
                hi = p - 1;
            }
        }
        /// <summary>
        /// Swaps the two index entries when the key at a sorts after the key at b, so the smaller
        /// key ends up first. When a equals b, nothing is compared.
        /// </summary>
        static void SwapIfGreater<T>(T[] keys, Func<T, T, int> comparison, int a, int b) {
            if (a != b && comparison(keys[_tmpIndexes[a]], keys[_tmpIndexes[b]]) > 0) {
                int tmp = _tmpIndexes[a];
                _tmpIndexes[a] = _tmpIndexes[b];
                _tmpIndexes[b] = tmp;
            }
        }
        static void InsertionSort<T>(T[] keys, int lo, int hi, Func<T, T, int> comparison) {
            // Grows a sorted prefix from lo. The entry at i + 1 is held in ind because shifting
            // entries right overwrites its slot.
            for (int j, i = lo; i < hi; ++i) {
                int ind = _tmpIndexes[i + 1];
                T key = keys[ind];

                // The strict less-than stops at equal keys, so equal elements keep their order
                // within this pass.
                for (j = i; j >= lo && comparison(key, keys[_tmpIndexes[j]]) < 0; --j) {
                    _tmpIndexes[j + 1] = _tmpIndexes[j];
                }
                _tmpIndexes[j + 1] = ind;
            }
        }
        /// <summary>
        /// Uses a 1-based heap where heap node i lives at buffer slot lo + i - 1. It first builds a
        /// max-heap from n / 2 down to 1. Then, for each heap size i from n down to 2, it calls
        /// SwapIndexes on the root slot and the last heap slot and sifts the new root down within i
        /// - 1 nodes.
        /// </summary>
        static void Heapsort<T>(T[] keys, int lo, int hi, Func<T, T, int> comparison) {
            int n = hi - lo + 1;
            for (int i = n / 2; i >= 1; --i) {
                DownHeap(keys, i, n, lo, comparison);
            }
            for (int i = n; i > 1; i--) {
                SwapIndexes(lo, lo + i - 1);
                DownHeap(keys, 1, i - 1, lo, comparison);
            }
        }
        /// <summary>
        /// Sifts heap node i down within n nodes. The starting entry is held aside in index, larger
        /// children are moved up into the hole, and the held entry is written once where the sift
        /// stops.
        /// </summary>
        static void DownHeap<T>(T[] keys, int i, int n, int lo, Func<T, T, int> comparison) {
            int index = _tmpIndexes[lo + i - 1];
            T d = keys[index];
            while (i <= n / 2) {
                // Children of node i are 2i and 2i + 1. Example: with n = 5, node 2 has children 4
                // and 5, stored at slots lo + 3 and lo + 4.
                int child = 2 * i;
                // Moves to the right child when it exists and has the larger key.
                if (child < n && comparison(keys[_tmpIndexes[lo + child - 1]], keys[_tmpIndexes[lo + child]]) < 0) {
                    child++;
                }
                // The sift stops once the held key is not smaller than the larger child, which
                // keeps the max-heap order.
                if ((comparison(d, keys[_tmpIndexes[lo + child - 1]])) >= 0) {
                    break;
                }
                _tmpIndexes[lo + i - 1] = _tmpIndexes[lo + child - 1];
                i = child;
            }
            _tmpIndexes[lo + i - 1] = index;
        }
        #endregion
    }

}
