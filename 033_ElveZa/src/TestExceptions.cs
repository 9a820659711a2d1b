using System;
using NUnit.Framework;

namespace ElveZa
{
	[TestFixture()]
	public class TestExceptions
	{
		#region Serialize Write and Read Tests

		ChannelBuffer m_cb;

		/// <summary>
		/// Setup the test environment.
		/// </summary>
		[SetUp]
		public void Setup()
		{
			string id = "SmallBuffer";

			string[] names = {"FirstChannel"}; 
			string[] displayNames = {"FirstChannel"};
			int bufferSize = 1000;
			int [] bufferSizes = {bufferSize};
			string[] units = {"Test"}; 
			long resolution = ((new TimeSpan(0,0,0,20)).Ticks/10000L);

			// ClearFile is not called here, since these tests only check argument validation and
			// never read data.
			m_cb = new ChannelBuffer(id,names,displayNames,bufferSizes,
				units,resolution);
		}

		/// <summary>
		/// Called after each test is run in the fixture to clean up the test
		/// environment and released the unmanaged resource.
		/// </summary>
		[TearDown]
		public void TearDown() 
		{		
			if(m_cb != null)
			{
				m_cb.Dispose();
				m_cb = null;
			}
		}

		/// <summary>
		/// Test GetIndexOfChannel() throws exception
		/// </summary>
		[Test]
		[ExpectedException(typeof(ArgumentException))]
		public void TestGetIndexOfChannel() 
		{
			// An unknown channel name gives ArgumentException, while an index out of range gives
			// ArgumentOutOfRangeException in the tests below.
			m_cb.GetIndexOfChannel("Foo");
		}

		/// <summary>
		/// Test GetEndTime() throws exception
		/// </summary>
		[Test]
		[ExpectedException(typeof(ArgumentOutOfRangeException))]
		public void TestGetEndTime() 
		{
			// With a single channel configured, only index 0 is valid; 99 is out of range.
			m_cb.GetEndTime(99);		
		}

		/// <summary>
		/// Test GetStartTime() throws exception
		/// </summary>
		[Test]
		[ExpectedException(typeof(ArgumentOutOfRangeException))]
		public void TestGetStartTime() 
		{
			m_cb.GetStartTime(99);
		}

		/// <summary>
		/// Test GetResolution() throws exception
		/// </summary>
		[Test]
		[ExpectedException(typeof(ArgumentOutOfRangeException))]
		public void TestGetResolution() 
		{
			m_cb.GetResolution(99);
		}

		/// <summary>
		/// Test GetChannelName() throws exception
		/// </summary>
		[Test]
		[ExpectedException(typeof(ArgumentOutOfRangeException))]
		public void TestGetChannelName() 
		{
			m_cb.GetChannelName(99);
		}

		/// <summary>
		/// Test ReadNewChannelData() throws exception
		/// </summary>
		[Test]
		[ExpectedException(typeof(ArgumentOutOfRangeException))]
		public void TestReadNewChannelData() 
		{
			DateTime upTo;
			int maxPoints = 1000;
			// The index check has to fire before the read uses any of the other arguments.
			m_cb.ReadNewChannelData(99,DateTime.Now,maxPoints,
				StatusCollator.CompressionType.Averaged,out upTo);		
		}

		#endregion
	}

}
