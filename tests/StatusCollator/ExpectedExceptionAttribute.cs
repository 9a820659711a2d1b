/*
 * Wraps a test method's command so that its outcome depends only on the exception it throws. The
 * test succeeds when the thrown type equals the given type exactly; a subclass, another type or no
 * exception fails with a message naming both.
 */
using System;
using NUnit.Framework;
using NUnit.Framework.Interfaces;
using NUnit.Framework.Internal;
using NUnit.Framework.Internal.Commands;

namespace ElveZa
{
	/// <summary>
	/// NUnit 2's [ExpectedException(typeof(X))] for the first commit's own 033 fixtures, which NUnit 3 dropped:
	/// the test passes only when it throws exactly X.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class ExpectedExceptionAttribute : NUnitAttribute, IWrapTestMethod
	{
		private readonly Type expected;

		public ExpectedExceptionAttribute(Type exceptionType)
		{
			expected = exceptionType;
		}

		public TestCommand Wrap(TestCommand command)
		{
			return new ExpectedExceptionCommand(command, expected);
		}

		private class ExpectedExceptionCommand : DelegatingTestCommand
		{
			private readonly Type expected;

			public ExpectedExceptionCommand(TestCommand inner, Type expected) : base(inner)
			{
				this.expected = expected;
			}

			public override TestResult Execute(TestExecutionContext context)
			{
				Type caught = null;
				try
				{
					// Any result the inner command sets is overwritten below.
					innerCommand.Execute(context);
				}
				catch (Exception ex)
				{
					// An NUnitException carrying an inner exception is unwrapped one level, so the
					// test's own exception type is compared.
					if (ex is NUnitException && ex.InnerException != null)
						ex = ex.InnerException;
					caught = ex.GetType();
				}
				// Plain type equality, so a derived exception type counts as a failure.
				if (caught == expected)
					context.CurrentResult.SetResult(ResultState.Success);
				else
					context.CurrentResult.SetResult(ResultState.Failure, string.Format("Expected {0} but {1}",
						expected.Name, caught == null ? "no exception was thrown" : "got " + caught.Name));
				return context.CurrentResult;
			}
		}
	}
}
