/*
 * Starts the program by handing control to the converter's ShowForm.
 */
using System;
using DBConverter;

namespace Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            new CDBConverter().ShowForm();
        }
    }
}
