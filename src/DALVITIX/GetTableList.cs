/*
 * Groups three ArrayList references, exposed as LstReadTable, LstUpdateTable and LstListTable,
 * each settable through its property.
 */
using System.Windows.Forms;
using System.Collections;

namespace DALVITIX
{
	public class GetTableList
	{
		private ArrayList mlstreadtable = new ArrayList();
		private ArrayList mlstupdatetable = new ArrayList();
        private ArrayList mlstlisttable = new ArrayList();

        public GetTableList(ArrayList lstreadtable, 
            ArrayList lstupdatetable, ArrayList lstlisttable)
		{
			mlstreadtable = lstreadtable;
			mlstupdatetable = lstupdatetable;
            mlstlisttable = lstlisttable;

            // A null list argument is replaced with a new empty list, so right after construction
            // all three getters return a list. The setters below still accept null.
            if ( mlstreadtable == null ) mlstreadtable = new ArrayList();
            if ( mlstupdatetable == null ) mlstupdatetable = new ArrayList();
            if (mlstlisttable == null) mlstlisttable = new ArrayList();

		}

		public ArrayList LstReadTable
		{
			get { return mlstreadtable; }
			set  { mlstreadtable = value; }
		}


		public ArrayList LstUpdateTable
		{
			get { return mlstupdatetable; }
			set { mlstupdatetable = value; }
		}

		public ArrayList LstListTable
		{
			get { return mlstlisttable; }
			set { mlstlisttable = value; }
		}
	}
}
