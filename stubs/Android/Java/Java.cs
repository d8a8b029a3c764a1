// Stand-in for the Java bridge types the app sees: Java.Lang.Object (the base of every Android
// object here), Java.Lang.Exception, ICharSequence and Java.Interop's Export attribute.
using System;

namespace Java.Lang
{
    public class Object
    {
        private readonly object _value;

        public Object()
        {
        }

        private Object(object value)
        {
            _value = value;
        }

        /// <summary>Wraps a .NET string, as list adapters hand out their items.</summary>
        public static implicit operator Object(string value)
        {
            return value == null ? null : new Object(value);
        }

        public override string ToString()
        {
            return _value != null ? _value.ToString() : base.ToString();
        }
    }

    public class Exception : System.Exception
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    /// <summary>Text as Android passes it around; ToString gives the characters.</summary>
    public interface ICharSequence
    {
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
