// Replacement for the SharpUnit unit-test library: [Test] methods of TestCase classes, gathered by
// TestSuite.AddAll and run with SetUp and TearDown around each; an Assert failure or any
// exception counts as a failure.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SharpUnit
{
	[AttributeUsage(AttributeTargets.Method)]
	public class TestAttribute : Attribute { }

	public class TestCase
	{
		public virtual void SetUp() { }
		public virtual void TearDown() { }
	}

	public class AssertException : Exception
	{
		public AssertException(string message) : base(message) { }
	}

	public static class Assert
	{
		public static void AreEqual(int expected, int actual)
		{
			if (expected != actual)
				throw new AssertException("Expected " + expected + " but was " + actual);
		}

		public static void AreEqual(bool expected, bool actual)
		{
			if (expected != actual)
				throw new AssertException("Expected " + expected + " but was " + actual);
		}

		public static void True(bool condition)
		{
			if (!condition)
				throw new AssertException("Expected true but was false");
		}

		public static void False(bool condition)
		{
			if (condition)
				throw new AssertException("Expected false but was true");
		}
	}

	public class TestFailure
	{
		public string ClassName;
		public string MethodName;
		public string Message;
	}

	public class TestResult
	{
		public int Passed;
		public readonly List<TestFailure> Failures = new List<TestFailure>();
	}

	public class TestSuite
	{
		readonly List<KeyValuePair<Type, MethodInfo>> tests = new List<KeyValuePair<Type, MethodInfo>>();

		// Gathers the [Test] methods of the object's class; each runs on an instance of its own.
		public void AddAll(TestCase test)
		{
			Type type = test.GetType();
			foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public))
				if (m.GetCustomAttributes(typeof(TestAttribute), true).Length > 0 && m.GetParameters().Length == 0)
					tests.Add(new KeyValuePair<Type, MethodInfo>(type, m));
		}

		public TestResult Run(TestResult result)
		{
			if (result == null)
				result = new TestResult();
			foreach (KeyValuePair<Type, MethodInfo> t in tests)
			{
				string failure = null;
				try
				{
					TestCase instance = (TestCase)Activator.CreateInstance(t.Key);
					instance.SetUp();
					try
					{
						t.Value.Invoke(instance, null);
					}
					finally
					{
						instance.TearDown();
					}
				}
				catch (Exception e)
				{
					while (e is TargetInvocationException && e.InnerException != null)
						e = e.InnerException;
					failure = e is AssertException ? e.Message : e.GetType().Name + ": " + e.Message + " at " + FirstFrame(e);
				}
				if (failure == null)
					result.Passed++;
				else
				{
					TestFailure f = new TestFailure();
					f.ClassName = t.Key.Name;
					f.MethodName = t.Value.Name;
					f.Message = failure;
					result.Failures.Add(f);
				}
			}
			return result;
		}

		static string FirstFrame(Exception e)
		{
			string trace = e.StackTrace ?? "";
			int nl = trace.IndexOf('\n');
			return (nl < 0 ? trace : trace.Substring(0, nl)).Trim();
		}
	}

	public class TestReporter
	{
		public virtual void LogResults(TestResult result)
		{
			foreach (TestFailure f in result.Failures)
				Log("FAILED " + f.ClassName + "." + f.MethodName + ": " + f.Message);
			Log(result.Passed + " passed, " + result.Failures.Count + " failed");
		}

		protected virtual void Log(string line)
		{
			Console.WriteLine(line);
		}
	}
}
