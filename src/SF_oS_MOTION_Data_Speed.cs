/*
 * Reads a speed value for one axis by driving two profile input blocks, one for a 2 byte and one
 * for a 4 byte interface. Both blocks get the same activation, profile ID 1 and the axis as
 * instance, and differ only in function set ID 8 versus 9. On each cycle both blocks run first,
 * then their diagnostic codes and error flags are compared to decide whether exactly one interface
 * matched. That decision drives S_Is4Byte and S_Speed_4Byte, and a failed match with Activate set
 * raises Error. __coldstart resets this block and then both sub-blocks.
 */
using System;

/// <summary>
/// Selection of the motion profile. The speed value is read from the 2 byte or the 4 byte profile IN.
/// </summary>
public class SF_oS_MOTION_Data_Speed {
    /// <summary>
    /// Request Activate
    /// </summary>
    [__FieldAttribute(FieldType.VarInput, 0, 0, 0, false)]
    public Boolean Activate;
    /// <summary>
    /// Axis-ID
    /// </summary>
    [__FieldAttribute(FieldType.VarInput, 0, 0, 0, false)]
    public Int16 S_AxisID;
    /// <summary>
    /// Indicates active / Ready to receive a request
    /// </summary>
    [__FieldAttribute(FieldType.VarOutput, 0, 0, 0, false)]
    public Boolean Ready;
    /// <summary>
    /// Vendor specific integer speed value
    /// </summary>
    [__FieldAttribute(FieldType.VarOutput, 0, 0, 0, false)]
    public Int32 S_Speed_4Byte;
    /// <summary>
    /// Is 4 byte interface?
    /// </summary>
    [__FieldAttribute(FieldType.VarOutput, 0, 0, 0, false)]
    public Boolean S_Is4Byte;
    /// <summary>
    /// Error has occurred
    /// </summary>
    [__FieldAttribute(FieldType.VarOutput, 0, 0, 0, false)]
    public Boolean Error;
    /// <summary>
    /// Diagnostic code
    /// </summary>
    [__FieldAttribute(FieldType.VarOutput, 0, 0, 0, false)]
    public UInt16 DiagCode;
    /// <summary>
    /// First call, since system start?
    /// </summary>
    [__FieldAttribute(FieldType.Var, 0, 0, 0, false)]
    public Int32 FirstCall;
    [__FieldAttribute(FieldType.FunctionBlockInstance, 500, 193, 0, false)]
    public SF_oS_PROFILE_IN_2Byte SF_oS_PROFILE_IN_2Byte_2;
    [__FieldAttribute(FieldType.FunctionBlockInstance, 500, 194, 0, false)]
    public SF_oS_PROFILE_IN_4Byte SF_oS_PROFILE_IN_4Byte_1;
    
    /// <summary>
    /// Both sub-blocks must exist before __coldstart or the cycle method runs, since each
    /// dereferences them without a null check.
    /// </summary>
    public SF_oS_MOTION_Data_Speed() {
        this.SF_oS_PROFILE_IN_2Byte_2 = new SF_oS_PROFILE_IN_2Byte();
        this.SF_oS_PROFILE_IN_4Byte_1 = new SF_oS_PROFILE_IN_4Byte();
    }
    
