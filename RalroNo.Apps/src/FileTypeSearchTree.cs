using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using RalroNo.DBPF.IO;

namespace RalroNo.Apps
{
	/// <summary>
	/// Shows the resource types that the type libraries register for a game, as a tree, and finds
	/// the ones whose name holds the text searched for.
	/// </summary>
	public class FileTypeSearchTree : Form
	{
		private ComboBox cboGame;
		private TextBox txtSearch;
		private Button btnSearch;
		private TreeView treeTypes;

		public FileTypeSearchTree()
		{
			// Sized first, so that the anchored controls keep their places.
			ClientSize = new Size(312, 344);
			cboGame = new ComboBox();
			cboGame.DropDownStyle = ComboBoxStyle.DropDownList;
			cboGame.Items.AddRange(new object[] {"TS2", "SC4"});
			cboGame.Location = new Point(8, 8);
			cboGame.Size = new Size(70, 21);
			cboGame.SelectedIndexChanged += new EventHandler(Search);
			txtSearch = new TextBox();
			txtSearch.Location = new Point(84, 8);
			txtSearch.Size = new Size(140, 20);
			btnSearch = new Button();
			btnSearch.Text = "Search";
			btnSearch.Location = new Point(230, 7);
			btnSearch.Click += new EventHandler(Search);
			treeTypes = new TreeView();
			treeTypes.Location = new Point(8, 36);
			treeTypes.Size = new Size(296, 300);
			treeTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.AddRange(new Control[] {cboGame, txtSearch, btnSearch, treeTypes});
			AcceptButton = btnSearch;
			Text = "File Type Search";
			StartPosition = FormStartPosition.CenterParent;
			cboGame.SelectedIndex = 0;
		}

		private void Search(object sender, EventArgs e)
		{
			treeTypes.Nodes.Clear();
			string game = (string)cboGame.SelectedItem;
			TreeNode root = treeTypes.Nodes.Add(game);
			ArrayList names = DatFileTypeClassFactory.Instance.GetGameTypeNames(game);
			if(names == null)
				return;
			string text = txtSearch.Text.ToLower();
			foreach(string name in names)
				if(name.ToLower().IndexOf(text) >= 0)
					root.Nodes.Add(name);
			root.Expand();
		}
	}
}
