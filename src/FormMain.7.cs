using System.Windows.Forms;
using System.IO.Ports;

namespace DMX512control
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Takes raw received bytes so they can be marshalled onto the UI thread through Invoke.
        /// </summary>
        private delegate void addTextCallback(byte[] msg);
    }
}
