/*
 * Builds one career track from resources in the owner's package. The constructor stores the owner
 * and IDs and, when both IDs are nonzero, Load looks up a series of resources by type, group and
 * fixed instance number. Each lookup that finds a match loads the sub-file, copies values into the
 * track's fields or its level list, and unloads it; a missing resource leaves the earlier default
 * in place. Level 0 of Levels is an added Unemployed entry, so per-level package data is stored at
 * index level+1. The level count read early in Load bounds every later per-level loop.
 */
using System;
using System.Drawing;

using RalroNo.Types.TS2;


namespace RalroNo.Plugins.TS2.Charred
{
  public class CareerTrack
  {
    /// <summary>
    /// Owner whose m_objPkg package every lookup in Load reads; it must already be set when this
    /// class's constructor runs.
    /// </summary>
    private JobObject m_owner;
    private uint m_guid;
    private uint m_group;
    private string m_name;
    private Bitmap m_bmp;
    private bool m_IsAdult;
    private bool m_IsGraduate;
    /// <summary>
    /// Level count read from the package. It stays 0 when that resource is absent, and then every
    /// per-level loop in Load runs no times.
    /// </summary>
    private int m_numLvls;
    /// <summary>
    /// Index 0 holds the Unemployed entry added in Load; entries 1 to m_numLvls hold the package
    /// levels.
    /// </summary>
    private CareerLevelCollection m_levels;
   
    /// <summary>
    /// Defaults are set first, so a track built with a zero GUID or group, which skips Load, still
    /// has an empty name, no thumbnail, adult status, zero levels and an empty level list.
    /// </summary>
    internal CareerTrack(JobObject owner, uint guid, uint group)
    {
      m_owner = owner;
      m_guid = guid;
      m_group = group;
      m_name = "";
      m_bmp = null;      
      m_IsAdult = true;
      m_IsGraduate = false;
      m_numLvls = 0;
      m_levels = new CareerLevelCollection();
      if (guid != 0 && group != 0)
        Load();
    }

    public uint GUID
    {
      get { return m_guid; }
      set { m_guid = value; }
    }

    public uint GroupID
    {
      get { return m_group; }
      set { m_group = value; }
    }

    public string Name
    {
      get { return m_name; }
      set { m_name = value; }
    }

    public Bitmap Thumb
    {
      get { return m_bmp; }
      set { m_bmp = value; }
    }

    public bool IsAdult
    {
      get { return m_IsAdult; }
      set { m_IsAdult = value; }
    }

    public bool IsGraduate
    {
      get { return m_IsGraduate; }
      set { m_IsGraduate = value; }
    }

    /// <summary>
    /// Only a getter exists, but the returned collection is mutable, and JobObject adds levels to
    /// it directly.
    /// </summary>
    public CareerLevelCollection Levels
    {
      get { return m_levels; }
    }