    [__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
    public static Boolean __CONST_BOOL_0;
    [__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
    public static Int32 __CONST_DINT_0;
    [__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
    public static Boolean __CONST_SAFEBOOL_0;
    [__FieldAttribute(FieldType.Constant, 1, 0, 0, false)]
    public static Byte __CONST_SAFEBYTE_1 = 1;
    [__FieldAttribute(FieldType.Constant, 8, 0, 0, false)]
    public static Byte __CONST_SAFEBYTE_8 = 8;
    [__FieldAttribute(FieldType.Constant, 9, 0, 0, false)]
    public static Byte __CONST_SAFEBYTE_9 = 9;
    [__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
    public static Int32 __CONST_SAFEDINT_0;
    [__FieldAttribute(FieldType.Constant, -1, 0, 0, false)]
    public static Int16 __CONST_SAFEINT_M1 = -1;
    [__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
    public static UInt16 __CONST_WORD_0;
    [__FieldAttribute(FieldType.Constant, 32768, 0, 0, false)]
    public static UInt16 __CONST_WORD_32768 = 32768;
    [__FieldAttribute(FieldType.Constant, 32769, 0, 0, false)]
    public static UInt16 __CONST_WORD_32769 = 32769;
    [__FieldAttribute(FieldType.Constant, 49153, 0, 0, false)]
    public static UInt16 __CONST_WORD_49153 = 49153;
    public void __coldstart() {
        Activate = __CONST_BOOL_0;
        DiagCode = __CONST_WORD_0;
        Error = __CONST_BOOL_0;
        FirstCall = __CONST_DINT_0;
        Ready = __CONST_BOOL_0;
        // The axis ID starts at -1 rather than 0 until the caller assigns one.
        S_AxisID = __CONST_SAFEINT_M1;
        S_Is4Byte = __CONST_SAFEBOOL_0;
        S_Speed_4Byte = __CONST_SAFEDINT_0;
        this.SF_oS_PROFILE_IN_2Byte_2.__coldstart();
        this.SF_oS_PROFILE_IN_4Byte_1.__coldstart();
    }
    
    /// <summary>
    /// Both sub-blocks are called on every cycle whatever Activate is, so their outputs are current
    /// before the selection logic below reads them.
    /// </summary>
    public void __SF_oS_MOTION_Data_Speed() {
        // VAR_TEMP
        Boolean __COIL_LOCAL_11;
        Boolean __KOP_STACK_3_7;
        Boolean __KOP_BLOCK_RESULT_7;
        UInt16 DiagCode_NotSent;
        UInt16 DiagCode_Sent;
        UInt16 DiagCode_4Byte;
        
        // 32769 serves as the not-sent code that is compared with the sub-block diagnostics below.
        DiagCode_NotSent = __CONST_WORD_32769;
        // The expected sent code is built from Activate, with 32768 and 0 as the two candidates,
        // so it follows the activation state.
        DiagCode_Sent = ACTF.__ACTF(Activate, __CONST_WORD_32768, __CONST_WORD_0);
        this.SF_oS_PROFILE_IN_2Byte_2.Activate = Activate;
        this.SF_oS_PROFILE_IN_2Byte_2.S_ProfileID = __CONST_SAFEBYTE_1;
        this.SF_oS_PROFILE_IN_2Byte_2.S_InstanceID = S_AxisID;
        // Function set 8 is the only request value that differs from the 4 byte block's request,
        // which uses 9.
        this.SF_oS_PROFILE_IN_2Byte_2.S_FunctionSetID = __CONST_SAFEBYTE_8;
        this.SF_oS_PROFILE_IN_2Byte_2.__SF_oS_PROFILE_IN_2Byte();
        UInt16 DiagCode_2Byte;
        DiagCode_2Byte = this.SF_oS_PROFILE_IN_2Byte_2.DiagCode;
        this.SF_oS_PROFILE_IN_4Byte_1.Activate = Activate;
        this.SF_oS_PROFILE_IN_4Byte_1.S_ProfileID = __CONST_SAFEBYTE_1;
        this.SF_oS_PROFILE_IN_4Byte_1.S_InstanceID = S_AxisID;
        this.SF_oS_PROFILE_IN_4Byte_1.S_FunctionSetID = __CONST_SAFEBYTE_9;
        this.SF_oS_PROFILE_IN_4Byte_1.__SF_oS_PROFILE_IN_4Byte();
        DiagCode_4Byte = this.SF_oS_PROFILE_IN_4Byte_1.DiagCode;
        // True only when the 2 byte block's DiagCode equals DiagCode_NotSent and the 4 byte block's
        // DiagCode equals DiagCode_Sent; this result selects the 4 byte path.
        __KOP_BLOCK_RESULT_7 = ((DiagCode_NotSent == DiagCode_2Byte) & (DiagCode_Sent == DiagCode_4Byte));
        // __KOP_STACK_3_7 is false only when exactly one of the two code patterns holds and
        // neither sub-block reports Error. For example, a 2 byte code of 32769 with a 4 byte code
        // equal to DiagCode_Sent and no errors makes the block result true and the mirrored
        // pattern false, so the XOR is true and the stack is false. If both codes equal
        // DiagCode_Sent, neither pattern holds and the stack is true.
        __KOP_STACK_3_7 = !(__KOP_BLOCK_RESULT_7 ^ ((DiagCode_NotSent == DiagCode_4Byte) & (DiagCode_Sent == DiagCode_2Byte))) | (this.SF_oS_PROFILE_IN_2Byte_2.Error | this.SF_oS_PROFILE_IN_4Byte_1.Error);
        // The stack flag is passed with the zero constant, and the block result with the 4 byte
        // and 2 byte vendor inputs, so both outputs follow the same selection.
        S_Is4Byte = ACTF.__ACTF(__KOP_STACK_3_7, __CONST_SAFEBOOL_0, __KOP_BLOCK_RESULT_7);
        S_Speed_4Byte = ACTF.__ACTF(__KOP_STACK_3_7, __CONST_SAFEDINT_0, ACTF.__ACTF(__KOP_BLOCK_RESULT_7, this.SF_oS_PROFILE_IN_4Byte_1.S_VendorIN_4Byte, this.SF_oS_PROFILE_IN_2Byte_2.S_VendorIN_2Byte));
        // Error also needs Activate, so an inactive block never reports an error even when the
        // selection fails.
        __COIL_LOCAL_11 = __KOP_STACK_3_7 && Activate;
        Error = __COIL_LOCAL_11;
        // 49153 is paired with the error case; otherwise the code is formed from 32768 and 0 by
        // whether both sub-blocks report Ready.
        DiagCode = ACTF.__ACTF(__COIL_LOCAL_11, __CONST_WORD_49153, ACTF.__ACTF((this.SF_oS_PROFILE_IN_2Byte_2.Ready & this.SF_oS_PROFILE_IN_4Byte_1.Ready), __CONST_WORD_32768, __CONST_WORD_0));
        // Ready mirrors Activate directly and does not depend on the state of either sub-block.
        Ready = Activate;
    }
}
