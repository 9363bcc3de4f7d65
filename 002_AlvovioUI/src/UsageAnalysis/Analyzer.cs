using System;

namespace Alvovio.UI.UsageAnalysis
{
	/// <summary>
	/// Usage analysis of the running program: Start marks the start of the session being
	/// analysed. Nothing is collected or sent anywhere.
	/// </summary>
	public sealed class Analyzer
	{
		private static readonly Analyzer instance = new Analyzer();

		private DateTime sessionStart = DateTime.MinValue;
		private string sessionName = null;

		private Analyzer()
		{
		}

		public static Analyzer Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Starts the session; a session already started goes on.
		/// </summary>
		public void Start(string sessionName)
		{
			if (sessionStart == DateTime.MinValue)
			{
				this.sessionName = sessionName;
				sessionStart = DateTime.Now;
			}
		}
	}
}
