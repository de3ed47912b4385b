using System.IO;
using DraleRen.IO.Graphics;
using Xunit;

namespace RalroNo.Tests
{
	public class OBJFileTests
	{
		[Fact]
		public void SaveWritesListsGroupsAndOneBasedFaces()
		{
			OBJFile obj = new OBJFile();
			obj.Creator = "test";
			obj.Model.AddVertex(0f, 1.5f, -2f);
			obj.Model.AddVertex(1f, 0f, 0f);
			obj.Model.AddVertex(0f, 0f, 1f);
			obj.Model.AddTextureCoord(0.25f, 1f);
			obj.Model.AddNormal(0f, 0f, 1f);
			Group g = new Group();
			g.Name = "body";
			g.Faces.Add(new Face(0, 1, 2, 0, 0, 0, 0, 0, 0));
			obj.Model.Groups.Add(g);
			string file = Build.TempDir() + "m.obj";
			obj.Save(file);

			Assert.Equal(new[] { "# test", "v 0 1.5 -2", "v 1 0 0", "v 0 0 1", "vt 0.25 1", "vn 0 0 1", "g body", "f 1/1/1 2/1/1 3/1/1" },
				File.ReadAllLines(file));
		}

		[Fact]
		public void FacesLeaveOutMissingLists()
		{
			OBJFile obj = new OBJFile();
			obj.Model.AddVertex(0f, 0f, 0f);
			obj.Model.AddNormal(0f, 1f, 0f);
			Group g = new Group();
			g.Faces.Add(new Face(0, 0, 0, 0, 0, 0, 0, 0, 0));
			obj.Model.Groups.Add(g);
			string file = Build.TempDir() + "n.obj";
			obj.Save(file);

			Assert.Equal("f 1//1 1//1 1//1", File.ReadAllLines(file)[3]);
		}
	}
}
