/*
 * Reads and writes one tab-separated line of nineteen integer settings, optionally followed by a
 * list of exclusion tokens. Load splits the line at the first '(' into a numeric part and an
 * exclusion part, then parses the numbers by fixed position. Save writes the same fields back in
 * the same order. Indexes 0 to 18 in Load must stay in step with the order in Save. The properties
 * read and write the fields directly, with no validation.
 */
using System;
using System.IO;

namespace RalroNo.Types.TS2
{
	public class FSCEntry
	{ 
			// Holders for variables.
			
			string[]	m_exclusions;
			int			m_vol;
			int			m_vrand;
			int			m_lr;
			int			m_fb;
			int			m_srand;
			int			m_fin;
			int			m_fout;
			int			m_dly;
			int			m_drand;
			int			m_loopcount;
			int			m_loop;
			int			m_quant;
			int			m_prob;
			int			m_pitchl;
			int			m_pitchh;
			int			m_fast;
			int			m_groupid;
			int			m_stereo;
			int			m_filename;

		# region Constructors

			/// <summary>
			/// Every numeric field starts at zero. Exclusions stays null until Load finds a '(' or
			/// a caller sets it, so Save writes only the numbers.
			/// </summary>
			public FSCEntry()
			{
				m_vol			= 0;
				m_vrand			= 0;
				m_lr			= 0;
				m_fb			= 0;
				m_srand			= 0;
				m_fin			= 0;	
				m_fout			= 0;
				m_dly			= 0;
				m_drand			= 0;
				m_loopcount		= 0;
				m_loop			= 0;
				m_quant			= 0;
				m_prob			= 0;
				m_pitchl		= 0;
				m_pitchh		= 0;
				m_fast			= 0;
				m_groupid		= 0;
				m_stereo		= 0;
				m_filename		= 0;
			}
		# endregion

		# region Properties

			public string[] Exclusions
			{
				get{ return m_exclusions; }
				set{ m_exclusions = value; }
			}

			public int Volume
			{
				get{ return m_vol; }
				set{ m_vol = value; }
			}

			public int RandVol
			{
				get{ return m_vrand; }
				set{ m_vrand = value; }
			}

			public int LRBalance
			{
				get{ return m_lr; }
				set{ m_lr = value; }
			}

			public int FBBalance
			{
				get{ return m_fb; }
				set{ m_fb = value; }
			}

			public int RandBalance
			{
				get{ return m_srand; }
				set{ m_srand = value; }
			}

			public int FadeIn
			{
				get{ return m_fin; }
				set{ m_fin =value; }
			}

			public int FadeOut
			{
				get{ return m_fout; }
				set{ m_fout = value; }
			}

			public int Delay
			{
				get{ return m_dly; }
				set{ m_dly = value; }
			}

			public int RandFades
			{
				get{ return m_drand; }
				set{ m_drand = value; }
			}

			public int LoopCount
			{
				get{ return m_loopcount; }
				set{ m_loopcount = value; }
			}

			public int Loop
			{
				get{ return m_loop; }
				set{ m_loop = value; }
			}

			public int Quantization
			{
				get{ return m_quant; }
				set{ m_quant = value; }
			}

			public int Probability
			{
				get{ return m_prob; }
				set{ m_prob = value; }
			}

			public int PitchLow
			{
				get{ return m_pitchl; }
				set{ m_pitchl = value; }
			}

			public int PitchHigh
			{
				get{ return m_pitchh; }
				set{ m_pitchh = value; }
			}

			public int Fast
			{
				get{ return m_fast; }
				set{ m_fast = value; }
			}

			public int GroupID
			{
				get{ return m_groupid; }
				set{ m_groupid = value; }
			}

			public int Stereo
			{
				get{ return m_stereo; }
				set{ m_stereo = value; }
			}

			public int Filename
			{
				get{ return m_filename; }
				set{ m_filename = value; }
			}

			# endregion

		# region Internal Methods

			internal void Load( string line )
			{
				StringReader rdr = new StringReader( line );
				string str = "";
				string excl = "";
				// Everything before the first '(' is the numeric part, and everything from the '('
				// on is the exclusion list. The '(' stays at the start of the first exclusion
				// token, and Save writes it back unchanged. For example, "1\t…\t19\t(a\tb" gives
				// exclusions {"(a", "b"}.
				int i = line.IndexOf('(');
				if (line.IndexOf('(') >= 0)
				{
					excl = line.Substring(0, i);
					excl = excl.Trim();

					str = line.Substring(i);
					str = str.Trim();
				}
				else
				{
					excl = line.Trim();
				}
				// Trimming removes the leading tab that Save writes, so "\t5\t0\t…" splits into
				// "5", "0", and so on. Without the trim, cnt[0] would be empty and int.Parse would
				// throw.
				string[] cnt = excl.Split( '\t' );
				if (str != string.Empty)
				this.m_exclusions			= str.Split( '\t' );

				// The numeric part needs at least 19 tab-separated integers. Fewer throw
				// IndexOutOfRangeException, a non-integer throws FormatException, and extra fields
				// are ignored. Fields are assigned in order, so a failure partway leaves the
				// earlier fields already changed.
				m_vol			= int.Parse( cnt[0] ); 
				m_vrand			= int.Parse( cnt[1] );
				m_lr			= int.Parse( cnt[2] );
				m_fb			= int.Parse( cnt[3] );
				m_srand			= int.Parse( cnt[4] );
				m_fin			= int.Parse( cnt[5] );	
				m_fout			= int.Parse( cnt[6] );
				m_dly			= int.Parse( cnt[7] );
				m_drand			= int.Parse( cnt[8] );
				m_loopcount		= int.Parse( cnt[9] );
				m_loop			= int.Parse( cnt[10] );
				m_quant			= int.Parse( cnt[11] );
				m_prob			= int.Parse( cnt[12] );
				m_pitchl		= int.Parse( cnt[13] );
				m_pitchh		= int.Parse( cnt[14] );
				m_fast			= int.Parse( cnt[15] );
				m_groupid		= int.Parse( cnt[16] );
				m_stereo		= int.Parse( cnt[17] );
				m_filename		= int.Parse( cnt[18] );
			}

			internal void Save( StreamWriter sw )
			{
				// The field order here must match the indexes read in Load. Exclusions are
				// appended after one tab, joined by tabs, only when the array is non-null and
				// non-empty.
				sw.WriteLine( '\t' + m_vol.ToString() + '\t' + m_vrand.ToString() + '\t' + m_lr.ToString() + '\t' + m_fb.ToString() + '\t' +	m_srand.ToString() + '\t' + m_fin.ToString() + '\t' + m_fout.ToString() + '\t' + m_dly.ToString() + '\t' + m_drand.ToString() + '\t' + m_loopcount.ToString() + '\t' + m_loop.ToString() + '\t' + m_quant.ToString() + '\t' + m_prob.ToString() + '\t' +	m_pitchl.ToString() + '\t' + m_pitchh.ToString() + '\t' + m_fast.ToString() + '\t' + m_groupid.ToString() + '\t' + m_stereo.ToString() + '\t' + m_filename.ToString() + ((m_exclusions != null && m_exclusions.Length > 0) ? '\t' + string.Join("\t", m_exclusions) : ""));
			}


		# endregion
	}
}
