using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Alvovio.Logging
{
	/// <summary>
	/// The program's debug log: a trace listener that writes the trace output to a text file
	/// while its switch is on, starting the file again when it grows past its size limit.
	/// </summary>
	public class TextLogger : TraceListener
	{
		private static TextLogger log = null;

		private TraceSwitch traceSwitch;
		private string fileName;
		private long maxSize;
		private StreamWriter writer;

		private TextLogger(TraceSwitch traceSwitch, string fileName, int maxSizeMB)
		{
			this.traceSwitch = traceSwitch;
			this.fileName = fileName;
			this.maxSize = (long)maxSizeMB * 1024 * 1024;
		}

		/// <summary>
		/// The logger InitInstance set up; null before.
		/// </summary>
		public static TextLogger Log
		{
			get { return log; }
		}

		/// <summary>
		/// Starts logging the trace output to fileName, keeping the file under maxSizeMB.
		/// </summary>
		public static void InitInstance(TraceSwitch traceSwitch, string fileName, int maxSizeMB)
		{
			if (log != null)
			{
				log.StopListening();
			}
			log = new TextLogger(traceSwitch, fileName, maxSizeMB);
			Trace.Listeners.Add(log);
		}

		/// <summary>
		/// Stops logging and closes the file.
		/// </summary>
		public void StopListening()
		{
			Trace.Listeners.Remove(this);
			lock (this)
			{
				if (writer != null)
				{
					writer.Close();
					writer = null;
				}
			}
			if (log == this)
			{
				log = null;
			}
		}

		public override void Write(string message)
		{
			WriteText(message);
		}

		public override void WriteLine(string message)
		{
			WriteText(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
		}

		private void WriteText(string text)
		{
			if (traceSwitch != null && traceSwitch.Level == TraceLevel.Off)
			{
				return;
			}
			lock (this)
			{
				try
				{
					if (writer == null)
					{
						Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
						writer = new StreamWriter(fileName, true, Encoding.UTF8);
						writer.AutoFlush = true;
					}
					if (maxSize > 0 && writer.BaseStream.Length > maxSize)
					{
						writer.Close();
						writer = new StreamWriter(fileName, false, Encoding.UTF8);
						writer.AutoFlush = true;
					}
					writer.Write(text);
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
			}
		}
	}
}
