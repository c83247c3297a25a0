/*
 * Entry point for a single-instance WinForms client. It logs the encrypted command line and takes
 * a named mutex built from the startup path so a second copy exits with a hint. It then parses
 * switches and an optional /Data XML block into the shared PublicDef.Context, and only then opens
 * MainForm. MainForm therefore starts with the mode, login fields and start XML file already set.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using DALVITIX;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace QuickCRMMate
{
    static class Program
    {
        [STAThread]
        static void Main(string[] Args)
        {

			// Arguments are joined with no separator, so the log entry shows one run-together
			// string.
			string str_Args = "";
			for ( int i = 0 ; i < Args.Length ; i++ )
			{
				str_Args += Args[i] ;
			}
			CLog.Context.WriteLine("APP", string.Format("Receive Args: {0}", MyDES.Encrypt(str_Args)));
            //判断是否已经有进程运行
			string appName = Application.StartupPath + "QuickCRMMate";
			// Backslashes are stripped because a backslash in a kernel object name is read as a
			// namespace separator. For example, "C:\App" plus "QuickCRMMate" becomes
			// "C:AppQuickCRMMate".
			appName = GetString(appName);
            bool bExit;
            // bExit is the createdNew flag, so it is true only when this process created and now
            // owns the mutex.
            System.Threading.Mutex keyMutex = new System.Threading.Mutex(true, appName, out bExit);
            try
            {
                if (!bExit)
                {
                    PublicDef.Context.HintMessage("プログラムはすでに実行しました。");
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Parsing must run before MainForm is constructed, because the form reads the mode
                // and start file from PublicDef.Context.
                ParserArgs(Args);
                // With a ThreadException handler attached, UI-thread exceptions are logged here
                // instead of raising the default WinForms error dialog.
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomain_UnhandledException);
                Application.Run(new MainForm());
            }
            finally
            {
                // The mutex is released only after Application.Run returns, so it is held for the
                // whole life of the main form.
                keyMutex.Close();
            }

        }
        static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            // ExceptionObject need not be an Exception, and any other object is not logged.
            if (ex != null)
            {
                CLog.Context.WriteLine("APP", string.Format("Unknown Error, Message:{0}, Source:{1}, TargetSite:{2}", ex.Message, ex.Source, ex.TargetSite));
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            CLog.Context.WriteLine("APP", string.Format("Application Error, Msg:{0}; Source:{1}; StackTrace:{2}; TargetSite:{3}", e.Exception.Message, e.Exception.Source, e.Exception.StackTrace, e.Exception.TargetSite));
        }
		
		/// <summary>
		/// The switches are applied in a fixed order and each later match overrides the earlier
		/// ones. For example, "/E /R" ends in ViewMode with IsHasBenInput set.
		/// </summary>
		static void ParserArgs(string[] Args)
		{
			int i = Args.Length;
			for( int j = 0; j < Args.Length; j++)
			{
				CLog.Context.WriteLine("CommandLine", MyDES.Encrypt(Args[j]));
				// Quotes are removed in place, so the caller's array is changed as well.
				Args[j] = Args[j].Replace("\"", "");
			}
			PublicDef.Context.ApplicationMode = PublicDef.AppMode.ViewMode;
			string parValue = "";
			if (GetParamter(Args, "/E", out parValue))
            {
               PublicDef.Context.ApplicationMode = PublicDef.AppMode.DesignMode ;
            }
			if (GetParamter(Args, "/M", out parValue))
            {
               PublicDef.Context.ApplicationMode = PublicDef.AppMode.DesignMode ;
			   PublicDef.Context.IsHasBenInput = true ;
            }
			if (GetParamter(Args, "/R", out parValue))
            {
               PublicDef.Context.ApplicationMode = PublicDef.AppMode.ViewMode ;
			   PublicDef.Context.IsHasBenInput = true ;
            }
			// The value is everything after the first colon. In
			// "/Data:<ConfigFile>c:\a.xml</ConfigFile>", the colon inside the path is kept.
			if (GetParamter(Args, "/Data", out parValue))
            {
				XMLOperate xmlOpt = new XMLOperate();
				try
				{
					XmlNode root = xmlOpt.AddXMLNode(null, "Root");
					// The payload is wrapped in a Root element, so its top-level children are
					// matched by name without regard to case.
					root.InnerXml = parValue ;
					string sXMLFile = "";
					string vShowCRMPath = "";
					foreach( XmlNode nodeData in root.ChildNodes )
					{
						if( nodeData.Name.ToUpper() == "ConfigFile".ToUpper() )
						{
							sXMLFile = nodeData.InnerText.Trim();
						}
						else if( nodeData.Name.ToUpper() == "Login".ToUpper() )
						{
							string vUserCode = "" ;
							string vUserName = "" ;
							string vUserID = "-1" ;
							string vUserLevel = "-1" ;
							string vUserPower = "" ;
							string vUserPwd = "" ;
							string vUserRank = "0";
							vUserCode = nodeData["UserCode"]!=null? nodeData["UserCode"].InnerText.Trim():"" ;
							vUserName = nodeData["UserName"]!=null? nodeData["UserName"].InnerText.Trim():"" ;
							// A missing UserID or UserLevel defaults to "-1", and a missing
							// UserRank defaults to "0".
							vUserID = nodeData["UserID"]!=null? nodeData["UserID"].InnerText.Trim():"-1" ;
							vUserRank = nodeData["UserRank"]!=null? nodeData["UserRank"].InnerText.Trim():"0" ;
							vUserLevel = nodeData["UserLevel"]!=null? nodeData["UserLevel"].InnerText.Trim():"-1" ;
							vUserPower = nodeData["UserPower"]!=null? nodeData["UserPower"].InnerText.Trim():"" ;
							vUserPwd = nodeData["UserPwd"]!=null? nodeData["UserPwd"].InnerText.Trim():"" ;
							PublicDef.Context.UserCode = vUserCode;
							PublicDef.Context.UserName = vUserName;
							PublicDef.Context.UserID = vUserID;
							PublicDef.Context.Rank = vUserRank;
							PublicDef.Context.UserLevel = vUserLevel;
							PublicDef.Context.UserPower = vUserPower;
							PublicDef.Context.UserPass = vUserPwd ;
						}
						else if( nodeData.Name.ToUpper() == "SelJob".ToUpper() )
						{
							string vJobID = "" ;
							string vJobName = "" ;
							vJobID = nodeData["JobID"]!=null? nodeData["JobID"].InnerText.Trim():"";
							vJobName = nodeData["JobName"]!=null? nodeData["JobName"].InnerText.Trim():"";
							string vHttpPath = "";
							string vJobPath = "";
							string vPath = "";
							// The mode here comes from the switches handled above, which is why
							// /Data is parsed after them.
							if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode)
							{
								if (nodeData["JobPath"] != null) vJobPath = nodeData["JobPath"].InnerText.Trim();
								if (nodeData["HttpPath"] != null) vHttpPath = nodeData["HttpPath"].InnerText.Trim();
								if (!vHttpPath.EndsWith("/"))
									vHttpPath += "/";
								vPath += vHttpPath;
								vPath += vJobPath;
								vPath = vPath.Replace("\\", "/");
								if (!vPath.EndsWith("/"))
									vPath += "/";
								vShowCRMPath = vPath;
							}
						}
					}
					if (PublicDef.Context.ApplicationMode == PublicDef.AppMode.ViewMode)
					{
						if (!string.IsNullOrEmpty(sXMLFile))
						{
							// When both parts are empty, vPath is just "/", so the length test
							// fails and the ConfigFile value is used unchanged.
							if (vShowCRMPath.Replace("/", "").Trim().Length > 0)
								PublicDef.Context.StartXMLFile = (vShowCRMPath + Path.GetFileName(sXMLFile));
							else
								PublicDef.Context.StartXMLFile = sXMLFile;
						}
						else
							PublicDef.Context.StartXMLFile = "";
					}
					else
					{
						PublicDef.Context.StartXMLFile = sXMLFile;
					}
				}
				catch
				{}
            }
			CLog.Context.WriteLine("APP", string.Format("Mode:{0},XmlFile:{1}", PublicDef.Context.ApplicationMode, PublicDef.Context.StartXMLFile));
		}
        /// <summary>
        /// Matching is a case-insensitive prefix test, so "/R" also matches "/RUN". Only the first
        /// matching argument counts, and its value is the text after the first colon, or "" when no
        /// colon follows the switch.
        /// </summary>
        public static bool GetParamter(string[] args, string strSwitch, out string parValue)
        {
            bool strFind = false;
            parValue = "";
            for (int i = 0; i < args.Length; i++)
            {
                string strArg = args[i].ToUpper();
                if (strArg.StartsWith(strSwitch.ToUpper()))
                {
                    int wzStart = strArg.IndexOf(":");
                    if (!(wzStart > 0))
                    {
                        strFind = true;
                        parValue = "";
                        break;
                    }
                    else
                    {
                        strFind = true;
                        // The colon index comes from the uppercased copy, but the substring is
                        // taken from the original so the value keeps its case.
                        parValue = args[i].Substring(wzStart + 1);
                        break;
                    }
                }
                else
                {
                    strFind = false;
                }
            }
            return strFind;
        }

		private static string GetString(string _string)
		{
			string vStr = "";
			for (int i = 0; i < _string.Length; i++)
			{
				if( !_string[i].Equals('\\') )
					vStr += _string[i];
			}
			return vStr;
		}
    }


}
