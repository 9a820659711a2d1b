/*
 * Checks two wrapper views of ElveZa's LinkedList: assigning through the ReadOnly view throws
 * NotSupportedException and leaves the list as it was, while assigning through the FixedSize view
 * writes into the list.
 */
using System;
using ElveZa.Collections;
using NUnit.Framework;

namespace ElveZa.CoreTests
{
	[TestFixture]
	public class LinkedListTests
	{
		[Test]
		public void AReadOnlyViewRefusesToReplaceAnElementWhileAFixedSizeViewReplacesIt()
		{
			LinkedList list = new LinkedList();
			list.Add("pump");
			list.Add("detector");

			Assert.IsTrue(LinkedList.ReadOnly(list).IsReadOnly);
			Assert.Throws<NotSupportedException>(() => LinkedList.ReadOnly(list)[0] = "column");
			Assert.AreEqual("pump", list[0], "the list behind the read-only view is unchanged");
			LinkedList.FixedSize(list)[1] = "column";
			Assert.AreEqual("column", list[1]);
		}
	}
}