    /// <summary>
    /// Every lookup matches on group and instance, never on m_guid. The blocks must keep their
    /// order: the level count is read before any per-level loop, the names block adds levels before
    /// the BCON blocks write into m_levels[ii+1], and start hours are set before end hours are
    /// derived from them.
    /// </summary>
    private void Load()
    {
      RalroNo.DBPF.IO.DatFindFileCriteria objCritera;    
      RalroNo.DBPF.IO.DatIndexEntry objFile ;

      // First we load the track name
      objCritera = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
      // These flags make FindFirst compare type, group and instance together; the same criteria
      // pattern repeats for each resource below.
      objCritera.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID 
        | RalroNo.DBPF.IO.TGIMethodFlags.GroupID
        | RalroNo.DBPF.IO.TGIMethodFlags.InstanceID; 
      objCritera.TypeID = 0x43545353; // 'CTSS'
      objCritera.GroupID = m_group;
      objCritera.InstanceID = 2000;
      objFile = m_owner.m_objPkg.FindFirst(objCritera);
      // On a miss, m_name stays empty as set in the constructor.
      if (objFile!=RalroNo.DBPF.IO.DatIndexEntry.Empty) 
      {
        RalroNo.DBPF.IO.DatSubFile objSubFile = m_owner.m_objPkg.Files[objFile.SubFileID];
        objSubFile.Load();
        // The name is item 0 of the string set at index 1 of Languages.
        STRT objSTRT = (STRT)objSubFile.FileObject;
        // Information Name
        m_name = objSTRT.Languages[1].Items[0].Text;
        // Each block unloads its sub-file as soon as its values have been copied into fields.
        objSubFile.Unload();
      }

      // Now we load and generate the thumbnail
      objCritera = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
      objCritera.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID 
        | RalroNo.DBPF.IO.TGIMethodFlags.GroupID
        | RalroNo.DBPF.IO.TGIMethodFlags.InstanceID; 
      objCritera.TypeID = 0x856DDBAC; // 'PNG'
      objCritera.GroupID = m_group;
      objCritera.InstanceID = 1;
      objFile = m_owner.m_objPkg.FindFirst(objCritera);
      if (objFile!=RalroNo.DBPF.IO.DatIndexEntry.Empty) 
      {
        RalroNo.DBPF.IO.DatSubFile objSubFile = m_owner.m_objPkg.Files[objFile.SubFileID];
        objSubFile.Load();
        Types.Global.ImageWrapper objPNG = (Types.Global.ImageWrapper)objSubFile.FileObject;
        // Copies the wrapped image into a new Bitmap before it is scaled.
        Image bmp = new Bitmap(objPNG.WrappedImage);
        // GetThumbnailImage scales to exactly 32 by 32 pixels, whatever the source's aspect ratio,
        // and the result is cast back to Bitmap.
        m_bmp = (System.Drawing.Bitmap)bmp.GetThumbnailImage(32, 32, null, IntPtr.Zero); 
        objSubFile.Unload();
      }
 
      // Get the number of levels
      objCritera = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
      objCritera.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID 
        | RalroNo.DBPF.IO.TGIMethodFlags.GroupID
        | RalroNo.DBPF.IO.TGIMethodFlags.InstanceID; 
      objCritera.TypeID = 0x42434F4E; // 'BCON'
      objCritera.GroupID = m_group;
      objCritera.InstanceID = 4121;
      objFile = m_owner.m_objPkg.FindFirst(objCritera);
      if (objFile!=RalroNo.DBPF.IO.DatIndexEntry.Empty) 
      {
        RalroNo.DBPF.IO.DatSubFile objSubFile = m_owner.m_objPkg.Files[objFile.SubFileID];
        objSubFile.Load();
        BCON objBCON = (BCON)objSubFile.FileObject;
        // Entry 0 of this BCON is the level count. For example, a value of 10 gives ten levels
        // and, once names are read, a Levels collection of 11 entries.
        m_numLvls = objBCON.Entries[0].Value;
        // Adult holds only for a count of exactly 10, and any other count, such as 5, clears it. A
        // missing resource keeps the default of true.
        m_IsAdult = (m_numLvls == 10);
        objSubFile.Unload();
      }

      // Check to see if it is a graduate career or not
      objCritera = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
      objCritera.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID 
        | RalroNo.DBPF.IO.TGIMethodFlags.GroupID
        | RalroNo.DBPF.IO.TGIMethodFlags.InstanceID; 
      objCritera.TypeID = 0x42434F4E; // 'BCON'
      objCritera.GroupID = m_group;
      objCritera.InstanceID = 4182;
      objFile = m_owner.m_objPkg.FindFirst(objCritera);
      if (objFile!=RalroNo.DBPF.IO.DatIndexEntry.Empty) 
      {
        RalroNo.DBPF.IO.DatSubFile objSubFile = m_owner.m_objPkg.Files[objFile.SubFileID];
        objSubFile.Load();
        BCON objBCON = (BCON)objSubFile.FileObject;
        // Graduate is set only when entry 1 of this BCON equals 2047 exactly. Any other value, or
        // a missing resource, leaves it false.
        m_IsGraduate = objBCON.Entries[1].Value == 2047;
        objSubFile.Unload();
      }
      else
        m_IsGraduate = false;
     
      // The first level is always unemployed
      CareerLevel objEmploy = CareerLevel.Blank;
      objEmploy.Name = "Unemployed";
      objEmploy.Desc = "Unemployed";
      // This entry always sits at index 0, which is why every per-level write below uses ii+1.
      m_levels.Add(objEmploy);
  
      // Now we get the level names
      objCritera = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
      objCritera.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID 
        | RalroNo.DBPF.IO.TGIMethodFlags.GroupID
        | RalroNo.DBPF.IO.TGIMethodFlags.InstanceID; 
      objCritera.TypeID = 0x53545223; // 'STR#'
      objCritera.GroupID = m_group;
      objCritera.InstanceID = 147;
      objFile = m_owner.m_objPkg.FindFirst(objCritera);
      if (objFile!=RalroNo.DBPF.IO.DatIndexEntry.Empty) 
      {
        RalroNo.DBPF.IO.DatSubFile objSubFile = m_owner.m_objPkg.Files[objFile.SubFileID];
        objSubFile.Load();
        STRT objSTRT = (STRT)objSubFile.FileObject;
        // Names come in pairs after item 0. For 10 levels, ii runs 1, 3, ..., 19 and reads the
        // name from item ii and the description from item ii+1, covering items 1 to 20. One level
        // is added per pair.
        for (int ii=1; ii < m_numLvls*2; ii=ii+2)
        {
          CareerLevel objLevel = CareerLevel.Blank;
          objLevel.Name = objSTRT.Languages[1].Items[ii].Text;
          objLevel.Desc = objSTRT.Languages[1].Items[ii+1].Text;
          m_levels.Add(objLevel);
        }
        objSubFile.Unload();
      }

      // Get Days for Level
      objCritera = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
      objCritera.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID 
        | RalroNo.DBPF.IO.TGIMethodFlags.GroupID
        | RalroNo.DBPF.IO.TGIMethodFlags.InstanceID; 
      objCritera.TypeID = 0x42434F4E; // 'BCON'
      objCritera.GroupID = m_group;
      objCritera.InstanceID = 4122;
      objFile = m_owner.m_objPkg.FindFirst(objCritera);
      if (objFile!=RalroNo.DBPF.IO.DatIndexEntry.Empty) 
      {
        RalroNo.DBPF.IO.DatSubFile objSubFile = m_owner.m_objPkg.Files[objFile.SubFileID];
        objSubFile.Load();
        BCON objBCON = (BCON)objSubFile.FileObject;
        // Entry ii+1 belongs to level ii+1 of m_levels. Entry 0 of the BCON is skipped, matching
        // the shift caused by the Unemployed entry.
        for (int ii=0; ii < m_numLvls; ii++)
          m_levels[ii+1].WorkDays = objBCON.Entries[ii+1].Value;
        objSubFile.Unload();
      }

      // Get Starting Hour for Level
      objCritera = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
      objCritera.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID 
        | RalroNo.DBPF.IO.TGIMethodFlags.GroupID
        | RalroNo.DBPF.IO.TGIMethodFlags.InstanceID; 
      objCritera.TypeID = 0x42434F4E; // 'BCON'
      objCritera.GroupID = m_group;
      objCritera.InstanceID = 4097;
      objFile = m_owner.m_objPkg.FindFirst(objCritera);
      if (objFile!=RalroNo.DBPF.IO.DatIndexEntry.Empty) 
      {
        RalroNo.DBPF.IO.DatSubFile objSubFile = m_owner.m_objPkg.Files[objFile.SubFileID];
        objSubFile.Load();
        BCON objBCON = (BCON)objSubFile.FileObject;
        for (int ii=0; ii < m_numLvls; ii++)
          m_levels[ii+1].StartHour = objBCON.Entries[ii+1].Value;
        objSubFile.Unload();
      }

      // Get Ending Hour for Level
      objCritera = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
      objCritera.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID 
        | RalroNo.DBPF.IO.TGIMethodFlags.GroupID
        | RalroNo.DBPF.IO.TGIMethodFlags.InstanceID; 
      objCritera.TypeID = 0x42434F4E; // 'BCON'
      objCritera.GroupID = m_group;
      objCritera.InstanceID = 4098;
      objFile = m_owner.m_objPkg.FindFirst(objCritera);
      if (objFile!=RalroNo.DBPF.IO.DatIndexEntry.Empty) 
      {
        RalroNo.DBPF.IO.DatSubFile objSubFile = m_owner.m_objPkg.Files[objFile.SubFileID];
        objSubFile.Load();
        BCON objBCON = (BCON)objSubFile.FileObject;
        for (int ii=0; ii < m_numLvls; ii++)
        {
          // This entry is an offset from the start hour, not an absolute hour: a start of 9 and a
          // value of 8 give an EndHour of 17.
          int iEnd = objBCON.Entries[ii+1].Value;
          // Relies on the start-hour block having already run for this level.
          iEnd += m_levels[ii+1].StartHour;
          m_levels[ii+1].EndHour = iEnd;
        }
        objSubFile.Unload();
      }

      // Get Salary for Level
      objCritera = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
      objCritera.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID 
        | RalroNo.DBPF.IO.TGIMethodFlags.GroupID
        | RalroNo.DBPF.IO.TGIMethodFlags.InstanceID; 
      objCritera.TypeID = 0x42434F4E; // 'BCON'
      objCritera.GroupID = m_group;
      objCritera.InstanceID = 4096;
      objFile = m_owner.m_objPkg.FindFirst(objCritera);
      if (objFile!=RalroNo.DBPF.IO.DatIndexEntry.Empty) 
      {
        RalroNo.DBPF.IO.DatSubFile objSubFile = m_owner.m_objPkg.Files[objFile.SubFileID];
        objSubFile.Load();
        BCON objBCON = (BCON)objSubFile.FileObject;
        for (int ii=0; ii < m_numLvls; ii++)
          m_levels[ii+1].Salary = objBCON.Entries[ii+1].Value;
        objSubFile.Unload();
      }

      // Get PTO tuning for Level
      objCritera = RalroNo.DBPF.IO.DatFindFileCriteria.Empty;
      objCritera.TGIMethod = RalroNo.DBPF.IO.TGIMethodFlags.TypeID 
        | RalroNo.DBPF.IO.TGIMethodFlags.GroupID
        | RalroNo.DBPF.IO.TGIMethodFlags.InstanceID; 
      objCritera.TypeID = 0x42434F4E; // 'BCON'
      objCritera.GroupID = m_group;
      objCritera.InstanceID = 4180;
      objFile = m_owner.m_objPkg.FindFirst(objCritera);
      if (objFile!=RalroNo.DBPF.IO.DatIndexEntry.Empty) 
      {
        RalroNo.DBPF.IO.DatSubFile objSubFile = m_owner.m_objPkg.Files[objFile.SubFileID];
        objSubFile.Load();
        BCON objBCON = (BCON)objSubFile.FileObject;
        // Same layout as the other per-level BCONs: entries 1 to m_numLvls map to levels 1 to
        // m_numLvls.
        for (int ii=0; ii < m_numLvls; ii++)
          m_levels[ii+1].PTOTuning = objBCON.Entries[ii+1].Value;
        objSubFile.Unload();
      }

    }
  }
}
