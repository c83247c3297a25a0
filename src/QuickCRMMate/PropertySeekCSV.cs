/*
 * Shows customer CSV records in a checkable ListView, with one block of columns for the customer's
 * own fields and one repeated, numbered block for each history entry. The constructor sizes the
 * form, builds the columns with InitLV and fills the rows with ShowData, taking the search result
 * list when it has rows and the full list otherwise. ShowData fills each customer row first, then
 * writes that customer's history rows into the numbered columns through
 * SetHisDataTextFromOneRowData. The bottom bar offers find-next, which remembers its position in
 * mCurFindIndex, a filter that removes non-matching rows, CSV export and reloading the full list.
 */
#region using 
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DALVITIX;

#endregion using 

namespace QuickCRMMate
{
	public class PropertySeekCSV : System.Windows.Forms.Form
	{
		#region 주관리 FORM VARIABLE
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlClient;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnOutCsv;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView LV;
		private System.Windows.Forms.Button btnNext;
		private Button btnSearRec;
		private Label label8;
		private TextBox txtSearch;
		private CheckBox chkAll;
		private Button btnShowAll;
		/// <summary>
		/// Row index of the last match found by FindTextInLv, or -1 when there is none; find-next
		/// resumes after it.
		/// </summary>
		private int mCurFindIndex = -1;
		#endregion 주관리 FORM VARIABLE

		public PropertySeekCSV()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Starts from the main panel size, then shrinks it: a 1000x600 panel gives a 950x500
			// form, while a 700x350 panel stays unchanged.
			this.Size = PublicDef.Context.MainPanel.Size;
			if (this.Height > 400) this.Height -= 100;
			if (this.Width > 800) this.Width -= 50;

			InitLV();
			if(PublicDef.Context.LstSearchCSVData.Count > 0)
				ShowData(PublicDef.Context.LstSearchCSVData);
			else
				ShowData(PublicDef.Context.LstCSVData);
		}

		private void InitLV()
		{
			LV.Columns.Clear();

			int i;
			// Column 0 holds the row number; every loop that reads cells starts at column 1 to
			// skip it.
			var chno = LV.Columns.Add("順番", 50);
			chno.Name = "Sys_AutoNo";
			for(i=0;i<PublicDef.Context.LstAddOutPutCSVHis_Columns.Count;i++)
			{
				string collstr = PublicDef.Context.LstAddOutPutCSVHis_Columns[i].ToString();
				if(PubFunction.Context.IsExistCuCSVSysField(collstr)) continue;

				// Skipped because the row-number column was already added as column 0.
				if(collstr.Equals("順番"))
				{
					continue;
				}
				else if(collstr.Equals("日付情報"))
				{
					var ch = LV.Columns.Add(collstr,100);
					// The header keeps the display text, but Name holds the field name, which is
					// what row values are matched against.
					ch.Name = "DALVITIX_CU_LastUpdateDate";
				}
				else if(collstr.Equals("ｵﾍﾞﾚｰﾀ名称"))
				{
					var ch = LV.Columns.Add(collstr,100);
					ch.Name = "DALVITIX_CU_LastStaffName";
				}
				else
				{
					var ch = LV.Columns.Add(collstr,100);
					ch.Name = collstr;
				}
			}
			for(i=0;i<PublicDef.Context.LstPubFieldInfo.Count;i++)
			{
				PublicDef.stFields fieldsinfo = (PublicDef.stFields)PublicDef.Context.LstPubFieldInfo[i];
				if(PubFunction.Context.IsExistCuCSVSysField(fieldsinfo.fieldname)) continue;
				var ch = LV.Columns.Add(fieldsinfo.fieldname,100);
				ch.Name = fieldsinfo.fieldname;
			}
			
			// Adds one block per history slot, suffixed _1, _2 and so on; for example, slot 0
			// turns 順番 into the header 順番_1 with the name Sys_AutoNo_1. Only these three names in
			// LstHis_ColumnsEx produce columns.
			for(int hyk=0;hyk<PublicDef.Context.CallHyCount;hyk++)
			{
				for(i=0;i<PublicDef.Context.LstHis_ColumnsEx.Count;i++)
				{
					string collstr = PublicDef.Context.LstHis_ColumnsEx[i].ToString();
					if(collstr.Equals("順番"))
					{
						var ch = LV.Columns.Add("順番_" + (hyk+1).ToString(),80);
						ch.Name = "Sys_AutoNo_" + (hyk+1).ToString();
					}
					else if(collstr.Equals("日付情報"))
					{
						var ch = LV.Columns.Add("日付情報_" + (hyk+1).ToString(),100);
						ch.Name = "DALVITIX_HY_LastUpdateDate_" + (hyk+1).ToString();
					}
					else if(collstr.Equals("ｵﾍﾞﾚｰﾀ名称"))
					{
						var ch = LV.Columns.Add("ｵﾍﾞﾚｰﾀ名称_" + (hyk+1).ToString(),100);
						ch.Name = "DALVITIX_HY_LastStaffName_" + (hyk+1).ToString();
					}
				
				}

				for(i=0;i<PublicDef.Context.LstHis_Columns.Count;i++)
				{
					string collstr = PublicDef.Context.LstHis_Columns[i].ToString();
					var ch = LV.Columns.Add(collstr + "_" + (hyk+1).ToString(),100);
					ch.Name = collstr + "_" + (hyk+1).ToString();
				}
			}

		}

