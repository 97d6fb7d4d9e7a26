#if NETFRAMEWORK
namespace System.Diagnostics.CodeAnalysis
{
    // .NET Framework 4.8 lacks this attribute; the compiler only needs its name and shape.
    [AttributeUsage(AttributeTargets.Parameter, Inherited = false)]
    internal sealed class NotNullWhenAttribute : Attribute
    {
        public NotNullWhenAttribute(bool returnValue)
        {
            ReturnValue = returnValue;
        }

        public bool ReturnValue { get; }
    }
}
#endif
