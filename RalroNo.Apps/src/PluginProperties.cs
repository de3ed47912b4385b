/*
 * Shows a fixed-size dialog with a plugin stub's name, description, type, game name and icon. For
 * viewer plugins it also lists the type, group, instance and resource ID ranges the plugin maps.
 * The constructor builds the controls, and Populate must be called before the dialog is shown. The
 * Ok button is both the accept and the cancel button, so Enter and Escape both close the dialog
 * with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RalroNo.Plugins;
using RalroNo.DBPF.IO;

namespace RalroNo.Apps
{
	public class PluginProperties : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picIcon;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Label lblPluginType;
		private System.Windows.Forms.Label lblGamename;
		private System.Windows.Forms.ListView lstTypeMap;
		private System.Windows.Forms.Label lblPluginNameLabel;
		private System.Windows.Forms.Label lblPluginDescLabel;
		private System.Windows.Forms.Label lblTypeMapLabel;
		private System.Windows.Forms.Label lblPluginTypeLabel;
		private System.Windows.Forms.Label lblPluginGameLabel;
		private System.Windows.Forms.Button btnOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PluginProperties()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblPluginNameLabel = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblPluginDescLabel = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblTypeMapLabel = new System.Windows.Forms.Label();
            this.lstTypeMap = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.lblPluginTypeLabel = new System.Windows.Forms.Label();
            this.lblPluginType = new System.Windows.Forms.Label();
            this.lblGamename = new System.Windows.Forms.Label();
            this.lblPluginGameLabel = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.BackColor = System.Drawing.Color.White;
            this.picIcon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIcon.Location = new System.Drawing.Point(8, 8);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(48, 48);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // 
            // lblPluginNameLabel
            // 
            this.lblPluginNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPluginNameLabel.Location = new System.Drawing.Point(64, 8);
            this.lblPluginNameLabel.Name = "lblPluginNameLabel";
            this.lblPluginNameLabel.Size = new System.Drawing.Size(128, 16);
            this.lblPluginNameLabel.TabIndex = 1;
            this.lblPluginNameLabel.Text = "Plugin Name:";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(64, 24);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(272, 32);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "RalroNo Plugin.";
            // 
            // lblPluginDescLabel
            // 
            this.lblPluginDescLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPluginDescLabel.Location = new System.Drawing.Point(8, 120);
            this.lblPluginDescLabel.Name = "lblPluginDescLabel";
            this.lblPluginDescLabel.Size = new System.Drawing.Size(136, 16);
            this.lblPluginDescLabel.TabIndex = 3;
            this.lblPluginDescLabel.Text = "Plugin Description:";
            // 
            // lblDesc
            // 
            this.lblDesc.Location = new System.Drawing.Point(8, 136);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(328, 80);
            this.lblDesc.TabIndex = 4;
            // 
            // lblTypeMapLabel
            // 
            this.lblTypeMapLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTypeMapLabel.Location = new System.Drawing.Point(8, 224);
            this.lblTypeMapLabel.Name = "lblTypeMapLabel";
            this.lblTypeMapLabel.Size = new System.Drawing.Size(136, 16);
            this.lblTypeMapLabel.TabIndex = 5;
            this.lblTypeMapLabel.Text = "Type Mappings:";
            // 
            // lstTypeMap
            // 
            this.lstTypeMap.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lstTypeMap.Location = new System.Drawing.Point(8, 240);
            this.lstTypeMap.Name = "lstTypeMap";
            this.lstTypeMap.Size = new System.Drawing.Size(328, 96);
            this.lstTypeMap.TabIndex = 6;
            this.lstTypeMap.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Type ID";
            this.columnHeader1.Width = 85;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Group ID";
            this.columnHeader2.Width = 85;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Instance ID";
            this.columnHeader3.Width = 85;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Resource ID";
            this.columnHeader4.Width = 85;
            // 
            // lblPluginTypeLabel
            // 
            this.lblPluginTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPluginTypeLabel.Location = new System.Drawing.Point(8, 64);
            this.lblPluginTypeLabel.Name = "lblPluginTypeLabel";
            this.lblPluginTypeLabel.Size = new System.Drawing.Size(80, 16);
            this.lblPluginTypeLabel.TabIndex = 7;
            this.lblPluginTypeLabel.Text = "Plugin Type:";
            // 
            // lblPluginType
            // 
            this.lblPluginType.Location = new System.Drawing.Point(88, 64);
            this.lblPluginType.Name = "lblPluginType";
            this.lblPluginType.Size = new System.Drawing.Size(248, 16);
            this.lblPluginType.TabIndex = 8;
            // 
            // lblGamename
            // 
            this.lblGamename.Location = new System.Drawing.Point(88, 88);
            this.lblGamename.Name = "lblGamename";
            this.lblGamename.Size = new System.Drawing.Size(248, 16);
            this.lblGamename.TabIndex = 10;
            // 
            // lblPluginGameLabel
            // 
            this.lblPluginGameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPluginGameLabel.Location = new System.Drawing.Point(8, 88);
            this.lblPluginGameLabel.Name = "lblPluginGameLabel";
            this.lblPluginGameLabel.Size = new System.Drawing.Size(80, 16);
            this.lblPluginGameLabel.TabIndex = 9;
            this.lblPluginGameLabel.Text = "Game:";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(264, 344);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "Ok";
            // 
            // PluginProperties
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(344, 376);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblGamename);
            this.Controls.Add(this.lblPluginGameLabel);
            this.Controls.Add(this.lblPluginType);
            this.Controls.Add(this.lblPluginTypeLabel);
            this.Controls.Add(this.lstTypeMap);
            this.Controls.Add(this.lblTypeMapLabel);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.lblPluginDescLabel);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblPluginNameLabel);
            this.Controls.Add(this.picIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PluginProperties";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Plugin Information";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies the descriptor strings straight into the labels. The icon is set only when the
		/// stub has one; otherwise the blank white box stays. The list is cleared first, so calling
		/// Populate again does not append duplicate rows.
		/// </summary>
		public void Populate(RalroNoPluginStub stub)
		{
			lblName.Text = stub.PluginDesc.Name;
			lblDesc.Text = stub.PluginDesc.Description;
			lblPluginType.Text = stub.PluginDesc.Type;
			lblGamename.Text = stub.PluginDesc.GameName;
			if(stub.PluginIcon != null)
				picIcon.Image = stub.PluginIcon.ToBitmap();

			// Populate type maps
			lstTypeMap.Items.Clear();

			// The list is filled only when Type equals "Viewer" exactly (case-sensitive); any
			// other type leaves it empty and disabled.
			if(stub.PluginDesc.Type == "Viewer")
			{
				foreach(TGIMapping map in stub.PluginDesc.TGIMap)
				{
					string map1, map2, map3, map4;

					// Each range is shown as "None" when Empty and "Any" when Full. Otherwise it
					// shows its start as eight uppercase hex digits, followed by "-" and the end
					// unless the range is single; for example, start 0x1A and end 0x2F give
					// "0000001A-0000002F".
					if(map.tidRange == IDRange.Empty)
						map1 = "None";
					else if(map.tidRange == IDRange.Full)
						map1 = "Any";
					else
					{
						map1 = map.tidRange.start.ToString("X8");
						if(!map.tidRange.IsSingle)
							map1 += "-"+map.tidRange.end.ToString("X8");
					}

					if(map.gidRange == IDRange.Empty)
						map2 = "None";
					else if(map.gidRange == IDRange.Full)
						map2 = "Any";
					else
					{
						map2 = map.gidRange.start.ToString("X8");
						if(!map.gidRange.IsSingle)
							map2 += "-"+map.gidRange.end.ToString("X8");
					}

					if(map.iidRange == IDRange.Empty)
						map3 = "None";
					else if(map.iidRange == IDRange.Full)
						map3 = "Any";
					else
					{
						map3 = map.iidRange.start.ToString("X8");
						if(!map.iidRange.IsSingle)
							map3 += "-"+map.iidRange.end.ToString("X8");
					}

					if(map.ridRange == IDRange.Empty)
						map4 = "None";
					else if(map.ridRange == IDRange.Full)
						map4 = "Any";
					else
					{
						map4 = map.ridRange.start.ToString("X8");
						if(!map.ridRange.IsSingle)
							map4 += "-"+map.ridRange.end.ToString("X8");
					}

					// Item Text fills the first column and each added SubItem fills the next
					// column in order, so the add order must match the header order.
					ListViewItem lstItem = new ListViewItem();
					lstItem.Text = map1;
					lstItem.SubItems.Add(map2);
					lstItem.SubItems.Add(map3);
					lstItem.SubItems.Add(map4);

					lstTypeMap.Items.Add(lstItem);
				}

				lstTypeMap.Enabled = true;
			}
			else
				lstTypeMap.Enabled = false;
		}
	}
}
