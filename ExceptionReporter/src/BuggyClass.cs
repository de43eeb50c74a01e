/*
 * Provides one method that throws an exception uncaught and one that throws and then swallows its
 * own.
 */
using System;
using System.Windows.Forms;

namespace ExceptionReporter
{
	public class BuggyClass
	{
		public BuggyClass() { }

		public void ImGonnaThrowException()
		{
			throw new Exception("exception test");
		}

		public void ImGonnaCatchMyxception()
		{
			try
			{
				throw new Exception("exception catch test");
			}
			catch (Exception) { }
		}
	}
}
