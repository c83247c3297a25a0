/*
 * Holds an id, caption, type number and object reference, plus two flags named IsPanel and IsPage.
 * Every value is set in the constructor and can be changed later without checks. The constructor
 * argument order is id, caption, type, object, then the two flags.
 */
using System;
using System.Windows.Forms;

namespace DALVITIX
{
	public class ObjectInfo
	{
		private int mID;
		private string mCaption;
		private int mType;
		private object mObject;

        private bool mIsPanel;
        private bool mIsPage;

		/// <summary>
		/// Nothing here links IsPanel and IsPage, so both may be true or both false.
		/// </summary>
		public ObjectInfo(int _ID, string _mCaption,int _type,object _object, bool _ispanel, bool _ispage)
		{
            mID = _ID;
			mCaption = _mCaption;
			mType = _type;
			mObject = _object;
            mIsPanel = _ispanel;
            mIsPage = _ispage;
		}

		
		public int ID
		{
			get{ return mID; }
			set{ mID = value; }
		}
		
		
		public string Caption
		{
			get{ return mCaption; }
			set{ mCaption = value; }
		}

		public int Type
		{
			get{ return mType; }
			set{ mType = value; }
		}

		public object Obj
		{
			get{ return mObject; }
			set{ mObject = value; }
		}

        public bool IsPanel
        {
            get { return mIsPanel; }
            set { mIsPanel = value; }
        }

        public bool IsPage
        {
            get { return mIsPage; }
            set { mIsPage = value; }
        }

	}
}
