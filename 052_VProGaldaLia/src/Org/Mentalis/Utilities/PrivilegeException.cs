/*
 * Defines an exception that adds no members beyond an optional message.
 */
using System;

namespace Org.Mentalis.Utilities
{
	public class PrivilegeException : System.Exception
	{
		public PrivilegeException() : base(){}

		public PrivilegeException(string message): base(message){}
	}
}
