/*
 * Menu item that carries a Site object alongside its display text.
 */
using System.Windows.Forms;
using SltUserManager;

namespace FtpClient
{
    class ToolStripMenuItemWithSite:ToolStripMenuItem
    {
        public Site MenuSite;
        public ToolStripMenuItemWithSite(string name): base(name)
        { }
    }
}
