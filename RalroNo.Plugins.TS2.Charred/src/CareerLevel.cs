/*
 * Holds one career level's editable values: name, description, work days, start and end hour,
 * salary and a PTO tuning value, each a plain get/set property over a private field. Blank builds
 * an instance with empty strings and zero numbers. CareerLevelCollection.RemoveAt writes such an
 * instance into the slot it frees.
 */
using System.Windows.Forms;

using RalroNo.DBPF;
using RalroNo.Support;
using RalroNo.Types.TS2;
using RalroNo.Types.Global;

namespace RalroNo.Plugins.TS2.Charred
{
    public class CareerLevel
    {
        private string m_name;
        private string m_desc;
        private short  m_days;
        private int    m_hoursStart;
        private int    m_hoursEnd;
    private int m_salary;
    private int m_tuningPTO;
    public string Name
    {
        get { return m_name; }
        set { m_name = value; }
    }
    public string Desc
    {
        get { return m_desc; }
        set { m_desc = value; }
    }
    public short WorkDays
    {
        get { return m_days; }
        set { m_days = value; }
    }
    public int StartHour
    {
        get { return m_hoursStart; }
        set { m_hoursStart = value; }
    }
    public int EndHour
    {
        get { return m_hoursEnd; }
        set { m_hoursEnd = value; }
    }
    public int Salary
    {
        get { return m_salary; }
        set { m_salary = value; }
    }
    public int PTOTuning
    {
        get { return m_tuningPTO; }
        set { m_tuningPTO = value; }
    }

    /// <summary>
    /// Returns a new object on each read, so callers can change the result without affecting any
    /// other blank.
    /// </summary>
    public static CareerLevel Blank
        {
            get
            {
                CareerLevel job = new CareerLevel();
                job.m_name  = "";
                job.m_desc  = "";
                job.m_days  = 0;
                job.m_hoursStart  = 0;
                job.m_hoursEnd  = 0;
        job.m_salary = 0;
        job.m_tuningPTO = 0;
                return job;
            }
        }
    }
}
