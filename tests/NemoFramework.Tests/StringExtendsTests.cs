/*
 * Pins the behaviour of RemoveSpecialCharacters and GetLast, including empty, null and
 * out-of-range input.
 */
using System;
using NemoFramework.Utils.Common;
using Xunit;

namespace NemoFramework.Tests
{
    public class StringExtendsTests
    {
        [Fact]
        public void RemoveSpecialCharacters_DropsOnlyTheFourSpecials()
        {
            // '#', '\', '&' and '?' are removed, while '/', '=' and spaces stay: "a#b c\/d&=e?"
            // becomes "ab c/d=e".
            Assert.Equal("ab c/d=e", @"a#b c\/d&=e?".RemoveSpecialCharacters());
            Assert.Equal("", "".RemoveSpecialCharacters());
            Assert.Throws<NullReferenceException>(() => ((string)null).RemoveSpecialCharacters());
        }

        [Fact]
        public void GetLast_GivesTheTailOrTheWholeString()
        {
            Assert.Equal("ef", "abcdef".GetLast(2));
            Assert.Equal("abc", "abc".GetLast(3));
            // A count above the length returns the whole string, while a negative count throws.
            Assert.Equal("abc", "abc".GetLast(10));
            Assert.Throws<NullReferenceException>(() => ((string)null).GetLast(1));
            Assert.Throws<ArgumentOutOfRangeException>(() => "abc".GetLast(-1));
        }
    }
}