		public void ShowData(List<PublicDef.stCSV_FieldInfo> lstData)
		{
			LV.Items.Clear();
			int j=0;
			// Hiding the list and batching updates avoids redrawing it for every added item.
			LV.Visible = false;
			LV.BeginUpdate();
			for(int i=0;i<lstData.Count;i++)
			{
				PublicDef.stCSV_FieldInfo tmpdata = lstData[i];

				// Processing stops at the first record with no field data, and records after it
				// are not shown; because of this, i also equals the ListView index of the row just
				// added.
				if(tmpdata.lstData == null || tmpdata.lstData.Count <= 0) break;

				j++;
				ListViewItem lvitem = new ListViewItem();
				lvitem.Text = j.ToString();
				lvitem.Checked = false;
				for(int x=1;x<LV.Columns.Count;x++)
				{
					string str = GetDataTextFromOneRowDataByColName(tmpdata,LV.Columns[x].Name);
					// If a cell value has an entry in the colour list, the whole row takes that
					// back colour, and a later matching column overrides an earlier one.
					int bcolorindex = PubFunction.Context.GetIndexInLstCallResultBColor(LV.Columns[x].Name,str);
					if(bcolorindex >= 0)
					{
						PublicDef.stCallResult colortmpdata = (PublicDef.stCallResult)PublicDef.Context.LstCallResultBColor[bcolorindex];
						lvitem.BackColor = colortmpdata.backcolor;
					}
					lvitem.SubItems.Add(str);
				}
				// Tag keeps the record so that a double-click can recover its system ID.
				lvitem.Tag = tmpdata;
				LV.Items.Add(lvitem);

				int tmpcustid = PubFunction.Context.GetSysIDInlstCSVData(tmpdata);
				List<PublicDef.stCSV_FieldInfo> lstTmpHis = PubFunction.Context.GetlstHisCSVByCuCSVSysID(tmpcustid);
				for(int hyi=0;hyi<lstTmpHis.Count;hyi++)
				{
					PublicDef.stCSV_FieldInfo tmpdataEx = lstTmpHis[hyi];
					if(tmpdataEx.lstData == null || tmpdataEx.lstData.Count <= 0) break;

					SetHisDataTextFromOneRowData(tmpdataEx,i,hyi);
				}
			}
			LV.EndUpdate();
			LV.Visible = true;
		}

		/// <summary>
		/// Matches field names against the column Name, ignoring case and surrounding spaces; the
		/// last match wins and "" is returned when nothing matches. Null values are replaced by ""
		/// and stored back into the record's list.
		/// </summary>
		private string GetDataTextFromOneRowDataByColName(PublicDef.stCSV_FieldInfo tmpdata,string colname)
		{
			string tmpstr = "";
			if(tmpdata.lstData == null || tmpdata.lstData.Count <= 0) return tmpstr;

			for(int x=0;x<tmpdata.lstData.Count;x++)
			{
				PublicDef.stFields tmpdataEx = (PublicDef.stFields)tmpdata.lstData[x];
				if(String.IsNullOrEmpty(tmpdataEx.fieldvalue)) 
				{
					tmpdataEx.fieldvalue = "";
					tmpdata.lstData[x] = tmpdataEx;
				}
				if(tmpdataEx.fieldname.ToLower().Trim().Equals(colname.ToLower().Trim())) tmpstr = tmpdataEx.fieldvalue.Trim();
			}
			return tmpstr;
		}

