/*
 * Declares the logging contract: Alarm, Log, Message and Diagnostic each stand for one record
 * class, while WriteRecord takes the class name directly.
 */
using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
	[Guid("B1D00273-812F-43e1-BE41-5E2425518EC3")]
	public interface ILogWriter
	{
		void Alarm(string subClass, string source, string data);
		void Log(string subClass, string source, string data);
		void Message(string subClass, string source, string data);
		void Diagnostic(string subClass, string source, string data);
		void WriteRecord(string className, string subClass, string source, string data);
		void SetContext(string context);
	}
}
