using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DraleRen.IO.Graphics
{
	/// <summary>
	/// A triangle: for each corner the index (from 0) of its vertex, texture coordinate and
	/// normal in the model's lists.
	/// </summary>
	public class Face
	{
		public int[] Vertices;
		public int[] TextureCoords;
		public int[] Normals;

		public Face(int v1, int v2, int v3, int t1, int t2, int t3, int n1, int n2, int n3)
		{
			Vertices = new int[] { v1, v2, v3 };
			TextureCoords = new int[] { t1, t2, t3 };
			Normals = new int[] { n1, n2, n3 };
		}
	}

	/// <summary>
	/// A recolour of a group; the Current one is drawn.
	/// </summary>
	public class Material
	{
		public string Name { get; set; }
		public bool Current { get; set; }
	}

	/// <summary>
	/// A named part of a model: its faces and the materials it can be drawn with.
	/// </summary>
	public class Group
	{
		private List<Face> faces = new List<Face>();
		private List<Material> materials = new List<Material>();

		public string Name { get; set; } = "";
		public bool Visible { get; set; } = true;

		public List<Face> Faces
		{
			get { return faces; }
		}

		public List<Material> Materials
		{
			get { return materials; }
		}
	}

	/// <summary>
	/// A mesh: the lists of vertices, texture coordinates and normals that the faces of its
	/// groups index.
	/// </summary>
	public class Model
	{
		private List<float[]> vertices = new List<float[]>();
		private List<float[]> normals = new List<float[]>();
		private List<float[]> textureCoords = new List<float[]>();
		private List<Group> groups = new List<Group>();

		public bool Visible { get; set; } = true;

		public List<float[]> Vertices
		{
			get { return vertices; }
		}

		public List<float[]> Normals
		{
			get { return normals; }
		}

		public List<float[]> TextureCoords
		{
			get { return textureCoords; }
		}

		public List<Group> Groups
		{
			get { return groups; }
		}

		public void AddVertex(float x, float y, float z)
		{
			vertices.Add(new float[] { x, y, z });
		}

		public void AddNormal(float x, float y, float z)
		{
			normals.Add(new float[] { x, y, z });
		}

		public void AddTextureCoord(float u, float v)
		{
			textureCoords.Add(new float[] { u, v });
		}
	}

	public class ModelCollection : Collection<Model>
	{
	}
}
