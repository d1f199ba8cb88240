using System.ComponentModel;
using System.Windows.Forms;

namespace SYRETEC.ZALVALIX.MAGIC.Common
{
    /// <summary>
    /// The error indicator of the forms: an ErrorProvider that does not blink.
    /// </summary>
    public class ErrorProviderFixed : ErrorProvider
    {
        public ErrorProviderFixed()
        {
            BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public ErrorProviderFixed(IContainer container)
            : base(container)
        {
            BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }
    }
}
