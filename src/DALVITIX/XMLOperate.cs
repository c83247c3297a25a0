/*
 * Wraps one shared XmlDocument: it loads the document from a local path or an HTTP(S) URL, builds
 * and saves element trees, and stores images, colors, fonts and plain values as element text.
 * Callers reach the shared instance through Context and fill the document with OpenXMLFile or
 * AddXMLNode. They then read and write values through the node helpers and finish with SaveXMLFile
 * or SaveAsXMLFile, which write to the path that was set last. XMLNodeOpe builds detached subtrees
 * whose nodes come from that same shared document. Errors go to the OnLog event or CLog, and
 * several readers return defaults instead of throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography.X509Certificates;

using System.ComponentModel;
using System.Windows.Forms;

namespace DALVITIX
{
    /// <summary>
    /// Summary description for XMLOperate.
    /// </summary>
    public class XMLOperate
    {
        public const string XMLOpe_FileNotExist = "The xml file not exist.";
        public const string XMLOpe_FileNameEmpty = "The file name must not be empty.";
        public const string Public_SystemException = "SystemException";
        /// <summary>
        /// Levels passed to OnLog run from 0 (debug) to 3 (error); WriteLog forwards them
        /// unchanged.
        /// </summary>
        public const int Log_Leve_Debug = 0;
        public const int Log_Leve_Information = 1;
        public const int Log_Level_Warning = 2;
        public const int Log_Level_Error = 3;
        private const string ModuleName = "XMLOperate";
        private string _filename = "";
        /// <summary>
        /// The single document that every node helper creates nodes in and that both save methods
        /// write out.
        /// </summary>
        private XmlDocument _xmldoc;
        /// <summary>
        /// Cache for RootNode; it keeps its last value when a later lookup finds no match.
        /// </summary>
        private XmlNode _rootnode;
        public delegate void LogHandle(int _Level, string _ModuleName, string _LogContant);
        public event LogHandle OnLog;
        /// <summary>
        /// Lazily created on the first read of Context and shared from then on, including by
        /// XMLNodeOpe.
        /// </summary>
        private static XMLOperate mInstance;
        public static XMLOperate Context
        {
            get
            {
                if (mInstance == null) mInstance = new XMLOperate();
                return mInstance;
            }
        }
        public XMLOperate()
        {
            _xmldoc = new XmlDocument();
        }
        private void WriteLog(int _loglevel, string _modulename, string _logmsg)
        {
            // With no subscriber attached, messages are dropped silently.
            if (OnLog != null)
            {
                OnLog(_loglevel, _modulename, _logmsg);
            }
        }
        public bool OpenXMLFile(string FileName)
        {
            bool _filestatus = false;
            string _errtxt = "";
            if (FileName.ToLower().StartsWith("http://") || FileName.ToLower().StartsWith("https://"))
                _filestatus = true;
            // A missing local file returns false without logging anything, unlike the load
            // failures below.
            if (!_filestatus && !File.Exists(FileName))
            {
                _errtxt = XMLOpe_FileNotExist;
                return false;
            };

            // The path is stored before loading, so a failed load still redirects a later
            // SaveXMLFile to this path.
            _filename = FileName;
            try
            {
                if (!_filestatus)
                {
                    FileStream myFile = new FileStream(_filename, FileMode.Open);
                    // Encoding.Default is the system's ANSI code page, so files written by
                    // SaveXMLFile read back with the same encoding.
                    StreamReader sr = new StreamReader(myFile, Encoding.Default);
                    _xmldoc.Load(sr);
                    sr.Close();
                    myFile.Close();
                }
                else
                {
                    var request = WebRequest.Create(FileName) as HttpWebRequest;
                    using (var response = request.GetResponse() as HttpWebResponse)
                    {
                        StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.Default);
                        _xmldoc.Load(sr);
                    }
                }
            }
            catch (System.Exception err)
            {
                // Load and network errors are logged through CLog, not the OnLog event.
                _errtxt = Public_SystemException + ":" + err.Message;
                CLog.Context.WriteLine(ModuleName, string.Format("ReadXMLFile Error :{0}", _errtxt));
                return false;
            }
            return true;
        }
        public bool SaveAsXMLFile(string FileName)
        {
            _filename = FileName;
            return SaveXMLFile();
        }
        public bool SaveXMLFile()
        {
            // The name is empty until OpenXMLFile or SaveAsXMLFile has set it.
            if (_filename == "")
            {
                WriteLog(Log_Level_Error, ModuleName, XMLOpe_FileNameEmpty);
                return false;
            }
            FileStream myFile = new FileStream(_filename, FileMode.OpenOrCreate);
            myFile.Seek(0, SeekOrigin.Begin);
            // The file is truncated after opening, so a shorter document leaves no trailing bytes
            // from an older, longer file.
            myFile.SetLength(0);
            StreamWriter sw = new StreamWriter(myFile, Encoding.Default);
            _xmldoc.Save(sw);
            sw.Close();
            myFile.Close();
            sw = null;
            myFile = null;
            // Exceptions from opening or writing the file are not caught here and reach the
            // caller.
            System.GC.Collect();
            return true;
        }

        public XmlNode RootNode
        {
            get
            {
                // Takes the first child whose name does not begin with "xml", which skips the
                // <?xml ...?> declaration. For a declaration followed by <config>, it returns
                // config. A leading comment node, named "#comment", would be returned instead.
                foreach (XmlNode _node in _xmldoc.ChildNodes)
                {
                    if (!_node.Name.StartsWith("xml"))
                    {
                        _rootnode = _node;
                        break;
                    }
                }
                return _rootnode;
            }
        }

        public XmlNode AddXMLNode(XmlNode parentnode, string ChildNodeTxt)
        {
            XmlNode _newnode = _xmldoc.CreateElement(ChildNodeTxt);
            // With no parent, the element becomes a direct child of the document; a document holds
            // only one element, so this creates the root.
            if (parentnode == null)
                _xmldoc.AppendChild(_newnode);
            else
                parentnode.AppendChild(_newnode);
            return _newnode;
        }

        public XmlNode CreateNode(string _name)
        {
            // The element is detached until a caller appends it. It belongs to _xmldoc, so it can
            // only be appended into this document without importing.
            return _xmldoc.CreateElement(_name);
        }

        private byte[] GetByteFromImage(Image inputimage)
        {
            byte[] result = new Byte[0];
            using (MemoryStream memoryStream = new MemoryStream())
            {
                try
                {
                    Bitmap bitmap;
                    PaletteQuantizer quantizer = new PaletteQuantizer();
                    // Reduces the image to a palette bitmap before it is saved as GIF.
                    bitmap = quantizer.Quantize(inputimage);
                    quantizer = null;

                    bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Gif);
                    result = memoryStream.ToArray();
                }
                catch (System.Exception err)
                {
                    WriteLog(Log_Level_Error, ModuleName, Public_SystemException + ":(GetByteFromImage)" + err.Message);
                }
            }
            GC.Collect();
            return result;
        }

        private Image GetImageFromByte(byte[] byteImage)
        {
            Image result;
            // The stream wraps the given array, and the Write below copies the same bytes over
            // themselves from position 0.
            MemoryStream memoryStream = new MemoryStream(byteImage, 0, byteImage.Length);
            try
            {
                memoryStream.Write(byteImage, 0, byteImage.Length);
                using (Bitmap decoded = new Bitmap(memoryStream))
                {
                    // The decoded bitmap is copied because a GDI+ bitmap loaded from a stream
                    // needs that stream to stay open; the copy outlives the disposed stream.
                    result = new Bitmap(decoded);
                }
                return result;
            }
            finally
            {
                if (memoryStream != null)((IDisposable)memoryStream).Dispose();
            }
        }
        public void WriteImage(XmlNode xmlnode, Image inputimage)
        {
            byte[] imagedata = GetByteFromImage(inputimage);
            // The node's text becomes the Base64 form of the GIF bytes that ReadeImage decodes.
            xmlnode.InnerText = Convert.ToBase64String(imagedata);
        }
        public Image ReadeImage(XmlNode xmlnode)
        {
            if (xmlnode == null) return null;
            string str = xmlnode.InnerText;
            // This decode sits outside the try, so malformed Base64 throws to the caller; only
            // image decoding errors are logged and turned into null.
            byte[] imagedata = Convert.FromBase64String(str);
            try
            {
                return GetImageFromByte(imagedata);
            }
            catch (System.Exception err)
            {
                WriteLog(Log_Level_Error, ModuleName, Public_SystemException + ":(ReadeImage)" + err.Message);
                return null;
            }
        }
        public void WriteColor(XmlNode xmlnode, Color acolor)
        {
            // Stores the Win32 color number, with red in the low byte; Color.Red becomes "255".
            // Alpha is not kept.
            xmlnode.InnerText = System.Drawing.ColorTranslator.ToWin32(acolor).ToString();
        }
        public string ReadText(XmlNode xmlnode)
        {
            if (xmlnode == null) return "";
            return xmlnode.InnerText.Trim();
        }
        public string ReadSpaceText(XmlNode xmlnode)
        {
            if (xmlnode == null) return "";
            return xmlnode.InnerText;
        }
        public int ReadValue(XmlNode xmlnode)
        {
            if (xmlnode == null) return 0;
            string str;
            int result = 0;
            str = xmlnode.InnerText.Trim();
            // Text that is not an integer yields 0; "12 " gives 12, and "abc" gives 0.
            Int32.TryParse(str, out result);
            return result;
        }
        public bool ReadBoolean(XmlNode xmlnode)
        {
            if (xmlnode == null) return false;
            string str;
            bool result = false;
            str = xmlnode.InnerText.Trim();
            // Only "true" or "false" in any letter case parse; "1" or "yes" yields false.
            Boolean.TryParse(str, out result);
            return result;
        }
        public Color ReadColor(XmlNode xmlnode)
        {
            if (xmlnode == null) return Color.White;
            // A null node gives White, but non-numeric text makes Convert.ToInt32 throw.
            return System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32(xmlnode.InnerText.Trim()));
        }
        public void WriteFont(XmlNode xmlnode, Font font)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
            // The font converter's text holds family, size and style, which ReadFont parses back
            // through the same converter.
            string s = converter.ConvertToString(font);
            xmlnode.InnerText = s;
        }
        public Font ReadFont(XmlNode xmlnode)
        {
            if (xmlnode == null) return null;
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
            return (Font)converter.ConvertFromString(xmlnode.InnerText.Trim());
        }

        public void Clear()
        {
            // Removes every child of the document, the root included; _filename keeps its value.
            _xmldoc.RemoveAll();
        }

        public XmlNode addChild(XmlNode _parent, string _name)
        {
            XmlNode _node = CreateNode(_name);
            // _parent must not be null; AddXMLNode is the variant that accepts null for the
            // document level.
            _parent.AppendChild(_node);
            return _node;
        }

        public void AddChildNode(XmlNode _parent, string _name, string _text)
        {
            XmlNode _node = addChild(_parent, _name);
            _node.InnerText = _text;
        }

        public void AddChildNode(XmlNode _parent, string _name, Font _font)
        {
            XmlNode _node = addChild(_parent, _name);
            WriteFont(_node, _font);
        }

        public void AddChildNode(XmlNode _parent, string _name, Color _color)
        {
            XmlNode _node = addChild(_parent, _name);
            WriteColor(_node, _color);
        }

        public void AddChildNode(XmlNode _parent, string _name, Image _image)
        {
            XmlNode _node = addChild(_parent, _name);
            WriteImage(_node, _image);
        }
    }
    
    /// <summary>
    /// Builds a subtree through the shared Context document without attaching it, so the caller
    /// must append RootNode wherever it belongs.
    /// </summary>
    class XMLNodeOpe
    {
        XmlNode mroot;
        public XMLNodeOpe(string _name)
        {
            mroot = XMLOperate.Context.CreateNode(_name);
        }
        public XmlNode RootNode
        {
            get
            {
                return mroot;
            }
        }
        public XmlNode addChild(XmlNode _parent, string _name)
        {
            XmlNode _node = XMLOperate.Context.CreateNode(_name);
            _parent.AppendChild(_node);
            return _node;
        }
        public void AddChildNode(XmlNode _parent, string _name, string _text)
        {
            XmlNode _node = addChild(_parent, _name);
            _node.InnerText = _text;
        }

        public void AddChildNode(XmlNode _parent, string _name, Font _font)
        {
            XmlNode _node = addChild(_parent, _name);
            XMLOperate.Context.WriteFont(_node, _font);
        }

        public void AddChildNode(XmlNode _parent, string _name, Color _color)
        {
            XmlNode _node = addChild(_parent, _name);
            XMLOperate.Context.WriteColor(_node, _color);
        }

        public void AddChildNode(XmlNode _parent, string _name, Image _image)
        {
            XmlNode _node = addChild(_parent, _name);
            XMLOperate.Context.WriteImage(_node, _image);
        }
    }

    public class TrustAllCertificatePolicy : System.Net.ICertificatePolicy
    {
        public TrustAllCertificatePolicy()
        {}

        public bool CheckValidationResult(
            ServicePoint sp, X509Certificate cert,
            WebRequest req, int problem)
        {
            // Accepts a certificate only when the reported problem code is zero.
            return problem == 0;
        }
    }
}
