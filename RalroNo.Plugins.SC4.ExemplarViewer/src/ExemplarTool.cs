/*
 * A docked details list with Name, Key, Type and Value columns that Populate refills from one
 * exemplar, one row per property. BeginUpdate and EndUpdate bracket the refill so the list redraws
 * once rather than per row.
 */
using System;
using System.Windows.Forms;
using RalroNo.Types.SC4;

namespace RalroNo.Plugins.SC4
{
	/// <summary>
	/// Lists the properties of an exemplar or cohort: name, key, data type and value.
	/// </summary>
	public class ExemplarTool : UserControl
	{
		private System.Windows.Forms.ListView lstProps;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colKey;
		private System.Windows.Forms.ColumnHeader colType;
		private System.Windows.Forms.ColumnHeader colValue;

		public ExemplarTool()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lstProps = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colKey = new System.Windows.Forms.ColumnHeader();
			this.colType = new System.Windows.Forms.ColumnHeader();
			this.colValue = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lstProps
			// 
			this.lstProps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colName, this.colKey, this.colType, this.colValue});
			this.lstProps.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstProps.FullRowSelect = true;
			this.lstProps.Name = "lstProps";
			this.lstProps.TabIndex = 0;
			this.lstProps.View = System.Windows.Forms.View.Details;
			this.colName.Text = "Name";
			this.colName.Width = 160;
			this.colKey.Text = "Key";
			this.colKey.Width = 90;
			this.colType.Text = "Type";
			this.colType.Width = 70;
			this.colValue.Text = "Value";
			this.colValue.Width = 240;
			// 
			// ExemplarTool
			// 
			this.Controls.Add(this.lstProps);
			this.Name = "ExemplarTool";
			this.Size = new System.Drawing.Size(612, 420);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the properties of the given exemplar, one row each, in stored order.
		/// </summary>
		public void Populate(Exemplar ex)
		{
			lstProps.BeginUpdate();
			// Rows from an earlier call are dropped, so the list only ever shows the exemplar
			// passed last.
			lstProps.Items.Clear();
			for (int i = 0; i < ex.Properties.Count; i++)
			{
				ExemplarProperty prop = ex.Properties[i];
				ListViewItem item = new ListViewItem(prop.Name);
				// The key is written as 0x plus eight uppercase hex digits, so a key of 0x1A shows
				// as 0x0000001A.
				item.SubItems.Add("0x" + prop.Key.ToString("X8"));
				item.SubItems.Add(prop.DataType.ToString());
				item.SubItems.Add(prop.FullValue);
				item.Tag = prop;
				lstProps.Items.Add(item);
			}
			lstProps.EndUpdate();
		}
	}
}
