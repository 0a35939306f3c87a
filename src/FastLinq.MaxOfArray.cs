/*
 * Computes the largest value a selector returns over the elements of an array or a List<T>. The
 * overloads differ in result type, in whether the selector also receives the element's index, and
 * in how many context arguments (up to three) are passed through to it. Each overload walks the
 * collection once by index from position 0, calls the selector on each element, and keeps a
 * running maximum that only a strictly greater value replaces. The running maximum starts from a
 * seed: 0 for uint, ulong, char, byte and ushort, and the type's MinValue for long, float, double,
 * decimal, sbyte and short. An empty collection is not an error; the seed comes back unchanged and
 * the selector is never called.
 */
using System;
using System.Collections.Generic;

namespace TalraDor.Linq
{
	public static partial class FastLinq
	{
		/// <summary>
		/// context0 is handed unchanged to every selector call, so the selector can read outside
		/// state through its first parameter. The selector runs exactly once per element, in index
		/// order.
		/// </summary>
		public static uint Max<C0, T>(this T[] array, C0 context0, Func<C0, T, uint> select)
		{
			// Seeding with 0 uses the smallest uint, so the seed never hides a real value. An
			// empty array and an array whose selected values are all 0 both return 0, and the
			// result alone cannot tell them apart.
			uint max = default( uint );	int i = 0; uint current;
			// Length is read on each pass. A null array throws NullReferenceException here before
			// the selector is ever called. An empty array skips the loop, so a null selector goes
			// unnoticed in that case.
			while( i < array.Length )
			{
				// Any exception from the selector leaves the method at once, and no partial
				// maximum is returned.
				current = select( context0, array[i] );
				// The comparison is strict, so an equal value leaves max as it is. Trace with
				// selected values 3, 7, 5: max goes from 0 to 3, then to 7, and 5 is not greater,
				// so 7 is returned.
				if( current > max ) max = current;
				i++;
			}
			// Only the value itself is returned; the element or index that produced it is not
			// reported.
			return max;
		}

