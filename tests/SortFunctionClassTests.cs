/*
 * Tests SortFunctionClass.QuickSort on int and string arrays, including duplicates and 100000
 * values that are already in order. It also tests the natural-order Compare used for strings and
 * the OS version that SystemInfo reports.
 */
using System;
using System.Linq;
using UniversalProject;
using Xunit;

namespace UniversalProject.Tests
{
    public class SortFunctionClassTests
    {
        [Fact]
        public void QuickSort_SortsIntsWithDuplicatesInPlace()
        {
            int[] numbers = { 3, 1, 4, 1, 5, 9, 2, 6, 5, 3, 5 };
            SortFunctionClass.QuickSort(numbers);
            Assert.Equal(new[] { 1, 1, 2, 3, 3, 4, 5, 5, 5, 6, 9 }, numbers);
            int[] sorted = Enumerable.Range(0, 100000).ToArray();
            SortFunctionClass.QuickSort(sorted);
            Assert.Equal(Enumerable.Range(0, 100000), sorted);
        }

        [Fact]
        public void QuickSort_SortsStringsInNaturalOrder()
        {
            // The expected order shows Compare's rules: upper case sorts before lower case, so "B"
            // comes before "a1", and digit runs compare by value, so "a9" precedes "a10".
            string[] names = { "a10", "b", "a9", "B", "a1", "a9" };
            SortFunctionClass.QuickSort(names);
            Assert.Equal(new[] { "B", "a1", "a9", "a9", "a10", "b" }, names);
        }

        [Fact]
        public void QuickSort_LeavesOtherTypesUnchanged()
        {
            // A double array comes back in its original order, so QuickSort does not sort this
            // element type.
            double[] values = { 2.0, 1.0 };
            SortFunctionClass.QuickSort(values);
            Assert.Equal(new[] { 2.0, 1.0 }, values);
        }

        [Fact]
        public void Compare_NullThrowsAndLongerRunsOrderLater()
        {
            // Assert.Throws requires exactly ArgumentException for a null first argument.
            Assert.Throws<ArgumentException>(() => SortFunctionClass.Compare(null, "a"));
            Assert.Equal(0, SortFunctionClass.Compare("x12y", "x12y"));
            // When the digit values are equal, the longer run "012" orders after "12"; a string
            // that is a prefix of the other orders first.
            Assert.Equal(1, SortFunctionClass.Compare("x012", "x12"));
            Assert.Equal(-1, SortFunctionClass.Compare("x", "x1"));
        }

        [Fact]
        public void GetOS_Version_IsTheWin7DefaultOffWindows()
        {
            // The expected value is fixed, so this test passes only where GetOS_Version reports
            // Win7, as the test name says it does off Windows.
            Assert.Equal(SystemInfo.VersionType.Win7, SystemInfo.GetOS_Version());
        }
    }
}
