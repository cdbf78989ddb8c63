// Stand-in for the controller runtime's field metadata and its selection function, which the
// generated block uses and the runtime itself would hand in.
using System;

public enum FieldType {
    VarInput,
    VarOutput,
    Var,
    FunctionBlockInstance,
    Constant
}

[AttributeUsage(AttributeTargets.Field)]
public class __FieldAttribute : Attribute {
    public __FieldAttribute(FieldType fieldType, Int32 value, Int32 arg2, Int32 arg3, Boolean arg4) {
    }
}

public static class ACTF {
    /// <summary>
    /// Yields whenTrue while the condition holds, else whenFalse.
    /// </summary>
    public static T __ACTF<T>(Boolean condition, T whenTrue, T whenFalse) {
        return condition ? whenTrue : whenFalse;
    }
}
