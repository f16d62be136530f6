/*
 * Defines the main window, which builds its controls on construction.
 */
using System.Windows.Forms;

namespace SDP_Proj_1
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
