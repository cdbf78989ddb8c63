using System;
using Xunit;

/// <summary>
/// Each test fills the input image for an axis of its own, as tests may run in parallel.
/// </summary>
public class SF_oS_MOTION_Data_SpeedTests {
    private static SF_oS_MOTION_Data_Speed RunCycle(Int16 axis, Boolean activate, Int32? speed2Byte, Int32? speed4Byte) {
        if (speed2Byte.HasValue) {
            ProfileInputImage.Values[(1, axis, 8)] = speed2Byte.Value;
        }
        if (speed4Byte.HasValue) {
            ProfileInputImage.Values[(1, axis, 9)] = speed4Byte.Value;
        }
        SF_oS_MOTION_Data_Speed block = new SF_oS_MOTION_Data_Speed();
        block.__coldstart();
        block.S_AxisID = axis;
        block.Activate = activate;
        block.__SF_oS_MOTION_Data_Speed();
        return block;
    }

    [Fact]
    public void ColdStartResetsAxisOutputsAndNestedBlocks() {
        SF_oS_MOTION_Data_Speed block = RunCycle(11, true, null, 150000);
        Assert.Equal(0x8000, block.DiagCode);

        block.__coldstart();

        Assert.Equal(-1, block.S_AxisID);
        Assert.False(block.Activate);
        Assert.False(block.Ready);
        Assert.False(block.Error);
        Assert.Equal(0, block.DiagCode);
        Assert.False(block.S_Is4Byte);
        Assert.Equal(0, block.S_Speed_4Byte);
        Assert.Equal(0, block.SF_oS_PROFILE_IN_2Byte_2.DiagCode);
        Assert.Equal(0, block.SF_oS_PROFILE_IN_4Byte_1.DiagCode);
    }

    [Fact]
    public void FourByteProfileSelected() {
        SF_oS_MOTION_Data_Speed block = RunCycle(12, true, null, 150000);

        Assert.True(block.Ready);
        Assert.False(block.Error);
        Assert.Equal(0x8000, block.DiagCode);
        Assert.True(block.S_Is4Byte);
        Assert.Equal(150000, block.S_Speed_4Byte);
    }

    [Fact]
    public void TwoByteProfileSelected() {
        SF_oS_MOTION_Data_Speed block = RunCycle(13, true, -1200, null);

        Assert.True(block.Ready);
        Assert.False(block.Error);
        Assert.Equal(0x8000, block.DiagCode);
        Assert.False(block.S_Is4Byte);
        Assert.Equal(-1200, block.S_Speed_4Byte);
    }

    [Fact]
    public void FaultWhenAxisSendsNeitherOrBothProfiles() {
        foreach (SF_oS_MOTION_Data_Speed block in new[] { RunCycle(14, true, null, null), RunCycle(15, true, 5, 6) }) {
            Assert.True(block.Ready);
            Assert.True(block.Error);
            Assert.Equal(0xC001, block.DiagCode);
            Assert.False(block.S_Is4Byte);
            Assert.Equal(0, block.S_Speed_4Byte);
        }
    }

    [Fact]
    public void NotActivatedReportsNoErrorThoughFaultConditionHolds() {
        SF_oS_MOTION_Data_Speed block = RunCycle(16, false, null, 150000);

        Assert.False(block.Ready);
        Assert.False(block.Error);
        Assert.Equal(0x0000, block.DiagCode);
        Assert.False(block.S_Is4Byte);
        Assert.Equal(0, block.S_Speed_4Byte);
    }
}