		/// <summary>
		/// The int passed to the selector is i, the same zero-based position used to read the
		/// element, so the first element sees 0 and the last sees array.Length - 1.
		/// </summary>
		public static uint Max<C0, T>(this T[] array, C0 context0, Func<C0, T, int, uint> select)
		{
			uint max = default( uint );	int i = 0; uint current;
			while( i < array.Length )
			{
				current = select( context0, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// Both contexts are passed in declaration order ahead of the element; this method never
		/// reads or changes them itself.
		/// </summary>
		public static uint Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, uint> select)
		{
			uint max = default( uint );	int i = 0; uint current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// Combines two context arguments with the element's index, which comes last in the
		/// selector's parameter list.
		/// </summary>
		public static uint Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, uint> select)
		{
			uint max = default( uint );	int i = 0; uint current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// Three contexts and the element go to the selector; this arity has no index parameter.
		/// </summary>
		public static uint Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, uint> select)
		{
			uint max = default( uint );	int i = 0; uint current;
			while( i < array.Length )
			{
				current = select( context0, context1, context2, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// For long the seed is Int64.MinValue rather than 0, so an array whose selected values are
		/// all negative still returns the largest of them: with -9 and -4 the result is -4.
		/// </summary>
		public static long Max<T>(this T[] array, Func<T, long> select)
		{
			// Every long is at least Int64.MinValue, so a non-empty array always ends with one of
			// its selected values. An empty one returns Int64.MinValue, the same as an array whose
			// only value is Int64.MinValue.
			long max = Int64.MinValue;	int i = 0; long current;
			while( i < array.Length )
			{
				current = select( array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// Index variant of the long overload, with the same seed and the same strict comparison.
		/// </summary>
		public static long Max<T>(this T[] array, Func<T, int, long> select)
		{
			long max = Int64.MinValue;	int i = 0; long current;
			while( i < array.Length )
			{
				current = select( array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static long Max<C0, T>(this T[] array, C0 context0, Func<C0, T, long> select)
		{
			long max = Int64.MinValue;	int i = 0; long current;
			while( i < array.Length )
			{
				current = select( context0, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static long Max<C0, T>(this T[] array, C0 context0, Func<C0, T, int, long> select)
		{
			long max = Int64.MinValue;	int i = 0; long current;
			while( i < array.Length )
			{
				current = select( context0, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// Two-context long overload; the contexts are forwarded in order, followed by the element.
		/// </summary>
		public static long Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, long> select)
		{
			long max = Int64.MinValue;	int i = 0; long current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static long Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, long> select)
		{
			long max = Int64.MinValue;	int i = 0; long current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static long Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, long> select)
		{
			long max = Int64.MinValue;	int i = 0; long current;
			while( i < array.Length )
			{
				current = select( context0, context1, context2, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// The ulong overloads mirror the uint ones: the seed is 0, the smallest ulong, so only the
		/// empty case needs care.
		/// </summary>
		public static ulong Max<T>(this T[] array, Func<T, ulong> select)
		{
			// An empty array yields 0 here, not a sentinel value. Callers that must detect
			// emptiness have to check Length themselves.
			ulong max = default( ulong );	int i = 0; ulong current;
			while( i < array.Length )
			{
				current = select( array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static ulong Max<T>(this T[] array, Func<T, int, ulong> select)
		{
			ulong max = default( ulong );	int i = 0; ulong current;
			while( i < array.Length )
			{
				current = select( array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static ulong Max<C0, T>(this T[] array, C0 context0, Func<C0, T, ulong> select)
		{
			ulong max = default( ulong );	int i = 0; ulong current;
			while( i < array.Length )
			{
				current = select( context0, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static ulong Max<C0, T>(this T[] array, C0 context0, Func<C0, T, int, ulong> select)
		{
			ulong max = default( ulong );	int i = 0; ulong current;
			while( i < array.Length )
			{
				current = select( context0, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static ulong Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, ulong> select)
		{
			ulong max = default( ulong );	int i = 0; ulong current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static ulong Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, ulong> select)
		{
			ulong max = default( ulong );	int i = 0; ulong current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static ulong Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, ulong> select)
		{
			ulong max = default( ulong );	int i = 0; ulong current;
			while( i < array.Length )
			{
				current = select( context0, context1, context2, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// For float the seed is float.MinValue, the most negative finite float, not negative
		/// infinity.
		/// </summary>
		public static float Max<T>(this T[] array, Func<T, float> select)
		{
			// With this seed, float.NegativeInfinity never passes the strict test. An array whose
			// selected values are all negative infinity therefore returns float.MinValue instead
			// of negative infinity.
			float max = float.MinValue;	int i = 0; float current;
			while( i < array.Length )
			{
				current = select( array[i] );
				// Any comparison with NaN is false, so a NaN from the selector never becomes max
				// and never blocks a later value. For NaN, 2, NaN the result is 2, and for an
				// array of only NaN it is float.MinValue.
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static float Max<T>(this T[] array, Func<T, int, float> select)
		{
			float max = float.MinValue;	int i = 0; float current;
			while( i < array.Length )
			{
				current = select( array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static float Max<C0, T>(this T[] array, C0 context0, Func<C0, T, float> select)
		{
			float max = float.MinValue;	int i = 0; float current;
			while( i < array.Length )
			{
				current = select( context0, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static float Max<C0, T>(this T[] array, C0 context0, Func<C0, T, int, float> select)
		{
			float max = float.MinValue;	int i = 0; float current;
			while( i < array.Length )
			{
				current = select( context0, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static float Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, float> select)
		{
			float max = float.MinValue;	int i = 0; float current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static float Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, float> select)
		{
			float max = float.MinValue;	int i = 0; float current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static float Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, float> select)
		{
			float max = float.MinValue;	int i = 0; float current;
			while( i < array.Length )
			{
				current = select( context0, context1, context2, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// The double overloads follow the float ones exactly, seeded with Double.MinValue, the
		/// most negative finite double.
		/// </summary>
		public static double Max<T>(this T[] array, Func<T, double> select)
		{
			// The float rules hold here too. NaN results are skipped by the comparison, and an
			// empty array or results that are all Double.NegativeInfinity give Double.MinValue.
			double max = Double.MinValue;	int i = 0; double current;
			while( i < array.Length )
			{
				current = select( array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static double Max<T>(this T[] array, Func<T, int, double> select)
		{
			double max = Double.MinValue;	int i = 0; double current;
			while( i < array.Length )
			{
				current = select( array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static double Max<C0, T>(this T[] array, C0 context0, Func<C0, T, double> select)
		{
			double max = Double.MinValue;	int i = 0; double current;
			while( i < array.Length )
			{
				current = select( context0, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static double Max<C0, T>(this T[] array, C0 context0, Func<C0, T, int, double> select)
		{
			double max = Double.MinValue;	int i = 0; double current;
			while( i < array.Length )
			{
				current = select( context0, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static double Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, double> select)
		{
			double max = Double.MinValue;	int i = 0; double current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static double Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, double> select)
		{
			double max = Double.MinValue;	int i = 0; double current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static double Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, double> select)
		{
			double max = Double.MinValue;	int i = 0; double current;
			while( i < array.Length )
			{
				current = select( context0, context1, context2, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// Decimal has no infinities or NaN, so with the seed Decimal.MinValue a non-empty array
		/// always returns one of its selected values.
		/// </summary>
		public static decimal Max<T>(this T[] array, Func<T, decimal> select)
		{
			// An empty array returns Decimal.MinValue. The comparison works on numeric value, so
			// 1.0m and 1.00m count as equal, and the first one seen stays as max with its own
			// scale.
			decimal max = Decimal.MinValue;	int i = 0; decimal current;
			while( i < array.Length )
			{
				current = select( array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static decimal Max<T>(this T[] array, Func<T, int, decimal> select)
		{
			decimal max = Decimal.MinValue;	int i = 0; decimal current;
			while( i < array.Length )
			{
				current = select( array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static decimal Max<C0, T>(this T[] array, C0 context0, Func<C0, T, decimal> select)
		{
			decimal max = Decimal.MinValue;	int i = 0; decimal current;
			while( i < array.Length )
			{
				current = select( context0, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static decimal Max<C0, T>(this T[] array, C0 context0, Func<C0, T, int, decimal> select)
		{
			decimal max = Decimal.MinValue;	int i = 0; decimal current;
			while( i < array.Length )
			{
				current = select( context0, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static decimal Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, decimal> select)
		{
			decimal max = Decimal.MinValue;	int i = 0; decimal current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static decimal Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, decimal> select)
		{
			decimal max = Decimal.MinValue;	int i = 0; decimal current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static decimal Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, decimal> select)
		{
			decimal max = Decimal.MinValue;	int i = 0; decimal current;
			while( i < array.Length )
			{
				current = select( context0, context1, context2, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// Char results are compared by their UTF-16 code unit value, not by culture or case rules,
		/// so 'a' (97) beats 'Z' (90).
		/// </summary>
		public static char Max<T>(this T[] array, Func<T, char> select)
		{
			// The seed is default(char), code unit 0, so an empty array returns '\0', the same as
			// an array whose selected characters are all '\0'.
			char max = default( char );	int i = 0; char current;
			while( i < array.Length )
			{
				current = select( array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static char Max<T>(this T[] array, Func<T, int, char> select)
		{
			char max = default( char );	int i = 0; char current;
			while( i < array.Length )
			{
				current = select( array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static char Max<C0, T>(this T[] array, C0 context0, Func<C0, T, char> select)
		{
			char max = default( char );	int i = 0; char current;
			while( i < array.Length )
			{
				current = select( context0, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static char Max<C0, T>(this T[] array, C0 context0, Func<C0, T, int, char> select)
		{
			char max = default( char );	int i = 0; char current;
			while( i < array.Length )
			{
				current = select( context0, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static char Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, char> select)
		{
			char max = default( char );	int i = 0; char current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static char Max<C0, C1, T>(this T[] array, C0 context0, C1 context1, Func<C0, C1, T, int, char> select)
		{
			char max = default( char );	int i = 0; char current;
			while( i < array.Length )
			{
				current = select( context0, context1, array[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static char Max<C0, C1, C2, T>(this T[] array, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, char> select)
		{
			char max = default( char );	int i = 0; char current;
			while( i < array.Length )
			{
				current = select( context0, context1, context2, array[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// The List&lt;T&gt; overloads have the same loop shape as the array ones. They read
		/// elements through the list's indexer and bound the loop by Count.
		/// </summary>
		public static sbyte Max<T>(this List<T> list, Func<T, sbyte> select)
		{
			// sbyte is signed, so the seed is SByte.MinValue (-128). Selected values -3 and -1
			// give -1, and an empty list gives -128.
			sbyte max = SByte.MinValue;	int i = 0; sbyte current;
			// Count is re-read on every pass, so items the selector adds to the list are visited
			// too, and if it removes items the loop stops at the new end. list[i] does not go
			// through an enumerator, so such changes raise no InvalidOperationException.
			while( i < list.Count )
			{
				current = select( list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// The index passed to the selector is the list position i, counted from 0.
		/// </summary>
		public static sbyte Max<T>(this List<T> list, Func<T, int, sbyte> select)
		{
			sbyte max = SByte.MinValue;	int i = 0; sbyte current;
			while( i < list.Count )
			{
				current = select( list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static sbyte Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, sbyte> select)
		{
			sbyte max = SByte.MinValue;	int i = 0; sbyte current;
			while( i < list.Count )
			{
				current = select( context0, list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static sbyte Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, sbyte> select)
		{
			sbyte max = SByte.MinValue;	int i = 0; sbyte current;
			while( i < list.Count )
			{
				current = select( context0, list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static sbyte Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, sbyte> select)
		{
			sbyte max = SByte.MinValue;	int i = 0; sbyte current;
			while( i < list.Count )
			{
				current = select( context0, context1, list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static sbyte Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, sbyte> select)
		{
			sbyte max = SByte.MinValue;	int i = 0; sbyte current;
			while( i < list.Count )
			{
				current = select( context0, context1, list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static sbyte Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, sbyte> select)
		{
			sbyte max = SByte.MinValue;	int i = 0; sbyte current;
			while( i < list.Count )
			{
				current = select( context0, context1, context2, list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// byte is unsigned, so these overloads seed with 0, like uint. Values 200 and 17 give 200,
		/// and an empty list gives 0.
		/// </summary>
		public static byte Max<T>(this List<T> list, Func<T, byte> select)
		{
			// The comparison promotes both bytes to int, so no wraparound affects which one is
			// larger.
			byte max = default( byte );	int i = 0; byte current;
			while( i < list.Count )
			{
				current = select( list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static byte Max<T>(this List<T> list, Func<T, int, byte> select)
		{
			byte max = default( byte );	int i = 0; byte current;
			while( i < list.Count )
			{
				current = select( list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static byte Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, byte> select)
		{
			byte max = default( byte );	int i = 0; byte current;
			while( i < list.Count )
			{
				current = select( context0, list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static byte Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, byte> select)
		{
			byte max = default( byte );	int i = 0; byte current;
			while( i < list.Count )
			{
				current = select( context0, list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static byte Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, byte> select)
		{
			byte max = default( byte );	int i = 0; byte current;
			while( i < list.Count )
			{
				current = select( context0, context1, list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static byte Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, byte> select)
		{
			byte max = default( byte );	int i = 0; byte current;
			while( i < list.Count )
			{
				current = select( context0, context1, list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static byte Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, byte> select)
		{
			byte max = default( byte );	int i = 0; byte current;
			while( i < list.Count )
			{
				current = select( context0, context1, context2, list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// The short overloads seed with Int16.MinValue (-32768), so negative selected values are
		/// returned as they are.
		/// </summary>
		public static short Max<T>(this List<T> list, Func<T, short> select)
		{
			// A null list throws NullReferenceException at the first Count read. A null selector
			// only throws once the list has at least one element.
			short max = Int16.MinValue;	int i = 0; short current;
			while( i < list.Count )
			{
				current = select( list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static short Max<T>(this List<T> list, Func<T, int, short> select)
		{
			short max = Int16.MinValue;	int i = 0; short current;
			while( i < list.Count )
			{
				current = select( list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static short Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, short> select)
		{
			short max = Int16.MinValue;	int i = 0; short current;
			while( i < list.Count )
			{
				current = select( context0, list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static short Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, short> select)
		{
			short max = Int16.MinValue;	int i = 0; short current;
			while( i < list.Count )
			{
				current = select( context0, list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static short Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, short> select)
		{
			short max = Int16.MinValue;	int i = 0; short current;
			while( i < list.Count )
			{
				current = select( context0, context1, list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static short Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, short> select)
		{
			short max = Int16.MinValue;	int i = 0; short current;
			while( i < list.Count )
			{
				current = select( context0, context1, list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static short Max<C0, C1, C2, T>(this List<T> list, C0 context0, C1 context1, C2 context2, Func<C0, C1, C2, T, short> select)
		{
			short max = Int16.MinValue;	int i = 0; short current;
			while( i < list.Count )
			{
				current = select( context0, context1, context2, list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// The ushort overloads seed with 0, the smallest ushort, matching the byte and uint
		/// overloads.
		/// </summary>
		public static ushort Max<T>(this List<T> list, Func<T, ushort> select)
		{
			// Selected values 65535 and 1 give 65535; an empty list and a list of all zeros both
			// give 0.
			ushort max = default( ushort );	int i = 0; ushort current;
			while( i < list.Count )
			{
				current = select( list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static ushort Max<T>(this List<T> list, Func<T, int, ushort> select)
		{
			ushort max = default( ushort );	int i = 0; ushort current;
			while( i < list.Count )
			{
				current = select( list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static ushort Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, ushort> select)
		{
			ushort max = default( ushort );	int i = 0; ushort current;
			while( i < list.Count )
			{
				current = select( context0, list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static ushort Max<C0, T>(this List<T> list, C0 context0, Func<C0, T, int, ushort> select)
		{
			ushort max = default( ushort );	int i = 0; ushort current;
			while( i < list.Count )
			{
				current = select( context0, list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		public static ushort Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, ushort> select)
		{
			ushort max = default( ushort );	int i = 0; ushort current;
			while( i < list.Count )
			{
				current = select( context0, context1, list[i] );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}

		/// <summary>
		/// As in every overload here, the selector receives the contexts first, then the element,
		/// then its index as the last argument.
		/// </summary>
		public static ushort Max<C0, C1, T>(this List<T> list, C0 context0, C1 context1, Func<C0, C1, T, int, ushort> select)
		{
			ushort max = default( ushort );	int i = 0; ushort current;
			while( i < list.Count )
			{
				// The selector is called once per position in the order 0, 1, 2 and so on, so a
				// selector that records its calls sees the list in order.
				current = select( context0, context1, list[i], i );
				if( current > max ) max = current;
				i++;
			}
			return max;
		}
	}
}
