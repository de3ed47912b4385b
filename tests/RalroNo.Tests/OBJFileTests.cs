using System.IO;
using DraleRen.IO.Graphics;
using Xunit;

namespace RalroNo.Tests
{
	public class OBJFileTests
	{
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
