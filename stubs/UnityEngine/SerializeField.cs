// Stand-in for Unity's SerializeField attribute (not the real engine): a marker only.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
