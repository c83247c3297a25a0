/*
 * Holds an integer id paired with a text string, both changeable through plain properties without
 * checks.
 */
using System.Windows.Forms;

namespace DALVITIX
{
	public class DispComponentTextStr
	{
        private int id;
		private string textstr="";
	
		public DispComponentTextStr(int _id, string _textstr)
		{
            id = _id;
			textstr = _textstr;
		}

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

		public string TextStr
		{
			get { return textstr; }
			set { textstr = value; }
		}
	}
}
