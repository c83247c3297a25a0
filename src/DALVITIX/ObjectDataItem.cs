/*
 * Holds an integer id and a text string, both set in the constructor and changeable through plain
 * properties.
 */
using System.Windows.Forms;

namespace DALVITIX
{
	public class ObjectDataItem
	{
		private int mID;
		private string mDataText;

		public ObjectDataItem(int _ID, string _DataText)
		{
			mID = _ID;
			mDataText = _DataText;
		}
		
		
		public int ID
		{
			get{ return mID; }
			set{ mID = value; }
		}
		
		
		public string DataText
		{
			get{ return mDataText; }
			set{ mDataText = value; }
		}
	}
}
