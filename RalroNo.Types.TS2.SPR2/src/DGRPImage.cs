/*
 * Reads and writes DGRP image records: each DGRPImage holds a direction, a zoom value and a
 * counted list of DGRPSprite records, which it loads and saves in sequence through a BinaryReader
 * or BinaryWriter. The image listens to its sprite collection. When sprites are added, removed or
 * changed, it keeps its sprite count in step and marks the owning DGRP dirty.
 */
using RalroNo.DBPF;
using RalroNo.Types;
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	/// <summary>
	/// DGRP File Structures.
	/// </summary>
	public class DGRPImage
	{
		private UInt32 m_Direction;
		private Int32 m_Zoom;
		private Int32 m_NumSprites;
		private DGRPSpriteCollection m_Sprites;
		private DGRP m_parent;

		/// <summary>
		/// The two handlers are attached to the collection created here, so count or item changes
		/// in it update NumSprites and set the parent's IsDirty flag.
		/// </summary>
		public DGRPImage(DGRP parent)
		{
			m_Direction = 0;
			m_Zoom = 0;
			m_NumSprites = 0;
			m_Sprites = new DGRPSpriteCollection();
			m_Sprites.CountChanged += new EventHandler(sprites_CountChanged);
			m_Sprites.ItemChanged += new EventHandler(sprites_ItemChanged);
			m_parent = parent;
		}

		public UInt32 Direction
		{
			get { return m_Direction; }
			set { m_Direction = value; }
		}

		public Int32 Zoom
		{
			get { return m_Zoom; }
			set { m_Zoom = value; }
		}

		public Int32 NumSprites
		{
			get { return m_NumSprites; }
			set { m_NumSprites = value; }
		}

		public DGRPSpriteCollection Sprites
		{
			get { return m_Sprites; }
			set { m_Sprites = value; }
		}

		/// <summary>
		/// Reads a 12-byte header (direction, zoom, sprite count) and then that many 32-byte sprite
		/// records, appending each to the collection.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_Direction = br.ReadUInt32();
			m_Zoom = br.ReadInt32();
			m_NumSprites = br.ReadInt32();
			// The loop bound is copied from the header value so it stays fixed even if
			// sprites_CountChanged rewrites m_NumSprites while sprites are added.
			Int32 numSprites = m_NumSprites;
			for (Int32 iSprites = 0; iSprites < numSprites; iSprites++)
			{
				DGRPSprite Sprite = new DGRPSprite();
				Sprite.Load(br);
				m_Sprites.Add(Sprite);
			}
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_Direction);
			bw.Write(m_Zoom);
			// The count is taken from the collection so the header matches the records written: a
			// loaded count of 3 with one sprite removed writes 2, then two records.
			m_NumSprites = m_Sprites.Count;
			bw.Write(m_NumSprites);
			m_Sprites.TrimToSize();
			for (Int32 iSprites = 0; iSprites < m_NumSprites; iSprites++)
			{
				m_Sprites[iSprites].Save(bw);
			}
		}

		private void sprites_CountChanged(object sender, EventArgs e)
		{
			m_NumSprites = m_Sprites.Count;
			m_parent.IsDirty = true;
		}

		private void sprites_ItemChanged(object sender, EventArgs e)
		{
			m_parent.IsDirty = true;
		}
	}

	public class DGRPSprite
	{
		private UInt32 m_SpriteID;
		private Int32 m_Frame;
		private Int32 m_Left;
		private Int32 m_Top;
		private Single m_GridOffsetZ;
		private UInt32 m_Flags;
		private Single m_GridOffsetX;
		private Single m_GridOffsetY;

		public DGRPSprite()
		{
			m_SpriteID = 0;
			m_Frame = 0;
			m_Left = 0;
			m_Top = 0;
			m_GridOffsetZ = 0;
			m_Flags = 0;
			m_GridOffsetX = 0;
			m_GridOffsetY = 0;
		}

		public UInt32 SpriteID
		{
			get { return m_SpriteID; }
			set { m_SpriteID = value; }
		}

		public Int32 Frame
		{
			get { return m_Frame; }
			set { m_Frame = value; }
		}

		public Int32 Left
		{
			get { return m_Left; }
			set { m_Left = value; }
		}

		public Int32 Top
		{
			get { return m_Top; }
			set { m_Top = value; }
		}

		public Single GridOffsetZ
		{
			get { return m_GridOffsetZ; }
			set { m_GridOffsetZ = value; }
		}

		public UInt32 Flags
		{
			get { return m_Flags; }
			set { m_Flags = value; }
		}

		public Single GridOffsetX
		{
			get { return m_GridOffsetX; }
			set { m_GridOffsetX = value; }
		}

		public Single GridOffsetY
		{
			get { return m_GridOffsetY; }
			set { m_GridOffsetY = value; }
		}

		/// <summary>
		/// Reads eight 4-byte fields in this fixed order, with GridOffsetZ between Top and Flags;
		/// Save writes the same order, so the two must change together.
		/// </summary>
		internal void Load(BinaryReader br)
		{
			m_SpriteID = br.ReadUInt32();
			m_Frame = br.ReadInt32();
			m_Left = br.ReadInt32();
			m_Top = br.ReadInt32();
			m_GridOffsetZ = br.ReadSingle();
			m_Flags = br.ReadUInt32();
			m_GridOffsetX = br.ReadSingle();
			m_GridOffsetY = br.ReadSingle();
		}

		internal void Save(BinaryWriter bw)
		{
			bw.Write(m_SpriteID);
			bw.Write(m_Frame);
			bw.Write(m_Left);
			bw.Write(m_Top);
			bw.Write(m_GridOffsetZ);
			bw.Write(m_Flags);
			bw.Write(m_GridOffsetX);
			bw.Write(m_GridOffsetY);
		}
	}
}
