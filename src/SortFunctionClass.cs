/*
 * Sorts int and string arrays in place with a recursive quicksort. QuickSort picks the int or
 * string path from the array's runtime type. Each recursive step partitions the range around its
 * middle element, which lands at its final index, and then recurses on both sides. Strings are
 * ordered by Compare, which reads runs of digits as numbers, and Compare is also public for direct
 * use.
 */
using System;

namespace UniversalProject
{
    public class SortFunctionClass
    {
        /// <summary>
        /// 快速排序，支持int，传入引用值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="array"></param>
        public static void QuickSort<T>(T[] array)
        {
            // The check is for exactly int[] or string[], so arrays of any other type are left
            // unchanged. An empty array gives high = -1 and returns at once.
            if (array.GetType() == typeof(int[]))
                QuickSortFunction_int(array as int[], 0, array.Length - 1);
            else if (array.GetType() == typeof(string[]))
                QuickSortFunction_string(array as string[], 0, array.Length - 1);
        }

        /// <summary>
        /// Sorts the inclusive range low..high, and a range of zero or one element returns without
        /// work.
        /// </summary>
        private static void QuickSortFunction_int(int[] array, int low, int high)
        {
            try
            {
                if (low < high)
                {
                    //Find the pivot and partition the array into 2
                    int pivot = keyValuePositionFunction(array, low, high);

                    //Apply quicksort recursively
                    QuickSortFunction_int(array, low, pivot - 1);
                    // The pivot index is left out of both halves because partitioning has already
                    // put that element in its final place.
                    QuickSortFunction_int(array, pivot + 1, high);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将一个键值放到数组中的适合的位置，所有比它大的元素在其右，相反其左
        /// 每次比较数组中的一个元素，时间复杂度为O(n)
        /// </summary>
        /// <param name="array">数组</param>
        /// <param name="low">数组第一个元素的下标</param>
        /// <param name="high">数组最后一个元素的下标</param>
        private static int keyValuePositionFunction(int[] array, int low, int high)
        {
            // The middle element is swapped to low and used as the key, so an array that is already
            // sorted splits in half instead of recursing once per element. For example, [1,3,4,2]
            // becomes [3,1,4,2] with key 3, swaps 4 and 2 to give [3,1,2,4], then places the key
            // to give [2,1,3,4] and returns 2.
            int i = low;
            int j = high;
            int middle = low + (high - low) / 2;
            int key = array[middle];
            array[middle] = array[low];
            array[low] = key;
            // Each pass keeps low+1..i-1 at or below the key and j+1..high above it. When an
            // element on each side is out of place, the two are swapped, and the loop ends with i
            // equal to j.
            while (i < j)
            {
                //***************重大疏忽*************
                //最开始使用的是：array[j] >= key，容易反复在相等元素中交换。
                while (i < j && array[i] <= key) i++;
                while (i < j && array[j] > key) j--;
                if (i < j)
                {
                    int temp = array[i];
                    array[i] = array[j];
                    array[j] = temp;
                }
            }

            //替换比较数，元素在右区，则将其调到左边，否则其保持原状
            if (key < array[j])
            {
                // Index j-1 lies in the at-or-below part, or is low itself, so moving its element
                // to low keeps the partition intact.
                array[low] = array[j - 1];
                array[j - 1] = key;
                return j - 1;
            }
            else
            {
                array[low] = array[j];
                array[j] = key;
                return j;
            }
        }




        /// <summary>
        /// Mirrors the int version, with Compare taking the place of the &lt; and &gt; operators.
        /// </summary>
        private static void QuickSortFunction_string(string[] array, int low, int high)
        {
            try
            {
                if (low < high)
                {
                    //Find the pivot and partition the array into 2
                    int pivot = keyValuePositionFunction_string(array, low, high);

                    //Apply quicksort recursively
                    QuickSortFunction_string(array, low, pivot - 1);
                    QuickSortFunction_string(array, pivot + 1, high);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将一个键值放到数组中的适合的位置，所有比它大的元素在其右，相反其左
        /// 每次比较数组中的一个元素，时间复杂度为O(n)
        /// </summary>
        /// <param name="array">数组</param>
        /// <param name="low">数组第一个元素的下标</param>
        /// <param name="high">数组最后一个元素的下标</param>
        private static int keyValuePositionFunction_string(string[] array, int low, int high)
        {
            int i = low;
            int j = high;
            int middle = low + (high - low) / 2;
            string key = array[middle];
            array[middle] = array[low];
            array[low] = key;
            while (i < j)
            {
                while (i < j && Compare(array[i], key) <= 0) i++;
                while (i < j && Compare(array[j], key) > 0) j--;
                if (i < j)
                {
                    string temp = array[i];
                    array[i] = array[j];
                    array[j] = temp;
                }
            }

            int value;
            // A Compare result of 0 counts as at or below the key, so strings that rank equal stay
            // on the left side.
            if (Compare(array[j], key) <= 0) value = j;
            else value = j - 1;
            array[low] = array[value];
            array[value] = key;
            return value;
        }


        /// <summary>
        /// Returns 1, -1 or 0. Each run of digits is compared by its integer value, and any other
        /// character is compared by its UTF-16 code. For example, "file2" against "file10" compares
        /// 2 with 10 and returns -1, while ordinal order would put "file10" first.
        /// </summary>
        public static int Compare(object x, object y)
        {
            // Either null argument raises ArgumentException before any comparison.
            if (x == null || y == null) 
                throw new ArgumentException("Parameters can't be null");
            string s1 = x as string;
            string s2 = y as string;
            char[] c1 = s1.ToCharArray();
            char[] c2 = s2.ToCharArray();
            int k1 = 0;
            int k2 = 0;
            // Two indices are kept because the digit runs at the same point can differ in length,
            // as in "a10b" against "a9b".
            while (k1 < c1.Length && k2 < c2.Length)
            {
                if (Char.IsDigit(c1[k1]) && Char.IsDigit(c2[k2]))
                {
                    string sNum1 = "";
                    string sNum2 = "";
                    while (k1 < c1.Length && Char.IsDigit(c1[k1]))
                    {
                        sNum1 = sNum1 + c1[k1];
                        k1++;
                    }
                    while (k2 < c2.Length && Char.IsDigit(c2[k2]))
                    {
                        sNum2 = sNum2 + c2[k2];
                        k2++;
                    }
                    // Leading zeros do not change a run's value. For example, "a01" against "a1"
                    // finds equal numbers, continues, and then the length check returns 1.
                    if (int.Parse(sNum1) > int.Parse(sNum2))
                        return 1;
                    else if (int.Parse(sNum1) < int.Parse(sNum2))
                        return -1;
                    else
                        continue;
                }
                else
                {
                    // Codes are compared directly, so the order is case-sensitive, with 'B' (66)
                    // before 'a' (97).
                    if (c1[k1] > c2[k2])
                        return 1;
                    else if (c1[k1] < c2[k2])
                        return -1;
                    else
                    {
                        k1++;
                        k2++;
                    }
                }
            }
            //***************易错点***************
            // if的順序是不能顛簸的，在字符串等長時，先判斷字符是否都相同，再進行字符串等長判斷！
            //或者用對象長度和隊的字符長度分別判斷
            if (c1.Length == c2.Length)
                return 0;
            else if (c1.Length > c2.Length)
                return 1;
            else
                return -1;
        }


    }
}
