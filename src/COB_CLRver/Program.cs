using System;
using System.Windows.Forms;

namespace COB_CLRver
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
