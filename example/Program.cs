/*
 * Runs three independent demos in order: prints a titled table line by line, sorts an array of
 * names, and turns a spaced hex string into bytes and back into text.
 */
using System;
using System.Collections.Generic;
using UniversalProject;

namespace Example
{
    /// <summary>
    /// A caller's program: formats a small table, sorts some names and prints bytes as hex.
    /// </summary>
    class Program
    {
        static void Main()
        {
            IFormatListOfString table = new FormatListOfStringForShow("ports", new List<string[]>
            {
                new string[] { "COM1", "9600", "baud rate" },
                new string[] { "COM2", "", "" },
            });
            // This ToString yields a sequence of strings, which are printed one per line.
            foreach (string line in table.ToString())
                Console.WriteLine(line);

            string[] names = { "file10", "File2", "file9", "file1" };
            // No result is kept from this call; the same array is printed next.
            SortFunctionClass.QuickSort(names);
            Console.WriteLine(string.Join(", ", names));

            byte[] data = UsefullFuncClass.HexStringToHexByte("7E 01 A5");
            Console.WriteLine(UsefullFuncClass.ByteArrayToHexString(data));
        }
    }
}
