/*
 * Uses xUnit to check that a value written to an output port reads back from the input calls at
 * the same port, that the board has 16 ports, and that failures return false. xUnit makes a new
 * class instance for each test, so the constructor opens the board before every test.
 */
using Xunit;
using static MimeVel.MimeVel;

namespace MimeVel.Tests
{
    // One class, so that no two tests use the stand-in's single board at the same time.
    public class MimeVelTests
    {
        public MimeVelTests() { Assert.True(OpenDevice()); }

        [Fact]
        public void OpenDevice_WithPortAndBaudRate_OpensTheBoard()
        {
            // Closing first means the overload taking a port name and baud rate opens a closed
            // board. The output write that follows shows the board works.
            Assert.True(CloseDevice());
            Assert.True(OpenDevice("COM3", 9600));
            Assert.True(SetOutputSignal(0, 1));
        }

        [Fact]
        public void CloseDevice_ClosesTheBoard()
        {
            Assert.True(CloseDevice());
            int len = 0;
            // A read from a closed board returns false.
            Assert.False(GetAllInputSignal(new int[16], ref len));
        }

        [Fact]
        public void SetOutputSignal_ThenGetInputSignal_ReadsTheValueBack()
        {
            Assert.True(SetOutputSignal(3, 7));
            int value = 0;
            Assert.True(GetInputSignal(3, ref value));
            Assert.Equal(7, value);
        }

        [Fact]
        public void GetInputSignal_PortAtOrPastTheBoardsCount_FailsWithMinusOne()
        {
            int value = 0;
            // Ports run from 0 to 15, so 16 is the first one out of range. The failed read also
            // sets value to -1.
            Assert.False(GetInputSignal(16, ref value));
            Assert.Equal(-1, value);
        }

        [Fact]
        public void GetAllInputSignal_ReadsEveryInput()
        {
            Assert.True(SetOutputSignal(15, 4));
            int[] buffer = new int[16];
            int len = 0;
            Assert.True(GetAllInputSignal(buffer, ref len));
            // len comes back as 16, the count filled, so buffer[15] holds the last port, which was
            // set to 4 above.
            Assert.Equal(16, len);
            Assert.Equal(4, buffer[15]);
        }

        [Fact]
        public void GetInputOutputSignal_ReadsInputsAndOutputs()
        {
            Assert.True(SetOutputSignal(6, 2));
            int[] inputs = new int[16], outputs = new int[16];
            int inputLen = 0, outputLen = 0;
            Assert.True(GetInputOutputSignal(inputs, ref inputLen, outputs, ref outputLen));
            Assert.Equal((16, 16), (inputLen, outputLen));
            Assert.Equal((2, 2), (inputs[6], outputs[6]));
        }

        [Fact]
        public void SetOutputSignal_SeveralPorts_SetsEach()
        {
            // Ports and values pair by index, so port 8 gets 5 and port 9 gets 6.
            Assert.True(SetOutputSignal(new[] { 8, 9 }, new[] { 5, 6 }));
            int a = 0, b = 0;
            Assert.True(GetInputSignal(8, ref a) && GetInputSignal(9, ref b));
            Assert.Equal((5, 6), (a, b));
        }

        [Fact]
        public void SetOutputSignal_ArraysOfDifferentLengths_SendsOnlyTheShorter()
        {
            // Port 99 is past the board: sent, it would make the call fail.
            Assert.True(SetOutputSignal(new[] { 10, 99 }, new[] { 3 }));
            // Only the pair (10, 3) is sent, so port 10 reads back 3.
            int value = 0;
            Assert.True(GetInputSignal(10, ref value));
            Assert.Equal(3, value);
        }

        [Fact]
        public void SetLight_LightsALamp()
        {
            Assert.True(SetLight(1, 1));
        }

        [Fact]
        public void CloseLight_TurnsALampOff()
        {
            Assert.True(CloseLight(1));
        }
    }
}
