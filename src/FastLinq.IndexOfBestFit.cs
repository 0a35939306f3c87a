/*
 * Finds the position of the highest-scoring element in an array, a List or an ArrayTransform
 * range, using a caller-supplied delegate that returns a float score. Every overload runs the same
 * single forward scan. It keeps the best score seen so far, starting from float.MinValue, and the
 * index where that score occurred, starting at -1, and it replaces both only when a score is
 * strictly greater. Context arguments are passed unchanged to the delegate on each call, so the
 * delegate can use outside values without capturing them. The ArrayTransform overloads call Return
 * first, then walk an index table and report positions in the transform's Data array.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq {
    public static partial class FastLinq {

        /// <summary>
        /// Scores each element in index order, passing both context values, the element and its
        /// array index, and returns the winning index. It returns -1 when the array is empty or
        /// when no score beats float.MinValue. A null array throws NullReferenceException when
        /// Length is read.
        /// </summary>
        public static int IndexOfBestFit<C0, C1, T>(
            this T[] array,
            C0 context0, C1 context1,
            Func<C0, C1, T, int, float> fit
        ) {
            // Starting at the lowest finite float means any ordinary score wins on the first
            // element, but a score equal to float.MinValue, negative infinity or NaN never wins.
            // Example: scores [-3, 7, 7, 2] pick index 1, because the second 7 is not strictly
            // greater.
            float maxFit = float.MinValue;
            // Stays -1 when the loop never updates it, and that is the result callers must check
            // before indexing with it.
            int maxFitIndex = -1;

            for (int i = 0; i < array.Length; i++) {
                float fitResult = fit(context0, context1, array[i], i);
                // A strict comparison keeps the earliest of tied scores, and NaN compares false
                // against everything, so a NaN score is never chosen.
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = i;
                }
            }

            return maxFitIndex;
        }

        /// <summary>
        /// The delegate receives no index here, unlike the two-context array overload, so scoring
        /// that depends on position needs an overload that passes i.
        /// </summary>
        public static int IndexOfBestFit<C0, C1, C2, T>(
            this T[] array,
            C0 context0, C1 context1, C2 context2,
            Func<C0, C1, C2, T, float> fit
        ) {
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            for (int i = 0; i < array.Length; i++) {
                float fitResult = fit(context0, context1, context2, array[i]);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = i;
                }
            }

            return maxFitIndex;
        }

        /// <summary>
        /// List counterpart of the scan. It scores list[0] through list[Count - 1] in order and
        /// returns the first index holding the strictly highest score, or -1 for an empty list.
        /// Example: scores [1, NaN, 4] give index 2.
        /// </summary>
        public static int IndexOfBestFit<T>(
            this List<T> list,
            Func<T, float> fit
        ) {
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            for (int i = 0; i < list.Count; i++) {
                float fitResult = fit(list[i]);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = i;
                }
            }

            return maxFitIndex;
        }

        /// <summary>
        /// The delegate is also given the list position it is scoring, which is the same value
        /// returned for the winner.
        /// </summary>
        public static int IndexOfBestFit<T>(
            this List<T> list,
            Func<T, int, float> fit
        ) {
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            for (int i = 0; i < list.Count; i++) {
                float fitResult = fit(list[i], i);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = i;
                }
            }

            return maxFitIndex;
        }

        /// <summary>
        /// The context goes to the delegate as its first argument on every call, unchanged between
        /// calls.
        /// </summary>
        public static int IndexOfBestFit<C0, T>(
            this List<T> list,
            C0 context0,
            Func<C0, T, float> fit
        ) {
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            for (int i = 0; i < list.Count; i++) {
                float fitResult = fit(context0, list[i]);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = i;
                }
            }

            return maxFitIndex;
        }


        /// <summary>
        /// The delegate receives the context, the element and the list position, but the winner is
        /// decided only by the float score.
        /// </summary>
        public static int IndexOfBestFit<C0, T>(
            this List<T> list,
            C0 context0,
            Func<C0, T, int, float> fit
        ) {
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            for (int i = 0; i < list.Count; i++) {
                float fitResult = fit(context0, list[i], i);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = i;
                }
            }

            return maxFitIndex;
        }


        /// <summary>
        /// Two contexts and no position; as in every overload here, ties resolve to the earliest
        /// index.
        /// </summary>
        public static int IndexOfBestFit<C0, C1, T>(
            this List<T> list,
            C0 context0, C1 context1,
            Func<C0, C1, T, float> fit
        ) {
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            for (int i = 0; i < list.Count; i++) {
                float fitResult = fit(context0, context1, list[i]);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = i;
                }
            }

            return maxFitIndex;
        }


        /// <summary>
        /// Two contexts plus the list position; the delegate is called once per element in index
        /// order.
        /// </summary>
        public static int IndexOfBestFit<C0, C1, T>(
            this List<T> list,
            C0 context0, C1 context1,
            Func<C0, C1, T, int, float> fit
        ) {
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            for (int i = 0; i < list.Count; i++) {
                float fitResult = fit(context0, context1, list[i], i);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = i;
                }
            }

            return maxFitIndex;
        }

        /// <summary>
        /// Three contexts and no position; an empty list returns -1 without calling the delegate.
        /// </summary>
        public static int IndexOfBestFit<C0, C1, C2, T>(
            this List<T> list,
            C0 context0, C1 context1, C2 context2,
            Func<C0, C1, C2, T, float> fit
        ) {
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            for (int i = 0; i < list.Count; i++) {
                float fitResult = fit(context0, context1, context2, list[i]);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = i;
                }
            }

            return maxFitIndex;
        }



        /// <summary>
        /// Scans only the slots of the transform from StartIndex up to, but not including,
        /// OnePastLastIndex. Each slot is looked up in _tmpIndexes to get a position in Data. That
        /// Data position, not the slot number, is what gets scored and returned.
        /// </summary>
        public static int IndexOfBestFit<T>(
            this ArrayTransform<T> transform,
            Func<T, float> fit
        ) {
            // Return is called before Data, the bounds and _tmpIndexes are read, so those reads
            // see its effects; keep it first.
            transform.Return();
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            T[] array = transform.Data;

            // Example: StartIndex 2 and OnePastLastIndex 5 visit slots 2, 3 and 4. If _tmpIndexes
            // holds 9, 4, 7 there and Data[4] scores highest, the result is 4. Equal bounds give
            // an empty range and return -1.
            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int tmpIndex = _tmpIndexes[i];
                float fitResult = fit(array[tmpIndex]);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = tmpIndex;
                }
            }

            return maxFitIndex;
        }

        public static int IndexOfBestFit<T>(
            this ArrayTransform<T> transform,
            Func<T, int, float> fit
        ) {
            transform.Return();
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            T[] array = transform.Data;

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int tmpIndex = _tmpIndexes[i];
                // The delegate receives the Data position taken from _tmpIndexes, not the loop
                // counter, so the index it sees matches the one that can be returned.
                float fitResult = fit(array[tmpIndex], tmpIndex);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = tmpIndex;
                }
            }

            return maxFitIndex;
        }

        /// <summary>
        /// Context-taking transform variant with the same order: Return first, then a scan whose
        /// result is a Data position.
        /// </summary>
        public static int IndexOfBestFit<C0, T>(
            this ArrayTransform<T> transform,
            C0 context0,
            Func<C0, T, float> fit
        ) {
            transform.Return();
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            T[] array = transform.Data;

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int tmpIndex = _tmpIndexes[i];
                float fitResult = fit(context0, array[tmpIndex]);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = tmpIndex;
                }
            }

            return maxFitIndex;
        }


        /// <summary>
        /// The context, the element and the Data position all reach the delegate. Ties keep the
        /// first slot in the range, which need not be the smallest Data position.
        /// </summary>
        public static int IndexOfBestFit<C0, T>(
            this ArrayTransform<T> transform,
            C0 context0,
            Func<C0, T, int, float> fit
        ) {
            transform.Return();
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            T[] array = transform.Data;

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int tmpIndex = _tmpIndexes[i];
                float fitResult = fit(context0, array[tmpIndex], tmpIndex);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = tmpIndex;
                }
            }

            return maxFitIndex;
        }


        /// <summary>
        /// If two slots point to the same Data position, that element is scored twice; with a
        /// deterministic fit the second equal score cannot replace the first.
        /// </summary>
        public static int IndexOfBestFit<C0, C1, T>(
            this ArrayTransform<T> transform,
            C0 context0, C1 context1,
            Func<C0, C1, T, float> fit
        ) {
            transform.Return();
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            T[] array = transform.Data;

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int tmpIndex = _tmpIndexes[i];
                float fitResult = fit(context0, context1, array[tmpIndex]);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = tmpIndex;
                }
            }

            return maxFitIndex;
        }


        /// <summary>
        /// Two contexts plus the Data position read from _tmpIndexes for the current slot.
        /// </summary>
        public static int IndexOfBestFit<C0, C1, T>(
            this ArrayTransform<T> transform,
            C0 context0, C1 context1,
            Func<C0, C1, T, int, float> fit
        ) {
            transform.Return();
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            T[] array = transform.Data;

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int tmpIndex = _tmpIndexes[i];
                float fitResult = fit(context0, context1, array[tmpIndex], tmpIndex);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = tmpIndex;
                }
            }

            return maxFitIndex;
        }

        /// <summary>
        /// Three contexts and no position. Like every transform overload, it returns -1 when the
        /// range is empty or when no score exceeds float.MinValue.
        /// </summary>
        public static int IndexOfBestFit<C0, C1, C2, T>(
            this ArrayTransform<T> transform,
            C0 context0, C1 context1, C2 context2,
            Func<C0, C1, C2, T, float> fit
        ) {
            transform.Return();
            float maxFit = float.MinValue;
            int maxFitIndex = -1;

            T[] array = transform.Data;

            for (int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int tmpIndex = _tmpIndexes[i];
                float fitResult = fit(context0, context1, context2, array[tmpIndex]);
                if (fitResult > maxFit) {
                    maxFit = fitResult;
                    maxFitIndex = tmpIndex;
                }
            }

            return maxFitIndex;
        }


    }
}
