/*
 * Defines the exception family for key handling. KeyException is the common base, with generation,
 * I/O and validation subtypes, so a caller can catch every key error at once or only one kind.
 * Each type has the four standard constructors, including a protected serialization constructor
 * that goes with the Serializable attribute.
 */
using System;

namespace IsCryptoNet
{

    [Serializable()]
    public class KeyException : Exception
    {
        public KeyException() { }
        public KeyException(string message) : base(message) { }
        public KeyException(string message, Exception innerException)
            : base(message, innerException) { }
        /// <summary>
        /// Runs when a serialized instance is rebuilt. Each subtype chains its own protected
        /// constructor to this one.
        /// </summary>
        protected KeyException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
    /// <summary>
    /// CryptoEngine.GenerateKeys throws this, carrying the underlying random-number or conversion
    /// exception as the inner exception where there is one.
    /// </summary>
    [Serializable()]
    public class KeyGenerationException : KeyException
    {
        public KeyGenerationException() { }
        public KeyGenerationException(string message) : base(message) { }
        public KeyGenerationException(string message, Exception innerException)
            : base(message, innerException) { }
        protected KeyGenerationException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }


    [Serializable()]
    public class KeyIOException : KeyException
    {
        public KeyIOException() { }
        public KeyIOException(string message) : base(message) { }
        public KeyIOException(string message, Exception innerException)
            : base(message, innerException) { }
        protected KeyIOException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }

    [Serializable()]
    public class KeyValidationException : KeyException
    {
        public KeyValidationException() { }
        public KeyValidationException(string message) : base(message) { }
        public KeyValidationException(string message, Exception innerException)
            : base(message, innerException) { }
        protected KeyValidationException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
