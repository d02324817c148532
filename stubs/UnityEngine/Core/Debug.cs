// Stand-in for Unity's Debug log: lines go to the console and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
	/// <summary>Log lines go to standard output, warnings and errors to standard error.</summary>
	public static partial class Debug
	{
		public static void Log(object message) => Write(LogType.Log, message, "");

		public static void LogWarning(object message) => Write(LogType.Warning, message, "");

		public static void LogError(object message) => Write(LogType.Error, message, "");

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
		}

		private static void Write(LogType type, object message, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			switch (type)
			{
				case LogType.Log:
					Console.Out.WriteLine(text);
					break;
				case LogType.Warning:
					Console.Error.WriteLine("Warning: " + text);
					break;
				default:
					Console.Error.WriteLine(type + ": " + text + (stackTrace.Length > 0 ? Environment.NewLine + stackTrace : ""));
					break;
			}
			Application.RaiseLog(text, stackTrace, type);
		}
	}
}