		private void SetHisDataTextFromOneRowData(PublicDef.stCSV_FieldInfo tmpdata,int dataindex,int n)
		{
			if(tmpdata.lstData == null || tmpdata.lstData.Count <= 0) return;
            // Index of the first column worth scanning for history slot n. With 20 public fields,
            // 3 added output fields and 10 history fields, slot n=1 starts at 20-3+1*(10-3)=24.
            int j = PublicDef.Context.LstPubFieldInfo.Count - PublicDef.Context.AddOutPutCSVFields.Length + (n * (PublicDef.Context.LstHisPubFieldInfo.Count - PublicDef.Context.AddOutPutCSVFields.Length));
			for(int x=0;x<tmpdata.lstData.Count;x++)
			{
				PublicDef.stFields tmpdataEx = (PublicDef.stFields)tmpdata.lstData[x];
				if(String.IsNullOrEmpty(tmpdataEx.fieldvalue)) 
				{
					tmpdataEx.fieldvalue = "";
					tmpdata.lstData[x] = tmpdataEx;
				}
				for(int k=j;k<LV.Columns.Count;k++)
				{
					// Fills the slot's row-number cell with n+1; the cell exists because ShowData
					// added one subitem per column.
					if(("Sys_AutoNo_" + (n+1).ToString()).Equals(LV.Columns[k].Name.Trim())) LV.Items[dataindex].SubItems[k].Text = (n+1).ToString();
					if((tmpdataEx.fieldname.ToLower().Trim() + "_" + (n+1).ToString()).Equals(LV.Columns[k].Name.ToLower().Trim()))
					{
						LV.Items[dataindex].SubItems[k].Text = tmpdataEx.fieldvalue.Trim();
						// Stops at the first column named fieldname_(n+1), so each field fills at
						// most one cell.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Case-insensitive, trimmed membership test used by the export to decide whether column 0
		/// is written.
		/// </summary>
		private bool IsExistInLstAddOutPutCSVHis_Columns(string colstr)
		{
			bool retflag = false;
			for(int i=0;i<PublicDef.Context.LstAddOutPutCSVHis_Columns.Count;i++)
			{
				string Tmpcolstr = PublicDef.Context.LstAddOutPutCSVHis_Columns[i].ToString();
				if(Tmpcolstr.ToLower().Trim().Equals(colstr.ToLower().Trim()))
				{
					retflag = true;
					break;
				}
			}
			return retflag;
		}
		#region 주관리 FORM DISPOSE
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
		#endregion 주관리 FORM DISPOSE

		#region 주관리 FORM DESIGNER CODE
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnSearRec = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOutCsv = new System.Windows.Forms.Button();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.LV = new System.Windows.Forms.ListView();
            this.pnlBottom.SuspendLayout();
            this.pnlClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBottom.Controls.Add(this.btnShowAll);
            this.pnlBottom.Controls.Add(this.btnNext);
            this.pnlBottom.Controls.Add(this.btnSearRec);
            this.pnlBottom.Controls.Add(this.label8);
            this.pnlBottom.Controls.Add(this.txtSearch);
            this.pnlBottom.Controls.Add(this.chkAll);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.btnOutCsv);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 449);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(973, 38);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnShowAll
            // 
            this.btnShowAll.Location = new System.Drawing.Point(484, 7);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(109, 23);
            this.btnShowAll.TabIndex = 69;
            this.btnShowAll.Text = "全部のデータの一覧";
            this.btnShowAll.UseVisualStyleBackColor = true;
            this.btnShowAll.Click += new System.EventHandler(this.btnShowAll_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(344, 7);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(67, 23);
            this.btnNext.TabIndex = 68;
            this.btnNext.Text = "次を検索";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSearRec
            // 
            this.btnSearRec.Location = new System.Drawing.Point(414, 7);
            this.btnSearRec.Name = "btnSearRec";
            this.btnSearRec.Size = new System.Drawing.Size(67, 23);
            this.btnSearRec.TabIndex = 67;
            this.btnSearRec.Text = "すべて検索";
            this.btnSearRec.UseVisualStyleBackColor = true;
            this.btnSearRec.Click += new System.EventHandler(this.btnSearRec_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(110, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 12);
            this.label8.TabIndex = 66;
            this.label8.Text = "検索する文字列";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(197, 9);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(138, 19);
            this.txtSearch.TabIndex = 65;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(12, 11);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(77, 16);
            this.chkAll.TabIndex = 64;
            this.chkAll.Text = "すべて選択";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(877, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "戻る";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOutCsv
            // 
            this.btnOutCsv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOutCsv.Location = new System.Drawing.Point(798, 8);
            this.btnOutCsv.Name = "btnOutCsv";
            this.btnOutCsv.Size = new System.Drawing.Size(75, 23);
            this.btnOutCsv.TabIndex = 4;
            this.btnOutCsv.Text = "CSV 出力";
            this.btnOutCsv.UseVisualStyleBackColor = true;
            this.btnOutCsv.Click += new System.EventHandler(this.btnOutCsv_Click);
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.LV);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(0, 0);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(973, 449);
            this.pnlClient.TabIndex = 2;
            // 
            // LV
            // 
            this.LV.BackColor = System.Drawing.Color.White;
            this.LV.CheckBoxes = true;
            this.LV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LV.FullRowSelect = true;
            this.LV.GridLines = true;
            this.LV.HideSelection = false;
            this.LV.Location = new System.Drawing.Point(0, 0);
            this.LV.Name = "LV";
            this.LV.Size = new System.Drawing.Size(973, 449);
            this.LV.TabIndex = 1;
            this.LV.UseCompatibleStateImageBehavior = false;
            this.LV.View = System.Windows.Forms.View.Details;
            this.LV.DoubleClick += new System.EventHandler(this.LV_DoubleClick);
            this.LV.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.LV_ColumnClick);
            this.LV.Click += new System.EventHandler(this.LV_Click);
            // 
            // PropertySeekCSV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(973, 487);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlBottom);
            this.Name = "PropertySeekCSV";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "データの一覧";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PropertySeekCSV_FormClosed);
            this.Load += new System.EventHandler(this.PropertySeekCSV_Load);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlClient.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion 주관리 FORM DESIGNER CODE

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the form when it is shown modally.
			DialogResult = DialogResult.OK;
		}

		private void chkAll_CheckedChanged(object sender, System.EventArgs e)
		{
			SetAllIsSelect(chkAll.Checked);
		}

		private void SetAllIsSelect(bool flag)
		{
			if(LV.Items.Count <= 0) return;
			for(int i=0;i<LV.Items.Count;i++)
			{
				ListViewItem lvitem = LV.Items[i];
				lvitem.Checked = flag;
			}
		}

		/// <summary>
		/// Clears both the check marks and the selection left by an earlier search.
		/// </summary>
		private void ClearSelectBackcolor()
		{
			if(LV.Items.Count <= 0) return;
			for(int i=0;i<LV.Items.Count;i++)
			{
				ListViewItem lvitem = LV.Items[i];
				lvitem.Checked = false;
				lvitem.Selected = false;
			}
		}

		private void FindTextInLv(int beginindex,string textstr)
		{
			if(LV.Items.Count <= 0) return;

			// A start index past the last row is reset to 0; the increment then moves the search
			// to the row after the start, so -1 begins at row 0.
			if(beginindex > LV.Items.Count - 1) beginindex = 0;

			beginindex++;

            // WM_VSCROLL with SB_TOP (6) scrolls the list to the top before the search scrolls
            // down to the match.
            PublicDef.SendMessage(LV.Handle, PublicDef.WM_VSCROLL, (System.IntPtr)6, (System.IntPtr)0);

			int i=0;
			LV.Visible = false;
			LV.BeginUpdate();
			for(int j=beginindex;j<LV.Items.Count;j++)
			{
				ListViewItem lvitem = LV.Items[j];
				for(int x=1;x<LV.Columns.Count;x++)
				{
					// Case-sensitive substring search over every cell except the row number.
					int pos = lvitem.SubItems[x].Text.IndexOf(textstr);
					if(pos >= 0)
					{
						i = j;
						lvitem.Checked = true;
						lvitem.Selected = true;

						// Scrolls down line by line (SB_LINEDOWN). A match at row 20 gives i=12
						// and 11 scroll steps, which leaves the match a few rows below the top; a
						// match at row 5 gives 4 steps.
						if(i > 10) i-=8;
						for(int k=0;k<i-1;k++)
						{
                            PublicDef.SendMessage(LV.Handle, PublicDef.WM_VSCROLL, (System.IntPtr)1, (System.IntPtr)0);
						}
						LV.Visible = true;
						LV.Focus();
						LV.EndUpdate();

						mCurFindIndex = j;

						return;
					}
				}
			}

			LV.EndUpdate();
			LV.Visible = true;
			// Resetting to -1 makes the next search start again from the first row.
			mCurFindIndex = -1;
			PublicDef.Context.HintMessage(textstr + " が見つかりません.");
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if(txtSearch.Text.Trim().Length <= 0) return;

			ClearSelectBackcolor();
			FindTextInLv(mCurFindIndex,txtSearch.Text.Trim());
		}

		private void LV_Click(object sender, System.EventArgs e)
		{
			if(LV.SelectedItems.Count <= 0) return;

			// If the user clicks a row above the last match, find-next continues from that row
			// instead.
			if(mCurFindIndex > LV.SelectedItems[0].Index) mCurFindIndex = LV.SelectedItems[0].Index;
		}
		
		private void ReSetLvIndex(bool IsCheck)
		{
			if(LV.Items.Count <= 0) return;
			for(int i=0;i<LV.Items.Count;i++)
			{
				ListViewItem lvitem = LV.Items[i];
				lvitem.Checked = IsCheck;
				lvitem.Text = (i + 1).ToString();
				
			}
		}
		private void btnSearRec_Click(object sender, System.EventArgs e)
		{
			if(txtSearch.Text.Trim().Length <= 0) return;

			if(LV.Items.Count <= 0) return;

			bool foundflag = false;

			LV.Visible = false;
			LV.BeginUpdate();
			// Walks backwards so that removing an item does not shift the rows still to be
			// checked.
			for(int j=LV.Items.Count-1;j>=0;j--)
			{
				ListViewItem lvitem = LV.Items[j];

				foundflag = false;
				for(int x=1;x<LV.Columns.Count;x++)
				{
					int pos = lvitem.SubItems[x].Text.IndexOf(txtSearch.Text.Trim());
					if(pos >= 0)
					{
						foundflag = true;
						break;
					}
				}

				if(!foundflag)
					LV.Items[j].Remove();
			}

			// Renumbers the remaining rows from 1 and checks them all.
			ReSetLvIndex(true);

			LV.EndUpdate();
			LV.Visible = true;

			PublicDef.Context.HintMessage("【" + txtSearch.Text.Trim() + "】 検索結果 " + LV.Items.Count + " 件目");
		}

		private void LV_DoubleClick(object sender, System.EventArgs e)
		{
			if(LV.SelectedItems.Count <= 0) return;
			if(LV.SelectedItems[0].Tag == null) return;
			PublicDef.stCSV_FieldInfo csvdata = (PublicDef.stCSV_FieldInfo)LV.SelectedItems[0].Tag;
			if(csvdata.lstData == null || csvdata.lstData.Count <= 0) return;

			int custid = PubFunction.Context.GetSysIDInlstCSVData(csvdata);

			// Posts message 1550 to the main form, with the customer ID as wParam and -1 as
			// lParam; rows with a negative ID are ignored.
			if(custid >= 0)
                PublicDef.PostMessage(PublicDef.Context.MainFormHandle, 1550, custid, -1);
		}

		private void btnOutCsv_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveFileDialog sd = new SaveFileDialog(); 
				sd.Filter = "*.CSV|*.CSV";
				sd.DefaultExt = "CSV";
				if (sd.ShowDialog() == DialogResult.OK) 
				{
					int firstlistindex=1;
					// By default, export starts at column 1 and leaves out the row numbers; column
					// 0 is included only when its header is in the added output column list.
					if(IsExistInLstAddOutPutCSVHis_Columns(LV.Columns[0].Text)) firstlistindex = 0;
					PublicDef.Context.WriteCsvFile(LV,firstlistindex,sd.FileName,true,true);
				}
                sd.Dispose();
                GC.Collect();
			}
			catch(Exception)
			{
			}
		}

		private void btnShowAll_Click(object sender, System.EventArgs e)
		{
			ShowData(PublicDef.Context.LstCSVData);
		}

		private void LV_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Only the row-number column passes true to the sort helper.
			if(e.Column == 0)
				DALVITIX.ListViewSort.ColBasicSort(LV,sender,e,true);
			else
				DALVITIX.ListViewSort.ColBasicSort(LV,sender,e,false);
		}

        private void PropertySeekCSV_Load(object sender, EventArgs e)
        {

        }

        private void PropertySeekCSV_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect();
            GC.SuppressFinalize(this);
        }
    }
}
