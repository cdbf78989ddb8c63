// Stand-in for the controller's profile IN blocks, which read one profile of one axis from the
// safety network's input data. The controller and the drive can't be had here: the blocks read
// what the drive sends from ProfileInputImage, which the caller fills.
using System;
using System.Collections.Concurrent;

/// <summary>
/// What the drives send: the vendor value keyed by (profile ID, instance ID, function set ID).
/// </summary>
public static class ProfileInputImage {
    public static readonly ConcurrentDictionary<(Byte, Int16, Byte), Int32> Values = new ConcurrentDictionary<(Byte, Int16, Byte), Int32>();
}

/// <summary>
/// What both profile IN blocks share; they differ only in the width of their value.
/// </summary>
public class SF_oS_PROFILE_IN {
    public Boolean Activate;
    public Byte S_ProfileID;
    public Int16 S_InstanceID;
    public Byte S_FunctionSetID;
    public Boolean Ready;
    public Boolean Error;
    public UInt16 DiagCode;
    protected Int32 S_VendorIN;

    public void __coldstart() {
        Activate = false;
        S_ProfileID = 0;
        S_InstanceID = 0;
        S_FunctionSetID = 0;
        Ready = false;
        Error = false;
        DiagCode = 0;
        S_VendorIN = 0;
    }

    protected void __SF_oS_PROFILE_IN() {
        Int32 value = 0;
        Ready = Activate;
        // A negative instance ID names no axis.
        Error = Activate && S_InstanceID < 0;
        if (!Activate) {
            DiagCode = 0x0000;
        } else if (Error) {
            DiagCode = 0xC001;
        } else if (ProfileInputImage.Values.TryGetValue((S_ProfileID, S_InstanceID, S_FunctionSetID), out value)) {
            DiagCode = 0x8000;
        } else {
            DiagCode = 0x8001;
        }
        S_VendorIN = value;
    }
}

public class SF_oS_PROFILE_IN_2Byte : SF_oS_PROFILE_IN {
    public Int16 S_VendorIN_2Byte { get { return (Int16)S_VendorIN; } }

    public void __SF_oS_PROFILE_IN_2Byte() {
        __SF_oS_PROFILE_IN();
    }
}

public class SF_oS_PROFILE_IN_4Byte : SF_oS_PROFILE_IN {
    public Int32 S_VendorIN_4Byte { get { return S_VendorIN; } }

    public void __SF_oS_PROFILE_IN_4Byte() {
        __SF_oS_PROFILE_IN();
    }
}
