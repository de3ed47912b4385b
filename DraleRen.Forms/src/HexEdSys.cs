/*
 * Plain data structs describe a byte layout: a Structure groups an array of typed, colored
 * FieldEntry values with offset and padding numbers, and a Relation pairs two 32-bit values under
 * one of four ordering kinds, each with a ToString that builds a display label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using DraleRen.Collections;

namespace DraleRen.Forms {
	#region Structures
	public struct FieldEntry {

		public FieldType type;
		public Color color;
		public int lenField;
		/// <summary>
		/// Jagged array, so each inner byte array can have its own length; ToString never reads it.
		/// </summary>
		public byte[][] values;

		public override String ToString() {

			string text = "";

			// A type outside these cases adds nothing, so the label then starts with " [".
			switch (this.type) {
				case FieldType.BYTE:
					text += "BYTE";
					break;
				case FieldType.WORD:
					text += "WORD";
					break;
				case FieldType.DWORD:
					text += "DWORD";
					break;
				case FieldType.QWORD:
					text += "QWORD";
					break;
				case FieldType.GUID:
					text += "GUID";
					break;
				case FieldType.STRING:
					text += "STRING";
					break;
			}

			text	+=	" [";
			// Only STRING shows its length, e.g. lenField 8 gives "STRING [len: 8 " followed by
			// the color text and "]".
			if (this.type == FieldType.STRING)
			text	+=	"len: " + this.lenField.ToString() + " ";
			text	+=	color.ToString();
			text	+=	"]";

			return text;

		}

	}
	
	public struct Structure {
		public FieldEntry[] fields;
		public string name;
		public Int32 offset;
		public int maxRes;
		public int padPre;
		public int padPost;

		public override String ToString() {
			// A default Structure has a null name, so this returns null.
			return name;
		}

	}

	public struct Relation {
		public Int32 primary;
		public Int32 related;
		public RelationType type;

		public override String ToString() {
			String text = "";
			switch (this.type) {
				case RelationType.PAR:
					text += "Primary After Related";
					break;
				case RelationType.PBR:
					text += "Primary Before Related";
					break;
				case RelationType.PARO:
					text += "Primary After Related by Offset";
					break;
				case RelationType.PBRO:
					text += "Primary Before Related by Offset";
					break;
			}
			// No space precedes the parenthesis, e.g. PBR with primary 3 and related 7 yields
			// "Primary Before Related(3:7)".
			text += "(" + primary + ":" + related + ")";
			return text;
		}

	}
	#endregion

}
