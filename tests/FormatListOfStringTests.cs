/*
 * Checks that AddStringList, called through the IFormatListOfString interface, appends a second
 * titled list to an untitled first one, and that ToString returns the combined rows as one string
 * per line.
 */
using System.Collections.Generic;
using UniversalProject;
using Xunit;

namespace UniversalProject.Tests
{
    public class FormatListOfStringTests
    {
        [Fact]
        public void AddStringList_JoinsTheLinesOfTwoLists()
        {
            IFormatListOfString first = new FormatListOfStringForShow(null,
                new List<string[]> { new string[] { "a", "1", "" } });
            FormatListOfStringForShow second = new FormatListOfStringForShow("t",
                new List<string[]> { new string[] { "b", "2", "" } });

            // The second list's title line sits between the two lists' rows, and its end line
            // closes the output; the untitled first list adds neither a title line nor an end
            // line.
            List<string> lines = first.AddStringList(second).ToString();

            Assert.Equal(new List<string>
            {
                "a".PadLeft(30) + ": 1",
                " ".PadLeft(60, '-') + "t" + " ".PadRight(60, '-'),
                "b".PadLeft(30) + ": 2",
                " ".PadLeft(60, '-') + "t" + " end".PadRight(57, '-'),
            }, lines);
        }
    }
}
