/*
 * Game-specific exception type with an optional message.
 */
using System;

public class BreaklooseException : Exception
{
	public BreaklooseException () {}
	public BreaklooseException (string message) : base(message) { }
}
