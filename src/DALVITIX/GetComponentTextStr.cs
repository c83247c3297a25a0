/*
 * Pairs an id, a text string and an object type number that are fixed at construction and exposed
 * read-only. The constructor takes the text before the type number, so check argument order when
 * calling it.
 */
using System;
using System.Windows.Forms;

namespace DALVITIX
{
	public class GetComponentTextStr
	{
		private int id;
        private int objtype;
		private String textstr="";
		
		public GetComponentTextStr(int _id, String _textstr, int _objtype)
		{
			id = _id;
			objtype = _objtype;
			textstr = _textstr;
		}

        public int ID
        {
            get { return id; }
        }

        public String TextStr
        {
            get { return textstr; }
        }

        public int ObjType
        {
            get { return objtype; }
        }
	}
}
