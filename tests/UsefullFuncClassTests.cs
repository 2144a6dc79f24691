/*
 * Exercises the static helpers of UsefullFuncClass, one group per test. The groups are
 * byte-pattern search, splitting Windows-style paths, log-stamp intervals, titled text tables, bit
 * counts and positions, and hex and byte conversions. The rest are width-aware padding, text-box
 * parsing, column letters, address files and list copying. Most expected values are worked by hand
 * in the assertions, so a change to a helper's format, or to its edge-case return (false, null,
 * "NULL" or "None"), shows up here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using UniversalProject;
using Xunit;

namespace UniversalProject.Tests
{
    public class UsefullFuncClassTests
    {
        /// <summary>
        /// Shared by several tests; the array's contents can still be changed, so no test may write
        /// to it.
        /// </summary>
        static readonly byte[] Data = { 0x7E, 0x01, 0xA5 };

        [Fact]
        public void InquireByteArrayIsExsit_FindsForwardsAndBackwardsFromAnOffset()
        {
            byte[] b = { 1, 2, 3, 4 };
            // Offset 1 compares the needle with b[1] and b[2], which are 2 and 3.
            Assert.True(UsefullFuncClass.InquireByteArrayIsExsit(new byte[] { 2, 3 }, b, 1));
            Assert.False(UsefullFuncClass.InquireByteArrayIsExsit(new byte[] { 2, 4 }, b, 1));
            // The result is true although 9 is not in b. This fits comparing from the needle's
            // index 1 when the fourth argument is 1, so 3 is matched against b[2].
            Assert.True(UsefullFuncClass.InquireByteArrayIsExsit(new byte[] { 9, 3 }, b, 2, 1));
            // A negative offset reads b backwards from index 3: b[3] = 4 and b[2] = 3 match the
            // needle.
            Assert.True(UsefullFuncClass.InquireByteArrayIsExsit(new byte[] { 4, 3 }, b, -3));
        }

        [Fact]
        public void InquireByteArrayIsExsit_FalseForNullEmptyOrLongerInput()
        {
            Assert.False(UsefullFuncClass.InquireByteArrayIsExsit(null, Data));
            Assert.False(UsefullFuncClass.InquireByteArrayIsExsit(Data, null));
            // Empty arrays give false rather than an empty match.
            Assert.False(UsefullFuncClass.InquireByteArrayIsExsit(new byte[0], new byte[0]));
            Assert.False(UsefullFuncClass.InquireByteArrayIsExsit(new byte[] { 0x7E, 0x01, 0xA5, 0 }, Data));
            // Matches that would run past either end give false. A5 fits at index 2, but the 0 has
            // no byte after it; read backwards from index 1, the third needle byte would need a
            // byte before index 0.
            Assert.False(UsefullFuncClass.InquireByteArrayIsExsit(new byte[] { 0xA5, 0 }, Data, 2));
            Assert.False(UsefullFuncClass.InquireByteArrayIsExsit(new byte[] { 0x01, 0x7E, 0 }, Data, -1));
        }

        [Fact]
        public void SplitsAWindowsPath()
        {
            Assert.Equal(new[] { "b", ".txt" }, UsefullFuncClass.ReturnFileNameExtension(@"C:\a\b.txt"));
            Assert.Equal(new[] { @"C:\a\b", ".txt" }, UsefullFuncClass.ReturnFileNamePathExtension(@"C:\a\b.txt"));
            Assert.Equal(new[] { @"C:\a", ".txt" }, UsefullFuncClass.ReturnFilePathExtension(@"C:\a\b.txt"));
        }

        [Fact]
        public void DotInAFolderName_IsNoExtensionButForReturnFilePathExtension()
        {
            Assert.Equal(new[] { "b", "None" }, UsefullFuncClass.ReturnFileNameExtension(@"C:\a.d\b"));
            Assert.Equal(new[] { @"C:\a.d\b", "None" }, UsefullFuncClass.ReturnFileNamePathExtension(@"C:\a.d\b"));
            // ReturnFilePathExtension takes everything from the last dot as the extension, even
            // across a separator, while its path part ends at the last backslash. The other two
            // helpers report "None" when the file name itself has no dot.
            Assert.Equal(new[] { @"C:\a.d", @".d\b" }, UsefullFuncClass.ReturnFilePathExtension(@"C:\a.d\b"));
        }

        [Fact]
        public void userCreateDirectory_CreatesTheLogFolder()
        {
            UsefullFuncClass.userCreateDirectory();
            // The folder is checked at a fixed absolute path, not one under the temp folder.
            Assert.True(Directory.Exists("D:\\TestGUIlog"));
        }

        [Fact]
        public void timeIntervalCompute_SecondsBetweenLogStamps()
        {
            // 10:00:59.900 plus 62.2 s gives 10:02:02.100, so the result must carry across a
            // minute and borrow in the milliseconds. The last argument compares to six decimal
            // places.
            DateTime start = new DateTime(2026, 12, 13, 10, 0, 59, 900);
            Assert.Equal(62.2, UsefullFuncClass.timeIntervalCompute(start.ToString(LogRecordAndSave.timeFormat),
                start.AddSeconds(62.2).ToString(LogRecordAndSave.timeFormat)), 6);
        }

        [Fact]
        public void timeIntervalCompute_NullEndAndFoldingAbove3000Seconds()
        {
            // A null end stamp returns 0.
            Assert.Equal(0, UsefullFuncClass.timeIntervalCompute("2026-12-13 10:00:00 000", null));
            // 10:00 to 10:55 is 3300 s, which comes back as 300, or 3000 less.
            Assert.Equal(300, UsefullFuncClass.timeIntervalCompute("2026-12-13 10:00:00 000", "2026-12-13 10:55:00 000"));
        }

        [Fact]
        public void ListStringUion_FormatsRowsUnderATitle()
        {
            string text = UsefullFuncClass.ListStringUion("t", new List<string[]>
            {
                new string[] { "COM1", "9600", "baud" },
                new string[] { "COM2", "", "note" },
                new string[] { "COM3", "4800", "" },
                new string[] { "COM4", "1", "ab" },
            });
            // The title line is 59 dashes and a space, the title, then a space and 59 dashes. Rows
            // right-align the name in 30 columns followed by ": ". A value with a comment is
            // padded to 100 and followed by "//" and the comment. An empty value prints NULL with
            // the comment unpadded, and an empty comment drops the padding. With the comment "ab",
            // the value is padded but no comment follows. The end line swaps the right half for "
            // end" and 53 dashes.
            Assert.Equal(" ".PadLeft(60, '-') + "t" + " ".PadRight(60, '-') + "\n"
                + "COM1".PadLeft(30) + ": " + "9600".PadRight(100) + "//baud\n"
                + "COM2".PadLeft(30) + ": NULL//note\n"
                + "COM3".PadLeft(30) + ": 4800\n"
                + "COM4".PadLeft(30) + ": " + "1".PadRight(100) + "\n"
                + " ".PadLeft(60, '-') + "t" + " end".PadRight(57, '-') + "\n", text);
            // A null list gives an empty string, with no title line or end line.
            Assert.Equal("", UsefullFuncClass.ListStringUion("t", null));
        }

        [Fact]
        public void BitsOfBytes()
        {
            // 0xA5 is 1010 0101, which has four set bits, at positions 0, 2, 5 and 7.
            Assert.Equal(4, UsefullFuncClass.CountBit1InByte(0xA5));
            Assert.Equal(new List<int> { 0, 2, 5, 7 }, UsefullFuncClass.Bit1Position(0xA5));
            // Across an array, bit b of byte i is position i*8+b, so 0x80 in byte 1 gives 8+7 =
            // 15.
            Assert.Equal(new List<int> { 0, 15 }, UsefullFuncClass.Bit1Position(new byte[] { 0x01, 0x80 }));
            // 0xFE has bit 0 clear, and 0xFD has bit 1 clear in byte 1, which gives positions 0
            // and 9.
            Assert.Equal(new List<int> { 0, 9 }, UsefullFuncClass.Bit0Position(new byte[] { 0xFE, 0xFD }));
            // Bits come least significant first: 0x05 sets bits 0 and 2.
            Assert.Equal(new[] { 1, 0, 1, 0, 0, 0, 0, 0 }, UsefullFuncClass.ByteToBit(0x05));
            Assert.Empty(UsefullFuncClass.Bit1Position(null));
        }

        [Fact]
        public void BytesToHexTextAndBack()
        {
            // Each byte becomes two upper-case hex digits followed by a space, the last byte
            // included.
            Assert.Equal("7E 01 A5 ", UsefullFuncClass.ByteArrayToHexString(Data));
            Assert.Equal(Data, UsefullFuncClass.HexStringToHexByte("7E01A5"));
            // stringToHexByte reads each pair of digits as a decimal number, so "12" gives 12, not
            // 0x12; for the same reason "AB" gives null below.
            Assert.Equal(new byte[] { 12, 34 }, UsefullFuncClass.stringToHexByte("1234"));
            Assert.Equal("7E 01 A5 ", UsefullFuncClass.byteToHexString(Data));
            Assert.Equal("01 A5 ", UsefullFuncClass.byteToHexString(Data, 1));
            Assert.Equal("01 ", UsefullFuncClass.byteToHexString(Data, 1, 1));
            Assert.Equal("7E01A5", UsefullFuncClass.byteToHexStringNoSpace(Data));
            // Each byte maps to the character with the same code, so 0xE9 gives U+00E9.
            Assert.Equal("A\u00E9", UsefullFuncClass.byteToString(new byte[] { 0x41, 0xE9 }));
            // The arguments are start index 1 and length 2.
            Assert.Equal(new byte[] { 0x01, 0xA5 }, UsefullFuncClass.SubByteArray(Data, 1, 2));
            Assert.Equal(new byte[] { 0xA5, 0x01, 0x7E }, UsefullFuncClass.LittleEndianBigEndianExchange(Data));
        }

        [Fact]
        public void HexRules_OffsetSpacesGateOddDigitsAndBadText()
        {
            // The arguments are start, length and spacing: length 0 runs to the end, and false
            // drops the separators.
            Assert.Equal("01A5", UsefullFuncClass.ByteArrayToHexString(Data, 1, 0, false));
            Assert.Equal("NULL", UsefullFuncClass.ByteArrayToHexString(new byte[0]));
            Assert.Equal("01 ", UsefullFuncClass.ByteArrayToHexString(Data, 1, 1));
            // Index 2 plus length 2 passes the end of the three bytes, which gives the text NULL
            // here but null from byteToHexString below.
            Assert.Equal("NULL", UsefullFuncClass.ByteArrayToHexString(Data, 2, 2));
            // Spaces, tabs and line breaks are removed first; the three digits left, ABC, take a
            // leading zero to make 0A BC.
            Assert.Equal(new byte[] { 0x0A, 0xBC }, UsefullFuncClass.HexStringToHexByte(" A B\tC\n"));
            Assert.Null(UsefullFuncClass.HexStringToHexByte("XY"));
            Assert.Null(UsefullFuncClass.stringToHexByte("AB"));
            Assert.Null(UsefullFuncClass.byteToHexString(Data, 2, 2));
        }

        [Fact]
        public void PaddingCountsCjkCharactersDouble()
        {
            // 中 counts as two columns and a as one, so width 6 needs three padding characters. The
            // GB2312, ANCSII and Unicode variants all give the same result.
            Assert.Equal("   中a", UsefullFuncClass.PadLeftExtra_GB2312("中a", 6, ' '));
            Assert.Equal("中a   ", UsefullFuncClass.PadRightExtra_GB2312("中a", 6, ' '));
            Assert.Equal("   中a", UsefullFuncClass.PadLeftExtra_ANCSII("中a", 6, ' '));
            Assert.Equal("中a   ", UsefullFuncClass.PadRightExtra_ANCSII("中a", 6, ' '));
            Assert.Equal("   中a", UsefullFuncClass.PadLeftExtra_Unicode("中a", 6, ' '));
            Assert.Equal("中a   ", UsefullFuncClass.PadRightExtra_Unicode("中a", 6, ' '));
            // Text that already fills the width is returned unchanged, not cut.
            Assert.Equal("中中", UsefullFuncClass.PadLeftExtra_GB2312("中中", 2, ' '));
        }

        [Fact]
        public void TextBoxToInt_FallsBackToTheDefaultAndShowsIt()
        {
            TextBox box = new TextBox { Text = "42" };
            // Valid text is parsed. Invalid text returns the default and also writes it back into
            // the box.
            Assert.Equal(42, UsefullFuncClass.TextBoxToInt(box, 7));
            box.Text = "4x";
            Assert.Equal(7, UsefullFuncClass.TextBoxToInt(box, 7));
            Assert.Equal("7", box.Text);
        }

        [Fact]
        public void ColumnLettersToNumbersAndBack()
        {
            // A is 1, so AB is 1*26+2 = 28.
            Assert.Equal(28, UsefullFuncClass.LetterToNumber("AB"));
            Assert.Equal("AB", UsefullFuncClass.NumberToLetter(28));
        }

        [Fact]
        public void NumberToLetter_BorrowsForZeroDigits()
        {
            // A zero remainder becomes Z, with one borrowed from the next digit. So 52 = 2*26+0 is
            // written AZ, 676 = 26*26 is written YZ, and 703 = 26*26+26+1 is AAA. Each case is
            // checked in both directions.
            foreach (var pair in new[] { Tuple.Create(26, "Z"), Tuple.Create(52, "AZ"), Tuple.Create(676, "YZ"), Tuple.Create(703, "AAA") })
            {
                Assert.Equal(pair.Item2, UsefullFuncClass.NumberToLetter(pair.Item1));
                Assert.Equal(pair.Item1, UsefullFuncClass.LetterToNumber(pair.Item2));
            }
        }

        [Fact]
        public void ReadAddressFromFile_SplitsTokensAndStripsTabs()
        {
            string file = Path.GetTempFileName();
            // Tabs are removed before splitting, so the tab-joined "12" and "34" become one token.
            // Spaces and both kinds of line break separate tokens, and a missing file returns
            // null.
            File.WriteAllText(file, "12\t34 56\r\n78\n");
            Assert.Equal(new[] { "1234", "56", "78" }, UsefullFuncClass.ReadAddressFromFile(file));
            File.Delete(file);
            Assert.Null(UsefullFuncClass.ReadAddressFromFile(file));
        }

        [Fact]
        public void CloneAndDeepCopy_LeaveTheSourceAlone()
        {
            // Changing an inner array of either copy leaves the source's array unchanged, so both
            // helpers copy the int arrays, not only the list.
            List<int[]> source = new List<int[]> { new[] { 1, 2 } };
            List<int[]> clone = UsefullFuncClass.Clone<int[]>(source);
            List<int[]> copy = UsefullFuncClass.DeepCopy(source);
            clone[0][0] = 8;
            copy[0][0] = 9;
            Assert.Equal(new[] { 1, 2 }, source[0]);
            Assert.Equal(new[] { 8, 2 }, clone[0]);
            Assert.Equal(new[] { 9, 2 }, copy[0]);
        }
    }
}
