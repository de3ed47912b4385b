/*
 * Exports Sims 2 geometry mesh resources to Wavefront OBJ files as an export-filter plugin. The
 * host supplies the resources through FilesToExport. ConfigureFilter asks the user for a single
 * target path, and ExportedFilenames can also set the target paths. Export checks that resources
 * were given and then runs ExportToOBJ. For each resource, ExportToOBJ takes its first block,
 * follows each group's linkage to its vertex, normal and texture-coordinate elements, adds
 * triangles with a running index offset, and saves the model. A progress popup is refreshed at
 * each step and removed once every resource has been handled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RalroNo.DBPF;
using RalroNo.DBPF.IO;
using RalroNo.Plugins;
using RalroNo.Support;
using RalroNo.Filters.TS2.GMDC;
using DraleRen.IO.Graphics;
using RalroNo.Types.TS2.SceneGraph;

namespace RalroNo.Filters.TS2.GMDC
{
    public class GMDCOBJExport : RalroNoPluginBase, IRalroNoPlugin, IRalroNoExportFilter
    {
        public GMDCOBJExport()
        {

        }

        #region properties

        /// <summary>
        /// The context setters accept the host's value and discard it; the export uses only the
        /// resources in FilesToExport and the target file names.
        /// </summary>
        public DatNamespace LocaleDBPF
        {
            set { ; }
        }

        public DatFile CurrentDBPF
        {
            set { ; }
        }

        public string PluginDescription { get { return "Allows RalroNo to export Geometry Container meshes to Alias|Wavefront .OBJ format."; } }

        #endregion

        public DatNamespaceCollection AllNamespaces
        {
            set { ; }
        }

        public RalroNoPluginType PluginType { get { return RalroNoPluginType.ExportFilter; } }

        public DatNamespace CurrentNamespace
        {
            set { ; }
        }

        public Icon PluginIcon
        {
            get { return null; }
        }

        public string GameName { get { return "TS2"; } }

        public string PluginName { get { return "Geometry Mesh to OBJ Export Filter"; } }

        public TGIMappingSet TGIMap
        {
            get
            {
                // ExportableTGIRs decides which resource types this filter is offered for.
                return ExportableTGIRs;
            }
        }

        /// <summary>
        /// Builds a new set on every read, holding one mapping whose type-ID range starts and ends
        /// on the same value, so only that single resource type is matched.
        /// </summary>
        public TGIMappingSet ExportableTGIRs
        {
            get
            {
                // Geometry Data Container (GMDC) resources only.
                TGIMappingSet set = new TGIMappingSet();
                TGIMapping map = new TGIMapping();
                map.tidRange.start = 0xAC4F8687;
                map.tidRange.end = 0xAC4F8687;
                set.Add(map);
                return set;
            }
        }

        public string BasePath
        {
            get { return null; }
            set { ; }
        }

        public DataMapping DataMap
        {
            get { return null; }
        }

        /// <summary>
        /// Stores exactly one name, so the chosen path goes with the first resource (index 0) in
        /// ExportToOBJ.
        /// </summary>
        public FilterResult ConfigureFilter()
        {
            //The only configuration: the .obj file name to export to
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Title = "Choose .obj file name";
            sfd.Filter = "Alias Object (*.obj)|*.obj";
            sfd.FilterIndex = 1;
            sfd.DefaultExt = "obj";

            if (sfd.ShowDialog() != DialogResult.OK)
                return FilterResult.Canceled;
            m_filenames = new string[] { sfd.FileName };
            return FilterResult.Success;
        }

        /// <summary>
        /// Filled by the FilesToExport setter; it must be set before Export is called.
        /// </summary>
        private Unknown[] m_filesToExport = null;
        /// <summary>
        /// Set either by ConfigureFilter or by ExportedFilenames; it is read by position, so entry
        /// j names the output for resource j.
        /// </summary>
        private string[] m_filenames = null;

        /// <summary>
        /// Returns Canceled when no resources were supplied. Otherwise it returns Success even when
        /// some resources were skipped for a blank name or a non-RCOL type.
        /// </summary>
        public FilterResult Export()
        {
            //Each of our selected GMDC files in "filesToExport" will get exported
            //to a separate OBJ file based on the filename in "filenames"

            if (m_filesToExport == null || (m_filesToExport != null && m_filesToExport.Length == 0))
            {
                MessageBox.Show("You did not supply any GMDC files to export.", "Export Error");
                return FilterResult.Canceled;
            }

            ExportToOBJ();

            return FilterResult.Success;
        }

        public Unknown[] FilesToExport
        {
            set { m_filesToExport = value; }
        }

        public String[] ExportedFilenames
        {
            set { m_filenames = value; }
        }

        private void ExportToOBJ()
        {
            int totalFiles = m_filesToExport.Length;

            for (int j = 0; j < m_filesToExport.Length; j++)
            {
                //Here's our check for a blank filename. If the next item is blankstring then the user
                //clicked cancel without selecting a filename. Assume cancelling of this file was intended.
                if (m_filenames != null && m_filenames[j].Length > 0)
                {
                    string filename = "";
                    filename = m_filenames[j];

                    PopupMultiProgress.Display("Exporting Meshes", new Bitmap(48, 48), "Validating", "Checking filetype...", totalFiles, j, 0, 0);

                    // The check compares the exact runtime type, so only objects whose type is
                    // precisely RCOL are exported. Any other type is skipped silently with no
                    // message.
                    Type ld = m_filesToExport[j].GetType();

                    //Make sure we are exporting the right type of file (GMDC)
                    if (!(ld == typeof(RalroNo.Types.TS2.SceneGraph.RCOL)))
                    {//Wrong file type! Skip...
                        continue;
                    }

                    RalroNo.Types.TS2.SceneGraph.RCOL file = (RalroNo.Types.TS2.SceneGraph.RCOL)(m_filesToExport[j]);

                    // Only the first block is read, and the explicit cast needs that block to be a
                    // GMDCBlock.
                    RalroNo.Types.TS2.SceneGraph.GMDCBlock gmdc = (RalroNo.Types.TS2.SceneGraph.GMDCBlock)(file.Blocks[0]);

                    DraleRen.IO.Graphics.OBJFile objFile = new DraleRen.IO.Graphics.OBJFile();


                    // polyCount is the index offset added to every face index of the current
                    // group. vertexCount holds the size of the most recent vertex-coordinate
                    // element and is not reset between groups.
                    int polyCount = 0;
                    int vertexCount = 0;

                    int totalGroups = gmdc.Groups.Count;
                    for (int i = 0; i < totalGroups; i++)
                    {
                        RalroNo.Types.TS2.SceneGraph.Group group = gmdc.Groups[i];

                        //Create an OBJF Group and and add the struct indexes
                        DraleRen.IO.Graphics.Group objFileGroup = new DraleRen.IO.Graphics.Group();

                        // LinkIndex picks the group's linkage, and that linkage's Index array
                        // lists which elements belong to the group.
                        RalroNo.Types.TS2.SceneGraph.Linkage linkage = gmdc.Linkages[(int)group.LinkIndex];

                        //Step through all of the linkage structs in this group
                        for (int k = 0; k < linkage.Index.Length; k++)
                        {
                            RalroNo.Types.TS2.SceneGraph.Element element = gmdc.Elements[(int)linkage.Index[k]];


                            //Finite list of the type of structs, so a switch statement to act on each one
                            switch (element.Identity)
                            {

                                case 0x5B830781://Vertex Coordinates
                                    // BlockList is a 2-D array with one row per vertex and x, y, z
                                    // in columns 0 to 2. Its row count becomes the size used for
                                    // the offset below.
                                    vertexCount = element.BlockList.GetLength(0);//number of vertices to grab

                                    for (int l = 0; l < vertexCount; l++)
                                    {
                                        PopupMultiProgress.Display("Exporting Meshes", new Bitmap(48, 48),
                                           "Building Group #" + j, String.Format("Generating vertex list: {0}", l),
                                            totalFiles, j, totalGroups, i);
                                        objFile.Model.AddVertex(Convert.ToSingle(element.BlockList[l, 0]),
                                            Convert.ToSingle(element.BlockList[l, 1]),
                                            Convert.ToSingle(element.BlockList[l, 2]));
                                    }

                                    break;
                                case 0x3B83078B://Normals
                                    for (int l = 0; l < element.BlockList.GetLength(0); l++)
                                    {
                                        PopupMultiProgress.Display("Exporting Meshes", new Bitmap(48, 48),
                                           "Building Group #" + j, String.Format("Generating normal list: {0}", l),
                                            totalFiles, j, totalGroups, i);
                                        objFile.Model.AddNormal(Convert.ToSingle(element.BlockList[l, 0]),
                                            Convert.ToSingle(element.BlockList[l, 1]),
                                            Convert.ToSingle(element.BlockList[l, 2]));
                                    }
                                    
                                    break;
                                case 0xBB8307AB://Texture Coordinates
                                    for (int l = 0; l < element.BlockList.GetLength(0); l++)
                                    {
                                        PopupMultiProgress.Display("Exporting Meshes", new Bitmap(48, 48),
                                           "Building Group #" + j, String.Format("Generating texture coordinates: {0}", l),
                                            totalFiles, j, totalGroups, i);
                                        // Only columns 0 and 1 are read, so each row becomes a u,
                                        // v pair.
                                        objFile.Model.AddTextureCoord(Convert.ToSingle(element.BlockList[l, 0]),
                                            Convert.ToSingle(element.BlockList[l, 1]));
                                    }


                                    break;
                            }

                        }

                        //Step through the list of polygons
                        for (int k = 0; k < (group.FaceCount / 3); k++)
                        {
                            PopupMultiProgress.Display("Exporting Meshes", new Bitmap(48, 48),
                                           "Building Group #" + j, String.Format("Generating face list: {0}", k),
                                            totalFiles, j, totalGroups, i);
                            // The same offset index is passed for the vertex, texture-coordinate
                            // and normal slots of each corner, so the three lists are expected to
                            // share one numbering.
                            objFileGroup.Faces.Add(new DraleRen.IO.Graphics.Face(
                                            Convert.ToInt32(group.Faces[k * 3]) + polyCount, Convert.ToInt32(group.Faces[k * 3 + 1]) + polyCount, Convert.ToInt32(group.Faces[k * 3 + 2]) + polyCount,
                                            Convert.ToInt32(group.Faces[k * 3]) + polyCount, Convert.ToInt32(group.Faces[k * 3 + 1]) + polyCount, Convert.ToInt32(group.Faces[k * 3 + 2]) + polyCount,
                                            Convert.ToInt32(group.Faces[k * 3]) + polyCount, Convert.ToInt32(group.Faces[k * 3 + 1]) + polyCount, Convert.ToInt32(group.Faces[k * 3 + 2]) + polyCount));
                            // The name is assigned on each triangle pass. A group with fewer than
                            // three face indices never gets it assigned.
                            objFileGroup.Name = group.ObjectName;
                        }

                            // The group is added even when it has no faces.
                            objFile.Model.Groups.Add(objFileGroup);
                            //Add the offset for the next group
                            polyCount += vertexCount;
                    }

                    objFile.Creator = "RalroNo GMDC to OBJ Exporter v0.1";
                    // Passing j + 1 and totalGroups of totalGroups marks both the file count and
                    // the group count as finished for this resource before saving.
                    PopupMultiProgress.Display("Exporting Meshes",
                        new Bitmap(48, 48), "Saving object...", "Outputing to .obj format...", totalFiles, j + 1, totalGroups, totalGroups);
                    objFile.Save(filename);
                }
                else
                {//Oops...let's alert the user to what's happening
                    MessageBox.Show("Saving of mesh skipped. Continuing to next mesh...", "Skipped");
                }

            }

            // Runs once after the loop, so the popup stays open across all resources, including
            // skipped ones.
            PopupMultiProgress.Remove();
        }


    }
}
