using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace DraleRen.IO.Graphics
{
	/// <summary>
	/// Writes a model as a Wavefront .obj file: the creator as a comment, the v, vt and vn
	/// lists, then each group (g) with its faces (f), whose indices count from 1.
	/// </summary>
	public class OBJFile
	{
		private Model model = new Model();

		public Model Model
		{
			get { return model; }
		}

		/// <summary>
		/// Written as a comment at the top of the file.
		/// </summary>
		public string Creator { get; set; } = "";

		public void Save(string filename)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			using (StreamWriter w = new StreamWriter(filename, false, new UTF8Encoding(false)))
			{
				w.NewLine = "\n";
				if (Creator.Length > 0)
					w.WriteLine("# " + Creator);
				foreach (float[] v in model.Vertices)
					w.WriteLine(string.Format(inv, "v {0:0.######} {1:0.######} {2:0.######}", v[0], v[1], v[2]));
				foreach (float[] t in model.TextureCoords)
					w.WriteLine(string.Format(inv, "vt {0:0.######} {1:0.######}", t[0], t[1]));
				foreach (float[] n in model.Normals)
					w.WriteLine(string.Format(inv, "vn {0:0.######} {1:0.######} {2:0.######}", n[0], n[1], n[2]));
				bool textures = model.TextureCoords.Count > 0, normals = model.Normals.Count > 0;
				foreach (Group group in model.Groups)
				{
					w.WriteLine("g " + group.Name);
					foreach (Face f in group.Faces)
					{
						StringBuilder line = new StringBuilder("f");
						for (int i = 0; i < 3; i++)
						{
							// A corner is v, v/vt, v//vn or v/vt/vn, as far as the model has lists.
							line.Append(' ').Append(f.Vertices[i] + 1);
							if (textures || normals)
								line.Append('/').Append(textures ? (f.TextureCoords[i] + 1).ToString() : "");
							if (normals)
								line.Append('/').Append(f.Normals[i] + 1);
						}
						w.WriteLine(line.ToString());
					}
				}
			}
		}
	}
}
