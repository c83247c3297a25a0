/*
 * Opens a dialog that lists field names from the shared field list, each with a search-operator
 * combo box, and saves the choices as the shared search-column list. The constructor fills the
 * rows, Load then sets operators from the saved search columns on rows whose names match, and OK
 * rebuilds LstSeek_Columns from every row. Cancel leaves the shared list unchanged.
 */
using System;
using System.Windows.Forms;

namespace QuickCRMMate
{
    public partial class PropertySeekColumns : BaseForm
    {

        public PropertySeekColumns()
        {
            InitializeComponent();
            InitDataGV();   // 初期化
        }

        #region データの初期化設定

        /// <summary>
        /// 初期化設定
        /// </summary>
        private void InitDataGV()
        {
            // RowCount starts at the full field count and drops by one for each skipped field, so
            // the kept fields fill rows from the top. For example, with 5 fields and the second
            // one skipped, 4 rows are left, numbered 1 to 4.
            DataGV.RowCount = 0;
            // 値の判定
            if (PublicDef.Context.LstPubFieldInfo.Count < 0) return;
            DataGV.RowCount = PublicDef.Context.LstPubFieldInfo.Count;

            int no = 0;
            for (int i = 0; i < PublicDef.Context.LstPubFieldInfo.Count; i++)
            {
                PublicDef.stFields tmpField = PublicDef.Context.LstPubFieldInfo[i];
                if (PubFunction.Context.IsExistCuCSVSysField(tmpField.fieldname))
                {
                    DataGV.RowCount -= 1;
                    continue;
                }    
                // no counts only the kept fields, so the row index and the displayed order number
                // stay in step.
                no++;
                DataGV.Rows[no - 1].Cells["col1"].Value = no.ToString();
                DataGV.Rows[no - 1].Cells["col1"].ReadOnly = true;
                DataGV.Rows[no - 1].Cells["col2"].Value = tmpField.fieldname;
                DataGV.Rows[no - 1].Cells["col2"].ReadOnly = true;
            }
         }

        /// <summary>
        /// 各指定場所の項目名をチェックして設定する
        /// </summary>
        private void SetSeek_ColumnsItemSelect()
        {
            // 値の判定
            if (PublicDef.Context.LstSeek_Columns == null || PublicDef.Context.LstSeek_Columns.Count <= 0) return;
            if (PublicDef.Context.LstPubFieldInfo == null || PublicDef.Context.LstPubFieldInfo.Count <= 0) return;

            for (int i = 0; i < PublicDef.Context.LstSeek_Columns.Count; i++)
            {
                // 検索項目の中の一つを取得
                PublicDef.stSeekFields item = (PublicDef.stSeekFields)PublicDef.Context.LstSeek_Columns[i];
                // グリッドビューの中に同名項目の存在するかの判定
                IsExistItemName(item);

            }

            DataGV.Rows[0].Cells["col2"].Selected = true;
        }

        /// <summary>
        /// 検索項目と同名項目の存在するかの判定
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool IsExistItemName(PublicDef.stSeekFields item)
        {
            bool result = false;
            // 値の判定
            if (DataGV.RowCount <= 0) return result;

            // Names are compared trimmed and without regard to case; the first match receives the
            // saved operator in col3.
            for (int i = 0; i < DataGV.RowCount; i++)
            {
                // セルの値を取得
                String value = string.IsNullOrEmpty(DataGV.Rows[i].Cells["col2"].Value.ToString()) ? "" : DataGV.Rows[i].Cells["col2"].Value.ToString();

                // 値の判定
                if (value.ToLower().Trim().Equals(item.fieldname.ToLower().Trim()))
                {
                    result = true;
                    DataGV.Rows[i].Cells["col3"].Value = item.sign;
                    break;
                }
            }
            return result;
        }

        #endregion 

        #region データの取得

        private void GetSeek_ColumnsSelectItem()
        {
            // The list is cleared before it is rebuilt, so its new contents are exactly the grid
            // rows, in grid order.
            PublicDef.Context.LstSeek_Columns.Clear();
            // 値の判定
            if (DataGV.RowCount <= 0) return;

            for (int i = 0; i < DataGV.RowCount; i++)
            {
                String fieldname = DataGV.Rows[i].Cells["col2"].Value == null ? "" : DataGV.Rows[i].Cells["col2"].Value.ToString();
                // An operator that was never chosen is saved as "=", which matches what the column
                // shows for a null value.
                String sign = DataGV.Rows[i].Cells["col3"].Value == null ? "=" : DataGV.Rows[i].Cells["col3"].Value.ToString();

                PublicDef.stSeekFields item; item.fieldname = fieldname; item.sign = sign; item.fieldvalue = "";
                PublicDef.Context.LstSeek_Columns.Add(item);
            }   
        }
        #endregion 

        #region 確定処理

        private void btnOK_Click(object sender, EventArgs e)
        {
            GetSeek_ColumnsSelectItem();
            // Setting DialogResult closes the modal dialog, and this happens only after the shared
            // list has been rewritten.
            this.DialogResult = DialogResult.OK;
        }

        #endregion 

        private void PropertySeekColumns_Load(object sender, EventArgs e)
        {
            // Runs on Load, after the constructor has filled the rows, so the saved operators have
            // rows to match.
            SetSeek_ColumnsItemSelect();
        }
    }
}
