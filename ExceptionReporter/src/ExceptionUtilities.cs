/*
 * Turns an exception into readable text and decides when two exceptions count as the same.
 * ExceptionToString writes the top-level fields and then hands the inner chain to
 * InnerExceptionToStringSub. That method recurses once per inner exception, wrapping each level in
 * brackets and indenting it one more tab. For a ReflectionTypeLoadException, every loader
 * exception and its inner chain are written as well. CompareExceptions walks two inner-exception
 * chains in step; ExceptionCatcher uses it to keep one report window per distinct exception.
 */
using System.Text;
using System.Reflection;
using System;

namespace ExceptionReporter
{
    public static class ExceptionUtilities
    {
		#region exceptionToString
		/// <summary>
		/// The four overloads only fill in defaults: zero tabs and a null prefix, which
		/// StringBuilder.Append treats as appending nothing.
		/// </summary>
		private static string InnerExceptionToString(Exception e)
		{
			return InnerExceptionToStringSub(e, 0, null);
		}

		private static string InnerExceptionToString(Exception e, int tabs)
		{
			return InnerExceptionToStringSub(e, tabs, null);
		}

		private static string InnerExceptionToString(Exception e, string initialBuffer)
		{
			return InnerExceptionToStringSub(e, 0, initialBuffer);
		}

		private static string InnerExceptionToString(Exception e, int tabs, string initialBuffer)
		{
			return InnerExceptionToStringSub(e, tabs, initialBuffer);
		}

		/// <summary>
		/// Returns null when the chain ends, and Append ignores null, so the recursion stops at the
		/// innermost exception. Example: Hi2 -&gt; Hi3 with tabs 0 gives InnerException[0], whose
		/// fields carry one tab. Inside it comes InnerException[1], whose header carries one tab
		/// and whose fields carry two. Two closing brackets follow.
		/// </summary>
		private static string InnerExceptionToStringSub(Exception e, int tabs, string initialBuffer)
		{
			if (e == null)
				return null;
			StringBuilder bufferTab = new StringBuilder();
			bufferTab.Append(initialBuffer);
			// One tab per nesting level, placed after the prefix.
			for (int x = tabs; x > 0; x--)
				bufferTab.Append("\t");
			StringBuilder buffer = new StringBuilder();
			// Each field starts after a blank line and the level's indent, followed by its own
			// extra tab.
			string newLine2 = System.Environment.NewLine + System.Environment.NewLine + bufferTab;
			buffer.Append(newLine2);
			buffer.Append("InnerException[" + tabs.ToString() + "]" + System.Environment.NewLine + bufferTab + "[");
			buffer.Append(System.Environment.NewLine + bufferTab + "\tType: " + e.GetType().ToString());
			if (e.Message != null)
				buffer.Append(newLine2 + "\tMessage: " + e.Message);
			if (e.Source != null)
				buffer.Append(newLine2 + "\tSource: " + e.Source);
			if (e.TargetSite != null)
				buffer.Append(newLine2 + "\tTargetSite: " + e.TargetSite);
			// The stack trace text is appended unchanged, so its lines are not indented to the
			// level's depth.
			if (e.StackTrace != null)
				buffer.Append(newLine2 + "\tStackTrace:" + System.Environment.NewLine + e.StackTrace);
			// Recurses one level deeper; the bracket below closes this level only after all deeper
			// levels are written.
			buffer.Append(InnerExceptionToStringSub(e.InnerException, tabs + 1, initialBuffer));
			buffer.Append(System.Environment.NewLine + bufferTab + "]");
			return buffer.ToString();
		}

		/// <summary>
		/// Expects a non-null e, because GetType is called on it directly. Unlike inner levels, the
		/// top level gets no index and no brackets.
		/// </summary>
		public static string ExceptionToString(Exception e)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append("Type: " + e.GetType().ToString());
            if (e.Message != null)
            {
                buffer.Append(System.Environment.NewLine + System.Environment.NewLine + "Message: " + e.Message);
            }
            if (e.Source != null)
            {
                buffer.Append(System.Environment.NewLine + System.Environment.NewLine + "Source: " + e.Source);
            }
            if (e.TargetSite != null)
            {
                buffer.Append(System.Environment.NewLine + System.Environment.NewLine + "TargetSite: " + e.TargetSite.ToString());
            }
            if (e.StackTrace != null)
            {
                buffer.Append(System.Environment.NewLine + System.Environment.NewLine + "StackTrace:" + System.Environment.NewLine + e.StackTrace);
            }
            if (e.InnerException != null)
            {
                // The top level's inner chain starts at level 0 with no prefix.
                buffer.Append(System.Environment.NewLine + System.Environment.NewLine + InnerExceptionToString(e.InnerException));
            }
            // Loader exceptions are numbered from 0. Each element is used without a null check, so
            // the array is expected to hold no null entries.
            ReflectionTypeLoadException eReflection = e as ReflectionTypeLoadException;
            if (eReflection != null && eReflection.LoaderExceptions != null)
            {
                string newLineSpaced = System.Environment.NewLine + System.Environment.NewLine;
                for (int x = 0; x < eReflection.LoaderExceptions.Length; x++)
                {
                    buffer.Append(newLineSpaced + "LoaderExceptions[" + x.ToString() + "]" + System.Environment.NewLine + "[");
                    buffer.Append(System.Environment.NewLine + "\tType: " + eReflection.LoaderExceptions[x].GetType().ToString());
                    if (eReflection.LoaderExceptions[x].Message != null)
                    {
                        buffer.Append(newLineSpaced + "\tMessage: " + eReflection.LoaderExceptions[x].Message);
                    }
                    if (eReflection.LoaderExceptions[x].Source != null)
                    {
                        buffer.Append(newLineSpaced + "\tSource: " + eReflection.LoaderExceptions[x].Source);
                    }
                    if (eReflection.LoaderExceptions[x].TargetSite != null)
                    {
                        buffer.Append(newLineSpaced + "\tTargetSite: " + eReflection.LoaderExceptions[x].TargetSite);
                    }
                    if (eReflection.LoaderExceptions[x].StackTrace != null)
                    {
                        buffer.Append(newLineSpaced + "\tStackTrace:" + System.Environment.NewLine + eReflection.LoaderExceptions[x].StackTrace);
                    }
                    if (eReflection.LoaderExceptions[x].InnerException != null)
                        buffer.Append(InnerExceptionToString(eReflection.LoaderExceptions[x].InnerException, "\t"));

                    buffer.Append(System.Environment.NewLine + "]");
                }
            }
            return buffer.ToString();
        }
		#endregion

		/// <summary>
		/// Does a comparison of all the exceptions to find if these are the same ones or not.
		/// </summary>
		public static bool CompareExceptions(Exception e1, Exception e2)
		{
			// Compares one level at a time with string.Compare on Message, Source and StackTrace,
			// which treats two nulls as equal. The exception type is not compared. Two throws of
			// new Exception("x") match only if their sources and stack traces also agree.
			while (true)
			{
				// Same reference, or both chains ended at the same depth.
				if (e1 == e2)
					return true;
				// One chain is longer than the other.
				if (e1 == null || e2 == null)
					return false;

				if (string.Compare(e1.Message, e2.Message) != 0)
					return false;

				if (string.Compare(e1.Source, e2.Source) != 0)
					return false;

				if (string.Compare(e1.StackTrace, e2.StackTrace) != 0)
					return false;

				// Steps both chains down one level; the loop ends only through a return.
				e1 = e1.InnerException;
				e2 = e2.InnerException;
			}
		}
    }
}
