/*
 * Checks the rules the jobs depend on. A view that does not start at slot 0 must read only its own
 * slots, and index lambdas must get Data positions. Ties must keep the earliest element, NaN must
 * never win, empty input must give the seed, and reshaping must clamp its bounds. Some tests keep
 * an earlier view open to push later views off slot 0 and then check the early view is unharmed.
 */
using System;
using System.Collections.Generic;
using TalraDor.Linq;
using Xunit;

namespace TalraDor.Linq.Tests
{
    /// <summary>The rules the jobs rest on: view slots, Data positions, ties, NaN, seeds and clamps.</summary>
    public class RuleTests
    {
        static readonly int[] A = { 3, 8, 1, 9, 4 };

        [Fact]
        public void A_view_that_does_not_start_at_slot_zero_reads_only_its_own_slots()
        {
            // outer is opened first, so the Skip(2) views that follow start past slot 0.
            var outer = A.Where(x => x != 1);
            var inner = A.Skip(2);
            Assert.NotEqual(0, inner.StartIndex);
            Assert.Equal(3, A.Skip(2).Count());
            Assert.Equal(1, A.Skip(2).First());
            Assert.Equal(4, A.Skip(2).Last());
            Assert.Equal(9, A.Skip(2).ElementAt(1));
            Assert.Equal(14, A.Skip(2).Sum());
            Assert.Equal(new[] { 2, 18, 8 }, A.Skip(2).SelectToArray(x => 2 * x));
            Assert.Equal(new[] { 1, 9, 4 }, inner.ToArray());
            Assert.Equal(new[] { 3, 8, 9, 4 }, outer.ToArray());
        }

        [Fact]
        public void Index_forms_on_a_view_pass_the_Data_position_not_the_rank()
        {
            // Reverse gives 4, 9, 1, 8, 3 at positions 4, 3, 2, 1, 0, so i < 2 keeps 8 and 3.
            Assert.Equal(new[] { 8, 3 }, A.Reverse().Where((x, i) => i < 2).ToArray());
            Assert.Equal(2, A.Skip(3).Count((x, i) => i >= 3));
            Assert.Equal(new[] { 3, 4 }, A.Skip(3).Select((x, i) => i).ToArray());
            // TakeWhile keeps 4 and 9 at positions 4 and 3, and the projection gives those
            // positions.
            Assert.Equal(new[] { 4, 3 }, A.Reverse().TakeWhile((x, i) => i > 2).SelectToArray((x, i) => i));
            // 4 and 9 have i > 2 and are skipped, leaving 1, 8, 3.
            Assert.Equal(new[] { 1, 8, 3 }, A.Reverse().SkipWhile((x, i) => i > 2).ToArray());
            // Positions 3 and 4 add to 7.
            Assert.Equal(7, A.Skip(3).Sum((x, i) => i));
            Assert.Equal(4, A.Skip(3).Max((x, i) => i));
            Assert.Equal(3, A.Skip(2).FirstIndexOf((x, i) => i > 2));
            var seen = new List<int>();
            A.OrderBy((x, y) => x.CompareTo(y)).ForEach((x, i) => seen.Add(i));
            // The sorted values 1, 3, 4, 8, 9 sit at positions 2, 0, 4, 1, 3.
            Assert.Equal(new[] { 2, 0, 4, 1, 3 }, seen.ToArray());
        }

        [Fact]
        public void Ties_keep_the_earliest_and_NaN_never_wins()
        {
            // 5f appears at indexes 1 and 2, and the earlier one wins.
            Assert.Equal(1, new[] { 2f, 5f, 5f }.IndexOfBestFit(x => x));
            Assert.Equal(2, new[] { float.NaN, 1f, 3f }.IndexOfBestFit(x => x));
            // Neither NaN nor negative infinity counts as a fit, so the result is -1.
            Assert.Equal(-1, new[] { float.NaN, float.NegativeInfinity }.IndexOfBestFit(x => x));
            Assert.Equal(3f, new[] { 1f, float.NaN, 3f }.Max());
            Assert.Equal(1.0, new List<double> { double.NaN, 1.0, 3.0 }.Min());
            // 8 gives 2, 9 gives NaN and 4 gives 1, so the result is 2.
            Assert.Equal(2f, A.Where(x => x > 3).Max(x => x == 9 ? float.NaN : x / 4f));
            // With only NaN the seed float.MaxValue is left.
            Assert.Equal(float.MaxValue, new[] { float.NaN }.Select(x => x).Min());
            // NaN is never equal to NaN, so it is not found.
            Assert.False(new[] { float.NaN }.Contains(float.NaN));
        }

        [Fact]
        public void Empty_input_gives_the_seed_and_reshaping_clamps_its_bounds()
        {
            Assert.Equal(int.MaxValue, new List<int>().Min());
            Assert.Equal(sbyte.MinValue, new sbyte[0].Max());
            Assert.Equal(double.MaxValue, A.Where(x => x > 100).Min(x => (double)x));
            Assert.Equal(0, A.Where(x => x > 100).Sum());
            Assert.Equal(A, A.Take(10).ToArray());
            Assert.Equal(A, A.Skip(-1).ToArray());
            Assert.Empty(A.Skip(7).ToArray());
            Assert.Equal(new[] { 9, 4 }, A.Range(3, 5).ToArray());
            Assert.Empty(A.Range(9, 2).ToArray());
            // Skip(1) leaves 9 and 4, and Range(1, 5) is cut down to 4.
            Assert.Equal(new[] { 4 }, A.Where(x => x > 3).Skip(1).Range(1, 5).ToArray());
            Assert.Equal(new[] { 8 }, A.Where(x => x > 3).Take(1).ToArray());
        }

        [Fact]
        public void OrderBy_sorts_long_views_with_repeated_keys()
        {
            // The fixed seed makes the 500 values repeatable, and drawing below 40 makes keys
            // repeat.
            var random = new Random(7);
            var data = new int[500];
            for (var i = 0; i < data.Length; i++) data[i] = random.Next(40);
            // outer stays open so the sorted view starts past slot 0; outer must still read 8, 9,
            // 1... in its own order, 8, 1, 9, 4.
            var outer = A.Skip(1);
            var sorted = data.Where(x => x != 13).OrderBy(0, 0, (a, b, x, y) => x.CompareTo(y)).ToArray();
            var expected = Array.FindAll(data, x => x != 13);
            Array.Sort(expected);
            Assert.Equal(expected, sorted);
            Assert.Equal(new[] { 8, 1, 9, 4 }, outer.ToArray());
        }

        [Fact]
        public void The_index_buffer_grows_without_losing_open_views()
        {
            var open = A.Where(x => x > 3);
            // 100000 matches make the index buffer grow, and open must still read its own three
            // values afterwards.
            Assert.Equal(100000, new int[100000].Where(x => x == 0).Count());
            Assert.Equal(new[] { 8, 9, 4 }, open.ToArray());
        }
    }
}
