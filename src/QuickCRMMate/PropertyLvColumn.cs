/*
 * A modal picker lists field names with check boxes and lets the user choose which ones are kept
 * in shared lists on PublicDef.Context. The caller sets one or more of the three mode properties
 * before showing it, and the load handler reads those flags to choose both the source of the rows
 * and which stored list pre-checks them. On OK, the checked names are written back into the list
 * for each active mode, clearing it first. The cancel button closes with DialogResult.Cancel and
 * leaves every list untouched.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace QuickCRMMate
{
	/// <summary>
	/// 項目選択画面
	/// </summary>
	public class PropertyLvColumn : BaseForm
	{
		/// <summary>
		/// Column 0 holds a 1-based order number and column 1 holds the field name, so every lookup
		/// and save below reads SubItems[1].
		/// </summary>
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ColumnHeader columnHeader;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.CheckBox chkAll;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 更新履歴での 項目を編集します
		/// falseだと、依頼書発行履歴
		/// </summary>
		private bool mIsHis_Columns = false;
		/// <summary>
		/// 依頼書発行履歴での局情報を設定
		/// </summary>
		private bool mIsBespeakHis_Columns = false;
		/// <summary>
		/// OutPutCSVFieldを編集します
		/// </summary>
		private bool mIsAddOutPutCSVHis = false;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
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
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.Color.Beige;
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader,
            this.columnHeader1});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(12, 12);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(307, 444);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader
			// 
			this.columnHeader.Text = "順番";
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "項目名";
			this.columnHeader1.Width = 220;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(163, 463);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "確定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(244, 463);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// chkAll
			// 
			this.chkAll.AutoSize = true;
			this.chkAll.Location = new System.Drawing.Point(12, 464);
			this.chkAll.Name = "chkAll";
			this.chkAll.Size = new System.Drawing.Size(77, 16);
			this.chkAll.TabIndex = 3;
			this.chkAll.Text = "すべて選択";
			this.chkAll.UseVisualStyleBackColor = true;
			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			// 
			// PropertyLvColumn
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Bisque;
			this.ClientSize = new System.Drawing.Size(329, 492);
			this.Controls.Add(this.chkAll);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.listView1);
			this.Name = "PropertyLvColumn";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "項目の選択";
			this.Load += new System.EventHandler(this.PropertyLvColumn_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 生成者
		/// </summary>
		public PropertyLvColumn()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 更新履歴出力での項目を設定用設定
		/// falseだと依頼書発行して出力する項目を設定
		/// </summary>
		public bool IsHis_Columns
		{
			get { return mIsHis_Columns; }
			set { mIsHis_Columns = value; }
		}

		/// <summary>
		/// 依頼書発行履歴出力での項目を設定用設定
		/// trueだと依頼書発行履歴 局名一覧出力
		/// </summary>
		public bool IsBespeakHis_Columns
		{
			get { return mIsBespeakHis_Columns; }
			set { mIsBespeakHis_Columns = value; }
		}
        /// <summary>
        /// 追加出力項目選択かどうか
        /// </summary>
		public bool IsAddOutPutCSVHis
		{
			get { return mIsAddOutPutCSVHis; }
			set{mIsAddOutPutCSVHis = value;}
		}

		/// <summary>
		/// Builds the rows for the history and request modes from the public field list. If that
		/// list is null or empty it returns at once with an empty view, even in history mode, so
		/// the extra output fields are not shown either.
		/// </summary>
		private void InitLV()
		{
			this.listView1.Items.Clear();
			if(PublicDef.Context.LstPubFieldInfo == null || PublicDef.Context.LstPubFieldInfo.Count <= 0)
				return;

			if(mIsHis_Columns)
			{
				//先頭に、履歴出力しているフィールドを追加
				for(int i=0; i< PublicDef.Context.LstAddOutPutCSVHis_Columns.Count;i++)
				{
					string temp = PublicDef.Context.LstAddOutPutCSVHis_Columns[i].ToString();
					ListViewItem item = new ListViewItem();
					// Numbering comes from the current row count, so it stays continuous across
					// both loops and across skipped fields; if the third field is skipped, the
					// fourth is shown as 3.
					item.Text = Convert.ToString(this.listView1.Items.Count + 1);
					item.SubItems.Add(temp.Trim());
					this.listView1.Items.Add(item);
				}
			}

			//残り追加
			for(int i=0; i<  PublicDef.Context.LstPubFieldInfo.Count;i++)
			{
				PublicDef.stFields tempObj = (PublicDef.stFields)PublicDef.Context.LstPubFieldInfo[i];

				//ｕ.ｃｓｖ片方の局ＩＤ　除く
				if(PubFunction.Context.IsExistCuCSVSysField(tempObj.fieldname))
					continue;

				ListViewItem item = new ListViewItem();
				item.Text = Convert.ToString(this.listView1.Items.Count + 1);
				item.SubItems.Add(tempObj.fieldname.Trim());
				this.listView1.Items.Add(item);
			}
			
		}

		/// <summary>
		/// OUTPUTCSVでの項目初期化
		/// </summary>
		private void InitLV_AddOutPutCSVHis()
		{
			this.listView1.Items.Clear();

			// Lists every entry of AddOutPutCSVFields in array order with no filtering or
			// trimming, unlike InitLV.
			for(int i=0; i< PublicDef.Context.AddOutPutCSVFields.Length; i++)
			{
				ListViewItem item = new ListViewItem();
				item.Text = Convert.ToString(this.listView1.Items.Count + 1);
				item.SubItems.Add(PublicDef.Context.AddOutPutCSVFields[i].fieldname.ToString());
				this.listView1.Items.Add(item);
			}
		}

		/// <summary>
		/// Besides returning a match flag, it checks the first row whose trimmed name equals
		/// itemname ignoring case, so a later row with the same name stays unchecked. The shown
		/// callers use it only for this side effect.
		/// </summary>
		private bool IsExistItemName(string itemname)
		{
			bool b = false;

			if(this.listView1.Items.Count <= 0)
				return b;

			for(int i=0; i<this.listView1.Items.Count; i++)
			{
				ListViewItem lviTemp = this.listView1.Items[i];
				if(lviTemp.SubItems[1].Text.ToLower().Trim().Equals(itemname.ToLower().Trim()))
				{
					b = true;
					lviTemp.Checked = true;
					break;
				}
			}
			return b;
		}

		/// <summary>
		/// 更新履歴出力画面
		/// 選択されたフィールドを既存設定にしたがって設定する
		/// </summary>
		private void SetHis_ColumnsItemSelect()
		{
			// Skips only when both stored lists are empty; otherwise the extra-output list is
			// applied before the normal column list, and checks only accumulate, so order does not
			// change the result.
			if((PublicDef.Context.LstHis_Columns == null || PublicDef.Context.LstHis_Columns.Count <=0)
				&& PublicDef.Context.LstHis_ColumnsEx.Count <=0)
				return;

			if(PublicDef.Context.LstPubFieldInfo == null || PublicDef.Context.LstPubFieldInfo.Count <=0)
				return;

			//追加OUTPUTCSV選択
			for(int i=0; i<PublicDef.Context.LstHis_ColumnsEx.Count ;i++)
			{
				string itemname = PublicDef.Context.LstHis_ColumnsEx[i].ToString();
				IsExistItemName(itemname);
			}

			for(int i=0; i<PublicDef.Context.LstHis_Columns.Count ;i++)
			{
				string itemname = PublicDef.Context.LstHis_Columns[i].ToString();
				IsExistItemName(itemname);
			}
		}

		private void SetAddOutPutHis_ColumnsItemSelect()
		{
			if(PublicDef.Context.LstAddOutPutCSVHis_Columns == null || 
				PublicDef.Context.LstAddOutPutCSVHis_Columns.Count <=0)
				return;

			for(int i=0; i<PublicDef.Context.LstAddOutPutCSVHis_Columns.Count ;i++)
			{
				string itemname = PublicDef.Context.LstAddOutPutCSVHis_Columns[i].ToString();
				IsExistItemName(itemname);
			}
		}
		/// <summary>
		/// 更新履歴出力画面
		/// 選択されたフィールドを次回も引き続きの使用ように保存されます
		/// </summary>
		private void GetHis_ColumnsSelectItem()
		{
			// Both lists are cleared before rebuilding, so unchecking everything saves two empty
			// lists rather than keeping the old selection.
			PublicDef.Context.LstHis_Columns.Clear();

			PublicDef.Context.LstHis_ColumnsEx.Clear();

			if(this.listView1.Items.Count <= 0)
				return;
			
			ArrayList alayTemp = new ArrayList();
			for(int i=0; i<this.listView1.Items.Count; i++)
			{
				ListViewItem lviTemp = this.listView1.Items[i];
				if(lviTemp.Checked)
				{
					// Checked names are split by membership in AddOutPutCSVFields: names found
					// there go to LstHis_ColumnsEx and all others go to LstHis_Columns.
					if(!IsHis_OutPutCSVFields(lviTemp.SubItems[1].Text))
						PublicDef.Context.LstHis_Columns.Add(lviTemp.SubItems[1].Text.Trim());
					else
						PublicDef.Context.LstHis_ColumnsEx.Add(lviTemp.SubItems[1].Text.Trim());
				}
			}
		}
        /// <summary>
        /// 追加出力項目か判断
        /// </summary>
        /// <param name="fieldname"></param>
        /// <returns></returns>
		private bool IsHis_OutPutCSVFields(string fieldname)
		{
			bool b = false;
			for(int i=0; i< PublicDef.Context.AddOutPutCSVFields.Length; i++)
			{
				string tempstr = PublicDef.Context.AddOutPutCSVFields[i].fieldname.ToString();
				if(tempstr.ToLower().Trim().Equals(fieldname.ToLower().Trim()))
				{
					b = true;
					break;
				}
			}

			return b;
		}

		/// <summary>
		/// Returns true only when the file exists, both lists are non-empty, and some trimmed name
		/// is in one list but not the other. The comparison ignores counts, so {A, A} and {A} count
		/// as unchanged, while {A, B} against {A} is a change.
		/// </summary>
		private bool CheckLstHis_ColumnsIsChange(ArrayList newlst,string hisfilename)
		{
			bool b = false;
			
			if(!File.Exists(hisfilename))
				return b;

			if(newlst.Count <= 0 || PublicDef.Context.LstHis_Columns.Count <=0)
				return b;

			for(int i=0; i<newlst.Count; i++)
			{
				string fieldname = newlst[i].ToString().Trim();
				if(!isExistInArraylist(PublicDef.Context.LstHis_Columns,fieldname))
				{
					b = true;
					return b;
				}
			}

			for(int i=0; i<PublicDef.Context.LstHis_Columns.Count; i++)
			{
				string fieldname = PublicDef.Context.LstHis_Columns[i].ToString().Trim();
				if(!isExistInArraylist(newlst,fieldname))
				{
					b = true;
					return b;
				}
			}

			return b;
		}

		/// <summary>
		/// The match is trimmed but case-sensitive, unlike the other name lookups here, so "Name"
		/// and "name" count as different.
		/// </summary>
		private bool isExistInArraylist(ArrayList lst,string fieldname)
		{
			bool b = false;
			for(int i=0; i< lst.Count ;i++)
			{
				string tempstr = lst[i].ToString().Trim();
				if(tempstr.Equals(fieldname.Trim()))
				{
					b = true;
					break;
				}
			}
			return b;
		}
		/// <summary>
		/// CSV⇔局一覧で選択された局名を依頼書発行履歴画面局名一覧に設定する
		/// </summary>
		private void SetBespeak_ColumnsItemSelect()
		{
			if(PublicDef.Context.LstBespeak_Columns == null || PublicDef.Context.LstBespeak_Columns.Count <=0)
				return;

			if(PublicDef.Context.LstPubFieldInfo == null || PublicDef.Context.LstPubFieldInfo.Count <=0)
				return;

			for(int i=0; i<PublicDef.Context.LstBespeak_Columns.Count ;i++)
			{
				string itemname = PublicDef.Context.LstBespeak_Columns[i].ToString();
				IsExistItemName(itemname);
			}
		}

		private void GetBespeak_ColumnsSelectItem()
		{
			// The stored list is emptied first, so the saved result is exactly the checked rows in
			// display order.
			PublicDef.Context.LstBespeak_Columns.Clear();
			
			if(this.listView1.Items.Count <= 0)
				return;
			
			for(int i=0; i<this.listView1.Items.Count; i++)
			{
				ListViewItem lviTemp = this.listView1.Items[i];
				if(lviTemp.Checked)
					PublicDef.Context.LstBespeak_Columns.Add(lviTemp.SubItems[1].Text.Trim());
			}
		}
        /// <summary>
        /// OutPutCSV　追加を取得する
        /// </summary>
        private void GetAddOutPutHis_ColumnsSelectItem()
        {
            PublicDef.Context.LstAddOutPutCSVHis_Columns.Clear();

            if (this.listView1.Items.Count <= 0)
                return;

            for (int i = 0; i < this.listView1.Items.Count; i++)
            {
                ListViewItem lviTemp = this.listView1.Items[i];
                if (lviTemp.Checked)
                    PublicDef.Context.LstAddOutPutCSVHis_Columns.Add(lviTemp.SubItems[1].Text.Trim());
            }

            // Runs after the extra-output list is rebuilt, so history extra columns whose field
            // was just unchecked here are dropped from LstHis_ColumnsEx.
            ReCheckLstHis_ColumnsEx();
        }

        /// <summary>
        /// 更新履歴で　追加項目を紐付けて出力する項目を取得する 
        /// </summary>
		private void ReCheckLstHis_ColumnsEx()
		{
			if(PublicDef.Context.LstHis_ColumnsEx.Count <= 0)
				return ;

			// Walks backwards so that RemoveAt does not shift entries not yet visited.
			for(int i=PublicDef.Context.LstHis_ColumnsEx.Count-1; i >=0 ; i--)
			{
				string fieldname = PublicDef.Context.LstHis_ColumnsEx[i].ToString();
				if(!isInLstAddOutPutCSVHis_Columns(fieldname))
					PublicDef.Context.LstHis_ColumnsEx.RemoveAt(i);
			}
		}

		private bool isInLstAddOutPutCSVHis_Columns(string fieldname)
		{
			bool b = false;
			for(int i=0; i<PublicDef.Context.LstAddOutPutCSVHis_Columns.Count; i++)
			{
				string temp = PublicDef.Context.LstAddOutPutCSVHis_Columns[i].ToString();
				if(temp.ToLower().Trim().Equals(fieldname.ToLower().Trim()))
				{
					b = true;
					break;
				}
			}
			return b;
		}
		#region ボタンクリック

		private void btnOK_Click(object sender, System.EventArgs e)
		{

			// The saves run in this fixed order. The extra-output list is rebuilt before the
			// history lists are, so the pruning in ReCheckLstHis_ColumnsEx sees the new selection.
			if(this.mIsAddOutPutCSVHis)
                GetAddOutPutHis_ColumnsSelectItem();

            if (mIsHis_Columns)
            {
                GetHis_ColumnsSelectItem();
            }

			if(mIsBespeakHis_Columns)
				GetBespeak_ColumnsSelectItem();

			// Setting DialogResult closes the modal dialog and reports OK to the caller.
			this.DialogResult = DialogResult.OK;
		}
		private void chkAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Applies the box's state to every row, so clearing it also removes the checks
			// restored from the saved lists.
			if(this.chkAll.Checked)
			{
				for(int i=0; i<this.listView1.Items.Count; i++)
				{
					ListViewItem lviTemp = this.listView1.Items[i];
					lviTemp.Checked = true;
				}
			}
			else
			{
				for(int i=0; i<this.listView1.Items.Count; i++)
				{
					ListViewItem lviTemp = this.listView1.Items[i];
					lviTemp.Checked = false;
				}
			}
		}
		
		#endregion

		/// <summary>
		/// 画面ロード
		/// </summary>
		private void PropertyLvColumn_Load(object sender, System.EventArgs e)
		{
			// The extra-output flag takes precedence in choosing the rows; restoring checks then
			// runs once for each flag that is set, against whichever rows were loaded.
			if(this.mIsAddOutPutCSVHis)
				InitLV_AddOutPutCSVHis();
			else
				InitLV();

			if(mIsHis_Columns)
				SetHis_ColumnsItemSelect();
			if(mIsBespeakHis_Columns)
				SetBespeak_ColumnsItemSelect();

			if(this.mIsAddOutPutCSVHis)
				SetAddOutPutHis_ColumnsItemSelect();
		}
	}
}
