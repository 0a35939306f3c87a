/*
 * Calls each job of FastLinq the way a user does. Each job runs on a plain array, on a List and on
 * a view such as Where or Skip, and where they exist it also uses the overloads that take a state
 * argument or an element index. The shared A is 3, 8, 1, 9, 4. The asserted values are worked out
 * from A by hand. On views, the index passed to a lambda is the element's position in A.
 */
using System;
using System.Collections.Generic;
using TalraDor.Linq;
using Xunit;

// The library keeps its views in shared static buffers, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalraDor.Linq.Tests
{
    /// <summary>One short test for each job of the library, called as a user calls it.</summary>
    public class JobTests
    {
        static readonly int[] A = { 3, 8, 1, 9, 4 };

        [Fact]
        public void Count_counts_the_matches()
        {
            // The state 5 arrives as min; 8 at index 1 and 9 at index 3 pass, so the count is 2.
            Assert.Equal(2, A.Count(5, (min, x, i) => x > min && i > 0));
            Assert.Equal(3, new List<int>(A).Count(x => x > 3));
            Assert.Equal(2, A.Where(x => x > 3).Count(x => x % 2 == 0));
            Assert.Equal(3, A.Where(x => x > 3).Count());
        }

        [Fact]
        public void Any_and_All_tell_whether_some_or_every_element_matches()
        {
            Assert.True(A.Any(9, (v, x) => x == v));
            Assert.False(new List<int>(A).All(x => x > 1));
            // The view's elements sit at Data positions 1, 3 and 4, so i is never 2 and All is
            // true.
            Assert.True(A.Where(x => x > 3).All((x, i) => i != 2));
            Assert.False(A.Where(x => x > 100).Any());
        }

        [Fact]
        public void Contains_finds_an_item_by_equality_and_classes_by_reference()
        {
            Assert.True(A.Contains(9));
            Assert.False(A.Where(x => x > 3).Contains(1));
            // new string('b', 2) is a separate instance, yet it still matches "bb" by equality.
            Assert.True(new[] { "a", new string('b', 2) }.Contains("bb"));
            var box = Tuple.Create(1);
            // The Tuple is found only when the very same instance is searched for; an equal new
            // Tuple is not found.
            Assert.True(new[] { Tuple.Create(2), box }.Contains(box));
            Assert.False(new[] { box }.Contains(Tuple.Create(1)));
        }

        [Fact]
        public void Aggregate_folds_with_or_without_a_seed()
        {
            Assert.Equal(25, A.Aggregate((acc, x) => acc + x));
            Assert.Equal("38194", new List<int>(A).Aggregate("", (s, x) => s + x));
            // With no seed the first element starts the fold: 8 * 9 * 4 = 288.
            Assert.Equal(288, A.Where(x => x > 3).Aggregate((acc, x) => acc * x));
            // The seed is 0 and k is 100; Skip(3) passes positions 3 and 4, so 0 + 300 + 400 =
            // 700.
            Assert.Equal(700, A.Skip(3).Aggregate(100, 0, (k, acc, x, i) => acc + k * i));
            // An empty input with no seed gives 0.
            Assert.Equal(0, A.Where(x => x > 100).Aggregate((acc, x) => acc + x));
        }

        [Fact]
        public void ForEach_calls_the_action_once_per_element()
        {
            var seen = new List<int>();
            A.ForEach(seen, (s, x) => s.Add(x));
            new List<int> { 7 }.ForEach((x, i) => seen.Add(x + i));
            A.Where(x => x > 3).ForEach((x, i) => seen.Add(i));
            // The values are A, then 7 + 0, then the Where view's Data positions 1, 3 and 4.
            Assert.Equal(new[] { 3, 8, 1, 9, 4, 7, 1, 3, 4 }, seen.ToArray());
        }

        [Fact]
        public void First_finds_the_first_match_or_says_there_is_none()
        {
            Assert.Equal(8, A.First(x => x > 3));
            Assert.True(new List<int>(A).First(out var first) && first == 3);
            Assert.Equal(0, A.FirstOrDefault(x => x > 100));
            // v is 8, and the first element above 8 is 9, at index 3.
            Assert.Equal(3, A.FirstIndexOf(8, (v, x) => x > v));
            // Of 8, 9 and 4 at positions 1, 3 and 4, only 4 has i > 1 and x < 9.
            Assert.Equal(4, A.Where(x => x > 3).First((x, i) => i > 1 && x < 9));
            Assert.False(A.Where(x => x > 3).First(x => x > 100, out _));
            Assert.Throws<InvalidOperationException>(() => A.First(x => x > 100));
        }

        [Fact]
        public void Last_finds_the_last_match_or_says_there_is_none()
        {
            Assert.Equal(4, A.Last(x => x > 3));
            Assert.True(new List<int>(A).Last(out var last) && last == 4);
            Assert.Equal(0, A.LastOrDefault(x => x > 100));
            Assert.Equal(1, A.LastIndexOf(x => x == 8));
            // Only position 1, holding 8, has i < 3.
            Assert.Equal(8, A.Where(x => x > 3).Last((x, i) => i < 3));
            // The view returns 3, the Data position of 9, not its rank 1.
            Assert.Equal(3, A.Where(x => x > 3).LastIndexOf(9, (v, x) => x == v));
            Assert.Throws<InvalidOperationException>(() => new List<int>(A).Last(x => x > 100));
        }

        [Fact]
        public void Single_finds_the_only_match_and_refuses_none_or_many()
        {
            Assert.Equal(9, A.Single(x => x > 8));
            Assert.True(new List<int>(A).Single(x => x == 1, out var one) && one == 1);
            // Three matches make SingleOrDefault give the default 0 instead of throwing, while
            // Single below throws.
            Assert.Equal(0, A.SingleOrDefault(x => x > 3));
            Assert.Equal(3, A.Where(x => x > 3).SingleIndexOf((x, i) => x > 8));
            // Several matches give -1.
            Assert.Equal(-1, A.SingleIndexOf(x => x > 3));
            Assert.Throws<InvalidOperationException>(() => A.Single(x => x > 3));
            Assert.Throws<InvalidOperationException>(() => A.Where(x => x > 100).Single());
        }

        [Fact]
        public void ElementAt_reads_by_position_strictly_by_default_or_clamped()
        {
            Assert.Equal(1, A.ElementAt(2));
            Assert.Equal(9, A.Where(x => x > 3).ElementAt(1));
            Assert.Equal(0, new List<int>(A).ElementAtOrDefault(5));
            // ElementAtBounded moves -5 up to 0 and 10 down to the last slot; an empty input still
            // throws.
            Assert.Equal(3, A.ElementAtBounded(-5));
            Assert.Equal(4, A.Where(x => x > 3).ElementAtBounded(10));
            Assert.False(A.ElementAt(5, out var missing));
            // On failure the out value is set to default.
            Assert.Equal(0, missing);
            Assert.Throws<InvalidOperationException>(() => A.ElementAt(5));
            Assert.Throws<InvalidOperationException>(() => new int[0].ElementAtBounded(0));
        }

        [Fact]
        public void Sum_adds_in_the_elements_own_type()
        {
            Assert.Equal(25, A.Sum());
            Assert.Equal(50L, new List<int>(A).Sum(2L, (k, x) => x * k));
            Assert.Equal(21, A.Where(x => x > 3).Sum());
            // The byte sum 300 wraps to 44 because it adds in byte.
            Assert.Equal((byte)44, new byte[] { 200, 100 }.Sum());
        }

        [Fact]
        public void Min_finds_the_least_value_seeded_with_MaxValue()
        {
            Assert.Equal(1, A.Min());
            Assert.Equal(-9, new List<int>(A).Min(x => -x));
            Assert.Equal(4, A.Where(x => x > 3).Min());
            // 10 - x is least at x = 9, giving 1.
            Assert.Equal(1, A.Min(10, (k, x) => k - x));
            Assert.Equal(int.MaxValue, new int[0].Min());
        }

        [Fact]
        public void Max_finds_the_greatest_value_seeded_with_MinValue()
        {
            Assert.Equal(9, A.Max());
            Assert.Equal(-1, new List<int>(A).Max(x => -x));
            Assert.Equal(18, A.Where(x => x > 3).Max(2, (k, x) => x * k));
            Assert.Equal(long.MinValue, A.Where(x => x > 100).Max(x => (long)x));
        }

        [Fact]
        public void IndexOfBestFit_gives_the_index_of_the_first_greatest_fit()
        {
            // -|x - 7| is -4, -1, -6, -2 and -3, so 8 at index 1 fits best.
            Assert.Equal(1, A.IndexOfBestFit(7, (target, x) => -Math.Abs(x - target)));
            Assert.Equal(3, new List<int>(A).IndexOfBestFit(x => x));
            // -x over 8, 9 and 4 is greatest for 4, at Data position 4.
            Assert.Equal(4, A.Where(x => x > 3).IndexOfBestFit((x, i) => -x));
            Assert.Equal(-1, new int[0].IndexOfBestFit(x => x));
        }

        [Fact]
        public void SelectToArray_projects_into_a_new_or_a_reused_array()
        {
            Assert.Equal(new[] { 6, 16, 2, 18, 8 }, A.SelectToArray(x => x * 2));
            Assert.Equal(new[] { 1, 3, 4 }, A.Where(x => x > 3).SelectToArray((x, i) => i));
            var reused = new string[8];
            var kept = reused;
            // The reused array is long enough, so it is kept and filled; the call returns 5, and
            // index 3 holds "#9".
            Assert.Equal(5, new List<int>(A).SelectToArray("#", (p, x) => p + x, ref reused));
            Assert.Same(kept, reused);
            Assert.Equal("#9", reused[3]);
        }

        [Fact]
        public void Where_filters_into_a_view()
        {
            Assert.Equal(new[] { 8, 9, 4 }, A.Where(x => x > 3).ToArray());
            // Data positions 1, 3 and 4 pass the first filter, and i > 1 then drops 8.
            Assert.Equal(new[] { 9, 4 }, A.Where(3, (min, x) => x > min).Where((x, i) => i > 1).ToArray());
            Assert.Empty(A.Where(x => x > 100).ToArray());
        }

        [Fact]
        public void OrderBy_sorts_a_views_slots_by_the_comparison()
        {
            Assert.Equal(new[] { 1, 3, 4, 8, 9 }, A.OrderBy((x, y) => x.CompareTo(y)).ToArray());
            // The state -1 flips the comparison, so the sort is descending.
            Assert.Equal(new[] { 9, 8, 4 }, A.Where(x => x > 3).OrderBy(-1, (sign, x, y) => sign * x.CompareTo(y)).ToArray());
            // Sorting reorders the view's slots only; A itself is left as it was.
            Assert.Equal(new[] { 3, 8, 1, 9, 4 }, A);
        }

        [Fact]
        public void Take_Skip_Range_Reverse_and_TryRemoveAt_reshape_a_view()
        {
            Assert.Equal(new[] { 3, 8 }, A.Take(2).ToArray());
            Assert.Equal(new[] { 9, 4 }, A.Skip(3).ToArray());
            Assert.Equal(new[] { 3, 8 }, A.TakeWhile(x => x > 2).ToArray());
            Assert.Equal(new[] { 1, 9, 4 }, A.SkipWhile((x, i) => i < 2).ToArray());
            Assert.Equal(new[] { 8, 1 }, A.Range(1, 2).ToArray());
            Assert.Equal(new[] { 4, 9, 1, 8, 3 }, A.Reverse().ToArray());
            Assert.Equal(new[] { 3, 1, 9, 4 }, A.TryRemoveAt(1).ToArray());
            // Reverse gives 4, 9, 1, 8, 3; Skip and Take leave 9 and 1; removing at 1 leaves 9.
            Assert.Equal(new[] { 9 }, A.Reverse().Skip(1).Take(2).TryRemoveAt(1).ToArray());
            // The filter gives 3, 1, 9, 4, and Range(1, 10) is cut to 1, 9, 4. TakeWhile stops at
            // 4, and SkipWhile skips nothing because 1 is not above 1.
            Assert.Equal(new[] { 1, 9 }, A.Where(x => x != 8).Range(1, 10).TakeWhile(x => x < 4 || x == 9).SkipWhile(x => x > 1).ToArray());
            // An index out of range removes nothing.
            Assert.Equal(A, A.TryRemoveAt(-1).ToArray());
        }

        [Fact]
        public void Shuffle_RandomElement_and_RandomIndex_draw_with_the_given_or_shared_range()
        {
            // This range function always picks its upper bound minus one, so every draw is fixed.
            Func<int, int, int> last = (from, to) => to - 1;
            Assert.Equal(new[] { 4, 3, 8, 1, 9 }, A.Shuffle(last).ToArray());
            // k is 1, so the draw picks the view's second element, 9.
            Assert.Equal(9, A.Where(x => x > 3).RandomElement(1, (k, from, to) => from + k));
            Assert.Equal(4, new List<int>(A).RandomIndex(last));
            Assert.Equal(-1, new int[0].RandomIndex(last));
            try
            {
                // Init installs a range function that always returns its lower bound; finally puts
                // FastLinq.Random.Next back for the later tests.
                FastLinq.Init(16, (from, to) => from);
                Assert.Equal(3, A.RandomElement());
                // The first element of the view is 8, whose Data position is 1.
                Assert.Equal(1, A.Where(x => x > 3).RandomIndex());
                Assert.Equal(A, A.Shuffle().ToArray());
            }
            finally
            {
                FastLinq.GetRandomRange = FastLinq.Random.Next;
            }
            // With real randomness only the multiset can be checked, so the result is sorted
            // first.
            var shuffled = A.Shuffle().ToArray();
            Array.Sort(shuffled);
            Assert.Equal(new[] { 1, 3, 4, 8, 9 }, shuffled);
        }

        [Fact]
        public void ToArray_ToList_Calculate_and_Execute_materialise_or_hand_over_a_view()
        {
            var list = new List<int> { 42 };
            // The list's old 42 is replaced, not appended to.
            A.Where(x => x > 3).ToList(list);
            Assert.Equal(new List<int> { 8, 9, 4 }, list);
            var reused = new int[4];
            // Two elements are written to the front of reused, and the rest keep their zeros.
            Assert.Equal(2, A.Skip(3).ToArray(ref reused));
            Assert.Equal(new[] { 9, 4, 0, 0 }, reused);
            Assert.Equal(3, A.Where(x => x > 3).Calculate(v => v.GetCount()));
            var sum = 0;
            // The action gets the Take(2) view, whose sum is 3 + 8 = 11.
            A.Take(2).Execute(v => sum = v.Sum());
            Assert.Equal(11, sum);
        }
    }
}
