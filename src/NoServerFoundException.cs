/*
 * An exception type with no members of its own; each of its four constructors forwards to the
 * matching Exception base constructor.
 */
using System;
using System.Runtime.Serialization;

public class NoServerFoundException : Exception
{
	public NoServerFoundException()
	{ }

	public NoServerFoundException(string message)
		: base(message)
	{ }

	public NoServerFoundException(string message, Exception inner)
		: base(message, inner)
	{ }

	protected NoServerFoundException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{ }
}
