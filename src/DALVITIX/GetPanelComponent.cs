/*
 * Pairs an id with an ArrayList reference. The list is stored and returned as the same instance,
 * so changes made through either holder show in both.
 */
using System.Windows.Forms;
using System.Collections;

namespace DALVITIX
{
	public class GetPanelComponent
	{
		private int id;
		private ArrayList mchilds;
		
		public GetPanelComponent(int _id, ArrayList _mchilds)
		{
			id = _id;
			mchilds = _mchilds;
		}

		public int ID
		{
			get{ return id; }
		}

        public ArrayList mChilds
        {
            get { return mchilds; }
        }
	}
}
