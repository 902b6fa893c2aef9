using Xunit;

namespace PELBEZA.NASCCL.Tests
{
    public class HardcodedSaltValuesTests
    {
        [Fact]
        public void BuildKeyBoxesWalksTheKeyAndWrapsToItsFirstByte()
        {
            var result = HardcodedSaltValues.BuildKeyBoxes(new byte[] { 1, 2, 3 });

            Assert.Equal(HardcodedSaltValues.BoxCount, result.GetLength(0));
            Assert.Equal(HardcodedSaltValues.ValueCount, result.GetLength(1));
            Assert.Equal(1, result[0, 0]);
            Assert.Equal(9, result[0, 2]);
            //Past the key's end: 1 * 4, then 2 * (1 * 2) as the position carries into the next box.
            Assert.Equal(4, result[0, 3]);
            Assert.Equal(4, result[1, 0]);
            //3 * 129 = 387 keeps its low byte.
            Assert.Equal(131, result[0, 128]);
        }
    }
}
