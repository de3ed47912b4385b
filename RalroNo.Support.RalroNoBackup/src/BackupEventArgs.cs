using System;

namespace RalroNo.Support
{
	/// <summary>
	/// Provides arguments for use when communicating backup progress and status.
	/// </summary>
	public class BackupEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes an instance of <see cref="BackupEventArgs"/>.
		/// </summary>
		public BackupEventArgs()
		{ 
			// Step 0 marks a message outside the numbered backup steps, which CreateBackup numbers
			// 1 to 5.
			Message	= "RalroNo Backup Process";
			Step	= 0;
		}

		/// <summary>
		/// Initializes an instance of <see cref="BackupEventArgs"/>
		/// with the specified message and step number.
		/// </summary>
		/// <param name="msg">The message to use.</param>
		/// <param name="step">The backup step number.</param>
		public BackupEventArgs(string msg, int step)
		{ 
			// Details stays null here; only the three-argument constructor sets it.
			Message	= msg;
			Step	= step;
		}

		/// <summary>
		/// Initializes an instance of <see cref="BackupEventArgs"/>
		/// with the specified message, details, and step number.
		/// </summary>
		/// <param name="msg">The message to use.</param>
		/// <param name="details">Specified details.</param>
		/// <param name="step">The backup step number.</param>
		public BackupEventArgs(string msg, string details, int step)
		{ 
			// CreateBackup fills Details with the file or archive path the message refers to.
			Details	= details;
			Message	= msg;
			Step	= step;
		}

		/// <summary>
		/// A general message regarding archive generation.
		/// </summary>
		public string Message;

		/// <summary>
		/// Any details needed for the specified message.
		/// </summary>
		public string Details;

		/// <summary>
		/// The step number the current process is at.
		/// </summary>
		public int Step;
	}
}
