/*
 * Builds the fixed list of career tracks read from a package. Load must run before CareerTracks is
 * used: it stores the package that each CareerTrack constructor reads from and then creates the
 * collection. Until Load runs, CareerTracks returns null.
 */
using RalroNo.Types;


namespace RalroNo.Plugins.TS2.Charred
{
  public class JobObject
  {
    private CareerTrackCollection m_Careers;
    /// <summary>
    /// Read by CareerTrack.Load through its owner reference.
    /// </summary>
    internal RalroNo.DBPF.IO.DatFile m_objPkg;

    public JobObject()
    {
    }

    public CareerTrackCollection CareerTracks
    {
      get { return m_Careers; }
    }

    /// <summary>
    /// Every call replaces the track list with a fresh collection. The result holds 21 tracks, or
    /// 25 when isEP1 is true.
    /// </summary>
    public void Load(ref RalroNo.DBPF.IO.DatFile objPack, bool isEP1) 
    {
      // Must come before any CareerTrack is constructed, because each constructor with nonzero IDs
      // reads from this package immediately.
      m_objPkg = objPack;

      // Load career track list

      m_Careers = new CareerTrackCollection();

      // Unemployed
      CareerTrack objTrack = new CareerTrack(this, 0, 0);
      // The track above was built with GUID and group 0, so it skipped CareerTrack.Load and its
      // Levels start empty. Its name is set here, and the loop gives it exactly ten Unemployed
      // levels.
      objTrack.Name = "Unemployed";
      for (int i=0; i < 10; i++)
      {
        CareerLevel objLevel = CareerLevel.Blank;
        objLevel.Name = "Unemployed";
        objLevel.Desc = "Unemployed";
        objTrack.Levels.Add(objLevel);
      }
      m_Careers.Add(objTrack);

      // Each remaining track gets a GUID and a group; only the group selects its resources. List
      // order follows the order of these calls.
      objTrack = new CareerTrack(this, 2894719303, 2143142888); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 1277035895, 2139352936); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 2896198349, 2144089044); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 1285585676, 2137940844); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 1822456633, 2134469040); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 2894719256, 2140719025); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 3433069414, 2145038952); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 3433069453, 2139142493); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 3969940400, 2132152788); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 1822456796, 2135670855); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 747235679, 2143822633); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 1159292245, 2132112818); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 1822342414, 2136647950); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 3969826143, 2147023286); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 2896084195, 2131089667); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 209150461, 2131647851); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 1822342450, 2135697586); 
      m_Careers.Add(objTrack); 

      objTrack = new CareerTrack(this, 747920148, 2132157319); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 211729735, 2138178010); 
      m_Careers.Add(objTrack);

      objTrack = new CareerTrack(this, 3967246859, 2133839945); 
      m_Careers.Add(objTrack);
      
      // Careers added for EP:1
      if (isEP1)
      {
        // These four tracks are appended after the base twenty, at indices 21 to 24.
        objTrack = new CareerTrack(this, 1315962812, 2133631710); 
        m_Careers.Add(objTrack);

        objTrack = new CareerTrack(this, 4000317468, 2137461986); 
        m_Careers.Add(objTrack);

        objTrack = new CareerTrack(this, 779091847, 2141492845); 
        m_Careers.Add(objTrack);

        objTrack = new CareerTrack(this, 2926575536, 2135290448); 
        m_Careers.Add(objTrack);
      }
    }
  }
}
