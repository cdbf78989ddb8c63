using System;

/// <summary>
/// Does the controller's part: creates the block, cold starts it, sets the axis from the first
/// argument, puts each further FUNCTIONSET=VALUE into the input image for profile 1 of that axis,
/// activates the block and runs one cycle.
/// </summary>
public static class Program {
    public static void Main(String[] args) {
        SF_oS_MOTION_Data_Speed block = new SF_oS_MOTION_Data_Speed();
        block.__coldstart();
        block.S_AxisID = Int16.Parse(args[0]);
        for (Int32 i = 1; i < args.Length; i++) {
            String[] sent = args[i].Split('=');
            ProfileInputImage.Values[(1, block.S_AxisID, Byte.Parse(sent[0]))] = Int32.Parse(sent[1]);
        }
        block.Activate = true;
        block.__SF_oS_MOTION_Data_Speed();
        Console.WriteLine($"Ready={block.Ready} Error={block.Error} DiagCode=0x{block.DiagCode:X4} S_Is4Byte={block.S_Is4Byte} S_Speed_4Byte={block.S_Speed_4Byte}");
    }
}
