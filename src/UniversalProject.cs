/*
 * Static byte, bit, string, path and hex helpers, plus a class that runs WinRAR.exe as a child
 * process to pack and unpack files. The two GB2312 padding helpers feed ListStringUion, which
 * builds a newline-separated report of label/value/note rows. The hex converters turn bytes into
 * text and back. NumberToLetter and LetterToNumber map numbers to and from spreadsheet-style
 * column letters. No static state is shared between the helpers. In WinRAR, each one- or
 * two-argument Compress or UnCompress call passes the directory and file name it derives to
 * RARsave or unRAR, which start the process and block until it exits.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;



namespace UniversalProject
{
    ///<summary>     
    ///针对于MVC框架初步嵌入的有效类
    ///这个相关定义的函数尽量独立运行
    ///不要引用过多其他的类，防止互补可见
    ///但是关联实在太多的情况下，建一个类的Tag相互引用
    ///不关联的类尽量用一个文件，在这个文件的前面加上using System，using System.Text等头文件
    ///这样可以防止太多的cs文件，对类代码归类整理
    ///debug: using this for 3.5 in VS2008
    ///<summary> 
    public class UsefullFuncClass
    {
        /// <summary>
        /// Returns true when _A, read from _A_offset to its end, matches _B starting at _B_offset;
        /// a negative _B_offset walks _B backwards from index -_B_offset. Null inputs, an empty _B,
        /// an _A_offset at or past the end of _A, an _A longer than _B, or an _A that runs past
        /// either end of _B all give false.
        /// </summary>
        public static bool InquireByteArrayIsExsit(byte[] _A, byte[] _B, int _B_offset = 0, int _A_offset = 0)
        {
            // Starts as true, so a loop that finds no mismatch returns true.
            bool is_exist = true;

            if (_A == null || _B == null)
            {
                return false;
            }

            if (_B.Length == 0 || _A.Length <= _A_offset)
            {
                return false;
            }

            if (_A.Length > _B.Length)
            {
                return false;
            }

            // Backward walk example: _A = {1,2}, _B = {9,2,1}, _B_offset = -2 compares _A[0] with
            // _B[2] and _A[1] with _B[1], so the result is true.
            if (_B_offset< 0)
            {
                for (int i = 0; i < _A.Length - _A_offset; ++i)
                {
                    // The index into _B is -i - _B_offset, so it falls as i rises; both bounds are
                    // checked before indexing so a walk past either end returns false rather than
                    // throwing.
                    if (-i - _B_offset >= _B.Length || -i - _B_offset < 0
                        || !_A[i + _A_offset].Equals(_B[-i - _B_offset]))
                    {
                        is_exist = false;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < _A.Length - _A_offset; ++i)
                {
                    // Forward example: _A = {2,1}, _B = {9,2,1}, _B_offset = 1 matches _B[1..2];
                    // with _B_offset = 2 the second step reaches index 3 and returns false.
                    if (i + _B_offset >= _B.Length || !_A[i + _A_offset].Equals(_B[i + _B_offset]))
                    {
                        is_exist = false;
                        break;
                    }
                }
            }

            return is_exist;
        }

        /// <summary>
        /// Returns {bare file name, extension with its dot}, or "None" as the extension;
        /// "C:\a\b.txt" gives {"b", ".txt"} and "C:\a.d\b" gives {"b", "None"}, because the
        /// backward scan stops at the first backslash.
        /// </summary>
        public static string[] ReturnFileNameExtension(string path)
        {
            string[] results = new string[2];
            char[] spilt_char;
            string[] path_split;
            string path_part;
            int index;
            bool has_extension = false;

            // The loop stops at index 1, so a dot at index 0 (".txt") is not treated as an
            // extension.
            for (index = path.Length - 1; index > 0; --index)
            {
                if (path[index] == '\\')
                {
                    break;
                }
                else if (path[index] == '.')
                {
                    has_extension = true;
                    break;
                }
            }

            if (has_extension)
            {
                results[1] = path.Substring(index, path.Length - index);
                path_part = path.Substring(0, index);
            }
            else
            {
                results[1] = "None";
                path_part = path;
            }

            spilt_char = new char[1] { '\\' };
            path_split = path_part.Split(spilt_char, StringSplitOptions.RemoveEmptyEntries);
            // Takes the last non-empty segment; an empty path, or one made only of backslashes,
            // leaves path_split empty and this index throws IndexOutOfRangeException.
            results[0] = path_split[path_split.Length - 1];

            return results;
        }

        /// <summary>
        /// Same scan as ReturnFileNameExtension, but keeps the directory: "C:\a\b.txt" gives
        /// {"C:\a\b", ".txt"}, and "C:\a.d\b" gives {"C:\a.d\b", "None"}.
        /// </summary>
        public static string[] ReturnFileNamePathExtension(string path)
        {
            string[] results = new string[2];
            int index;
            bool has_extension = false;

            for (index = path.Length - 1; index > 0; --index)
            {
                if (path[index] == '\\')
                {
                    break;
                }
                else if (path[index] == '.')
                {
                    has_extension = true;
                    break;
                }
            }

            if (has_extension)
            {
                results[1] = path.Substring(index, path.Length - index);
                results[0] = path.Substring(0, index);
            }
            else
            {
                results[1] = "None";
                results[0] = path;
            }

            return results;
        }

        /// <summary>
        /// Returns {directory without its trailing backslash, extension}; "C:\a\b.txt" gives
        /// {"C:\a", ".txt"}.
        /// </summary>
        public static string[] ReturnFilePathExtension(string path)
        {
            string[] results = new string[2];
            int index;
            bool has_extension = false;

            for (index = path.Length - 1; index > 0; --index)
            {
                if (path[index] == '\\')
                {
                    break;
                }
            }
            // If there is no backslash after index 0 the loop ends at 0, so the directory part is
            // "".
            results[0] = path.Substring(0, index);
            // This second scan does not stop at a backslash, so a dot in a folder name counts:
            // "C:\a.d\b" gives the extension ".d\b".
            for (index = path.Length - 1; index > 0; --index)
            {
                if (path[index] == '.')
                {
                    has_extension = true;
                    break;
                }
            }

            if (has_extension)
            {
                results[1] = path.Substring(index, path.Length - index);
            }
            else
            {
                results[1] = "None";
            }

            return results;
        }

        /// <summary>
        /// Creates the fixed log directory only when it is absent.
        /// </summary>
        public static void userCreateDirectory()
        {
            if (!Directory.Exists("D:\\TestGUIlog"))
            {
                Directory.CreateDirectory("D:\\TestGUIlog");
            }
        }

        /// <summary>
        /// Returns the seconds from time1 to time2, read from the second to fifth fields after
        /// splitting on ':' and ' '; the first of those four is parsed but never enters the result,
        /// so only minutes, seconds and milliseconds count.
        /// </summary>
        public static double timeIntervalCompute(string time1, string time2)
        {
            // Only time2 is checked for a blank or null value; time1 must hold at least five
            // fields or indexing throws, and a non-numeric field throws FormatException.
            if (time2 == " " || time2 == null)
            {
                return 0;
            }
            char[] spiltChar = { ':', ' ' };
            string[] s1 = time1.Split(spiltChar);
            string[] s2 = time2.Split(spiltChar);
            int[] t1 = new int[4];
            int[] t2 = new int[4];
            double time = 0;

            for (int i = 0; i < 4; ++i)
            {
                t1[i] = Convert.ToInt32(s1[i + 1]);
                t2[i] = Convert.ToInt32(s2[i + 1]);
            }

            // Borrow example: time1 "x 10:05:59:900", time2 "x 10:06:01:100" gives t1
            // {10,5,59,900}, t2 {10,6,1,100}; milliseconds 1100-900 give 0.2, seconds 60-59 add 1,
            // minutes 5-5 add nothing, so the result is 1.2.
            if (t2[3] < t1[3])
            {
                t2[3] += 1000;
                t2[2] -= 1;
                time = t2[3] - t1[3];
                time = time / 1000;
            }
            else if (t2[3] > t1[3])
            {
                time = t2[3] - t1[3];
                time = time / 1000;
            }
            if (t2[2] < t1[2])
            {
                t2[2] += 60;
                t2[1] -= 1;
                time += t2[2] - t1[2];
            }
            else if (t2[2] > t1[2])
            {
                time += t2[2] - t1[2];
            }
            // A smaller minute in time2 is taken as a wrap past the hour by adding 60 before the
            // difference.
            if (t2[1] < t1[1])
            {
                t2[1] += 60;
                time += (t2[1] - t1[1]) * 60;
            }
            else if (t2[1] > t1[1])
            {
                time += (t2[1] - t1[1]) * 60;
            }
            if (time > 3000)//1 hour.
            {
                time = 3600 - time;
            }
            return time;
        }

        /// <summary>
        /// Each _data row needs three strings: [0] is a label right-aligned to width 30, [1] the
        /// value, and [2] a note that selects the layout. A null _data gives "".
        /// </summary>
        public static string ListStringUion(string title, List<string[]> _data)
        {
            List<string> strList = new List<string>();

            if (_data != null)
            {
                string temp;
                if (title != null)
                {
                    // " ".PadLeft(60, '-') is 59 dashes then a space, so the header is 59 dashes,
                    // a space, the title, a space and 59 dashes.
                    temp = " ".PadLeft(60, '-') + title
                        + " ".PadRight(60, '-');
                    strList.Add(temp);
                }
                for (int i = 0; i < _data.Count; ++i)
                {
                    temp = PadLeftExtra_GB2312(_data[i][0], 30, ' ') + ": ";
                    // A non-empty note pads the value to width 100 so notes line up; a note longer
                    // than two characters is then appended after "//". Row[2] must not be null,
                    // since Length is read on it.
                    if (_data[i][2].Length > 0)
                    {
                        if (_data[i][1] != null && _data[i][1].Length > 0)
                        {
                            temp += PadRightExtra_GB2312(_data[i][1], 100, ' ');
                        }
                        else
                        {
                            temp += "NULL";
                        }
                        if (_data[i][2].Length > 2)
                        {
                            temp = temp + "//" + _data[i][2];
                        }
                    }
                    else if (_data[i][1] != null)
                    {
                        temp += _data[i][1];
                    }
                    else
                    {
                        temp += "NULL";
                    }
                    strList.Add(temp);
                }
                if (title != null)
                {
                    // " end".PadRight(57, '-') is " end" plus 53 dashes, so the footer is the same
                    // width as the header line.
                    temp = " ".PadLeft(60, '-') + title
                            + " end".PadRight(57, '-');
                    strList.Add(temp);
                }
            }

            StringBuilder strBud = new StringBuilder();
            foreach (var s in strList)
            {
                // Every line ends in '\n', which FormatListOfStringForShow splits on to get one
                // entry per line.
                strBud.AppendFormat("{0}\n", s);
            }
            return strBud.ToString();
        }

        /// <summary>
        /// 计算一个byte的值，byte为bit表示的8个1和0，这里计算为1时对应的个数，常用于PS HLR工程AVP和PLMN数据计算；
        /// </summary>
        /// <param name="bTemp">byte数据</param>
        /// <returns>所有byte为1时的和</returns>
        public static int CountBit1InByte(byte bTemp)
        {
            int res = 0;
            // Tests the lowest bit and shifts right eight times; 0xB4 (binary 10110100) gives 4.
            for (int i = 0; i < 8; ++i)
            {
                if ((bTemp & 0x1) == 0x1)
                {
                    res++;
                }
                bTemp = (byte)(bTemp >> 1);
            }

            return res;
        }

        /// <summary>
        /// 计算一个byte的值，byte为bit表示的8个1和0，将其中所有为1的位置记录下来，常用于MVNO数据构建 和 计算；
        /// </summary>
        /// <param name="bTemp">byte数据</param>
        /// <returns>所有byte为1时的位置</returns>
        public static List<int> Bit1Position(byte bTemp)
        {
            List<int> posBit1 = new List<int>();
            // Positions count from the least significant bit as 0; 0x05 gives {0, 2}.
            for (int i = 0; i < 8; ++i)
            {
                if ((bTemp & 0x1) == 0x1)
                {
                    posBit1.Add(i);
                }
                bTemp = (byte)(bTemp >> 1);
            }

            return posBit1;
        }

        /// <summary>
        /// 计算一个byte数组的值，这里计算为1时对应的bit位置。每个byte的值等同于给定的byte，最大位置为：8个类型统一处理，为1时，记录为原来byte的值；
        /// </summary>
        /// <param name="_data">byte数据</param>
        /// <returns>所有byte为1时的位置</returns>
        public static List<int> Bit1Position(byte[] _data)
        {
            List<int> posBit1List = new List<int>();
            byte temp = 0x00;

            if (_data == null)
                return posBit1List;

            ///带数组
            for (int i = 0; i < _data.Length * 8; ++i)
            {
                // Loads the next byte every eight steps, so bit j of byte k is reported as k * 8 +
                // j; {0x01, 0x80} gives {0, 15}.
                if (i % 8 == 0)
                {
                    temp = _data[i / 8];
                }
                if ((temp & 0x1) == 0x1)
                {
                    posBit1List.Add(i);
                }
                temp = (byte)(temp >> 1);
            }

            return posBit1List;
        }

        /// <summary>
        /// 计算一个byte数组的值，这里计算为0时对应的bit位置。每个byte的值等同于给定的byte，最大位置为：8个类型统一处理，为0时，记录为原来byte的值；
        /// </summary>
        /// <param name="_data">byte数据</param>
        /// <returns>所有byte为0时的位置</returns>
        public static List<int> Bit0Position(byte[] _data)
        {
            List<int> posBit0List = new List<int>();
            byte temp = 0x00;

            if (_data == null)
                return posBit0List;

            ///带数组
            for (int i = 0; i < _data.Length * 8; ++i)
            {
                // Same byte walk as Bit1Position, keeping clear bits instead; {0xFE} gives {0}.
                if (i % 8 == 0)
                {
                    temp = _data[i / 8];
                }
                if ((temp & 0x1) == 0x00)
                {
                    posBit0List.Add(i);
                }
                temp = (byte)(temp >> 1);
            }

            return posBit0List;
        }

        /// <summary>
        /// 将一个byte转成一个int数组；
        /// </summary>
        /// <param name="_data">byte数据</param>
        /// <returns>长度为8的int数组对应每个bit的值</returns>
        public static int[] ByteToBit(byte _data)
        {
            // Index 0 holds the least significant bit; 0x06 gives {0,1,1,0,0,0,0,0}.
            int[] bitArray = new int[8];
            for (int i = 0; i < bitArray.Length; ++i)
            {
                bitArray[i] = _data & 0x1;
                _data = (byte)(_data >> 1);
            }

            return bitArray;
        }

        /// <summary>
        /// byte 数据转换成HEX STRING 字符串
        /// </summary>
        /// <param name="array">byte数据</param>
        /// <param name="offset">这个参数改变数据的起始索引，表示从第几个开始拷贝数据</param>
        /// <param name="length">这个参数用于保护数组，不能超过数据长度，
        /// 表示从offset开始拷贝几个数据
        /// 可以不使用，默认为0，拷贝到数组末尾</param>
        /// <param name="isSpace">&false表示后面没有空格，反正有空格</param>
        /// <returns>字符串对应的16进制表示</returns>
        public static string ByteArrayToHexString(byte[] array, int offset = 0, int length = 0, bool isSpace = true)
        {
            // A non-zero length converts that many bytes from offset; zero runs to the end of the
            // array. If offset + length passes the end of the array, the result is "NULL".
            // Empty or null input also gives "NULL".
            if (array != null && array.Length != 0 && offset < array.Length)
            {
                if (offset + length <= array.Length || length == 0)
                {
                    StringBuilder bud = new StringBuilder();
                    // Example: a five-byte array with offset 1 and length 2 gives end 3, so bytes
                    // 1 and 2 are converted.
                    int end = length == 0 ? array.Length : offset + length;

                    if (isSpace)
                    {
                        for (int i = offset; i < end; ++i)
                        {
                            // Each byte is followed by a space, so the spaced form ends in a
                            // trailing space, as in "0A 1B ".
                            bud.AppendFormat("{0} ", array[i].ToString("X2"));
                        }
                    }
                    else
                    {
                        for (int i = offset; i < end; ++i)
                        {
                            bud.AppendFormat("{0}", array[i].ToString("X2"));
                        }
                    }
                    return bud.ToString();
                }
            }
            return "NULL";
        }

        /// <summary>
        /// 往左填充汉字后,使字符固定长度。
        /// 原理比较简单,即先计算出s中有多个汉字，再填充多个汉字占用的空格。
        /// </summary>
        /// <param name="s">源字符串。</param>
        /// <param name="length">指定字符串要填充的长度，为字节长度。</param>
        /// <param name="c">填充的字符。</param>
        /// <returns>返回填充后的字符串。</returns>
        public static string PadLeftExtra_GB2312(string s, int length, char c)
        {
            if (s == null)
                s = string.Empty;

            System.Text.Encoding gb2312 = Encoding.GetEncoding("GB2312");

            // Counts characters that take two bytes in GB2312 so the padding can treat each as two
            // columns wide.
            int cnOffset = 0;
            foreach (char temp in s.ToCharArray())
            {
                if (gb2312.GetByteCount(temp.ToString()) == 2)
                    cnOffset++;
            }
            // Example: "ab中" with length 10 counts 1, pads to 9 characters, so 6 fill characters
            // plus a display width of 4 gives 10 columns. When length is not above the count, the
            // target is 1, which leaves any non-empty string unchanged.
            return s.PadLeft((length > cnOffset ? length - cnOffset : 1), c);
        }

        /// <summary>
        /// 往右填充汉字后,使字符固定长度。
        /// 原理比较简单,即先计算出s中有多个汉字，再填充多个汉字占用的空格。
        /// </summary>
        /// <param name="s">源字符串。</param>
        /// <param name="length">指定字符串要填充的长度</param>
        /// <param name="c">填充的字符。</param>
        /// <returns>返回填充后的字符串。</returns>
        public static string PadRightExtra_GB2312(string s, int length, char c)
        {
            if (s == null)
                s = string.Empty;

            System.Text.Encoding gb2312 = Encoding.GetEncoding("GB2312");

            int cnOffset = 0;
            foreach (char temp in s.ToCharArray())
            {
                if (gb2312.GetByteCount(temp.ToString()) == 2)
                    cnOffset++;
            }
            // Same width rule as PadLeftExtra_GB2312, with the fill on the right.
            return s.PadRight((length > cnOffset ? length - cnOffset : 1), c);
        }

        /// <summary>
        /// 往左填充汉字后,使字符固定长度。
        /// 原理比较简单,即先计算出s中有多个汉字，再填充多个汉字占用的空格。
        /// </summary>
        /// <param name="s">源字符串。</param>
        /// <param name="length">指定字符串要填充的长度，为字节长度。</param>
        /// <param name="c">填充的字符。</param>
        /// <returns>返回填充后的字符串。</returns>
        public static string PadLeftExtra_ANCSII(string s, int length, char c)
        {
            if (s == null)
                s = string.Empty;
            int cnCount = 0;
            foreach (char temp in s.ToCharArray())
            {
                // Counts characters with a code above 0x80 as double width.
                if (Convert.ToInt32(temp) > 0x80)
                    cnCount++;
            }
            // If the count exceeds length, the width is negative and PadLeft throws
            // ArgumentOutOfRangeException.
            return s.PadLeft(length - cnCount, c);
        }

        /// <summary>
        /// 往右填充汉字后,使字符固定长度。
        /// 原理比较简单,即先计算出s中有多个汉字，再填充多个汉字占用的空格。
        /// </summary>
        /// <param name="s">源字符串。</param>
        /// <param name="length">指定字符串要填充的长度。</param>
        /// <param name="c">填充的字符。</param>
        /// <returns>返回填充后的字符串。</returns>
        public static string PadRightExtra_ANCSII(string s, int length, char c)
        {
            if (s == null)
                s = string.Empty;
            int cnCount = 0;
            foreach (char temp in s.ToCharArray())
            {
                if (Convert.ToInt32(temp) > 0x80)
                    cnCount++;
            }

            // As in the left-padding form, a count above length makes PadRight throw
            // ArgumentOutOfRangeException.
            return s.PadRight(length - cnCount, c);
        }

        /// <summary>
        /// 往左填充unicode汉字后,使字符固定长度。
        /// 原理比较简单,即先计算出s中有多个汉字，再填充多个汉字占用的空格。
        /// </summary>
        /// <param name="s">源字符串。</param>
        /// <param name="length">指定字符串要填充的长度。</param>
        /// <param name="c">填充的字符。</param>
        /// <returns>返回填充后的字符串。</returns>
        public static string PadLeftExtra_Unicode(string s, int length, char c)
        {
            if (s == null)
                s = string.Empty;
            int cnCount = 0;
            // Matches one character in the range U+4E00 to U+9FA5; each one counts as two columns.
            Regex reg = new Regex("^[\u4E00-\u9FA5]$");
            for (int i = 0; i < s.Length; ++i)
            {
                if (reg.IsMatch(s.Substring(i, 1)))
                {
                    cnCount++;
                }
            }
            // Width is length minus the count; a negative result makes PadLeft throw.
            return s.PadLeft(length - cnCount, c);
        }

        /// <summary>
        /// 往右填充unicode汉字后,使字符固定长度。
        /// 原理比较简单,即先计算出s中有多个汉字，再填充多个汉字占用的空格。
        /// </summary>
        /// <param name="s">源字符串。</param>
        /// <param name="length">指定字符串要填充的长度。</param>
        /// <param name="c">填充的字符。</param>
        /// <returns>返回填充后的字符串。</returns>
        public static string PadRightExtra_Unicode(string s, int length, char c)
        {
            if (s == null)
                s = string.Empty;
            int cnCount = 0;
            Regex reg = new Regex("^[\u4E00-\u9FA5]$");
            for (int i = 0; i < s.Length; ++i)
            {
                if (reg.IsMatch(s.Substring(i, 1)))
                {
                    cnCount++;
                }
            }

            // Width is length minus the count; a negative result makes PadRight throw.
            return s.PadRight(length - cnCount, c);
        }

        /// <summary>
        /// 将给定的数据按照相反的顺序依次赋值给一个新的byte[]数组
        /// </summary>
        /// <param name="data">给定的byte[]数组</param>
        /// <returns>新的byte[]数组</returns>
        public static byte[] LittleEndianBigEndianExchange(byte[] data)
        {
            if (data != null)
            {
                // Fills a new array, so the input is not modified; a null input is returned as
                // null.
                byte[] newdata = new byte[data.Length];
                for (int count = 0; count < newdata.Length; ++count)
                {
                    newdata[count] = data[newdata.Length - 1 - count];
                }
                return newdata;
            }

            return data;
        }

        /// <summary>
        /// 16进制字符串转换为16进制的数组
        /// </summary>
        /// <param name="hexString">字符串</param>
        /// <returns>对应的数组</returns>
        public static byte[] HexStringToHexByte(string hexString)
        {
            byte[] returnBytes;
            try
            {
                hexString = System.Text.RegularExpressions.Regex.Replace(hexString, @"\s", "");
                string temp = null;
                // An odd count of digits gets a leading "0", so "ABC" becomes "0ABC" and gives
                // {0x0A, 0xBC}.
                if (hexString.Length % 2 != 0)
                {
                    temp = "0" + hexString;
                    returnBytes = new byte[temp.Length / 2];
                }
                else
                {
                    temp = hexString;
                    returnBytes = new byte[temp.Length / 2];
                }

                for (int i = 0; i < returnBytes.Length; i++)
                {
                    returnBytes[i] = Convert.ToByte(
                        temp.Substring(i * 2, 2), 16);
                }
                return returnBytes;
            }
            catch
            {
                // A non-hex pair, or a null input that makes Regex.Replace throw, ends here with
                // null; an empty string gives an empty array.
                return null;
            }
        }

        /// <summary>
        /// Same pairing and padding as HexStringToHexByte, but each pair is read as a decimal
        /// number.
        /// </summary>
        public static byte[] stringToHexByte(string hexString)
        {
            byte[] returnBytes;
            try
            {
                hexString = System.Text.RegularExpressions.Regex.Replace(hexString, @"\s", "");
                string temp = null;
                if (hexString.Length % 2 != 0)
                {
                    temp = "0" + hexString;
                    returnBytes = new byte[temp.Length / 2];
                }
                else
                {
                    temp = hexString;
                    returnBytes = new byte[temp.Length / 2];
                }
                for (int i = 0; i < returnBytes.Length; i++)
                {
                    // Base 10 here: "1234" gives {12, 34}, and a pair such as "9A" throws
                    // FormatException and returns null.
                    returnBytes[i] = Convert.ToByte(
                        temp.Substring(i * 2, 2), 10);
                }
                return returnBytes;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 给定的byte[]转换成可输出的字符串
        /// </summary>
        /// <param name="b">给定的byte[]数组</param>
        /// <returns>可输出的字符串</returns>
        public static string byteToHexString(byte[] b)
        {
            // Starts as null, so a null or empty array gives null rather than "", and each byte
            // adds a trailing space.
            string hexString = null;
            if (b != null)
            {
                for (int i = 0; i < b.Length; i++)
                {
                    hexString = hexString + b[i].ToString("X2") + " ";
                }
            }
            return hexString;
        }

        /// <summary>
        /// Converts from offset to the end; an offset at or past the end gives null.
        /// </summary>
        public static string byteToHexString(byte[] b, int offset)
        {
            string hexString = null;
            if (b != null && offset < b.Length)
            {
                for (int i = offset; i < b.Length; i++)
                {
                    hexString = hexString + b[i].ToString("X2") + " ";
                }
            }
            return hexString;
        }

        /// <summary>
        /// Converts length bytes starting at index; if index + length passes the end, the result is
        /// null.
        /// </summary>
        public static string byteToHexString(byte[] b, int index, int length)
        {
            string hexString = null;
            if (b != null && index + length <= b.Length)
            {
                for (int i = 0; i < length; i++)
                {
                    hexString = hexString + b[i + index].ToString("X2") + " ";
                }
            }
            return hexString;
        }
        /// <summary>
        /// 给定的byte[]转换成可输出的字符串,不带有空格
        /// </summary>
        /// <param name="b">给定的byte[]数组</param>
        /// <returns>可输出的字符串</returns>
        public static string byteToHexStringNoSpace(byte[] b)
        {
            // Same as byteToHexString but without separators; {0x0A, 0x1B} gives "0A1B".
            string hexString = null;
            if (b != null)
            {
                for (int i = 0; i < b.Length; i++)
                {
                    hexString = hexString + b[i].ToString("X2");
                }
            }
            return hexString;
        }

        /// <summary>
        /// Maps each byte to the character with the same code, so 0x41 gives "A" and 0xE9 gives
        /// "é"; bytes never reach the surrogate range, so ConvertFromUtf32 never throws here.
        /// </summary>
        public static string byteToString(byte[] b)
        {
            StringBuilder res = new StringBuilder();
            for (int i = 0; i < b.Length; i++)
            {
                res.AppendFormat("{0}", Char.ConvertFromUtf32(b[i]));
            }
            return res.ToString();
        }

        /// <summary>
        /// Copies _length bytes starting at _index; a range past the end of _data throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static byte[] SubByteArray(byte[] _data, int _index, int _length)
        {
            byte[] data = new byte[_length];
            for (int i = 0; i < _length; ++i)
            {
                data[i] = _data[_index + i];
            }
            return data;
        }


        /// <summary>
        /// Parses the box text; on any failure, including empty text, returns _default and writes
        /// it back into the box, so the box then shows the value that was used.
        /// </summary>
        public static int TextBoxToInt(TextBox _textBox, int _default=0)
        {
            int ret = 0;

            try
            {
                ret = Convert.ToInt32(_textBox.Text);
            }
            catch
            {
                ret = _default;
                _textBox.Text = _default.ToString();
            }

            return ret;
        }

        /// <summary>
        /// 将字母表示的列 转化为数字
        /// </summary>
        /// <param name="value">字母表示的列</param>
        /// <returns>字母对应的数字</returns>
        public static int LetterToNumber(string value)
        {
            int result = 0;
            int j = 0;

            //根据ez函数的特点，将列号转换为数字。其中A对应1，B对应2，依次类推
            for (int i = value.Length - 1; i >= 0; i--)
            {
                // 'A' is 0x41, so subtracting 0x40 maps A to 1 through Z to 26; a lowercase letter
                // gives a value above 26.
                int digit = value[i];
                digit -= 0x40;

                // Bijective base 26: "AB" gives 2 * 1 + 1 * 26 = 28.
                result += (int)Math.Pow(26, j) * digit;
                j++;
            }

            return result;
        }

        /// <summary>
        /// 将数字转化为列号
        /// </summary>
        /// <param name="value">数字</param>
        /// <returns>数字对应的列号</returns>
        public static string NumberToLetter(int value)
        {
            string result = null;

            List<int> div_result = new List<int>();
            // Collects base-26 digits, lowest first, until the value is 0; 28 gives {2, 1}. An
            // input of 0 leaves the list empty, and the index below throws
            // ArgumentOutOfRangeException.
            for (; value / 26 != 0 || value % 26 != 0; value /= 26)
            {
                div_result.Add(value % 26);
            }

            for (int i = 0; i < div_result.Count - 1; ++i)
            {
                // A zero digit, or one that a borrow left at -1, borrows 26 from the next digit,
                // because there is no zero letter. 52 gives {0, 2}, which becomes {26, 1} and then
                // "AZ"; 676 gives {0, 0, 1}, then {26, -1, 1}, then {26, 25, 0} and "YZ".
                if (div_result[i] <= 0)
                {
                    div_result[i + 1] -= 1;
                    div_result[i] += 26;
                }
            }

            // After the borrow loop, every digit but the top one is between 1 and 26, so Remove,
            // which deletes the first match by value, removes the top zero.
            if (div_result[div_result.Count - 1] == 0)
            {
                div_result.Remove(div_result[div_result.Count - 1]);
            }

            for (int i = div_result.Count - 1; i >= 0; --i)
            {
                // Adding 0x40 turns 1..26 into 'A'..'Z', highest digit first.
                char temp = Convert.ToChar(div_result[i] + 0x40);
                result += temp.ToString();
            }
            return result;
        }

        /// <summary>
        /// 从addressFile文件中以空格，回车，换行分隔顺序去读各个字符串，并去除字符中间的所有空格，返回字符串数组
        /// </summary>
        /// <param name="filePath">输入地址的文件</param>
        /// <returns>返回addressFile文件中以空格，回车，换行符分隔开的字符串中所有空格的字符串数组</returns>
        public static string[] ReadAddressFromFile(string filePath)
        {
            string[] addressStringArray = null;
            // A null, empty or missing path returns null rather than an empty array.
            if (!String.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                string dataLine = File.ReadAllText(filePath);
                char[] splitChar = { ' ', '\n', '\r'};
                // Splitting on space, CR and LF drops empty entries; the Replace below then strips
                // other whitespace such as tabs, so a token made only of tabs becomes "".
                string[] rawAddressStrings = dataLine.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                addressStringArray = new string[rawAddressStrings.Length];
                int i = 0;
                foreach (var str in rawAddressStrings)
                {
                    addressStringArray[i] = Regex.Replace(str, @"\s", "");
                    ++i;
                }
            }
            return addressStringArray;
        }


        /// <summary>
        /// 泛型的一种深度拷贝的方式
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="List"></param>
        /// <returns></returns>
        public static List<T> Clone<T>(object List)
        {
            using (Stream objectStream = new MemoryStream())
            {
                // BinaryFormatter needs the object graph to be marked serializable, and the
                // as-cast yields null when the copy is not a List<T>.
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(objectStream, List);
                objectStream.Seek(0, SeekOrigin.Begin);
                return formatter.Deserialize(objectStream) as List<T>;
            }
        }

        /// <summary>
        /// Copies by an XML round trip, so T needs a public parameterless constructor, and only
        /// public read/write fields and properties are carried over.
        /// </summary>
        public static T DeepCopy<T>(T obj)
        {
            using (MemoryStream rems = new MemoryStream())
            {
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                serializer.Serialize(rems, obj);
                rems.Seek(0, SeekOrigin.Begin);
                object objCopy = serializer.Deserialize(rems);
                rems.Close();
                return (T)objCopy;
            }
        }
    }

    /// <summary>
    /// Runs WinRAR.exe with the path found in the App Paths registry key; a missing key makes
    /// OpenSubKey return null, and the resulting exception reaches the caller.
    /// </summary>
    public class WinRAR
    {
        /// <summary>
        /// 压缩文件,压缩文件完全路径名
        /// </summary>
        /// <param name="_pathName">压缩文件完全路径名</param>
        public void Compress(string _pathName)
        {
            // Example: "C:\d\log.txt" becomes directory "C:\d" and name "log.txt".
            this.Compress(Path.GetDirectoryName(_pathName), Path.GetFileName(_pathName));
        }

        /// <summary>
        /// 压缩文件,输入压缩文件路径和文件名.
        /// </summary>
        /// <param name="_path">压缩文件路径</param>
        /// <param name="_Name">压缩文件名,无路径</param>
        public void Compress(string _path, string _Name)
        {
            // Builds the archive name from the file name without its extension, so "log.txt" is
            // packed into "log.rar" in the same directory.
            this.RARsave(_path + "\\" + _Name, _path, Path.GetFileNameWithoutExtension(_Name) + ".rar");
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="patch">包含了完整路径+文件名</param>
        /// <param name="rarPatch">保存路径</param>
        /// <param name="rarName">保存的压缩包名</param>
        public void RARsave(string patch, string rarPatch, string rarName)
        {
            try
            {
                RegistryKey regKeyRoot = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\WinRAR.exe");
                string sPath = regKeyRoot.GetValue("").ToString();//取WinRAR.exe的路径   
                regKeyRoot.Close();
                // The "a" command adds the file to the archive, -df deletes the source file after
                // archiving, and -ibck runs WinRAR in the background.
                string args = " a \"" + rarName + "\" \"" + patch + "\" -df -ibck";
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = sPath;
                startInfo.Arguments = args;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;  // 隐藏 黑窗口
                startInfo.CreateNoWindow = false;
                // The archive name is relative, so the working directory decides where the archive
                // is written.
                startInfo.WorkingDirectory = rarPatch;// (文件及目录名)所在的targetdir  
                Process process = new Process();
                process.StartInfo = startInfo;
                process.Start();
                // Blocks the calling thread until WinRAR exits, so the archive is complete when
                // this returns.
                process.WaitForExit();
                process.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="_pathName">解压路径</param>
        public void UnCompress(string _pathName)
        {
            // Splits the archive path into directory and file name, so the archive is extracted
            // into its own directory.
            this.UnCompress(Path.GetDirectoryName(_pathName), Path.GetFileName(_pathName));
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="_path">解压路径</param>
        /// <param name="_Name">解压后的文件名</param>
        public void UnCompress(string _path, string _Name)
        {
            // Passes the same directory as both working directory and extraction target.
            this.unRAR(_path,_path, _Name);
        }

        /// <summary>
       /// 解压rar文件
       /// </summary>
       /// <param name="patch">要解压的文件所在的目录</param>
       /// <param name="unRARPatch">解压后的存放目录</param>
       /// <param name="rarName">保存的压缩包名</param>
       public void unRAR(string patch, string unRARPatch, string rarName)
        {
            try
            {


            RegistryKey regKeyRoot = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\WinRAR.exe");
            string sPath = regKeyRoot.GetValue("").ToString();//取WinRAR.exe的路径   
            regKeyRoot.Close();
            // The "e" command extracts files without their stored folders, and -y answers yes to
            // every prompt, so existing files are overwritten.
            string args = "e \"" + rarName + "\" \"" + unRARPatch + "\" -y -ibck";
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = sPath;
            startInfo.Arguments = args;
            // Unlike RARsave, this disables shell execution, so FileName must be the executable
            // path read from the registry.
            startInfo.UseShellExecute = false;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;  // 隐藏 黑窗口
            startInfo.CreateNoWindow = false;
            startInfo.WorkingDirectory = patch;// (文件及目录名)所在的targetdir
            Process process = new Process();
            process.StartInfo = startInfo;
            process.Start();
            process.WaitForExit();
            process.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
