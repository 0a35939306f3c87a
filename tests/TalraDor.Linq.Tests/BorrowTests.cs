/*
 * Checks that the views made by Select, Where, Skip, Range and SelectIndexes take slots from
 * FastLinq's shared static buffers and give them back. Tops takes a snapshot of four buffer tops
 * before a test, and the test compares it with a fresh snapshot at the end. Some tests keep an
 * early view open while later views borrow and are consumed. They then check that the early view
 * still reads its own values. Views must be given back in the reverse of the order they were
 * opened.
 */
using System;
using System.Collections.Generic;
using TalraDor.Linq;
using Xunit;

namespace TalraDor.Linq.Tests
{
    /// <summary>Select, Range and SelectIndexes over borrowed buffers, and the tops they leave.</summary>
    public class BorrowTests
    {
        static readonly int[] A = { 3, 8, 1, 9, 4 };

        /// <summary>
        /// Packs the index-slot top, the byte-buffer top and the object and string pool tops into
        /// one tuple, so that a single Assert.Equal checks all four.
        /// </summary>
        static (int, int, int, int) Tops() =>
            (FastLinq._tmpIndexesStart, FastLinq._tmpByteArrayStart,
             FastLinq.ArrayBorrow<object>.ArrayStart, FastLinq.ArrayBorrow<string>.ArrayStart);

        [Fact]
        public void Select_projects_lists_arrays_and_views_into_chainable_views()
        {
            var tops = Tops();
            Assert.Equal(new[] { 3, 8 }, new List<int> { 3, 8 }.Select().ToArray());
            // The state argument 10L arrives as k, so 3 becomes 30L, and the lambda's return type
            // makes the result a long view.
            Assert.Equal(new[] { 30L, 80L, 10L, 90L, 40L }, A.Select(10L, (k, x) => x * k).ToArray());
            Assert.Equal(new[] { "9!", "4!" }, A.Skip(3).Select("!", (s, x) => x + s).ToArray());
            // After Skip(2) the index is the Data position, 2, 3 and 4, not the rank; halving
            // those gives 1.0, 1.5 and 2.0.
            Assert.Equal(new[] { 1.0, 1.5, 2.0 }, A.Skip(2).Select((x, i) => i).Select(i => i * 0.5).ToArray());
            // Where keeps 8, 9 and 4, the byte and string projections keep that order, and Take(2)
            // leaves "8" and "9".
            Assert.Equal(new List<string> { "8", "9" }, A.Where(x => x > 3).Select(x => (byte)x).Select(b => b.ToString()).Take(2).ToList());
            // Every view above was consumed by ToArray or ToList, so all four tops are back where
            // they started.
            Assert.Equal(tops, Tops());
        }

        [Fact]
        public void Views_given_back_in_reverse_order_leave_every_top_where_it_was()
        {
            var tops = Tops();
            // Four views are opened and left open, one after another; they are consumed further
            // down in the reverse order.
            var outer = A.Where(x => x > 3);
            var bytes = A.Select(x => (byte)x);
            var ints = A.Select(x => x * 2);
            var strings = A.Select(x => x.ToString());
            // An object array is borrowed and returned straight away, while the four views are
            // still open.
            var borrowed = FastLinq.ArrayTransform<object>.BorrowArray<object>(2);
            borrowed.Return();
            // Consumes the views newest first, which gives each buffer back in stack order.
            Assert.Equal(new[] { "3", "8", "1", "9", "4" }, strings.ToArray());
            Assert.Equal(new[] { 6, 16, 2, 18, 8 }, ints.ToArray());
            Assert.Equal(new byte[] { 3, 8, 1, 9, 4 }, bytes.ToArray());
            Assert.Equal(new[] { 8, 9, 4 }, outer.ToArray());
            Assert.Equal(tops, Tops());

            // first is opened before second, so returning first while second is still open breaks
            // the order.
            var first = A.Where(x => x > 3);
            var second = A.Skip(1);
            first.Return();
            // The out-of-order return makes the later view throw a plain Exception.
            Assert.Throws<Exception>(() => second.ToArray());

            // Debug_Reset and Init(4) set FastLinq up again after the failed return, and the next
            // view starts its index slots at 0.
            FastLinq.Debug_Reset();
            FastLinq.Init(4);
            Assert.Equal(new[] { 9, 4 }, A.Skip(3).ToArray());
            Assert.Equal(0, FastLinq._tmpIndexesStart);
        }

