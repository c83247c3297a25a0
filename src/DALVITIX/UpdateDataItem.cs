/*
 * Carries a field name and value, plus a set of validation, formatting, search and date-picker
 * settings. Other code reads these through properties. Only the field name, value, item type and
 * table index come from the constructor. The field name stays fixed afterwards, and the item type
 * has no property, so it is stored but cannot be read back. Every other setting starts at a
 * default and is changed through an unchecked setter.
 */
using System;
using System.Windows.Forms;


namespace DALVITIX
{
	public class UpdateDataItem
	{
		private string mfieldname;
		private string mvalue;
		private ItemType mType;
		private int mTable;
        private string mFormatStr="";
		private string moperator="";
		private string mimestr="";
		private string mTextStr="";
        private string mGrp_ReadTableName = "";
        private object mchecksender = null;

        /// <summary>
        /// MustInputLength defaults to 1, and MinInputLength and MaxInputLength to 0 and 1000. No
        /// setter checks that minimum does not exceed maximum, so callers must keep that order
        /// themselves.
        /// </summary>
        private int mMustInputLength = 1;
        private int mMinInputLength = 0;
        private int mMaxInputLength = 1000;

        /// <summary>
        /// ID defaults to -1, while SeekID defaults to 0.
        /// </summary>
        private int mID = -1;

        private bool misCheckMust = false;
        private bool mCbMustCount = false;
        private bool misDateFormat = false;
        private bool mIsPhoneFormat = false;
        private bool mIsEMailFormat = false;
		private bool misor = false;
        private bool mCbRangeLength = false;
		private bool mishaveime = false;

        /// <summary>
        /// DtpDateInputHint starts true, while every other flag in this class starts false.
        /// </summary>
        private bool mdtpDateInputHint = true;
        private bool mdtpisDate = false;
        /// <summary>
        /// DtpValue is set from DateTime.Now when the object is constructed. An item that is never
        /// given a date therefore holds its creation time, not a fixed default.
        /// </summary>
        private DateTime mdtpValue = DateTime.Now;
        private bool mIsDateTimeDataType = false;

        private bool mEditReadTable = false;
        private bool mEditPubReadTable = false;

        private bool mIsComboEx = false;
		
        private int mSeekID = 0;
        private bool mIsFrontLike = false;
        private bool mIsBackLike = false;

		/// <summary>
		/// The value is stored as a string whatever the ItemType is; neither this constructor nor
		/// any setter converts or checks it against the type.
		/// </summary>
		public UpdateDataItem(string fieldname, string value, ItemType type, int Table)
		{
			mfieldname = fieldname;
			mvalue = value;
			mType = type;
			mTable = Table;
		}


		public int TableIndex
		{
			get { return mTable; }
			set { mTable = value; }
		}


		public string FieldName
		{
			get { return mfieldname; }
		}

        /// <summary>
        /// TextBoxの値またGetComponentValueの値
        /// </summary>
		public string FieldVaule
		{
			get { return mvalue; }
            set { mvalue = value; }
        }

		public bool IsCheckMust
		{
			get { return misCheckMust; }
			set { misCheckMust = value; }
		}

        public object CheckSender
		{
            get { return mchecksender; }
            set { mchecksender = value; }
		}

        public int MustInputLength
		{
			get { return mMustInputLength; }
			set { mMustInputLength = value; }
		}

        public bool CbRangeLength
        {
            get { return mCbRangeLength; }
            set { mCbRangeLength = value; }
        }

        public int MinInputLength
        {
            get { return mMinInputLength; }
            set { mMinInputLength = value; }
        }

        public int MaxInputLength
        {
            get { return mMaxInputLength; }
            set { mMaxInputLength = value; }
        }

		public bool CBMustCount
		{
			get { return mCbMustCount; }
			set { mCbMustCount = value; }
		}

        public string FormatStr
        {
            get { return mFormatStr; }
            set { mFormatStr = value; }
        }

        public bool IsDateFormat
        {
            get { return misDateFormat; }
            set { misDateFormat = value; }
        }

        public bool IsPhoneFormat
        {
            get { return mIsPhoneFormat; }
            set { mIsPhoneFormat = value; }
        }

        public bool IsEMailFormat
        {
            get { return mIsEMailFormat; }
            set { mIsEMailFormat = value; }
        }

		public bool IsOr
		{
			get { return misor; }
			set { misor = value; }
		}

        public string Operator
		{
			get { return moperator; }
			set { moperator = value; }
		}

        public bool IsFrontLike
        {
            get { return mIsFrontLike; }
            set { mIsFrontLike = value; }
        }

        public bool IsBackLike
        {
            get { return mIsBackLike; }
            set { mIsBackLike = value; }
        }


        public bool IsHaveIme
		{
			get { return mishaveime; }
			set { mishaveime = value; }
		}

        public string ImeStr
		{
			get { return mimestr; }
			set { mimestr = value; }
		}

        public int ID
		{
			get { return mID; }
			set { mID = value; }
		}

        public int SeekID
        {
            get { return mSeekID; }
            set { mSeekID = value; }
        }

        public string TextStr
		{
			get { return mTextStr; }
			set { mTextStr = value; }
		}

        public bool DtpDateInputHint
        {
            get { return mdtpDateInputHint; }
            set { mdtpDateInputHint = value; }
        }
        
        public bool DtpIsDate
        {
            get { return mdtpisDate; }
            set { mdtpisDate = value; }
        }
        
        public DateTime DtpValue
        {
            get { return mdtpValue; }
            set { mdtpValue = value; }
        }

        public bool IsDateTimeDataType
        {
            get { return mIsDateTimeDataType; }
            set { mIsDateTimeDataType = value; }
        }

        public bool EditReadTable
        {
            get { return mEditReadTable; }
            set { mEditReadTable = value; }
        }
        public bool EditPubReadTable
        {
            get { return mEditPubReadTable; }
            set { mEditPubReadTable = value; }
        }
        public string Grp_ReadTableName
        {
            get { return mGrp_ReadTableName; }
            set { mGrp_ReadTableName = value; }
        }

        public bool IsComboEx
        {
            get { return mIsComboEx; }
            set { mIsComboEx = value; }
        }

        /// <summary>
        /// The item types are Number and String. This class stores the chosen type but does not act
        /// on it.
        /// </summary>
        public enum ItemType
        {
            Number,
            String
        }

    }
}
