using MuxBoardControl.MuxBoard;
using Xunit;

namespace MuxBoardControl.Tests
{
    [Collection("board")]
    public class JobTests
    {
        private readonly BoardFixture f;

        public JobTests(BoardFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void SetupVoltage_ThenReadVoltage_GivesTheRegister()
        {
            f.Comm.SetupVoltage(5);
            int v = 0;
            f.Comm.ReadVoltage(ref v);
            Assert.Equal(5, v);
        }
    }
}
