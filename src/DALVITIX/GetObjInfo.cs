/*
 * Pairs an integer id with an object reference, both set once in the constructor and exposed
 * read-only.
 */
using System;
using System.Windows.Forms;

namespace DALVITIX
{
	public class GetObjInfo
	{
		private int mid;
		private object mobject;
		
		public GetObjInfo(int _id, object _object)
		{
			mid = _id;
			mobject = _object;
		}

		public int ID
		{
            get { return mid; }
        }

        public object Object
        {
            get { return mobject; }
        }
	}
}
