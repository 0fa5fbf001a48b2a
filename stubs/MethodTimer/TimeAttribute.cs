// Stands in for MethodTimer's [Time] attribute; without its weaver it does nothing.
using System;

namespace MethodTimer
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Class | AttributeTargets.Assembly)]
    public sealed class TimeAttribute : Attribute
    {
    }
}
