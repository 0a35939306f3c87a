/*
 * Finds the lone element of a List, an array or an ArrayTransform view, either by count alone or
 * among the items a predicate accepts, and returns the element, its position or a success flag.
 * Each predicate overload walks the items once, in order, and records the first match in
 * firstIndex. A second match counts as failure: the non-throwing forms reset firstIndex to -1 and
 * stop, while the throwing ArrayTransform forms raise InvalidOperationException at once.
 * ArrayTransform overloads first call Return() on the view, then read element positions through
 * the class's shared static _tmpIndexes table between StartIndex and OnePastLastIndex. Context
 * arguments are passed unchanged to every predicate call, ahead of the item.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq {
    public static partial class FastLinq {
        /// <summary>
        /// Reports through the bool whether exactly one list item satisfies match. On zero matches,
        /// or on two or more, it returns false and sets result to default(T), so a stored default
        /// value can still be told apart from failure.
        /// </summary>
        public static bool Single<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, bool> match, out T result) {
            // -1 means no match has been seen yet. After the loop it also means the match count
            // was not exactly one.
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(context0, context1, item)) {
                    // A second hit makes the answer ambiguous, so firstIndex is cleared and the
                    // scan stops, and match is never called on later items. Example: items 3, 5, 8
                    // with an odd-number test hit at 0 and at 1, and the method returns false
                    // without testing 8.
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            // firstIndex is a list position here, so result is read straight from the list.
            if(firstIndex != -1) {
                result = list[firstIndex];
                return true;
            } else {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Same rule as the overload above, except that match also receives the item's list
        /// position, counted from 0.
        /// </summary>
        public static bool Single<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match, out T result) {
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(context0, context1, item, i)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1) {
                result = list[firstIndex];
                return true;
            } else {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Three-context form of the bool-returning list search. The contexts reach match in the
        /// order context0, context1, context2, followed by the item.
        /// </summary>
        public static bool Single<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match, out T result) {
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(context0, context1, context2, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1) {
                result = list[firstIndex];
                return true;
            } else {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Only the length decides the result. A one-element array yields its element; an empty or
        /// longer array yields default(T) without throwing, so a stored default cannot be told
        /// apart from the absence of a single element.
        /// </summary>
        public static T SingleOrDefault<T>(this T[] array) {
            if(array.Length == 1)
                return array[0];
            else
                return default(T);
        }

        /// <summary>
        /// List counterpart of the count-only array form. A list of two or more items gives
        /// default(T), not an exception.
        /// </summary>
        public static T SingleOrDefault<T>(this List<T> list) {
            if(list.Count == 1)
                return list[0];
            else
                return default(T);
        }

        /// <summary>
        /// Returns the one array element that match accepts, or default(T) otherwise. An empty
        /// array returns default(T) without ever calling match.
        /// </summary>
        public static T SingleOrDefault<T>(this T[] array, Func<T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(item)) {
                    // The second hit is treated like no hit at all, so both cases return
                    // default(T), and the remaining elements are skipped.
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return array[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Index-aware array form. The int handed to match is the element's array position, so the
        /// predicate can filter on position as well as value.
        /// </summary>
        public static T SingleOrDefault<T>(this T[] array, Func<T, int, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(item, i)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return array[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Same single-match rule, with one context value placed before the item in each predicate
        /// call.
        /// </summary>
        public static T SingleOrDefault<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(context0, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return array[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// match receives context0, the item and then its array index; a second accepted element
        /// still ends the scan with default(T).
        /// </summary>
        public static T SingleOrDefault<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(context0, item, i)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return array[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Two-context array search. It returns default(T) on zero matches or as soon as a second
        /// element is accepted.
        /// </summary>
        public static T SingleOrDefault<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(context0, context1, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return array[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Both contexts and the array index are passed to match on every call, in that order, with
        /// the item between them and the index.
        /// </summary>
        public static T SingleOrDefault<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(context0, context1, item, i)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return array[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Three-context array form of the single-match search, with the same default(T) result for
        /// none or many.
        /// </summary>
        public static T SingleOrDefault<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(context0, context1, context2, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return array[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Returns default(T) unless exactly one list element satisfies match; for reference types
        /// that default is null.
        /// </summary>
        public static T SingleOrDefault<T>(this List<T> list, Func<T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            // firstIndex holds a list position, so it indexes the list directly.
            if(firstIndex != -1)
                return list[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// match gets the list position as its second argument. With items a, b, c and the
        /// predicate "index == 1", the result is b.
        /// </summary>
        public static T SingleOrDefault<T>(this List<T> list, Func<T, int, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(item, i)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return list[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// One-context list search. The same context0 value is passed on every call.
        /// </summary>
        public static T SingleOrDefault<C0, T>(this List<T> list, C0 context0, Func<C0, T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(context0, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return list[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Context plus position form for lists: match receives context0, the item, and i.
        /// </summary>
        public static T SingleOrDefault<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(context0, item, i)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return list[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Two-context list search, stopping at the second accepted item.
        /// </summary>
        public static T SingleOrDefault<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(context0, context1, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return list[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Two contexts plus the list position are passed to match. The result is default(T) unless
        /// exactly one position is accepted.
        /// </summary>
        public static T SingleOrDefault<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(context0, context1, item, i)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return list[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Three-context list form, ending the same way as the others.
        /// </summary>
        public static T SingleOrDefault<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(context0, context1, context2, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = i;
                    }
                }
            }
            if(firstIndex != -1)
                return list[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Throwing form without a predicate. After Return(), GetCount() must be exactly 1, and the
        /// element is found by mapping the first range slot, _tmpIndexes[StartIndex], into Data.
        /// </summary>
        public static T Single<T>(this ArrayTransform<T> transform) {
            // Return() runs before any use of the view's range or of the index table, here and in
            // every other ArrayTransform overload in this file.
            transform.Return();
            if(transform.GetCount() == 1)
                return transform.Data[_tmpIndexes[transform.StartIndex]];
            else
                throw new InvalidOperationException("More or less than one element");
        }

        /// <summary>
        /// Throws when the view holds no match or more than one. Unlike the non-throwing forms, a
        /// second match raises at once instead of breaking out of the loop.
        /// </summary>
        public static T Single<T>(this ArrayTransform<T> transform, Func<T, bool> match) {
            transform.Return();
            int firstIndex = -1;
            // Walks range slots from StartIndex up to but not including OnePastLastIndex. Each
            // slot holds an index into Data, so elements are visited in slot order, not Data
            // order.
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(item)) {
                    if(firstIndex != -1)
                        throw new InvalidOperationException("more than one matches");
                    else {        
                        // Stores the Data index rather than the slot number i, so the return below
                        // reads Data without another _tmpIndexes lookup.
                        firstIndex = index;
                    }
                }
            }
            // Reached only with at most one match, so -1 here can only mean that nothing matched.
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                throw new InvalidOperationException("No element matches");
        }

        /// <summary>
        /// match receives the Data index, not the position inside the view. Example: StartIndex 2,
        /// OnePastLastIndex 4, _tmpIndexes[2] = 7 and _tmpIndexes[3] = 1 give the calls
        /// match(Data[7], 7) and then match(Data[1], 1).
        /// </summary>
        public static T Single<T>(this ArrayTransform<T> transform, Func<T, int, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(item, index)) {
                    if(firstIndex != -1)
                        throw new InvalidOperationException("more than one matches");
                    else {        
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                throw new InvalidOperationException("No element matches");
        }

        /// <summary>
        /// One-context throwing search over the view. Its two messages tell a duplicate match from
        /// no match.
        /// </summary>
        public static T Single<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, item)) {
                    if(firstIndex != -1)
                        throw new InvalidOperationException("more than one matches");
                    else {        
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                throw new InvalidOperationException("No element matches");
        }

        /// <summary>
        /// match receives context0, the item and its Data index taken from _tmpIndexes.
        /// </summary>
        public static T Single<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, item, index)) {
                    if(firstIndex != -1)
                        throw new InvalidOperationException("more than one matches");
                    else {        
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                throw new InvalidOperationException("No element matches");
        }

        /// <summary>
        /// Two-context throwing form. An empty range throws "No element matches" without ever
        /// calling match.
        /// </summary>
        public static T Single<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, context1, item)) {
                    if(firstIndex != -1)
                        throw new InvalidOperationException("more than one matches");
                    else {        
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                throw new InvalidOperationException("No element matches");
        }

        /// <summary>
        /// Two contexts and the Data index reach match; the second hit throws before later slots
        /// are tested.
        /// </summary>
        public static T Single<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, context1, item, index)) {
                    if(firstIndex != -1)
                        throw new InvalidOperationException("more than one matches");
                    else {        
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                throw new InvalidOperationException("No element matches");
        }

        /// <summary>
        /// Three-context throwing search over the view.
        /// </summary>
        public static T Single<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, context1, context2, item)) {
                    if(firstIndex != -1)
                        throw new InvalidOperationException("more than one matches");
                    else {        
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                throw new InvalidOperationException("No element matches");
        }

        /// <summary>
        /// Non-throwing counterpart of the count-only Single. It returns true with the element only
        /// when GetCount() is 1, and false with default(T) otherwise.
        /// </summary>
        public static bool Single<T>(this ArrayTransform<T> transform, out T result) {
            transform.Return();
            if(transform.GetCount() == 1) {
                result = transform.Data[_tmpIndexes[transform.StartIndex]];
                return true;
            } else {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Bool form of the predicate search over the view. Two matches give false after the loop
        /// breaks, and later slots are not tested.
        /// </summary>
        public static bool Single<T>(this ArrayTransform<T> transform, Func<T, bool> match, out T result) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(item)) {
                    // A second hit clears firstIndex so that the check below reports failure
                    // rather than the first match.
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            // firstIndex is a Data index here, so no _tmpIndexes lookup is needed.
            if(firstIndex != -1) {
                result = transform.Data[firstIndex];
                return true;
            } else {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Index-aware bool form. As in the throwing variant, the int passed to match is the Data
        /// index read from _tmpIndexes.
        /// </summary>
        public static bool Single<T>(this ArrayTransform<T> transform, Func<T, int, bool> match, out T result) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(item, index)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1) {
                result = transform.Data[firstIndex];
                return true;
            } else {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// One-context bool search over the view.
        /// </summary>
        public static bool Single<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match, out T result) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1) {
                result = transform.Data[firstIndex];
                return true;
            } else {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// match receives context0, the item and its Data index; the result is false unless exactly
        /// one slot is accepted.
        /// </summary>
        public static bool Single<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match, out T result) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, item, index)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1) {
                result = transform.Data[firstIndex];
                return true;
            } else {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Two-context bool form over the view.
        /// </summary>
        public static bool Single<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match, out T result) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, context1, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1) {
                result = transform.Data[firstIndex];
                return true;
            } else {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Two contexts plus the Data index are handed to match on each slot.
        /// </summary>
        public static bool Single<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match, out T result) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, context1, item, index)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1) {
                result = transform.Data[firstIndex];
                return true;
            } else {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Three-context bool form. result is always assigned, as an out parameter requires.
        /// </summary>
        public static bool Single<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match, out T result) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, context1, context2, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1) {
                result = transform.Data[firstIndex];
                return true;
            } else {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Count-based SingleOrDefault over the view. Any GetCount() other than 1 gives default(T).
        /// </summary>
        public static T SingleOrDefault<T>(this ArrayTransform<T> transform) {
            transform.Return();
            // With a count of 1 the lone element sits at slot StartIndex, mapped through
            // _tmpIndexes into Data.
            if(transform.GetCount() == 1)
                return transform.Data[_tmpIndexes[transform.StartIndex]];
            else
                return default(T);
        }

        /// <summary>
        /// Predicate SingleOrDefault over the view. No match and several matches both return
        /// default(T).
        /// </summary>
        public static T SingleOrDefault<T>(this ArrayTransform<T> transform, Func<T, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// The int passed to match is the Data index, not the offset from StartIndex.
        /// </summary>
        public static T SingleOrDefault<T>(this ArrayTransform<T> transform, Func<T, int, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(item, index)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// One-context SingleOrDefault over the view.
        /// </summary>
        public static T SingleOrDefault<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// match receives context0, the item and its Data index.
        /// </summary>
        public static T SingleOrDefault<C0, T>(this ArrayTransform<T> transform, C0 context0, Func<C0, T, int, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, item, index)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Two-context SingleOrDefault over the view, ending the scan at the second hit.
        /// </summary>
        public static T SingleOrDefault<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, context1, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Two contexts plus the Data index reach match on every slot visited.
        /// </summary>
        public static T SingleOrDefault<C0, C1, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, context1, item, index)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Three-context SingleOrDefault over the view. An empty range returns default(T) without
        /// calling match.
        /// </summary>
        public static T SingleOrDefault<C0, C1, C2, T>(this ArrayTransform<T> transform, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
            transform.Return();
            int firstIndex = -1;
            for(int i = transform.StartIndex; i < transform.OnePastLastIndex; i++) {
                int index = _tmpIndexes[i];
                T item = transform.Data[index];
                if(match(context0, context1, context2, item)) {
                    if(firstIndex != -1) {
                        firstIndex = -1;
                        break;
                    } else {
                        firstIndex = index;
                    }
                }
            }
            if(firstIndex != -1)
                return transform.Data[firstIndex];
            else
                return default(T);
        }

        /// <summary>
        /// Returns the position of the only matching array element, or -1 when none or several
        /// match, so -1 covers both failures.
        /// </summary>
        public static int SingleIndexOf<T>(this T[] array, Func<T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(item)) {
                    // Returns at once on the second hit, so firstIndex needs no reset here.
                    // Example: flags false, true, true return -1 after testing index 2.
                    if(firstIndex != -1)
                        return -1;
                    firstIndex = i;
                }
            }
            // Either -1, meaning no hit, or the one position recorded.
            return firstIndex;
        }

        /// <summary>
        /// Index-aware form: match receives the array position it would report.
        /// </summary>
        public static int SingleIndexOf<T>(this T[] array, Func<T, int, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(item, i)) {
                    if(firstIndex != -1)
                        return -1;
                    firstIndex = i;
                }
            }
            return firstIndex;
        }

        /// <summary>
        /// One-context SingleIndexOf for arrays.
        /// </summary>
        public static int SingleIndexOf<C0, T>(this T[] array, C0 context0, Func<C0, T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(context0, item)) {
                    if(firstIndex != -1)
                        return -1;
                    firstIndex = i;
                }
            }
            return firstIndex;
        }

        /// <summary>
        /// context0, the item and its position are passed to match.
        /// </summary>
        public static int SingleIndexOf<C0, T>(this T[] array, C0 context0, Func<C0, T, int, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(context0, item, i)) {
                    if(firstIndex != -1)
                        return -1;
                    firstIndex = i;
                }
            }
            return firstIndex;
        }

        /// <summary>
        /// Two-context SingleIndexOf for arrays.
        /// </summary>
        public static int SingleIndexOf<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(context0, context1, item)) {
                    if(firstIndex != -1)
                        return -1;
                    firstIndex = i;
                }
            }
            return firstIndex;
        }

        /// <summary>
        /// Two contexts plus the position are passed to match; the result is -1 on zero hits or on
        /// a second hit.
        /// </summary>
        public static int SingleIndexOf<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(context0, context1, item, i)) {
                    if(firstIndex != -1)
                        return -1;
                    firstIndex = i;
                }
            }
            return firstIndex;
        }

        /// <summary>
        /// Three-context SingleIndexOf for arrays.
        /// </summary>
        public static int SingleIndexOf<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < array.Length; i++) {
                T item = array[i];
                if(match(context0, context1, context2, item)) {
                    if(firstIndex != -1)
                        return -1;
                    firstIndex = i;
                }
            }
            return firstIndex;
        }

        /// <summary>
        /// List form: returns the list position of the one match, or -1.
        /// </summary>
        public static int SingleIndexOf<T>(this List<T> list, Func<T, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(item)) {
                    if(firstIndex != -1)
                        return -1;
                    firstIndex = i;
                }
            }
            return firstIndex;
        }

        /// <summary>
        /// Position-aware list form. Example: items x, y, z with the predicate "index &gt; 0" hit
        /// at 1 and 2, so the method returns -1.
        /// </summary>
        public static int SingleIndexOf<T>(this List<T> list, Func<T, int, bool> match) {
            int firstIndex = -1;
            for(int i = 0; i < list.Count; i++) {
                T item = list[i];
                if(match(item, i)) {
                    if(firstIndex != -1)
                        return -1;
                    firstIndex = i;
                }
            }
            return firstIndex;
        }
    }
}
