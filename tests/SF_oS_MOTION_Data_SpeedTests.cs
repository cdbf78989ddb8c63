/*
 * Tests the speed block by storing speed values for one axis in the shared input image, running
 * one cycle through RunCycle, then checking its outputs with AssertOutputs. Using a separate axis
 * per test keeps the static image entries from colliding.
 */
using System;
using Xunit;

/// <summary>
/// Each test fills the input image for an axis of its own, as tests may run in parallel.
/// </summary>
public class SF_oS_MOTION_Data_SpeedTests {
    /// <summary>
    /// A null speed leaves that entry out of the image. Otherwise the 2-byte speed goes under
    /// profile 1, function set 8, and the 4-byte speed under function set 9.
    /// </summary>
    private static SF_oS_MOTION_Data_Speed RunCycle(Int16 axis, Boolean activate, Int32? speed2Byte, Int32? speed4Byte) {
        if (speed2Byte.HasValue) {
            ProfileInputImage.Values[(1, axis, 8)] = speed2Byte.Value;
        }
        if (speed4Byte.HasValue) {
            ProfileInputImage.Values[(1, axis, 9)] = speed4Byte.Value;
        }
        // Cold start runs before the inputs are set, because it resets them; the test below shows
        // it sets the axis to -1.
        SF_oS_MOTION_Data_Speed block = new SF_oS_MOTION_Data_Speed();
        block.__coldstart();
        block.S_AxisID = axis;
        block.Activate = activate;
        block.__SF_oS_MOTION_Data_Speed();
        return block;
    }

    private static void AssertOutputs(SF_oS_MOTION_Data_Speed block, Boolean ready, Boolean error, UInt16 diagCode, Boolean is4Byte, Int32 speed) {
        Assert.Equal(ready, block.Ready);
        Assert.Equal(error, block.Error);
        Assert.Equal(diagCode, block.DiagCode);
        Assert.Equal(is4Byte, block.S_Is4Byte);
        Assert.Equal(speed, block.S_Speed_4Byte);
    }

    [Fact]
    public void ColdStartResetsAxisOutputsAndNestedBlocks() {
        SF_oS_MOTION_Data_Speed block = RunCycle(11, true, null, 150000);
        Assert.Equal(0x8000, block.DiagCode);

        // After one active cycle, cold start must clear the outputs and both nested blocks'
        // diagnostic codes.
        block.__coldstart();

        Assert.Equal(-1, block.S_AxisID);
        Assert.False(block.Activate);
        AssertOutputs(block, false, false, 0, false, 0);
        Assert.Equal(0, block.SF_oS_PROFILE_IN_2Byte_2.DiagCode);
        Assert.Equal(0, block.SF_oS_PROFILE_IN_4Byte_1.DiagCode);
    }

    [Fact]
    public void FourByteProfileSelected() {
        SF_oS_MOTION_Data_Speed block = RunCycle(12, true, null, 150000);

        AssertOutputs(block, true, false, 0x8000, true, 150000);
    }

    [Fact]
    public void TwoByteProfileSelected() {
        // The 2-byte value -1200 must come out unchanged through S_Speed_4Byte, with S_Is4Byte
        // false.
        SF_oS_MOTION_Data_Speed block = RunCycle(13, true, -1200, null);

        AssertOutputs(block, true, false, 0x8000, false, -1200);
    }

    [Fact]
    public void FaultWhenAxisSendsNeitherOrBothProfiles() {
        // Both values at once must fail the same way as none: error set, code 0xC001, speed 0.
        foreach (SF_oS_MOTION_Data_Speed block in new[] { RunCycle(14, true, null, null), RunCycle(15, true, 5, 6) }) {
            AssertOutputs(block, true, true, 0xC001, false, 0);
        }
    }

    [Fact]
    public void NotActivatedReportsNoErrorThoughFaultConditionHolds() {
        SF_oS_MOTION_Data_Speed block = RunCycle(16, false, null, 150000);

        AssertOutputs(block, false, false, 0x0000, false, 0);
    }
}
