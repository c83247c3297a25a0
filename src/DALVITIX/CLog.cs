/*
 * Writes text lines to a daily log file in a "log" folder beside the executable, and rolls a file
 * over into numbered backups once it passes a size limit. CLogBase owns the file stream and
 * writer, checks the size before every write and renames old files. CLog keeps one shared instance
 * behind Context, guarded by a static lock that every write takes. On the first write of a new
 * day, the shared instance is replaced by one for that day's file, and files older than DeleteDays
 * are removed.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Threading;

namespace DALVITIX
{
    /// <summary>
    /// 抽象基类本类可以被派生 
    /// </summary>
    public abstract class CLogBase
    {
        /// <summary>
        /// Null until Create succeeds; WriteLine treats null as no file and drops the line.
        /// </summary>
        private System.IO.FileStream _fs;
        private System.IO.StreamWriter _sw;
        private string _filename;
        /// <summary>
        /// Size limit in megabytes, turned into bytes in WriteLine; the CLog constructors set it to
        /// 10.
        /// </summary>
        protected int _maxsize;
        /// <summary>
        /// Number of backups Copyfile keeps; zero or less keeps every backup.
        /// </summary>
        protected int _maxfiles;
        /// <summary>
        /// 类构造函数及析构函数析构函数会自动刷新log 缓冲区
        /// </summary>
        protected CLogBase()
        {
        }
        /// <summary>
        /// Flushes and closes the writer and stream only if the stream is still open, since CanSeek
        /// is false once it has been closed. Exceptions are swallowed because a finalizer has no
        /// caller to report to.
        /// </summary>
        ~CLogBase()
        {
            if (_fs != null)   //先写入日志
            {
                try
                {
                    if (_fs.CanSeek)
                    {
                        _sw.Flush();
                        _sw.Dispose();
                        _fs.Dispose();
                    }
                }
                catch
                {
                }
                finally
                {
                    _sw = null;
                    _fs = null;
                }
            }
        }
        /// <summary>
        /// Opens the file for appending and creates it if absent. A failure goes only to debug
        /// output, and the stream fields are left as they were.
        /// </summary>
        protected void Create(string FileName)
        {
            _filename = FileName;
            try
            {
                _fs = new System.IO.FileStream(_filename, System.IO.FileMode.Append);
                _sw = new System.IO.StreamWriter(_fs, Encoding.Default);
            }
            catch (Exception e)
            {
                Debug.WriteLine(string.Format("Can not open file {0}, Error {1}, Source {2}, TargetSite {3}", _filename, e.Message, e.Source, e.TargetSite));
            }

        }
        /// <summary>
        /// isOverWrite true truncates an existing file; false appends, as the other overload does.
        /// </summary>
        protected void Create(string FileName, Boolean isOverWrite)
        {
            _filename = FileName;
            try
            {
                if (isOverWrite)
                    _fs = new System.IO.FileStream(_filename, System.IO.FileMode.Create);
                else
                    _fs = new System.IO.FileStream(_filename, System.IO.FileMode.Append);

                _sw = new System.IO.StreamWriter(_fs, Encoding.Default);
            }
            catch (Exception e)
            {
                Debug.WriteLine(string.Format("Can not open file {0}, Error {1}, Source {2}, TargetSite {3}", _filename, e.Message, e.Source, e.TargetSite));
            }
        }
        protected void WriteLine(string LogLine)
        {
            if (_fs == null) return;
            // The rollover check runs before each write. With _maxsize 10 the limit is 10 * 1024 *
            // 1024 = 10485760 bytes. The stream must be closed before Copyfile can move the file,
            // and then Create reopens a fresh file under the same name.
            if (_fs.Length > _maxsize * 1024 * 1024)
            {
                _fs.Close();
                Copyfile(1);
                Create(_filename);
            }
            _sw.WriteLine(LogLine);
            _sw.Flush();
        }

        /// <summary>
        /// 复制log文件
        /// </summary>
        /// <param name="backNo"></param>
        private void Copyfile(int backNo)
        {
            // Backups are named "<dir>\<name>Bak<n>.txt". The method recurses upward from n until
            // it finds a free number, then moves the current file there.
            string bakfile = string.Format("{0}\\{1}Bak{2}.txt", Path.GetDirectoryName(_filename), Path.GetFileNameWithoutExtension(_filename), backNo);
            if (File.Exists(bakfile))
                Copyfile(++backNo);
            else
            {
                File.Move(_filename, bakfile);
                // Pruning example, with _maxfiles 5 and the free number found at 6: num = 2, so
                // Bak1 is deleted and Bak2..Bak6 are renamed to Bak1..Bak5. That leaves five
                // backups, with Bak5 the newest.
                if (_maxfiles > 0 && backNo > _maxfiles)
                {
                    int num = backNo - _maxfiles + 1;
                    //删除最早的文件
                    for (int i = 1; i < num; i++)
                    {
                        File.Delete(string.Format("{0}\\{1}Bak{2}.txt", Path.GetDirectoryName(_filename), Path.GetFileNameWithoutExtension(_filename), i));
                    }
                    //后面的文件依次往前移
                    for (int i = num; i <= backNo; i++)
                    {
                        File.Move(string.Format("{0}\\{1}Bak{2}.txt", Path.GetDirectoryName(_filename), Path.GetFileNameWithoutExtension(_filename), i),
                        string.Format("{0}\\{1}Bak{2}.txt", Path.GetDirectoryName(_filename), Path.GetFileNameWithoutExtension(_filename), i - num+1));
                    }
                }
            }
        }
    }

    /// <summary>
    /// 日志文件类 单实例模式
    /// </summary>
    public class CLog :CLogBase
    {
        /// <summary>
        /// One lock shared by all instances; it serializes the first use, the date check, rollover
        /// and write.
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>
        /// Age limit in days that DeleteEarlierLog compares against each file's creation time.
        /// </summary>
        private int _deltedays = 30;
        /// <summary>
        /// 删除文件的天数
        /// </summary>
        public int DeleteDays
        {
            get { return _deltedays; }
            set { _deltedays = value; }
        }

        /// <summary>
        /// 文件大小
        /// </summary>
        public int MaxSize
        {
            get { return _maxsize; }
            set { _maxsize = value; }
        }

        /// <summary>
        /// 文件备份数量
        /// </summary>
        public int MaxFiles
        {
            get { return _maxfiles; }
            set { _maxfiles = value; }
        }
        

        //实例
        private static CLog _LogWriter;
        /// <summary>
        /// Date of the file the shared instance writes to; _WriteLine starts a new file when today
        /// differs.
        /// </summary>
        private static DateTime mCurrentDate;

        public static CLog Context
        {
            get { return GetLogWriter(); }
        }

        private static CLog GetLogWriter()
        {
            // Monitor locks are reentrant, so this can run while _WriteLine already holds _lock.
            // The banner lines below re-enter _WriteLine on the same thread without blocking.
            lock (_lock)
            if (_LogWriter == null)
            {
                string sdir = Environment.GetCommandLineArgs()[0];
                sdir = System.IO.Path.GetDirectoryName(sdir) + "\\log\\";
                if (!Directory.Exists(sdir))
                {
                    Directory.CreateDirectory(sdir);
                }
                string sfile = string.Format("{0:yyyyMMdd}", DateTime.Now);
                // For an executable "App.exe" the file is "log\App" followed by the eight-digit
                // date and ".txt"; ".vshost" is stripped first.
                _LogWriter = new CLog(sdir +System.IO.Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0].Replace(".vshost",""))+ sfile + ".txt");
                // Set before the banner is written so that the banner's _WriteLine calls see the
                // current date and do not start another rollover.
                mCurrentDate = DateTime.Now.Date;
                _LogWriter.WriteEmptyLine();
                _LogWriter.WriteEmptyLine();
                _LogWriter.WriteLineWithoutTime("--------------------------------------------------------------------------------------------");
                _LogWriter.WriteLineWithoutTime("-------------------------" + AppDomain.CurrentDomain.FriendlyName + " Start.");
                _LogWriter.WriteLineWithoutTime("--------------------------------------------------------------------------------------------");
            }
            return _LogWriter;
        }
        /// <summary>
        /// 构造函数析构函数会自动关闭文件流对象
        /// </summary>
        /// <param name="FileName"></param>
        public CLog(String FileName)
        {
            _deltedays = 30;
            _maxsize = 10;//10M
            _maxfiles =5;
            Create(FileName);
        }
        /// <summary>
        /// 构造函数析构函数会自动关闭文件流对象
        /// </summary>
        /// <param name="FileName"></param>
        public CLog(String FileName, Boolean _isOverWrite)
        {
            _deltedays = 30;
            _maxsize = 10;
            _maxfiles = 5;
            Create(FileName, _isOverWrite);
        }
        /// <summary>
        /// 析构函数删除以前生成的日志
        /// </summary>
        ~CLog()
        {
            // Runs before the base finalizer, which then closes the stream.
            DeleteEarlierLog();
        }

        /// <summary>
        /// 删除以前生成的日志
        /// </summary>
        private void DeleteEarlierLog()
        {
            string sdir = Environment.GetCommandLineArgs()[0];
            string sdirname = System.IO.Path.GetDirectoryName(sdir) + "\\log\\";
            string sfilename = System.IO.Path.GetFileNameWithoutExtension(sdir.Replace(".vshost",""));

            DirectoryInfo di = new DirectoryInfo(sdirname);
            // The pattern "<name>*.txt" matches both the daily files and their Bak backups, so
            // both age out together.
            FileInfo[] fis = di.GetFiles(sfilename + "*.txt");
            foreach (FileInfo fi in fis)
            {
                // With DeleteDays 30, a file created 31 days ago is deleted and one created 29
                // days ago is kept.
                if (fi.CreationTime < System.DateTime.Now.AddDays(-_deltedays))
                {
                    System.IO.File.Delete(sdirname +"\\"+ fi.Name);
                }
            }
        }

        /// <summary>
        /// 写入空行
        /// </summary>
        public void WriteEmptyLine()
        {
            _WriteLine(" ");
        }

        /// <summary>
        /// 写入不带日期的日志
        /// </summary>
        /// <param name="LogLine"></param>
        public void WriteLineWithoutTime(String LogLine)
        {
            _WriteLine(LogLine);
        }

        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="module"></param>
        /// <param name="Logtxt"></param>
        public void WriteLine(String module, String Logtxt)
        {
            string typestr = module;
            typestr = typestr.PadRight(20, ' ');
            DateTime ct = DateTime.Now;
            // Milliseconds are appended without zero padding, e.g. "...09:05:03:7". Padding the
            // stamp to 30 characters and the module to 20 keeps short values in aligned columns.
            string ctstr = string.Format("{0:yyyyMMdd HH:mm:ss}:{1}", ct, ct.Millisecond);
            _WriteLine(ctstr.PadRight(30, ' ') + "      " + typestr + "      " + Logtxt);
        }

        void _WriteLine(string LogLine)
        {
            lock (_lock)
            {
                // The date check and the write run under one lock, so two threads cannot both
                // start the new day's file.
                if (!DateTime.Now.Date.Equals(CLog.mCurrentDate))
                {
                    _LogWriter = null;

                    GetLogWriter();
                    DeleteEarlierLog();
                }
                WriteLine(LogLine);
            }
        }
    }
}
