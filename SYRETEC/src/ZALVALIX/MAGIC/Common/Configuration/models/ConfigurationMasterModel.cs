using Microsoft.Extensions.Configuration;
using SYRETEC.ZALVALIX.MAGIC.Common.MyException;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.Common.Configuration.models
{
    public partial class ConfigurationMasterModel
    {
        public bool LoginMode { get; set; } = false;

        /// <summary>
        /// Each of the six slots starts as its own SetupModel instance, so none is null before
        /// configuration is loaded and changing one slot never affects another.
        /// </summary>
        public SetupModel Setup1 { get; set; } = new SetupModel();
        public SetupModel Setup2 { get; set; } = new SetupModel();
        public SetupModel Setup3 { get; set; } = new SetupModel();
        public SetupModel Setup4 { get; set; } = new SetupModel();
        public SetupModel Setup5 { get; set; } = new SetupModel();
        public SetupModel Setup6 { get; set; } = new SetupModel();

        /// <summary>
        /// The resource base name is looked up in the assembly that declares
        /// ZALVALIXExceptionManager, not the assembly of this class.
        /// </summary>
        private static System.Resources.ResourceManager _msgReader = new System.Resources.ResourceManager("SYRETEC.Properties.Resources", typeof(ZALVALIXExceptionManager).Assembly);
    }
}
