/*
 * Checks that a new Aoip_Calys50 holds the command prefixes for resistance and frequency sources,
 * each ending in a space before the value.
 */
using Xunit;

namespace Calman.Tests
{
    public class Aoip_Calys50Tests
    {
        [Fact]
        public void SetPrefixes_NameResistanceAndFrequency()
        {
            var calys = new Aoip_Calys50();
            Assert.Equal("SOURce:RES ", calys.SourceResistance);
            Assert.Equal("SOURce:FREQ ", calys.SourceFrequency);
        }
    }
}