        [Fact]
        public void Range_and_SelectIndexes_point_at_their_own_values_while_another_view_is_open()
        {
            // open stays unconsumed while Range and SelectIndexes borrow, and it must still give
            // 1003 and the rest at the end.
            var open = A.Select(x => x + 1000);
            Assert.Equal(new[] { 5, 6, 7 }, FastLinq.Range(5, 3).ToArray());
            // SelectIndexes gives the Data positions of the matches 8, 9 and 4, which are 1, 3 and
            // 4.
            Assert.Equal(new[] { 1, 3, 4 }, A.Where(x => x > 3).SelectIndexes().ToArray());
            Assert.Equal(new[] { 0, 1, 2 }, new[] { 'a', 'b', 'c' }.SelectIndexes().ToArray());
            Assert.Equal(new[] { 1003, 1008, 1001, 1009, 1004 }, open.ToArray());
        }

        [Fact]
        public void A_returned_primitive_view_gives_back_its_bytes_not_its_element_count()
        {
            // A 100-int view borrows and gives back its space before keep opens; the two small
            // views after keep must not write over keep's bytes.
            new int[100].Select(x => x).ToArray();
            var keep = A.Select(x => x * 10);
            new[] { 4, 5 }.Select(x => x * 10).ToArray();
            new[] { 6, 7 }.Select(x => x * 10).ToArray();
            Assert.Equal(new[] { 30, 80, 10, 90, 40 }, keep.ToArray());

            // The same check for doubles, at 8 bytes each, with int views borrowing and returning
            // after keepD is open.
            var keepD = A.Select(x => (double)x);
            A.Select(x => x).Select(x => x + 1).ToArray();
            A.Select(x => (double)(x * 100)).ToArray();
            Assert.Equal(new double[] { 3, 8, 1, 9, 4 }, keepD.ToArray());
        }

        [Fact]
        public void A_view_handed_to_another_object_type_gives_back_its_own_pool()
        {
            var tops = Tops();
            // keep is a string view left open while an object view is turned into strings.
            var keep = A.Select(x => x.ToString());
            Assert.Equal(new[] { "3!", "8!", "1!", "9!", "4!" }, A.Select(x => (object)x).Select(o => o + "!").ToArray());
            // The object pool top is back at its snapshot once the object-to-string chain has been
            // consumed.
            Assert.Equal(tops.Item3, FastLinq.ArrayBorrow<object>.ArrayStart);
            A.Select(x => "z").ToArray();
            Assert.Equal(new[] { "3", "8", "1", "9", "4" }, keep.ToArray());
            Assert.Equal(tops, Tops());
        }

        [Fact]
        public void The_shared_primitive_buffer_grows_across_types_without_copying_between_them()
        {
            // Each case starts, as a new process does, with no primitive buffer yet.
            FastLinq._tmpPrimitiveArray = default;
            // The int view starts the buffer, and the decimal projection then needs larger
            // elements from the same buffer.
            Assert.Equal(new decimal[] { 3, 8, 1, 9, 4 }, A.Select(x => x).Select(x => (decimal)x).ToArray());
            FastLinq._tmpPrimitiveArray = default;
            Assert.Equal(new[] { 6, 16, 2, 18, 8 }, A.Select(x => (double)x).Select(d => (int)d * 2).ToArray());
            FastLinq._tmpPrimitiveArray = default;
            // Where keeps 8, 9 and 4, the bool projection gives true, true and false, and that
            // becomes 1, 1 and 0.
            Assert.Equal(new[] { 1, 1, 0 }, A.Where(x => x > 3).Select(x => x > 5).Select(b => b ? 1 : 0).ToArray());
        }

        [Fact]
        public void Terminal_operations_on_a_view_give_its_slots_back()
        {
            // Each terminal call on a fresh Where view must give its slots back; three passes
            // would show a leak growing the top.
            var top = FastLinq._tmpIndexesStart;
            for (var n = 0; n < 3; n++)
            {
                Assert.Equal(21, A.Where(x => x > 3).Sum());
                Assert.Equal(42L, A.Where(x => x > 3).Sum(x => 2L * x));
                Assert.Equal(4, A.Where(x => x > 3).Min());
                Assert.Equal(-9.0, A.Where(x => x > 3).Min(x => -(double)x));
                Assert.Equal(9, A.Where(x => x > 3).Max());
                Assert.Equal(18, A.Where(x => x > 3).Max(x => 2 * x));
                Assert.Equal(4.5, A.Where(x => x > 3).Max(x => x / 2.0));
                Assert.Equal(3, A.Where(x => x > 3).IndexOfBestFit(x => x));
                Assert.True(A.Where(x => x > 3).Contains(8));
                Assert.Equal(top, FastLinq._tmpIndexesStart);
            }
        }
    }
}
