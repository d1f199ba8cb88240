using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace SYRETEC.ZALVALIX.MAGIC.Common.Configuration.models
{
    public partial class ConfigurationMasterModel
    {
        /// <summary>
        /// Reads the file that the configuration editor writes: AES-encrypted JSON whose root
        /// holds one property, ConfigurationMasterModel. A file without that property (the
        /// installer's plain magic.json) gives the default setups.
        /// </summary>
        public static ConfigurationMasterModel ReadConfigurationFromFile(string fileName)
        {
            if (!File.Exists(fileName))
                throw new Exception(string.Format(_msgReader.GetString("E00000003"), fileName));

            string text = File.ReadAllText(fileName);
            if (text.Trim().Length == 0)
                throw new Exception(string.Format(_msgReader.GetString("E00000004"), fileName));

            JObject json;
            try
            {
                json = JObject.Parse(HelperModule.AESDecrypt(text));
            }
            catch (Exception)
            {
                throw new Exception(string.Format(_msgReader.GetString("E00000005"), fileName));
            }

            JToken model = json["ConfigurationMasterModel"];
            return model == null ? new ConfigurationMasterModel() : model.ToObject<ConfigurationMasterModel>();
        }
    }
}
