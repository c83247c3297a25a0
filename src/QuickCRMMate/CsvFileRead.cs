/*
 * Reads a CSV file one record at a time, splits each record into fields at commas outside quotes,
 * and strips quoting. OpenFile must succeed before Eof, MyReadLine or CloseFile are used, because
 * each of them works on the StreamReader that OpenFile creates.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace QuickCRMMate
{
    /// <summary>
    /// 读取csv文件
    /// </summary>
    class CsvFileRead
    {
        private FileStream MyFileStream;
        private StreamReader ReadStream;
        public CsvFileRead()
        {
        }
        public bool Eof
        {
            get
            {
                return ReadStream.Peek() == -1;
            }
        }

        public bool OpenFile(string aFileName)
        {
            try
            {
                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing.
                MyFileStream = new FileStream(aFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                ReadStream = new StreamReader(MyFileStream, System.Text.Encoding.Default);
            }
            catch
            {
                // Any exception, such as a missing file or a denied path, becomes false.
                return false;
            }
            return true;
        }
        public void CloseFile()
        {
            ReadStream.Close();
            MyFileStream=null;
        }

        public string[] MyReadLine()
        {
            StringBuilder sb = new StringBuilder();
            while (ReadStream.Peek() >= 0)
            {
                char c = (char)ReadStream.Read();

                // Only a CR followed by LF ends the record. A lone CR is dropped, a lone LF stays
                // in the text, and a CRLF inside quotes still ends the record.
                if (c.Equals('\r'))
                {
                    //存在下个字符( = - 1 表示不存在)，并且为换行符
                    if (((char)ReadStream.Peek()).Equals('\n'))
                    {
                        ReadStream.Read();
                        break;
                    }
                }
                else
                {
                    sb.Append(c);
                }
            }
            //已读出一行数据
            if (sb.Length > 0)
            {
                // An empty line returns null, just as end of file does, so callers must check Eof
                // to tell them apart.
                string[] sReturn;
                sReturn = SplitStr(sb.ToString());
                return sReturn;
            }
            else
                return null;
        }
        private String[] SplitStr(String aStr)
        {
            int i;
            int iQuotni = 0;
            int iStart = 0;
            ArrayList pArrayList=new ArrayList ();
            for (i = 0; i < aStr.Length; i++)
            {
                // An even quote count means the scan is outside a quoted field.
                if (aStr[i] == '\"')
                {
                    //遇见引号+1
                    iQuotni++;
                }
                else if (aStr[i] == ',')
                {
                    //遇到逗号切割单元格，如不在引号内
                    if (iQuotni % 2 == 0)
                    {
                        // For a,"b,c",d, the first comma (count 0) yields a, the second (count 1)
                        // is skipped, and the third (count 2) yields "b,c" with its quotes.
                        pArrayList.Add(aStr.Substring(iStart, i - iStart));
                        iStart = i + 1;
                        iQuotni = 0;
                    }
                }
                // The last field is added at the final character. A line ending in a comma
                // therefore adds an empty field: "a," gives "a" and "".
                if (i == aStr.Length - 1)
                {
                    //最后一个字符
                    pArrayList.Add(aStr.Substring(iStart, i - iStart + 1));
                }
            }
            String[] pStringReturn = new String[pArrayList.Count];
            for (i = 0; i < pArrayList.Count; i++)
            {
                String pStr = pArrayList[i].ToString();
                if (pStr.StartsWith("\""))
                {
                    pStr = pStr.Substring(1);
                }
                if (pStr.EndsWith("\""))
                {
                    pStr = pStr.Substring(0, pStr.Length-1);
                }
                // After the outer quotes are stripped, doubled quotes collapse, so "x""y" becomes
                // x"y.
                pStringReturn[i] = pStr.Replace("\"\"", "\"");
            }
            return pStringReturn;
        }
    }
}
