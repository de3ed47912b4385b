using System;

namespace DraleRen.Forms
{
	public enum FieldType
	{
		BYTE,
		WORD,
		DWORD,
		QWORD,
		GUID,
		STRING
	}

	public enum RelationType
	{
		PAR,
		PBR,
		PARO,
		PBRO
	}
}
