/*
 * Checks that Word.ByteToUInt16 joins each byte pair high byte first: 0x04,0xD2 gives 0x04D2 =
 * 1234, and 0xFF,0xFE gives 65534.
 */
using Xunit;

namespace Calman.Tests
{
    public class WordTests
    {
        [Theory]
        [InlineData(new byte[] { 0x04, 0xD2 }, new ushort[] { 1234 })]
        [InlineData(new byte[] { 0x00, 0x01, 0xFF, 0xFE }, new ushort[] { 1, 65534 })]
        public void ByteToUInt16_ReadsRegistersHighByteFirst(byte[] reply, ushort[] words)
        {
            Assert.Equal(words, Word.ByteToUInt16(reply));
        }
    }
}
