using RalroNo.DBPF.IO;

namespace RalroNo.Plugins.TS2
{
	/// <summary>
	/// The Skin Manager's Hairtone Category Editor: the hair toner run on the browser's packages.
	/// </summary>
	public class BulkHairtoneUpdater
	{
		public static void Display(DatNamespaceCollection spaces)
		{
			HairGeneticizer toner = new HairGeneticizer();
			toner.AllNamespaces = spaces;
			if (toner.ConfigureTool() == ToolResult.Success)
				toner.ExecuteTool();
		}
	}
}
