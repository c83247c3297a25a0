/*
 * Holds a reference to a DataTable with its table index and row index, plus a click flag and a few
 * counters and ids. All are exposed as unchecked get/set properties, and the table is stored as
 * passed, not copied.
 */
using System.Windows.Forms;

using System.Data;

namespace DALVITIX
{
	public class DisplayDataItem
	{
		private int mTableIndex;
		private DataTable mDataTable;
        private int mRowIndex = 0;
        private bool mIsDoubleClick = false;

        private int mRecordCount = 0;
        /// <summary>
        /// These fields start at -1 for the two ids, 0 for the record count and false for the click
        /// flag. A caller that never sets them reads those values.
        /// </summary>
        private int mSeekGrpID = -1;

        private int mCurCSVSysID = -1;

        public DisplayDataItem(int tableindex, DataTable _table, int _rowindex)
		{
			mTableIndex = tableindex;
			mDataTable =  _table;
            mRowIndex = _rowindex;
		}


		public int TableIndex
		{
			get { return mTableIndex; }
			set { mTableIndex = value; }
		}

        public int RowIndex
        {
            get { return mRowIndex; }
            set { mRowIndex = value; }
        }	

		public DataTable DataTable
		{
			get { return mDataTable; }
			set { mDataTable = value; }
		}

        public bool IsDoubleClick
        {
            get { return mIsDoubleClick; }
            set { mIsDoubleClick = value; }
        }

        public int RecordCount
        {
            get { return mRecordCount; }
            set { mRecordCount = value; }
        }

        public int SeekGrpID
        {
            get { return mSeekGrpID; }
            set { mSeekGrpID = value; }
        }

        public int CurCSVSysID
        {
            get { return mCurCSVSysID; }
            set { mCurCSVSysID = value; }
        }
	}
}
