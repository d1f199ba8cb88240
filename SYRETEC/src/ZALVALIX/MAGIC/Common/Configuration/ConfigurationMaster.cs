/*
 * Holds a login-mode flag and six QuickConfigurationItem setups, and rebuilds such an object from
 * an encrypted XML file. ReadConfigurationFromFile reads the whole file and decrypts it with
 * HelperModule.AESDecrypt. It then deserializes the XML through XmlSerializer into a new instance
 * and calls SetEmptyString on each of the six setups before returning it. The instance the method
 * is called on is never modified, so callers must use the returned object. A missing file, a blank
 * file or text that fails to decrypt each raise an exception whose message is a resource format
 * filled with the file name.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Resources;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;

namespace SYRETEC.ZALVALIX.MAGIC.Common.Configuration
{
    /// <summary>
    /// XmlSerializer needs the public parameterless constructor and the public read/write
    /// properties below; each property maps to one element of the stored XML.
    /// </summary>
    [Serializable()]
    public class ConfigurationMaster
    {
        private bool _loginMode;
        /// <summary>
        /// The setups start as non-null items, so when the XML leaves out one setup element the
        /// deserialized object still holds an item there for SetEmptyString to act on.
        /// </summary>
        private QuickConfigurationItem _setup1 = new QuickConfigurationItem();
        private QuickConfigurationItem _setup2 = new QuickConfigurationItem();
        private QuickConfigurationItem _setup3 = new QuickConfigurationItem();
        private QuickConfigurationItem _setup4 = new QuickConfigurationItem();
        private QuickConfigurationItem _setup5 = new QuickConfigurationItem();
        private QuickConfigurationItem _setup6 = new QuickConfigurationItem();

        /// <summary>
        /// One resource table shared by all instances, holding the formats E00000003, E00000004 and
        /// E00000005 used below.
        /// </summary>
        private static ResourceManager _msgReader = new ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigurationMaster()
        {
            // A deserialized file that has no LoginMode element keeps this false value.
            this._loginMode = false;
        }

        /// <summary>
        /// Setup login mode. True is customer login whereas false is admin login 
        /// </summary>
        public bool LoginMode
        {
            get { return _loginMode; }
            set { _loginMode = value; }
        }

        /// <summary>
        /// Setup 1
        /// </summary>
        public QuickConfigurationItem Setup1
        {
            get { return _setup1; }
            set { _setup1 = value; }
        }

        /// <summary>
        /// Setup 2
        /// </summary>
        public QuickConfigurationItem Setup2
        {
            get { return _setup2; }
            set { _setup2 = value; }
        }

        /// <summary>
        /// Setup 3
        /// </summary>
        public QuickConfigurationItem Setup3
        {
            get { return _setup3; }
            set { _setup3 = value; }
        }

        /// <summary>
        /// Setup 4
        /// </summary>
        public QuickConfigurationItem Setup4
        {
            get { return _setup4; }
            set { _setup4 = value; }
        }

        /// <summary>
        /// Setup 5
        /// </summary>
        public QuickConfigurationItem Setup5
        {
            get { return _setup5; }
            set { _setup5 = value; }
        }

        /// <summary>
        /// Setup 6
        /// </summary>
        public QuickConfigurationItem Setup6
        {
            get { return _setup6; }
            set { _setup6 = value; }
        }

        /// <summary>
        /// Read configuration from a file
        /// </summary>
        /// <param name="fileName">Input value which is configuration file</param>
        /// <returns>Output value which is Configuration Master which hold information about configuration</returns>
        public ConfigurationMaster ReadConfigurationFromFile(string fileName)
        {
            try
            {
                // A missing file goes to the else branch and reports E00000003.
                if (File.Exists(fileName))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(ConfigurationMaster));
                    string xmlText = string.Empty;
                    
                    string text = File.ReadAllText(fileName);
                    // Text made only of whitespace counts as empty and reports E00000004.
                    if (text.Trim().Length > 0)
                    {
                        try
                        {
                            // Any decryption failure is replaced by E00000005 naming the file, and
                            // the original exception is dropped.
                            xmlText = HelperModule.AESDecrypt(text);  
                        }
                        catch (Exception)
                        {
                            throw new Exception(string.Format(_msgReader.GetString("E00000005"), fileName));
                        }

                        // The decrypted XML is turned back into UTF-8 bytes because Deserialize
                        // reads from a stream.
                        Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlText));

                        ConfigurationMaster con = (ConfigurationMaster)ser.Deserialize(stream);

                        // Each of the six setups is post-processed the same way before the object
                        // is handed back.
                        con.Setup1.SetEmptyString();
                        con.Setup2.SetEmptyString();
                        con.Setup3.SetEmptyString();
                        con.Setup4.SetEmptyString();
                        con.Setup5.SetEmptyString();
                        con.Setup6.SetEmptyString();

                        stream.Close();

                        return con;
                    }
                    else
                    { throw new Exception(string.Format(_msgReader.GetString("E00000004"), fileName)); }
                }
                else
                { throw new Exception(string.Format(_msgReader.GetString("E00000003"), fileName)); }
            }
            catch (Exception ex)
            {
                // Every exception raised above, including the resource-formatted ones, goes on to
                // the caller.
                throw ex;
            }
        }
        
    }
}
