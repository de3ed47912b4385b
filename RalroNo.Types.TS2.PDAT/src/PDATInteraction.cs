using System;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// Represents a Sim's behavior Data from THE SIMS 2 data sub-systems.
	/// </summary>

	public class PDATInteraction
	{
		/// <summary>
		/// Current holds ten 16-bit fields, 20 bytes in all, which is twice the size of Next.
		/// </summary>
		public PDATCurrentInteraction Current;
		public PDATNextInteraction Next;			// 10 bytes

		/// <summary>
		/// Creates a new <see cref="PDATInteraction"/> struct.
		/// </summary>
		public PDATInteraction()
		{
			// Each part gets its own instance, so clearing the queued action leaves the running
			// one intact.
			Current = new PDATCurrentInteraction();
			Next = new PDATNextInteraction();
		}

	}

	/// <summary>
	/// Represents a Sim's present behavior from THE SIMS 2 data sub-systems.
	/// </summary>

	public class PDATCurrentInteraction
	{
		public UInt16 CurrInteraction;
		public UInt16 SubQueueCnt;
		public UInt16 SubQMasterObjID;
		public UInt16 SubQMasterIndex;
		public UInt16 CurrObjID;
		public UInt16 RunningIndex;
		public UInt16 RunningObjID;
		public UInt16 GUID;
		public UInt16 SubQObjID;
		/// <summary>
		/// Joinable is the only signed field in this block.
		/// </summary>
		public Int16 Joinable;

		/// <summary>
		/// Creates a new <see cref="PDATCurrentInteraction"/> struct.
		/// </summary>
		public PDATCurrentInteraction()
		{
			CurrInteraction =0;
			SubQueueCnt =0;
			SubQMasterObjID =0;
			SubQMasterIndex =0;
			CurrObjID =0;
			RunningIndex =0;
			RunningObjID =0;
			GUID =0;
			SubQObjID =0;
			Joinable =0;
		}

	}

	/// <summary>
	/// Represents a Sim's forthcoming behavior from THE SIMS 2 data sub-systems.
	/// </summary>

	public class PDATNextInteraction
	{
		public UInt16 NextQueuedID;
		public UInt16 NextQueuedContinue;
		public UInt16 NextSubQIndex;
		public UInt16 NextSubQObjID;
		public UInt16 NextQueuedObjID;

		/// <summary>
		/// Creates a new <see cref="PDATNextInteraction"/> struct.
		/// </summary>
		public PDATNextInteraction()
		{
			NextQueuedID = 0;
			NextQueuedContinue = 0;
			NextSubQIndex = 0;
			NextSubQObjID = 0;
			NextQueuedObjID = 0;
		}

	}

 }
