/*
 * Shows MyForm on an STA thread and runs until it closes.
 */
using System;
using System.Windows.Forms;

namespace CyvoRix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MyForm());
        }
    }
}
